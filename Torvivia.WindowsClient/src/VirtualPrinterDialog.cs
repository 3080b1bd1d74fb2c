/*
 * Shows a dialog for one virtual print job, whose parameters sit in an INI file given to the
 * constructor. On load it reads the document name from that file to suggest a filename, then fills
 * the format, group, forward-printer and e-mail lists from saved settings, the group list, the
 * installed printers and a registry key. Confirming calls Print: it stores the forward printer in
 * the registry and the group and format in the settings, reads the job number, writes status
 * "resumed" to the INI file and ends with OK. Cancelling writes status "canceled" instead. After
 * closing, the choices are read through JobNr, GroupId, Filename, Desktop, Email and Pdf.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using Microsoft.Win32;

using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using FileExtensions = ZALVITRO.Utilities.FileExtensions;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Startet den virtuellen Drucker
	/// </summary>
	internal sealed class VirtualPrinterDialog : TorviviaClientForm
	{
		#region private const readonly ...

		/// <summary>
		/// Both extensions are the item texts of the format list, the suffixes Filename appends
		/// and, through the saved item text, the value compared with VirtualPrinterFormat on load.
		/// </summary>
		private const string TiffFormat = ".tiff";
		private const string PdfFormat = ".pdf";

		#endregion

		#region internal int JobNr
		/// <summary>
		/// Job-Nummer des aktuellen Druckauftrags
		/// </summary>
		internal int JobNr;
		#endregion

		#region internal Guid GroupId
		internal Guid GroupId
		{
			get
			{
				// Every group item carries its TorviviaGroup in Tag; with no selection, for
				// example when no groups exist, Guid.Empty is returned.
				return groupComboBox.SelectedIndex < 0 ? Guid.Empty : ((TorviviaServiceReference.TorviviaGroup)((ImageComboItem)groupComboBox.SelectedItem).Tag).Id;
			}
		}
		#endregion

		#region internal string Filename
		/// <summary>
		/// Gets Dateiname
		/// </summary>
		/// <returns>Dateiname</returns>
		internal string Filename
		{
			// Appends the selected extension unless the text already ends in .pdf or .tiff, in any
			// case; "Report" with PDF gives "Report.pdf", "scan.TIFF" stays unchanged even with
			// PDF selected, and "a.tif" becomes "a.tif.pdf".
			get
			{
				var filename = filenameTextBox.Text;
				if (filename != null && (!filename.ToLowerInvariant().EndsWith(PdfFormat) && !filename.ToLowerInvariant().EndsWith(TiffFormat)))
					return filename += Pdf ? PdfFormat : TiffFormat;
				return filename;
			}
		}
		#endregion

		#region internal bool Desktop
		/// <summary>
		/// Gets Schreibtisch
		/// </summary>
		/// <value><see cref="desktopCheckBox"/></value>
		internal bool Desktop
		{
			get { return desktopCheckBox.Checked; }
		}
		#endregion

		#region internal bool Email
		internal bool Email
		{
			get
			{
				// Index 0 is the "no e-mail" entry, added first in the unsorted list, so any later
				// entry counts as e-mail.
				return emailComboBox.SelectedIndex > 0;
			}
		}
		#endregion

		#region internal bool Pdf
		internal bool Pdf
		{
			get
			{
				// Relies on the unsorted format list holding the PDF item first, as added in the
				// load handler.
				return fileExtComboBox.SelectedIndex == 0;
			}
		}
		#endregion

		#region private string _srcFile
		/// <summary>
		/// Pfad der Datei mit den Parametern des Druckauftrags
		/// </summary>
		private readonly string _srcFile;
		#endregion

		#region internal VirtualPrinterDialog(string iniFile)
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="iniFile">Pfad der Datei mit den Parametern des Druckauftrags</param>
		internal VirtualPrinterDialog(string iniFile)
		{
			InitializeComponent();
			// A null path is allowed; load and Print then end the dialog as cancelled.
			_srcFile = iniFile;
		}
		#endregion

		#region private void VirtualPrinterDialogLoad(object sender, EventArgs e)
		/// <summary>
		/// Lädt den virtuellen Druckerdialog
		/// </summary>
		/// <param name="sender">Aufrufendes Objekt</param>
		/// <param name="e">Ereignisargumente</param>
		private void VirtualPrinterDialogLoad(object sender, EventArgs e)
		{
			okButton.Image = Images16.PrinterDriver.Image;
			cancelButton.Image = Images16.Cancel.Image;

			itemPictureBox.Image = Images32.PrinterDriver.Image;

			// The suggested name comes from the "Name" key of section "Document", read into a
			// 255-character buffer with an empty default.
			string filename = null;
			if (_srcFile != null)
			{
				try
				{
					var printerFilename = new StringBuilder(255);
					GetPrivateProfileString("Document", "Name", string.Empty, printerFilename, printerFilename.Capacity, _srcFile);
					filename = printerFilename.ToString();
					// Names containing "://" are dropped, so the timestamp below is suggested
					// instead.
					if (filename.Contains("://"))
					{
						filename = null;
					}
					else if (File.Exists(filename))
					{
						filename = Path.GetFileNameWithoutExtension(filename);
					}
					else
					{
						// Strips known window-title parts before testing again; "Microsoft Word -
						// C:\docs\Offer.docx" becomes "C:\docs\Offer.docx" and, if that file
						// exists, "Offer".
						filename = filename
							.Replace(" - Editor", string.Empty)
							.Replace("Microsoft Word - ", string.Empty)
							.Replace("Microsoft Outlook - ", string.Empty);
						if (File.Exists(filename))
						{
							filename = Path.GetFileNameWithoutExtension(filename);
						}
						else
						{
							// ToValidFilename may give null, which is checked before removing any
							// extension.
							filename = filename.ToValidFilename(252);
							if (filename != null) filename = Path.GetFileNameWithoutExtension(filename);
						}
					}
				}
				catch (Exception ex)
				{
					// A read error is reported and the dialog is marked cancelled, but the
					// remaining controls are still filled below.
					new TorviviaClientException("Error saving virtual print job info: " + ex, true);
					TorviviaMessageBox.ShowError((IWin32Window)this, "VirtualPrinterDialog.Error.SavingPrintInfo");
					DialogResult = DialogResult.Cancel;
				}
			}
			else
			{
				DialogResult = DialogResult.Cancel;
			}

			// An empty or missing name falls back to the current time as 14 digits, year first
			// down to seconds.
			filenameTextBox.CommentText = string.IsNullOrEmpty(filename)
				? DateTime.Now.ToString("yyyyMMddHHmmss")
				: filename;
			fileExtComboBox.Items.Add(new ImageComboItem(PdfFormat, 0));
			fileExtComboBox.Items.Add(new ImageComboItem(TiffFormat, 1));
			fileExtComboBox.ImageList = new ImageList();
			fileExtComboBox.ImageList.Images.Add(Images16.Pdf.Image);
			fileExtComboBox.ImageList.Images.Add(Images16.Document.Image);
			// TIFF is preselected only when the saved format equals TiffFormat exactly; any other
			// value, including none, selects PDF.
			fileExtComboBox.SelectedIndex = (TorviviaClientSettings.VirtualPrinterFormat == TiffFormat ? 1 : 0);

			// The group list is sorted, so each item carries its own image index, counted in
			// loading order, rather than its position in the list.
			var groupComboBoxlist = new ImageList();
			var index = 0;
			foreach (TorviviaServiceReference.TorviviaGroup group in Groups.Instance.GetGroups(false))
			{
				groupComboBoxlist.Images.Add(group.Image16().Image);
				int indexNew = groupComboBox.Items.Add(new ImageComboItem(group.Name, index++) { Tag = group });
				if (group.Id == TorviviaClientSettings.VirtualPrinterGroup)
					groupComboBox.SelectedIndex = indexNew;
			}
			groupComboBox.ImageList = groupComboBoxlist;
			// When no group matches the saved one, the first item is chosen if the list has items.
			if (groupComboBox.SelectedIndex == -1 && groupComboBox.Items.HasValues())
				groupComboBox.SelectedIndex = 0;

			//Letzten verwendeten Drucker ermitteln über Registry-Eintrag
			string lastUsedRedirectPrinterName = null;
			try
			{
				// CreateSubKey opens the key or creates it under the current user; a registry
				// failure is only logged and leaves no printer preselected.
				using (RegistryKey virtualPrinterDriverKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\torvivia\PrinterDriver"))
				{
					if (virtualPrinterDriverKey != null)
					{
						object lastUsedRedirectPrinterValue = virtualPrinterDriverKey.GetValue("REDIRECT: Printer");
						lastUsedRedirectPrinterName = (lastUsedRedirectPrinterValue != null ? lastUsedRedirectPrinterValue.ToString() : null);
					}
				}
			}
			catch (Exception ex)
			{
				new TorviviaClientException("Error while determing last used redirect printer: " + ex, true);
			}
			string[] printerNames;
			try
			{
				// Lists every installed printer except the one named "torvivia"; if listing fails,
				// the empty array leaves the forward list unfilled.
				printerNames = Enumerable.Where(Enumerable.Cast<string>(PrinterSettings.InstalledPrinters), printer => printer != "torvivia").ToArray();
			}
			catch 
			{
				printerNames = Empty<string>.Array;
			}
			// The forward list, including its "no forward printer" entry, is filled only when at
			// least one other printer was found.
			if (printerNames.Length > 0)
			{
				foreach (var printerName in printerNames)
				{//Alle nicht-virtuellen Drucker in der Drucker-ComboBox auflisten...
					// Every printer item uses image 0, the single printer image added below.
					int newIndex = forwardComboBox.Items.Add(new ImageComboItem(printerName, 0));
					if (printerName != null &&
						lastUsedRedirectPrinterName != null &&
						printerName == lastUsedRedirectPrinterName) 
					{//Wenn der letzte Drucker über Registry ermittelt wurde, diesen vor wählen...
						forwardComboBox.SelectedIndex = newIndex;
					}
				}
				// The "no forward printer" entry is added last, but the sorted combo box puts it
				// in alphabetical order; without a last used printer it is the one selected.
				int noForwardIndex = forwardComboBox.Items.Add(new ImageComboItem(ResourceStrings.Get("VirtualPrinterDialog.NoForwardPrinter"), 0));
				if (forwardComboBox.SelectedIndex == -1)
					forwardComboBox.SelectedIndex = noForwardIndex;
				forwardComboBox.ImageList = new ImageList();
				forwardComboBox.ImageList.Images.Add(Images16.PrinterDriver.Image);
			}

			// The e-mail list is unsorted, so "no e-mail" stays at index 0 as the Email property
			// expects.
			emailComboBox.Items.Add(new ImageComboItem(ResourceStrings.Get("VirtualPrinterDialog.NoEmail"), 0));
			emailComboBox.Items.Add(new ImageComboItem(ResourceStrings.Get("VirtualPrinterDialog.EmailFileAttachment"), 0));
			emailComboBox.ImageList = new ImageList();
			emailComboBox.ImageList.Images.Add(Images16.SendFile.Image);
			emailComboBox.SelectedIndex = 0;

			WindowUtil.BringToFront(Handle);
		}
		#endregion

		#region protected override void SetResources()
		/// <summary>
		/// Lokalisiert diesen Dialog
		/// </summary>
		protected override void SetResources()
		{
			// Resource texts replace the German defaults set in InitializeComponent; the title
			// also becomes the window caption.
			itemLabel.Text = ResourceStrings.Get("VirtualPrinterDialog.Title");
			Text = itemLabel.Text;
			
			filenameLabel.Text = ResourceStrings.Get("VirtualPrinterDialog.Filename");
			groupLabel.Text = ResourceStrings.Get("VirtualPrinterDialog.Group");
			desktopCheckBox.Text = ResourceStrings.Get("VirtualPrinterDialog.Desktop");
			forwardLabel.Text = ResourceStrings.Get("VirtualPrinterDialog.ForwardTo");
			okButton.Text = ResourceStrings.Get("VirtualPrinterDialog.Start");
			cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");

			printerLabel.Text = ResourceStrings.Get("VirtualPrinterDialog.ForwardPrinter");
			emailLabel.Text = ResourceStrings.Get("VirtualPrinterDialog.ForwardEmail");
		}
		#endregion

		#region private void OkButtonClick(object sender, EventArgs e)
		/// <summary>
		/// Die Standard-Schaltfläche wurde betätigt. Der Druckauftrag wird fortgesetzt.
		/// </summary>
		/// <param name="sender">Aufrufendes Objekt</param>
		/// <param name="e">Ereignisargumente</param>
		private void OkButtonClick(object sender, EventArgs e)
		{
			// okButton is the form's AcceptButton, so Enter also runs Print.
			Print();
		}
		#endregion

		#region private void CancelButtonClick(object sender, EventArgs e)
		/// <summary>
		/// Die Abbrechen-Schaltfläche wurde gewählt. Druckjob wird auf 'canceled' gesetzt
		/// </summary>
		/// <param name="sender">Aufrufendes Objekt</param>
		/// <param name="e">Ereignisargumente</param>
		private void CancelButtonClick(object sender, EventArgs e)
		{
			// cancelButton is the form's CancelButton, so Escape also reaches Cancel and its
			// status write.
			Cancel();
		}
		#endregion

		#region private void Print()
		/// <summary>
		/// Druckt ein Dokument.
		/// </summary>
		private void Print()
		{
			// An empty filename stops here, before any registry, settings or INI change.
			if (filenameTextBox.Text == string.Empty)
			{//Wenn kein Dateiname angegeben wurde, Fehlerhinweis ausgeben...
				TorviviaMessageBox.ShowError((IWin32Window)this, "VirtualPrinterDialog.Error.PleaseEnterFilename");
				return;
			}

			try
			{ //Vorwärtsdruckerauswahl speichern über Registry-Eintrag
				using (RegistryKey virtualPrinterDriverKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\torvivia\PrinterDriver"))
				{
					if (virtualPrinterDriverKey != null)
					{
						// Forwarding is recorded as enabled whenever a printer (not the "no
						// forward printer" entry) is selected, and only then is the printer name
						// overwritten, so the last real printer stays stored for the next
						// preselection.
						var noForwardPrinter = ResourceStrings.Get("VirtualPrinterDialog.NoForwardPrinter");
						virtualPrinterDriverKey.SetValue("REDIRECT: Enabled", (forwardComboBox.SelectedItem.ToString() != noForwardPrinter ? 1 : 0));
						if (forwardComboBox.SelectedItem.ToString() != noForwardPrinter)
							virtualPrinterDriverKey.SetValue("REDIRECT: Printer", forwardComboBox.SelectedItem.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				new TorviviaClientException("Error changing redirect printer: " + ex, true);
			}

			// With no group selected this saves Guid.Empty.
			TorviviaClientSettings.VirtualPrinterGroup = GroupId;
			// The saved item text is what the load handler compares with TiffFormat.
			TorviviaClientSettings.VirtualPrinterFormat = ((ImageComboItem)fileExtComboBox.SelectedItem).Text;
			
			// Settings are already saved at this point even when there is no job file.
			if (_srcFile == null)
			{
				DialogResult = DialogResult.Cancel;
				return;
			}
			try
				{
					var jobnr = new StringBuilder(255);
					GetPrivateProfileString("Document", "JobID", string.Empty, jobnr, jobnr.Capacity, _srcFile);
					// The job number is parsed before the status is written, so an empty or
					// non-numeric JobID throws, shows the error and cancels without marking the
					// job resumed.
					JobNr = Convert.ToInt32(jobnr.ToString());
					WritePrivateProfileString("Job", "Status", "resumed", _srcFile);
					DialogResult = DialogResult.OK;
				}
			catch (Exception ex)
				{
					new TorviviaClientException("Error saving virtual print job info: " + ex, true);
					TorviviaMessageBox.ShowError((IWin32Window)this, "VirtualPrinterDialog.Error.SavingPrintInfo");
					DialogResult = DialogResult.Cancel;
				}

		}
		#endregion

		#region private void Cancel()
		/// <summary>
		/// Abbrechen-Schaltfläche wurde gewählt
		/// </summary>
		private void Cancel()
		{
			try
				{
					// Exceptions from the write are reported, but the dialog still ends as
					// cancelled.
					WritePrivateProfileString("Job", "Status", "canceled", _srcFile);
				}
			catch (Exception ex)
				{
					new TorviviaClientException("Error saving virtual print job info: " + ex, true);
					TorviviaMessageBox.ShowError((IWin32Window)this, "VirtualPrinterDialog.Error.SavingPrintInfo");
				}
			DialogResult = DialogResult.Cancel;
		}
		#endregion

		/// <summary>
		/// Win32 INI access on the job file: sections "Document" and "Job" are read and written by
		/// section and key name.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		/// <summary>
		/// Copies at most size characters, including the terminator, into retVal and returns def
		/// when the key is missing.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		#region Component Designer

		/// <summary>
		/// Container for designer components, disposed together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the group and forward lists are sorted, while the e-mail and format
		/// lists stay unsorted, which the Email and Pdf properties rely on.
		/// </summary>
		private void InitializeComponent()
		{
			filenameTextBox = new CommentedTextBox();
			filenameLabel = new LabelBase();
			groupComboBox = new ImageComboBox();
			groupLabel = new LabelBase();
			desktopCheckBox = new CheckBox();
			forwardLabel = new LabelBase();
			forwardComboBox = new ImageComboBox();
			okButton = new TorviviaButton();
			cancelButton = new TorviviaButton();
			itemPanel = new Panel();
			itemLabel = new SolidLabel();
			itemPictureBox = new PictureBox();
			buttonPanel = new Panel();
			buttonTabel = new TableLayoutPanel();
			printerLabel = new LabelBase();
			emailLabel = new LabelBase();
			emailComboBox = new ImageComboBox();
			fileExtComboBox = new ImageComboBox();
			controlsPanel.SuspendLayout();
			itemPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)itemPictureBox).BeginInit();
			buttonPanel.SuspendLayout();
			buttonTabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlsPanel
			// 
			this.controlsPanel.Controls.Add(this.fileExtComboBox);
			this.controlsPanel.Controls.Add(this.emailComboBox);
			this.controlsPanel.Controls.Add(this.emailLabel);
			this.controlsPanel.Controls.Add(this.printerLabel);
			this.controlsPanel.Controls.Add(this.buttonPanel);
			this.controlsPanel.Controls.Add(this.itemPanel);
			this.controlsPanel.Controls.Add(this.forwardComboBox);
			this.controlsPanel.Controls.Add(this.forwardLabel);
			this.controlsPanel.Controls.Add(this.desktopCheckBox);
			this.controlsPanel.Controls.Add(this.groupLabel);
			this.controlsPanel.Controls.Add(this.groupComboBox);
			this.controlsPanel.Controls.Add(this.filenameLabel);
			this.controlsPanel.Controls.Add(this.filenameTextBox);
			this.controlsPanel.Size = new System.Drawing.Size(387, 390);
			// 
			// filenameTextBox
			// 
			this.filenameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
			this.filenameTextBox.Location = new System.Drawing.Point(26, 175);
			this.filenameTextBox.Name = "filenameTextBox";
			this.filenameTextBox.Size = new System.Drawing.Size(260, 21);
			this.filenameTextBox.TabIndex = 2;
			// 
			// filenameLabel
			// 
			this.filenameLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.filenameLabel.AutoEllipsis = true;
			this.filenameLabel.Location = new System.Drawing.Point(25, 159);
			this.filenameLabel.Name = "filenameLabel";
			this.filenameLabel.Size = new System.Drawing.Size(340, 13);
			this.filenameLabel.TabIndex = 0;
			this.filenameLabel.Text = "Dateiname";
			// 
			// groupComboBox
			// 
			this.groupComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
			this.groupComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.groupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.groupComboBox.FormattingEnabled = true;
			this.groupComboBox.ImageList = null;
			this.groupComboBox.Location = new System.Drawing.Point(26, 94);
			this.groupComboBox.Name = "groupComboBox";
			this.groupComboBox.Size = new System.Drawing.Size(340, 22);
			this.groupComboBox.Sorted = true;
			this.groupComboBox.TabIndex = 0;
			// 
			// groupLabel
			// 
			this.groupLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupLabel.AutoEllipsis = true;
			this.groupLabel.Location = new System.Drawing.Point(25, 78);
			this.groupLabel.Name = "groupLabel";
			this.groupLabel.Size = new System.Drawing.Size(340, 13);
			this.groupLabel.TabIndex = 3;
			this.groupLabel.Text = "Ablage in Gruppe";
			// 
			// desktopCheckBox
			// 
			this.desktopCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.desktopCheckBox.AutoEllipsis = true;
			this.desktopCheckBox.Location = new System.Drawing.Point(33, 122);
			this.desktopCheckBox.Name = "desktopCheckBox";
			this.desktopCheckBox.Size = new System.Drawing.Size(335, 17);
			this.desktopCheckBox.TabIndex = 1;
			this.desktopCheckBox.Text = "Auf den torvivia Schreibtisch legen";
			this.desktopCheckBox.UseVisualStyleBackColor = true;
			// 
			// forwardLabel
			// 
			this.forwardLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.forwardLabel.AutoEllipsis = true;
			this.forwardLabel.Location = new System.Drawing.Point(25, 225);
			this.forwardLabel.Name = "forwardLabel";
			this.forwardLabel.Size = new System.Drawing.Size(340, 13);
			this.forwardLabel.TabIndex = 6;
			this.forwardLabel.Text = "Weitere Ausgabe";
			// 
			// forwardComboBox
			// 
			this.forwardComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
			this.forwardComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.forwardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.forwardComboBox.FormattingEnabled = true;
			this.forwardComboBox.ImageList = null;
			this.forwardComboBox.Location = new System.Drawing.Point(80, 245);
			this.forwardComboBox.Name = "forwardComboBox";
			this.forwardComboBox.Size = new System.Drawing.Size(285, 22);
			this.forwardComboBox.Sorted = true;
			this.forwardComboBox.TabIndex = 4;
			// 
			// okButton
			// 
			this.okButton.Image = ((System.Drawing.Image)(DefaultImage16.PrinterDriver));
			this.okButton.Location = new System.Drawing.Point(132, 5);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 0;
			this.okButton.Text = "  Starten";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Width = 97;
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Image = ((System.Drawing.Image)(DefaultImage16.Cancel));
			this.cancelButton.Location = new System.Drawing.Point(254, 5);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "  Abbrechen";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Width = 113;
			this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// itemPanel
			// 
			this.itemPanel.Controls.Add(this.itemLabel);
			this.itemPanel.Controls.Add(this.itemPictureBox);
			this.itemPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.itemPanel.Location = new System.Drawing.Point(0, 0);
			this.itemPanel.Name = "itemPanel";
			this.itemPanel.Size = new System.Drawing.Size(387, 53);
			this.itemPanel.TabIndex = 10;
			// 
			// itemLabel
			// 
			this.itemLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
			this.itemLabel.Font = new System.Drawing.Font("Tahoma", 15.75F);
			this.itemLabel.Location = new System.Drawing.Point(46, 14);
			this.itemLabel.Name = "itemLabel";
			this.itemLabel.Size = new System.Drawing.Size(321, 25);
			this.itemLabel.TabIndex = 0;
			this.itemLabel.Text = "torvivia Druckimport";
			// 
			// itemPictureBox
			// 
			this.itemPictureBox.Image = ((System.Drawing.Image)(DefaultImage32.PrinterDriver));
			this.itemPictureBox.Location = new System.Drawing.Point(12, 10);
			this.itemPictureBox.Name = "itemPictureBox";
			this.itemPictureBox.Size = new System.Drawing.Size(32, 32);
			this.itemPictureBox.TabIndex = 0;
			this.itemPictureBox.TabStop = false;
			// 
			// buttonPanel
			// 
			this.buttonPanel.AutoSize = true;
			this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonPanel.Controls.Add(this.buttonTabel);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point(0, 330);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(387, 60);
			this.buttonPanel.TabIndex = 11;
			// 
			// buttonTabel
			// 
			this.buttonTabel.AutoSize = true;
			this.buttonTabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonTabel.ColumnCount = 3;
			this.buttonTabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.buttonTabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.buttonTabel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.buttonTabel.Controls.Add(this.okButton, 1, 0);
			this.buttonTabel.Controls.Add(this.cancelButton, 2, 0);
			this.buttonTabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonTabel.Location = new System.Drawing.Point(0, 0);
			this.buttonTabel.Name = "buttonTabel";
			this.buttonTabel.RowCount = 1;
			this.buttonTabel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.buttonTabel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.buttonTabel.Size = new System.Drawing.Size(387, 60);
			this.buttonTabel.TabIndex = 0;
			// 
			// printerLabel
			// 
			this.printerLabel.AutoSize = true;
			this.printerLabel.Location = new System.Drawing.Point(25, 248);
			this.printerLabel.Name = "printerLabel";
			this.printerLabel.Size = new System.Drawing.Size(44, 13);
			this.printerLabel.TabIndex = 12;
			this.printerLabel.Text = "Drucker";
			// 
			// emailLabel
			// 
			this.emailLabel.AutoSize = true;
			this.emailLabel.Location = new System.Drawing.Point(25, 275);
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.Size = new System.Drawing.Size(35, 13);
			this.emailLabel.TabIndex = 13;
			this.emailLabel.Text = "E-Mail";
			// 
			// emailComboBox
			// 
			this.emailComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
			this.emailComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.emailComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.emailComboBox.FormattingEnabled = true;
			this.emailComboBox.ImageList = null;
			this.emailComboBox.Location = new System.Drawing.Point(80, 272);
			this.emailComboBox.Name = "emailComboBox";
			this.emailComboBox.Size = new System.Drawing.Size(285, 22);
			this.emailComboBox.TabIndex = 5;
			// 
			// fileExtComboBox
			// 
			this.fileExtComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.fileExtComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fileExtComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fileExtComboBox.FormattingEnabled = true;
			this.fileExtComboBox.ImageList = null;
			this.fileExtComboBox.Location = new System.Drawing.Point(292, 175);
			this.fileExtComboBox.Name = "fileExtComboBox";
			this.fileExtComboBox.Size = new System.Drawing.Size(76, 22);
			this.fileExtComboBox.TabIndex = 3;
			// 
			// VirtualPrinterDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(397, 425);
			this.Maximizable = false;
			this.MaximizeBox = false;
			this.Name = "VirtualPrinterDialog";
			this.Resizable = false;
			this.Text = "torvivia Druckimport";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.VirtualPrinterDialogLoad);
			this.controlsPanel.ResumeLayout(false);
			this.controlsPanel.PerformLayout();
			this.itemPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.itemPictureBox)).EndInit();
			this.buttonPanel.ResumeLayout(false);
			this.buttonPanel.PerformLayout();
			this.buttonTabel.ResumeLayout(false);
			this.buttonTabel.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Controls created in InitializeComponent and filled in the load handler.
		/// </summary>
		private CommentedTextBox filenameTextBox;
		private LabelBase filenameLabel;
		private ImageComboBox groupComboBox;
		private LabelBase groupLabel;
		private CheckBox desktopCheckBox;
		private LabelBase forwardLabel;
		private ImageComboBox forwardComboBox;
		private TorviviaButton cancelButton;
		private TorviviaButton okButton;
		private Panel itemPanel;
		private PictureBox itemPictureBox;
		private SolidLabel itemLabel;
		private Panel buttonPanel;
		private TableLayoutPanel buttonTabel;
		private LabelBase printerLabel;
		private LabelBase emailLabel;
		private ImageComboBox emailComboBox;
		private ImageComboBox fileExtComboBox;
		#endregion
	}
}
