/*
 * Wraps several selected TorviviaContent items of one group and magnet as a single toolbox entry,
 * shown with the selection icon and a name built from the item count. Menus builds the context
 * actions from the user's editor rights on the group and from the items' check-out and archive
 * state. Each action closure captures the shared _contents array and may set _notValid, which
 * turns IsValid false so later Menus calls return an empty list. ReloadContent swaps refreshed
 * items into that same array in place. The export, email and archive actions walk the array one
 * item at a time, with a progress step or a service call per item.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.Annotations;

#endregion

namespace Torvivia.WindowsClient
{
    /// <summary>
    ///     Describes a <see cref="TorviviaServiceReference.TorviviaContent" /> collection.
    /// </summary>
    internal sealed class ContentCollection : IGroupBase
    {
        #region IGroupBose

        /// <summary>
        /// A fresh Guid per instance (see _id), so two collections over the same items still report
        /// different ids.
        /// </summary>
        Guid IContentBase.Id => _id;

        /// <summary>
        /// Fills the localized format string with the item count, so a selection of three items
        /// yields that string formatted with 3.
        /// </summary>
        string IContentBase.Name => string.Format(Resources.ResourceStrings.Get("MultiSelection.Items"), _contents.Length);

        Image IContentBase.Image16(bool withOverlay)
        {
            // Both image sizes ignore withOverlay and always return the image registered under the
            // "selection" key.
            return GlobalImageLists.GetImage16(@"selection", Images16.Selection);
        }

        Image IContentBase.Image32(bool withOverlay)
        {
            return GlobalImageLists.GetImage32(@"selection", Images32.Selection);
        }

        /// <summary>
        /// Returns entries in a fixed order: check out, revert another user's check-out, stamp,
        /// email and archive (editors only, each with its own condition), then export for everyone
        /// and delete for editors. An invalid collection gets an empty list, not null.
        /// </summary>
        [NotNull]
        List<ContentMenuDef> IContentBase.Menus([NotNull] ToolboxTab tab)
        {
            var menus = new List<ContentMenuDef>();

            // is group not valid?
            if (!IsValid)
            {
                return (menus);
            }

            if (Groups.Instance.IsEditor(_groupId))
            {
                // If there is at least one checked-in content item
                bool atLeastOneContentCheckedIn = Array.Exists(_contents, c => c.CheckedOutById == Guid.Empty);

                // An item counts as archived while its ArchiveEndDate, compared in ticks, lies in
                // the future; a null date means not archived. If any item is archived, the archive
                // entry is withheld.
                bool atLeastOneContentArchived = Array.Exists(
                        _contents, c => c.ArchiveEndDate != null && c.ArchiveEndDate.Value > DateTime.Now.Ticks);

                if (atLeastOneContentCheckedIn)
                {
                    menus.Add(
                            new ContentMenuDef
                                {
                                        Title = Resources.ResourceStrings.Get("MenuItem.CheckOut"),
                                        ImageKey = @"item_checkout",
                                        DefaultImage16 = Images16.ItemCheckOut,
                                        DefaultImage32 = Images32.ItemCheckOut,
                                        MenuAction = content =>
                                                {
                                                    // CheckOut receives every item, including ones
                                                    // already checked out, and returns those it could
                                                    // not check out; only their names are kept for the
                                                    // warning.
                                                    string[] revertedContents =
                                                            Array.ConvertAll(
                                                                    TorviviaServiceReference.TorviviaContent.CheckOut(
                                                                            Array.ConvertAll<TorviviaContent, ITorviviaContent>(_contents, c => c)),
                                                                    c => c.Name);

                                                    if (revertedContents.Length > 0)
                                                    {
                                                        TorviviaMessageBox.Show(
                                                                "DesktopDialog.Message.CouldNotCheckOutFollowingDocuments" +
                                                                Constants.IndentedNewLine +
                                                                string.Join(Constants.IndentedNewLine, revertedContents),
                                                                MessageBoxIcon.Warning);
                                                    }
                                                    else
                                                    {
                                                        // Every item was checked out, so the cached items
                                                        // are stale. Flagging the collection makes further
                                                        // menu builds return nothing.
                                                        _notValid = true;
                                                    }
                                                }
                                });
                }

                // check if there if at least one content is checked out by somebody else
                if (Array.Exists(
                        _contents, c => c.CheckedOutById != Guid.Empty && c.CheckedOutById != LogonDialog.AuthenticatedUserId))
                {
                    // Offered when at least one item is held by a user other than the logged-on
                    // one. RevertCheckOut still receives the whole array, including checked-in
                    // items and items held by the current user.
                    menus.Add(
                            new ContentMenuDef
                                {
                                        Title = Resources.ResourceStrings.Get("MenuItem.RevertOtherCheckOut"),
                                        ImageKey = @"item_canceledit",
                                        DefaultImage16 = Images16.ItemCancelEdit,
                                        DefaultImage32 = Images32.ItemCancelEdit,
                                        MenuAction = content =>
                                                {
                                                    PersonalDesktop.RevertCheckOut(
                                                            Array.ConvertAll<TorviviaContent, ITorviviaContent>(_contents, c => c));
                                                }
                                });
                }

                // stamp menu
                if (atLeastOneContentCheckedIn)
                {
                    var stamps = GroupDialog.GetStamps(_groupId);
                    // A stamp applies when each whitelist flag equals the membership test. With
                    // UserIdsIsWhiteList true the current user must be listed; with it false the
                    // user must not be listed. Magnet ids follow the same rule using _magnetId.
                    // Example: a blacklist stamp whose UserIds contain the user gives false ==
                    // true and is dropped.
                    var applicableStamps =
                            Array.FindAll(
                                    stamps, stamp =>
                                    stamp.UserIdsIsWhiteList == (Array.IndexOf(stamp.UserIds, LogonDialog.AuthenticatedUserId) >= 0) &&
                                    stamp.MagnetIdsIsWhiteList == stamp.MagnetIds.Contains(_magnetId));

                    if (applicableStamps.Length > 0)
                    {
                        // Each applicable stamp becomes one submenu entry carrying the stamp as
                        // Content. Choosing it calls SetStamp with that stamp and the whole array.
                        menus.Add(
                                new ContentMenuDef
                                    {
                                            Title = Resources.ResourceStrings.Get("MenuItem.Stamp"),
                                            ImageKey = @"rubberstamp",
                                            DefaultImage16 = Images16.Rubberstamp,
                                            DefaultImage32 = Images32.Rubberstamp,
                                            SubMenus = Array.ConvertAll(
                                                    applicableStamps,
                                                    stamp => new ContentMenuDef
                                                                 {
                                                                         Title = stamp.Name,
                                                                         Content = stamp,
                                                                         MenuAction = content =>
                                                                                      TorviviaServiceReference.
                                                                                              TorviviaContent.SetStamp(
                                                                                                      stamp, _contents)
                                                                 })
                                    });
                    }
                }

                // add send by email functionality
                if (atLeastOneContentCheckedIn)
                {
                    menus.Add(
                        new ContentMenuDef
                        {
                            Title = Resources.ResourceStrings.Get("MenuItem.Email"),
                            ImageKey = @"invitation",
                            DefaultImage16 = Images16.Invitation,
                            DefaultImage32 = Images32.Invitation,
                            MenuAction = content =>
                            {
                                // Creates one progress step per item, sized by the item's
                                // DownloadSteps clamped to 255 to fit a byte (300 becomes 255),
                                // plus a final step of 100 for starting the mail client. The using
                                // declaration disposes the dialog on every return path,
                                // cancellation included.
                                using var progress = new ProgressDialog(
                                    new ProgressSettings
                                    {
                                        StepLengths = ArrayTool.Concat(
                                            Array.ConvertAll(_contents, c => (byte)Math.Min(byte.MaxValue, c.DownloadSteps)),
                                            new byte[] { 100 }),
                                        StepTitle = Resources.ResourceStrings.Get("ProgressMessage.LoadFiles"),
                                        ShowSubProgressBar = true,
                                        ShowCancelButton = true
                                    });

                                NorvaRel.MapiMailTool mailTool = new();

                                //
                                // apply action on all contents
                                //
                                foreach (var cont in _contents)
                                {
                                    // The sub-step count here uses the unclamped DownloadSteps.
                                    // The callback given to LoadForView advances one sub-step per
                                    // call and returns Canceled so loading can stop early.
                                    progress.InitStep(null, cont.Name, cont.DownloadSteps);
                                    var cont1 = cont;
                                    var result = cont1.LoadForView(() =>
                                    {
                                        progress.PerformSubStep();
                                        return progress.Canceled;
                                    });
                                    // Cancelling ends the whole action: no mail is prepared, and
                                    // files already loaded are not attached anywhere.
                                    if (progress.Canceled)
                                    {
                                        return;
                                    }
                                    // add temporal file (file is not deleted)
                                    if (result != null)
                                    {
                                        // A null result means nothing was loaded for this item. It
                                        // is left out of the mail and the loop goes on.
                                        mailTool.Files.Add(result);
                                    }
                                    progress.PerformStep();
                                }

                                // 
                                // start external email client
                                //
                                progress.InitStep(
                                    Resources.ResourceStrings.Get("ProgressMessage.PrepareStartEMailClient"),
                                    string.Empty,
                                    0);

                                // Takes a snapshot of the windows open before the mail client
                                // starts. Later snapshots are compared against it to find the
                                // client's new windows.
                                var windowHandles = WindowUtil.GetAllWindowHandles(true);
                                if (progress.Canceled)
                                {
                                    return;
                                }
                                // From here on the user can no longer cancel, since the mail
                                // dialog is shown next.
                                progress.DisableCancelButton();

                                //
                                // start mail tool
                                //
                                mailTool.ShowDialog();

                                //
                                // trying to find main window handle of email client - wait max. 10 sec.
                                //
                                int counter = 100;
                                // Polls up to 100 times with a 100 ms sleep each, about 10
                                // seconds; --counter runs the body for counter values 99 down to
                                // 0. The first poll that finds any window missing from the earlier
                                // snapshot brings all such windows to the front and stops.
                                while ((--counter) >= 0)
                                {
                                    progress.PerformSubStep();
                                    System.Threading.Thread.Sleep(100);

                                    var newHandles = (WindowUtil.GetAllWindowHandles(true)).Except(windowHandles);
                                    if (newHandles.Any())
                                    {
                                        foreach (var hwnd in newHandles)
                                        {
                                            WindowUtil.BringToFront(hwnd);
                                        }
                                        break;
                                    }
                                }
                                progress.PerformStep();
                            }
                        });
                }

                //
                // not manual archive?
                //
                if (!atLeastOneContentArchived)
                {
                    // The archive entry also requires the group to be found and its archive type
                    // not to be Manual already.
                    var group = Groups.Instance.TryGetGroup(GroupId);
                    if (group != null && group.ArchiveSettings.ArchiveType != ArchiveType.Manual)
                    {
                        menus.Add(
                            new ContentMenuDef
                            {
                                Title = Resources.ResourceStrings.Get("MenuItem.Archive"),
                                ImageKey = @"archiving",
                                DefaultImage16 = Images16.Archiving,
                                DefaultImage32 = Images32.Archiving,
                                MenuAction = content =>
                                    {
                                        Archive();
                                    }
                            });
                    }
                }
            }

            // ... export menu
            menus.Add(
                    new ContentMenuDef
                        {
                            Title = Resources.ResourceStrings.Get("MenuItem.Export"),
                            ImageKey = @"fileexport",
                            DefaultImage16 = Images16.FileExport,
                            DefaultImage32 = Images32.FileExport,
                            MenuAction = content =>
                                         {
                                             // Export is offered to every user, regardless of
                                             // editor rights or check-out state.
                                             ExportFile();
                                         }
                        });

            if (Groups.Instance.IsEditor(_groupId))
            {
                // ... delete document menu
                menus.Add(
                        new ContentMenuDef
                            {
                                Title = Resources.ResourceStrings.Get("MenuItem.Delete"),
                                ImageKey = @"trashing",
                                DefaultImage16 = Images16.Trashing,
                                DefaultImage32 = Images32.Trashing,
                                MenuAction = content =>
                                             {
                                                 // Trashing runs on a new thread, so the menu handler
                                                 // returns at once. Any result other than
                                                 // Successfully leaves the collection unchanged and
                                                 // valid.
                                                 new Thread(
                                                         () =>
                                                             {
                                                                 try
                                                                 {
                                                                 if (Tools.ServiceClient.TrashContents(
                                                                             new TrashContentsArg
                                                                                 {
                                                                                         ContentIds =
                                                                                                 Array.ConvertAll(
                                                                                                         _contents,
                                                                                                         c => c.Id)
                                                                                 }).Result !=
                                                                     TrashContentsResult.Successfully)
                                                                 {
                                                                     return;
                                                                 }
                                                                 // After a successful trash, messages are refreshed,
                                                                 // the collection is marked invalid, and the toolbox
                                                                 // is redrawn for this instance, which now yields no
                                                                 // menus.
                                                                 Program.MainForm.RefreshMessages();

                                                                 _notValid = true;
                                                                 Program.MainForm.Toolbox.Show(this);
                                                                 }
                                                                 catch (Exception e)
                                                                 {
                                                                     // Exceptions are passed to a TorviviaClientException
                                                                     // instead of leaving the thread, where an unhandled
                                                                     // exception would end the process.
                                                                     new ClientExceptions.TorviviaClientException("Error in trash contents thread", e, true);
                                                                 }
                                                             }).Start();
                                             }
                            });
            }

            return (menus);
        }

        bool IContentBase.EqualsForToolbox(IContentBase other)
        {
            // Compares by identity, so two collections holding the same items are still separate
            // toolbox entries.
            return (ReferenceEquals(this, other));
        }

        #endregion

        #region Instance data

        private readonly Guid _groupId;
        private readonly Guid _magnetId;
        private readonly Guid _id = Guid.NewGuid();
        /// <summary>
        /// Holds the array given to the constructor by reference. ReloadContent replaces its
        /// elements in place, so the caller's array sees those replacements too.
        /// </summary>
        private readonly TorviviaContent[] _contents;
        /// <summary>
        /// Set after a full check-out, a successful trash or a failed reload. It is never cleared,
        /// so invalidation is permanent for the instance.
        /// </summary>
        private bool _notValid;

        #endregion

        internal ContentCollection(Guid groupId, Guid magnetId, TorviviaContent[] contents)
        {
            _groupId = groupId;
            _magnetId = magnetId;
            _contents = contents;
        }

        public Guid GroupId => _groupId;

        internal TorviviaContent[] Contents => _contents.CloneObj();

        /// <summary>
        /// True only while the collection is not flagged and its group is open in GroupDialog;
        /// Menus and ReloadContent do nothing otherwise.
        /// </summary>
        internal bool IsValid => !_notValid && GroupDialog.GroupIsOpen(_groupId);

        /// <summary>
        /// Refreshes items by id from the service. The requested ids are first intersected with the
        /// collection's own ids, which also drops duplicates; with no overlap the method returns
        /// without a service call or redraw. Example: asked for {A, X} while holding {A, B}, only A
        /// is fetched.
        /// </summary>
        internal void ReloadContent([NotNull] Guid[] contentIds)
        {
            if (!IsValid)
            {
                return;
            }

            contentIds = contentIds.Intersect(Array.ConvertAll(_contents, c => c.Id)).ToArray();

            if (contentIds.Length == 0)
            {
                return;
            }

            var result = Tools.GetContentByIds(new GetContentByIdsArg { ContentIds = contentIds });

            // On success each returned item replaces the element with the same id; null entries
            // and ids not held are skipped. A failed call or a null list marks the whole
            // collection invalid.
            if (result.Result == GetContentByIdsResult.Successfully && result.Contents != null)
            {
                foreach (var product in result.Contents)
                {
                    if (product == null)
                    {
                        continue;
                    }

                    var id = product.Id;

                    // search index of contents where new product is referencing to
                    var contentIndex = Array.FindIndex(_contents, c => c.Id == id);
                    if (contentIndex >= 0)
                    {
                        // replace object in collection
                        _contents[contentIndex] = product;
                    }
                }
            }
            else
            {
                // no contents anymore -> delete instance
                _notValid = true;
            }

            // refresh detail view
            Program.MainForm.Toolbox.Show(this);
        }

        /// <summary>
        /// Sets each item to manual archiving with one service call per item, copying the group's
        /// DateSettings into a new ArchiveSettings. Non-editors and unknown groups return at once.
        /// The first failing call shows an error keyed by the result name and stops, so earlier
        /// items stay changed and messages are not refreshed.
        /// </summary>
        private void Archive()
        {
            if (!Groups.Instance.IsEditor(GroupId))
            {
                return;
            }
            TorviviaGroup torviviaGroup = Groups.Instance.TryGetGroup(GroupId);
            if (torviviaGroup == null)
            {
                return;
            }

            ArchiveSettings archiveSettings = torviviaGroup.ArchiveSettings;
            archiveSettings.ArchiveType = ArchiveType.Manual;

            foreach (TorviviaContent torviviaContent in _contents)
            {
                UpdateContentArchiveResponse response = Tools.ServiceClient.UpdateContentArchive(
                    new UpdateContentArchiveArg
                    {
                        ContentId = torviviaContent.Id,
                        ArchiveSettings = new ArchiveSettings
                        {
                            ArchiveType = ArchiveType.Manual,
                            DateSettings = archiveSettings.DateSettings
                        }
                    });

                if (response.Result != UpdateContentArchiveResult.Successfully)
                {
                    TorviviaMessageBox.ShowError(@"EditArchiveDialog.Error." + response.Result);
                    return;
                }
            }

            Program.MainForm.RefreshMessages();
        }

        /// <summary>
        /// Writes each item into a folder the user picks, one progress step per item, with step
        /// sizes built as in the email action.
        /// </summary>
        private void ExportFile()
        {
            FolderBrowserDialog dlg = new() { ShowNewFolderButton = true, Description = Resources.ResourceStrings.Get("MenuItem.ExportFilesSelectPath") };

            //
            // select path
            //
            if (dlg.ShowDialog() != DialogResult.OK || dlg.SelectedPath == null)
            {
                return;
            }

            // Resolves the chosen path to a full path, so the prefix test in IsInsideFolder
            // compares two full paths.
            var exportFolder = System.IO.Path.GetFullPath(dlg.SelectedPath);

            using var progress = new ProgressDialog(
                new ProgressSettings
                {
                    StepTitle = Resources.ResourceStrings.Get("ProgressMessage.ExportFile"),
                    StepLengths = ArrayTool.Concat(
                        Array.ConvertAll(_contents, c => (byte)Math.Min(byte.MaxValue, c.DownloadSteps)),
                        new byte[] { 100 }),
                    ShowCancelButton = true,
                    ShowSubProgressBar = true
                });
            //
            // apply action on all contents
            //
            foreach (var torviviaContent in _contents)
            {
                progress.InitStep(null, torviviaContent.Name, torviviaContent.DownloadSteps);

                try
                {
                    // Joins the item name to the folder and resolves it. A name that resolves
                    // outside the folder, for example one containing ..\, is skipped without a
                    // message.
                    var targetPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(exportFolder, torviviaContent.Name));
                    if (IsInsideFolder(exportFolder, targetPath))
                    {
                        // CreateNew throws if a file with that name already exists. That
                        // exception, like any other except ThreadAbortException, is caught below
                        // and the item is skipped, so existing files are never overwritten.
                        using var file = new System.IO.FileStream(targetPath, System.IO.FileMode.CreateNew);
                        TorviviaContent.SaveFileToStream(file, torviviaContent.Id, torviviaContent.Name, false, progress);
                    }
                }
                catch (Exception ex)
                {
                    if (ex is ThreadAbortException)
                    {
                        throw;
                    }
                }
                progress.PerformStep();
            }
        }

        /// <summary>
        /// Tests the prefix with a trailing separator so sibling folders do not match. For folder
        /// C:\Out the root becomes C:\Out\, so C:\Out\a.txt passes and C:\OutOld\a.txt fails. Case
        /// is ignored, and both arguments are expected to be full paths.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var root = folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())
                ? folder
                : folder + System.IO.Path.DirectorySeparatorChar;
            return path.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
