/*
 * Adds client-side behaviour to the service stamp type: lazily cached stamp fields, actions and
 * visual design, equality checks, per-tab toolbox menus, and the dialogs and service calls that
 * create, copy, save, redesign and delete a stamp. Toolbox menu entries call private handlers.
 * Each handler reads the edited state from Program.MainForm.Toolbox, sends it through
 * ServiceClient.TorviviaServiceClient, then copies the accepted values back into the generated
 * backing fields and rebuilds the affected toolbox tab or group tree. A new, unsaved design lives
 * in TemporaryVisualStampDef until SaveDesign stores it or Close discards it. Preview images come
 * from the design when one exists and from the default icon otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
	public sealed partial class TorviviaStamp: IClosableToolboxItem, IImageItem
	{
		/// <summary>
		/// Turns one stamp field into a two-column design row: its caption on the left and the
		/// makro for its property definition id on the right. GetRandomVisualStampDef uses it to
		/// add one row per stamp field.
		/// </summary>
		private static readonly Converter<StampField, TorviviaVisualStampDoubleColumnRowDef> stampFieldToDoubleColumnRow =
			stampField =>
			TorviviaVisualStampDoubleColumnRowDef.Default(stampField.PropDefCaption,
			                                            stampField.PropDefId.ToMakro());

		/// <summary>
		/// Filter and projection used by GetRandomVisualStampDef to find the ids of the group's
		/// stamps that already have a saved design.
		/// </summary>
		private static readonly Predicate<TorviviaStamp> hasVisualStampDef = st => st.VisualStampDefExists;
		private static readonly Converter<TorviviaStamp, Guid> toId = st => st.Id;

		/// <summary>
		/// Hashes only Id and the three flags, all of which Equals also compares, so two stamps
		/// that are equal always get the same hash code.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply-and-xor wrap around on overflow instead of throwing.
			unchecked
			{
				var hashCode = Id.GetHashCode();
				hashCode = (hashCode * 397) ^ MagnetIdsIsWhiteListField.GetHashCode();
				hashCode = (hashCode * 397) ^ UserIdsIsWhiteListField.GetHashCode();
				hashCode = (hashCode * 397) ^ VisualStampDefExistsField.GetHashCode();
				return hashCode;
			}
		}

		/// <summary>
		/// Runs after the service data is read in, so every stamp compared later holds its id
		/// arrays in the same normalised form.
		/// </summary>
		protected override void OnDeserialized()
		{
			base.OnDeserialized();
			// Normalising both arrays means a stamp read from the service and one rebuilt from the
			// toolbox can still match under ListEquals when the server returns the ids in a
			// different order.
			MagnetIdsField = MagnetIds.ToDistinctSortedArray();
			UserIdsField = UserIdsField.ToDistinctSortedArray();
		}

		internal override GarleVia.ContentType ContentType { get { return GarleVia.ContentType.Stamp; } }

		public override ClipboardItemType ClipboardItemType
		{
			get { return ClipboardItemType.Stamp; }
		}

		/// <summary>
		/// Returns the rendered design used as the large preview, or null when the stamp has no
		/// design or the design could not be loaded. Image160 then falls back to the icon.
		/// </summary>
		private Image StampImageExample
		{
			get
			{
				if(!VisualStampDefExists)
					return null;
				var def = VisualStampDef;
				if(def == null)
					return null;
				// Every row's final text must be filled in before def.Image is read, so the
				// picture shows the makros already replaced rather than the raw makro text.
				foreach(var row in def.VisualStampRowDefs)
				{
					row.FinalText = VisualStampRowBase.ReplaceIdMakros(row.Text);
					var rowAsDoubleColumn = row as TorviviaVisualStampDoubleColumnRowDef;
					if(rowAsDoubleColumn != null)
						rowAsDoubleColumn.FinalText2 = VisualStampRowBase.ReplaceIdMakros(rowAsDoubleColumn.Text2);
				}
				return def.Image;
			}
		}

		internal StampField[] StampFields
		{
			// Loaded once from Cache.StampFields by Id. If the cache returns null, the field stays
			// null and the next read asks again. Setting null forces a reload.
			get { return _stampFields ?? (_stampFields = Cache.StampFields.Get(Id)); }
			set { _stampFields = value; }
		}

		internal StampAction[] StampActions
		{
			get
			{
				// Unlike StampFields, a missing cache entry becomes an empty array, so the lookup
				// happens only once. OfType also drops any null entries from the cached array.
				return _stampActions ??
				       (_stampActions =
				        (Cache.StampActions.Get(Id) ?? Empty<StampAction>.Array).OfType<StampAction>().ToArray());
			}
			set { _stampActions = value; }
		}

		[CanBeNull]
		internal TorviviaVisualStampDef VisualStampDef
		{
			// Returns the unsaved temporary design while the stamp has no saved one. Otherwise it
			// returns the cached design, fetching it from the service on first use. In Equals,
			// this getter can trigger a service call for each side.
			get
			{
				if(!VisualStampDefExists)
					return TemporaryVisualStampDef;
				if(_visualStampDef != null)
					return _visualStampDef;

				// Asks for the design of this single stamp. A failed call, a null dictionary or a
				// missing key all leave vsd null.
				var resp = ServiceClient.TorviviaServiceClient.GetVisualStampDefs(new GetVisualStampDefsArg(new[] {Id}));
				TorviviaVisualStampDef vsd;
				if(resp.Result == GetVisualStampDefsResult.Successfully && resp.VisualStampDefs != null)
					resp.VisualStampDefs.TryGetValue(Id, out vsd);
				else
					vsd = null;
				// A null result is stored as well, so a later read finds nothing cached and
				// queries the service again.
				return _visualStampDef = vsd;
			}
			set { _visualStampDef = value; }
		}

		/// <summary>
		/// Cache for the saved design. The setter also writes it, so SaveDesign can store a design
		/// without another service round trip.
		/// </summary>
		private TorviviaVisualStampDef _visualStampDef;
		/// <summary>
		/// Design created by the "add visual stamp" menu but not yet saved. The VisualStampDef
		/// getter returns it while VisualStampDefExists is false.
		/// </summary>
		internal TorviviaVisualStampDef TemporaryVisualStampDef;
		private StampField[] _stampFields;
		private StampAction[] _stampActions;

		/// <summary>
		/// Compares what the toolbox can edit: the whitelist flags, the magnet and user id lists,
		/// the fields, the actions and the password setting. It does not compare the design itself,
		/// only whether one exists.
		/// </summary>
		protected override bool EqualsForToolbox(TorviviaContent other)
		{
			var mystamp = other as TorviviaStamp;
			if(!base.EqualsForToolbox(mystamp))
				return false;
			return (MagnetIdsIsWhiteListField == mystamp.MagnetIdsIsWhiteListField
			        && UserIdsIsWhiteListField == mystamp.UserIdsIsWhiteListField
			        && VisualStampDefExistsField == mystamp.VisualStampDefExistsField
			        && MagnetIdsField.ListEquals(mystamp.MagnetIdsField)
			        && UserIdsField.ListEquals(mystamp.UserIdsField)
			        && StampFields.RefListEquals(mystamp.StampFields)
			        && StampActions.RefListEquals(mystamp.StampActions)
			        && mystamp.PasswordRequiredField == PasswordRequiredField);
		}

		/// <summary>
		/// A non-stamp argument becomes null through the as cast, so it compares unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as TorviviaStamp;
			return Equals(other);
		}

		/// <summary>
		/// Close relies on this to decide whether the toolbox holds unsaved edits. Unlike
		/// EqualsForToolbox, it compares Id and the actual design objects. Two null designs count
		/// as equal, and one null against one non-null does not.
		/// </summary>
		public bool Equals(TorviviaStamp other)
		{
			return other != null && Id == other.Id && StampFields.EqRefListEquals(other.StampFields) &&
			       MagnetIdsIsWhiteListField == other.MagnetIdsIsWhiteListField
			       && MagnetIdsField.ListEquals(other.MagnetIdsField)
			       && UserIdsIsWhiteListField == other.UserIdsIsWhiteListField
			       && UserIdsField.ListEquals(other.UserIdsField)
			       && VisualStampDefExistsField == other.VisualStampDefExistsField
			       && StampActions.EqRefListEquals(other.StampActions)
			       && (VisualStampDef == null && other.VisualStampDef == null
			           || VisualStampDef != null && other.VisualStampDef != null
			           && VisualStampDef.Equals(other.VisualStampDef));
		}

		/// <summary>
		/// Only members who are designers of the stamp's group get entries. Everyone else gets an
		/// empty list for every tab.
		/// </summary>
		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			var ret = new List<ContentMenuDef>();
			if(Groups.Instance.IsDesigner(GroupId))
				switch(tab)
				{
					// The add-action submenu always offers URL and e-mail actions. The export
					// action appears only when the current contact has the ExportStampAction
					// right.
					case ToolboxTab.Actions:
						var newActions = new List<ContentMenuDef>();
						if(Contacts.Me.ExportStampAction)
							newActions.Add(new ContentMenuDef("MenuItem.Action.AddExportAction", MenuImage.FileExport,
							                                  AddExportAction));
						newActions.Add(new ContentMenuDef("MenuItem.Action.AddUrlAction", MenuImage.WebLink, AddUrlAction));
						newActions.Add(new ContentMenuDef("MenuItem.Action.AddEmailAction", MenuImage.EmailAction, AddEmailAction));
						ret.Add(new ContentMenuDef("MenuItem.SaveChanges", MenuImage.Play, content => SaveChanges()));
						ret.Add(new ContentMenuDef("MenuItem.AddAction", MenuImage.Add, newActions.ToArray()));
						break;
					// With a saved or temporary design, the tab offers save and remove. Remove is
					// SaveDesign(null), which clears the design on the server. Without one, it
					// offers only "add".
					case ToolboxTab.StampDesign:
						if(VisualStampDefExistsField || TemporaryVisualStampDef != null)
						{
							ret.Add(new ContentMenuDef("MenuItem.Stamp.SaveVisualStampDesign", MenuImage.Play,
							                           content => SaveDesign(Program.MainForm.Toolbox.GetVisualStampDef(Id))));
							ret.Add(new ContentMenuDef("MenuItem.Stamp.RemoveVisualStamp", MenuImage.DeleteFinally,
							                           content => SaveDesign(null)));
						}
						else
						{
							ret.Add(new ContentMenuDef("MenuItem.Stamp.AddVisualStamp", MenuImage.Add,
							                           content =>
							                           	{
							                           		// Creating the temporary design before rebuilding
							                           		// the tab matters: the rebuilt tab reads
							                           		// VisualStampDef, which returns this temporary
							                           		// design because no saved one exists yet.
							                           		TemporaryVisualStampDef = GetRandomVisualStampDef();
							                           		Program.MainForm.Toolbox.RebuildVisualStampDefTab();
							                           	}));
						}
						break;
					case ToolboxTab.Properties:
						ret.Add(new ContentMenuDef("MenuItem.Copy", MenuImage.ContentCopy, content => Copy()));
						ret.Add(new ContentMenuDef("MenuItem.Delete", MenuImage.DeleteFinally, content => Delete()));
						// "Send to favorites" is hidden when the stamp is already on the dashboard
						// favourites.
						if(!Dashboard.Instance.IsFavorite(Id))
							ret.Add(new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo,
							                           new ContentMenuDef("MenuItem.Favorites", MenuImage.Favorite, SetAsFavorite).WrapInArray()));
						break;
					case ToolboxTab.References:
						ret.Add(new ContentMenuDef("MenuItem.Delete", MenuImage.DeleteFinally, content => Delete()));
						break;
					// These tabs edit values that SaveChanges collects from the toolbox, so they
					// only need a save entry.
					case ToolboxTab.StampFields:
					case ToolboxTab.Magnets:
					case ToolboxTab.Users:
						ret.Add(new ContentMenuDef("MenuItem.SaveChanges", MenuImage.Play, content => SaveChanges()));
						break;
				}
			return ret;
		}


		/// <summary>
		/// Checks the export right again before fetching anything, then builds the new action in a
		/// dialog and adds it to the Actions tab. Nothing is sent to the service here.
		/// </summary>
		private void AddExportAction(IToolboxItem toolboxItem)
		{
			if(!Contacts.Me.ExportStampAction)
				return;

			// Fetches only the group's content property definitions that stamp actions and design
			// rows may reference. These are the fields the export dialog lets the user pick.
			var propDefsResp = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
			                                                                            {
			                                                                            	Filter =
			                                                                            		new GetPropertyDefinitionsFilter
			                                                                            		{
			                                                                            			GroupIds = new[] {GroupId},
			                                                                            			ContentTypeFilter =
			                                                                            				ContentType.Content,
			                                                                            			SourceFilter = PropDefSourceType.All,
			                                                                            			TypeFilter = PropDefType.All,
			                                                                            			ReferencableFromStampActionsAndVisualStampRowsFilter
			                                                                            				= true,
			                                                                            		}
			                                                                            });

			if(propDefsResp.Result != GetPropertyDefinitionsResult.Successfully)
			{
				TorviviaMessageBox.ShowError("Error.ErrorGettingFields", true);
				return;
			}

			using(var exportDialog = new ExportActionDialog())
			{
				var exportController = new ExportActionController(exportDialog);
				// The new action starts with the localised menu caption as its description and
				// CurrentVersion set to true.
				exportController.Load(propDefsResp.Definitions,
				                      new ExportStampAction
				                      {
				                      	Description =
				                      		ResourceStrings.Get(
				                      			"MenuItem.Action.AddExportAction"),
				                      	CurrentVersion = true
				                      });
				if(exportDialog.ShowDialog() == DialogResult.OK)
				{
					Program.MainForm.Toolbox.AddExportActionToActionTab(exportController.StampAction);
					Program.MainForm.Toolbox.UpdateMenu();
				}
			}
		}

		/// <summary>
		/// Does not show the dialog when the controller cannot load its view. The action is added
		/// to the Actions tab only when the dialog ends with OK.
		/// </summary>
		private void AddEmailAction(IToolboxItem toolboxItem)
		{
			var emailAction = new EmailStampAction();
			using(var emailActionDialog = new EmailActionDialog())
			{
				var controller = new EmailActionController(emailActionDialog, emailAction, GroupId);
				if(!controller.LoadView())
					return;
				if(emailActionDialog.ShowDialog() == DialogResult.OK)
				{
					Program.MainForm.Toolbox.UpdateMenu();
					Program.MainForm.Toolbox.AddEmailActionToActionTab(emailAction);
				}
			}
		}

		/// <summary>
		/// Same flow for a URL action, without the view-loading step.
		/// </summary>
		private void AddUrlAction(IToolboxItem toolboxItem)
		{
			var urlAction = new UrlStampAction();
			var urlActionDialog = new ActionDialog(urlAction, GroupId);
			if(urlActionDialog.ShowDialog() == DialogResult.OK)
			{
				Program.MainForm.Toolbox.UpdateMenu();
				Program.MainForm.Toolbox.AddUrlActionToActionTab(urlAction);
			}
		}

		/// <summary>
		/// Saves vsd as the stamp's design, or removes the design when vsd is null. The call goes
		/// through AddMessagePredicate with the VisualStampDefChanged message type for this group
		/// and stamp.
		/// </summary>
		private void SaveDesign(TorviviaVisualStampDef vsd)
		{
			var resp = Program.MainForm.AddMessagePredicate<UpdateVisualStampDefResponse, UpdateVisualStampDefResult>(
				ItemMessageType.VisualStampDefChanged,
				GroupId,
				Id,
				() =>
				ServiceClient.TorviviaServiceClient.UpdateVisualStampDef(new UpdateVisualStampDefArg
				                                                       {
				                                                       	StampId = Id,
				                                                       	VisualStampDef = vsd,
				                                                       }),
				UpdateVisualStampDefResult.Successfully);
			// NotNecessary counts as success, so the local state is updated either way. The
			// temporary design is dropped, the exists flag follows whether a design was sent, and
			// the tab is rebuilt from the new state.
			if(resp.Result == UpdateVisualStampDefResult.Successfully || resp.Result == UpdateVisualStampDefResult.NotNecessary)
			{
				TemporaryVisualStampDef = null;
				VisualStampDefExistsField = vsd != null;
				VisualStampDef = vsd;
				Program.MainForm.Toolbox.RebuildVisualStampDefTab();
			}
			else
				TorviviaMessageBox.ShowError("ErrorMessage.CannotSaveStampDesign", true);
		}

		/// <summary>
		/// Returns true when the toolbox may close this stamp and false when the user cancels. The
		/// user is asked to save only when the toolbox copy differs from this one.
		/// </summary>
		public bool Close()
		{
			var aktStamp = Program.MainForm.Toolbox.GetCurrentStamp();
			// A toolbox copy without magnet ids takes this stamp's ids, so leaving them untouched
			// does not count as a change.
			if(aktStamp.MagnetIdsField == null)
				aktStamp.MagnetIdsField = MagnetIdsField;
			// Clearing the temporary design first lets Equals compare the toolbox copy against the
			// saved state only. It is put back from the toolbox copy before any save.
			TemporaryVisualStampDef = null;
			if(Equals(aktStamp))
				return true;
			TemporaryVisualStampDef = aktStamp.TemporaryVisualStampDef;
			// The default button is No (Button2), so pressing Enter discards the edits.
			var answer = TorviviaMessageBox.ShowQuestion("Question.SaveStamp", MessageBoxIcon.Question,
			                                           MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2);
			switch(answer)
			{
				case DialogResult.Yes:
					SaveChanges();
					// Saves the design held by the toolbox copy after the field and action
					// changes. If that copy has no design, this removes the design on the server.
					SaveDesign(aktStamp.VisualStampDef);
					return true;
				case DialogResult.No:
					return true;
				case DialogResult.Cancel:
					return false;
				default:
					// Only Yes, No and Cancel can come back from a YesNoCancel box, so any other
					// value throws.
					throw new NotSupportedValueException<DialogResult>(answer);
			}
		}

		/// <summary>
		/// Asks for confirmation, then deletes through AddMessagePredicate with the StampDeleted
		/// message. Only failures are handled here.
		/// </summary>
		private void Delete()
		{
			if(!WinformsTools.DeleteConfirmed("StampDeleteDialog", Name))
				return;

			var resp =
				Program.MainForm.AddMessagePredicate<DeleteStampResponse, DeleteStampResult>(ItemMessageType.StampDeleted,
				                                                                             GroupId, Id,
				                                                                             () =>
				                                                                             ServiceClient.TorviviaServiceClient.
				                                                                             	DeleteStamp(
				                                                                             		new DeleteStampArg
				                                                                             		{
				                                                                             			StampId = Id
				                                                                             		}), DeleteStampResult.Successfully);
			if(resp.Result != DeleteStampResult.Successfully)
			{
				new LogMessage(string.Format("Error: deleting stamp resulted '{0}' in '{1}'.", resp.Result, Name));
				TorviviaMessageBox.ShowError("ErrorMessage.CannotDeleteStamp", true);
				// When references block the delete, the References tab is opened so the user can
				// see what still uses the stamp.
				if(resp.Result == DeleteStampResult.CannotDeleteStampWithReferences)
					Program.MainForm.Toolbox.ShowTab(ToolboxTab.References);
			}
		}

		/// <summary>
		/// Sends the toolbox's edited properties in one UpdateStamp call on a task started by
		/// Tools.StartTask. On success, it copies the values the server accepted back into this
		/// object.
		/// </summary>
		private void SaveChanges()
		{
			var stamp = Program.MainForm.Toolbox.GetUpdateableStampProperties();
			if(stamp == null)
				return;

			Tools.StartTask(delegate()
			                {
			                	// An id list that holds the same set as now is sent as null, which
			                	// marks it as unchanged. For example, a current list {A,B} and a
			                	// new list {B,A} have equal lengths and an intersection of 2, so
			                	// the list becomes null. A new list {A,A} intersects to {A}, a
			                	// count of 1, so it is kept.
			                	if(stamp.MagnetIds != null && stamp.MagnetIds.Length == MagnetIdsField.Length
			                	   && stamp.MagnetIds.Intersect(MagnetIdsField).Count() == stamp.MagnetIds.Length)
			                		stamp.MagnetIds = null;
			                	if(stamp.UserIds.Length == UserIdsField.Length
			                	   && stamp.UserIds.Intersect(UserIdsField).Count() == stamp.UserIds.Length)
			                		stamp.UserIds = null;
			                	// When actions are being sent, both the cache entry and the local
			                	// copy are dropped, so the next read of StampActions reloads them
			                	// from the cache source.
			                	if(stamp.StampActions != null)
			                	{
			                		Cache.StampActions.Remove(Id);
			                		StampActions = null;
			                	}
			                	stamp.StampId = Id;
			                	var resp = Program.MainForm.AddMessagePredicate<UpdateStampResponse, UpdateStampResult>(
			                		ItemMessageType.StampChanged,
			                		GroupId,
			                		Id,
			                		() =>
			                		ServiceClient.TorviviaServiceClient.UpdateStamp(stamp),
			                		UpdateStampResult.Successfully);
			                	if(resp.Result == UpdateStampResult.Successfully)
			                	{
			                		// Only values that were actually sent, meaning non-null ones,
			                		// overwrite the local fields. A list nulled above as unchanged
			                		// keeps its current value.
			                		if(stamp.MagnetIds != null)
			                			MagnetIdsField = stamp.MagnetIds;
			                		if(stamp.UserIds != null)
			                			UserIdsField = stamp.UserIds;
			                		if(stamp.MagnetIdsIsWhiteList != null)
			                			MagnetIdsIsWhiteListField = stamp.MagnetIdsIsWhiteList.Value;
			                		if(stamp.UserIdsIsWhiteList != null)
			                			UserIdsIsWhiteListField = stamp.UserIdsIsWhiteList.Value;
			                		// StampFields is taken as sent. A null value here makes the
			                		// next read reload it from Cache.StampFields.
			                		StampFields = stamp.StampFields;
			                		Program.MainForm.Toolbox.RebuildActionTab();
			                		GroupControl.UpdateStampTree(GroupId);
			                	}
			                	else
			                	{
			                		new LogMessage(string.Format("Error: updating stamps resulted '{0}' in '{1}'.", resp.Result, Name));
			                		TorviviaMessageBox.ShowError("ErrorMessage.CannotSaveChangesOnStamp", true);
			                	}
			                }, false);
		}

		/// <summary>
		/// Starts CreateNewStamp pre-filled with this stamp's design, fields, password setting and
		/// magnet settings, and a localised "copy of" name. User ids are not copied. A design is
		/// set only if this stamp has one.
		/// </summary>
		private void Copy()
		{
			CreateNewStamp(GroupId, VisualStampDef != null, string.Format(ResourceStrings.Get("CopyStamp.NameSuggestion"), Name),
			               VisualStampDef,
			               StampFields, PasswordRequiredField,MagnetIdsIsWhiteListField,MagnetIdsField);
		}

		/// <summary>
		/// Builds a random design holding a name row, a change-date/editor row and one row per
		/// stamp field. It then places the design in the least crowded cell of a grid of 5 columns
		/// by 7 rows, judged by the saved designs of the group's other stamps.
		/// </summary>
		private TorviviaVisualStampDef GetRandomVisualStampDef()
		{
			var sfs = Cache.StampFields.Get(Id);
			var rowName = TorviviaVisualStampSingleColumnRowDef.Default(Name, true);
			var rowDate = TorviviaVisualStampDoubleColumnRowDef.Default(PropertyDefinitionInfo.ChangeDate.Id.ToMakro(),
			                                                          PropertyDefinitionInfo.Editor.Id.ToMakro());
			// The capacity matches the rows added: the 2 fixed rows plus one per stamp field.
			var listOfRows = new List<TorviviaVisualStampRowDef>(sfs == null ? 2 : sfs.Length + 2) {rowName, rowDate};
			if(sfs != null)
				listOfRows.AddRange(Array.ConvertAll(sfs, stampFieldToDoubleColumnRow));

			var randomVsd = TorviviaVisualStampDef.Random(listOfRows.ToArray());
			// If no stamp in the group has a saved design, or the designs cannot be fetched, the
			// random position is kept.
			var stampsWithVsd = Array.ConvertAll(Array.FindAll(GroupControl.GetStamps(GroupId), hasVisualStampDef), toId);
			if(stampsWithVsd.Length == 0)
				return randomVsd;
			var resp = ServiceClient.TorviviaServiceClient.GetVisualStampDefs(new GetVisualStampDefsArg(stampsWithVsd));
			if(resp.Result != GetVisualStampDefsResult.Successfully || resp.VisualStampDefs == null)
				return randomVsd;
			//Alle Stamp-Positions werden ausgezählt
			//1. Hashtable column(int) / Hastable Row(int)
			var stampDict =
				resp.VisualStampDefs.Values.GroupToDictionary(vs => vs.VisualStampPositioningColumn).ToDictionary(pair => pair.Key,
				                                                                                                  pair =>
				                                                                                                  pair.Value.GroupToDictionary(
				                                                                                                  	vs =>
				                                                                                                  	vs.VisualStampPositioningRow).
				                                                                                                  	ToDictionary(
				                                                                                                  		ypair => ypair.Key,
				                                                                                                  		ypair =>
				                                                                                                  		ypair.Value.
				                                                                                                  		Count));
			//Minimum wird gesucht
			var minValue = stampDict.SelectMany(pair => pair.Value).Min(p => p.Value);

			//Bei kleinsten und um 1 grösseren Wert wird nach freiem Platz gesucht
			foreach(var minArg in new[] {minValue, minValue + 1})
			{
				// The first pass, with minArg equal to the minimum, accepts only cells with no
				// entry. The second pass, with minimum+1, also accepts cells holding exactly the
				// minimum. For example, if column 0 has one design in each of rows 0–6 and column
				// 1 is absent, the result is column 1, row 0.
				for(var col = 0; col < 5; col++)
				{
					//Prüfe ob Column vorhanden
					Dictionary<int, int> rows;
					if(!stampDict.TryGetValue(col, out rows))
					{
						// A column with no designs at all is free, so the search takes its top row
						// right away.
						randomVsd.VisualStampPositioningColumn = col;
						randomVsd.VisualStampPositioningRow = 0;
						return randomVsd;
					}
					//Hier gibt es die Column schon
					for(var row = 0; row < 7; row++)
					{
						//Prüfe ob Position noch frei ist
						int value;
						if(rows.TryGetValue(row, out value) && value >= minArg)
							continue;
						randomVsd.VisualStampPositioningColumn = col;
						randomVsd.VisualStampPositioningRow = row;
						return randomVsd;
					}
				}
			}
			// Reached only when every cell in the grid is above the minimum count. The design then
			// keeps the position TorviviaVisualStampDef.Random gave it.
			return randomVsd;
		}

		/// <summary>
		/// Asks the user for a name, creates the stamp on the server and optionally gives it a
		/// design. Optionally, it also creates a magnet for content not yet stamped by the new
		/// stamp. Returns the new stamp, or null on cancel or failure.
		/// </summary>
		public static TorviviaStamp CreateNewStamp(Guid groupId, bool setStampDesign = true, string stampName = null, TorviviaVisualStampDef visualStampDef = null, StampField[] stampFields = null, PasswordRequired passwordRequired = PasswordRequired.False, bool magnetIdsIsWhiteList = false, Guid[] magnetIds = null)
		{
			// The request filters for stampable property definitions of the group. A failed
			// request stops creation before any dialog is shown.
			var resp =
				ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
				                                                         {
				                                                         	Filter =
				                                                         		new GetPropertyDefinitionsFilter
				                                                         		{
				                                                         			GroupIds = new[] {groupId},
				                                                         			ContentTypeFilter =
				                                                         				ContentType.Content,
				                                                         			SourceFilter = PropDefSourceType.All,
				                                                         			TypeFilter = PropDefType.All,
				                                                         			StampableFilter = true,
				                                                         		}
				                                                         });
			if(resp.Result != GetPropertyDefinitionsResult.Successfully)
			{
				new LogMessage(string.Format("Error: getting property definitions resulted '{0}'.", resp.Result));
				TorviviaMessageBox.ShowError("ErrorMessage.ErrorPropertyDefinition", true);
				return null;
			}

			var stamps = GroupControl.GetStamps(groupId);
			using(var stampInputDialog = new StampInputDialog(stamps)
			                             {
			                             	DialogTitle = ResourceStrings.Get("CreateStampDialog.Title"),
			                             	Description = ResourceStrings.Get("CreateStampDialog.Description"),
			                             	DialogHelpText = ResourceStrings.Get("CreateStampDialog.HelpText"),
			                             	Image = Images32.Rubberstamp,
			                             	TextBoxMaxLength = 255,
			                             	TextBoxValue = stampName
			                             })
			{
				// The dialog reopens after an empty name or a name or field conflict. Cancel
				// leaves the loop and returns null.
				while(stampInputDialog.ShowDialog() == DialogResult.OK)
				{
					string name = stampInputDialog.TextBoxValue.TrimToNull();
					if(name == null)
						TorviviaMessageBox.ShowInfo("CreateStampDialog.NoName", MessageBoxIcon.Error);
					else
					{
						//Create clone of stampfields
						stampFields = Array.ConvertAll(stampFields ?? Empty<StampField>.Array, sf => sf.CloneForSave());
						var selectedStamps = stampInputDialog.SelectedStamps;
						var createStampBasedMagnet = stampInputDialog.CreateStampBasedMagnet;
						var arg = new CreateNewStampArg
						          {
						          	GroupId = groupId,
						          	Name = name,
						          	StampFields = stampFields,
						          	PasswordRequired = passwordRequired,
						          	MagnetIdsIsWhiteList = magnetIdsIsWhiteList,
						          	MagnetIds = magnetIds,
						          };
						var newStampResp = Program.MainForm.AddMessagePredicate<CreateNewStampResponse, CreateNewStampResult>(
							ItemMessageType.StampCreated,
							groupId,
							null,
							() =>
							ServiceClient.TorviviaServiceClient.CreateNewStamp(arg),
							CreateNewStampResult.Successfully);

						switch(newStampResp.Result)
						{
							case CreateNewStampResult.Successfully:
								// The design is the one passed in, or a random one placed by the
								// new stamp's GetRandomVisualStampDef. The exists flag is set only
								// when the server accepts it.
								if(setStampDesign)
								//Sizging StampDesign
									if(ServiceClient.TorviviaServiceClient.UpdateVisualStampDef(new UpdateVisualStampDefArg
									                                                          {
									                                                          	StampId = newStampResp.Stamp.Id,
									                                                          	VisualStampDef =
									                                                          		visualStampDef ??
									                                                          		newStampResp.Stamp.GetRandomVisualStampDef()
									                                                          }).Result ==
									   UpdateVisualStampDefResult.Successfully)
										newStampResp.Stamp.VisualStampDefExists = true;
								break;
							case CreateNewStampResult.StampAlreadyExists:
								TorviviaMessageBox.ShowInfo("Error.StampAlreadyExists", MessageBoxIcon.Error);
								continue;
							case CreateNewStampResult.FieldAlreadyExists:
								TorviviaMessageBox.ShowInfo("Error.FieldAlreadyExists", MessageBoxIcon.Error);
								continue;
							// Any other result ends creation and returns null without another
							// prompt.
							default:
								return null;
						}
						var newStamp = newStampResp.Stamp;
						// The magnet work runs through Tools.StartTask. The stamp's magnet and
						// user settings are set by that work, which also puts the stamp into the
						// tree and toolbox.
						if(createStampBasedMagnet)
						{
							Action work = () =>
							              {
							              	// The magnet condition is an AND of "not stamped by
							              	// the new stamp" and "stamped by" each stamp chosen in
							              	// the dialog. It matches content that still needs the
							              	// new stamp.
							              	var root = new ConditionGroup {Operator = LogicalOperator.And};
							              	var roots = new List<Condition>{new ContentIsNotStampedCondition{StampId = newStamp.Id}};
							              	if (selectedStamps.HasValues())
							              		roots.AddRange(selectedStamps.Select(selectedStamp => new ContentIsStampedCondition() {StampId = selectedStamp.Id}).ToArray());
							              	root.SubConditions = roots.ToArray();
							              	var mag = ServiceClient.CreateMagnet(name, groupId, root);
							              	if(mag == null)
							              	{
							              		TorviviaMessageBox.ShowError("ErrorMessage.ErrorCreatingMagnet", true);
							              		return;
							              	}
							              	var stampId = newStamp.Id;
							              	// Restricts the new stamp to the new magnet and to the
							              	// logged-on user through whitelists, and resends the
							              	// cloned fields.
							              	var updResp =
							              		Program.MainForm.AddMessagePredicate<UpdateStampResponse, UpdateStampResult>(
							              			ItemMessageType.StampChanged,
							              			groupId,
							              			stampId,
							              			() =>
							              			ServiceClient.TorviviaServiceClient.UpdateStamp(new UpdateStampArg()
							              			                                              {
							              			                                              	StampId = stampId,
							              			                                              	MagnetIds = new[] {mag.Id},
							              			                                              	MagnetIdsIsWhiteList = true,
							              			                                              	UserIds = new[] {LogonDialog.AuthenticatedUserId},
							              			                                              	UserIdsIsWhiteList = true,
							              			                                              	StampFields = stampFields
							              			                                              }),
							              			UpdateStampResult.Successfully);
							              	if(updResp.Result != UpdateStampResult.Successfully)
							              		TorviviaMessageBox.ShowError("ErrorMessage.CannotSaveChangesOnStamp", true);
							              	//Das UpdateStampResult.Successfully wird immer bei AddMessagePredicate kommen
							              	newStamp.MagnetIds = new[] {mag.Id};
							              	newStamp.MagnetIdsIsWhiteList = true;
							              	newStamp.UserIds = new[] {LogonDialog.AuthenticatedUserId};
							              	newStamp.UserIdsIsWhiteList = true;
							              	GroupControl.AddToStampTree(groupId, newStamp);
							              	Program.MainForm.Toolbox.Show(newStamp, null, selectedTab: ToolboxTab.None);
							              	Program.MainForm.Toolbox.ShowTab(ToolboxTab.StampDesign);
							              };
							Tools.StartTask(work, true);
						}
						else
						{
							GroupControl.AddToStampTree(groupId, newStampResp.Stamp);
							Program.MainForm.Toolbox.Show(newStamp, null, selectedTab: ToolboxTab.None);
							Program.MainForm.Toolbox.ShowTab(ToolboxTab.StampDesign);
						}
						return newStamp;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds one indented line per unstamped content: the content name, then either the stamp
		/// action's own error text or the localised text for the reason. An action's error text is
		/// used only for AbortedByStampAction with a non-empty message.
		/// </summary>
		internal static void ShowStampContentMessage(IEnumerable<NotStamped> notStampedContentIds, ProgressDialog progress = null)
		{
			var message = string.Empty;
			foreach(var item in notStampedContentIds)
			{
				message += Constants.IndentedNewLine + Cache.Names.GetContentName(item.ContentId) + ": ";
				if(item.Reason == NotStampedReason.AbortedByStampAction && !item.ErrorMessage.IsNullOrEmpty())
					message += item.ErrorMessage;
				else
					message += ResourceStrings.Get("StampContentsResult." + item.Reason);
			}
			// With a progress dialog, the error is shown through it. Otherwise a standalone error
			// box is shown. An empty input still shows the message with an empty list.
			if(progress != null)
				progress.ShowMessageBox(string.Format(ResourceStrings.Get("Error.StampContentPartialSuccessfully"), message), false, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
				TorviviaMessageBox.ShowFormatedError("Error.StampContentPartialSuccessfully", message);
		}

		/// <summary>
		/// Default icons used when the content has no icon of its own.
		/// </summary>
		protected override Images16 GetDefaultImage16()
		{
			return Images16.Rubberstamp;
		}

		protected override Images32 GetDefaultImage32()
		{
			return Images32.Rubberstamp;
		}

		protected override Images48 GetDefaultImage48()
		{
			return Images48.Rubberstamp;
		}

		#region IImageItem

		/// <summary>
		/// Looks up the content's 12-pixel icon in the icon cache, with the rubber-stamp icon as
		/// the fallback.
		/// </summary>
		public Images12 Image12()
		{
			return Cache.Icons.Get12(this.GetContentId(), Images12.RubberStamp);
		}

		/// <summary>
		/// MemberwiseClone is a shallow copy, so the clone shares this stamp's id arrays and cached
		/// field, action and design objects.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Produces a 160×120 preview. It uses the rendered design when one can be built, and
		/// otherwise the 48-pixel icon on a light background.
		/// </summary>
		public Image Image160()
		{
			var imageBoxSize = new Size(160, 120);
			var image = StampImageExample;
			if(image != null)
			{
				// Drawing the design onto a white bitmap of the same size gives transparent areas
				// a white background before the result is centred in the box.
				using(var clone = new Bitmap(image.Width, image.Height))
				using(var gr = Graphics.FromImage(clone))
				{
					gr.FillRectangle(Color.White, clone.Size);
					gr.DrawImage(image, 0, 0);
					return clone.ToCenteredImage(imageBoxSize);
				}
			}
			var img = Image48(false).Image;
			// The background is a brightened version of the icon's dominant colour, with
			// WhiteSmoke as the fallback. The icon is centred on top.
			using(var tmpBitmap = img.GetDominantColor(Color.WhiteSmoke).GetBrightColor(150).ToImage(imageBoxSize))
			{
				return tmpBitmap.OverlayImage(img, ContentAlignment.MiddleCenter);
			}
		}
		#endregion

	}
}
