/*
 * Exports server-held contents chosen in an export view into a local folder. Export first gathers
 * content ids, either straight from the selection or by flattening content trees fetched from the
 * service, and loads their metadata in batches into a shared dictionary. It then writes files
 * either flat or mirroring the folder tree, retrying failed folders under a per-group fallback
 * folder. Last, it can write all property columns into one CSV or TXT file. The static lists and
 * dictionary are shared by the static helpers and are reset at the start of each Export call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.DataExchangeUtilities;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.TSLogging;
using ZALVITRO.Utilities;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
	public class ExportController
	{
		//----- private fields --------------------------------------------------------------
		//##############################################################################################################
		private readonly IExportView _view;
		private readonly ContentId[] _contentIds;
		private readonly Guid[] _propDefIds;
		private readonly bool _clickFinder;

		//----- static fields ---------------------------------------------------------------
		//##############################################################################################################
		private static readonly List<Guid> ExportedContents = new List<Guid>();
		/// <summary>
		/// File ids of folders whose export threw; Export later writes those not in
		/// ExportedContents into a per-group fallback folder.
		/// </summary>
		private static readonly List<Guid> UnableToExport = new List<Guid>();
		/// <summary>
		/// Metadata keyed by content id, filled in batches by Export and read by every later export
		/// step.
		/// </summary>
		private static readonly Dictionary<Guid, TorviviaContent> ContentDict = new Dictionary<Guid, TorviviaContent>(GuidComparer.Instance);

		#region Interface

		//##############################################################################################################

		public ExportController(IExportView view, ContentId contentId, Guid[] propDefIds, bool clickFinder = false) : this(view, contentId.WrapInArray(), propDefIds, clickFinder){ }
		public ExportController(IExportView view, ContentId[] contentIds, Guid[] propDefIds, bool clickFinder = false)
		{
			_view = view;
			// The view gets its back-reference before any field is set, so it must not call into
			// the controller from SetController.
			_view.SetController(this);
			_contentIds = contentIds;
			// With no property definitions given, the column export uses name, create date, change
			// date, file-created and file-edited dates.
			_propDefIds = propDefIds ?? new[]{PropertyDefinitionInfo.Name.Id, PropertyDefinitionInfo.CreateDate.Id, PropertyDefinitionInfo.ChangeDate.Id, PropertyDefinitionInfo.FileCreatedAt.Id, PropertyDefinitionInfo.FileEditedAt.Id};
			_clickFinder = clickFinder;
		}
		public bool LoadView()
		{
			// A null or empty selection shows an error and leaves the view unloaded.
			if (_contentIds.IsNullOrEmpty())
			{ 
				TorviviaMessageBox.ShowError("Error.ErrorGettingContents");
				return false;
			}
			_view.LoadView();
			return true;
		}
		public bool Export()
		{
			// Clearing the static state keeps a previous export's ids and metadata from leaking
			// into this run.
			ExportedContents.Clear();
			UnableToExport.Clear();
			ContentDict.Clear();
			var exportPath = _view.ExportPath;
			if (!Directory.Exists(exportPath))
			{
				TorviviaMessageBox.ShowError("ExportDialog.ErrorInvalidExportPath");
				return false;
			}

			var settingVersion = _view.Version.CurrentValue;
			var settingFolderStructure = _view.FolderStructure.CurrentValue;
			var settingFormat = _view.Format.CurrentValue;
			var settingProperties = _view.Properties.CurrentValue;

			var notAuthorized = false;

			#region check options

			// Column exports combined with all versions are rejected before any service call is
			// made.
			if (settingProperties == ExportDialog.SettingProperties.Properties.AllColumnsTxt ||
			    settingProperties == ExportDialog.SettingProperties.Properties.AllColumnsCsv)
			{
				if (settingVersion == ExportDialog.SettingVersion.Version.All)
				{
					TorviviaMessageBox.ShowError("ExportDialog.ErrorAllVersionExportMetaData");
					return false;
				}
			}

			#endregion

			GetContentTreeResponse getContentTreeResponse = default(GetContentTreeResponse);
			var contentIds = new List<Guid>();
			using (var progress = new ProgressDialog(new ProgressSettings{ShowCancelButton = true, StepLengths = new byte[] { 10, 10 }}))
			{
				#region get all content Ids

				// A click finder's ids are used directly and no tree is fetched, so
				// getContentTreeResponse stays default; the flat branch below is forced for this
				// case, so the tree is never read.
				if (_clickFinder)
				{
					contentIds = new List<Guid>(_contentIds.Select(c => c.Id));
				}
				else
				{
					progress.InitStep(ResourceStrings.Get("ExportDialog.StepGetContentTree"));
					getContentTreeResponse = ServiceClient.TorviviaServiceClient.GetContentTree(new GetContentTreeArg { Ids = _contentIds });
					if (progress.Canceled)
					{
						return false;
					}
					// A successful call that returns no trees means nothing to export, so the user
					// is informed and the export stops.
					if (getContentTreeResponse.Result == GetContentTreeResult.Successfully && getContentTreeResponse.ContentTrees.Length <= 0)
					{
						progress.Cancel();
						TorviviaMessageBox.ShowInfo("ExportDialog.Info.NoContentsFound", MessageBoxIcon.Information);
						return false;
					}
					if (getContentTreeResponse.Result != GetContentTreeResult.Successfully)
					{
						switch (getContentTreeResponse.Result)
						{
							case GetContentTreeResult.PartiallyNotAuthorized:
								// Partial authorization continues with the reachable contents; the
								// error is only shown after the export has finished.
								notAuthorized = true;
								break;
							case GetContentTreeResult.NotAuthorized:
								progress.Cancel();
								TorviviaMessageBox.ShowError("Error.ExportNotAuthorized");
								return false;
							default:
								progress.Cancel();
								TorviviaMessageBox.ShowError("Error.ErrorGettingContents");
								return false;
						}
					}
					// Ids are flattened from every tree and inserted only if absent, so a content
					// that appears in several folders or trees is fetched once.
					foreach (var id in getContentTreeResponse.ContentTrees.SelectMany(GetIdsFromContentTree))
						contentIds.InsertBinaryIfNotExists(id);
					progress.PerformStep();
				}

				#endregion

				#region Store metadata

				// Metadata is requested in batches of at most 50 ids; for example, 120 ids give
				// requests of 50, 50 and 20. Any failed or empty batch aborts the whole export.
				do
				{
					var count = contentIds.Count.LimitTo(50);
					var currentIds = contentIds.GetRange(0, count);

					var getContentByIdsResponse = ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(currentIds.ToArray()));
					if (getContentByIdsResponse.Result != GetContentByIdsResult.Successfully || getContentByIdsResponse.Contents.IsNullOrEmpty())
					{
						TorviviaMessageBox.ShowError("Error.ErrorGettingContents");
						return false;
					}
					foreach (var c in getContentByIdsResponse.Contents)
					{
						ContentDict.Add(c.Id, c);
					}
					// Processed ids are removed from the front, so the loop ends when the list is
					// empty.
					contentIds.RemoveRange(0, count);

					if(progress.Canceled)
						return false;
				} while (contentIds.Count > 0);
				progress.PerformStep();

				#endregion
			}

			//----- EXPORT --------------------------------------------------------------
			using (var progress = new ProgressDialog(new ProgressSettings { ShowCancelButton = true, ShowSubProgressBar = true, StepLengths = new byte[] { ContentDict.Count.LimitToByte(), 10 } }))
			{
				progress.InitStep(ResourceStrings.Get("ExportDialog.StepExportFiles"), null, contentIds.Count);

				TorviviaFileType fileType;
				// Any format other than Original or PDF maps to an annotated PDF; None is mapped
				// too, but the check below then skips file export.
				switch (settingFormat)
				{
					case ExportDialog.SettingFormat.Format.Original:
						fileType = TorviviaFileType.Original;
						break;
					case ExportDialog.SettingFormat.Format.PDF:
						fileType = TorviviaFileType.PDF;
						break;
					default:
						fileType = TorviviaFileType.AnnotatedPDF;
						break;
				}

				// With format None only the column export below runs.
				if (settingFormat != ExportDialog.SettingFormat.Format.None)
				{
					#region FolderStructure == None

					// Selecting documents always exports flat, whatever the folder-structure
					// setting. Only the first selected id decides this. A click finder's export
					// has no content tree, so it is flat too.
					if (settingFolderStructure == ExportDialog.SettingFolderStructure.FolderStructure.None || _clickFinder || _contentIds[0].ContentType == ContentType.Content)
					{
						foreach (var content in ContentDict)
						{
							ExportFile(fileType, content.Value, settingVersion, settingProperties == ExportDialog.SettingProperties.Properties.XML, exportPath, progress);
							if (progress.Canceled)
								return false;
						}
					}

					#endregion

					#region FolderStructure == Complete

					else
					{
						// For a magnet selection only the subtree under the selected id in the
						// first tree is exported; otherwise every returned tree becomes a
						// top-level folder.
						var toExportTrees = _contentIds[0].ContentType == ContentType.Magnet
							                    ? GetSpecifiedContentTree(getContentTreeResponse.ContentTrees[0], _contentIds[0]).WrapInArray()
							                    : getContentTreeResponse.ContentTrees;
						foreach(var tree in toExportTrees)
						{
							var t = tree;
							var p = exportPath;
							// A random id serves as the folder name when the tree name yields no
							// valid file name.
							var name = tree.Name.ToValidFilename() ?? Guid.NewGuid().ToString("N");
							ExportFilesAndTrees(t, Path.Combine(p, name), fileType, settingVersion, settingProperties == ExportDialog.SettingProperties.Properties.XML, progress);
						
							if (progress.Canceled)
								return false;
						}
						// Files from folders that threw are written to the export path, the group
						// name and the localized unable-to-export folder, skipping any already
						// exported elsewhere; a missing group puts that folder directly under the
						// export path.
						foreach (var id in UnableToExport.Where(t => !ExportedContents.Contains(t)))
						{
							var group = Groups.Instance.TryGetGroup(ContentDict[id].GroupId);
							var p = Path.Combine(exportPath, group == null ? String.Empty : group.Name, ResourceStrings.Get("ExportDialog.UnableToExport"));
							if (!Directory.Exists(p))
								Directory.CreateDirectory(p);
							ExportFile(fileType, ContentDict[id], settingVersion, settingProperties == ExportDialog.SettingProperties.Properties.XML, p, progress);
							if (progress.Canceled)
								return false;
							progress.PerformSubStep();
						}

					} 

					#endregion
				}

				#region Export all Columns

				progress.InitStep(ResourceStrings.Get("ExportDialog.StepExportFiles"));
				if (settingProperties == ExportDialog.SettingProperties.Properties.AllColumnsCsv || settingProperties == ExportDialog.SettingProperties.Properties.AllColumnsTxt)
				{
					var headerList = new SimpleList<string>();

					// An unknown property definition still adds an empty header, so header
					// positions stay aligned with the row values.
					foreach (var propDef in _propDefIds.Select(Cache.PropertyDefinitions.Get))
						headerList.Add(propDef == null ? string.Empty : propDef.Name);

					var rows = new SimpleList<CsvRow>();

					// Rows are added from parallel iterations, so their order in the file does not
					// follow the dictionary order.
					Parallel.ForEach(ContentDict, (KeyValuePair<Guid, TorviviaContent> pair) => rows.Add(pair.Value.GetCsvRow(_propDefIds)));

					if (rows.Count > 0)
					{
						var isCsv = settingProperties == ExportDialog.SettingProperties.Properties.AllColumnsCsv;

						var filePath = Path.Combine(exportPath, "export" + (isCsv ? ".csv" : ".txt"));
						// An existing export file is only overwritten after the user confirms.
						if (!File.Exists(filePath) || TorviviaMessageBox.ShowFormatedQuestion("Question.OverwriteExistingFile", filePath) == DialogResult.Yes)
						{
							// CSV uses a semicolon separator, TXT a tab.
							var export = new CsvExport(filePath, isCsv ? ';' : '\t');
							export.WriteRows(headerList.ToArray(), rows.ToArray(), false);
						}
					}
				} 

				#endregion

				progress.PerformStep();
			}
			if (notAuthorized)
				TorviviaMessageBox.ShowError("Error.ExportPartiallyNotAuthorized");

			return true;
		}

		//##############################################################################################################

		#endregion

		#region private

		//##############################################################################################################

		private static bool CancelFileExport(TorviviaContent.ExportFileResult exportFileResult, ProgressDialog progress)
		{
			// Returns true only when the result reports a too-long path and the user picks Cancel;
			// the progress is then canceled so callers stop. Every other case returns false and
			// the export goes on.
			if (exportFileResult.TooLongPath == null || progress.ShowMessageBox(string.Format(ResourceStrings.Get("ErrorMessage.PathTooLong"), exportFileResult.TooLongPath), false, null, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) != DialogResult.Cancel)
				return false;

			progress.Cancel();
			return true;
		}
		private static void ExportFile(TorviviaFileType fileType, TorviviaContent c, ExportDialog.SettingVersion.Version settingVersion, bool exportProperties, string path, ProgressDialog progress)
		{
			progress.StepDetail = c.Name;

			switch (settingVersion)
			{
				// Current exports the content's present version and file version.
				case ExportDialog.SettingVersion.Version.Current:
					if (CancelFileExport(TorviviaContent.ExportFile(c, path, c.Version, c.FileVersion, exportProperties, fileType), progress))
						return;
					break;
				case ExportDialog.SettingVersion.Version.First:
					var version = 0;
					// For annotated PDFs the highest content version still on file version 1 is
					// chosen; for example, versions (1, fv1), (2, fv1) and (3, fv2) give version
					// 2. Other formats keep 0, which Math.Max turns into 1.
					if (fileType == TorviviaFileType.AnnotatedPDF)
					{
						//search for highest version
						var response = ServiceClient.TorviviaServiceClient.GetVersionInfos(new GetVersionInfosArg(c.Id));
						// A failed version lookup returns without marking the content as exported.
						if (response.Result != GetVersionInfosResult.Successfully)
							return;
						
						foreach (var versionInfo in response.Versions)
						{
							if(versionInfo.FileVersion == 1 && versionInfo.Version > version)
								version = versionInfo.Version;
						}
					}

					if (CancelFileExport(TorviviaContent.ExportFile(c, path, Math.Max(1, version), 1, exportProperties, fileType), progress))
						return;
					break;
				case ExportDialog.SettingVersion.Version.All:
					var response2 = ServiceClient.TorviviaServiceClient.GetVersionInfos(new GetVersionInfosArg(c.Id));
					if (response2.Result != GetVersionInfosResult.Successfully)
						return;

					var versions = response2.Versions;
					var fileVersion = 0;

					// One export per change of file version in the returned order; file versions
					// 1, 1, 2 export the first entry with 1 and the first entry with 2. The final
					// flag marks file versions other than the current one.
					foreach (var versionInfo in versions)
					{
						if (fileVersion != versionInfo.FileVersion)
						{
							fileVersion = versionInfo.FileVersion;
							if (CancelFileExport(TorviviaContent.ExportFile(c, path, versionInfo.Version, fileVersion, exportProperties, fileType, fileVersion != c.FileVersion), progress))
								return;
						}
					}

					break;
			}
			if(ExportedContents.InsertBinaryIfNotExists(c.Id))
				progress.PerformSubStep();
		}
		private static void ExportFilesAndTrees(ContentTreeFolder folder, string path, TorviviaFileType type, ExportDialog.SettingVersion.Version version, bool exportProperties, ProgressDialog progress)
		{
			try
			{
				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);

				foreach (var idFile in folder.Files)
				{
					// A file that is also listed in a direct subfolder is skipped here and written
					// in that subfolder instead.
					var rootFolder = true;
					foreach (var subFolder in folder.Folders)
						if (subFolder.Files.Contains(idFile))
							rootFolder = false;

					if (rootFolder)
						ExportFile(type, ContentDict[idFile], version, exportProperties, path, progress);

					if (progress.Canceled)
						return;
				}

				foreach (var subFolder in folder.Folders)
				{
					var s = subFolder;
					var p = path;
					var n = subFolder.Name.ToValidFilename() ?? Guid.NewGuid().ToString("N");
					ExportFilesAndTrees(s, Path.Combine(p, n), type, version, exportProperties, progress);
				}
			}
			catch (Exception ex)
			{
				//break for Thread Abort - important for Stopping!
				if (ex is System.Threading.ThreadAbortException)
					throw;

				// The exception is caught in this call, so the parent folder carries on; only this
				// folder's own file ids are recorded for the fallback export.
				UnableToExport.AddRange(folder.Files.Where(t => !UnableToExport.Contains(t)));
			}
		}

		private static ContentTreeFolder GetSpecifiedContentTree(ContentTreeFolder folder, Guid id)
		{
			// Searches depth-first and returns the first folder with the id, or null when none
			// matches.
			return folder.Id == id ? folder : folder.Folders.Select(f => GetSpecifiedContentTree(f, id)).FirstOrDefault(ObjectTool.IsNotNull);
		}
		private static IEnumerable<Guid> GetIdsFromContentTree(ContentTreeFolder folder)
		{
			// Collects the file ids of the folder and all its descendants, keeping duplicates;
			// Export removes them on insertion.
			var contentIds = folder.Files.Select(c => c).ToList();
			foreach (var subFolder in folder.Folders)
			{
				contentIds.AddRange(GetIdsFromContentTree(subFolder));
			}
			return contentIds.ToArray();
		}
		//##############################################################################################################

		#endregion
	}
}
