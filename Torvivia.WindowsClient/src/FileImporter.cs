/*
 * Imports local files into a server-side group as contents and walks the user through the files
 * that could not be imported. The public entry points are ImportFiles, ImportStructure and
 * OverwriteContent. Each file goes through ImportFile or Overwrite, which chain GetFile,
 * CreateNewContent, CompressAndUploadStream/UploadStream and then AddStreamToContent or
 * UpdateContentStream, and turn every service result into an ImportFileResponse that is
 * Successfully, Canceled, Paused or an error. Responses are gathered per magnet in
 * ImportFilesResponse. After the first Paused result, later files are not sent but are marked
 * Paused; HandlePausedFileImport asks the user and resumes them. Errors map to DeferReasons, which
 * HandleDefferedFileImports shows in a dialog so the user can choose a HandleDefferedFileType per
 * file; this repeats until none remain. CurrentFileImport keeps a lock-guarded count per
 * lower-cased path so callers can ask whether a file is part of a running import.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;
using LanbeVo;
using LorvoMex;
using Torvivia.ClientExceptions;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using SetContentMagnetAttachmentResponse = Torvivia.WindowsClient.TorviviaServiceReference.SetContentMagnetAttachmentResponse;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Everything here is static. The shared mutable state is the per-path counter in
	/// CurrentFileImport and the handle-type arrays that HandleTypes reorders; the lookup
	/// dictionaries below are filled once and only read.
	/// </summary>
	public static class FileImporter
	{
		#region Nested Classes: CancelReason, PausedReason, ...

		/// <summary>
		/// Contains reasons why uploading new File has been canceled.
		/// </summary>
		public enum CancelReason
		{
			/// <summary>
			/// Used by responses that were not canceled; HandleCanceledReason treats a response
			/// carrying None as an unsupported value and turns it into UnexpectedError.
			/// </summary>
			None = 0,

			/// <summary>
			/// Uploading has been canceled, because the program exits.
			/// </summary>
			ProgramExit = 1,

			/// <summary>
			/// Uploading has been canceled, because the user has clicked cancel.
			/// </summary>
			ByUser = 2,

			/// <summary>
			/// Uploading has been canceled due to an unexpected error.
			/// </summary>
			UnexpectedError = 3,
		}

		/// <summary>
		/// Contains reasons why uploading new File has been paused.
		/// </summary>
		public enum PausedReason
		{
			/// <summary>
			/// None marks files that were never sent because an earlier file paused the import.
			/// HandlePausedFileImport requires that exactly one response in a batch has a reason
			/// other than None.
			/// </summary>
			None = 0,
			NotAuthorized = 1,
			LicenseExpired = 2,
			ReachedMaxDocuments = 3,
			ManipulatedData = 4,
			ReadonlyUserMaxEditOps = 5,
			ReachedStorageLimit = 6,
		}

		/// <summary>
		/// Errors from reading the file or creating the content. Each value except None has a
		/// matching DeferReason in DeferReasonByCreateContentError, which is how
		/// ImportFileResponse.DeferReason maps it to what the user sees.
		/// </summary>
		private enum CreateContentError
		{			// has corresponding DeferReason-Value?
			[UsedImplicitly]
			None = 0, // no
			FileNotExists = 1, // yes
			FileIsEmpty = 2, // yes
			FileNotReadable = 3, // yes
			ErrorCreatingContent = 4, // yes
			InvalidName = 5, // yes
			CannotCreateNonExistingName = 6, // yes
			NameExists = 7, // yes
			NameExistsAndIsCheckedOutByMyself = 8, // yes
			NameExistsAndIsCheckedOutByOther = 9, // yes
			NameExistsAndIsInProgress = 10, // yes
			NameExistsAndIsTrashed = 11, // yes
		}

		/// <summary>
		/// Outcome of one file. Successfully, Canceled and Paused control the batch loops; the
		/// three error values become DeferReasons and are offered to the user in the
		/// deferred-import dialog.
		/// </summary>
		private enum ImportFileResult
		{
			Successfully = 0,
			Canceled = 1,
			Paused = 2,
			ErrorCreatingContent = 3,
			ErrorSavingStream = 4,
			ErrorOverwritingContent = 5,
		}

		/// <summary>
		/// Errors after the content exists, while its stream is uploaded or attached; the content
		/// id is kept on the response so a retry can reuse the content instead of creating it
		/// again.
		/// </summary>
		private enum SaveStreamError
		{				// has corresponding DeferReason-Value?
			[UsedImplicitly]
			None = 0,			// no
			IoErrorAtUpload = 1,			// yes
			ErrorUploadingFile = 2,			// yes
			ErrorAddingStreamToContent = 3,			// yes
			StreamExists = 4,			// yes
			StreamExistsAndNotAnchoredToMagnet = 5,			// yes
		}

		/// <summary>
		/// Errors from Overwrite, raised while replacing the stream of an existing content
		/// identified by ExistingContentId.
		/// </summary>
		private enum OverwriteError
		{			// has corresponding DeferReason-Value?
			[UsedImplicitly]
			None = 0,			// no
			ContentDoesNotExist = 1,			// yes
			ContentIsCurrentlyNotEditable = 2,			// yes
			ErrorCheckingOutContent = 3,			// yes
			ErrorOverwritingContent = 4,			// yes
			ContentIsCheckedOutByOther = 5,			// yes
			ContentIsTrashed = 6,			// yes
			ContentIsInProgress = 7,			// yes
			VisualStampedContentNotEditable = 8,		// yes
			ErrorOverwritingContentInDesktopFolder = 9,			// yes
		}

		/// <summary>
		/// Contains reasons why the import of new Files is deffered.
		/// </summary>
		public enum DeferReason
		{
			/// <summary>
			/// None and NotAnchoredToMagnet never reach the deferred-import dialog:
			/// HandleDefferedFileImports extracts unanchored successes beforehand and cancels if
			/// either reason still appears when grouping.
			/// </summary>
			None = 0,
			NotAnchoredToMagnet = 1,

			// Deferreason that matched CreateContentError
			FileNotExists = 2,
			FileNotReadable = 3,
			FileIsEmpty = 4,
			ErrorCreatingContent = 5,
			InvalidName = 6,
			CannotCreateNonExistingName = 7,
			NameExists = 8,
			NameExistsAndIsCheckedOutByMyself = 9,
			NameExistsAndIsCheckedOutByOther = 10,
			NameExistsAndIsInProgress = 11,
			NameExistsAndIsTrashed = 12,

			// Deferreason that matched SaveStreamError
			ErrorAddingStreamToContent = 13,
			StreamExists = 14,
			StreamExistsAndNotAnchoredToMagnet = 15,

			// Deferreason that matched OverwriteError
			OverwritingContentDoesNotExist = 16,
			OverwritingContentIsCurrentlyNotEditable = 17,
			ErrorCheckingOutContent = 18,
			ErrorOverwritingContent = 19,
			OverwritingContentIsCheckedOutByOther = 20,
			OverwritingContentIsTrashed = 21,
			OverwritingContentIsInProgress = 22,
			VisualStampedContentNotEditable = 23,
			ErrorOverwritingContentInDesktopFolder = 24,
		}

		/// <summary>
		/// Id and name of the content that already holds the same file in the group, reported by
		/// AddStreamToContent and used by HandleDefferedFileType.AnchorExisting to attach that
		/// content to the magnet instead.
		/// </summary>
		private struct DuplicateInfo
		{
			public readonly Guid Id;
			public readonly string Name;

			public DuplicateInfo(Guid id, string name)
			{
				Id = id;
				Name = name;
			}
		}

		/// <summary>
		/// What the user chose for a deferred file. Which values are allowed for a given
		/// DeferReason is set by HandleDefferedFileTypesByDeferReason, and the
		/// ImportFileResponse.HandleType setter enforces it.
		/// </summary>
		public enum HandleDefferedFileType
		{
			Ignore,
			StillImport,
			ImportAgain,
			AutoRename,
			Overwrite,
			AnchorExisting,
		}

		/// <summary>
		/// Straight one-to-one translation used by ImportFileResponse.DeferReason when Result is
		/// ErrorCreatingContent; a missing key would throw from the indexer, so new
		/// CreateContentError values need an entry here.
		/// </summary>
		private static readonly Dictionary<CreateContentError, DeferReason> DeferReasonByCreateContentError = new Dictionary
			<CreateContentError, DeferReason>
			{
				{ CreateContentError.FileNotExists, DeferReason.FileNotExists },
				{ CreateContentError.FileIsEmpty, DeferReason.FileIsEmpty },
				{ CreateContentError.FileNotReadable, DeferReason.FileNotReadable },
				{ CreateContentError.ErrorCreatingContent, DeferReason.ErrorCreatingContent },
				{ CreateContentError.InvalidName, DeferReason.InvalidName },
				{ CreateContentError.CannotCreateNonExistingName, DeferReason.CannotCreateNonExistingName },
				{ CreateContentError.NameExists, DeferReason.NameExists },
				{ CreateContentError.NameExistsAndIsCheckedOutByMyself, DeferReason.NameExistsAndIsCheckedOutByMyself },
				{ CreateContentError.NameExistsAndIsCheckedOutByOther, DeferReason.NameExistsAndIsCheckedOutByOther },
				{ CreateContentError.NameExistsAndIsInProgress, DeferReason.NameExistsAndIsInProgress },
				{ CreateContentError.NameExistsAndIsTrashed, DeferReason.NameExistsAndIsTrashed },
			};

		/// <summary>
		/// IoErrorAtUpload and ErrorUploadingFile both fold into ErrorAddingStreamToContent, so the
		/// user sees one reason for any failure of the upload or attach step.
		/// </summary>
		private static readonly Dictionary<SaveStreamError, DeferReason> DeferReasonBySaveStreamError = new Dictionary
			<SaveStreamError, DeferReason>
			{
				{ SaveStreamError.IoErrorAtUpload, DeferReason.ErrorAddingStreamToContent },
				{ SaveStreamError.ErrorUploadingFile, DeferReason.ErrorAddingStreamToContent },
				{ SaveStreamError.ErrorAddingStreamToContent, DeferReason.ErrorAddingStreamToContent },
				{ SaveStreamError.StreamExists, DeferReason.StreamExists },
				{ SaveStreamError.StreamExistsAndNotAnchoredToMagnet, DeferReason.StreamExistsAndNotAnchoredToMagnet },
			};

		/// <summary>
		/// Used when Result is ErrorOverwritingContent. The Overwriting prefix separates these
		/// reasons from the similarly named CreateContentError ones in the dialog.
		/// </summary>
		private static readonly Dictionary<OverwriteError, DeferReason> DeferReasonByOverwriteError = new Dictionary
			<OverwriteError, DeferReason>
			{
				{ OverwriteError.ContentDoesNotExist, DeferReason.OverwritingContentDoesNotExist },
				{ OverwriteError.ContentIsCurrentlyNotEditable, DeferReason.OverwritingContentIsCurrentlyNotEditable },
				{ OverwriteError.ErrorCheckingOutContent, DeferReason.ErrorCheckingOutContent },
				{ OverwriteError.ErrorOverwritingContent, DeferReason.ErrorOverwritingContent },
				{ OverwriteError.ContentIsCheckedOutByOther, DeferReason.OverwritingContentIsCheckedOutByOther },
				{ OverwriteError.ContentIsTrashed, DeferReason.OverwritingContentIsTrashed },
				{ OverwriteError.ContentIsInProgress, DeferReason.OverwritingContentIsInProgress },
				{ OverwriteError.VisualStampedContentNotEditable, DeferReason.VisualStampedContentNotEditable },
				{ OverwriteError.ErrorOverwritingContentInDesktopFolder, DeferReason.ErrorOverwritingContentInDesktopFolder },
			};

		#endregion

		#region ImportFiles-Methods

		/// <summary>
		/// Imports list of existing files in personal desktop
		/// </summary>
		/// <param name="overwritingName">could be null, is set only if list has one file</param>
		///<param name="magnetId">
		/// Id of the magnet to which the imported contents should be appended if they are added to the same group.
		/// Must be an empty GUID if the import goes to a different group or shouldn't be accompanied with
		/// exclusive membership of the new content to the given magnet.
		/// </param>
		public static void ImportFiles([CanBeNull] IList<string> files, Guid groupId,
									   Guid magnetId = default(Guid), bool cancelable = true,
									   string overwritingName = null, bool checkOut = false,
									   bool deleteIfIgnoredOrRenamed = false, bool deleteFiles = false)
		{
			// A null list is a no-op. No dialog is shown and no task is started.
			if (files == null) return;

			// ToArray fixes a separate null-free list. The background task and CurrentFileImport
			// therefore work on this snapshot, not on the caller's list.
			files = files.Where(ObjectTool.IsNotNull).ToArray();
			if (files.Count == 0) return;

			// A replacement name only makes sense for a single file. With several files every file
			// keeps its own name.
			if (files.Count > 1)
				overwritingName = null;

			string magnetName = null;
			// An unknown magnet is silently dropped (magnetId becomes empty), so the files are
			// still imported without attachment. For a known magnet the user is asked; No drops
			// the attachment and Cancel aborts before anything starts.
			if (magnetId.IsNotEmpty())
			{
				if (!Cache.Names.TryGetMagnetName(magnetId, out magnetName))
					magnetId = Guid.Empty;
				else
				{
					var result = TorviviaMessageBox.ShowFormated(
						"Question." + (files.Count == 1 ? "AttachContentToMagnet" : "AttachContentsToMagnet"),
						MessageBoxIcon.Question,
						cancelable ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo,
						MessageBoxDefaultButton.Button2, magnetName);

					switch (result)
					{
						case DialogResult.Cancel: return;
						case DialogResult.No: magnetId = Guid.Empty; break;
					}
				}
			}

			// The task signals this event right after registering its files in CurrentFileImport.
			// The caller waits for that, so FileGetsImportedCurrently already reports the files
			// once this method returns.
			var evt = new AutoResetEvent(false);

			Task.Factory.StartNew(arg =>
									  {
										  // The using block keeps the files marked as being
										  // imported for the whole import, including the dialogs
										  // for paused and deferred files, and unmarks them even
										  // if the import throws.
										  using (CurrentFileImport.Get(files))
										  {
											  ((AutoResetEvent)arg).Set();
											  ImportFiles(files, groupId, magnetId, cancelable, overwritingName, checkOut, deleteIfIgnoredOrRenamed, deleteFiles,
															  GetProgressSettings(cancelable, files.Count), magnetName);
										  }
									  }, evt);

			// If the task has not started within 5000 ms this only logs; the method returns anyway
			// and the import may still run later in the background.
			if (!evt.WaitOne(5000))
				new LogMessage("Möglicher Fehler beim Starten eines Dateiimports");

		}

		/// <summary>
		/// Overwrites the stream of an existing content with the given file
		/// </summary>
		public static void OverwriteContent(Guid groupId, Guid contentId, string filePath, bool lowPriority = false)
		{
			// A single-file overwrite run on the calling thread with its own progress dialog,
			// unlike ImportFiles, which starts a task.
			ImportFileResponse response;
			using (var progress = new ProgressDialog(GetProgressSettings(true, 1)))
			{
				progress.InitStep(null, filePath);
				// A Paused response with PausedReason.None is used only to carry the target
				// contentId as ExistingContentId, which Overwrite requires. The name comes from
				// the name cache, with the file name as fallback.
				response = Overwrite(groupId, Guid.Empty, false,
									 ImportFileResponse.Paused(groupId, filePath, Cache.Names.GetContentName(contentId, Path.GetFileName(filePath)),
															   PausedReason.None, contentId),
									 progress, lowPriority);
			}

			// Any failure goes to the deferred-file dialog. A Paused result has ExistingContentId
			// set, so its DeferReason is ErrorOverwritingContent, and the offered choices are
			// Overwrite, Ignore and AutoRename.
			if (response.Result != ImportFileResult.Successfully)
				HandleDefferedFileImports(groupId, true, null, false, false, false,
										  new ImportFilesResponse(Guid.Empty, null, response.WrapInList()).WrapInList(), lowPriority);
		}

		public static bool FileGetsImportedCurrently(string file)
		{
			// Null is never reported as being imported; CurrentFileImport.GetsImported would
			// dereference it to lower-case it.
			return file != null && CurrentFileImport.GetsImported(file);
		}

		///<param name="magnetId">
		/// Id of the magnet to which the imported contents should be appended if they are added to the same group.
		/// Must be an empty GUID if the import goes to a different group or shouldn't be accompanied with
		/// exclusive membership of the new content to the given magnet.
		/// </param>
		private static void ImportFiles(IList<string> files, Guid groupId, Guid magnetId, bool cancelable,
			string overwritingName, bool checkOut, bool deleteIfIgnoredOrRenamed, bool deleteFiles, ProgressSettings progressSettings, string magnetName)
		{
			// Once set, the remaining files are not sent to the server; each gets a placeholder
			// Paused response with reason None so that HandlePausedFileImport can retry them after
			// the user confirms.
			var paused = false;
			var allResponses = new List<ImportFileResponse>(files.Count);
			// Despite its name, this only tracks whether the batch has more than three files. It
			// is passed on as lowPriority to every server call of this import.
			var hasPausedImportFiles = files.Count > 3;

			using (var progress = new ProgressDialog(progressSettings))
			{
				ImportFileResponse importResponse;
				foreach (var filePath in files)
				{
					if (paused)
						importResponse = ImportFileResponse.Paused(groupId, filePath, filePath, PausedReason.None);
					else
					{
						importResponse = ImportFile(filePath, groupId, magnetId, progress, performProgress: true,
															overwritingName: overwritingName, checkOut: checkOut, 
															lowPriority: hasPausedImportFiles);

						// A cancel, whether by user, program exit or unexpected error, ends the
						// whole batch at once; the collected responses are discarded and nothing
						// is shown for them.
						if (importResponse.Result == ImportFileResult.Canceled)
						{
							new LogMessage("File import canceled with CancelReason " + HandleCanceledReason(importResponse));
							return;
						}

						if (importResponse.Result == ImportFileResult.Paused)
							paused = true; // continue to add Responses to allResponses
						else if (importResponse.Result == ImportFileResult.Successfully)
						{
							// Only fully successful files are deleted here; a success that could
							// not be attached to the magnet is still deleted, because its Result
							// is Successfully.
							if(deleteFiles) 
								FileTool.DeleteFile(filePath);
						}
					}
					allResponses.Add(importResponse);
					// Checked after every file, so closing the main window stops the batch between
					// files, not in the middle of an upload.
					if (!Program.MainForm.IsRunning)
					{
						new LogMessage("File import canceled due to program exit");
						return;
					}
				}

				// The user may cancel while the last file finishes; the check after the loop
				// catches that before any follow-up dialog is shown.
				if (progress.Canceled)
				{
					new LogMessage("File import canceled by user");
					return;
				}
			}

			// Removes only responses that succeeded and were anchored; unanchored successes stay
			// so the final warning can list them.
			allResponses.RemoveAll(ImportFileResponse.IsSuccessfully);

			if (allResponses.Count > 0)
			{
				// All files of this call share one magnet, so the responses go in as a single
				// ImportFilesResponse.
				var cancelReason = HandleFileImportResponses(groupId, cancelable, overwritingName, checkOut,
																deleteIfIgnoredOrRenamed, deleteFiles, paused,
																new List<ImportFilesResponse> { new ImportFilesResponse(magnetId, magnetName, allResponses) }, hasPausedImportFiles);

				if (cancelReason != CancelReason.None)
					new LogMessage("File import canceled with CancelReason " + cancelReason);
			}
		}

		///<summary>
		/// Imports an entire magnet tree under a given group.
		///</summary>
		/// <param name="magnetTreeNode">MagnetTreeNode with a valid link to its parent.</param>
		/// <param name="groupId">Id of the group where the structure should be added.</param>
		/// <returns>True iff importing aborted</returns>
		public static bool ImportStructure([NotNull] MagnetTreeNode magnetTreeNode, Guid groupId)
		{
			// Magnets without an id still have to be created. Their count decides whether the
			// progress dialog gets an extra first step for building the structure.
			var nrOfMagnetsToCreate = magnetTreeNode.CountNodesWithoutId();
			byte[] stepLengths;
			if (nrOfMagnetsToCreate > 0)
			{
				// step for each file and initial step for the magnets
				stepLengths = ArrayTool.GetPopulatedArray(magnetTreeNode.CountFiles() + 1, (byte)2);
				// One step of length 2 per file plus an initial step whose length is the magnet
				// count clamped by LimitToByte. For example, 4 magnets and 3 files give four
				// steps, the first of length 4 and the rest of length 2.
				stepLengths[0] = nrOfMagnetsToCreate.LimitToByte(); // after the initial step all steps are finished
			}
			else
				stepLengths = ArrayTool.GetPopulatedArray(magnetTreeNode.CountFiles(), (byte)2);

			var settings = GetProgressSettings(true, stepLengths);
			var paused = false;
			var responses = new List<ImportFilesResponse>();

			using (var progress = new ProgressDialog(settings))
			{
				if (nrOfMagnetsToCreate > 0)
				{
					progress.InitStep(ResourceStrings.Get("ProgressMessage.CreateStructure"), null);
					// Creates the missing magnets so that every node has a MagnetId before
					// ImportFiles attaches files to it.
					magnetTreeNode.BuildStructure(groupId, progress);
					if (progress.Canceled)
						return true;

					progress.PerformStep();
				}
				progress.StepTitle = ResourceStrings.Get("ProgressMessage.UploadFiles");

				// now that the magnets are created the files can be uploaded
				if (ImportFiles(magnetTreeNode, groupId, progress, responses, ref paused) != CancelReason.None)
					return true;
			}

			// RemoveSuccessfully strips anchored successes from each node and drops nodes left
			// empty, so only nodes with something left to handle remain.
			responses.RemoveAll(ImportFilesResponse.RemoveSuccessfully);
			if (responses.Count <= 0)
				return false;

			// Structure imports are always cancelable and low priority. They never rename, check
			// out or delete the source files.
			var reason = HandleFileImportResponses(groupId, cancelable: true, overwritingName: null,
												   checkOut: false, deleteIfIgnoredOrRenamed: false, deleteFiles: false,
												   paused: paused, responses: responses, lowPriority: true);

			if (reason == CancelReason.None)
				return false;

			new LogMessage("File import canceled with CancelReason " + reason);
			return true;
		}

		/// <summary>
		/// Imports the Files in a magnetTreeNode-structure and saves the responses in a list
		/// </summary>
		private static CancelReason ImportFiles([NotNull] MagnetTreeNode magnetTreeNode, Guid groupId, [CanBeNull] ProgressDialog progress, [NotNull] ICollection<ImportFilesResponse> responses, ref bool paused)
		{ 
			// Depth first: this node's files are imported before its child nodes. The shared ref
			// paused flag carries a pause from one node into every later node, so those files
			// become Paused placeholders too.
			var ownResponses = new List<ImportFileResponse>(magnetTreeNode.FilesPaths.Length);
			foreach (var filePath in magnetTreeNode.FilesPaths)
			{
				ImportFileResponse response;
				if (paused)
					response = ImportFileResponse.Paused(groupId, filePath, filePath, PausedReason.None);
				else
				{
					
					response = ImportFile(filePath, groupId, magnetTreeNode.MagnetId, progress, performProgress: true, checkOut: false, lowPriority: true);
					if (response.Result == ImportFileResult.Canceled)
						return response.CancelReason;

					if (response.Result == ImportFileResult.Paused)
						paused = true; // continue to add Responses to allResponses
				}
				ownResponses.Add(response);
				if (!Program.MainForm.IsRunning) return CancelReason.ProgramExit;
			}
			// Added even when the node has no files; empty entries are dropped later by
			// RemoveSuccessfully or IsEmpty.
			responses.Add(new ImportFilesResponse(magnetTreeNode.MagnetId, magnetTreeNode.Name, ownResponses));

			foreach (var childNode in magnetTreeNode.SubMagnetNodes)
			{
				CancelReason reason;
				if ((reason = ImportFiles(childNode, groupId, progress, responses, ref paused)) != CancelReason.None)
					return reason;
			}
			return CancelReason.None;
		}

		/// <summary>
		/// returns CancelReason.None unless import has been canceled
		/// </summary>
		private static CancelReason HandleFileImportResponses(Guid groupId, bool cancelable,
			[CanBeNull] string overwritingName, bool checkOut, bool deleteIfIgnoredOrRenamed, bool deleteFiles, bool paused,
			List<ImportFilesResponse> responses, bool lowPriority)
		{
			// With a pause the user first confirms the pause and the paused files are retried, and
			// the deferred dialog follows afterwards; without one, the deferred dialog is shown
			// directly.
			return paused
				? HandlePausedFileImport(groupId, cancelable, overwritingName, checkOut,
										 deleteIfIgnoredOrRenamed, deleteFiles, responses, lowPriority)
				: HandleDefferedFileImports(groupId, cancelable, overwritingName, 
											checkOut,  deleteIfIgnoredOrRenamed,
											deleteFiles, responses, lowPriority);
		}

		/// <summary>
		/// Should be called when a imported file is paused in result of ImportFile.
		/// sets all further responses to paused, that could follows IF the end of all importfiles is reached,
		/// so that all paused responses are only followed by paused responses
		/// </summary>
		/// <returns>CancelReason.None unless import has been canceled</returns>
		private static CancelReason HandlePausedFileImport(Guid groupId, bool cancelable, [CanBeNull] string overwritingName,
			bool checkOut, bool deleteIfIgnoredOrRenamed, bool deleteFiles,
			[NotNull] IEnumerable<ImportFilesResponse> responses, bool lowPriority)
		{
			// notAnchored and defferedResponses hold the same per-magnet ImportFilesResponse
			// objects, one as a list and one by magnet id. Anything added through the dictionary
			// is therefore also in the list handed to HandleDefferedFileImports at the end.
			var notAnchored = new List<ImportFilesResponse>();
			var defferedResponses = new Dictionary<Guid, ImportFilesResponse>(GuidComparer.Instance);
			var remainingResponses = new List<ImportFilesResponse>();

			try
			{
				// Iterate over responses:
				//  - Move successfully not anchored imports to modifiable list
				//  - Move deffered responses to list with deffered responses
				//  - Move other responses to list with remaining responses
				//  - Check responses for more than one response marked as paused
				ImportFileResponse pausedResponse = null;
				foreach (var filesResponse in responses)
				{
					var magnetId = filesResponse.MagnetId;
					var defResp = new ImportFilesResponse(magnetId, filesResponse.MagnetName, new List<ImportFileResponse>());
					ImportFilesResponse rempausedResp = null;
					notAnchored.Add(defResp);
					// If two entries share a magnet id, the dictionary keeps the later one, so
					// responses added during the retry go to that entry.
					defferedResponses[magnetId] = defResp;

					foreach (var importResponse in filesResponse.Responses)
					{
						if (importResponse.Result == ImportFileResult.Paused)
						{
							if (pausedResponse == null)
							{
								// The file that caused the pause carries the real reason; every
								// file after it was only marked Paused with None. A different
								// order means the batch was built wrongly, and the exception ends
								// up in HandleCanceledReason.
								if (importResponse.PausedReason == PausedReason.None)
									throw new InvalidOperationException("The first response with Result Paused must have a PausedReason other than None.");
								pausedResponse = importResponse;
								// If the paused file already has a content (the pause happened
								// while saving its stream), it is not imported again. It goes to
								// the deferred list, where its DeferReason is
								// ErrorAddingStreamToContent.
								if (importResponse.ContentId.IsNotEmpty())
								{
									defResp.Responses.Add(importResponse);
									continue;
								}
							}
							else if (importResponse.PausedReason != PausedReason.None)
								throw new InvalidOperationException("There may only be one response with PausedReason other than None.");

							// Paused files without content are collected per magnet, in their
							// original order, for re-import after the user confirms.
							if (rempausedResp == null)
								remainingResponses.Add(rempausedResp = new ImportFilesResponse(magnetId, filesResponse.MagnetName, new List<ImportFileResponse>()));
							rempausedResp.Responses.Add(importResponse);
							continue;
						}
						// Errors are kept for the deferred-file dialog.
						if (importResponse.Result != ImportFileResult.Successfully)
						{
							defResp.Responses.Add(importResponse);
							continue;
						}
						new TorviviaClientException("Cannot handle successfully response", true);
					}
				}
				// HandleFileImportResponses only comes here when a pause was reported, so a batch
				// without a paused response is an inconsistency.
				if (pausedResponse == null)
					throw new InvalidOperationException("There must be a response with Result Paused.");

				// Each round shows the pause message, then re-imports the remaining files in order
				// until one pauses again or all are done. A new pause starts another round with
				// its reason.
				do
				{
					var reason = HandlePausedReason(pausedResponse);
					if (reason != CancelReason.None)
						return reason;

					// next iteration is only necessary if import finished and more than one response is paused, otherwise break is necessary
					pausedResponse = null;
					// The progress dialog counts every file still waiting, including those of
					// magnets already emptied in earlier rounds; their count is then zero.
					using (var importProgress = new ProgressDialog(GetProgressSettings(cancelable, remainingResponses.Sum(imp => imp.Responses.Count))))
					{
						foreach (var filesResponses in remainingResponses)
						{
							// Always works on the head of the list. Successes and errors are
							// removed. A pause stops the loop, leaving the paused file at the head
							// so it is retried first next round, unless it already has content and
							// is moved to the deferred list.
							while (pausedResponse == null && filesResponses.Responses.Count > 0)
							{
								if (!Program.MainForm.IsRunning)
								{
									importProgress.Cancel();
									return CancelReason.ProgramExit;
								}

								var filePath = filesResponses.Responses[0].FilePath;
								var importResponse = ImportFile(filePath, groupId, filesResponses.MagnetId, importProgress,
																performProgress: true, overwritingName: overwritingName,
																checkOut: checkOut, lowPriority: lowPriority);

								switch (importResponse.Result)
								{
									case ImportFileResult.Successfully:
										if (deleteFiles)
											FileTool.DeleteFile(filePath);

										// Imported but not attached to the magnet. It goes to the
										// deferred set so the final warning of
										// HandleDefferedFileImports lists it.
										if (importResponse.NotAnchored)
											defferedResponses[filesResponses.MagnetId].Responses.Add(importResponse);
										filesResponses.Responses.RemoveAt(0);
										break;

									case ImportFileResult.ErrorCreatingContent:
									case ImportFileResult.ErrorSavingStream:
										defferedResponses[filesResponses.MagnetId].Responses.Add(importResponse);
										filesResponses.Responses.RemoveAt(0);
										break;

									case ImportFileResult.Paused:
										// A fresh pause from the server must carry a reason, since
										// it is shown to the user at the start of the next round.
										if (importResponse.PausedReason == PausedReason.None)
											throw new InvalidOperationException("Paused import without Reason");

										pausedResponse = importResponse;
										if (importResponse.ContentId.IsNotEmpty())
										{
											defferedResponses[filesResponses.MagnetId].Responses.Add(importResponse);
											filesResponses.Responses.RemoveAt(0);
										}
										break;

									case ImportFileResult.Canceled:
										return HandleCanceledReason(importResponse);

									default: throw new NotSupportedValueException<ImportFileResult>(importResponse.Result);
								}
							}
							// Stops walking later magnets as soon as one file paused, so the pause
							// is handled before any other file is tried.
							if (pausedResponse != null)
								break;
						}
					}
				} while (pausedResponse != null);
			}
			catch (Exception e)
			{
				// Any exception, including the consistency checks above and failures of dialogs or
				// service calls, ends the import as an unexpected error with the usual log entry
				// and message box.
				return HandleCanceledReason(ImportFileResponse.Canceled(e));
			}

			// Magnets with nothing deferred or unanchored are dropped; if none remain, there is no
			// follow-up dialog.
			notAnchored.RemoveAll(ImportFilesResponse.IsEmpty);
			return 
				notAnchored.Count > 0 ?
				HandleDefferedFileImports(groupId, cancelable, overwritingName, checkOut, deleteIfIgnoredOrRenamed, deleteFiles, notAnchored, lowPriority) :
				CancelReason.None;
		}

		/// <summary>
		/// Should be called when an imported file was canceled in the result of ImportFile.
		/// Handles any other Cancel-Reason except Import-PausedReason
		/// </summary>
		private static CancelReason HandleCanceledReason([NotNull] ImportFileResponse canceledImport)
		{
			// Turns a Canceled response into the reason returned to callers. UnexpectedError
			// always yields UnexpectedError, and any other reason that is not ByUser or
			// ProgramExit, such as None, is also reported as UnexpectedError.
			switch (canceledImport.CancelReason)
			{
				case CancelReason.UnexpectedError:
					// A thread abort is only logged. No message box is shown while the thread is
					// being torn down.
					if (canceledImport.UnexpectedException is ThreadAbortException)
					{
						new LogMessage("File import canceled by ThreadAbortException");
						return CancelReason.UnexpectedError;
					}
					TorviviaClientException.Log(canceledImport.UnexpectedException);
					TorviviaMessageBox.ShowError("ErrorMessage.CanceledFileImportDueToNotTreatableError", true);
					return CancelReason.UnexpectedError;
				case CancelReason.ByUser:
				case CancelReason.ProgramExit:
					return canceledImport.CancelReason;
				default:
					TorviviaClientException.Log(new NotSupportedValueException<CancelReason>(canceledImport.CancelReason));
					return CancelReason.UnexpectedError;
			}
		}

		/// <summary>
		/// Should be called when an imported file is paused in result of ImportFile.
		/// Displays a message to the user that informs him that the import process will be canceled because the desktop is paused
		/// </summary>
		/// <returns>CancelReason.None iff user has not canceled operation</returns>
		private static CancelReason HandlePausedReason([NotNull] ImportFileResponse pausedImport)
		{
			string message;
			// Maps each reason to a localized text. ReachedMaxDocuments and ReachedStorageLimit
			// put the file name into the text; None and unknown values fall to the default branch
			// and end the import as an unexpected error.
			switch (pausedImport.PausedReason)
			{
				case PausedReason.LicenseExpired:
					message = ResourceStrings.Get("LogonDialog.LicenseExpired");
					break;
				case PausedReason.ManipulatedData:
					message = ResourceStrings.Get("LogonDialog.ManipulatedData");
					break;
				case PausedReason.ReachedMaxDocuments:
					message = string.Format(ResourceStrings.Get("Error.ReachedMaxDocuments"), pausedImport.Name);
					break;
				case PausedReason.NotAuthorized:
					message = ResourceStrings.Get("ErrorMessage.NotAuthorized");
					break;
				case PausedReason.ReachedStorageLimit:
					message = string.Format(ResourceStrings.Get("Error.ReachedStorageLimit"), pausedImport.Name);
					break;
				case PausedReason.ReadonlyUserMaxEditOps:
					message = ResourceStrings.Get("Error.ReadonlyUserDocCountExceeded");
					break;
				default:
					return HandleCanceledReason(ImportFileResponse.Canceled(new NotSupportedValueException<PausedReason>(pausedImport.PausedReason)));
			}

			// OK lets the import continue with the next file, so the result is None; Cancel stops
			// it with ByUser.
			return TorviviaMessageBox.ShowFormated("ErrorMessage.CanceledFileImport", MessageBoxIcon.Warning,
												 MessageBoxButtons.OKCancel, message) == DialogResult.Cancel ?
					     CancelReason.ByUser : CancelReason.None;
		}

		/// <summary>
		/// Handles deffered FileImports
		/// </summary>
		/// <param name="deleteIfIgnoredOrRenamed">delete the file if the file import is ignored or renamed</param>
		/// <param name="overwritingName">assumes, that Dictionary includes only one entry with DeferReason "NameExists", ...</param>
		private static CancelReason HandleDefferedFileImports(Guid groupId, bool cancelable, [CanBeNull] string overwritingName,
			bool checkOut, bool deleteIfIgnoredOrRenamed, bool deleteFiles, [NotNull] List<ImportFilesResponse> responses, bool lowPriority)
		{
			// Successes that could not be attached are moved out of the lists before the dialog.
			// Their DeferReason would be NotAnchoredToMagnet, which the dialog rejects, and they
			// are collected for the closing warning. Entries without a magnet id are skipped.
			var notAnchored = new Dictionary<Guid, ImportFilesResponse>(GuidComparer.Instance);
			foreach (var response in responses)
				if (response.MagnetId.IsNotEmpty())
					notAnchored[response.MagnetId] = response.ExtractNotAnchored();

			// Each pass shows the dialog for all files still open and applies the user's choices.
			// Files that fail again stay in place, so the dialog comes back until every file
			// succeeds, is ignored, or the user cancels.
			while (true)
			{
				responses.RemoveAll(ImportFilesResponse.IsEmpty);
				if (responses.Count <= 0)
					break;

				// Dictionary containing DeferReasons that have HandleDefferedFileTypes that are not StillImport or AnchorExisting.
				// Only these must be processed by the user.
				Dictionary<DeferReason, List<ImportFileResponse>> reasonResponseLists; // has to be a dictionary for usings with DataSource
				try
				{
					// Groups every open response by its DeferReason. This can throw, for example
					// when a response in an unexpected state, such as Canceled, has no
					// DeferReason; that ends the import as an unexpected error.
					reasonResponseLists = responses.SelectMany(r => r.Responses).GroupToDictionary(r => r.DeferReason);
				}
				catch (Exception e)
				{
					return HandleCanceledReason(ImportFileResponse.Canceled(e));
				}

				// Only real error reasons may reach the dialog; an unanchored success or a
				// response without a reason here means the lists were not prepared as expected.
				if (reasonResponseLists.ContainsKey(DeferReason.NotAnchoredToMagnet) || reasonResponseLists.ContainsKey(DeferReason.None))
					return HandleCanceledReason(ImportFileResponse.Canceled(new InvalidOperationException("Not expected DeferReason")));

				// Made, shown and disposed on the UI thread, while the import's thread (which holds
				// nothing the UI thread waits for) waits for the answer: Mono's X11 driver and
				// libgdiplus share their state between every thread that shows a window.
				var dialogResult = (DialogResult)Program.MainForm.Invoke((Func<DialogResult>)(() =>
				{
					// The dialog receives one item per DeferReason, ordered by the enum value. The
					// user's choice is written back through IDefferedFile into each response's
					// HandleType, which the loop below reads.
					var inputControl = new HandleDefferedImportControl(reasonResponseLists
						.Select(pair => new DefferedImportItem(pair.Key, pair.Value.ConvertAll(r => (IDefferedFile)r)))
						.OrderBy(i => i.DeferReason).ToArray())
					                   	{Dock = DockStyle.Fill};
					// Without a cancel button the user can only confirm, so a non-cancelable
					// import never ends with ByUser here.
					using (var dialog = new InputDialog(inputControl)
					             	{
					             		DialogTitle = ResourceStrings.Get("HandleDefferedImportDialog.Title"),
					             		Description = ResourceStrings.Get("HandleDefferedImportDialog.Description"),
					             		DialogHelpText = ResourceStrings.Get("HandleDefferedImportDialog.HelpText"),
					             		CancelButtonVisible = cancelable,
					             	})
						return dialog.ShowDialog();
				}));

				if (dialogResult == DialogResult.Cancel)
					return CancelReason.ByUser;

				// One progress step per open response, whatever the choice; paused files that are
				// retried in place do not add extra steps.
				using (var progress = new ProgressDialog(GetProgressSettings(cancelable, responses.Sum(r => r.Responses.Count))))
				{
					foreach (var filesResponses in responses)
					{
						// i is only advanced when a response stays in the list. Removing a
						// response shifts the next one into slot i, and a paused response keeps i
						// so it is retried immediately.
						for (var i = 0; i < filesResponses.Responses.Count; )
						{
							var response = filesResponses.Responses[i];

							// response to modify
							ImportFileResponse importResponse = null;

							// unanchored files are not assigned to the import group, the job has to be done from scratch
							progress.InitStep(null, response.FilePath);
							// An empty ContentId means no content was created for this file, so
							// every choice except Ignore starts a fresh import.
							if (response.ContentId.IsEmpty())
							{
								switch (response.HandleType)
								{
									case HandleDefferedFileType.Ignore:
										// Ignoring leaves nothing on the server; the local file is
										// deleted only if the caller asked for it.
										if (deleteIfIgnoredOrRenamed)
											FileTool.DeleteFile(response.FilePath);
										break;

									// Asks the server to pick a free name. The source file is
									// deleted only when the server actually chose a different
									// name. EmptyFile lets an empty file through that was already
									// accepted when the name conflict was found.
									case HandleDefferedFileType.AutoRename:
										importResponse = ImportFile(response.FilePath, groupId, filesResponses.MagnetId, progress, performProgress: false,
																		overwritingName: overwritingName, checkOut: checkOut,
																		autoRename: true, importEmptyFile: response.EmptyFile, lowPriority: lowPriority);
										if (deleteIfIgnoredOrRenamed && importResponse.Result == ImportFileResult.Successfully && importResponse.Name != response.Name)
											FileTool.DeleteFile(response.FilePath);
										break;

									// Replaces the stream of the conflicting content named by
									// ExistingContentId instead of creating a new one.
									case HandleDefferedFileType.Overwrite:
										importResponse = Overwrite(groupId, filesResponses.MagnetId, checkOut, response, progress,
																	lowPriority);
										break;

									case HandleDefferedFileType.ImportAgain:
										importResponse = ImportFile(response.FilePath, groupId, filesResponses.MagnetId, progress, performProgress: false,
																		overwritingName: overwritingName, checkOut: checkOut,
																		importEmptyFile: response.EmptyFile, lowPriority: lowPriority);
										break;

									// The user accepted an empty file, so importEmptyFile is
									// forced on for this retry.
									case HandleDefferedFileType.StillImport:
										importResponse = ImportFile(response.FilePath, groupId, filesResponses.MagnetId, progress, performProgress: false,
																		overwritingName: overwritingName, checkOut: checkOut,
																		importEmptyFile: true, lowPriority: lowPriority);
										break;

									// AnchorExisting needs a duplicate content to attach, and that
									// only exists for responses that already have a content; here
									// it is an internal error that ends the import.
									case HandleDefferedFileType.AnchorExisting:
										importResponse =
											ImportFileResponse.Canceled(new InvalidOperationException("Not expected HandleType for not created content: " + response.HandleType));
										break;

									default:
										importResponse = ImportFileResponse.Canceled(new NotSupportedValueException<HandleDefferedFileType>(response.HandleType));
										break;
								}
							}
							else
							{
								// file content may be set instead of the content that should be created, because there is already existing content
								switch (response.HandleType)
								{
									// A content was already created for this file, so ignoring it
									// also deletes that content from the desktop on the server.
									case HandleDefferedFileType.Ignore:
										if (deleteIfIgnoredOrRenamed)
											FileTool.DeleteFile(response.FilePath);
										ServiceClient.TorviviaServiceClient.DeleteFromDesktop(new DeleteFromDesktopArg(response.ContentId));
										break;

									// Reuses the existing content: the file is read again,
									// uploaded and attached to the same ContentId, without
									// creating a new content.
									case HandleDefferedFileType.ImportAgain:
										Stream fileStream = null;
										Guid streamId;
										try
										{
											try
											{
												fileStream = FileTool.GetReadFileStream(response.FilePath);
											}
											catch (Exception e)
											{
												// If the file cannot be opened, the response goes
												// back as a create-content error, not found or not
												// readable. break leaves the switch, and the finally
												// block still disposes the stream.
												importResponse = ImportFileResponse.Deffered(groupId, response.FilePath, response.Name,
																				e is FileNotFoundException || e is DirectoryNotFoundException
																					? CreateContentError.FileNotExists
																					: CreateContentError.FileNotReadable,
																				response.NotAnchored);
												break;
											}

											importResponse = CompressAndUploadStream(groupId, fileStream, response.ContentId, response.FilePath, response.Name, out streamId, progress, response.NotAnchored);
										}
										finally
										{
											fileStream.TryDispose(); 
										}
										// A null result means the upload succeeded and streamId is
										// set, so attaching the stream is the next step.
										if (importResponse == null)
											importResponse = AddStreamToContent(groupId, response.FilePath, response.Name, response.ContentId, streamId, filesResponses.MagnetId,
																				response.NotAnchored, lowPriority);
										if (checkOut && importResponse.Result == ImportFileResult.Successfully)
											PersonalDesktop.AllContents.Refresh();
										break;

									case HandleDefferedFileType.AnchorExisting:
										// Attaches the duplicate found by AddStreamToContent to
										// the target magnet instead of keeping a second copy of
										// the same file.
										var resp = ServiceClient.TorviviaServiceClient.SetContentMagnetAttachment(new SetContentMagnetAttachmentArg
											                                                     	{
											                                                     		ContentIds = response.Duplicate.Id.WrapInArray(),
											                                                     		MagnetId = filesResponses.MagnetId
											                                                     	});

										// Reported as success with the duplicate's name and id. It
										// counts as unanchored if the call failed or the server
										// listed the duplicate among the ignored ids.
										importResponse = ImportFileResponse.Successfully(groupId, response.FilePath, response.Duplicate.Name, response.Duplicate.Id,
																							notAnchored: resp.Result != SetContentMagnetAttachmentResult.Successfully ||
																							             (resp.IgnoredContentIds.HasValues() &&
																							              !(Array.IndexOf(resp.IgnoredContentIds, response.Duplicate.Id) < 0)));
										break;

									case HandleDefferedFileType.StillImport:
									case HandleDefferedFileType.AutoRename:
									case HandleDefferedFileType.Overwrite:
										importResponse = ImportFileResponse.Canceled(new InvalidOperationException("Not expected HandleType for created content: " + response.HandleType));
										break;

									default:
										importResponse = ImportFileResponse.Canceled(new NotSupportedValueException<HandleDefferedFileType>(response.HandleType));
										break;
								}
							}

							// process import-response
							bool performProgress = false;
							// Only Ignore leaves importResponse null; that file is done and leaves
							// the list.
							if (importResponse == null)
								filesResponses.Responses.RemoveAt(i);
							else
								switch (importResponse.Result)
								{
									case ImportFileResult.Successfully:
										filesResponses.Responses.RemoveAt(i);
										if (deleteFiles)
											FileTool.DeleteFile(importResponse.FilePath);
										// Successful but unattached files are only collected for
										// the closing warning, not shown in the dialog again.
										if (importResponse.NotAnchored)
											notAnchored[filesResponses.MagnetId].Responses.Add(importResponse);
										break;

									case ImportFileResult.Canceled:
										return HandleCanceledReason(importResponse);

									// The paused response replaces the old one in slot i. The
									// pause message is shown at once; if the user continues, the
									// file is retried in the next iteration at the same index.
									case ImportFileResult.Paused:
										filesResponses.Responses[i] = importResponse;
										var pausedReason = HandlePausedReason(importResponse);
										if (pausedReason != CancelReason.None)
											return pausedReason;
										performProgress = true;
										// Picks how the paused file is retried. A new content from
										// an ordinary choice is imported again. Otherwise the old
										// choice is kept if it is still allowed for the new
										// DeferReason, or ImportAgain is used. The setter throws
										// if the chosen value is not allowed.
										importResponse.HandleType = response.HandleType != HandleDefferedFileType.AnchorExisting &&
																	response.HandleType != HandleDefferedFileType.Overwrite &&
																	importResponse.ContentId.IsNotEmpty()
																	// Content that was suspended while importing could be processed again.
																	? HandleDefferedFileType.ImportAgain
																	// Continue with processing of response that has matched AnchorExisting 
																	// (may be changed to ImportAgain if Content is suspended by user)
																	// and Content that has been checked already with AutocheckIn and resulted 
																	// in any other DeferReason
																	: Array.IndexOf(importResponse.HandleTypes, response.HandleType) >= 0
																		? response.HandleType
																		: HandleDefferedFileType.ImportAgain;
										break;

									case ImportFileResult.ErrorCreatingContent:
									case ImportFileResult.ErrorSavingStream:
									case ImportFileResult.ErrorOverwritingContent:
										// The new error replaces the old response and the loop
										// moves on. The file stays for the next dialog round, now
										// with its new DeferReason.
										filesResponses.Responses[i] = importResponse;
										i++;
										break;

									default:
										return HandleCanceledReason(ImportFileResponse.Canceled(new NotSupportedValueException<ImportFileResult>(importResponse.Result)));
								}

							// A paused file is retried in place, so its step is counted only when
							// it finally leaves the slot.
							if(!performProgress)
								progress.PerformStep();
						}
					}
				}

				// loop only necessary to retest if content set with MatchingType.AnchorExisting has been marked as ImportAgain
			} 

			// Lists all successes that could not be attached to their magnet in one warning once
			// every deferred file is settled.
			var notAnchoredCount = notAnchored.Values.Sum(r => r.Responses.Count);
			if (notAnchoredCount > 0)
			{
				// Operator precedence makes this (count + 1) << 8, about 256 characters per line;
				// for 3 entries the builder starts with 1024.
				var sb = new StringBuilder(notAnchoredCount + 1 << 8);
				sb.AppendLine(ResourceStrings.Get("Warning.NotAnchoredContents")).AppendLine();
				foreach (var response in notAnchored.Values)
					foreach (var notAnchoredContent in response.Responses)
						sb.Append(notAnchoredContent.Name).Append(' ').Append('(').Append(notAnchoredContent.FilePath).Append(')').Append(' ').Append('=')
							.Append('>').Append(' ').AppendLine(response.MagnetName);

				// The text is built from already translated parts and file names, so it is passed
				// with translateMessage off.
				TorviviaMessageBox.Show(sb.ToString(), MessageBoxIcon.Warning, MessageBoxButtons.OK,
										   MessageBoxDefaultButton.Button1, translateMessage: false);
			}

			return CancelReason.None;
		}

		#endregion

		#region ImportFile-Method and ImportFile-Subroutines

		/// <param name="magnetId">
		/// Id of the magnet to which the imported contents should be appended if they are added to the same group.
		/// Must be empty GUID if the import goes to a different group or shouldn't be accompanied with
		/// exclusive membership of the new content to the given magnet.
		/// </param>
		/// <returns>FileImportResponse that has to be processed.</returns>
		[NotNull]
		private static ImportFileResponse ImportFile([NotNull] string filePath, Guid groupId, Guid magnetId = default(Guid),
			ProgressDialog progress = null, bool performProgress = false,
			string overwritingName = null, bool checkOut = false, bool autoRename = false, bool importEmptyFile = false, bool lowPriority = false)
		{
			// Argument errors throw. Every other failure below becomes a Canceled response through
			// the catch.
			if (filePath == null)
				throw new ArgumentNullException("filePath");
			try
			{
				// Progress steps are only driven when the caller asks. Callers that step
				// themselves pass performProgress false and call PerformStep after processing the
				// result.
				if (progress != null)
					if (performProgress)
						progress.InitStep(null, filePath);

				FileStream fileStream = null;

				try
				{
					DateTime fileCreateDate, fileChangeDate;
					long fileLength;
					string name;
					// GetFile opens the file and validates name and length. A non-null result is
					// an error response, and fileStream may already be open then; the finally
					// block disposes it.
					ImportFileResponse fileResponse = GetFile(groupId, filePath, overwritingName, importEmptyFile, out fileStream, out name,
					                                          out fileCreateDate, out fileChangeDate, out fileLength);
					if (fileResponse != null)
						return fileResponse;

					// The content is created on the server before any data is sent. Later failures
					// therefore carry its ContentId, so a retry can upload into the same content
					// instead of creating it twice.
					fileResponse = CreateNewContent(filePath, name, groupId, fileCreateDate, fileChangeDate, fileLength, magnetId,
					                                checkOut, autoRename, SplitOption.None);

					if (fileResponse.Result != ImportFileResult.Successfully)
						return fileResponse;

					// The server may return a different name, for example after autoRename, and
					// that name is used from here on.
					name = fileResponse.Name;
					var contentId = fileResponse.ContentId;
					var notAnchored = fileResponse.NotAnchored;

					Guid streamId;
					// Compresses and uploads the file; null means success, and streamId then names
					// the uploaded stream for the attach call.
					fileResponse = CompressAndUploadStream(groupId, fileStream, contentId, filePath, name, out streamId, progress, notAnchored);
					if (fileResponse != null)
						return fileResponse;

					fileResponse = AddStreamToContent(groupId, filePath, name, contentId, streamId, magnetId, notAnchored, lowPriority);

					// A checked-out import changes the local desktop, so the local content list is
					// refreshed.
					if (checkOut && fileResponse.Result == ImportFileResult.Successfully)
						PersonalDesktop.AllContents.Refresh();

					return fileResponse;
				}
				finally
				{
					// Runs on every path, including early returns, so the file handle is always
					// released and the step is counted even on failure.
					fileStream.TryDispose();
					if (progress != null)
						if (performProgress)
							progress.PerformStep();
				}
			}
			catch (Exception exception)
			{
				// Any exception, such as a communication fault from a service call, ends this file
				// as Canceled with UnexpectedError. The batch loops then stop the whole import.
				return ImportFileResponse.Canceled(exception);
			}
		}

		[NotNull]
		private static ImportFileResponse Overwrite(Guid groupId, Guid magnetId, bool checkOut, [NotNull] ImportFileResponse response,
													[CanBeNull] ProgressDialog progress, bool lowPriority)
		{
			// Overwrite needs the target content; only responses that record it, such as name
			// conflicts, overwrite errors and pauses from Overwrite, can take this path.
			if (response.ExistingContentId.IsEmpty())
				return
					ImportFileResponse.Canceled(
						new InvalidOperationException("HandleType Overwrite is not allowed for response without ExistingContentId."));

			// Checks the target before touching it. Checked out by another user, trashed or not
			// Ready each yields a specific overwrite error, and NotAuthorized pauses the import.
			var editableResp = ServiceClient.TorviviaServiceClient.GetEditableContentState(new GetEditableContentStateArg(response.ExistingContentId));
			var state = editableResp.Result;
			switch (state)
			{
				case GetEditableContentStateResult.Successfully:
					// HasNonEmptyValueExcept excludes the current user, so a content checked out
					// by the current user goes on to the copy step below.
					if (editableResp.CheckedOutById.HasNonEmptyValueExcept(LogonDialog.AuthenticatedUserId))
						return
							ImportFileResponse.Deffered(groupId, response.FilePath, response.Name, OverwriteError.ContentIsCheckedOutByOther,
							                            response.ExistingContentId);
					if (editableResp.VisibilityStatus == VisibilityStatus.Trashed)
						return
							ImportFileResponse.Deffered(groupId, response.FilePath, response.Name, OverwriteError.ContentIsTrashed,
							                            response.ExistingContentId);
					if (editableResp.State != ContentState.Ready) 
						return
							ImportFileResponse.Deffered(groupId, response.FilePath, response.Name, OverwriteError.ContentIsInProgress,
							                            response.ExistingContentId);
					break;
				case GetEditableContentStateResult.ContentDoesNotExist:
					return
						ImportFileResponse.Deffered(groupId, response.FilePath, response.Name, OverwriteError.ContentDoesNotExist,
						                            response.ExistingContentId);
				case GetEditableContentStateResult.ErrorGettingEditableContentState:
					return
						ImportFileResponse.Deffered(groupId, response.FilePath, response.Name, OverwriteError.ErrorOverwritingContent,
						                            response.ExistingContentId);
				case GetEditableContentStateResult.NotAuthorized:
					return ImportFileResponse.Paused(groupId, response.FilePath, response.Name, PausedReason.NotAuthorized, response.ExistingContentId);
				default:
					return ImportFileResponse.Canceled(new NotSupportedValueException<GetEditableContentStateResult>(editableResp.Result));
			}

			// After the check above, a non-empty CheckedOutById here means the current user holds
			// the checkout. The local copy in the group's folder is then replaced as well, under
			// the server's NewName if it has one.
			if (editableResp.CheckedOutById.IsNotEmpty())
			{
				// Content is already checked out for me with a different name as it exists on the Import-Drive 
				var localContentGroup = PersonalDesktop.AllContents.GetGroup(groupId);
				if (localContentGroup != null)
				{
					string overwritingPath;
					try
					{
						// Path.Combine throws on invalid characters; that case only skips the
						// local copy.
						overwritingPath = Path.Combine(localContentGroup.FolderPath, editableResp.NewName ?? response.Name);
					}
					catch
					{
						overwritingPath = null;
					}
					// The comparison is exact, so only the same spelling of the path counts as the
					// same file and skips the copy.
					if (overwritingPath != null && !String.Equals(overwritingPath, response.FilePath))
					{
						// overwrite File too if possible
						try
						{
							// Overwrites the local desktop file with the imported file. If the
							// copy fails, the content is reported as not overwritten before
							// anything is uploaded.
							File.Copy(response.FilePath, overwritingPath, true);
						}
						catch
						{
							return ImportFileResponse.Deffered(groupId, response.FilePath, response.Name, OverwriteError.ErrorOverwritingContentInDesktopFolder, response.ExistingContentId);
						}
					}
				}
			}
			else if (checkOut)
			{
				// Checks out the target only when the caller asked to and nobody holds it yet.
				// Partial success counts as failure, and the read-only user's limit pauses the
				// import.
				var checkOutResult = ServiceClient.TorviviaServiceClient.CheckOutContents(new CheckOutContentsArg(new[] {response.ExistingContentId})).Result;
				switch (checkOutResult)
				{
					case CheckOutContentsResult.Successfully:
					case CheckOutContentsResult.NotNecessary:
						break;
					case CheckOutContentsResult.PartiallySuccessfull:
					case CheckOutContentsResult.ErrorCheckingOutContents:
						return
							ImportFileResponse.Deffered(groupId, response.FilePath, response.Name,
							                            OverwriteError.ErrorCheckingOutContent, response.ExistingContentId);
					case CheckOutContentsResult.ReadonlyUserDocCountExceeded:
						return ImportFileResponse.Paused(groupId, response.FilePath, response.Name, PausedReason.ReadonlyUserMaxEditOps, response.ExistingContentId);
					default:
						return
							ImportFileResponse.Canceled(new NotSupportedValueException<CheckOutContentsResult>(checkOutResult));
				}
			}

			var notAnchored = false;
			// Attaches the overwritten content to the magnet before uploading. A failed or ignored
			// attach only marks the result as not anchored and does not stop the overwrite.
			if (magnetId.IsNotEmpty())
			{
				var resp = ServiceClient.TorviviaServiceClient.SetContentMagnetAttachment(new SetContentMagnetAttachmentArg
					                                                     	{
					                                                     		ContentIds = response.ExistingContentId.WrapInArray(),
					                                                     		MagnetId = magnetId
					                                                     	});

				if (resp.Result != SetContentMagnetAttachmentResult.Successfully ||
				     (resp.IgnoredContentIds.HasValues() && Array.IndexOf(resp.IgnoredContentIds, response.ExistingContentId) >= 0))
					notAnchored = true;
			}

			Guid fileStreamId;
			DateTime fileCreateDate, fileChangeDate;
			long fileLength;
			FileStream fileStream = null;
			try
			{
				string name;
				// Passes the response's name as overwritingName and allows empty files, since the
				// user chose to overwrite. The validated name out parameter is not used further.
				var fileResult = GetFile(groupId, response.FilePath, response.Name, true, out fileStream, out name,
										out fileCreateDate, out fileChangeDate, out fileLength);
				if (fileResult != null)
					return fileResult;

				// Uploads into the existing content's id; the finally block releases the file
				// handle before the server call that swaps in the stream.
				fileResult = CompressAndUploadStream(groupId, fileStream, response.ExistingContentId, response.FilePath, response.Name, out fileStreamId, progress, notAnchored);
				if (fileResult != null)
					return fileResult;
			}
			finally
			{
				fileStream.TryDispose();
			}

			// Replaces the content's stream with the uploaded one and records the file's dates,
			// length and path, as CreateNewContent does for new contents.
			var updateResult = ServiceClient.TorviviaServiceClient.UpdateContentStream(new UpdateContentStreamArg
																		{
																			ContentId = response.ExistingContentId,
																			FileChangeDate = fileChangeDate,
																			FileCreateDate = fileCreateDate,
																			FileImportPath = response.FilePath,
																			FileLength = fileLength,
																			LowPriority = lowPriority,
																			UploadedStreamId = fileStreamId
																		});
			// Storage limit and missing authorization pause the import; the other errors become
			// overwrite errors the user can retry with Overwrite.
			switch (updateResult.Result)
			{
				case UpdateContentStreamResult.Successfully:
					return ImportFileResponse.Successfully(groupId, response.FilePath, response.Name, response.ExistingContentId, notAnchored);
				case UpdateContentStreamResult.VisualStampedContentNotEditable:
					return
						ImportFileResponse.Deffered(groupId, response.FilePath, response.Name,
						                            OverwriteError.VisualStampedContentNotEditable, response.ExistingContentId);
				case UpdateContentStreamResult.ContentIsCurrentlyNotEditable:
					return
						ImportFileResponse.Deffered(groupId, response.FilePath, response.Name,
						                            OverwriteError.ContentIsCurrentlyNotEditable, response.ExistingContentId);
				case UpdateContentStreamResult.ErrorUpdatingContentStream:
					return
						ImportFileResponse.Deffered(groupId, response.FilePath, response.Name, OverwriteError.ErrorOverwritingContent,
						                            response.ExistingContentId);
				case UpdateContentStreamResult.NotAuthorized:
					return ImportFileResponse.Paused(groupId, response.FilePath, response.Name, PausedReason.NotAuthorized, response.ExistingContentId);
				case UpdateContentStreamResult.ReachedStorageLimit:
					return ImportFileResponse.Paused(groupId, response.FilePath, response.Name, PausedReason.ReachedStorageLimit, response.ExistingContentId);
				default:
					return ImportFileResponse.Canceled(new NotSupportedValueException<UpdateContentStreamResult>(updateResult.Result));
			}
		}

		/// <returns>
		/// Null iff file successfully got compressed and uploaded,
		/// otherwise ImportFileResponse which holds the cause in a property.
		/// </returns>
		[CanBeNull]
		private static ImportFileResponse CompressAndUploadStream(Guid groupId, [NotNull] Stream fileStream, Guid contentId,
			[NotNull] string filePath, [NotNull] string name, out Guid streamId,  [CanBeNull] ProgressDialog progress, bool notAnchored)
		{
			// Set before anything else because an out parameter must be assigned on every return
			// path; it stays empty on every failure.
			streamId = Guid.Empty;

			// The stream-level overload knows nothing of files or names; this wrapper adds them to
			// build the ImportFileResponse.
			UploadStreamResponse response = CompressAndUploadStream(fileStream, contentId, progress);
			switch (response.Result)
			{
				case UploadStreamResult.Successfully:
					streamId = response.StreamId;
					return null;
				case UploadStreamResult.Canceled:
					// Keeps the exception for unexpected errors so HandleCanceledReason can log
					// it; a plain cancel, such as the user's, only keeps the reason.
					return response.CancelReason == CancelReason.UnexpectedError ?
						ImportFileResponse.Canceled(response.UnexpectedException) :
						ImportFileResponse.Canceled(response.CancelReason);
				case UploadStreamResult.Paused:
					// A pause during upload is tied to this content, so its later DeferReason is
					// ErrorAddingStreamToContent and a retry reuses the content.
					return ImportFileResponse.Paused(groupId, filePath, name, contentId, SaveStreamError.ErrorUploadingFile, response.PausedReason, notAnchored);
				case UploadStreamResult.ErrorUploadingFile:
					return ImportFileResponse.Deffered(groupId, filePath, name, contentId, SaveStreamError.ErrorUploadingFile, notAnchored);
				case UploadStreamResult.IoError:
					return ImportFileResponse.Deffered(groupId, filePath, name, contentId, SaveStreamError.IoErrorAtUpload, notAnchored);
				default:
					return ImportFileResponse.Canceled(new NotSupportedValueException<UploadStreamResult>(response.Result));
			}
		}

		/// <returns>UploadStreamResponse can only have result UploadStreamResult.Successfully if <see cref="UploadStreamResponse.StreamId"/> is not empty.</returns>
		public sealed class UploadStreamResponse
		{
			public readonly UploadStreamResult Result;
			public readonly Guid StreamId;
			public readonly Exception UnexpectedException;
			public readonly CancelReason CancelReason;
			public readonly PausedReason PausedReason;

			/// <summary>
			/// Result stays at its default, Successfully, so this constructor is the only way to
			/// report success.
			/// </summary>
			public UploadStreamResponse(Guid streamId)
			{
				StreamId = streamId;
			}

			/// <returns>Only used if method that throwed exception is not expected to do that.</returns>
			public UploadStreamResponse([NotNull] Exception exception)
			{
				Result = UploadStreamResult.Canceled;
				CancelReason = CancelReason.UnexpectedError;
				UnexpectedException = exception;
			}

			/// <returns>Result must not be UploadStreamResult.Successfully or UploadStreamResult.Canceled.</returns>
			public UploadStreamResponse(UploadStreamResult result)
			{
				Result = result;
			}

			public UploadStreamResponse(PausedReason pausedReason)
			{
				Result = UploadStreamResult.Paused;
				PausedReason = pausedReason;
			}

			public UploadStreamResponse(CancelReason cancelReason)
			{
				Result = UploadStreamResult.Canceled;
				CancelReason = cancelReason;
			}
		}

		/// <returns>StreamId != Guid.Empty iff successfully, otherwise error of result will be sended</returns>
		[NotNull]
		public static UploadStreamResponse CompressAndUploadStream([NotNull] Stream input, Guid contentId,
			[CanBeNull] ProgressDialog progress = null)
		{
			if (input == null)
				throw new ArgumentNullException("input");
			try
			{
				FileStream tempFileStream = null;
				try
				{
					byte[] hash = null;
					long compressedStreamLen;
					try
					{
						// The hash is computed only for seekable input, and the position is
						// restored so compression reads the same bytes. For non-seekable input the
						// hash stays null and none is sent.
						if (input.CanSeek)
						{
							long position = input.Position;
							hash = HashComputer<SHA1Managed>.ComputeHash(input);
							input.Position = position;
						}

						// The whole file is compressed into a temporary file first, so its final
						// length is known before the upload decides between one call and several
						// parts.
						tempFileStream = FileTool.GetTempFileStream();
						StreamTool.Compress(input, tempFileStream, true, 131072);
						compressedStreamLen = tempFileStream.Length;
					} 
					catch
					{
						return new UploadStreamResponse(UploadStreamResult.IoError);
					}
					// Passes the temp file on as it is, without repositioning it; the
					// negative-length branch is a guard only.
					return compressedStreamLen >= 0
					       	? UploadStream(tempFileStream, compressedStreamLen, contentId, hash, progress)
					       	: new UploadStreamResponse(UploadStreamResult.IoError);
				}
				finally
				{
					// The temporary file is released on every path.
					tempFileStream.TryDispose();
				}
			}
			catch (Exception e)
			{
				// e.g. file cannot be read
				return new UploadStreamResponse(e);
			}
		}

		/// <summary>
		/// Size in bytes of each part sent to SaveStream: 262144 bytes, 256 KiB. It is also the
		/// cutoff for a single-call upload.
		/// </summary>
		private const int UploadPartLength = 262144;

		/// <param name="stream">A stream with the desired position. The stream is not closed through this method.</param>
		/// <returns>UploadStreamResponse.Result == UploadStreamResult.Successfully iff successful.</returns>
		[NotNull]
		private static UploadStreamResponse UploadStream([NotNull] Stream stream, long streamLen, Guid contentId, [CanBeNull] byte[] hash, [CanBeNull] ProgressDialog progress)
		{
			bool canSingleCall;
			int maxBufferLen;
			// Small streams go in one call with a buffer of exactly their length; larger ones are
			// sent in parts of UploadPartLength.
			if(streamLen <= UploadPartLength)
			{
				canSingleCall = true;
				maxBufferLen = (int)streamLen;
			}
			else
			{
				canSingleCall = false;
				maxBufferLen = UploadPartLength;
			}

			if (progress != null)
			{
				if (progress.Canceled)
					return new UploadStreamResponse(CancelReason.ByUser);
				// Sets the sub-progress to the expected part count. For 600000 bytes that is
				// 600000 / 262144 + 1 = 3 parts; a single call counts as one.
				progress.InitStep(null, null, canSingleCall ? 1 : (streamLen / UploadPartLength + 1).LimitToInt());
			}

			byte[] buffer;
			try
			{
				// Allocation failure, for example out of memory for a large single buffer, is
				// reported as an IO error, not as a crash.
				buffer = new byte[maxBufferLen];
			}
			catch
			{
				return new UploadStreamResponse(UploadStreamResult.IoError);
			}

			// A single call is final at once; in part mode the read below decides when the last
			// part has been read.
			bool finish = canSingleCall;
			// Starts at -1 so the pre-increment in the request numbers the first part 0.
			long partNo = -1;
			var attachGuid = Guid.Empty;

			do
			{
				try
				{
					// ReadAndTrimBuffer may replace the buffer, which is why it is passed by ref,
					// and reports whether the stream is exhausted. In single-call mode a short
					// read means the stream was not at the expected position or length.
					if (!canSingleCall)
						finish = stream.ReadAndTrimBuffer(ref buffer);
					else if (stream.Read(buffer, 0, maxBufferLen) != maxBufferLen)
						return new UploadStreamResponse(UploadStreamResult.IoError);
				}
				catch
				{
					return new UploadStreamResponse(UploadStreamResult.IoError);
				}

				// The first call sends an empty StreamId; the server's returned id is sent with
				// every later part so all parts join one stream. The hash only goes with the final
				// part.
				var response = ServiceClient.TorviviaServiceClient.SaveStream(new SaveStreamArg
				                                                             	{
				                                                             		ContentId = contentId,
				                                                             		StreamId = attachGuid,
				                                                             		Buffer = buffer,
				                                                             		Finish = finish,
				                                                             		PartNo = ++partNo,
				                                                             		Hash = finish ? hash : null
				                                                             	});

				// License and authorization problems pause the import, so the user is asked
				// instead of seeing the file fail. Invalid arguments and save errors become a
				// retryable upload error.
				switch (response.Result)
				{
					case Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult.Successfully:
						attachGuid = response.StreamId;
						break;
					case Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult.LicenseExpired:
						return new UploadStreamResponse(PausedReason.LicenseExpired);
					case Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult.LicenseManipulatedData:
						return new UploadStreamResponse(PausedReason.ManipulatedData);
					case Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult.NotAuthorized:
						return new UploadStreamResponse(PausedReason.NotAuthorized);
					case Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult.ReadonlyUserMaxEditOps:
						return new UploadStreamResponse(PausedReason.ReadonlyUserMaxEditOps);
					case Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult.InvalidArgument:
					case Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult.ErrorSavingStream:
						return new UploadStreamResponse(UploadStreamResult.ErrorUploadingFile);
					default:
						return new UploadStreamResponse(new NotSupportedValueException<Torvivia.WindowsClient.TorviviaServiceReference.SaveStreamResult>(response.Result));
				}

				// Cancel is checked after every part, so the user can stop a large upload between
				// parts. The upload is then left unfinished.
				if (progress != null)
					if (progress.Canceled)
						return new UploadStreamResponse(CancelReason.ByUser);
					else
						progress.PerformSubStep();
			} while (canSingleCall == false && finish == false);

			// attachGuid holds the id from the last successful SaveStream call, which names the
			// finished stream.
			return new UploadStreamResponse(attachGuid);
		}

		/// <summary>
		/// Successfully is 0 so that an UploadStreamResponse built with only a stream id reports
		/// success by default.
		/// </summary>
		public enum UploadStreamResult
		{
			Successfully = 0,
			Canceled = 1,
			Paused = 2,
			IoError = 3,
			ErrorUploadingFile = 4,
		}

		/// <returns>Null iff no error occurred, otherwise a ImportFileResponse containing the error cause and the file that caused it.</returns>
		[CanBeNull]
		private static ImportFileResponse GetFile(Guid groupId, [NotNull] string filePath, [CanBeNull] string overwritingName,
			bool importEmptyFile, out FileStream fileStream, out string name, out DateTime fileCreateDate, out DateTime fileChangeDate, out long fileLength)
		{
			// Out parameters get neutral defaults first so every early return leaves them
			// assigned; callers must check the returned response before using them.
			fileStream = null;
			name = null;
			fileCreateDate = DateTime.MinValue;
			fileChangeDate = DateTime.MinValue;
			fileLength = 0;

			try
			{
				// The stream is opened first. If a later check fails, the open stream is still
				// handed out and the caller's finally block closes it. A missing file or folder
				// gives FileNotExists; any other exception, such as denied access, gives
				// FileNotReadable.
				fileStream = FileTool.GetReadFileStream(filePath);
				var infos = new FileInfo(filePath);
				fileCreateDate = infos.CreationTime;
				fileChangeDate = infos.LastWriteTime;

				// A replacement name from the caller wins over the file's own name.
				var fileName = overwritingName ?? infos.Name; // default: name of the imported file
				name = fileName.ToValidFilename(252);
				// An unusable name is reported with the unconverted name so the user can see what
				// was rejected.
				if (name == null)
					return ImportFileResponse.Deffered(groupId, filePath, fileName, CreateContentError.InvalidName);

				fileLength = fileStream.Length;
				if (fileLength < 0)
					throw new Exception();
				// Empty files are held back unless the caller or the user allowed them; that
				// choice returns as StillImport.
				if (!importEmptyFile && fileLength == 0)
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.FileIsEmpty);
			}
			catch (Exception e)
			{
				// error that could occur: FileNotFound, UnauthorizedAccess, error in computing length
				return ImportFileResponse.Deffered(groupId, filePath, name ?? overwritingName ?? filePath,
					e is FileNotFoundException || e is DirectoryNotFoundException ? CreateContentError.FileNotExists : CreateContentError.FileNotReadable);
			}

			return null;
		}

		/// <returns>
		/// If creation of Content succeeds the substitute Name and ContentId could be set.
		/// The substitute Name is set if overwritingName or the filename is not a valid name or the file should be auto-renamed.
		/// The substitute ContentId is set iff magnetId is not empty and the content has successfully been added to the magnet.
		/// </returns>
		[NotNull]
		private static ImportFileResponse CreateNewContent([NotNull] string filePath, [NotNull] string name, Guid groupId, DateTime fileCreateDate, DateTime fileChangeDate, long fileLength,
			Guid magnetId = default(Guid), bool checkOut = false, bool autoRename = false, SplitOption split = SplitOption.None)
		{
			// The server creates the content with its metadata but without data; the stream is
			// uploaded and attached later. With autoRename the server makes up a free name instead
			// of failing on a conflict.
			var createResult = ServiceClient.TorviviaServiceClient.CreateNewContent(new CreateNewContentArg
			                                                                      	{
			                                                                      		FileChangeDate = fileChangeDate,
			                                                                      		FileCreateDate = fileCreateDate,
			                                                                      		FileImportPath = filePath,
			                                                                      		FileLength = fileLength,
			                                                                      		GroupId = groupId,
			                                                                      		Name = name,
			                                                                      		MagnetId = magnetId,
			                                                                      		CheckOut = checkOut,
			                                                                      		GenerateNonExistingNameIfNameExists = autoRename,
			                                                                      		Split = split
			                                                                      	});

			switch (createResult.Result)
			{
				// Counts as not anchored only when a magnet was requested but the server did not
				// attach the content.
				case CreateNewContentResult.Successfully:
					return ImportFileResponse.Successfully(groupId, filePath, createResult.Name, createResult.ContentId,
						magnetId.IsNotEmpty() && !createResult.AttachedToMagnet);
				case CreateNewContentResult.MissingName:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.InvalidName);
				case CreateNewContentResult.CannotCreateNonExistingName:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.CannotCreateNonExistingName);
				case CreateNewContentResult.ErrorCreatingContent:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.ErrorCreatingContent);
				case CreateNewContentResult.NameExists:
					// Name conflicts keep the conflicting content's id as ExistingContentId for a
					// later Overwrite, and note whether the file is empty so a retry can still
					// import it.
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.NameExists, createResult.ContentId,
					                                   fileLength == 0);
				case CreateNewContentResult.NameExistsAndIsTrashed:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.NameExistsAndIsTrashed, createResult.ContentId,
					                                   fileLength == 0);
				case CreateNewContentResult.NameExistsAndIsInProgress:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.NameExistsAndIsInProgress, createResult.ContentId,
					                                   fileLength == 0);
				case CreateNewContentResult.NameExistsAndIsCheckedOutByOther:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.NameExistsAndIsCheckedOutByOther, createResult.ContentId,
					                                   fileLength == 0);
				case CreateNewContentResult.NameExistsAndIsCheckedOutByMyself:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.NameExistsAndIsCheckedOutByMyself,
					                                   createResult.ContentId, fileLength == 0);
				// License, authorization and quota problems pause the whole import instead of
				// failing just this file.
				case CreateNewContentResult.LicenseExpired:
					return ImportFileResponse.Paused(groupId, filePath, name, PausedReason.LicenseExpired);
				case CreateNewContentResult.ManipulatedData:
					return ImportFileResponse.Paused(groupId, filePath, name, PausedReason.ManipulatedData);
				case CreateNewContentResult.NotAuthorized:
					return ImportFileResponse.Paused(groupId, filePath, name, PausedReason.NotAuthorized);
				case CreateNewContentResult.ReachedMaxDocuments:
					return ImportFileResponse.Paused(groupId, filePath, name, PausedReason.ReachedMaxDocuments);
				case CreateNewContentResult.ReadonlyUserDocCountExceeded:
					return ImportFileResponse.Paused(groupId, filePath, name, PausedReason.ReadonlyUserMaxEditOps);
				default:
					return ImportFileResponse.Canceled(new NotSupportedValueException<CreateNewContentResult>(createResult.Result));
			}
		}


		/// <returns>Content successfully added to server's desktop</returns>
		/// <exception cref="ArgumentException"/>
		/// <exception cref="FaultException{TorviviaFaultMessage}"/>
		/// <exception cref="CommunicationException"/>
		/// <exception cref="TypeInitializationException"/>
		[NotNull]
		private static ImportFileResponse AddStreamToContent(Guid groupId, [NotNull] string filePath, [NotNull] string name, Guid contentId,
			Guid streamId, Guid magnetId, bool notAnchored, bool lowPriority)
		{
			// Attaches the uploaded stream to the content created before. LowPriority is passed on
			// from the batch.
			AddStreamToContentResponse addStreamResult =
				ServiceClient.TorviviaServiceClient.AddStreamToContent(new AddStreamToContentArg
				                                                      	{
				                                                      		ContentId = contentId,
				                                                      		UploadedStreamId = streamId,
																			LowPriority = lowPriority
				                                                      	});
			switch (addStreamResult.Result)
			{
				case AddStreamToContentResult.Successfully:
					return ImportFileResponse.Successfully(groupId, filePath, name, contentId, notAnchored);
				// The content disappeared between creation and attach. This is reported as a
				// create error without a content id, so a retry creates it from scratch.
				case AddStreamToContentResult.ContentDoesNotExist:
					return ImportFileResponse.Deffered(groupId, filePath, name, CreateContentError.ErrorCreatingContent);
				// The same file already exists in the group as another content. When a magnet is
				// given, the user is offered to attach that content to it; otherwise the only
				// choice is to ignore the file.
				case AddStreamToContentResult.ContentWithSameFileExistsInGroup:
					return ImportFileResponse.Deffered(groupId, filePath, name, contentId,
						new DuplicateInfo(addStreamResult.IdOfDuplicate, addStreamResult.NameOfDuplicate), magnetId.IsNotEmpty());
				case AddStreamToContentResult.ErrorAddingStreamToContent:
					return ImportFileResponse.Deffered(groupId, filePath, name, contentId, SaveStreamError.ErrorAddingStreamToContent, notAnchored);
				case AddStreamToContentResult.ReachedStorageLimit:
					// Pauses keep the content id and SaveStreamError so the retry after the pause
					// does not create the content again.
					return ImportFileResponse.Paused(groupId, filePath, name, contentId, SaveStreamError.ErrorAddingStreamToContent, PausedReason.ReachedStorageLimit, notAnchored);
				case AddStreamToContentResult.ReadonlyUserDocCountExceeded:
					return ImportFileResponse.Paused(groupId, filePath, name, contentId, SaveStreamError.ErrorAddingStreamToContent, PausedReason.ReadonlyUserMaxEditOps, notAnchored);
				default:
					return ImportFileResponse.Canceled(new NotSupportedValueException<AddStreamToContentResult>(addStreamResult.Result));
			}
		}

		[NotNull]
		private static ProgressSettings GetProgressSettings(bool cancelable, int count)
		{
			// Every file is one step of length 2, so a batch of n files gets n equal steps.
			return GetProgressSettings(cancelable, ArrayTool.GetPopulatedArray(count, (byte)2));
		}

		[NotNull]
		private static ProgressSettings GetProgressSettings(bool cancelable, [NotNull] byte[] stepLengths)
		{
			var countTextFormat = ResourceStrings.Get("ProgressDialog.FileProgress");
			// Without a cancel button the sub-progress bar gets a larger bottom margin, 15 instead
			// of 5, in place of the hidden button.
			return new ProgressSettings
			       	{
			       		StepLengths = stepLengths,
			       		StepTitle = ResourceStrings.Get("ProgressMessage.UploadFiles"),
			       		ShowSubProgressBar = true,
			       		SubProgressBarMargin = new Padding(10, 5, 10, cancelable ? 5 : 15),
			       		GetCountMessage = (step, total) => string.Format(countTextFormat, step, total),
			       		ShowCancelButton = cancelable
			       	};
		}
		
		#endregion

		#region Nested Classes: ImportFileResponse, ImportFilesResponse

		/// <summary>
		/// Responses of one magnet, or of no magnet when MagnetId is empty. The list is changed in
		/// place by the handlers while files are retried.
		/// </summary>
		private sealed class ImportFilesResponse
		{
			public readonly Guid MagnetId;
			public readonly string MagnetName;
			public readonly List<ImportFileResponse> Responses;

			public ImportFilesResponse(Guid magnetId, string magnetName, List<ImportFileResponse> responses)
			{
				MagnetId = magnetId;
				MagnetName = magnetName;
				Responses = responses;
			}

			/// <summary>
			/// Meant for List.RemoveAll: it removes anchored successes from the entry as a side
			/// effect and then tells the caller to drop the entry if nothing is left.
			/// </summary>
			public static bool RemoveSuccessfully(ImportFilesResponse imp)
			{
				imp.Responses.RemoveAll(ImportFileResponse.IsSuccessfully);
				return imp.Responses.Count <= 0;
			}

			public static bool IsEmpty(ImportFilesResponse imp)
			{
				return imp.Responses.Count <= 0;
			}

			[NotNull]
			public ImportFilesResponse ExtractNotAnchored()
			{
				// Splits the unattached successes off into a new entry for the same magnet, so the
				// dialog only sees real errors.
				return new ImportFilesResponse(MagnetId, MagnetName, Responses.ExtractAll(ImportFileResponse.IsSuccessfullyButNotAnchored));
			}
		}

		/// <summary>
		/// Class for store the result (name, error-causing path and errorcode) of ImportFile in procedure File
		/// </summary>
		/// <remarks>IMPORTANT: Extended by further information in case of an error that are not always available</remarks>
		private sealed class ImportFileResponse : IDefferedFile
		{
			/// <summary>
			/// Group the file was imported into; HandleTypes reads it to choose a default from the
			/// group's import behaviour.
			/// </summary>
			private readonly Guid _groupId;
			public readonly string FilePath;
			public readonly string Name;
			public readonly Guid ContentId;
			public readonly ImportFileResult Result;
			public readonly CancelReason CancelReason;
			public readonly PausedReason PausedReason;
			private readonly CreateContentError _createContentError;
			private readonly SaveStreamError _saveStreamError;
			private readonly OverwriteError _overwriteError;
			public readonly DuplicateInfo Duplicate;
			public readonly Guid ExistingContentId;
			public readonly bool EmptyFile;
			public readonly Exception UnexpectedException;
			public readonly bool NotAnchored;

			string IDefferedFile.Name { get { return Name; } }

			/// <summary>The path of a (output-) file that is responsible or involved in this FileImportResult</summary>
			string IDefferedFile.FilePath { get { return FilePath; } }

			/// <summary>
			/// Null until the user or the first read of HandleType sets it; HandleTypes only
			/// reorders while it is null.
			/// </summary>
			private HandleDefferedFileType? _handleType;
			public HandleDefferedFileType HandleType 
			{
				get
				{
					// The first read fixes the default to the first allowed type, after
					// HandleTypes has moved the group's preferred behaviour to the front.
					var handleType = _handleType ?? (_handleType = HandleTypes[0]);
					return handleType.Value;
				}
				set
				{
					var deferReason = DeferReason;
					// Only types listed for the current DeferReason are accepted; others throw, so
					// the dialog cannot store a choice the processing loop does not handle.
					if (Array.IndexOf(HandleDefferedFileTypesByDeferReason[deferReason], value) < 0)
						throw new ArgumentException("Not allowed value (" + value + ") for DeferReason " + deferReason);
					_handleType = value;
				}
			}

			[NotNull]
			public HandleDefferedFileType[] HandleTypes
			{
				get
				{
					var deferReason = DeferReason;
					var handleDefferedFileTypes = HandleDefferedFileTypesByDeferReason[deferReason];

					// Every reason in the table has at least one type, so an empty entry means the
					// table is broken.
					if (handleDefferedFileTypes.IsNullOrEmpty())
						throw new InvalidOperationException("There must be at least one HandleType");

					// reorder handeTypes so that first type of collection is the type that is set in the collection create the dialog
					if (!_handleType.HasValue)
						switch (deferReason)
						{
							// Only for these name conflicts does the group's import behaviour set
							// the default. A conflict with another user's checkout or a trashed
							// content keeps the table's order.
							case DeferReason.NameExists:
							case DeferReason.NameExistsAndIsCheckedOutByMyself:
							case DeferReason.NameExistsAndIsInProgress:

								// A group that cannot be found leaves the order unchanged.
								var group = Groups.Instance.TryGetGroup(_groupId);
								if (group != null)
								{
									HandleDefferedFileType handleType;
									switch (@group.ImportBehaviour)
									{
										case ExistingFilenameImportBehaviour.DoNotImport:
											handleType = HandleDefferedFileType.Ignore;
											break;

										case ExistingFilenameImportBehaviour.GenerateNonExistingFilename:
											handleType = HandleDefferedFileType.AutoRename;
											break;

										case ExistingFilenameImportBehaviour.OverwriteExistingFile:
											handleType = HandleDefferedFileType.Overwrite;
											break;

										default:
											throw new NotSupportedValueException<ExistingFilenameImportBehaviour>(@group.ImportBehaviour);
									}
									var idx = Array.IndexOf(handleDefferedFileTypes, handleType);
									if (idx < 0)
										throw new InvalidOperationException("HandleTypes for DeferReason " + deferReason + " must contain " + handleType);
									// Moves the behaviour's type to the first position, so the
									// dialog and the lazy HandleType default both start with it.
									handleDefferedFileTypes.SwitchElements(idx, 0);
								}
								break;
						}

					return handleDefferedFileTypes;
				}
			}
			
			// Accessors

			public DeferReason DeferReason
			{
				get
				{
					// Derived from the result and the error fields, never stored. Successfully and
					// Paused get synthetic reasons; Canceled throws.
					switch (Result)
					{
						case ImportFileResult.Successfully:
							return NotAnchored ? DeferReason.NotAnchoredToMagnet : DeferReason.None;
						case ImportFileResult.ErrorCreatingContent:
							return DeferReasonByCreateContentError[_createContentError];
						case ImportFileResult.ErrorSavingStream:
							return DeferReasonBySaveStreamError[_saveStreamError];
						case ImportFileResult.ErrorOverwritingContent:
							return DeferReasonByOverwriteError[_overwriteError];
						case ImportFileResult.Paused:
							// A pause is shown as the step it interrupted: a known ContentId means
							// the stream was being saved, an ExistingContentId means an overwrite,
							// otherwise the content was being created.
							return !ContentId.IsEmpty() ? DeferReason.ErrorAddingStreamToContent : 
								   !ExistingContentId.IsEmpty() ? DeferReason.ErrorOverwritingContent : 
								   DeferReason.ErrorCreatingContent;
						default:
							throw new NotSupportedValueException<ImportFileResult>(Result);
					}
				}
			}

			/// <summary>
			/// Base constructor for all file-related results. Result stays at its default,
			/// Successfully, unless a chained constructor sets it.
			/// </summary>
			private ImportFileResponse(Guid groupId, string filePath, string name, bool notAnchored = false)
			{
				_groupId = groupId;
				FilePath = filePath;
				Name = name;
				NotAnchored = notAnchored;
			}
			private ImportFileResponse(Guid groupId, string filePath, string name, Guid contentId, bool notAnchored) : this(groupId, filePath, name, notAnchored)
			{
				ContentId = contentId;
			}
			/// <summary>
			/// Paused responses created here have no ContentId, so their DeferReason is
			/// ErrorCreatingContent unless an ExistingContentId is added.
			/// </summary>
			private ImportFileResponse(Guid groupId, string filePath, string name, PausedReason pausedReason, bool notAnchored = false)
				: this(groupId, filePath, name, notAnchored)
			{
				Result = ImportFileResult.Paused;
				PausedReason = pausedReason;
			}
			private ImportFileResponse(Guid groupId, string filePath, string name, PausedReason pausedReason, Guid existingContentId)
				: this(groupId, filePath, name, pausedReason, false)
			{
				ExistingContentId = existingContentId;
			}
			/// <summary>
			/// Not tied to any file: path and name stay null, and only HandleCanceledReason reads
			/// this response.
			/// </summary>
			private ImportFileResponse([NotNull] Exception exception)
			{
				Result = ImportFileResult.Canceled;
				CancelReason = CancelReason.UnexpectedError;
				UnexpectedException = exception;
			}
			private ImportFileResponse(Guid groupId, string filePath, string name, CreateContentError error, bool notAnchored = false)
				: this(groupId, filePath, name, notAnchored)
			{
				Result = ImportFileResult.ErrorCreatingContent;
				_createContentError = error;
			}
			/// <summary>
			/// Keeps the conflicting content's id and whether the file is empty, for Overwrite and
			/// for re-importing empty files.
			/// </summary>
			private ImportFileResponse(Guid groupId, string filePath, string name, CreateContentError error, Guid existingContentId, bool emptyFile)
				: this(groupId, filePath, name, error)
			{
				ExistingContentId = existingContentId;
				EmptyFile = emptyFile;
			}

			/// <summary>
			/// Chains to the paused constructor so Result is Paused, while the content id and
			/// stream error record where the upload stopped.
			/// </summary>
			private ImportFileResponse(Guid groupId, string filePath, string name, Guid contentId, SaveStreamError error, PausedReason pausedReason, bool notAnchored)
				: this(groupId, filePath, name, pausedReason, notAnchored)
			{
				ContentId = contentId;
				_saveStreamError = error;
			}

			private ImportFileResponse(CancelReason cancelReason)
			{
				Result = ImportFileResult.Canceled;
				CancelReason = cancelReason;
			}

			private ImportFileResponse(Guid groupId, string filePath, string name, Guid contentId, SaveStreamError error, bool notAnchored)
				: this(groupId, filePath, name, contentId, notAnchored)
			{
				Result = ImportFileResult.ErrorSavingStream;
				_saveStreamError = error;
			}

			/// <summary>
			/// With a target magnet the duplicate is also counted as not anchored, and the error
			/// offers AnchorExisting; without one it is plain StreamExists.
			/// </summary>
			private ImportFileResponse(Guid groupId, string filePath, string name, Guid contentId, DuplicateInfo duplicate, bool shouldBeAnchored) 
				: this(groupId, filePath, name, contentId, shouldBeAnchored ? 
				SaveStreamError.StreamExistsAndNotAnchoredToMagnet : SaveStreamError.StreamExists, shouldBeAnchored)
			{
				Duplicate = duplicate;
			}

			/// <summary>
			/// Overwrite errors never count as unanchored; anchoring failures during Overwrite are
			/// only reported on success.
			/// </summary>
			private ImportFileResponse(Guid groupId, string filePath, string name, OverwriteError error, Guid existingContentId)
				: this(groupId, filePath, name, false)
			{
				Result = ImportFileResult.ErrorOverwritingContent;
				_overwriteError = error;
				ExistingContentId = existingContentId;
			}

			// Static fabric methods

			public static ImportFileResponse Successfully(Guid groupId, string filePath, string name, Guid contentId, bool notAnchored)
			{
				return new ImportFileResponse(groupId, filePath, name, contentId, notAnchored);
			}

			public static ImportFileResponse Canceled([NotNull] Exception exception)
			{
				return new ImportFileResponse(exception);
			}

			public static ImportFileResponse Canceled(CancelReason cancelReason)
			{
				return new ImportFileResponse(cancelReason);
			}

			public static ImportFileResponse Paused(Guid groupId, string filePath, string name, PausedReason pausedReason)
			{
				return new ImportFileResponse(groupId, filePath, name, pausedReason);
			}

			public static ImportFileResponse Paused(Guid groupId, string filePath, string name, PausedReason pausedReason, Guid existingContentId)
			{
				return new ImportFileResponse(groupId, filePath, name, pausedReason, existingContentId);
			}

			public static ImportFileResponse Paused(Guid groupId, string filePath, string name, Guid contentId, SaveStreamError error, PausedReason pausedReason, bool notAnchored)
			{
				return new ImportFileResponse(groupId, filePath, name, contentId, error, pausedReason, notAnchored);
			}

			public static ImportFileResponse Deffered(Guid groupId, string filePath, string name, CreateContentError error, bool notAnchored = false)
			{
				return new ImportFileResponse(groupId, filePath, name, error, notAnchored);
			}

			public static ImportFileResponse Deffered(Guid groupId, string filePath, string name, CreateContentError error, Guid existingContentId, bool emptyFile)
			{
				return new ImportFileResponse(groupId, filePath, name, error, existingContentId, emptyFile);
			}

			public static ImportFileResponse Deffered(Guid groupId, string filePath, string name, Guid contentId, SaveStreamError error, bool notAnchored)
			{
				return new ImportFileResponse(groupId, filePath, name, contentId, error, notAnchored);
			}

			public static ImportFileResponse Deffered(Guid groupId, string filePath, string name, Guid contentId, DuplicateInfo duplicate, bool shouldBeAnchored)
			{
				return new ImportFileResponse(groupId, filePath, name, contentId, duplicate, shouldBeAnchored);
			}

			public static ImportFileResponse Deffered(Guid groupId, string filePath, string name, OverwriteError error, Guid existingContentId)
			{
				return new ImportFileResponse(groupId, filePath, name, error, existingContentId);
			}

			// static methods

			public static bool IsSuccessfully([NotNull] ImportFileResponse response)
			{
				// Unanchored successes do not count here, so they survive the RemoveAll calls and
				// reach the closing warning.
				return response.Result == ImportFileResult.Successfully && !response.NotAnchored;
			}

			public static bool IsSuccessfullyButNotAnchored([NotNull] ImportFileResponse response)
			{
				return response.Result == ImportFileResult.Successfully && response.NotAnchored;
			}
		}

		#endregion

		/// <summary>
		/// Returns a new list each time, so callers may change it without touching AllHandleTypes.
		/// </summary>
		public static List<HandleDefferedFileType> GetAllHandleTypes()
		{
			return new List<HandleDefferedFileType>(AllHandleTypes);
		}

		/// <summary>
		/// Every value of the enum, in declaration order.
		/// </summary>
		private static readonly HandleDefferedFileType[] AllHandleTypes = (HandleDefferedFileType[])Enum.GetValues(typeof(HandleDefferedFileType));
		/// <summary>
		/// For each DeferReason, the choices the user may make; the first entry is the default
		/// unless the group's behaviour moves another one to the front. None and
		/// NotAnchoredToMagnet have no entry, so looking them up would throw.
		/// </summary>
		private static readonly Dictionary<DeferReason, HandleDefferedFileType[]> HandleDefferedFileTypesByDeferReason = new Dictionary
		<DeferReason, HandleDefferedFileType[]>
		{	
			{ DeferReason.FileNotExists, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.ImportAgain } },
			{ DeferReason.FileNotReadable, new[] { HandleDefferedFileType.ImportAgain, HandleDefferedFileType.Ignore } },
			{ DeferReason.FileIsEmpty, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.StillImport } },
			{ DeferReason.ErrorCreatingContent, new[] { HandleDefferedFileType.ImportAgain, HandleDefferedFileType.Ignore } },
			{ DeferReason.InvalidName, new[] { HandleDefferedFileType.Ignore } },
			{ DeferReason.CannotCreateNonExistingName, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.ImportAgain } },
			{ DeferReason.NameExists, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename, HandleDefferedFileType.Overwrite, HandleDefferedFileType.ImportAgain } },
			{ DeferReason.NameExistsAndIsCheckedOutByMyself, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename, HandleDefferedFileType.Overwrite, HandleDefferedFileType.ImportAgain } },
			{ DeferReason.NameExistsAndIsCheckedOutByOther, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename, HandleDefferedFileType.Overwrite, HandleDefferedFileType.ImportAgain } },
			{ DeferReason.NameExistsAndIsInProgress, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename, HandleDefferedFileType.Overwrite, HandleDefferedFileType.ImportAgain } },
			{ DeferReason.NameExistsAndIsTrashed, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename, HandleDefferedFileType.Overwrite, HandleDefferedFileType.ImportAgain } },
			// Deferreasons that matched SaveStreamError:
			{ DeferReason.ErrorAddingStreamToContent, new[] { HandleDefferedFileType.ImportAgain, HandleDefferedFileType.Ignore } },
			{ DeferReason.StreamExists, new[] { HandleDefferedFileType.Ignore } },
			{ DeferReason.StreamExistsAndNotAnchoredToMagnet, new[] { HandleDefferedFileType.AnchorExisting, HandleDefferedFileType.Ignore } },
			// Deferreasons that matched OverwriteResult:
			{ DeferReason.OverwritingContentDoesNotExist, new[] { HandleDefferedFileType.ImportAgain, HandleDefferedFileType.Ignore } },
			{ DeferReason.OverwritingContentIsCurrentlyNotEditable, new[] { HandleDefferedFileType.Overwrite, HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename } },
			{ DeferReason.ErrorCheckingOutContent, new[] { HandleDefferedFileType.Overwrite, HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename } },
			{ DeferReason.ErrorOverwritingContent, new[] { HandleDefferedFileType.Overwrite, HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename } },
			{ DeferReason.OverwritingContentIsCheckedOutByOther, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename, HandleDefferedFileType.Overwrite } },
			{ DeferReason.OverwritingContentIsTrashed, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename, HandleDefferedFileType.Overwrite } },
			{ DeferReason.OverwritingContentIsInProgress, new[] { HandleDefferedFileType.Overwrite, HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename } },
			{ DeferReason.VisualStampedContentNotEditable, new[] { HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename } },
			{ DeferReason.ErrorOverwritingContentInDesktopFolder, new[] { HandleDefferedFileType.Overwrite, HandleDefferedFileType.Ignore, HandleDefferedFileType.AutoRename } }
		};
		/// <summary>
		/// Counts running imports per file path. A path in two overlapping imports counts 2 and is
		/// reported as imported until both finish.
		/// </summary>
		private sealed class CurrentFileImport : IDisposable
		{
			private static readonly object Sync = new object();
			private static readonly Dictionary<string, int> CurrentFileImports = new Dictionary<string, int>();
			private string[] _files;

			/// <summary>
			/// Registers the files at once; disposing the returned object unregisters them.
			/// </summary>
			internal static IDisposable Get(IList<string> files)
			{
				return new CurrentFileImport(files);
			}

			internal static bool GetsImported([NotNull] string file)
			{
				lock (Sync)
				{
					int count;
					// Lower-cased the same way as on registration, so lookups ignore case. Entries
					// drop to 0 but are never removed, which is why the count is checked too.
					return CurrentFileImports.TryGetValue(file.ToLowerInvariant(), out count) && count > 0;
				}
			}

			private CurrentFileImport(IList<string> files)
			{
				// Paths are lower-cased with the invariant culture, so a path differing only in
				// case is counted under the same key.
				_files = Array.ConvertAll(files.ToArray(NullOrEmptyConversion.NoConversion), f => f.ToLowerInvariant());
				lock (Sync)
					foreach (var file in _files)
					{
						int count;
						CurrentFileImports.TryGetValue(file, out count);
						// Starts at 0 for unseen paths, since TryGetValue leaves count at 0 when
						// the key is missing, so the first import of a path stores 1.
						CurrentFileImports[file] = count + 1;
					}
			}

			void IDisposable.Dispose()
			{
				lock (Sync)
					if (_files != null)
					{
						foreach (var file in _files)
							CurrentFileImports[file] = CurrentFileImports[file] - 1;
						_files = null;
					}
			}
		}
	}
}
