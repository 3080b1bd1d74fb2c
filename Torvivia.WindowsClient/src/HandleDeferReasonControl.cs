/*
 * Builds the row for one defer reason: a summary combo box, a label and tooltip for the reason,
 * and a hidden panel with one HandleDefferedFileControl per deferred file. The summary combo
 * offers only the handle types that every file supports. It preselects the type all files share,
 * or the empty item when they differ. Picking a type in the summary pushes it to every file
 * control, and _changingSubSelections keeps their change events from feeding back. A change in a
 * single file recomputes the summary. The arrow button shows or hides the file panel and grows or
 * shrinks this control by the panel's height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    [UsedImplicitly]
    public sealed class HandleDeferReasonControl : UserControl
    {
        [NotNull]
        private readonly PictureComboBox<HandleDefferedFileComboBoxItem> _comboBox;

        [NotNull]
        private readonly List<HandleDefferedFileControl> _defferedFileControls;

        /// <summary>
        /// True only while ComboBoxOnSelectedItemChanged is pushing a choice into the file
        /// controls, so their echoed events are ignored.
        /// </summary>
        private bool _changingSubSelections;

        private IContainer components;
        private Panel comboBoxPanel;
        private CheckBoxButton checkBoxButton;
        private SolidLabel deferReasonLabel;
        private Panel filesPanel;
        private ToolTip toolTip;

        [UsedImplicitly]
        private HandleDeferReasonControl()
        {
            InitializeComponent();
        }

        public HandleDeferReasonControl(DefferedImportItem importItem)
            : this()
        {
            // Both checks run before any layout, so a control is never built for an empty item
            // list or for a None reason.
            if (importItem.DefferedFiles.IsNullOrEmpty())
            {
                throw new ArgumentException("importItem.DefferedFiles may not be empty");
            }

            if (importItem.DeferReason == FileImporter.DeferReason.None)
            {
                throw new ArgumentException("importItem.DeferReason may not be None");
            }

            // The label text and tooltip are looked up by keys that end in the reason's enum name.
            deferReasonLabel.Text = ResourceStrings.Get("HandleDefferedImport.DeferReason.Text." + importItem.DeferReason);
            toolTip.SetToolTip(deferReasonLabel, ResourceStrings.Get("HandleDefferedImport.DeferReason.ToolTip." + importItem.DeferReason));

            List<(IDefferedFile defferedFile, FileImporter.HandleDefferedFileType[] handleTypes, int selectedIndex)> defferedFilesList =
                new List<(IDefferedFile defferedFile, FileImporter.HandleDefferedFileType[] handleTypes, int selectedIndex)>();

            List<FileImporter.HandleDefferedFileType> availableHandleTypes = FileImporter.GetAllHandleTypes();

            // Starts as the first file's current type and becomes null once any file has a
            // different current type, which means there is no common choice.
            FileImporter.HandleDefferedFileType? handleTypeToUse = importItem.DefferedFiles[0].HandleType;

            foreach (IDefferedFile defferedFile in importItem.DefferedFiles)
            {
                FileImporter.HandleDefferedFileType[] handleTypes = defferedFile.HandleTypes;
                // A file whose current type is not among its allowed types is rejected rather than
                // shown with no selection.
                int index = Array.IndexOf(handleTypes, defferedFile.HandleType);
                if (index < 0)
                {
                    throw new InvalidOperationException("HandleTypes must contain HandleType");
                }
                FileImporter.HandleDefferedFileType selectedHandleType = handleTypes[index];

                // After sorting, the index is found again because the selected type may have
                // moved; for example, {C, A, B} with B selected goes from index 2 to index 1 in
                // {A, B, C}.
                Array.Sort(handleTypes);

                index = Array.IndexOf(handleTypes, selectedHandleType);

                defferedFilesList.Add(
                    (defferedFile, handleTypes, index)
                    );

                // Shrinks availableHandleTypes to the types every file allows. Walking backwards
                // keeps RemoveAt from shifting entries not yet checked. Example: all types {A, B,
                // C}, file 1 allows {A, B} and file 2 allows {B, C}, which leaves {B}.
                int i = availableHandleTypes.Count;

                while (--i >= 0)
                {
                    if (Array.IndexOf(handleTypes, availableHandleTypes[i]) < 0)
                    {
                        availableHandleTypes.RemoveAt(i);
                    }
                }

                if (handleTypeToUse != null && handleTypeToUse.Value != selectedHandleType)
                {
                    handleTypeToUse = null;
                }
            }

            _defferedFileControls = defferedFilesList.ConvertAll(item =>
                new HandleDefferedFileControl(item.defferedFile, item.handleTypes, item.selectedIndex)
                );
            {
                // Stacks the file controls vertically, and the panel height follows the running
                // total; three 24-pixel rows sit at 0, 24 and 48, and the panel ends 72 high.
                int top = 0;

                foreach (HandleDefferedFileControl control in _defferedFileControls)
                {
                    control.SelectedItemChanged += DefferdFileOnSelectedItemChanged;
                    control.Width = filesPanel.Width;
                    control.Location = new Point(0, top);
                    control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    top += control.Height;
                    filesPanel.Height = top;
                    filesPanel.Controls.Add(control);
                }

                availableHandleTypes.Sort();

                // When the files agree, the preselection is that type's position in the sorted
                // list. Otherwise index 0 is only a placeholder, and the empty item replaces it
                // below.
                int index = handleTypeToUse != null ? availableHandleTypes.IndexOf(handleTypeToUse.Value) : 0;

                _comboBox = new PictureComboBox<HandleDefferedFileComboBoxItem>(
                    availableHandleTypes.ConvertAll(HandleDefferedFileComboBoxItem.Get)
                    .ConvertAll(item => item.ToComboBoxItem()).ToArray(),
                    index
                    )
                            {
                                AutoSize = true
                            };

                if (handleTypeToUse == null)
                {
                    _comboBox.Select(HandleDefferedFileComboBoxItem.Empty.ToComboBoxItem());
                }

                comboBoxPanel.Controls.Add(_comboBox);
                
                // Subscribing after the initial Select means that call cannot push the empty item
                // into the file controls.
                _comboBox.SelectedItemChanged += ComboBoxOnSelectedItemChanged;
            }
        }

        private void DefferdFileOnSelectedItemChanged(
            object sender, PictureComboBox<HandleDefferedFileComboBoxItem>.SelectedItemChangedEventArgs selectedItemChangedEventArgs
                                                     )
        {
            // Skips events that this control's own bulk push causes.
            if (_changingSubSelections)
            {
                return;
            }

            FileImporter.HandleDefferedFileType? commonType = selectedItemChangedEventArgs.SelectedItem.HandleType;

            if (commonType == null)
            {
                throw new InvalidOperationException("SelectedItem.HandleType may not be empty");
            }

            FileImporter.HandleDefferedFileType? ht = selectedItemChangedEventArgs.SelectedItem.HandleType;

            // The summary shows a type only when every file control has that same type selected;
            // one mismatch switches it to the empty item.
            if (_defferedFileControls.Any(
                ctrl => ht != ctrl.SelectedItem.HandleType)
                )
            {
                ht = null;
            }

            _comboBox.Select((ht != null ? HandleDefferedFileComboBoxItem.Get(ht.Value) : HandleDefferedFileComboBoxItem.Empty).ToComboBoxItem());
        }

        private void ComboBoxOnSelectedItemChanged(
            object sender, PictureComboBox<HandleDefferedFileComboBoxItem>.SelectedItemChangedEventArgs selectedItemChangedEventArgs
            )
        {
            // The empty item carries no type. Selecting it, including from the handler above,
            // leaves each file's own choice as it is.
            if (selectedItemChangedEventArgs.SelectedItem.HandleType == null) return;

            try
            {
                // The flag is reset in finally, so a throwing Select cannot leave file events
                // suppressed.
                _changingSubSelections = true;

                _defferedFileControls.ForEach(ctrl => ctrl.Select(selectedItemChangedEventArgs.SelectedItem));
            }
            finally
            {
                _changingSubSelections = false;
            }
        }

        private void CheckBoxButtonOnCheckedChanged(object sender, CheckBoxButton.CheckedChangedEventArgs checkedChangedEventArgs)
        {
            // Ignores a state the panel is already in, so the height is not changed twice.
            if (checkedChangedEventArgs.NewValue == filesPanel.Visible)
            {
                return;
            }

            filesPanel.Visible = checkedChangedEventArgs.NewValue;

            if (checkedChangedEventArgs.NewValue)
            {
                // Changing Height raises SizeChanged, which HandleDefferedImportControl uses to
                // recompute its table height.
                Height += filesPanel.Height;
            }
            else
            {
                Height -= filesPanel.Height;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The list is null when the designer-only constructor was used, so it is checked
            // before unsubscribing.
            if (_defferedFileControls != null)
            {
                _defferedFileControls.ForEach(ctrl => ctrl.SelectedItemChanged -= DefferdFileOnSelectedItemChanged);
                _defferedFileControls.Clear();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            comboBoxPanel = new Panel();
            checkBoxButton = new CheckBoxButton();
            deferReasonLabel = new SolidLabel();
            filesPanel = new Panel();
            toolTip = new ToolTip(components);
            SuspendLayout();
            // 
            // comboBoxPanel
            // 
            comboBoxPanel.Location = new Point(0, 0);
            comboBoxPanel.Name = "comboBoxPanel";
            comboBoxPanel.Size = new Size(24, 24);
            comboBoxPanel.TabIndex = 0;
            // 
            // checkBoxButton
            // 
            checkBoxButton.CheckedImage = DefaultImage12.ArrowUp;
            checkBoxButton.Location = new Point(26, 1);
            checkBoxButton.Name = "checkBoxButton";
            checkBoxButton.TabIndex = 1;
            checkBoxButton.UncheckedImage = DefaultImage12.ArrowDown;
            checkBoxButton.CheckedChanged += CheckBoxButtonOnCheckedChanged;
            // 
            // deferReasonLabel
            // 
            deferReasonLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            deferReasonLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            deferReasonLabel.Location = new Point(54, 0);
            deferReasonLabel.Name = "deferReasonLabel";
            deferReasonLabel.Padding = new Padding(0, 5, 0, 0);
            deferReasonLabel.Size = new Size(426, 24);
            deferReasonLabel.TabIndex = 2;
            // 
            // filesPanel
            // 
            filesPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            filesPanel.Location = new Point(54, 24);
            filesPanel.Name = "filesPanel";
            filesPanel.Size = new Size(426, 0);
            filesPanel.TabIndex = 3;
            filesPanel.Visible = false;
            // 
            // HandleDeferReasonControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(filesPanel);
            Controls.Add(deferReasonLabel);
            Controls.Add(checkBoxButton);
            Controls.Add(comboBoxPanel);
            Name = "HandleDeferReasonControl";
            Size = new Size(480, 24);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
