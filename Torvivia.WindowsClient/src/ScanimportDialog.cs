/*
 * Watches a scan folder on a background thread and imports every PDF or TIFF file it finds into
 * one group through the service client. For each file it creates the content, uploads the stream
 * and attaches it, then deletes the file. A file that fails is moved to an error subfolder, or, if
 * even that fails, remembered and skipped from then on. The `_stop` flag, set by `DoClose`, is
 * shared with that thread, and every control update goes back through `Invoke`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Dialog Scanimport.
	/// </summary>
	/// ---
	internal sealed class ScanimportDialog : TorviviaClientForm
	{
		#region Fields

		/// <summary>
		/// Group that every created content is placed into.
		/// </summary>
		private readonly Guid _groupId;

		/// <summary>
		/// When this stays null, each content is named after its own file name.
		/// </summary>
		private readonly string _name;

		/// <summary>
		/// Read only at the top of each polling pass, so a batch already being imported runs to its
		/// end after the dialog closes.
		/// </summary>
		private bool _stop;

		private IContainer components;
		private SolidLabel scanLabel;
		private TorviviaLinkLabel scanDirectory;
		private TorviviaButton cancelButton;
		private SolidLabel importLabel;
		private SolidLabel currentFileLabel;
		private ListView importedListView;

		#endregion



		#region Constructors

		/// <summary>
		/// Constructs a new instance of <c>ScanimportDialog</c>.
		/// </summary>
		/// ---
		private ScanimportDialog()
		{
			this.InitializeComponent();
		}



		/// <summary>
		/// Constructs a new instance of <c>ScanimportDialog</c>.
		/// </summary>
		/// ---
		internal ScanimportDialog(Guid groupid, string name)
			:this()
		{
			_groupId = groupid;
			this._name = name.EmptyToNull();
		}

		#endregion



		#region Methods

		private void ScanimportDialogLoad(object sender, EventArgs e)
		{
			string scanPath = Program.GetScanPath(true);
			string waitingForFiles = ResourceStrings.Get("ScanimportDialog.WaitingForFiles");
			// The error folder lies inside the scan folder, so the top-directory-only search below
			// does not list files moved into it again.
			string errorPath = Path.Combine(scanPath, ResourceStrings.Get("ScanimportDialog.ErrorPath"));

			this.scanDirectory.Text = scanPath;

			List<string> files = new List<string>();
			List<string> ignoredFiles = new List<string>();
			this.currentFileLabel.Text = waitingForFiles;

			this.cancelButton.Image = Images16.Cancel.Image;

			// The previous image list is disposed before a new one replaces it.
			importedListView.SmallImageList.TryDispose();
			this.importedListView.SmallImageList = new ImageList {
				ColorDepth = ColorDepth.Depth16Bit,
				ImageSize = new System.Drawing.Size(16, 16),
				TransparentColor = System.Drawing.Color.White
			};
			this.importedListView.SmallImageList.Add(Images16.Ok);
			this.importedListView.SmallImageList.Add(Images16.Cancel);

			// Polling runs off the UI thread so the dialog stays responsive.
			new Thread(
				delegate()
				{
					try
					{
						// Also ends once the main form reports it is no longer running.
						while(!_stop && Program.MainForm.IsRunning)
						{
							files.Clear();
							try
							{
								files.AddRange(Directory.GetFiles(scanPath, "*.pdf", SearchOption.TopDirectoryOnly));
								files.AddRange(Directory.GetFiles(scanPath, "*.tiff", SearchOption.TopDirectoryOnly));
								files.AddRange(Directory.GetFiles(scanPath, "*.tif", SearchOption.TopDirectoryOnly));
							}
							catch(IOException)
							{
								// The scan folder may be briefly unavailable; the next pass lists it again.
								Thread.Sleep(50);
								continue;
							}

							// Files that could be neither imported nor moved stay in
							// `ignoredFiles` and are left out of every later pass.
							string[] allfiles = files.Except(ignoredFiles).ToArray();

							// Example: five pending files are all uploaded with `LowPriority`
							// true; three are uploaded with it false.
							bool lowPriority = allfiles.Length > 3;

							foreach(string file in allfiles)
							{
								string filename = Path.GetFileName(file);
								if(filename == null) throw new InvalidOperationException("File without filename");

								this.Invoke(
									(Action) delegate {
										this.currentFileLabel.Text = string.Format(
											ResourceStrings.Get("ScanimportDialog.Import"),
											filename
											);
									});
								FileStream filestream;
								try
								{
									// Opened with `FileShare.None`, so a file still held by
									// another process fails here. It is not added to
									// `ignoredFiles`, so the next pass tries it again.
									filestream = FileTool.GetReadFileStream(file, 131072, 2, 10, FileShare.None, FileOptions.None); // 128 kB
								}
								catch(Exception)
								{
									this.Invoke((Action) delegate {
										this.currentFileLabel.Text = waitingForFiles;
									});
									continue;
								}
								try
								{
									FileInfo fileinfo = new FileInfo(file);
									// Two service steps: create the content record, then upload
									// the stream and attach it to the returned `ContentId`.
									CreateNewContentResponse creatcontres = ServiceClient.TorviviaServiceClient.CreateNewContent(
										new CreateNewContentArg
										{
											GroupId = _groupId,
											GenerateNonExistingNameIfNameExists = true,
											FileLength = fileinfo.Length,
											FileChangeDate = fileinfo.LastWriteTime,
											FileCreateDate = fileinfo.CreationTime,
											FileImportPath = file,
											Name = _name ?? filename,
											Split = SplitOption.BySplitPage
										});
									if(creatcontres.Result == CreateNewContentResult.Successfully)
									{
										AddStreamToContentResponse addcontentres = ServiceClient.TorviviaServiceClient.AddStreamToContent(
											new AddStreamToContentArg
											{
												ContentId = creatcontres.ContentId,
												UploadedStreamId = ServiceClient.UploadStream(filestream, creatcontres.ContentId, null),
												LowPriority = lowPriority
											});
										if(addcontentres.Result == AddStreamToContentResult.Successfully)
										{
											// The exclusive handle is released first, or the
											// delete would be blocked by this process's own
											// stream.
											filestream.Dispose();

											FileTool.DeleteFile(file, false, 2, 20);

											this.Invoke((Action) delegate {
												this.currentFileLabel.Text = waitingForFiles;
												this.importedListView.Items.Add(new ListViewItem(filename, Images16.Ok.Key));
											});
										}
										else if(addcontentres.Result == AddStreamToContentResult.ReadonlyUserDocCountExceeded)
										{
											// Exceptions thrown in these branches land in the
											// catch below, which moves the file to the error
											// folder.
											TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
											throw new Exception("Readonly user actions exceeded: " + filename);
										}
										else if (addcontentres.Result == AddStreamToContentResult.ContentWithSameFileExistsInGroup)
										{
											using (var importResultDialog = new ImportResultDialog(new Dictionary<string, string> { { filename, addcontentres.NameOfDuplicate } }, null))	
											{
												importResultDialog.ShowDialog();
											}
											throw new Exception("Duplicated content detected: " + filename);
										}
										else
										{
											throw new TorviviaClientException("Error adding stream to content: " + addcontentres.Result, true);
										}
									}
									else
									{
										if (creatcontres.Result == CreateNewContentResult.ReadonlyUserDocCountExceeded)
										{
											TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
										}
										throw new TorviviaClientException("Error creating new content. Result: " + creatcontres.Result, true);
									}
								}
								catch
								{
									// Every failure, including service results other than success,
									// ends here.
									filestream.Dispose();
									string errorFile = Path.Combine(errorPath, filename);
									try
									{
										Directory.CreateDirectory(errorPath);
										File.Move(file, errorFile);
									}
									catch
									{
										// Keeps a file that cannot be moved from being retried on
										// every pass.
										ignoredFiles.Add(file);
									}

									this.Invoke((Action) delegate {
										this.currentFileLabel.Text = waitingForFiles;
										// The error path is listed with the cancel icon even when
										// the move did not succeed.
										this.importedListView.Items.Add(new ListViewItem(errorFile, Images16.Cancel.Key));
									});
								}
							}
							Thread.Sleep(50);
						} 
					}
					catch(Exception ex)
					{
						if(ex is ThreadAbortException)
						{
							try
							{
								// Without `ResetAbort` the abort would be raised again when this
								// catch ends. Other exceptions end the loop silently.
								Thread.ResetAbort();
							}
							catch (ThreadStateException)
							{
							}
							catch (System.Security.SecurityException)
							{
							}
						}
					}
					finally
					{
						// Skipped after `DoClose`, because the form is already closing and needs
						// no label update.
						if (!_stop)
						{
							try
							{
								this.Invoke((Action)delegate {
									this.currentFileLabel.Text = string.Empty;
								});
							}
							catch (Exception ex)
							{
								if (ex is ThreadAbortException)
								{
									throw;
								}
							}
						}
					}
				}).Start();
		}



		private void DoClose()
		{
			// Set before `Close` so the thread stops at its next loop check.
			_stop = true;
			Close();
		}

		#endregion



		#region Control Event Handlers

		private void CancelButtonClick(object sender, EventArgs e)
		{
			this.DoClose();
		}

		private void ScanDirectoryClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Hands the folder path to the shell, which opens it in the file browser.
			Process.Start(this.scanDirectory.Text);
		}

		#endregion



		#region Methods: Localization

		/// <summary>
		/// Sets localized resources.
		/// </summary>
		/// ---
		[Localizable(true)]
		protected override void SetResources()
		{
			// Replaces the designer's default texts with localized ones.
			this.scanLabel.Text = ResourceStrings.Get("ScanimportDialog.Scan");
			this.importLabel.Text = ResourceStrings.Get("ScanimportDialog.ImportedFiles");
			this.cancelButton.Text = ResourceStrings.Get("ButtonText.Close");
		}

		#endregion

		protected override void Dispose(Boolean disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout; the `Load` handler it wires up is what starts the polling thread.
		/// </summary>
		private void InitializeComponent()
		{
		    this.cancelButton = new LanbeVo.TorviviaButton();
		    this.scanLabel = new LanbeVo.SolidLabel();
		    this.scanDirectory = new LanbeVo.TorviviaLinkLabel();
		    this.importLabel = new LanbeVo.SolidLabel();
		    this.currentFileLabel = new LanbeVo.SolidLabel();
		    this.importedListView = new System.Windows.Forms.ListView();
		    var buttonPanel = new System.Windows.Forms.TableLayoutPanel();
		    this.controlsPanel.SuspendLayout();
		    buttonPanel.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // controlsPanel
		    // 
		    this.controlsPanel.Controls.Add(buttonPanel);
		    this.controlsPanel.Controls.Add(this.importedListView);
		    this.controlsPanel.Controls.Add(this.currentFileLabel);
		    this.controlsPanel.Controls.Add(this.importLabel);
		    this.controlsPanel.Controls.Add(this.scanDirectory);
		    this.controlsPanel.Controls.Add(this.scanLabel);
		    this.controlsPanel.Size = new System.Drawing.Size(490, 315);
		    
		    // 
		    // buttonPanel
		    // 
		    buttonPanel.AutoSize = true;
		    buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		    buttonPanel.ColumnCount = 3;
		    buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		    buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		    buttonPanel.Controls.Add(this.cancelButton, 1, 0);
		    buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		    buttonPanel.Location = new System.Drawing.Point(0, 250);
		    buttonPanel.Name = "buttonPanel";
		    buttonPanel.RowCount = 1;
		    buttonPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    buttonPanel.Size = new System.Drawing.Size(490, 65);
		    buttonPanel.TabIndex = 17;
		    // 
		    // cancelButton
		    // 
		    this.cancelButton.Anchor = AnchorStyles.Bottom;
		    this.cancelButton.Image = Torvivia.WindowsClient.DefaultImage16.Cancel;
		    this.cancelButton.Location = new System.Drawing.Point(192, 10);
		    this.cancelButton.Margin = new System.Windows.Forms.Padding(5, 10, 5, 20);
		    this.cancelButton.Name = "cancelButton";
		    this.cancelButton.TabIndex = 12;
		    this.cancelButton.Text = "  S&chließen";
		    this.cancelButton.Width = 106;
		    this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
		    // 
		    // scanLabel
		    // 
		    this.scanLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		    this.scanLabel.Location = new System.Drawing.Point(12, 23);
		    this.scanLabel.Name = "scanLabel";
		    this.scanLabel.Size = new System.Drawing.Size(463, 13);
		    this.scanLabel.TabIndex = 0;
		    this.scanLabel.Text = "Bitte scannen Sie Ihre Dokumente in das folgende Verzeichnis:";
		    // 
		    // scanDirectory
		    // 
		    this.scanDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		    this.scanDirectory.AutoEllipsis = true;
		    this.scanDirectory.AutoSize = false;
		    this.scanDirectory.Location = new System.Drawing.Point(12, 58);
		    this.scanDirectory.Name = "scanDirectory";
		    this.scanDirectory.Size = new System.Drawing.Size(463, 13);
		    this.scanDirectory.TabIndex = 1;
		    this.scanDirectory.Text = "C:\\Users\\Admin\\";
		    this.scanDirectory.UseMnemonic = false;
		    this.scanDirectory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScanDirectoryClick);
		    // 
		    // importLabel
		    // 
		    this.importLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		    this.importLabel.Location = new System.Drawing.Point(12, 127);
		    this.importLabel.Name = "importLabel";
		    this.importLabel.Size = new System.Drawing.Size(463, 13);
		    this.importLabel.TabIndex = 14;
		    this.importLabel.Text = "Importierte Dateien";
		    // 
		    // currentFileLabel
		    // 
		    this.currentFileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		    this.currentFileLabel.Location = new System.Drawing.Point(12, 93);
		    this.currentFileLabel.Name = "currentFileLabel";
		    this.currentFileLabel.Size = new System.Drawing.Size(463, 13);
		    this.currentFileLabel.TabIndex = 15;
		    this.currentFileLabel.Text = "Warte auf Dateien...";
		    // 
		    // importedListView
		    // 
		    this.importedListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
		        | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		    this.importedListView.Location = new System.Drawing.Point(15, 143);
		    this.importedListView.Name = "importedListView";
		    this.importedListView.Size = new System.Drawing.Size(460, 101);
		    this.importedListView.TabIndex = 16;
		    this.importedListView.UseCompatibleStateImageBehavior = false;
		    this.importedListView.View = System.Windows.Forms.View.List;
		    // 
		    // ScanimportDialog
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.ClientSize = new System.Drawing.Size(500, 350);
		    this.MinimumSize = new System.Drawing.Size(500, 350);
		    this.Name = "ScanimportDialog";
		    this.Text = "Scanimport";
		    this.Load += new System.EventHandler(this.ScanimportDialogLoad);
		    this.controlsPanel.ResumeLayout(false);
		    this.controlsPanel.PerformLayout();
		    buttonPanel.ResumeLayout(false);
		    buttonPanel.PerformLayout();
		    this.ResumeLayout(false);
		}
	}
}
