using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.Annotations;
using ZALVITRO.FormsUtilities;
using Torvivia.ClientExceptions;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The base dialog for all torvivia specific input dialogs. This class must be inherited
    /// by other classes.
    /// </summary>
    public class InputDialogGBase<TComboBoxValue> : InputDialogBase
    {
        /// <summary>
        /// The icon with a dimension of 16x16 pixels. Can be null;
        /// </summary>
        private Image _icon16;

        /// <summary>
        /// The icon with a dimension of 32x32 pixels. Can be null;
        /// </summary>
        private Image _icon32;

        /// <summary>
        /// The icon with a dimension of 48x48 pixels. Can be null;
        /// </summary>
        private Image _icon48;

        /// <summary>
        /// The textbox with the focus.
        /// </summary>
        [NotNull]
        private readonly TextBox _activeTextBox = new TextBox {Visible = false};

        /// <summary>
        /// An additional textbox. For example the user may enter an username into
        /// the active textbox and the password into the inactive one.
        /// </summary>
        [NotNull]
        private readonly TextBox _secondTextBox = new TextBox { Visible = false };

        /// <summary>
        /// The label of the active textbox.
        /// </summary>
        [NotNull]
        private readonly LabelBase _textBoxLabel = new LabelBase {Visible = false};

        /// <summary>
        /// The label of the second textbox.
        /// </summary>
        [NotNull]
        private readonly LabelBase _textBox2Label = new LabelBase { Visible = false };

        /// <summary>
        /// Saves all input values (must only be used for the InputDialog with
        /// the InputType "Props").
        /// </summary>
        [NotNull]
        private readonly List<InputValue> _inputValues = new List<InputValue>();

        /// <summary>
        /// An action that must be executed when the OKButton is clicked.
        /// </summary>
        public Func<InputDialogGBase<TComboBoxValue>, bool> OkAction = dlg => true;

        #region Constructors

        /// <summary>
        /// Initialises a new instance of the dialog with a specific InputType.
        /// </summary>
        /// <param name="type">The type to use.</param>
        protected InputDialogGBase(InputType type)
        {
            // Dialog fields start as hidden placeholders, and the switch below swaps in the
            // designer controls for the chosen type. Types that leave them as they are (HotKey,
            // ComboBox, Props, PropDefTree, CustomControl, Long) still read and write
            // TextBoxValue, TextBox2Value and the label texts, but only on invisible controls that
            // are never added to the form.
            InitComponent();

            // Exactly one panel is made visible per type. Any InputType not listed here throws, so
            // a new enum member needs a case before any dialog can be built with it.
            switch (type)
            {
                case InputType.Password:
                case InputType.SingleLineText:
                    singleLineTextPanel.Visible = true;
                    _activeTextBox = singleLineTextBox;

                    if (type == InputType.Password)
                    {
                        singleLineTextBox.UseSystemPasswordChar = true;
                    }
                    break;
                case InputType.Icon:
                    iconPanel.Visible = true;
                    deleteIconButton.Image = Images16.Cancel.Image;
                    _activeTextBox = iconFilenameTextBox;
                    break;
                case InputType.SimpleMagnet:
                    simpleMagnetPanel.Visible = true;
                    _activeTextBox = magnetNameTextBox;
                    break;
                case InputType.TwoSingleLineText:
                    twoSingleLineTextPanel.Visible = true;
                    _activeTextBox = singleLineText1of2Box;
                    _secondTextBox = singleLineText2of2Box;
                    _textBoxLabel = singleLineText1of2Label;
                    _textBox2Label = singleLineText2of2Label;
                    break;
                case InputType.HotKey:
                    hotKeyPanel.Visible = true;
                    break;
                case InputType.ComboBox:
                    comboBoxPanel.Visible = true;
                    break;
                case InputType.SingleLineTextAndProps:
                    singleLineTextAndPropsPanel.Visible = true;
                    _activeTextBox = singleLineTextAndPropsTextBox;
                    break;
                case InputType.Props:
                    propsPanel.Visible = true;
                    break;
                case InputType.Stamp:
                    stampPanel.Visible = true;
                    _activeTextBox = stampNameTextBox;
                    break;
                case InputType.PropDefTree:
                    propDefTreePanel.Visible = true;
                    break;
                case InputType.TextBoxWithCustomControlAndProps:
                    textBoxWithCustomControlAndPropsContainer.Visible = true;
                    _activeTextBox = customControlTextBox;
                    break;
                case InputType.CustomControl:
                    lonelyCustomControlPanel.Visible = true;
                    lonelyCustomControlPanel.Dock = DockStyle.Fill;
                    // With the custom control filling the dialog, the form is shortened by 100
                    // pixels.
                    Height -= 100;
                    break;
                case InputType.Long:
                    longPanel.Visible = true;
                    break;
                default:
                    throw new NotSupportedValueException<InputType>(type);
            }

            // This also runs for the hidden placeholder box. It has no effect there, but it puts
            // the real text box first in the tab order for the text types.
            _activeTextBox.TabIndex = 0;

            // Set texts
            okButton.Image = Images16.Ok.Image;
            okButton.Text = ResourceStrings.Get("InputDialog.OkButton");

            generateIcon.Text = ResourceStrings.Get("InputDialog.GenerateIcon");

            cancelButton.Image = Images16.Cancel.Image;
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");

            selectIconFileButton.Text = ResourceStrings.Get("InputDialog.FileSelection");

            magnetNameLabel.Text = ResourceStrings.Get("InputDialog.MagnetNameLabel");
            magnetConditionLabel.Text = ResourceStrings.Get("InputDialog.MagnetConditionLabel");

            stampMagnetCheckBox.Text = ResourceStrings.Get("InputDialog.CreateStampMagnet");
            stampTreeLabel.Text = ResourceStrings.Get("InputDialog.StampTreeLabel");

            ccPropsLabel.Text = propsLabel.Text = ResourceStrings.Get("InputDialog.PropertiesLabel");

            shiftModifierCheckBox.Image = Images16.ShiftKey.Image;
            controlModifierCheckBox.Text = ResourceStrings.Get("InputDialog.ControlKeyModifierLabel");
            controlModifierCheckBox.Width = controlModifierCheckBox.PreferredSize.Width;
        }

        /// <summary>
        /// Initialises a new instance of this dialog with the type
        /// "SimpleMagnet" and values for the condition.
        /// </summary>
        /// <param name="condition">The condition of the magnet.</param>
        /// <param name="propertyDefinitions">The current PropertyDefinitions.</param>
        /// <param name="groupId">The id of the metadata group.</param>
        /// <exception cref="ArgumentNullException">Thrown when the argument <paramref name="propertyDefinitions"/> is null.</exception>
        protected InputDialogGBase([CanBeNull] Condition condition, [NotNull] PropertyDefinition[] propertyDefinitions, Guid groupId)
            : this(InputType.SimpleMagnet)
        {
            // The condition control is sized to the panel's width at construction time. The right
            // anchor then lets it follow later resizing of the dialog.
            var conditionControl = new RootConditionControl(simpleMagnetConditionPanel.Width, propertyDefinitions, ContentType.Content, condition, null, false, groupId)
              {
                  Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
              };

            AddComponent(conditionControl);

            // The Condition getter expects exactly this one control in the panel. Adding any other
            // control here would make it return null.
            simpleMagnetConditionPanel.Controls.Add(conditionControl);
        }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "ComboBox".
        /// </summary>
        /// <param name="comboBoxValues">The values that are shown in the ComboBox.</param>
        /// <param name="selectedIndex">The index of the combo box value that must show as selected</param>
        /// <exception cref="ArgumentNullException">Thrown when the <paramref name="comboBoxValues"/> argument is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the <paramref name="comboBoxValues"/> argument has no items.</exception>
        protected InputDialogGBase([NotNull] ComboBoxValue[] comboBoxValues, int selectedIndex)
            : this(InputType.ComboBox)
        {
            if (comboBoxValues == null)
                throw new ArgumentNullException("comboBoxValues");

            // An empty list is rejected before SelectedIndex is set. Windows Forms would otherwise
            // throw for any index other than -1.
            if (comboBoxValues.Length <= 0)
                throw new ArgumentException("There must be at least one value.", "comboBoxValues");

            comboBox.Items.AddRange(comboBoxValues.ToArray());
            // Unlike the string overload, the index is applied unchecked. It must lie between -1
            // and Length - 1, or Windows Forms throws ArgumentOutOfRangeException.
            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "ComboBox".
        /// </summary>
        /// <param name="comboBoxValues">The values that are shown in the ComboBox.</param>
        /// <param name="selectedIndex">The index of the combo box value that must show as selected</param>
        /// <exception cref="ArgumentNullException">Thrown when the <paramref name="comboBoxValues"/> argument is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the <paramref name="comboBoxValues"/> argument has no items.</exception>
        protected InputDialogGBase([NotNull] string[] comboBoxValues, int selectedIndex)
            : this(InputType.ComboBox)
        {
            if (comboBoxValues == null)
                throw new ArgumentNullException("comboBoxValues");

            if (comboBoxValues.Length <= 0)
                throw new ArgumentException("There must be at least one value.", "comboBoxValues");

            comboBox.Items.AddRange(comboBoxValues.ToArray());
            // A negative index leaves the combo box with no selection. SelectedComboBoxValue then
            // returns -1.
            if (selectedIndex >= 0) comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "Props", or
        /// with the type "SingleLineTextAndProps".
        /// </summary>
        /// <param name="inputValues">The values that must be shown in the grid.</param>
        /// <param name="type">The input type. Either "Props" or "SingleLineTextAndProps".</param>
        /// <exception cref="ArgumentNullException">Thrown when the argument <paramref name="inputValues"/> is null.</exception>
        /// <exception cref="NotSupportedValueException"></exception>
        protected InputDialogGBase([NotNull] InputValue[] inputValues, InputType type)
            : this(type)
        {
            // By this point the chained constructor has already shown the panel for the type. The
            // checks here can still throw afterwards, for a null array or for a type other than
            // the two handled below.
            if (inputValues == null)
                throw new ArgumentNullException("inputValues");

            TableLayoutPanel tab;

            // Add the input values to the panel
            switch (type)
            {
                case InputType.SingleLineTextAndProps:
                    tab = propsTable;
                    break;
                case InputType.Props:
                    tab = lonelyPropsTable;
                    break;
                default:
                    throw new NotSupportedValueException<InputType>(type);
            }

            InitInputValues(inputValues, tab);
        }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "TextBoxWithCustomControlAndProps".
        /// </summary>
        /// <param name="inputValues">The values that must be shown in the grid.</param>
        /// <param name="customControl">The control that must be added to the panel.</param>
        /// <exception cref="ArgumentNullException">Thrown when the argument <paramref name="inputValues"/> is null.</exception>
        protected InputDialogGBase([NotNull] InputValue[] inputValues, [CanBeNull] Control customControl)
            : this(InputType.TextBoxWithCustomControlAndProps)
        {
            if (inputValues == null)
                throw new ArgumentNullException("inputValues");

            InitInputValues(inputValues, ccPropsTable);

            //// The height of the dialog must be increased, so that the table is completely visible.
            //// Also increase the min size
            int heightToAdd = ccPropsTable.PreferredSize.Height - ccPropsTable.Height;
            Height += heightToAdd;
            MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + heightToAdd);

            // increase the space that is available for the custom control

            customControlAndPropsContainer.SplitterDistance += heightToAdd;

            // A null control is passed straight to Controls.Add.
            customControlsPanel.Controls.Add(customControl);
        }

        /// <summary>
        /// Initialises a new instance of the dialog with no input values and a control that must be available inside the input dialog.
        /// </summary>
        /// <param name="customControl">The control that must be added.</param>
        protected InputDialogGBase([CanBeNull] Control customControl)
            : this(InputType.CustomControl)
        {
            lonelyCustomControlPanel.Controls.Add(customControl);
        }

        /// <summary>
        /// Initialises a new instance of the dialog with a long textbox.
        /// </summary>
        /// <param name="decimalPlaces">The amount of decimal places.</param>
        /// <param name="format">The format of the textbox.</param>
        protected InputDialogGBase(byte decimalPlaces, string format) :
            this(InputType.Long)
        {
            longTextBox.Format = format;
            longTextBox.DecimalPlaces = decimalPlaces;
        }

        /// <summary>
        /// Properly adds all InputValues to a TableLayoutPanel.
        /// </summary>
        /// <param name="inputValues">The input values that must be added.</param>
        /// <param name="propsTab">The TableLayoutPanel where the Values must be added.</param>
        private void InitInputValues(InputValue[] inputValues, TableLayoutPanel propsTab)
        {
            // Save the values, so that they can be retrieved later.
            this._inputValues.AddRange(inputValues);

            // Clear the row's from the table.
            propsTab.RowStyles.Clear();
            // Each value adds one row to the one row left here. A trailing 100 percent row then
            // takes up the remaining space, so three values give RowCount 4 plus the filler row
            // style.
            propsTab.RowCount = 1;

            // We need special handling for the bool values.
            // If there are only bool values, we want one column for the chracteristics
            // and one for the checkbox.
            bool onlyBool = true;

            // Width of labels
            int labelWidth = 0;

            // Add each value, one column at a time.
            foreach (InputValue val in inputValues)
            {
                // The flag flips permanently on the first non-bool value and never returns to
                // true.
                if (!(val is BoolValue))
                    onlyBool = false;

                var label = new LabelBase
                {
                    Text = val.Caption,
                    AutoEllipsis = true,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Padding = new Padding(0, 5, 5, 0),
                    AutoSize = false, Width = propsTab.GetColumnWidths()[0],
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                };

                // Label widths are only measured while every value seen so far is a BoolValue.
                // After the first other value, labelWidth stops growing and is no longer used.
                if (onlyBool)
                {
                    int width = label.PreferredWidth + label.Padding.Horizontal + label.Margin.Horizontal;
                    if (width > labelWidth) labelWidth = width;
                }

                Control control = val.Control;
                // It must be ensured that the rows height is enough for both 
                // Row height calculation
                propsTab.RowStyles.Add(new RowStyle(SizeType.Absolute, Math.Max(control.PreferredSize.Height + control.Margin.Vertical, label.PreferredHeight + label.Margin.Vertical)));
                // The count is raised before the two controls are added, so that they flow into
                // the new row: label into column 0 and control into column 1.
                propsTab.RowCount += 1;

                // Add row components
                propsTab.Controls.Add(label);
                propsTab.Controls.Add(control);
            }

            // This filler row absorbs any spare height so that the value rows keep their absolute
            // heights.
            propsTab.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            if (onlyBool)
            {
                // Get the percentage that is occupied unitl now with columns widht according to row widht 
                // max 80, min 30
                float column0Size =  (100f * labelWidth / propsTab.Width).LimitTo(80f, 30f);
                // These widths are treated as percentages, so both column styles need
                // SizeType.Percent for the two values to add up to the full width.
                propsTab.ColumnStyles[0].Width = column0Size;
                propsTab.ColumnStyles[1].Width = 100 - column0Size;
            }

            // Resize min size so that dialog not smaller than need do display all values
            MinimumSize = Size;
        }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "Stamp" and
        /// a collection of stamps.
        /// </summary>
        /// <param name="stamps">The stamps.</param>
        protected InputDialogGBase([CanBeNull] TorviviaStamp[] stamps)
            : this(InputType.Stamp)
        {
            // With null or no stamps, the tree and its label stay hidden and SelectedStamps is
            // always empty.
            if (stamps.IsNullOrEmpty())
            {
                return;
            }

            string imageKey;

            // Redrawing is suspended while the image list and all nodes are replaced, and resumes
            // when the suspender is disposed.
            using (stampTreeView.GetUpdateSuspender())
            {
                stampTreeView.Visible = stampTreeLabel.Visible = true;
                // The image list set in the designer is disposed before it is replaced, so that it
                // does not linger.
                stampTreeView.ImageList.TryDispose();

                stampTreeView.ImageList = new ImageList
                {
                    ImageSize = new Size(16, 16),
                    ColorDepth = ColorDepth.Depth32Bit,
                    TransparentColor = Color.White
                };

                // The nodes appear in the current culture's order, ignoring case. The caller's
                // array is not reordered, because a new array is assigned to the parameter.
                stamps = stamps.OrderBy(s => s.Name, StringComparer.CurrentCultureIgnoreCase).ToArray();

                foreach (var stamp in stamps)
                {
                    // Each node finds its icon by stamp Id. Two stamps with the same Id would
                    // share the first image stored under that key.
                    imageKey = stamp.Id.ToString();

                    // The list is fixed at 16x16 pixels, so larger stamp images are scaled to that
                    // size.
                    stampTreeView.ImageList.Images.Add(imageKey, stamp.Image16().Image);

                    // Tag carries the stamp itself, and SelectedStamps reads it back from the
                    // checked nodes.
                    stampTreeView.Nodes.Add(new TreeNode(stamp.Name) { Tag = stamp, ImageKey = imageKey, SelectedImageKey = imageKey });
                }
            }
        }

        #endregion Constructors

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [LocalizationRequired]
        public string Description
        {
            set { descriptionLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the description for the settings panel.
        /// </summary>
        [LocalizationRequired]
        public string SettingsDescription
        {
            set { propsLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the 32x32 image.
        /// </summary>
        public Images32 Image
        {
            // A null image cannot reach ToImage here, so value is dereferenced as it is.
            set { itemPicBox.Image = value.ToImage(); }
        }

        /// <summary>
        /// Gets or sets the dialog title.
        /// </summary>
        [LocalizationRequired]
        public string DialogTitle
        {
            // One assignment sets both the window caption and the header label.
            set { Text = itemLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the help text.
        /// </summary>
        [LocalizationRequired]
        public string DialogHelpText
        {
            set { helpLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the properties label.
        /// </summary>
        [LocalizationRequired]
        public string PropertiesLabel
        {
            set { propsLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the text of the first textbox label.
        /// Must be used if the type is "TwoSingleLineTexts".
        /// </summary>
        [LocalizationRequired]
        public string TextBoxLabel
        {
            set { _textBoxLabel.Text = value; }
        }

        /// <summary>
        /// Gets or sets the text of the second textbox label.
        /// Must be used if the type is "TwoSingleLineTexts".
        /// </summary>
        [LocalizationRequired]
        public string TextBox2Label
        {
            set { _textBox2Label.Text = value; }
        }

        /// <summary>
        /// Gets or sets the value of the active textbox.
        /// </summary>
        public string TextBoxValue
        {
            get { return _activeTextBox.Text; }
            set { _activeTextBox.Text = value; }
        }

        /// <summary>
        /// Gets or sets the value of the second textbox, if there is one.
        /// </summary>
        public string TextBox2Value
        {
            get { return _secondTextBox.Text; }
            set { _secondTextBox.Text = value; }
        }

        /// <summary>
        /// Sets the max length for the active textbox.
        /// </summary>
        public int TextBoxMaxLength
        {
            set { _activeTextBox.MaxLength = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cancel button is visible.
        /// </summary>
        public bool CancelButtonVisible
        {
            set
            {
                cancelButton.Visible = value;
                // Hiding the cancel button also removes the close box, so that the dialog cannot
                // be dismissed without OK.
                CloseBox = value;
            }
        }

        /// <summary>
        /// Gets or sets the text of the cancel button.
        /// </summary>
        public string CancelButtonText
        {
            set { cancelButton.Text = value; }
        }

        /// <summary>
        /// Focuses the active textbox.
        /// </summary>
        public void FocusTextBox()
        {
            _activeTextBox.Focus();
        }

        #region HotKeyPanel

        /// <summary>
        /// Gets or sets the modifier(s). Only used if the input type is "Hotkey".
        /// </summary>
        public HotKeyModifier HotKeyModifier
        {
            get
            {
                // The flags are combined with OR, so any mix of Alt, Control and Shift is
                // possible. No box checked gives 0.
                HotKeyModifier mod = 0;

                if (altModifierCheckBox.Checked) mod |= HotKeyModifier.Alt;
                if (controlModifierCheckBox.Checked) mod |= HotKeyModifier.Control;
                if (shiftModifierCheckBox.Checked) mod |= HotKeyModifier.Shift;

                return mod;
            }
            protected set
            {
                // Each box reflects whether its bit is set, and other bits in value are ignored.
                altModifierCheckBox.Checked = !((value & HotKeyModifier.Alt) == 0);
                controlModifierCheckBox.Checked = !((value & HotKeyModifier.Control) == 0);
                shiftModifierCheckBox.Checked = !((value & HotKeyModifier.Shift) == 0);
            }
        }

        /// <summary>
        /// Gets or sets the HotKey. Only used if the input type is "Hotkey".
        /// </summary>
        public HotKey HotKey
        {
            get
            {
                var item = hotKeyComboBox.SelectedItem;
                // With nothing selected, HotKey.Empty is returned instead of a null cast.
                return item == null ? HotKey.Empty : ((HotKeyValue)item).Value;
            }
            protected set
            {
                int i = Array.IndexOf(HotKeyValue.AllKeys, value);
                // A key that is not in HotKeyValue.AllKeys selects index 10 instead. The combo box
                // therefore needs at least eleven items, or this setter throws.
                hotKeyComboBox.SelectedIndex = i < 0 ? 10 : i;
            }
        }

        #endregion HotKeyPanel

        /// <summary>
        /// Returns the condition that was entered. Only relevant if the type is "SimpleMagnet".
        /// </summary>
        [CanBeNull]
        public Condition Condition
        {
            get
            {
                // Returns null whenever the panel does not hold exactly the one condition control.
                // That is always the case outside the SimpleMagnet constructor.
                if (simpleMagnetConditionPanel.Controls.Count == 1)
                {
                    // The cast assumes the single child implements IRootConditionControl.
                    var conditionControl = (IRootConditionControl)simpleMagnetConditionPanel.Controls[0];

                    return conditionControl.ToCondition(true);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the value of the selected combo box item.
        /// </summary>
        protected TComboBoxValue SelectedEnumComboBoxValue
        {
            get
            {
                var val = comboBox.SelectedItem as ComboBoxValue;
                
                // With no selection, or with an item that is not a ComboBoxValue, the result is
                // default(TComboBoxValue), for example false for bool.
                if (val == null)
                    return ComboBoxValue.Empty.Value;

                // Items added through the string overload are strings, so they always land in the
                // branch above.
                return val.Value;
            }
        }

        /// <summary>
        /// Gets the index of the selected combo box item.
        /// </summary>
        public int SelectedComboBoxValue
        {
            get { return comboBox.SelectedIndex; }
        }

        /// <summary>
        /// Gets a value indicating whether the icon must be generated.
        /// </summary>
        public bool GenerateIcon
        {
            get { return generateIcon.Checked; }
        }

        /// <summary>
        /// Gets or sets the 16x16 image.
        /// </summary>
        public Image Icon16
        {
            get { return _icon16; }
            set
            {
                // Field and picture box are kept in step, and a null image also hides its picture
                // box.
                icon16.Image = _icon16 = value;
                icon16.Visible = (value != null);
            }
        }

        /// <summary>
        /// Gets or sets the 32x32 image.
        /// </summary>
        public Image Icon32
        {
            get { return _icon32; }
            set
            {
                icon32.Image = _icon32 = value;
                icon32.Visible = (value != null);
            }
        }

        /// <summary>
        /// Gets or sets the 48x48 image.
        /// </summary>
        public Image Icon48
        {
            get { return _icon48; }
            set
            {
                icon48.Image = _icon48 = value;
                icon48.Visible = (value != null);
            }
        }

        /// <summary>
        /// Gets or sets the value of the long textbox.
        /// </summary>
        public long? LongValue
        {
            get { return longTextBox.Value; }
            set { longTextBox.Value = value; }
        }

        /// <summary>
        /// Gets the selected PropertyDefinitions. Only relevant if the InputType is "PropDefTree".
        /// </summary>
        public PropertyDefinition[] SelectedPropDefs
        {
            get { return propDefTreeView.SelectedPropDefs; }
        }

        #region Events
        /// <summary>
        /// Displays a dialog to select an icon.
        /// </summary>
        protected override void SelectIconFileButtonClick(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog
            {
                CheckFileExists = true,
                Multiselect = false,
                Filter = ResourceStrings.Get("InputDialog.Images") + " (*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.jpeg;*.gif;*.png|" + ResourceStrings.Get("InputDialog.AllFiles") + " (*.*)|*.*"
            };

            // Nothing changes if the file dialog is cancelled.
            if (fileDialog.ShowDialog() != DialogResult.OK)
                return;
 
            // generate a quadratic image from the file
            Image img = ImageTool.QuadraticImageFromFile(fileDialog.FileName);
            
            // An unreadable file leaves the current name and icons untouched and only shows an
            // error.
            if (img == null)
            {
                new LogMessage(string.Format("Error: getting image from file failed in '{0}'.", Name));
                TorviviaMessageBox.ShowError(this, "InputDialog.Error.LoadImage");
                return;
            }
            // Only the file name is kept, not its folder.
            TextBoxValue = Path.GetFileName(fileDialog.FileName);
            // All three sizes come from the same square image, so the icons match in content.
            Icon16 = img.ResizeTo(16);
            Icon32 = img.ResizeTo(32);
            Icon48 = img.ResizeTo(48);
        }

        /// <summary>
        /// Deletes the icon.
        /// </summary>
        protected override void DeleteIconButtonClick(object sender, EventArgs e)
        {
            // Clears the file name box together with all three icons.
            TextBoxValue = null;

            Icon16 = null;
            Icon32 = null;
            Icon48 = null;
        }
        #endregion

        #region Overridable Methods

        /// <summary>
        /// Focuses the first input control.
        /// </summary>
        protected override void InputDialogShown(object sender, EventArgs e)
        {
            // Set when the tree designer's text box got the focus, so that the active text box
            // does not take it back below.
            bool focused = false;

            // If there is an existing textbox, we need to make it feasible
            if (lonelyCustomControlPanel.Controls.FirstOrDefault() is Panel panel && panel.Controls.HasValues())
            {
                // But if the first control in the panel is some TreeDesigner and there is no value
                // in it, the active control needs to be its TextBox
                if (panel.Controls.Count == 2
                    && panel.Controls[0] is TreeDesignerControl treeDesComponent)
                {
                    if (treeDesComponent.Childs.Count() == 1)
                    {
                        var childControl = (TreeDesignerSelectionValue)((TreeDesignerControl[])treeDesComponent.Childs)[0];
                        // If the child has text, focused stays false and the active text box may
                        // take the focus.
                        if (childControl.Text == string.Empty)
                        {
                            childControl.FocusTextBox();
                            focused = true;
                        }
                    }
                }
                else panel.Controls[0].Focus();
            }

            // If the textbox is visible, but it's not the first control with the focus.
            if (_activeTextBox.Visible && !focused)
                _activeTextBox.Focus();
        }

        /// <summary>
        /// Makes the OK button do nothing, or display a message if a value is invalid.
        /// By default the dialog result is set to OK;
        /// </summary>
        protected override void OkButtonClick(object sender, EventArgs e)
        {
            // Moving the focus away first raises the Leave and Validating events of the control
            // being edited, so that its value is final before OkAction reads it.
            okButton.Focus();
            // A false result keeps the dialog open with no message. The action must tell the user
            // why itself.
            if (OkAction(this))
                DialogResult = DialogResult.OK;
        }
        #endregion Overridable Methods

        /// <summary>
        /// Handles the translation and initialisation of specific resources.
        /// </summary>
        protected override void SetResources()
        {
        }

        #region Inner Class: ComboBoxValue

        /// <summary>
        /// Represents an item in a "ComboBoxInputDialog".
        /// </summary>
        public sealed class ComboBoxValue
        {
            /// <summary>
            /// The text value that is shown in the ComboBox.
            /// </summary>
            private readonly string _displayValue;

            /// <summary>
            /// The internal value that is given to the caller.
            /// </summary>
            private readonly TComboBoxValue _value;

            /// <summary>
            /// Initialises a new instance of this class with the values to be shown in
            /// the combo box and the value that is passed to the caller.
            /// </summary>
            /// <param name="displayValue">The visible value.</param>
            /// <param name="value">The internal value.</param>
            public ComboBoxValue(string displayValue, TComboBoxValue value)
            {
                // A null display text is stored as it is.
                _displayValue = displayValue;
                _value = value;
            }

            /// <summary>
            /// Gets the internal value of this ComboBoxValue.
            /// </summary>
            public TComboBoxValue Value
            {
                get { return _value; }
            }

            /// <summary>
            /// Returns a System.String that represents the current System.Object.
            /// </summary>
            public override string ToString()
            {
                // The combo box shows each item through ToString, so this is the visible text.
                return _displayValue;
            }

            /// <summary>
            /// Represents an empty ComboBoxValue, with into the combo box nothing is shown
            /// and the value is null.
            /// </summary>
            public static readonly ComboBoxValue Empty = new ComboBoxValue(string.Empty, default(TComboBoxValue));
        }
        #endregion
    }

    /// <summary>
    /// Represents a dialog for various purposes.
    /// </summary>
    public sealed class InputDialog : InputDialogGBase<bool>
    {
        /// <summary>
        /// Initialises a new instance of the dialog with specific type.
        /// </summary>
        /// <param name="type">The <see cref="InputType"/> to use.</param>
        public InputDialog(InputType type) : base(type) { }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "CustomControl".
        /// </summary>
        /// <param name="customControl">The custom control to show.</param>
        public InputDialog([CanBeNull] Control customControl) : base(customControl) { }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "TextBoxWithCustomControlAndProps".
        /// </summary>
        public InputDialog([NotNull] InputValue[] inputValues, [CanBeNull] Control customControl) : base(inputValues, customControl) { }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "SingleLineTextAndProps" and provides the values.
        /// </summary>
        public InputDialog([NotNull] InputValue[] inputValues, InputType type) : base(inputValues, type) { }

        /// <summary>
        /// Initialises a new instance of the dialog with the
        /// InputType "ComboBox".
        /// </summary>
        public InputDialog([NotNull] string[] comboBoxValues, int selectedIndex) : base(comboBoxValues, selectedIndex) { }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "Long".
        /// </summary>
        public InputDialog(byte decimalPlaces, string format) : base(decimalPlaces, format) { }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "HotKey" and
        /// hotkey values.
        /// </summary>
        public InputDialog(HotKeyModifier modifier, HotKey hotKey) : base(InputType.HotKey)
        {
            // Both setters only change controls of the hot key panel, which the base constructor
            // has already made visible.
            HotKey = hotKey;
            HotKeyModifier = modifier;
        }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "PropDefTree" and
        /// a set of PropertyDefinitions.
        /// </summary>
        public InputDialog(Guid groupId, IEnumerable<PropertyDefinition> propDefs) : base(InputType.PropDefTree)
        {
            // The tree view fills itself from the given definitions, and SelectedPropDefs reads
            // the result from it.
            propDefTreeView.SetNodes(groupId, propDefs);
        }
    }

    /// <summary>
    /// Represents a dialog for entering the required information to create a stamp.
    /// An user can select the name, and the icon, which must be a 16x16 pixel image. An user can also select
    /// and image file, and must select a magnet which the stamp provides.
    /// </summary>
    public sealed class StampInputDialog : InputDialogGBase<bool>
    {
        /// <summary>
        /// Gets a value indicating whether a magnet based on the current stamp
        /// should be created.
        /// </summary>
        public bool CreateStampBasedMagnet
        {
            get { return stampMagnetCheckBox.Checked; }
        }

        /// <summary>
        /// Gets the selecte stamps.
        /// </summary>
        public TorviviaStamp[] SelectedStamps
        {
            get
            {
                List<TorviviaStamp> stamps = new List<TorviviaStamp>();

                TorviviaStamp stamp;

                foreach (TreeNode node in stampTreeView.Nodes)
                {
                    // Only the checked top-level nodes count. Child nodes are never looked at.
                    if (node.Checked)
                    {
                        stamp = node.Tag as TorviviaStamp;

                        // Nodes without a stamp in Tag are skipped.
                        if (stamp != null)
                        {
                            stamps.Add(stamp);
                        }
                    }
                }

                return stamps.ToArray();
            }
        }

        /// <summary>
        /// Initialises a new instance of the dialog with the type "Stamp".
        /// </summary>
        /// <param name="stamps">The stamps to provide.</param>
        public StampInputDialog(TorviviaStamp[] stamps) : base(stamps) { }

        protected override void OkButtonClick(object sender, EventArgs e)
        {
            // A name of only whitespace counts as missing here.
            if(TextBoxValue.TrimToNull() == null)
            {
                TorviviaMessageBox.ShowError(this, "CreateStampDialog.NoName");
                // The dialog stays open and the focus returns to the name box for correction.
                stampNameTextBox.Focus();
                return;
            }

            // The base then focuses OK, runs OkAction and closes only if it returns true.
            base.OkButtonClick(sender, e);
        }
    }

    /// <summary>
    /// A dialog for creating simple magnets.
    /// </summary>
    public sealed class SimpleMagnetInputDialog : InputDialogGBase<bool>
    {
        #region Constructors

        /// <summary>
        /// Initialises a new instance of the dialog with the SimpleMagnet input type and a specific condition.
        /// </summary>
        /// <param name="condition">The condition (if there should already be one, otherwise null).</param>
        /// <param name="propertyDefinitions">The current PropertyDefinition2s.</param>
        /// <param name="groupid">The id of the metadata group.</param>
        public SimpleMagnetInputDialog(Condition condition, [NotNull] PropertyDefinition[] propertyDefinitions, Guid groupid) : base(condition, propertyDefinitions, groupid)
        { }
        #endregion Constructors

        protected override void OkButtonClick(object sender, EventArgs e)
        {
            // Only null or empty fails here. A name of only spaces passes this check.
            if (string.IsNullOrEmpty(TextBoxValue))
            {
                TorviviaMessageBox.ShowInfo(this, "InputDialog.EmptyMagnetName", MessageBoxIcon.Asterisk);
                magnetNameTextBox.Focus();
                return;
            }

            // The dialog stays open with no message while no condition control is present.
            if (Condition != null)
                base.OkButtonClick(sender, e);
            // else do nothing
        }
    }

    /// <summary>
    /// Represents a dialog which displays a combo box with content provided by an enum.
    /// </summary>
    public sealed class EnumComboBoxInputDialog<T> : InputDialogGBase<T>
    {
        /// <summary>
        /// Initialises a new instance of the dialog with the type "ComboBox".
        /// </summary>
        /// <param name="comboBoxValues">The values that are shown in the ComboBox.</param>
        /// <param name="selectedIndex">The index of the combo box value that must show as selected</param>
        /// <exception cref="ArgumentNullException">Thrown when the <paramref name="comboBoxValues"/> argument is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the <paramref name="comboBoxValues"/> argument has no items.</exception>
        public EnumComboBoxInputDialog([NotNull] ComboBoxValue[] comboBoxValues, int selectedIndex) : base(comboBoxValues, selectedIndex) { }

        /// <summary>
        /// Gets the value of the selected combo box item.
        /// </summary>
        public T SelectedValue
        {
            get { return SelectedEnumComboBoxValue; }
        }
    }
}
