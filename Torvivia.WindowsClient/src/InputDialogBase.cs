/*
 * Provides an abstract WinForms input dialog that builds one form with a separate panel for each
 * kind of input. All thirteen input panels sit at the same spot inside mainPanel and start hidden.
 * Derived classes must call InitComponent first. It builds every control, creates the components
 * container, attaches the stamp and number handlers, and fills the hotkey list. The four abstract
 * handlers are attached to the icon buttons, the OK button, the property tree's double-click event
 * and the form's Shown event, so subclasses supply all of the dialog's behaviour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public abstract class InputDialogBase : TorviviaClientForm
    {
        #region InputType-Enum

        /// <summary>
        /// The kinds of input the dialog can show; mainPanel holds a matching panel for most of
        /// these values.
        /// </summary>
        public enum InputType
        {
            Password,
            SingleLineText,
            Long,
            Icon,
            TwoSingleLineText,
            HotKey,
            SimpleMagnet,
            ComboBox,
            Stamp,
            PropDefTree,
            SingleLineTextAndProps,
            Props,
            TextBoxWithCustomControlAndProps,
            CustomControl,
        }

        #endregion

        #region sub class HotKeyValue

        /// <summary>
        /// Klasse für ToString()-Überschriebene HotKeys
        /// </summary>
        protected sealed class HotKeyValue
        {
            /// <summary>
            /// Typed as object[] so hotKeyComboBox.Items.AddRange can take it directly. It holds 10
            /// digits, 26 letters and F1 to F12, which is 48 entries and matches the combo's
            /// MaxDropDownItems of 48.
            /// </summary>
            public static readonly object[] AllKeys = new object[]
                {
                    new HotKeyValue(GarleVia.HotKey.NUM0, "0"),
                    new HotKeyValue(GarleVia.HotKey.NUM1, "1"),
                    new HotKeyValue(GarleVia.HotKey.NUM2, "2"),
                    new HotKeyValue(GarleVia.HotKey.NUM3, "3"),
                    new HotKeyValue(GarleVia.HotKey.NUM4, "4"),
                    new HotKeyValue(GarleVia.HotKey.NUM5, "5"),
                    new HotKeyValue(GarleVia.HotKey.NUM6, "6"),
                    new HotKeyValue(GarleVia.HotKey.NUM7, "7"),
                    new HotKeyValue(GarleVia.HotKey.NUM8, "8"),
                    new HotKeyValue(GarleVia.HotKey.NUM9, "9"),
                    new HotKeyValue(GarleVia.HotKey.A, "A"),
                    new HotKeyValue(GarleVia.HotKey.B, "B"),
                    new HotKeyValue(GarleVia.HotKey.C, "C"),
                    new HotKeyValue(GarleVia.HotKey.D, "D"),
                    new HotKeyValue(GarleVia.HotKey.E, "E"),
                    new HotKeyValue(GarleVia.HotKey.F, "F"),
                    new HotKeyValue(GarleVia.HotKey.G, "G"),
                    new HotKeyValue(GarleVia.HotKey.H, "H"),
                    new HotKeyValue(GarleVia.HotKey.I, "I"),
                    new HotKeyValue(GarleVia.HotKey.J, "J"),
                    new HotKeyValue(GarleVia.HotKey.K, "K"),
                    new HotKeyValue(GarleVia.HotKey.L, "L"),
                    new HotKeyValue(GarleVia.HotKey.M, "M"),
                    new HotKeyValue(GarleVia.HotKey.N, "N"),
                    new HotKeyValue(GarleVia.HotKey.O, "O"),
                    new HotKeyValue(GarleVia.HotKey.P, "P"),
                    new HotKeyValue(GarleVia.HotKey.Q, "Q"),
                    new HotKeyValue(GarleVia.HotKey.R, "R"),
                    new HotKeyValue(GarleVia.HotKey.S, "S"),
                    new HotKeyValue(GarleVia.HotKey.T, "T"),
                    new HotKeyValue(GarleVia.HotKey.U, "U"),
                    new HotKeyValue(GarleVia.HotKey.V, "V"),
                    new HotKeyValue(GarleVia.HotKey.W, "W"),
                    new HotKeyValue(GarleVia.HotKey.X, "X"),
                    new HotKeyValue(GarleVia.HotKey.Y, "Y"),
                    new HotKeyValue(GarleVia.HotKey.Z, "Z"),
                    new HotKeyValue(GarleVia.HotKey.F1, "F1"),
                    new HotKeyValue(GarleVia.HotKey.F2, "F2"),
                    new HotKeyValue(GarleVia.HotKey.F3, "F3"),
                    new HotKeyValue(GarleVia.HotKey.F4, "F4"),
                    new HotKeyValue(GarleVia.HotKey.F5, "F5"),
                    new HotKeyValue(GarleVia.HotKey.F6, "F6"),
                    new HotKeyValue(GarleVia.HotKey.F7, "F7"),
                    new HotKeyValue(GarleVia.HotKey.F8, "F8"),
                    new HotKeyValue(GarleVia.HotKey.F9, "F9"),
                    new HotKeyValue(GarleVia.HotKey.F10, "F10"),
                    new HotKeyValue(GarleVia.HotKey.F11, "F11"),
                    new HotKeyValue(GarleVia.HotKey.F12, "F12"),
                };

            public readonly GarleVia.HotKey Value;
            readonly string _string;

            /// <summary>
            /// Private, so the only instances are the entries in AllKeys.
            /// </summary>
            private HotKeyValue(GarleVia.HotKey key, string s)
            {
                Value = key;
                _string = s;
            }

            /// <summary>
            /// The combo box shows this text, so the user sees "F5" and not the enum name.
            /// </summary>
            public override string ToString()
            {
                return _string;
            }

            /// <summary>
            /// Matches three kinds of value: a raw HotKey, the display string, or another
            /// HotKeyValue compared by key. For example, the F5 entry equals GarleVia.HotKey.F5,
            /// "F5" and itself, and it equals nothing for null.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null) return false;

                if (obj is GarleVia.HotKey) return Value == (GarleVia.HotKey)obj;

                var s = obj as string;
                if (s != null) return _string == s;

                var value = obj as HotKeyValue;
                return ( value != null && value.Value == Value );
            }

            /// <summary>
            /// Hashes only the key, so two HotKeyValue objects that are equal by key also hash the
            /// same.
            /// </summary>
            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }
        }

        #endregion

        #region Abstracte Methoden

        /// <summary>
        /// InitializeComponent attaches this to selectIconFileButton.Click and the next one to
        /// deleteIconButton.Click.
        /// </summary>
        protected abstract void SelectIconFileButtonClick(object sender, EventArgs e);
        protected abstract void DeleteIconButtonClick(object sender, EventArgs e);
        /// <summary>
        /// Attached to the form's Shown event.
        /// </summary>
        protected abstract void InputDialogShown(object sender, EventArgs e);
        /// <summary>
        /// Runs when the OK button is clicked and also when propDefTreeView raises
        /// SingleNodeCheckedByDoubleClick. Because okButton is the AcceptButton, pressing Enter
        /// runs it too.
        /// </summary>
        protected abstract void OkButtonClick(object sender, EventArgs e);

        #endregion

        #region initialisation, disposal

        /// <summary>
        /// InitializeComponent never assigns this, so InitComponent creates it. Until then it is
        /// null and AddComponent would throw.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected PictureBox itemPicBox;
        protected LanbeVo.FlexLabel itemLabel;
        protected TorviviaButton okButton;
        protected TorviviaButton cancelButton;
        protected OpenFileDialog openFileDialog;
        protected Panel iconPanel;
        protected PictureBox icon16;
        protected PictureBox icon32;
        protected PictureBox icon48;
        protected TorviviaButton selectIconFileButton;
        protected TextBox iconFilenameTextBox;
        protected IconButton deleteIconButton;
        protected WrapLabel descriptionLabel;
        protected LanbeVo.SolidLabel helpLabel;
        protected Panel singleLineTextPanel;
        protected TextBox singleLineTextBox;
        protected Panel simpleMagnetPanel;
        protected TextBox magnetNameTextBox;
        protected LabelBase magnetNameLabel;
        protected LanbeVo.FlexLabel magnetConditionLabel;
        protected Panel simpleMagnetConditionPanel;
        protected Panel twoSingleLineTextPanel;
        protected TextBox singleLineText2of2Box;
        protected LabelBase singleLineText2of2Label;
        protected TextBox singleLineText1of2Box;
        protected LabelBase singleLineText1of2Label;
        protected Panel comboBoxPanel;
        protected ComboBox comboBox;
        protected Panel singleLineTextAndPropsPanel;
        protected TextBox singleLineTextAndPropsTextBox;
        protected TableLayoutPanel propsTable;
        protected Panel propsPanel;
        protected TableLayoutPanel lonelyPropsTable;
        protected Panel stampPanel;
        protected LabelBase stampNameLabel;
        protected TextBox stampNameTextBox;
        protected LanbeVo.FlexLabel propsLabel;
        protected Panel lonelyCustomControlPanel;
        protected SplitContainer customControlAndPropsContainer;
        protected LanbeVo.FlexLabel ccPropsLabel;
        protected TableLayoutPanel ccPropsTable;
        protected Panel customControlsPanel;
        protected TreeView stampTreeView;
        protected CheckBox stampMagnetCheckBox;
        protected LabelBase stampTreeLabel;
        protected Panel textBoxWithCustomControlAndPropsContainer;
        /// <summary>
        /// Holds customControlTextBox at the top of the custom-control container, above the split
        /// container.
        /// </summary>
        Panel textBoxPanel;
        protected TextBox customControlTextBox;
        protected Panel longPanel;
        protected LongTextBox longTextBox;
        protected Panel hotKeyPanel;
        protected CheckBox altModifierCheckBox;
        protected CheckBox controlModifierCheckBox;
        protected CheckBox shiftModifierCheckBox;
        protected ComboBox hotKeyComboBox;
        protected Panel propDefTreePanel;
        protected PropDefTreeView propDefTreeView;
        protected CheckBox generateIcon;

        /// <summary>
        /// Every control field is null until this runs, so derived constructors must call it before
        /// touching any control. The handlers are attached afterwards because the controls exist
        /// only after InitializeComponent.
        /// </summary>
        protected void InitComponent()
        {
            InitializeComponent();
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            #region Events

            stampMagnetCheckBox.CheckedChanged += StampMagnetCheckBox_CheckChanged;
            longTextBox.ValueValidityChanged += LongTextBox_ValueValidityChanged;

            #endregion

            hotKeyComboBox.Items.AddRange(HotKeyValue.AllKeys);
        }

        /// <summary>
        /// Components added here are disposed together with the form in Dispose. This needs
        /// InitComponent to have run first.
        /// </summary>
        protected void AddComponent(IComponent component)
        {
            components.Add(component);
        }

        protected override void Dispose(bool disposing)
        {
            // Skipped on finalizer calls (disposing false) and when InitComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. helpPanel is docked right at 194 pixels wide. outerMainPanel fills
        /// the rest, with the description at the top, the buttons at the bottom, and mainPanel in
        /// between holding the stacked input panels. cancelButton returns DialogResult.Cancel and
        /// is the form's CancelButton, so Escape closes the dialog without calling OkButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (InputDialogBase));
            itemPicBox = new System.Windows.Forms.PictureBox();
            itemLabel = new LanbeVo.FlexLabel();
            helpLabel = new LanbeVo.SolidLabel();
            okButton = new LanbeVo.TorviviaButton();
            cancelButton = new LanbeVo.TorviviaButton();
            propDefTreePanel = new System.Windows.Forms.Panel();
            propDefTreeView = new PropDefTreeView();
            hotKeyPanel = new System.Windows.Forms.Panel();
            this.altModifierCheckBox = new System.Windows.Forms.CheckBox();
            this.controlModifierCheckBox = new System.Windows.Forms.CheckBox();
            this.shiftModifierCheckBox = new System.Windows.Forms.CheckBox();
            this.hotKeyComboBox = new System.Windows.Forms.ComboBox();
            longPanel = new System.Windows.Forms.Panel();
            longTextBox = new LanbeVo.LongTextBox();
            singleLineTextPanel = new System.Windows.Forms.Panel();
            singleLineTextBox = new System.Windows.Forms.TextBox();
            singleLineTextAndPropsPanel = new System.Windows.Forms.Panel();
            propsLabel = new LanbeVo.FlexLabel();
            propsTable = new System.Windows.Forms.TableLayoutPanel();
            singleLineTextAndPropsTextBox = new System.Windows.Forms.TextBox();
            textBoxWithCustomControlAndPropsContainer = new System.Windows.Forms.Panel();
            customControlAndPropsContainer = new System.Windows.Forms.SplitContainer();
            ccPropsLabel = new LanbeVo.FlexLabel();
            ccPropsTable = new System.Windows.Forms.TableLayoutPanel();
            customControlsPanel = new System.Windows.Forms.Panel();
            textBoxPanel = new System.Windows.Forms.Panel();
            customControlTextBox = new System.Windows.Forms.TextBox();
            stampPanel = new System.Windows.Forms.Panel();
            stampTreeLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            stampTreeView = new System.Windows.Forms.TreeView();
            stampMagnetCheckBox = new System.Windows.Forms.CheckBox();
            stampNameLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            stampNameTextBox = new System.Windows.Forms.TextBox();
            lonelyCustomControlPanel = new System.Windows.Forms.Panel();
            iconPanel = new System.Windows.Forms.Panel();
            generateIcon = new System.Windows.Forms.CheckBox();
            icon16 = new System.Windows.Forms.PictureBox();
            icon32 = new System.Windows.Forms.PictureBox();
            icon48 = new System.Windows.Forms.PictureBox();
            selectIconFileButton = new LanbeVo.TorviviaButton();
            iconFilenameTextBox = new System.Windows.Forms.TextBox();
            deleteIconButton = new LanbeVo.IconButton();
            propsPanel = new System.Windows.Forms.Panel();
            lonelyPropsTable = new System.Windows.Forms.TableLayoutPanel();
            simpleMagnetPanel = new System.Windows.Forms.Panel();
            simpleMagnetConditionPanel = new System.Windows.Forms.Panel();
            magnetNameLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            magnetNameTextBox = new System.Windows.Forms.TextBox();
            magnetConditionLabel = new LanbeVo.FlexLabel();
            comboBoxPanel = new System.Windows.Forms.Panel();
            comboBox = new System.Windows.Forms.ComboBox();
            twoSingleLineTextPanel = new System.Windows.Forms.Panel();
            singleLineText2of2Box = new System.Windows.Forms.TextBox();
            singleLineText2of2Label = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            singleLineText1of2Box = new System.Windows.Forms.TextBox();
            singleLineText1of2Label = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            descriptionLabel = new ZALVITRO.FormsUtilities.Controls.WrapLabel();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            var itemPanel = new Panel();
            var helpPanel = new Panel();
            var buttonPanel = new System.Windows.Forms.Panel();
            var buttonTable = new System.Windows.Forms.TableLayoutPanel();
            var outerMainPanel = new Panel();
            var mainPanel = new Panel();
            var hotKeyTable = new System.Windows.Forms.TableLayoutPanel();
            var plusLabel3 = new LabelBase();
            var plusLabel2 = new LabelBase();
            var plusLabel1 = new LabelBase();
            var hotKeyLeftMarginPanel = new TransparentPanel();
            var descriptionPanel = new System.Windows.Forms.Panel();
            controlsPanel.SuspendLayout();
            itemPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.itemPicBox)).BeginInit();
            helpPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            buttonTable.SuspendLayout();
            outerMainPanel.SuspendLayout();
            mainPanel.SuspendLayout();
            this.propDefTreePanel.SuspendLayout();
            this.hotKeyPanel.SuspendLayout();
            hotKeyTable.SuspendLayout();
            this.longPanel.SuspendLayout();
            this.singleLineTextPanel.SuspendLayout();
            this.singleLineTextAndPropsPanel.SuspendLayout();
            this.textBoxWithCustomControlAndPropsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.customControlAndPropsContainer)).BeginInit();
            this.customControlAndPropsContainer.Panel1.SuspendLayout();
            this.customControlAndPropsContainer.Panel2.SuspendLayout();
            this.customControlAndPropsContainer.SuspendLayout();
            this.textBoxPanel.SuspendLayout();
            this.stampPanel.SuspendLayout();
            this.iconPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.icon16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.icon32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.icon48)).BeginInit();
            this.propsPanel.SuspendLayout();
            this.simpleMagnetPanel.SuspendLayout();
            this.comboBoxPanel.SuspendLayout();
            this.twoSingleLineTextPanel.SuspendLayout();
            descriptionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(outerMainPanel);
            this.controlsPanel.Controls.Add(helpPanel);
            this.controlsPanel.Controls.Add(itemPanel);
            this.controlsPanel.Size = new System.Drawing.Size(630, 399);
            // 
            // itemPanel
            // 
            itemPanel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            itemPanel.BackColor = System.Drawing.Color.White;
            itemPanel.Controls.Add(this.itemPicBox);
            itemPanel.Controls.Add(this.itemLabel);
            itemPanel.Location = new System.Drawing.Point(0, 24);
            itemPanel.Name = "itemPanel";
            itemPanel.Size = new System.Drawing.Size(640, 53);
            itemPanel.TabIndex = 6;
            // 
            // itemPicBox
            // 
            this.itemPicBox.Location = new System.Drawing.Point(12, 10);
            this.itemPicBox.Name = "itemPicBox";
            this.itemPicBox.Size = new System.Drawing.Size(32, 32);
            this.itemPicBox.TabIndex = 1;
            this.itemPicBox.TabStop = false;
            // 
            // itemLabel
            // 
            this.itemLabel.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.itemLabel.Location = new System.Drawing.Point(46, 14);
            this.itemLabel.Name = "itemLabel";
            this.itemLabel.Size = new System.Drawing.Size(110, 25);
            this.itemLabel.TabIndex = 0;
            this.itemLabel.Text = "Loading ...";
            // 
            // helpPanel
            // 
            helpPanel.BackColor = System.Drawing.Color.LightSlateGray;
            helpPanel.Controls.Add(this.helpLabel);
            helpPanel.Dock = System.Windows.Forms.DockStyle.Right;
            helpPanel.Location = new System.Drawing.Point(436, 0);
            helpPanel.Name = "helpPanel";
            helpPanel.Size = new System.Drawing.Size(194, 399);
            helpPanel.TabIndex = 7;
            // 
            // helpLabel
            // 
            this.helpLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.helpLabel.ForeColor = System.Drawing.Color.White;
            this.helpLabel.Location = new System.Drawing.Point(0, 0);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Padding = new System.Windows.Forms.Padding(10);
            this.helpLabel.Size = new System.Drawing.Size(194, 399);
            this.helpLabel.TabIndex = 0;
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            buttonPanel.Controls.Add(buttonTable);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 339);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.Size = new System.Drawing.Size(436, 60);
            buttonPanel.TabIndex = 15;
            // 
            // buttonTable
            // 
            buttonTable.AutoSize = true;
            buttonTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            buttonTable.ColumnCount = 3;
            buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                               100F));
            buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonTable.Controls.Add(this.okButton, 1, 0);
            buttonTable.Controls.Add(this.cancelButton, 2, 0);
            buttonTable.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonTable.Location = new System.Drawing.Point(0, 0);
            buttonTable.Name = "buttonTable";
            buttonTable.RowCount = 1;
            buttonTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonTable.Size = new System.Drawing.Size(436, 60);
            buttonTable.TabIndex = 102;
            // 
            // okButton
            // 
            this.okButton.Image = DefaultImage16.Ok;
            this.okButton.Location = new System.Drawing.Point(125, 5);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 100;
            this.okButton.Text = "  Eingabe bestätigen";
            this.okButton.Width = 153;
            this.okButton.Click += OkButtonClick;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = DefaultImage16.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(303, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 101;
            this.cancelButton.Text = "  Abbre&chen";
            this.cancelButton.Width = 113;
            // 
            // outerMainPanel
            // 
            outerMainPanel.Controls.Add(mainPanel);
            outerMainPanel.Controls.Add(buttonPanel);
            outerMainPanel.Controls.Add(descriptionPanel);
            outerMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            outerMainPanel.Location = new System.Drawing.Point(0, 0);
            outerMainPanel.Name = "outerMainPanel";
            outerMainPanel.Size = new System.Drawing.Size(436, 339);
            outerMainPanel.TabIndex = 16;
            // 
            // mainPanel
            // 
            mainPanel.Controls.Add(this.propDefTreePanel);
            mainPanel.Controls.Add(this.hotKeyPanel);
            mainPanel.Controls.Add(this.longPanel);
            mainPanel.Controls.Add(this.singleLineTextPanel);
            mainPanel.Controls.Add(this.singleLineTextAndPropsPanel);
            mainPanel.Controls.Add(this.textBoxWithCustomControlAndPropsContainer);
            mainPanel.Controls.Add(this.stampPanel);
            mainPanel.Controls.Add(this.lonelyCustomControlPanel);
            mainPanel.Controls.Add(this.iconPanel);
            mainPanel.Controls.Add(this.propsPanel);
            mainPanel.Controls.Add(this.simpleMagnetPanel);
            mainPanel.Controls.Add(this.comboBoxPanel);
            mainPanel.Controls.Add(this.twoSingleLineTextPanel);
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 39);
            mainPanel.Name = "mainPanel";
            mainPanel.Size = new System.Drawing.Size(436, 300);
            mainPanel.TabIndex = 1;
            // 
            // propDefTreePanel
            // 
            this.propDefTreePanel.Controls.Add(this.propDefTreeView);
            this.propDefTreePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propDefTreePanel.Location = new System.Drawing.Point(0, 0);
            this.propDefTreePanel.Name = "propDefTreePanel";
            this.propDefTreePanel.Padding = new System.Windows.Forms.Padding(0, 8, 5, 5);
            this.propDefTreePanel.Size = new System.Drawing.Size(436, 300);
            this.propDefTreePanel.TabIndex = 1;
            this.propDefTreePanel.Visible = false;
            // 
            // propDefTreeView
            // 
            this.propDefTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.propDefTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propDefTreeView.Location = new System.Drawing.Point(0, 8);
            this.propDefTreeView.Name = "propDefTreeView";
            this.propDefTreeView.Size = new System.Drawing.Size(431, 287);
            this.propDefTreeView.TabIndex = 0;
            this.propDefTreeView.SingleNodeCheckedByDoubleClick += OkButtonClick;
            // 
            // hotKeyPanel
            // 
            this.hotKeyPanel.Controls.Add(hotKeyTable);
            this.hotKeyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hotKeyPanel.Location = new System.Drawing.Point(0, 0);
            this.hotKeyPanel.Name = "hotKeyPanel";
            this.hotKeyPanel.Size = new System.Drawing.Size(436, 300);
            this.hotKeyPanel.TabIndex = 1;
            this.hotKeyPanel.Visible = false;
            // 
            // hotKeyTable
            // 
            hotKeyTable.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            hotKeyTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            hotKeyTable.ColumnCount = 8;
            hotKeyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            hotKeyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            hotKeyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                                                                              20F));
            hotKeyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            hotKeyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                                                                              20F));
            hotKeyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            hotKeyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,
                                                                              20F));
            hotKeyTable.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            hotKeyTable.Controls.Add(plusLabel3, 6, 0);
            hotKeyTable.Controls.Add(plusLabel2, 4, 0);
            hotKeyTable.Controls.Add(this.altModifierCheckBox, 1, 0);
            hotKeyTable.Controls.Add(this.controlModifierCheckBox, 3, 0);
            hotKeyTable.Controls.Add(this.shiftModifierCheckBox, 5, 0);
            hotKeyTable.Controls.Add(this.hotKeyComboBox, 7, 0);
            hotKeyTable.Controls.Add(plusLabel1, 2, 0);
            hotKeyTable.Controls.Add(hotKeyLeftMarginPanel, 0, 0);
            hotKeyTable.Location = new System.Drawing.Point(0, 137);
            hotKeyTable.Name = "hotKeyTable";
            hotKeyTable.RowCount = 1;
            hotKeyTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            hotKeyTable.Size = new System.Drawing.Size(436, 28);
            hotKeyTable.TabIndex = 0;
            // 
            // plusLabel3
            // 
            plusLabel3.AutoSize = true;
            plusLabel3.Location = new System.Drawing.Point(212, 6);
            plusLabel3.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            plusLabel3.Name = "plusLabel3";
            plusLabel3.Size = new System.Drawing.Size(15, 13);
            plusLabel3.TabIndex = 7;
            plusLabel3.Text = "+";
            // 
            // plusLabel2
            // 
            plusLabel2.AutoSize = true;
            plusLabel2.Location = new System.Drawing.Point(125, 6);
            plusLabel2.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            plusLabel2.Name = "plusLabel2";
            plusLabel2.Size = new System.Drawing.Size(15, 13);
            plusLabel2.TabIndex = 6;
            plusLabel2.Text = "+";
            // 
            // altModifierCheckBox
            // 
            this.altModifierCheckBox.Location = new System.Drawing.Point(20, 3);
            this.altModifierCheckBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.altModifierCheckBox.Name = "altModifierCheckBox";
            this.altModifierCheckBox.Size = new System.Drawing.Size(39, 22);
            this.altModifierCheckBox.TabIndex = 0;
            this.altModifierCheckBox.Text = "Alt";
            this.altModifierCheckBox.UseVisualStyleBackColor = true;
            // 
            // controlModifierCheckBox
            // 
            this.controlModifierCheckBox.Location = new System.Drawing.Point(82, 3);
            this.controlModifierCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.controlModifierCheckBox.Name = "controlModifierCheckBox";
            this.controlModifierCheckBox.Size = new System.Drawing.Size(43, 22);
            this.controlModifierCheckBox.TabIndex = 1;
            this.controlModifierCheckBox.Text = "Ctrl";
            this.controlModifierCheckBox.UseVisualStyleBackColor = true;
            // 
            // shiftModifierCheckBox
            // 
            this.shiftModifierCheckBox.Image = DefaultImage16.ShiftKey;
            this.shiftModifierCheckBox.Location = new System.Drawing.Point(148, 3);
            this.shiftModifierCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.shiftModifierCheckBox.Name = "shiftModifierCheckBox";
            this.shiftModifierCheckBox.Size = new System.Drawing.Size(64, 22);
            this.shiftModifierCheckBox.TabIndex = 2;
            this.shiftModifierCheckBox.Text = "Shift";
            this.shiftModifierCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.shiftModifierCheckBox.UseVisualStyleBackColor = true;
            // 
            // hotKeyComboBox
            // 
            this.hotKeyComboBox.DropDownHeight = 637;
            this.hotKeyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hotKeyComboBox.IntegralHeight = false;
            this.hotKeyComboBox.Location = new System.Drawing.Point(235, 3);
            this.hotKeyComboBox.MaxDropDownItems = 48;
            this.hotKeyComboBox.Name = "hotKeyComboBox";
            this.hotKeyComboBox.Size = new System.Drawing.Size(42, 21);
            this.hotKeyComboBox.TabIndex = 3;
            // 
            // plusLabel1
            // 
            plusLabel1.AutoSize = true;
            plusLabel1.Location = new System.Drawing.Point(59, 6);
            plusLabel1.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            plusLabel1.Name = "plusLabel1";
            plusLabel1.Size = new System.Drawing.Size(15, 13);
            plusLabel1.TabIndex = 5;
            plusLabel1.Text = "+";
            // 
            // hotKeyLeftMarginPanel
            // 
            hotKeyLeftMarginPanel.Location = new System.Drawing.Point(0, 0);
            hotKeyLeftMarginPanel.Margin = new System.Windows.Forms.Padding(0);
            hotKeyLeftMarginPanel.Name = "hotKeyLeftMarginPanel";
            hotKeyLeftMarginPanel.Size = new System.Drawing.Size(20, 28);
            hotKeyLeftMarginPanel.TabIndex = 8;
            // 
            // longPanel
            // 
            this.longPanel.Controls.Add(this.longTextBox);
            this.longPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.longPanel.Location = new System.Drawing.Point(0, 0);
            this.longPanel.Name = "longPanel";
            this.longPanel.Size = new System.Drawing.Size(436, 300);
            this.longPanel.TabIndex = 1;
            this.longPanel.Visible = false;
            // 
            // longTextBox
            // 
            this.longTextBox.AllowEmpty = true;
            this.longTextBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) |
                  System.Windows.Forms.AnchorStyles.Right));
            this.longTextBox.Location = new System.Drawing.Point(16, 172);
            this.longTextBox.Name = "longTextBox";
            this.longTextBox.Size = new System.Drawing.Size(402, 21);
            this.longTextBox.TabIndex = 0;
            // 
            // singleLineTextPanel
            // 
            this.singleLineTextPanel.Controls.Add(this.singleLineTextBox);
            this.singleLineTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleLineTextPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.singleLineTextPanel.Location = new System.Drawing.Point(0, 0);
            this.singleLineTextPanel.Name = "singleLineTextPanel";
            this.singleLineTextPanel.Size = new System.Drawing.Size(436, 300);
            this.singleLineTextPanel.TabIndex = 19;
            this.singleLineTextPanel.Visible = false;
            // 
            // singleLineTextBox
            // 
            this.singleLineTextBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) |
                  System.Windows.Forms.AnchorStyles.Right));
            this.singleLineTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.singleLineTextBox.Location = new System.Drawing.Point(16, 172);
            this.singleLineTextBox.Name = "singleLineTextBox";
            this.singleLineTextBox.Size = new System.Drawing.Size(402, 21);
            this.singleLineTextBox.TabIndex = 0;
            // 
            // singleLineTextAndPropsPanel
            // 
            this.singleLineTextAndPropsPanel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                   System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.singleLineTextAndPropsPanel.AutoScroll = true;
            this.singleLineTextAndPropsPanel.Controls.Add(this.propsLabel);
            this.singleLineTextAndPropsPanel.Controls.Add(this.propsTable);
            this.singleLineTextAndPropsPanel.Controls.Add(this.singleLineTextAndPropsTextBox);
            this.singleLineTextAndPropsPanel.Location = new System.Drawing.Point(0, 0);
            this.singleLineTextAndPropsPanel.Name = "singleLineTextAndPropsPanel";
            this.singleLineTextAndPropsPanel.Size = new System.Drawing.Size(436, 300);
            this.singleLineTextAndPropsPanel.TabIndex = 1;
            this.singleLineTextAndPropsPanel.Visible = false;
            // 
            // propsLabel
            // 
            this.propsLabel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.propsLabel.AutoEllipsis = true;
            this.propsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.propsLabel.Location = new System.Drawing.Point(0, 45);
            this.propsLabel.Name = "propsLabel";
            this.propsLabel.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.propsLabel.Size = new System.Drawing.Size(95, 13);
            this.propsLabel.TabIndex = 2;
            this.propsLabel.Text = "Einstellungen";
            // 
            // propsTable
            // 
            this.propsTable.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                    System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.propsTable.ColumnCount = 2;
            this.propsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                                   30F));
            this.propsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                                   70F));
            this.propsTable.Location = new System.Drawing.Point(16, 71);
            this.propsTable.Name = "propsTable";
            this.propsTable.RowCount = 1;
            this.propsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.propsTable.Size = new System.Drawing.Size(405, 214);
            this.propsTable.TabIndex = 1;
            // 
            // singleLineTextAndPropsTextBox
            // 
            this.singleLineTextAndPropsTextBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.singleLineTextAndPropsTextBox.Location = new System.Drawing.Point(16, 11);
            this.singleLineTextAndPropsTextBox.Name = "singleLineTextAndPropsTextBox";
            this.singleLineTextAndPropsTextBox.Size = new System.Drawing.Size(402, 21);
            this.singleLineTextAndPropsTextBox.TabIndex = 0;
            // 
            // textBoxWithCustomControlAndPropsContainer
            // 
            this.textBoxWithCustomControlAndPropsContainer.Controls.Add(this.customControlAndPropsContainer);
            this.textBoxWithCustomControlAndPropsContainer.Controls.Add(this.textBoxPanel);
            this.textBoxWithCustomControlAndPropsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxWithCustomControlAndPropsContainer.Location = new System.Drawing.Point(0, 0);
            this.textBoxWithCustomControlAndPropsContainer.Name = "textBoxWithCustomControlAndPropsContainer";
            this.textBoxWithCustomControlAndPropsContainer.Size = new System.Drawing.Size(436, 300);
            this.textBoxWithCustomControlAndPropsContainer.TabIndex = 4;
            this.textBoxWithCustomControlAndPropsContainer.Visible = false;
            // 
            // customControlAndPropsContainer
            // 
            this.customControlAndPropsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customControlAndPropsContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.customControlAndPropsContainer.IsSplitterFixed = true;
            this.customControlAndPropsContainer.Location = new System.Drawing.Point(0, 42);
            this.customControlAndPropsContainer.Name = "customControlAndPropsContainer";
            this.customControlAndPropsContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // customControlAndPropsContainer.Panel1
            // 
            this.customControlAndPropsContainer.Panel1.Controls.Add(this.ccPropsLabel);
            this.customControlAndPropsContainer.Panel1.Controls.Add(this.ccPropsTable);
            // 
            // customControlAndPropsContainer.Panel2
            // 
            this.customControlAndPropsContainer.Panel2.Controls.Add(this.customControlsPanel);
            this.customControlAndPropsContainer.Size = new System.Drawing.Size(436, 258);
            this.customControlAndPropsContainer.SplitterDistance = 78;
            this.customControlAndPropsContainer.SplitterWidth = 1;
            this.customControlAndPropsContainer.TabIndex = 3;
            // 
            // ccPropsLabel
            // 
            this.ccPropsLabel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.ccPropsLabel.AutoEllipsis = true;
            this.ccPropsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                             System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.ccPropsLabel.Location = new System.Drawing.Point(0, 10);
            this.ccPropsLabel.Name = "ccPropsLabel";
            this.ccPropsLabel.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.ccPropsLabel.Size = new System.Drawing.Size(95, 13);
            this.ccPropsLabel.TabIndex = 3;
            this.ccPropsLabel.Text = "Einstellungen";
            // 
            // ccPropsTable
            // 
            this.ccPropsTable.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                    System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ccPropsTable.AutoScroll = true;
            this.ccPropsTable.ColumnCount = 2;
            this.ccPropsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                                     30F));
            this.ccPropsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                                     70F));
            this.ccPropsTable.Location = new System.Drawing.Point(16, 33);
            this.ccPropsTable.Name = "ccPropsTable";
            this.ccPropsTable.RowCount = 1;
            this.ccPropsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ccPropsTable.Size = new System.Drawing.Size(405, 45);
            this.ccPropsTable.TabIndex = 2;
            // 
            // customControlsPanel
            // 
            this.customControlsPanel.AutoScroll = true;
            this.customControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customControlsPanel.Location = new System.Drawing.Point(0, 0);
            this.customControlsPanel.Name = "customControlsPanel";
            this.customControlsPanel.Padding = new System.Windows.Forms.Padding(16);
            this.customControlsPanel.Size = new System.Drawing.Size(436, 179);
            this.customControlsPanel.TabIndex = 7;
            // 
            // textBoxPanel
            // 
            this.textBoxPanel.Controls.Add(this.customControlTextBox);
            this.textBoxPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxPanel.Location = new System.Drawing.Point(0, 0);
            this.textBoxPanel.Name = "textBoxPanel";
            this.textBoxPanel.Size = new System.Drawing.Size(436, 42);
            this.textBoxPanel.TabIndex = 4;
            // 
            // customControlTextBox
            // 
            this.customControlTextBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.customControlTextBox.Location = new System.Drawing.Point(17, 11);
            this.customControlTextBox.Name = "customControlTextBox";
            this.customControlTextBox.Size = new System.Drawing.Size(402, 21);
            this.customControlTextBox.TabIndex = 1;
            // 
            // stampPanel
            // 
            this.stampPanel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                   System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.stampPanel.Controls.Add(this.stampTreeLabel);
            this.stampPanel.Controls.Add(this.stampTreeView);
            this.stampPanel.Controls.Add(this.stampMagnetCheckBox);
            this.stampPanel.Controls.Add(this.stampNameLabel);
            this.stampPanel.Controls.Add(this.stampNameTextBox);
            this.stampPanel.Location = new System.Drawing.Point(0, 0);
            this.stampPanel.Name = "stampPanel";
            this.stampPanel.Size = new System.Drawing.Size(436, 300);
            this.stampPanel.TabIndex = 21;
            this.stampPanel.Visible = false;
            // 
            // stampTreeLabel
            // 
            this.stampTreeLabel.AutoSize = true;
            this.stampTreeLabel.Location = new System.Drawing.Point(32, 93);
            this.stampTreeLabel.Name = "stampTreeLabel";
            this.stampTreeLabel.Size = new System.Drawing.Size(360, 13);
            this.stampTreeLabel.TabIndex = 4;
            this.stampTreeLabel.Text = "Mit folgenden Stempeln sollen die Inhalte bereits gestempelt worden sein:";
            this.stampTreeLabel.Visible = false;
            // 
            // stampTreeView
            // 
            this.stampTreeView.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                    System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.stampTreeView.CheckBoxes = true;
            this.stampTreeView.Location = new System.Drawing.Point(35, 114);
            this.stampTreeView.Name = "stampTreeView";
            this.stampTreeView.Size = new System.Drawing.Size(381, 172);
            this.stampTreeView.TabIndex = 3;
            this.stampTreeView.Visible = false;
            // 
            // stampMagnetCheckBox
            // 
            this.stampMagnetCheckBox.AutoSize = true;
            this.stampMagnetCheckBox.Checked = true;
            this.stampMagnetCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stampMagnetCheckBox.Location = new System.Drawing.Point(16, 55);
            this.stampMagnetCheckBox.Name = "stampMagnetCheckBox";
            this.stampMagnetCheckBox.Size = new System.Drawing.Size(262, 17);
            this.stampMagnetCheckBox.TabIndex = 2;
            this.stampMagnetCheckBox.Text = "Magnet für Inhalte ohne diesen Stempel erstellen";
            this.stampMagnetCheckBox.UseVisualStyleBackColor = true;
            // 
            // stampNameLabel
            // 
            this.stampNameLabel.AutoSize = true;
            this.stampNameLabel.Location = new System.Drawing.Point(13, 7);
            this.stampNameLabel.Name = "stampNameLabel";
            this.stampNameLabel.Size = new System.Drawing.Size(34, 13);
            this.stampNameLabel.TabIndex = 0;
            this.stampNameLabel.Text = "Name";
            // 
            // stampNameTextBox
            // 
            this.stampNameTextBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.stampNameTextBox.Location = new System.Drawing.Point(16, 27);
            this.stampNameTextBox.Name = "stampNameTextBox";
            this.stampNameTextBox.Size = new System.Drawing.Size(400, 21);
            this.stampNameTextBox.TabIndex = 1;
            // 
            // lonelyCustomControlPanel
            // 
            this.lonelyCustomControlPanel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                   System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.lonelyCustomControlPanel.Location = new System.Drawing.Point(0, 0);
            this.lonelyCustomControlPanel.Name = "lonelyCustomControlPanel";
            this.lonelyCustomControlPanel.Padding = new System.Windows.Forms.Padding(16);
            this.lonelyCustomControlPanel.Size = new System.Drawing.Size(436, 300);
            this.lonelyCustomControlPanel.TabIndex = 6;
            this.lonelyCustomControlPanel.Visible = false;
            // 
            // iconPanel
            // 
            this.iconPanel.Controls.Add(this.generateIcon);
            this.iconPanel.Controls.Add(this.icon16);
            this.iconPanel.Controls.Add(this.icon32);
            this.iconPanel.Controls.Add(this.icon48);
            this.iconPanel.Controls.Add(this.selectIconFileButton);
            this.iconPanel.Controls.Add(this.iconFilenameTextBox);
            this.iconPanel.Controls.Add(this.deleteIconButton);
            this.iconPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconPanel.Location = new System.Drawing.Point(0, 0);
            this.iconPanel.Name = "iconPanel";
            this.iconPanel.Size = new System.Drawing.Size(436, 300);
            this.iconPanel.TabIndex = 2;
            this.iconPanel.Visible = false;
            // 
            // generateIcon
            // 
            this.generateIcon.AutoSize = true;
            this.generateIcon.Location = new System.Drawing.Point(14, 241);
            this.generateIcon.Name = "generateIcon";
            this.generateIcon.Size = new System.Drawing.Size(77, 17);
            this.generateIcon.TabIndex = 19;
            this.generateIcon.Text = "checkBox1";
            this.generateIcon.UseVisualStyleBackColor = true;
            // 
            // icon16
            // 
            this.icon16.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.icon16.BackColor = System.Drawing.Color.White;
            this.icon16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.icon16.Location = new System.Drawing.Point(108, 191);
            this.icon16.Name = "icon16";
            this.icon16.Size = new System.Drawing.Size(16, 16);
            this.icon16.TabIndex = 18;
            this.icon16.TabStop = false;
            this.icon16.Visible = false;
            // 
            // icon32
            // 
            this.icon32.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.icon32.BackColor = System.Drawing.Color.White;
            this.icon32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.icon32.Location = new System.Drawing.Point(70, 191);
            this.icon32.Name = "icon32";
            this.icon32.Size = new System.Drawing.Size(32, 32);
            this.icon32.TabIndex = 17;
            this.icon32.TabStop = false;
            this.icon32.Visible = false;
            // 
            // icon48
            // 
            this.icon48.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.icon48.BackColor = System.Drawing.Color.White;
            this.icon48.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.icon48.Location = new System.Drawing.Point(16, 191);
            this.icon48.Name = "icon48";
            this.icon48.Size = new System.Drawing.Size(48, 48);
            this.icon48.TabIndex = 16;
            this.icon48.TabStop = false;
            this.icon48.Visible = false;
            // 
            // selectIconFileButton
            // 
            this.selectIconFileButton.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectIconFileButton.Location = new System.Drawing.Point(261, 157);
            this.selectIconFileButton.Name = "selectIconFileButton";
            this.selectIconFileButton.TabIndex = 1;
            this.selectIconFileButton.Text = "  Datei wählen";
            this.selectIconFileButton.Width = 107;
            this.selectIconFileButton.Click += SelectIconFileButtonClick;
            // 
            // iconFilenameTextBox
            // 
            this.iconFilenameTextBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.iconFilenameTextBox.Enabled = false;
            this.iconFilenameTextBox.Location = new System.Drawing.Point(12, 165);
            this.iconFilenameTextBox.Name = "iconFilenameTextBox";
            this.iconFilenameTextBox.Size = new System.Drawing.Size(241, 21);
            this.iconFilenameTextBox.TabIndex = 0;
            // 
            // deleteIconButton
            // 
            this.deleteIconButton.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteIconButton.Image = DefaultImage16.Cancel;
            this.deleteIconButton.Location = new System.Drawing.Point(373, 162);
            this.deleteIconButton.Name = "deleteIconButton";
            this.deleteIconButton.TabIndex = 2;
            this.deleteIconButton.Click += DeleteIconButtonClick;
            // 
            // propsPanel
            // 
            this.propsPanel.Controls.Add(this.lonelyPropsTable);
            this.propsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propsPanel.Location = new System.Drawing.Point(0, 0);
            this.propsPanel.Name = "propsPanel";
            this.propsPanel.Size = new System.Drawing.Size(436, 300);
            this.propsPanel.TabIndex = 20;
            this.propsPanel.Visible = false;
            // 
            // lonelyPropsTable
            // 
            this.lonelyPropsTable.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                    System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lonelyPropsTable.ColumnCount = 2;
            this.lonelyPropsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                                        40F));
            this.lonelyPropsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                                                                                        60F));
            this.lonelyPropsTable.Location = new System.Drawing.Point(16, 23);
            this.lonelyPropsTable.Name = "lonelyPropsTable";
            this.lonelyPropsTable.RowCount = 1;
            this.lonelyPropsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lonelyPropsTable.Size = new System.Drawing.Size(410, 218);
            this.lonelyPropsTable.TabIndex = 1;
            // 
            // simpleMagnetPanel
            // 
            this.simpleMagnetPanel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                    System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleMagnetPanel.Controls.Add(this.simpleMagnetConditionPanel);
            this.simpleMagnetPanel.Controls.Add(this.magnetNameLabel);
            this.simpleMagnetPanel.Controls.Add(this.magnetNameTextBox);
            this.simpleMagnetPanel.Controls.Add(this.magnetConditionLabel);
            this.simpleMagnetPanel.Location = new System.Drawing.Point(0, 0);
            this.simpleMagnetPanel.Name = "simpleMagnetPanel";
            this.simpleMagnetPanel.Size = new System.Drawing.Size(436, 300);
            this.simpleMagnetPanel.TabIndex = 19;
            this.simpleMagnetPanel.Visible = false;
            // 
            // simpleMagnetConditionPanel
            // 
            this.simpleMagnetConditionPanel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                    System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleMagnetConditionPanel.AutoScroll = true;
            this.simpleMagnetConditionPanel.Location = new System.Drawing.Point(16, 74);
            this.simpleMagnetConditionPanel.Name = "simpleMagnetConditionPanel";
            this.simpleMagnetConditionPanel.Size = new System.Drawing.Size(402, 218);
            this.simpleMagnetConditionPanel.TabIndex = 3;
            // 
            // magnetNameLabel
            // 
            this.magnetNameLabel.AutoSize = true;
            this.magnetNameLabel.Location = new System.Drawing.Point(13, 7);
            this.magnetNameLabel.Name = "magnetNameLabel";
            this.magnetNameLabel.Size = new System.Drawing.Size(34, 13);
            this.magnetNameLabel.TabIndex = 0;
            this.magnetNameLabel.Text = "Name";
            // 
            // magnetNameTextBox
            // 
            this.magnetNameTextBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.magnetNameTextBox.Location = new System.Drawing.Point(16, 27);
            this.magnetNameTextBox.Name = "magnetNameTextBox";
            this.magnetNameTextBox.Size = new System.Drawing.Size(402, 21);
            this.magnetNameTextBox.TabIndex = 1;
            // 
            // magnetConditionLabel
            // 
            this.magnetConditionLabel.Location = new System.Drawing.Point(13, 57);
            this.magnetConditionLabel.Name = "magnetConditionLabel";
            this.magnetConditionLabel.Size = new System.Drawing.Size(40, 13);
            this.magnetConditionLabel.TabIndex = 2;
            this.magnetConditionLabel.Text = "Regeln";
            // 
            // comboBoxPanel
            // 
            this.comboBoxPanel.Controls.Add(this.comboBox);
            this.comboBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxPanel.Location = new System.Drawing.Point(0, 0);
            this.comboBoxPanel.Name = "comboBoxPanel";
            this.comboBoxPanel.Size = new System.Drawing.Size(436, 300);
            this.comboBoxPanel.TabIndex = 4;
            this.comboBoxPanel.Visible = false;
            // 
            // comboBox
            // 
            this.comboBox.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Location = new System.Drawing.Point(16, 172);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(402, 21);
            this.comboBox.TabIndex = 0;
            // 
            // twoSingleLineTextPanel
            // 
            this.twoSingleLineTextPanel.Controls.Add(this.singleLineText2of2Box);
            this.twoSingleLineTextPanel.Controls.Add(this.singleLineText2of2Label);
            this.twoSingleLineTextPanel.Controls.Add(this.singleLineText1of2Box);
            this.twoSingleLineTextPanel.Controls.Add(this.singleLineText1of2Label);
            this.twoSingleLineTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twoSingleLineTextPanel.Location = new System.Drawing.Point(0, 0);
            this.twoSingleLineTextPanel.Name = "twoSingleLineTextPanel";
            this.twoSingleLineTextPanel.Size = new System.Drawing.Size(436, 300);
            this.twoSingleLineTextPanel.TabIndex = 1;
            this.twoSingleLineTextPanel.Visible = false;
            // 
            // singleLineText2of2Box
            // 
            this.singleLineText2of2Box.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.singleLineText2of2Box.Location = new System.Drawing.Point(16, 135);
            this.singleLineText2of2Box.Name = "singleLineText2of2Box";
            this.singleLineText2of2Box.Size = new System.Drawing.Size(402, 21);
            this.singleLineText2of2Box.TabIndex = 3;
            // 
            // singleLineText2of2Label
            // 
            this.singleLineText2of2Label.AutoSize = true;
            this.singleLineText2of2Label.Location = new System.Drawing.Point(16, 118);
            this.singleLineText2of2Label.Name = "singleLineText2of2Label";
            this.singleLineText2of2Label.Size = new System.Drawing.Size(20, 13);
            this.singleLineText2of2Label.TabIndex = 2;
            this.singleLineText2of2Label.Text = "Url";
            // 
            // singleLineText1of2Box
            // 
            this.singleLineText1of2Box.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.singleLineText1of2Box.Location = new System.Drawing.Point(16, 51);
            this.singleLineText1of2Box.Name = "singleLineText1of2Box";
            this.singleLineText1of2Box.Size = new System.Drawing.Size(402, 21);
            this.singleLineText1of2Box.TabIndex = 1;
            // 
            // singleLineText1of2Label
            // 
            this.singleLineText1of2Label.AutoSize = true;
            this.singleLineText1of2Label.Location = new System.Drawing.Point(16, 34);
            this.singleLineText1of2Label.Name = "singleLineText1of2Label";
            this.singleLineText1of2Label.Size = new System.Drawing.Size(44, 13);
            this.singleLineText1of2Label.TabIndex = 0;
            this.singleLineText1of2Label.Text = "Caption";
            // 
            // descriptionPanel
            // 
            descriptionPanel.AutoSize = true;
            descriptionPanel.Controls.Add(this.descriptionLabel);
            descriptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            descriptionPanel.Location = new System.Drawing.Point(0, 0);
            descriptionPanel.Name = "descriptionPanel";
            descriptionPanel.Size = new System.Drawing.Size(436, 39);
            descriptionPanel.TabIndex = 0;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))),
                                                                            ((int) (((byte) (240)))),
                                                                            ((int) (((byte) (240)))));
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.descriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Padding = new System.Windows.Forms.Padding(13);
            this.descriptionLabel.Size = new System.Drawing.Size(436, 39);
            this.descriptionLabel.TabIndex = 22;
            this.descriptionLabel.Text = "Loading ...";
            // 
            // InputDialogBase
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(640, 434);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 380);
            this.Name = "InputDialogBase";
            this.Text = "inputbox";
            this.Shown += InputDialogShown;
            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
            itemPanel.ResumeLayout(false);
            itemPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.itemPicBox)).EndInit();
            helpPanel.ResumeLayout(false);
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            buttonTable.ResumeLayout(false);
            buttonTable.PerformLayout();
            outerMainPanel.ResumeLayout(false);
            outerMainPanel.PerformLayout();
            mainPanel.ResumeLayout(false);
            this.propDefTreePanel.ResumeLayout(false);
            this.hotKeyPanel.ResumeLayout(false);
            hotKeyTable.ResumeLayout(false);
            hotKeyTable.PerformLayout();
            this.longPanel.ResumeLayout(false);
            this.longPanel.PerformLayout();
            this.singleLineTextPanel.ResumeLayout(false);
            this.singleLineTextPanel.PerformLayout();
            this.singleLineTextAndPropsPanel.ResumeLayout(false);
            this.singleLineTextAndPropsPanel.PerformLayout();
            this.textBoxWithCustomControlAndPropsContainer.ResumeLayout(false);
            this.customControlAndPropsContainer.Panel1.ResumeLayout(false);
            this.customControlAndPropsContainer.Panel1.PerformLayout();
            this.customControlAndPropsContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.customControlAndPropsContainer)).EndInit();
            this.customControlAndPropsContainer.ResumeLayout(false);
            this.textBoxPanel.ResumeLayout(false);
            this.textBoxPanel.PerformLayout();
            this.stampPanel.ResumeLayout(false);
            this.stampPanel.PerformLayout();
            this.iconPanel.ResumeLayout(false);
            this.iconPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.icon16)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.icon32)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.icon48)).EndInit();
            this.propsPanel.ResumeLayout(false);
            this.simpleMagnetPanel.ResumeLayout(false);
            this.simpleMagnetPanel.PerformLayout();
            this.comboBoxPanel.ResumeLayout(false);
            this.twoSingleLineTextPanel.ResumeLayout(false);
            this.twoSingleLineTextPanel.PerformLayout();
            descriptionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Form-Events

        /// <summary>
        /// Shows the stamp tree and its label together, only while the magnet box is checked and
        /// the tree has nodes. The checkbox starts checked and the tree starts hidden, and this
        /// handler runs only when the check state changes. So the tree stays hidden until the user
        /// toggles the box, unless other code changes it.
        /// </summary>
        void StampMagnetCheckBox_CheckChanged(object sender, EventArgs args)
        {
            stampTreeView.Visible = stampTreeLabel.Visible = this.stampMagnetCheckBox.Checked
                                                             && this.stampTreeView.Nodes.HasValues();
        }

        /// <summary>
        /// Turns the OK button on or off to follow the number box. Any state other than Valid
        /// disables OK, which stops the OK button and Enter from reaching OkButtonClick with a bad
        /// number.
        /// </summary>
        void LongTextBox_ValueValidityChanged(object sender, ValueChangedEventArgs<NumericValueValidity> args)
        {
            okButton.Enabled = ( args.NewValue == NumericValueValidity.Valid );
        }

        #endregion
    }
}
