/*
 * Windows Forms dialog that scans documents on a TWAIN device through Vintasoft.Twain and uploads
 * the result as new content into one group, or hands off to a scan-import dialog. The constructor
 * decides whether a scan-import entry comes first in the list and opens the TWAIN device manager.
 * Load then fills the format and quality choices and lists the entries, so list indexes are device
 * indexes shifted by _indexOfFirstDevice. The scan button opens the chosen device, writes each
 * acquired image to a temporary file, uploads that file after each completed transfer and always
 * deletes it. FormClosed closes the device manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;

using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.TempPathTool;
using ZALVITRO.Utilities;
using Vintasoft.Twain;

namespace Torvivia.WindowsClient
{
    internal sealed class ScannerDialog : TorviviaClientForm
    {
        /// <summary>
        /// Wraps an image file format whose ToString yields the extension. That text is what the
        /// format combo box shows, and it is what gets concatenated onto the temp file name and the
        /// uploaded content name. The private constructor means Pdf and Tiff are the only
        /// instances.
        /// </summary>
        private sealed class FileType
        {
            public static readonly FileType Pdf = new FileType(ImageFileFormat.Pdf);
            public static readonly FileType Tiff = new FileType(ImageFileFormat.Tiff);

            public readonly ImageFileFormat Format;

            private FileType(ImageFileFormat format)
                => Format = format;

            /// <summary>
            /// Only Pdf and Tiff instances exist, so these two arms cover every instance.
            /// </summary>
            public override string ToString() => Format switch
            {
                ImageFileFormat.Tiff => ".tiff",
                ImageFileFormat.Pdf => ".pdf",
                _ => throw new InvalidOperationException()
            };
        }

        /// <summary>Represents a scan quality.</summary>
        private sealed class ScanQuality
        {
            /// <summary>
            /// The array order is the combo box order, and Load selects index 0, so black-and-white
            /// at 300 dpi is the default quality.
            /// </summary>
            public static readonly ScanQuality[] Qualities =
            {
              new ScanQuality(PixelType.BW, new Resolution(300, 300, UnitOfMeasure.Inches),
                  "ScannerDialog.QualityBW300"),
              new ScanQuality(PixelType.BW, new Resolution(600, 600, UnitOfMeasure.Inches),
                  "ScannerDialog.QualityBW600"),
              new ScanQuality(PixelType.Gray, new Resolution(300, 300, UnitOfMeasure.Inches),
                  "ScannerDialog.QualityGray300"),
              new ScanQuality(PixelType.Gray, new Resolution(600, 600, UnitOfMeasure.Inches),
                  "ScannerDialog.QualityGray600"),
            };

            public readonly PixelType PixelType;
            public readonly Resolution Resolution;

            /// <summary>
            /// This is a resource key, resolved on each ToString call so the combo box shows the
            /// localized caption.
            /// </summary>
            private readonly string _captionId;

            private ScanQuality(PixelType pixelType, Resolution resolution, string captionId)
            {
                PixelType = pixelType;
                Resolution = resolution;
                _captionId = captionId;
            }

            public override string ToString()
                => ResourceStrings.Get(_captionId);
        }

        /// <summary>
        /// This is 1 when a scan-import path is configured and 0 otherwise. Subtracting it from a
        /// list view index gives the TWAIN device index. For example, with scan import, list item 2
        /// is device 1.
        /// </summary>
        private readonly int _indexOfFirstDevice;
        /// <summary>
        /// The target group, passed both to the scan-import dialog and to each CreateNewContent
        /// call.
        /// </summary>
        private readonly Guid _groupId;
        /// <summary>
        /// This stays null when the constructor could not create the manager. Load and FormClosed
        /// check for that.
        /// </summary>
        private readonly DeviceManager _deviceManager;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private PictureBox itemPicBox;
        private SolidLabel itemLabel;
        private TorviviaButton cancelButton;
        private TorviviaButton scanButton;
        private LabelBase qualityLabel;
        private LabelBase fileLabel;
        private ComboBox formatComboBox;
        private LabelBase formatLabel;
        private LabelBase scannerLabel;
        private ComboBox qualityComboBox;
        private CommentedTextBox filenameCommentedTextBox;
        private CheckBox manualSettingsCheckBox;
        private ListView scannerListView;
        private Panel settingsPanel;
        private TorviviaLinkLabel deckblattLinkLabel;

        private ScannerDialog()
        {
            InitializeComponent();
            
            // if scanimport-directory is set, add a first "device" used
            // for the scan import into the current group
            if (Program.GetScanPath(false) != null) _indexOfFirstDevice = 1;

            try
            {
                _deviceManager = new DeviceManager();
            }
            catch (Exception ex)
            {
                // The exception is only constructed, not thrown, so the dialog still opens, just
                // without TWAIN devices.
                new TorviviaClientException(
                  "Error opening TWAIN device manager", ex, true);
            }
        }

        /// <summary>
        /// The group id is stored after the parameterless constructor has built the controls and
        /// the device manager.
        /// </summary>
        internal ScannerDialog(Guid groupid) : this() => _groupId = groupid;
      
        private void ScannerDialogLoad(object sender, EventArgs e)
        {
            itemPicBox.Image        = Images32.Scanner.Image;
            scanButton.Image        = Images16.Scanner.Image;
            cancelButton.Image      = Images16.Cancel.Image;

            formatComboBox.Items.Add(FileType.Pdf);
            formatComboBox.Items.Add(FileType.Tiff);
            formatComboBox.SelectedIndex = 0;

            // The quality objects themselves become the items, so SelectedItem can later be cast
            // back to ScanQuality.
            qualityComboBox.Items.AddRange(ScanQuality.Qualities.ToArray(NullOrEmptyConversion.NoConversion));
            qualityComboBox.SelectedIndex = 0;

            scannerListView.Items.Clear();

            // Any previous image list is disposed before it is replaced, since Load rebuilds the
            // list from scratch.
            scannerListView.LargeImageList.TryDispose();
            scannerListView.LargeImageList = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new System.Drawing.Size(32, 32),
                TransparentColor = System.Drawing.Color.White
            };

            // Both images are added so that items can refer to them by key.
            scannerListView.LargeImageList.Add(Images32.ScanImport);
            scannerListView.LargeImageList.Add(Images32.Scanner);

            // The scan-import entry is added before any device so that it occupies index 0,
            // matching _indexOfFirstDevice.
            if (_indexOfFirstDevice > 0)
                scannerListView.Items.Add(ResourceStrings.Get("ScannerDialog.Scanimport"),
                    Images32.ScanImport.Key);

            try
            {
                if (_deviceManager != null)
                {
                    // The manager has to be open before its Devices collection is enumerated.
                    _deviceManager.Open();

                    // Items follow the order of Devices, which OkButtonClick relies on when it
                    // sets CurrentIndex from the list index.
                    foreach (Device device in _deviceManager.Devices)
                        scannerListView.Items.Add(
                            device.Info.ProductName +
                              " [TWAIN " + device.Info.TwainVersion + "]",
                            Images32.Scanner.Key);
                }
            }
            catch (Exception ex)
            {
                new TorviviaClientException("Error getting TWAIN devices", ex, true);
            }

            // Selecting the first item raises SelectedIndexChanged, which sets the initial
            // visibility of the settings panel.
            if (scannerListView.Items.HasValues())
                scannerListView.Items[0].Selected = true;
        }

        protected override void SetResources()
        {
            Text                    = ResourceStrings.Get("ScannerDialog.Title");
            qualityLabel.Text       = ResourceStrings.Get("ScannerDialog.Quality");
            fileLabel.Text          = ResourceStrings.Get("ScannerDialog.File");
            formatLabel.Text        = ResourceStrings.Get("ScannerDialog.Format");
            scannerLabel.Text       = ResourceStrings.Get("ScannerDialog.Scanner");
            itemLabel.Text          = ResourceStrings.Get("ScannerDialog.HeaderLabel");
            scanButton.Text         = ResourceStrings.Get("ScannerDialog.Scan");
            cancelButton.Text       = ResourceStrings.Get("ButtonText.Cancel");
            manualSettingsCheckBox.Text = ResourceStrings.Get("ScannerDialog.ManualSettings");
            deckblattLinkLabel.Text = ResourceStrings.Get("ScannerDialog.CoverSheetSplitDocuments");
        }

        private void ScannerListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            // Format, quality and manual settings apply only to TWAIN devices, so the panel is
            // hidden when nothing is selected and when the scan-import entry is selected.
            settingsPanel.Visible = scannerListView.SelectedIndices.HasValues() &&
              scannerListView.SelectedIndices[0] >= _indexOfFirstDevice;

            // A 14-digit yyyyMMddHHmmss timestamp is suggested, the same pattern used as the
            // default name when no file name is typed.
            filenameCommentedTextBox.CommentText = settingsPanel.Visible
                ? DateTime.Now.ToString("yyyyMMddHHmmss") : string.Empty;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
          if (scannerListView.SelectedItems.IsNullOrEmpty()) return;

            // Blank input becomes null, which later selects the timestamp name at transfer
            // completion.
            string filename = filenameCommentedTextBox.GetText().TrimToNull();

            // The scan-import entry skips TWAIN entirely and passes the group and the typed name
            // to ScanimportDialog.
            if (scannerListView.SelectedIndices[0] < _indexOfFirstDevice)
            {
                new ScanimportDialog(_groupId, filename).ShowDialog();
                return;
            };

            Device device = null;
            // The form stays disabled during acquisition and upload, and the finally block
            // re-enables it.
            Enabled = false;
            string acquiredFilename = null;

            try
            {
                try
                {
                    // A new GUID in "N" format plus the extension from FileType.ToString gives a
                    // unique temp name, for example 32 hex digits followed by ".pdf".
                    acquiredFilename = Path.Combine(TempPath.Folder,
                        Guid.NewGuid().ToString("N") + formatComboBox.SelectedItem);

                    // Turns the list index into a device index by removing the offset of the
                    // scan-import entry.
                    _deviceManager.Devices.CurrentIndex = scannerListView.SelectedIndices[0] - _indexOfFirstDevice;
                    device               = _deviceManager.Devices.Current;
                    // The driver's own interface is shown modally only when manual settings are
                    // checked. Otherwise the pixel type and resolution below are used.
                    device.ShowUI        = manualSettingsCheckBox.Checked;
                    device.ModalUI       = true;
                    device.DisableAfterAcquire = true;
                    // The device is opened before pixel type, unit and resolution are set on it.
                    device.Open();

                    ScanQuality quality  = (ScanQuality)qualityComboBox.SelectedItem;
                    device.PixelType     = quality.PixelType;
                    // The unit is set to inches to match the unit carried by every Resolution in
                    // ScanQuality.Qualities.
                    device.UnitOfMeasure = UnitOfMeasure.Inches;
                    device.Resolution    = quality.Resolution;

                    if (device.FeederPresent)
                    {
                        device.DocumentFeeder.Enabled = true;
                        // A transfer count of -1 asks TWAIN for all pages in the feeder rather
                        // than a fixed number.
                        device.XferCount = -1;
                        // Duplex is switched on only when the device reports some duplex mode.
                        if (device.DocumentFeeder.DuplexMode != DuplexMode.None)
                            device.DocumentFeeder.DuplexEnabled = true;
                    }

                    using (ProgressDialog dialog = new ProgressDialog(new ProgressSettings
                    {
                        StepTitle = ResourceStrings.Get("ProgressMessage.Scan"),
                        StepLengths = new byte[] { 20, 10, 10 },
                        ShowSubProgressBar = true,
                        SubProgressBarMargin = new System.Windows.Forms.Padding(10, 5, 10, 15)
                    }))
                    {
                        AcquireModalState state;
                        // AcquireModal is polled until it reports None, and each returned state is
                        // handled below.
                        do
                        {
                            state = device.AcquireModal();

                            switch (state)
                            {
                                case AcquireModalState.ImageAcquired:
                                    // Every acquired image is saved with the chosen format into
                                    // the same temp file, opened with exclusive access.
                                    using (FileStream fs = acquiredFilename.GetFileStream(FileMode.OpenOrCreate,
                                        FileAccess.ReadWrite, FileShare.None))
                                    {
                                        device.AcquiredImages.Last.Save(fs,
                                            ((FileType)formatComboBox.SelectedItem).Format);
                                    }
                                    dialog.PerformSubStep();
                                    break;

                                case AcquireModalState.TransferCompleted:
                                    // With no typed name, a timestamp is generated and also
                                    // written into CommentText, so the user sees the name that was
                                    // used.
                                    string saveFilename = filename != null ? filename :
                                        filenameCommentedTextBox.CommentText =
                                        DateTime.Now.ToString(@"yyyyMMddHHmmss");
                                    dialog.PerformStep();
                                    dialog.StepTitle = string.Format(
                                        ResourceStrings.Get("ProgressMessage.UploadFile"), saveFilename);

                                    using (FileStream fs = acquiredFilename.GetReadFileStream())
                                    {
                                        FileInfo fileInfo = new FileInfo(acquiredFilename);
                                        // The content record is created first, using size, dates
                                        // and path from the temp file. The name is the base name
                                        // plus the extension, for example "20240101120000" +
                                        // ".pdf". The server is asked to pick a free name if that
                                        // one already exists.
                                        CreateNewContentResponse cncr = ServiceClient.TorviviaServiceClient.
                                          CreateNewContent(new CreateNewContentArg
                                          {
                                              GroupId = _groupId,
                                              GenerateNonExistingNameIfNameExists = true,
                                              FileLength = fileInfo.Length,
                                              FileChangeDate = fileInfo.LastWriteTime,
                                              FileCreateDate = fileInfo.CreationTime,
                                              FileImportPath = acquiredFilename,
                                              Name = saveFilename + formatComboBox.SelectedItem,
                                              Split = SplitOption.BySplitPage
                                          });

                                        // The temp file's stream is uploaded and attached to the
                                        // new content only after creation succeeds.
                                        if (cncr.Result == CreateNewContentResult.Successfully)
                                        {
                                            AddStreamToContentResponse result = ServiceClient.TorviviaServiceClient.
                                              AddStreamToContent(new AddStreamToContentArg
                                              {
                                                  ContentId = cncr.ContentId,
                                                  UploadedStreamId = ServiceClient.UploadStream(fs,
                                                    cncr.ContentId, dialog)
                                              });

                                            switch (result.Result)
                                            {
                                                case AddStreamToContentResult.Successfully:
                                                    if (!dialog.Canceled)
                                                    {
                                                        dialog.PerformStep();
                                                        dialog.ShowMessageBox(
                                                            "UploadSuccess", true,
                                                            null, MessageBoxButtons.OK,
                                                            MessageBoxIcon.Information,
                                                            MessageBoxDefaultButton.Button1);
                                                    }
                                                    // Inside a do-while, continue jumps to the loop
                                                    // condition. This skips the throw below and keeps
                                                    // polling AcquireModal for further transfers.
                                                    continue;
                                                // This case and the duplicate case leave the switch
                                                // and reach the throw below, so the outer catch also
                                                // reports a scan failure and acquisition stops.
                                                case AddStreamToContentResult.ReadonlyUserDocCountExceeded:
                                                    TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
                                                    break;
                                                case AddStreamToContentResult.ContentWithSameFileExistsInGroup:
                                                    using (ImportResultDialog ird = new ImportResultDialog(
                                                        new Dictionary<string, string> { { saveFilename, result.NameOfDuplicate } }, null))
                                                        ird.ShowDialog();
                                                    break;
                                                default:
                                                    throw new TorviviaClientException("Error adding stream to content: " + result.Result, true);
                                            }
                                        }
                                        else if (cncr.Result == CreateNewContentResult.ReadonlyUserDocCountExceeded)
                                            TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);

                                        // Reached by every outcome except a successful upload,
                                        // including a failed CreateNewContent.
                                        throw new Exception("Error uploading MultiDocStream");
                                    }

                                // The device's error text is shown and polling continues until the
                                // state becomes None.
                                case AcquireModalState.Exception:
                                    dialog.ShowMessageBox(ResourceStrings.Get("ScannerDialog.ScanFailed") +
                                        ": " + device.ErrorString, false,
                                        null, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
                                    break;
                            }

                        } while (state != AcquireModalState.None);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while configuring, acquiring or uploading ends up here. The
                    // error is shown and the exception is wrapped without being rethrown.
                    TorviviaMessageBox.ShowError("ScannerDialog.ScanFailed", true);
                    new TorviviaClientException(ex, "Error at scanning", true);
                }
            }
            finally
            {
                Enabled = true;

                if (device != null)
                {
                    try
                    {
                        device.Close();
                    }
                    catch (Exception closeException)
                    {
                        // Only ThreadAbortException propagates. Other errors from Close are
                        // ignored so that disposal and temp-file deletion still run.
                        if (closeException is System.Threading.ThreadAbortException)
                            throw;
                        /* Ignoring exception.*/
                    }

                    device.TryDispose();
                }

                // The temp file is removed whether the scan succeeded or failed.
                FileTool.DeleteFile(acquiredFilename);
            }
        }

        /// <summary>
        /// The device manager opened in Load is closed and disposed when the dialog closes, unless
        /// it was never created.
        /// </summary>
        private void ScannerDialogFormClosed(object sender, FormClosedEventArgs e)
        {
            if (_deviceManager == null) return;

            _deviceManager.Close();
            _deviceManager.Dispose();
        }

        /// <summary>
        /// Opens the cover sheet document for splitting documents through the shell's default
        /// handler.
        /// </summary>
        private void DeckblattLinkLabel(object sender, LinkLabelLinkClickedEventArgs e)
            => System.Diagnostics.Process.Start("http://www.vendor.example/downloads/barcodecoversheet.pdf");

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The device manager is released in
            // FormClosed.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with the settings panel initially hidden. It wires the scan button to
        /// OkButtonClick, list selection to ScannerListViewSelectedIndexChanged, and Load and
        /// FormClosed to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            itemPicBox = new PictureBox();
            itemLabel = new SolidLabel();
            cancelButton = new TorviviaButton();
            scanButton = new TorviviaButton();
            deckblattLinkLabel = new TorviviaLinkLabel();
            scannerListView = new ListView();
            qualityLabel = new LabelBase();
            fileLabel = new LabelBase();
            formatComboBox = new ComboBox();
            formatLabel = new LabelBase();
            scannerLabel = new LabelBase();
            qualityComboBox = new ComboBox();
            filenameCommentedTextBox = new CommentedTextBox();
            manualSettingsCheckBox = new CheckBox();
            settingsPanel = new Panel();
            Panel itemPanel = new Panel();
            TableLayoutPanel buttonLayoutPanel = new TableLayoutPanel();
            controlsPanel.SuspendLayout();
            itemPanel.SuspendLayout();
            ((ISupportInitialize)itemPicBox).BeginInit();
            buttonLayoutPanel.SuspendLayout();
            settingsPanel.SuspendLayout();
            SuspendLayout();

            // controlsPanel
            controlsPanel.Controls.Add(buttonLayoutPanel);
            controlsPanel.Controls.Add(itemPanel);
            controlsPanel.Controls.Add(scannerLabel);
            controlsPanel.Controls.Add(scannerListView);
            controlsPanel.Controls.Add(fileLabel);
            controlsPanel.Controls.Add(filenameCommentedTextBox);
            controlsPanel.Controls.Add(settingsPanel);
            controlsPanel.Size = new System.Drawing.Size(650, 312);

            // itemPanel
            itemPanel.BackColor = System.Drawing.Color.White;
            itemPanel.Controls.Add(itemPicBox);
            itemPanel.Controls.Add(itemLabel);
            itemPanel.Dock = DockStyle.Top;
            itemPanel.Location = new System.Drawing.Point(0, 0);
            itemPanel.Name = "itemPanel";
            itemPanel.Size = new System.Drawing.Size(650, 53);
            itemPanel.TabIndex = 0;

            // itemPicBox
            itemPicBox.Image = DefaultImage32.Scanner;
            itemPicBox.Location = new System.Drawing.Point(12, 10);
            itemPicBox.Name = "itemPicBox";
            itemPicBox.Size = new System.Drawing.Size(32, 32);
            itemPicBox.TabIndex = 1;
            itemPicBox.TabStop = false;

            // itemLabel
            itemLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            itemLabel.Font = new System.Drawing.Font("Tahoma", 15.75f);
            itemLabel.Location = new System.Drawing.Point(46, 14);
            itemLabel.Name = "itemLabel";
            itemLabel.Size = new System.Drawing.Size(577, 25);
            itemLabel.TabIndex = 0;
            itemLabel.Text = "Dokumente scannen";

            // buttonLayoutPanel
            buttonLayoutPanel.AutoSize = true;
            buttonLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonLayoutPanel.ColumnCount = 4;
            buttonLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            buttonLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            buttonLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            buttonLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            buttonLayoutPanel.Controls.Add(cancelButton, 3, 0);
            buttonLayoutPanel.Controls.Add(scanButton, 2, 0);
            buttonLayoutPanel.Controls.Add(deckblattLinkLabel, 0, 0);
            buttonLayoutPanel.Dock = DockStyle.Bottom;
            buttonLayoutPanel.Location = new System.Drawing.Point(0, 252);
            buttonLayoutPanel.Name = "buttonLayoutPanel";
            buttonLayoutPanel.RowCount = 1;
            buttonLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            buttonLayoutPanel.Size = new System.Drawing.Size(650, 60);
            buttonLayoutPanel.TabIndex = 12;

            // cancelButton
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Image = DefaultImage16.Cancel;
            cancelButton.Location = new System.Drawing.Point(510, 5);
            cancelButton.Margin = new System.Windows.Forms.Padding(5, 5, 27, 20);
            cancelButton.Name = "cancelButton";
            cancelButton.TabIndex = 11;
            cancelButton.Text = "  Abbre&chen";
            cancelButton.Width = 113;

            // scanButton
            scanButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            scanButton.Image = DefaultImage16.Scanner;
            scanButton.Location = new System.Drawing.Point(383, 5);
            scanButton.Name = "scanButton";
            scanButton.TabIndex = 10;
            scanButton.Text = "  &Scannen";
            scanButton.Width = 102;
            scanButton.Click += OkButtonClick;

            // deckblattLinkLabel
            deckblattLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            deckblattLinkLabel.Location = new System.Drawing.Point(3, 25);
            deckblattLinkLabel.Name = "deckblattLinkLabel";
            deckblattLinkLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 22);
            deckblattLinkLabel.Size = new System.Drawing.Size(201, 35);
            deckblattLinkLabel.TabIndex = 13;
            deckblattLinkLabel.Text = "Deckblatt für die Dokumententrennung";
            deckblattLinkLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            deckblattLinkLabel.UseMnemonic = false;
            deckblattLinkLabel.LinkClicked += DeckblattLinkLabel;

            // scannerListView
            scannerListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            scannerListView.HideSelection = false;
            scannerListView.Location = new System.Drawing.Point(12, 81);
            scannerListView.MultiSelect = false;
            scannerListView.Name = "scannerListView";
            scannerListView.Size = new System.Drawing.Size(357, 159);
            scannerListView.TabIndex = 2;
            scannerListView.UseCompatibleStateImageBehavior = false;
            scannerListView.SelectedIndexChanged += ScannerListViewSelectedIndexChanged;

            // qualityLabel
            qualityLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            qualityLabel.AutoSize = true;
            qualityLabel.Location = new System.Drawing.Point(0, 49);
            qualityLabel.Name = "qualityLabel";
            qualityLabel.Size = new System.Drawing.Size(45, 13);
            qualityLabel.TabIndex = 7;
            qualityLabel.Text = "&Qualität";

            // fileLabel
            fileLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            fileLabel.AutoSize = true;
            fileLabel.Location = new System.Drawing.Point(377, 65);
            fileLabel.Name = "fileLabel";
            fileLabel.Size = new System.Drawing.Size(58, 13);
            fileLabel.TabIndex = 3;
            fileLabel.Text = "Datei&name";

            // formatComboBox
            formatComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            formatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            formatComboBox.FormattingEnabled = true;
            formatComboBox.Location = new System.Drawing.Point(0, 16);
            formatComboBox.Name = "formatComboBox";
            formatComboBox.Size = new System.Drawing.Size(246, 21);
            formatComboBox.TabIndex = 6;

            // formatLabel
            formatLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            formatLabel.AutoSize = true;
            formatLabel.Location = new System.Drawing.Point(0, 0);
            formatLabel.Name = "formatLabel";
            formatLabel.Size = new System.Drawing.Size(41, 13);
            formatLabel.TabIndex = 5;
            formatLabel.Text = "&Format";

            // scannerLabel
            scannerLabel.AutoSize = true;
            scannerLabel.Location = new System.Drawing.Point(9, 65);
            scannerLabel.Name = "scannerLabel";
            scannerLabel.Size = new System.Drawing.Size(46, 13);
            scannerLabel.TabIndex = 1;
            scannerLabel.Text = "Scanne&r";

            // qualityComboBox
            qualityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            qualityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            qualityComboBox.FormattingEnabled = true;
            qualityComboBox.Location = new System.Drawing.Point(0, 65);
            qualityComboBox.Name = "qualityComboBox";
            qualityComboBox.Size = new System.Drawing.Size(246, 21);
            qualityComboBox.TabIndex = 8;

            // filenameCommentedTextBox
            filenameCommentedTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            filenameCommentedTextBox.Location = new System.Drawing.Point(378, 81);
            filenameCommentedTextBox.Name = "filenameCommentedTextBox";
            filenameCommentedTextBox.Size = new System.Drawing.Size(246, 21);
            filenameCommentedTextBox.TabIndex = 4;

            // manualSettingsCheckBox
            manualSettingsCheckBox.AutoSize = true;
            manualSettingsCheckBox.Location = new System.Drawing.Point(3, 108);
            manualSettingsCheckBox.Name = "manualSettingsCheckBox";
            manualSettingsCheckBox.Size = new System.Drawing.Size(179, 17);
            manualSettingsCheckBox.TabIndex = 9;
            manualSettingsCheckBox.Text = "Einstellungen &manuell definieren";
            manualSettingsCheckBox.UseVisualStyleBackColor = true;

            // settingsPanel
            settingsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            settingsPanel.Controls.Add(formatLabel);
            settingsPanel.Controls.Add(formatComboBox);
            settingsPanel.Controls.Add(qualityLabel);
            settingsPanel.Controls.Add(qualityComboBox);
            settingsPanel.Controls.Add(manualSettingsCheckBox);
            settingsPanel.Location = new System.Drawing.Point(378, 113);
            settingsPanel.Name = "settingsPanel";
            settingsPanel.Size = new System.Drawing.Size(246, 128);
            settingsPanel.TabIndex = 0;
            settingsPanel.Visible = false;

            // ScannerDialog
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(660, 347);
            MinimumSize = new System.Drawing.Size(660, 340);
            Name = "ScannerDialog";
            Text = "Scannen";
            FormClosed += ScannerDialogFormClosed;
            Load += ScannerDialogLoad;
            controlsPanel.ResumeLayout(false);
            controlsPanel.PerformLayout();
            itemPanel.ResumeLayout(false);
            ((ISupportInitialize)itemPicBox).EndInit();
            buttonLayoutPanel.ResumeLayout(false);
            buttonLayoutPanel.PerformLayout();
            settingsPanel.ResumeLayout(false);
            settingsPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
