/*
 * Shows one deferred file as a row: a label with its name and a combo box limited to the types
 * that file allows. A selection writes the chosen type into the IDefferedFile and then re-raises
 * the combo's event to the parent. Through that event HandleDeferReasonControl keeps its summary
 * in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public sealed class HandleDefferedFileControl : UserControl
    {
        [NotNull]
        private readonly IDefferedFile _defferedFile;

        [NotNull]
        private readonly PictureComboBox<HandleDefferedFileComboBoxItem> _comboBox;

        private IContainer components;
        private Panel comboBoxPanel;
        private SolidLabel fileLabel;

        public event EventHandler<PictureComboBox<HandleDefferedFileComboBoxItem>.SelectedItemChangedEventArgs> SelectedItemChanged;

        [UsedImplicitly]
        private HandleDefferedFileControl()
        {
            InitializeComponent();
        }

        public HandleDefferedFileControl(
            [NotNull] IDefferedFile defferedFile, [NotNull] FileImporter.HandleDefferedFileType[] handleTypes, int selectedIndex
            )
            : this()
        {
            _defferedFile = defferedFile;

            // The file path is added only when it differs from the name. When they are equal, null
            // is passed to AppendWord.
            fileLabel.Text = defferedFile.Name.AppendWord(
                defferedFile.Name != defferedFile.FilePath
                    ? defferedFile.FilePath.Parenthesize()
                    : null
                );

            _comboBox = new PictureComboBox<HandleDefferedFileComboBoxItem>(
                Array.ConvertAll(handleTypes,
                                 ht => HandleDefferedFileComboBoxItem.Get(ht).ToComboBoxItem()), 
                selectedIndex
                )
                        {
                            AutoSize = true
                        };

            comboBoxPanel.Controls.Add(_comboBox);

            _comboBox.SelectedItemChanged += ComboBoxOnSelectedItemChanged;
        }

        /// <summary>
        /// Called by the parent's summary combo; the item is rebuilt from the wrapper on each call.
        /// </summary>
        public void Select(HandleDefferedFileComboBoxItem item)
        {
            _comboBox.Select(item.ToComboBoxItem());
        }

        [NotNull]
        public HandleDefferedFileComboBoxItem SelectedItem
        {
            get
            {
                // Tag is the wrapper that ToComboBoxItem stored, so this yields the wrapper
                // itself.
                return _comboBox.SelectedItem.Tag;
            }
        }

        private void ComboBoxOnSelectedItemChanged(
            object sender, PictureComboBox<HandleDefferedFileComboBoxItem>.SelectedItemChangedEventArgs selectedItemChangedEventArgs
            )
        {
            // Every entry in this combo comes from a real handle type, so an item without one is
            // treated as an error.
            FileImporter.HandleDefferedFileType? hft = selectedItemChangedEventArgs.SelectedItem.HandleType;
            if(hft == null)
            {
                throw new InvalidOperationException("SelectedItem.HandleType may not be empty");
            }

            // The model is updated before the event is forwarded, so the chosen type is stored
            // even if a parent handler throws.
            _defferedFile.HandleType = hft.Value;

            SelectedItemChanged.InvokeEvent(this, selectedItemChangedEventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            // The combo box is null when the designer-only constructor built this control.
            if (_comboBox != null)
            {
                _comboBox.SelectedItemChanged -= ComboBoxOnSelectedItemChanged;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            comboBoxPanel = new Panel();
            fileLabel = new SolidLabel();
            SuspendLayout();
            // 
            // comboBoxPanel
            // 
            comboBoxPanel.Dock = DockStyle.Left;
            comboBoxPanel.Location = new Point(0, 0);
            comboBoxPanel.Name = "comboBoxPanel";
            comboBoxPanel.Size = new Size(24, 24);
            comboBoxPanel.TabIndex = 0;
            // 
            // fileLabel
            // 
            fileLabel.Dock = DockStyle.Fill;
            fileLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fileLabel.Location = new Point(24, 0);
            fileLabel.Name = "fileLabel";
            fileLabel.Padding = new Padding(0, 5, 0, 0);
            fileLabel.Size = new Size(456, 24);
            fileLabel.TabIndex = 1;
            // 
            // HandleDefferedFileControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(fileLabel);
            Controls.Add(comboBoxPanel);
            Name = "HandleDefferedFileControl";
            Size = new Size(480, 24);
            ResumeLayout(false);
        }
    }
}
