/*
 * Wraps calls to the remote Torvivia service and adds client-side follow-up to the raw responses.
 * That follow-up fills the name, icon and preview caches, refreshes the toolbox when it shows an
 * item that just came back, warns on some result codes, and asks for the password before stamping
 * with a protected stamp. Every call goes through TorviviaServiceClient, which gives each thread
 * its own proxy and hands proxies from stopped threads on to new ones. Search result ids are
 * gathered in pages of 500, and uploads are compressed into a temporary file and sent in 256 KB
 * parts that the server chains by the stream id it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using Torvivia.ClientExceptions;
using JetBrains.ReSharper.Annotations;
using TorviviaMessageBox = LanbeVo.TorviviaMessageBox;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Path = System.IO.Path;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Static and stateful: the only shared state is the thread-to-proxy map below, so every member
    /// here may be called from any thread.
    /// </summary>
    static class ServiceClient
    {

        /// <summary>
        /// Guards every read and write of ServiceClientInstances; Dictionary is not safe for
        /// concurrent use, and both the getter and ResetServiceClient change or walk it.
        /// </summary>
        private static readonly object ServiceClientInstanceSync = new object();
        /// <summary>
        /// One proxy per thread that has asked for one. Entries of finished threads are not removed
        /// on their own; they stay until the getter hands them to another thread.
        /// </summary>
        private static readonly Dictionary<Thread, TorviviaService> ServiceClientInstances = new Dictionary<Thread, TorviviaService>();

        [NotNull]
        internal static ITorviviaService TorviviaServiceClient
        {
            get
            {
                lock (ServiceClientInstanceSync)
                {
                    TorviviaService result;
                    // Fast path: a thread that already owns a proxy keeps using the same one for
                    // all its calls.
                    if (ServiceClientInstances.TryGetValue(Thread.CurrentThread, out result)) return result;

                    // Walks a copy of the keys, because the body removes and adds entries, which
                    // would break enumeration of the live key collection.
                    foreach (var thread in ServiceClientInstances.Keys.ToArray())
                    {
                        // ThreadState is a flag set, so the Stopped bit is tested by mask. The
                        // first dead thread found gives up its proxy to the current thread, so
                        // proxies are recycled instead of one being built for each thread ever
                        // seen.
                        if ((thread.ThreadState & ThreadState.Stopped) != 0)
                        {
                            result = ServiceClientInstances[thread];
                            ServiceClientInstances.Remove(thread);
                            ServiceClientInstances[Thread.CurrentThread] = result;
                            break;
                        }
                    }

                    // Still null here when the current thread had no entry and no stopped thread
                    // was found, since TryGetValue leaves the out value null on a miss.
                    if (result == null)
                    {
                        ServiceClientInstances[Thread.CurrentThread] = result = new TorviviaService();
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// Resets every proxy in the map, including those still registered to stopped threads,
        /// under the same lock so no proxy is added or moved while the loop runs.
        /// </summary>
        internal static void ResetServiceClient()
        {
            lock (ServiceClientInstanceSync)
            {
                foreach (var service in ServiceClientInstances.Values)
                {
                    service.ResetServiceClient();
                }
            }
        }

        /// <summary>
        /// The RSA identity of the server key that the endpoints pin; null where the runtime does
        /// not implement RSA endpoint identities (Mono), so the endpoints go without one there.
        /// </summary>
        internal static System.ServiceModel.EndpointIdentity ServiceIdentity
        {
            get
            {
                try
                {
                    return System.ServiceModel.EndpointIdentity.CreateRsaIdentity(Program.ServiceKey);
                }
                catch (NotImplementedException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Collects all ids page by page, from index 0 in steps of 500, until a page returns fewer
        /// than 500. With 1,200 ids, pages at 0, 500 and 1000 return 500, 500 and 200, and the loop
        /// ends after the third. With exactly 1,000, a third request returns none and ends it. Any
        /// failed page throws away the ids already gathered and returns only the error result.
        /// </summary>
        internal static GetSearchResultContentIdsResponse GetSearchResultContentIds(Guid? forGroupId = null)
        {
            var arg = new GetSearchResultContentIdsArg
            {
                StartIndex = 0,
                Count = 500
            };
            // Without forGroupId the argument's ForGroupId is left at whatever the generated type
            // starts with.
            if (forGroupId != null) arg.ForGroupId = forGroupId.Value;
            var result = new List<Guid>();
            while (true)
            {
                var r = TorviviaServiceClient.GetSearchResultContentIds(arg);
                if (r.Result != GetSearchResultContentIdsResult.Successfully)
                    return new GetSearchResultContentIdsResponse { Result = GetSearchResultContentIdsResult.ErrorGettingSearchResultContentIds };
                result.AddRange(r.ContentIds);

                arg.StartIndex += 500;
                // The test runs after StartIndex has moved on, so a short page ends the loop
                // without another request.
                if (r.ContentIds.GetLength() != 500) break;
            }

            return new GetSearchResultContentIdsResponse { Result = GetSearchResultContentIdsResult.Successfully, ContentIds = result.ToArray() };
        }

        /// <summary>
        /// Common shape for both GetContent overloads. Result is typed as Enum so it can hold the
        /// result enum of either service call.
        /// </summary>
        internal struct GetContentResponse
        {
            public TorviviaContent[] Contents;
            public long TotalCount;
            public Enum Result;
        }

        /// <summary>
        /// Fetches one page of group content and runs PrepareNewContent on it before copying the
        /// fields into the common response.
        /// </summary>
        internal static GetContentResponse GetContent(GetGroupContentArg arg)
        {
            var result = TorviviaServiceClient.GetGroupContent(arg);
            PrepareNewContent(result.Contents);

            return new GetContentResponse
            {
                Contents = result.Contents,
                TotalCount = result.TotalCount,
                Result = result.Result,
            };
        }

        /// <summary>
        /// Same as the group overload, but for the content of a magnet.
        /// </summary>
        internal static GetContentResponse GetContent(GetMagnetContentArg arg)
        {
            var result = TorviviaServiceClient.GetMagnetContent(arg);
            PrepareNewContent(result.Contents);

            return new GetContentResponse
            {
                Contents = result.Contents,
                TotalCount = result.TotalCount,
                Result = result.Result
            };
        }

        /// <summary>
        /// Runs only when the array has items. Names are cached before returning, while image and
        /// PDF previews are fetched on a background task so the caller is not held up. If the
        /// toolbox shows one of the returned items, it is shown again with the fresh object.
        /// </summary>
        private static void PrepareNewContent(TorviviaContent[] contents)
        {
            if (contents.HasValues())
            {
                var ids = Array.ConvertAll(contents, TorviviaContent.GetContentId);
                var guids = contents.ToIds();
                Cache.Names.Provide((ids));
                // The id array is passed as the task's state argument and cast back inside the
                // lambda, rather than captured from the enclosing scope.
                Task.Factory.StartNew(arg => { var ids1 = (Guid[])arg; ImagePreviews.Provide(ids1); PDFPreviews.Provide(ids1); }, guids);
                var content = Program.MainForm.Toolbox.Content as TorviviaContent;
                if (content != null)
                {
                    // The lookup is by the id of the item the toolbox shows, so only that item
                    // triggers a refresh, and only if it is among the returned contents.
                    var newContent = contents.FindById(content.Id);
                    if (newContent != null)
                    {
                        Program.MainForm.Toolbox.Show(newContent, null, true, ToolboxTab.None, true, null);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike GetContent, this returns the service response itself, after the same cache and
        /// toolbox work.
        /// </summary>
        internal static GetContentByIdsResponse GetContentByIds(GetContentByIdsArg arg)
        {
            var result = TorviviaServiceClient.GetContentByIds(arg);
            PrepareNewContent(result.Contents);
            return result;
        }

        /// <summary>
        /// Loads the stamp first. Anything other than exactly one stamp yields NotAuthorized
        /// without calling StampContents. A protected stamp requires the user to retype the logon
        /// password, and a cancelled dialog yields ErrorStampingContents. Only then is the stamp
        /// applied.
        /// </summary>
        internal static StampContentsResponse StampContents(StampContentsArg arg, ProgressDialog progress = null)
        {
            var getStampResult = GetStampsByIds(new GetStampsByIdsArg(new[] { arg.StampId }));
            if (getStampResult.Result != GetStampsByIdsResult.Successfully || getStampResult.Stamps.GetLength() != 1)
            {
                return new StampContentsResponse { Result = StampContentsResult.NotAuthorized };
            }

            var stamp = getStampResult.Stamps[0];
            if (stamp.PasswordRequired == PasswordRequired.True)
            {
                using (InputDialog dialog = new InputDialog(InputDialog.InputType.Password)
                {
                    DialogTitle = ResourceStrings.Get("PasswordDialog.Title"),
                    Description = ResourceStrings.Get("PasswordDialog.Description"),
                    DialogHelpText = ResourceStrings.Get("PasswordDialog.HelpText")
                })
                {
                    dialog.OkAction = inputDialog =>
                    {
                        // A wrong entry shows an error and makes OkAction return false; a match
                        // returns true.
                        if (inputDialog.TextBoxValue != LogonDialog.Password)
                        {
                            TorviviaMessageBox.ShowError("PasswordDialog.WrongPassword", true);
                            return false;
                        }
                        return true;
                    };
                    // When a progress dialog is running, the password dialog is shown through it
                    // instead of on its own.
                    if ((progress != null ? progress.ShowOtherDialog(dialog) : dialog.ShowDialog()) != DialogResult.OK)
                    {
                        return new StampContentsResponse { Result = StampContentsResult.ErrorStampingContents };
                    }
                }
            }

            StampContentsResponse result = TorviviaServiceClient.StampContents(arg);
            // Only these two results get a message here; every result, including errors, is
            // returned to the caller unchanged.
            switch (result.Result)
            {
                case StampContentsResult.PartialSuccessfully:
                    if (result.NotStampedContentIds.HasValues())
                    {
                        TorviviaStamp.ShowStampContentMessage(result.NotStampedContentIds, progress);
                    }
                    break;
                case StampContentsResult.ReadonlyUserDocCountExceeded:
                    TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills names and icons for the returned magnets and refreshes the toolbox if it shows one
        /// of them. GetMagnetsByIds, GetStamps and GetStampsByIds below follow the same steps.
        /// </summary>
        internal static GetMagnetsResponse GetMagnets(GetMagnetsArg arg)
        {
            var result = TorviviaServiceClient.GetMagnets(arg);
            if (result.Magnets != null)
            {
                Cache.ProvideNamesAndIcons(Array.ConvertAll(result.Magnets, TorviviaContent.GetContentId));
                var mag = result.Magnets.FindById(Program.MainForm.Toolbox.ContentId);
                if (mag != null)
                {
                    Program.MainForm.Toolbox.Show(mag, null, true, ToolboxTab.None, false, null);
                }
            }
            return result;
        }

        /// <summary>
        /// RestoreContents, TrashContents and DeleteTrashedContents share one pattern: call the
        /// service, warn when the read-only user's document count is exceeded, and return the
        /// response either way.
        /// </summary>
        internal static RestoreContentsResponse RestoreContents(RestoreContentsArg arg)
        {
            var result = TorviviaServiceClient.RestoreContents(arg);
            switch (result.Result)
            {
                case RestoreContentsResult.ReadonlyUserDocCountExceeded:
                    TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                    break;
            }
            return result;
        }

        public static TrashContentsResponse TrashContents(TrashContentsArg arg)
        {
            var result = TorviviaServiceClient.TrashContents(arg);
            switch (result.Result)
            {
                case TrashContentsResult.ReadonlyUserDocCountExceeded:
                    TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                    break;
            }
            return result;
        }

        internal static DeleteTrashedContentsResponse DeleteTrashedContents(DeleteTrashedContentsArg arg)
        {
            var result = TorviviaServiceClient.DeleteTrashedContents(arg);
            switch (result.Result)
            {
                case DeleteTrashedContentsResult.ReadonlyUserDocCountExceeded:
                    TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                    break;
            }
            return result;
        }

        internal static GetMagnetsByIdsResponse GetMagnetsByIds(GetMagnetsByIdsArg arg)
        {
            var result = TorviviaServiceClient.GetMagnetsByIds(arg);
            if (result.Magnets != null)
            {
                Cache.ProvideNamesAndIcons(Array.ConvertAll(result.Magnets, TorviviaContent.GetContentId));
                var condition = result.Magnets.FindById(Program.MainForm.Toolbox.ContentId);
                if (condition != null)
                {
                    Program.MainForm.Toolbox.Show(condition, null, true, ToolboxTab.None, false, null);
                }
            }
            return result;
        }

        internal static GetStampsResponse GetStamps(GetStampsArg arg)
        {
            var result = TorviviaServiceClient.GetStamps(arg);
            if (result.Stamps != null)
            {
                Cache.ProvideNamesAndIcons(Array.ConvertAll(result.Stamps, TorviviaContent.GetContentId));
                var stamp = result.Stamps.FindById(Program.MainForm.Toolbox.ContentId);
                if (stamp != null)
                {
                    Program.MainForm.Toolbox.Show(stamp, null, true, ToolboxTab.None, false, null);
                }
            }
            return result;
        }

        internal static GetStampsByIdsResponse GetStampsByIds(GetStampsByIdsArg arg)
        {
            var result = TorviviaServiceClient.GetStampsByIds(arg);
            if (result.Stamps != null)
            {
                Cache.ProvideNamesAndIcons(Array.ConvertAll(result.Stamps, TorviviaContent.GetContentId));
                var stamp = result.Stamps.FindById(Program.MainForm.Toolbox.ContentId);
                if (stamp != null)
                {
                    Program.MainForm.Toolbox.Show(stamp, null, true, ToolboxTab.None, false, null);
                }
            }
            return result;
        }

        /// <summary>
        /// A folder is a magnet with no condition. This is the only public path that lets the
        /// server return an existing magnet with the same name under the parent.
        /// </summary>
        internal static TorviviaMagnet CreateFolder([NotNull] string name, Guid groupId, Guid parentMagnetId = default(Guid), bool showInToolBox = true, bool returnExisting = false)
        {
            return CreateMagnet(name, groupId, null, parentMagnetId, showInToolBox, returnExisting);
        }

        internal static TorviviaMagnet CreateMagnet([NotNull] string name, Guid groupId, [CanBeNull] Condition condition, Guid parentMagnetId = default(Guid), bool showInToolBox = true)
        {
            return CreateMagnet(name, groupId, condition, parentMagnetId, showInToolBox, false);
        }

        /// <summary>
        /// Never throws for service problems. An exception or an unusable result is logged and null
        /// is returned, so callers must check for null. The word folder or magnet in the log text
        /// is chosen by whether a condition was given.
        /// </summary>
        private static TorviviaMagnet CreateMagnet(string name, Guid groupId, Condition condition, Guid parentMagnetId, bool showInToolBox, bool returnExisting)
        {
            CreateNewMagnetResponse result;
            try
            {
                result = TorviviaServiceClient.CreateNewMagnet(new CreateNewMagnetArg
                {
                    Name = name,
                    GroupId = groupId,
                    ParentMagnetId = parentMagnetId,
                    Rules = condition,
                    ReturnExistsingIfMagWithSameNameExistsUnderParent = returnExisting,
                });
            }
            catch (Exception exception)
            {
                // The exception is built only so that it gets logged through log: true; it is not
                // thrown.
                new TorviviaClientException(exception, "Error creating " + (condition == null ? "folder" : "magnet"), log: true);
                return null;
            }

            if ((result.Result != CreateNewMagnetResult.Successfully && result.Result != CreateNewMagnetResult.ReturnedExisting) || result.Magnet == null)
            {
                new LogMessage("Error creating " + (condition == null ? "folder" : "magnet") + ": " + result.Result);
                return null;
            }
            // Only a newly created magnet is added to the group tree; one the server returned as
            // already existing is not added again.
            if (result.Result == CreateNewMagnetResult.Successfully)
            {
                GroupControl.AddMagnetToTree(groupId, result.Magnet);
            }
            if (showInToolBox)
            {
                Program.MainForm.Toolbox.Show(result.Magnet, null, true, ToolboxTab.None, false, null);
            }
            return result.Magnet;
        }

        /// <summary>
        /// Returns the server's stream id, or Guid.Empty if the user cancels. Service failures
        /// throw TorviviaClientException, and any other exception is wrapped in one.
        /// </summary>
        internal static Guid UploadStream([NotNull] Stream input, Guid contentId, ProgressDialog progress = null)
        {
            // ReSharper disable once ExceptionNotDocumented
            try
            {
                Guid serverStreamId = Guid.Empty;
                using (FileStream compressedStream = FileTool.GetTempFileStream(131072, (byte)2, (byte)10))
                {
                    byte[] hash = null;
                    // A SHA1 hash is made only for seekable input, and the position is put back so
                    // Compress reads from the same starting point. For non-seekable input the
                    // final part carries no hash.
                    if (input.CanSeek)
                    {
                        long position = input.Position;
                        hash = HashComputer<SHA1Managed>.ComputeHash(input);
                        input.Position = position;
                    }
                    StreamTool.Compress(input, compressedStream, true, 131072);
                    if (progress != null)
                    {
                        if (progress.Canceled) return Guid.Empty;
                        // One progress step per full 262,144-byte part plus one. For example,
                        // 600,000 compressed bytes give 2 + 1 = 3 steps, and the parts are 0, 1
                        // and 2.
                        progress.InitStep(null, null, (int)(compressedStream.Length / 262144L) + 1);
                    }
                    // Never larger than the compressed data plus one byte. An empty compressed
                    // stream still gets a 1-byte buffer, so exactly one part is sent.
                    var buffer = new byte[Math.Min(262144L, compressedStream.Length + 1)];
                    bool finish;
                    // Starts at -1 so the pre-increment in the request numbers the first part 0.
                    long partNo = -1;
                    SaveStreamResponse response;
                    do
                    {
                        // finish, as returned by ReadAndTrimBuffer, marks the last part. The
                        // buffer is passed by ref, so the call may replace it before it is sent.
                        finish = StreamExtensions.ReadAndTrimBuffer(compressedStream, ref buffer);
                        // The first part goes with Guid.Empty as StreamId, and each later part
                        // sends the id returned for the previous one, so all parts join one server
                        // stream. The hash goes only with the final part.
                        response = TorviviaServiceClient.SaveStream(new SaveStreamArg
                        {
                            ContentId = contentId,
                            StreamId = serverStreamId,
                            Buffer = buffer,
                            Finish = finish,
                            PartNo = ++partNo,
                            Hash = finish ? hash : null
                        });
                        if (response.Result != SaveStreamResult.Successfully)
                        {
                            throw new TorviviaClientException("Error saving stream: " + response.Result, log: true);
                        }
                        serverStreamId = response.StreamId;
                        if (progress != null)
                        {
                            // Cancellation is checked after each part is sent; parts already sent
                            // stay on the server, and Guid.Empty is returned.
                            if (progress.Canceled) return Guid.Empty;
                            progress.PerformSubStep();
                        }
                    } while (!finish);
                }
                return progress != null && progress.Canceled ? Guid.Empty : serverStreamId;
            }
            catch (Exception exception)
            {
                // Exceptions already of the client type, including the one thrown for a failed
                // part, pass through unchanged; only others are wrapped with the compression
                // message.
                if (exception is TorviviaClientException) throw;
                throw new TorviviaClientException(exception, "Error compressing stream", log: true);
            }
        }
    }
}
