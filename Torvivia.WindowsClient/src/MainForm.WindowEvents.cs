/*
 * Handles the main window's custom messages and UI events. WndProc dispatches private message
 * numbers whose LParam names a numbered file in the local application folder; the handlers read
 * and delete that file to open content, send it, or run the two-step virtual printer flow.
 * OpenVirtualPrinterDialog stores a VirtualPrinterJob under its job number, and a later
 * finished-job message lets DoVirtualPrinterJob look that job up, optionally mail the printed
 * file, then import it into a group or the personal desktop. The _endApp flag, set by DoClose or
 * by a close the user did not start, lets the form really close and stops TryInvoke and
 * UpdateContacts from touching it. Other handlers keep tray minimising, window state, left panel
 * selection, shortcuts and context menu item updates in step, each under its own lock.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;
using System.Globalization;
using System.ServiceProcess;
using System.Text;

using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using Application = System.Windows.Forms.Application;

using Microsoft.Win32;
using Group = Torvivia.WindowsClient.TorviviaServiceReference.TorviviaGroup;

namespace Torvivia.WindowsClient
{
   #region TorviviaClientForm

   internal sealed partial class MainForm : TorviviaClientForm
   {
      #region Properties

      /// <summary>
      /// Exposes the protected DesignMode flag so code outside the form can read it.
      /// </summary>
      public bool InDesignMode { get { return DesignMode; } }

      #endregion Properties

      #region Methods


      #region WndProc

      /// <summary>
      /// The debugger steps over this method, because it runs for every window message.
      /// </summary>
      [System.Diagnostics.DebuggerStepThrough]
      protected override void WndProc(ref System.Windows.Forms.Message m)
      {
         // For the custom message numbers below, LParam carries a number rather than a pointer;
         // most handlers turn it into a file name under LocalApplicationPath.
         switch (m.Msg)
         {
            // Remote bring this instance of torvivia to front
            case 32769:
               // Restores the window from the tray if it was minimised, otherwise only raises it.
               GoToFront();
               break;
            // virtual printer ini file from atx is fileno (name)
            case 32770:
               // First half of the printer flow: the dialog shown here registers the job that a
               // later finished-job message completes.
               OpenVirtualPrinterDialog((int) m.LParam);
               break;
            // virtual printer finished job
            case 32771:
               // Second half of the printer flow; it only succeeds if OpenVirtualPrinterDialog
               // already stored a job under the number read from the ini file.
               DoVirtualPrinterJob((int)m.LParam);
               break;
            // Send to
            case 32772:
               // Sending needs at least one group, so the user is offered to create one first.
               if (Groups.Instance.GetGroups(false).Length <= 0)
               {
                  if (TorviviaMessageBox.ShowQuestion(@"MainForm.NoGroupFound", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes ||
                      !Groups.Instance.CreateGroupDialog())
                  {
                     // Leaves the switch, and the send dialog is not shown, when the user answers
                     // No or creating the group does not succeed.
                     break;
                  }
               }

               var context = m.LParam;
               // The number from LParam is handed to the dialog as is; it is not turned into a
               // file path here.
               new SendToDialog(context.ToInt32()).ShowDialog();
               break;
            case 32773:
               var urlFilename = m.LParam;
               // The content dialog is modal, so the window is only brought to the front after it
               // closes.
               ShowUrlContent(urlFilename.ToInt32());
               GoToFront();
               break;
            case 32774:
               OpenTorviviaFile((int)m.LParam);
               break;
            // Any message number not handled above goes to the base form, so normal window
            // behaviour is kept.
            default:
               // Call the original WndProc Method
               base.WndProc(ref m);
               break;
         }
      }

      /// <summary>
      /// The file named by the number holds text that TorviviaFile parses; a parse result of null
      /// is turned into an exception so it is reported like any other failure, and the file is
      /// deleted in every case.
      /// </summary>
      private static void OpenTorviviaFile(int fileNo)
      {
         // The file name is the number in invariant culture, so 42 always maps to "42" whatever
         // the user's locale.
         string torviviaFile = Path.Combine(TorviviaClientSettings.LocalApplicationPath, fileNo.ToString(CultureInfo.InvariantCulture));
         try
         {
            var file = TorviviaFile.Get(File.ReadAllText(torviviaFile));
            if (file == null)
            {
               throw new Exception();
            }

            // Only the single ContentId from the parsed file is requested, and only the first
            // returned content is opened.
            var response = ServiceClient.TorviviaServiceClient.GetContentByIds(
               new GetContentByIdsArg(new[] {file.ContentId}));

            if (response.Result == GetContentByIdsResult.Successfully && response.Contents.HasValues())
            {
               new OpenWithDialog(response.Contents[0]).ShowDialog();
            }
         }
         catch (Exception)
         {
            // The exception object is built but not thrown, so control goes on to the finally
            // block and the method returns normally.
            new TorviviaClientException("Cannot open " + torviviaFile + " while being called by OPEN handler", true);
         }
         finally
         {
            // Runs on success, failure and early exit alike, so the numbered handoff file never
            // stays behind.
            FileTool.DeleteFile(torviviaFile);
         }
      }

      private static void ShowUrlContent(int fileNo)
      {
         string torviviaFile = Path.Combine(TorviviaClientSettings.LocalApplicationPath, fileNo.ToString(CultureInfo.InvariantCulture));
         try
         {
            var contentString =
               File.ReadAllText(torviviaFile).Replace("torvivia://", String.Empty).RemoveChar('/').TrimToNull();
            if (contentString == null)
            {
               // An empty link does nothing, but the finally block still deletes the file.
               return;
            }

            // The Guid constructor throws on text that is not a GUID; the catch below handles that
            // like any other failure.
            var contentId = new Guid(contentString);

            var resp = ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(
               new[] {contentId}));

            if (resp.Result == GetContentByIdsResult.Successfully && resp.Contents.HasValues())
            {
               new OpenWithDialog(resp.Contents[0]).ShowDialog();
            }
         }
         catch (Exception)
         {
            new TorviviaClientException("Cannot open " + torviviaFile + " while being called by URL handler", true);
         }
         finally
         {
            FileTool.DeleteFile(torviviaFile);
         }
      }

      private void DoVirtualPrinterJob(int fileNo)
      {
         try
         {
            VirtualPrinterJob job;
            // The numbered file's text is used as the path of the printer's ini file, which is
            // read with the Win32 profile API below.
            string iniFile = File.ReadAllText(Path.Combine(TorviviaClientSettings.LocalApplicationPath, fileNo.ToString(CultureInfo.InvariantCulture)));
            // check if pdf or tif
            var jobIdSB = new StringBuilder(255);
            var fileSb = new StringBuilder(255);
            var tifFileSb = new StringBuilder(255);

            try
            {
               // JobID defaults to "0" when the key is missing, so a missing key parses to job 0
               // instead of failing int.TryParse.
               GetPrivateProfileString(@"Document", @"JobID", @"0", jobIdSB, jobIdSB.Capacity, iniFile);
               GetPrivateProfileString(@"PDF", @"File0", String.Empty, fileSb, fileSb.Capacity, iniFile);
               // The PDF and TIFF entries are both read because the job's Pdf flag, which decides
               // between them, is only known after the job lookup.
               GetPrivateProfileString(@"TIFF", @"File0", String.Empty, tifFileSb, tifFileSb.Capacity, iniFile);

               string pdfFile = fileSb.ToString();
               string tiffFile = tifFileSb.ToString();

               // Stops only when both paths are empty; a job may still ask for the kind that is
               // missing, which is checked again for mail.
               if (pdfFile.IsNullOrEmpty() && tiffFile.IsNullOrEmpty())
               {
                  new TorviviaClientException(@"Could not find the pdf/tiff for print import", true);
                  return;
               }
            }
            catch (Exception e)
            {
               new TorviviaClientException(e, @"Error reading printer job ini file: " + iniFile, true);
               return;
            }
            finally
            {
               // The printer's ini file is deleted once it has been read, whether or not reading
               // succeeded.
               FileTool.DeleteFile(iniFile);
            }

            int jobNr;
            // Example: JobID=17 gives jobNr 17; text such as "abc" fails the parse and stops here.
            if (!int.TryParse(jobIdSB.ToString(), out jobNr))
            {
               new TorviviaClientException(@"Invalid jobNr: " + jobIdSB, true);
               return;
            }

            try
            {
               // A null entry stored under the number counts as unknown, the same as a missing
               // one.
               if (!_printerJobs.TryGetValue(jobNr, out job) || job == null)
               {
                  // unknown job. Restart printer service?
                  RestartPrinterService();
                  new TorviviaClientException(@"Unknown jobNr: " + jobNr, true);
                  return;
               }

               if (job.Email)
               {
                  // Pdf picks which of the two printed files is used: the PDF entry when true, the
                  // TIFF entry otherwise.
                  string file = job.Pdf ? fileSb.ToString() : tifFileSb.ToString();
                  if (file.IsNullOrEmpty())
                  {
                     new TorviviaClientException(@"Could not find the pdf/tiff for print import", true);
                     return;
                  }
                  // The mail attachment is a copy in a new folder under the temp folder, named after
                  // the job's file name, and the copy is deleted once the mail dialog returns or
                  // fails.
                  var newFolder = ZALVITRO.TempPathTool.TempPath.GetFilename();
                  // Copying under the job's own file name makes the attachment show that name
                  // instead of the printer's temporary one.
                  var newFile = Path.Combine(newFolder, job.Filename);
                  try
                  {
                     Action sendMail = () =>
                     {
                        var mailTool = new TorviviaMapiMailTool();
                        Directory.CreateDirectory(newFolder);
                        // The copy is skipped if the target already exists, so File.Copy does not
                        // throw on an existing file.
                        if(!File.Exists(newFile))
                        {
                           File.Copy(file, newFile);
                        }
                        mailTool.Files.Add(newFile);
                        mailTool.ShowDialog();
                     };
                     // The mail dialog is run through ProcessActionAndWaitForNewWindows, with 100
                     // and 100 passed to it.
                     sendMail.ProcessActionAndWaitForNewWindows(100, 100);
                  }
                  catch (Exception e)
                  {
                     var msg = String.Format(@"Error sending mail: '{0}'", e.Message);
                     new LogMessage(msg);
                     TorviviaMessageBox.ShowError(@"ErrorMessage.ErrorSendingMail", true);
                     // A mail failure ends the job here, so the printed file is neither imported
                     // nor dragged to the desktop.
                     return;
                  }
                  finally
                  {
                     FileTool.DeleteFile(newFile);
                     // The folder is removed only when the copy is really gone, because
                     // Directory.Delete fails on a folder that is not empty.
                     if (Directory.Exists(newFolder) && !File.Exists(newFile))
                     {
                        Directory.Delete(newFolder);
                     }
                  }
               }
            }
            catch (Exception e)
            {
               new TorviviaClientException(e, @"Error saving printed file: " + fileSb, true);
               return;
            }
            finally
            {
               // The job number is removed whatever happened, so a second finished message with
               // the same number is treated as unknown.
               _printerJobs.Remove(jobNr);
            }

            // Mailing does not end the job: after the mail dialog the file is still placed on the
            // personal desktop or imported into the group.
            if (job.PersonalDesktop == true)
            {
               Group.DragFilesOnDesktop(PersonalDesktop.AllContents.GetGroup(job.GroupId), (job.Pdf ? fileSb.ToString() : tifFileSb.ToString()).WrapInArray(), false, job.Filename, false, true);
               // The selected file is dropped onto the desktop group, and then the other format's
               // file, which was not used, is deleted.
               FileTool.DeleteFile(job.Pdf ? tifFileSb.ToString() : fileSb.ToString());
            }
            else
            {
               // The selected file goes into the job's group under the job's file name; the unused
               // format's file is deleted next.
               FileImporter.ImportFiles((job.Pdf ? fileSb.ToString() : tifFileSb.ToString()).WrapInArray(), job.GroupId, default(Guid), true, job.Filename, false, false,true);
               FileTool.DeleteFile(job.Pdf ? tifFileSb.ToString() : fileSb.ToString());
            }
         }
         catch (Exception e)
         {
            new TorviviaClientException(e, @"Error getting printer job ini file: " + fileNo, true);
         }
         finally
         {
            // Deletes the numbered handoff file that WndProc named, on every path through this
            // method.
            FileTool.DeleteFile(Path.Combine(TorviviaClientSettings.LocalApplicationPath, fileNo.ToString(CultureInfo.InvariantCulture)));
         }
      }

      private void RestartPrinterService()
      {
         // Looks the service up by its ServiceName among the installed services.
         ServiceController findTorviviaService = Array.Find(ServiceController.GetServices(),
                                                 (sc => sc.ServiceName == @"TormeNo.exe"));

         if (findTorviviaService == null)
         {
            throw new TorviviaClientException("TormeNo not found.", true);
         }
         var sc2 =
            new ServiceController(@"TormeNo.exe");

         // A custom command can only go to a running service, so a stopped service is started
         // first.
         if (sc2.Status == ServiceControllerStatus.Stopped)
         {
            sc2.Start();
            // The byte counter wraps from 255 to 0, which ends the loop, so it polls at most 255
            // times, 100 ms apart (about 25.5 seconds), stopping earlier once the status leaves
            // Stopped.
            var x = (byte) 0;
            while ((x = (byte)(x + 1)) > 0 &&
                   sc2.Status == ServiceControllerStatus.Stopped)
            {
               Thread.Sleep(100);
               sc2.Refresh();
            }
         }

         // Sends custom control code 130 to the service; how the service handles that code is
         // decided by the service.
         sc2.ExecuteCommand(130);

         // The window is raised first so the following message box shows on top.
         WindowUtil.BringToFront(Handle);

         TorviviaMessageBox.ShowInfo(@"MainForm.PrintServiceRestarted", MessageBoxIcon.Asterisk);
      }

      private void OpenVirtualPrinterDialog(int fileNo)
      {
         // New file from virtual printer driver
         // Check if we have a group
         if (Groups.Instance.GetGroups(false).Length <= 0)
         {
            if (TorviviaMessageBox.ShowQuestion(@"MainForm.NoGroupFound", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes ||
             !Groups.Instance.CreateGroupDialog())
            {
               return;
            }
         }

         string iniFile;
         try
         {
            // The text read here is passed to VirtualPrinterDialog as its ini data; on a read
            // failure no dialog is shown.
            iniFile = File.ReadAllText(Path.Combine(TorviviaClientSettings.LocalApplicationPath, fileNo.ToString(CultureInfo.InvariantCulture)));
         }
         catch (Exception e)
         {
            new TorviviaClientException(@"Error reading ini file for virtual printing: " + e, true);
            return;
         }
         finally
         {
            FileTool.DeleteFile(Path.Combine(TorviviaClientSettings.LocalApplicationPath, fileNo.ToString(CultureInfo.InvariantCulture)));
         }

         using (var printerDialog = new VirtualPrinterDialog(iniFile))
         {
            if (printerDialog.ShowDialog() == DialogResult.OK)
            {
               // Only a confirmed dialog registers a job, and it is keyed by JobNr so the
               // finished-job message can find it later.
               _printerJobs.Add(printerDialog.JobNr, new VirtualPrinterJob
                                                        {
                                                           GroupId = printerDialog.GroupId,
                                                           PersonalDesktop = printerDialog.Desktop,
                                                           Filename = printerDialog.Filename,
                                                           Pdf = printerDialog.Pdf,
                                                           Email=printerDialog.Email
                                                        });
            }
         }
      }

      #endregion WndProc

      #region Changing/-ed

      private void SetNotification(NotificationType type, Guid? contentId = null)
      {
         // The queue is shared with whatever consumes notifications, so every access to
         // _notifications takes _notificationsSync.
         lock (_notificationsSync)
         {
            // Without a content id, ContentId keeps its default value, which fits notifications
            // like Tip that concern no content.
            _notifications.Enqueue(!contentId.HasValue
                                      ? new Notification { Type = type }
                                      : new Notification { Type = type, ContentId = contentId.Value });
         }
      }

      protected override void SetResources()
      {
         Text = ResourceStrings.Get(@"MainForm.Headline");

         SetUserMenuResources();
         SetGroupsResources();
         SetContactsResources();
         SetMessagesResources();
         SetSearchResources();
         SetTasksResources();
         SetDashboardResources();
      }

      public void ResetResources()
      {
         // The cached property definitions are cleared before SetResources, so text reloaded
         // afterwards is not taken from the stale cache.
         Cache.PropertyDefinitions.Clear();
         SetResources();
         syncStateLabel.Text = ServerState.ServerStateText;
         GroupControl.ResetResources();
      }

      internal bool DoClose()
      {
         // Set first so MainFormFormClosing lets the close go through instead of minimising, and
         // so TryInvoke and UpdateContacts stop touching the form.
         _endApp = true;
         TorviviaClientSettings.MainFormMaximized = WindowState == FormWindowState.Maximized;
         TorviviaClientSettings.Save();

         EventServiceClient.UnsubscribeEvents();
         Thread.Sleep(100);

         // Close is passed through InvokeAction, so DoClose can be called from a thread other than
         // the form's.
         this.InvokeAction(Close, false);

         return true;
      }

      private void MainFormFormClosing(object sender, FormClosingEventArgs e)
      {
         // A close is allowed by default; only a close started by the user while the app is still
         // running is changed below.
         e.Cancel = false;
         if (_endApp)
         {
            return;
         }

         // Closing the window by hand only minimises it to the tray; the old state is kept so a
         // later restore brings back maximised or normal.
         if (e.CloseReason == CloseReason.UserClosing)
         {
            _windowState = WindowState;
            WindowState = FormWindowState.Minimized;
            e.Cancel = true;
            return;
         }

         // Any other close reason, such as system shutdown, also ends the app and sets the same
         // flag DoClose uses.
         _endApp = true;
      }

      private void ClearContextMenuItems()
      {
         lock (_contextMenuItemSync)
         {
            // Handlers are detached before the items are dropped, so the menu definitions stop
            // calling back for items that are gone.
            foreach (ToolStripItem menuItem in _listViewContexMenuItemsWithChangeableImage.Values)
            {
               ((ContentMenuDef)menuItem.Tag).RemoveImageAndNameChangedEvents(UpdateListViewContextMenuItemTitle, UpdateListViewContextMenuItemIcon);
            }
            _listViewContexMenuItemsWithChangeableImage.Clear();
            generalCtxMenu.Items.Clear();
         }
      }

      private void SetMenuItemChangedEvent(ContentMenuDef md, ToolStripItem menuItem)
      {
         Guid contentId;
         lock (_contextMenuItemSync)
         {
            contentId = md.SetImageAndNameChangedEvents(UpdateListViewContextMenuItemTitle, UpdateListViewContextMenuItemIcon);
            // An empty id means no events were hooked, so the item is not tracked and its title
            // and icon stay fixed.
            if (contentId.IsEmpty())
            {
               return;
            }
            menuItem.Tag = md;
            // The indexer replaces any item already stored for the same content id, so the newest
            // menu item gets the updates.
            _listViewContexMenuItemsWithChangeableImage[contentId] = menuItem;
         }
      }

      private void UpdateListViewContextMenuItemTitle(Guid id)
      {
         ToolStripItem mItem;
         lock (_contextMenuItemSync)
         {
            // An id with no tracked item is ignored, since updates can arrive after
            // ClearContextMenuItems has run.
            if (!_listViewContexMenuItemsWithChangeableImage.TryGetValue(id, out mItem))
            {
               return;
            }
            mItem.Text = ((ContentMenuDef)mItem.Tag).Title;
         }
      }

      private void UpdateListViewContextMenuItemIcon(Guid id)
      {
         ToolStripItem mItem;
         lock (_contextMenuItemSync)
         {
            if (!_listViewContexMenuItemsWithChangeableImage.TryGetValue(id, out mItem))
            {
               return;
            }
            // The icon is read back from the definition that was stored in the item's Tag when it
            // was registered.
            mItem.Image = ((ContentMenuDef)mItem.Tag).Image16.Image;
         }
      }

      /// <summary>
      /// form resize event
      /// </summary>
      private void MainFormResize(object sender, EventArgs e)
      {
         if (WindowState == FormWindowState.Minimized)
         {
            lock (_notifyIconSync)
            {
               // Minimising raises this event more than once; the flag makes the tray reset and
               // tip run only once per minimise.
               if (_minimized) return;

               _newPersonalMessage = false;
               _newItemMessage = false;
               notifyIcon.Icon = TorviviaIcons.Torvivia;
               _minimized = true;
               if (_showMessageOnClose == true)
               {
                  // The tray tip is queued only once, since the flag is cleared right after.
                  SetNotification(NotificationType.Tip);
                  _showMessageOnClose = false;
               }
            }
         }
         else
         {
            // The last state that was not minimised is kept so a restore from the tray can bring
            // it back.
            _windowState = WindowState;
            lock (_notifyIconSync)
            {
               _minimized = false;
               notifyIcon.Icon = TorviviaIcons.Torvivia;
               // The tray icon is reset and the icon counter goes back to 0 when the window is
               // shown again.
               _iconNo = 0;
            }  
         }
      }

      /// <summary>
      /// systray double click event
      /// </summary>
      private void NotifyIconDoubleClick(object sender, EventArgs e)
      {
         // Show comes before setting the state because the form may be hidden while it sits in the
         // tray.
         Show();
         WindowState = _windowState;
         StartPosition = FormStartPosition.CenterScreen;
         WindowUtil.BringToFront(Handle);
      }

      /// <summary>
      /// brings the main form to the front
      /// </summary>
      public void GoToFront()
      {
         // A minimised form is restored through the tray handler so that it is shown before it is
         // raised.
         if (_minimized)
         {
            NotifyIconDoubleClick(null, null);
            return;
         }

         WindowUtil.BringToFront(Handle);
         WindowState = _windowState;
         StartPosition = FormStartPosition.CenterScreen;
      }

      private void SaveWindowProps()
      {
         if (!Visible)
         {
            return;
         }

         // Bounds are saved only in Normal state, so the size of a maximised window does not
         // overwrite the restore size.
         TorviviaClientSettings.MainFormMaximized = WindowState == FormWindowState.Maximized;

         if (WindowState == FormWindowState.Normal)
         {
            TorviviaClientSettings.MainFormBounds = DesktopBounds;
         }
      }

      /// <summary>
      /// save width of contact panel
      /// </summary>
      private void RightPanelSizeChanged(object sender, EventArgs e)
      {
         if (rightPanel.Visible)
         {
            TorviviaClientSettings.ToolboxEmbeddedWidth = rightPanel.Width;
         }
      }

      private void LeftPanelSizeChanged(object sender, EventArgs e)
      {
         if (leftPanel.Visible)
         {
            TorviviaClientSettings.LeftPanelWidth = leftPanel.Width;
         }
      }

      private void NotifyIconBalloonTipClosed(object sender, EventArgs e)
      {
         _notificationClosed.Set();
      }

      private void NotifyIconBalloonTipClicked(object sender, EventArgs e)
      {
         GoToFront();
      }

      /// <summary>
      /// Change the left navigation panel, sets the requested search if selecting search.
      /// </summary>
      private void SelectLeftTab(LeftPanel selectedLeftPanel, Guid groupIdForSearch = default(Guid), string searchTerm = null, Condition searchCondition = null)
      {
         // Selecting the tab that is already active does nothing, so search arguments passed in
         // that case are not applied.
         if (_selectedLeftPanel == selectedLeftPanel)
         {
            return;
         }
         if (_selectedLeftPanel != LeftPanel.None)
         {
            _leftPanels[_selectedLeftPanel].Visible = false;
            _leftPanelButtons[_selectedLeftPanel].CheckState = CheckState.Unchecked;
         }
         _selectedLeftPanel = selectedLeftPanel;
         // None only hides the current panel and shows nothing in its place.
         if (selectedLeftPanel == LeftPanel.None)
         {
            return;
         }
         _leftPanels[_selectedLeftPanel].Visible = true;
         _leftPanelButtons[_selectedLeftPanel].CheckState = CheckState.Checked;

         switch (selectedLeftPanel)
         {
            case LeftPanel.Contacts:
               ContactsDataViewSelectionChanged(null, EventArgs.Empty);
               if (!Toolbox.ShowsMembersTab)
               {
                  Toolbox.Show(Contacts.Instance);
               }
               break;
            case LeftPanel.Groups:
               GroupDataViewSelectionChanged(null, EventArgs.Empty);
               Toolbox.Show(Groups.Instance);

               break;
            case LeftPanel.Messages:
               Toolbox.Show(Messaging.Instance);
               break;
            case LeftPanel.Tasks:
               Toolbox.Show(Tasks.Instance);
               break;
            case LeftPanel.Search:
               ShowSearchTab(groupIdForSearch, searchTerm, searchCondition);
               break;
            default:
               // after Fulltext or Search click
               var c = Toolbox.Content;
               // Leaving search for a panel with no case of its own swaps the search views in the
               // toolbox for the current user's info.
               if (c is SearchView || c is SearchResultView)
               {
                  Toolbox.Show(Contacts.Me);
               }
               break;
         }
      }

      private void MainFormKeyDown(object sender, KeyEventArgs e)
      {
         // Ctrl+Alt+V shows the full-text index of the item in the toolbox, and only when that
         // item is real content.
         if (e.KeyCode == Keys.V && e.Modifiers == (Keys.Control | Keys.Alt))
         {
            // show index information
            var content = Toolbox.Content as TorviviaContent;
            if (content == null || !content.IsContent)
            {
               return;
            }
            FullTextDialog.ShowFulltext(content.Id);
         }
         else if (e.KeyCode == Keys.F3 && e.Modifiers == Keys.None || e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
         {
            var groupControl = groupControlPanel.Controls.FirstOrDefault() as GroupControl;
            // The search is limited to the shown group only when that group control has the focus;
            // otherwise Guid.Empty is passed.
            ShowSearchTab(groupControl != null && groupControl.ContainsFocus ? groupControl.GroupId : Guid.Empty);
         }
         else if (e.KeyCode == Keys.Home && e.Modifiers == Keys.Alt)
         {
            ShowDashBoard();
         }
         else if (e.KeyCode == Keys.G && e.Modifiers == Keys.Alt)
         {
            ShowGroups();
         }
         else if (e.KeyCode == Keys.A && e.Modifiers == Keys.Alt)
         {
            SelectLeftTab(LeftPanel.Tasks);
         }
         else if (e.KeyCode == Keys.F11 && e.Modifiers == Keys.None)
         {
            if (!Fullsize)
            {
               // The docked state is remembered before entering full size, so leaving full size
               // can dock the toolbox again.
               _toolboxDockedBeforeFullsize = TorviviaClientSettings.ToolboxState == ToolboxState.Docked;
            }
            ToggleFullsize();
            if (!Fullsize && _toolboxDockedBeforeFullsize)
            {
               SetToolboxState(ToolboxState.Docked);
            }
         }
         else
         {
            // Keys not handled here return before Handled is set, so they still reach other
            // handlers.
            return;
         }
         e.Handled = true;
      }

      #endregion Changing/-ed

      #region Showing/-ned


      public void ShowSystemMessage(Guid id, string messageText, long createDate)
      {
         // The message is marked as read on the server first, and it is shown only if that call
         // succeeds.
         var response = ServiceClient.TorviviaServiceClient.ReadSystemMessage(new ReadSystemMessageArg { Id = id });
         if (response.Result != ReadSystemMessageResult.Successfully)
         {
            return; 
         }
         // The box is shown on the main form's thread; the date is taken as UTC ticks and fills
         // the date and time slots of the resource text, with the message text third.
         Program.MainForm.TryInvoke((Action<string, long>)((text, date) =>
         {
            var createDt = new DateTime(createDate, DateTimeKind.Utc);
            TorviviaMessageBox.Show(String.Format(ResourceStrings.Get(@"Messages.SystemMessage"), createDt.ToShortDateString(), createDt.ToShortTimeString(), text), MessageBoxIcon.Asterisk, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, false, ResourceStrings.Get(@"Messages.SystemTitle"));
         }), messageText, createDate);
      }

      /// <summary>
      /// A controlled invoker for non gui threads
      /// </summary>
      private void TryInvoke(Delegate method, params object[] args)
      {
         // Once the app is ending, calls are dropped instead of being marshaled to a form that may
         // already be disposed.
         if (_endApp)
         {
            return;
         }
         try
         {
            Invoke(method, args);
         }
         catch(Exception e)
         {
            // Every other exception from the call is swallowed; ThreadAbortException is thrown
            // again so thread aborts still happen.
            if (e is ThreadAbortException)
            {
               throw;
            }
         }
      }

      #endregion Showing/-ned

      #region Setting/Getting

      private void SetAutostart(bool value)
      {
         try
         {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegAutoRunKey, true))
            {
               if (rk != null)
               {
                  if (value)
                  {
                     // The run entry starts the exe with the MINIMIZE argument.
                     rk.SetValue(RegAutoRunValueName, Application.ExecutablePath + " MINIMIZE");
                  }
                  else
                  {
                     // DeleteValue throws if the value is absent; the catch then handles it and
                     // the check mark stays as it was.
                     rk.DeleteValue(RegAutoRunValueName);
                  }

                  // The check mark changes only when the key could be opened and the write
                  // succeeded.
                  autoStartMenuItem.Checked = value;
               }
            }
         }
         catch (Exception e)
         {
            new TorviviaClientException(e, true);
         }
      }

      #endregion Setting/Getting

      #region Update

      private void UpdateContentControl(string headerTitle, Image headerImage)
      {
         mainContentControl.SetHeaderInfo(headerTitle, headerImage);
      }

      private void ShowContentControl(string headerTitle, Image headerImage)
      {
         UpdateContentControl(headerTitle, headerImage);

         // The dashboard and group panel are hidden so the content control is the only one shown
         // in the main area.
         dashboard.Visible = groupControlPanel.Visible = false;
         mainContentControl.Visible = true;
      }

      private void UpdateMainContentControl()
      {
         this.InvokeAction(() => { mainContentControl.ContentDataView.RefreshDisplay(true, false); }, false);
      }

      public void UpdateMainContentViewType()
      {
         // Only the Tasks panel reacts to a change of view type; every other panel leaves the view
         // as it is.
         switch (_selectedLeftPanel)
         {
            case LeftPanel.Tasks:
               ShowTasksTab();
               break;
         }
      }

      internal BranchColumns GetBranchColumns()
      {
         return mainContentControl.ContentDataView.BranchColumns;
      }

      #endregion Update
      
      #region Event Handlers

      private void MainContentControlCloseClicked(object sender, EventArgs e)
      {
         CloseMainContentControl();
      }

      #endregion Event Handlers

      #region Misc

      private void CloseMainContentControl()
      {
         // Falls back to the groups view, or to the dashboard when the group panel did not become
         // visible.
         ShowGroups();

         if (!groupControlPanel.Visible)
         {
            ShowDashBoard();
         }
      }

      private static bool GetAutostartIsActivce()
      {
         try
         {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegAutoRunKey);
            // Autostart counts as active when the run entry exists, whatever its value.
            return rk != null && rk.GetValue(RegAutoRunValueName) != null;
         }
         catch (Exception e)
         {
            new TorviviaClientException(e, true);
            return false;
         }
      }

      #endregion Misc


      #region Contacts

      private void ContactsConstruct()
      {
         // Online is the first item disabled, since it is the state that is already selected.
         _disabledUserMenuItem = userOnlineMenuItem;
         _disabledTrayMenuItem = onlineTrayMenuItem;

         // The same three states map to both the user menu and the tray menu, so a state change
         // can update both.
         _userStateMenu[UserState.Offline] = userLogoffMenuItem;
         _userStateMenu[UserState.Online] = userOnlineMenuItem;
         _userStateMenu[UserState.Busy] = userBusyMenuItem;

         _userStateTrayMenu[UserState.Offline] = logOffTrayMenuItem;
         _userStateTrayMenu[UserState.Online] = onlineTrayMenuItem;
         _userStateTrayMenu[UserState.Busy] = busyTrayMenuItem;

         contactsButton.Image = Images32.Contacts.Image;

         contactsButton.Click += (s, e) => SelectLeftTab(LeftPanel.Contacts);

         Contacts.Instance.OnUserStateChanged += ChangeUserState;
         // The contacts list gets its rows from GetContacts when it refreshes.
         contactsDataView.AcquireRows = GetContacts;
      }

      private void SetContactsResources()
      {
         contactsButton.Text = ResourceStrings.Get(@"MainForm.ContactTabCaption");
      }

      private void ChangeUserState(Guid userId, UserState newState)
      {
         // Anyone listening for this user's info is told about the change, whether it is the
         // current user or not.
         ContentEventHolder.InvokeInfoChanged(userId);

         if (userId == LogonDialog.AuthenticatedUserId)
         {
            // A change of the logged-on user's own state updates the UI on the form thread and
            // sends no notification.
            TryInvoke((Action<UserState>)UserStateChanged, newState);
            return;
         }
         // For other users, only going online queues a notification that carries their id.
         if (newState == UserState.Online)
         {
            SetNotification(NotificationType.UserOnline, userId);
         }
      }

      internal void UpdateContacts()
      {
         if (_endApp)
         {
            return;
         }
         this.InvokeAction(
            () =>
               {
                  // The list's item limit is set to the current contact count before the refresh.
                  contactsDataView.MaxItemCount = Contacts.Count;
                  contactsDataView.RefreshDisplay(true, false);
               }, false);
      }

    #endregion Contacts
    #endregion Methods
  }

   #endregion TorviviaClientForm
}
