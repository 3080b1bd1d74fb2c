/*
 * Represents a selection of recycle-bin items as a toolbox item. The constructor copies the given
 * ids and folds each one into a fixed base with CombineXor to form the id. The menu offers restore
 * and delete-finally. Either action sets the count to zero, shows the recycle bin, and passes a
 * service call with the stored ids to Tools.StartTask.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVo;
using GarleVia;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
	public sealed class RecycleBinSelection : IToolboxItem
	{
		static readonly Guid BaseId = new Guid("{0F30AC04-EE1E-43D8-A83C-75695AFE7B02}");

		readonly Guid _id;

		[NotNull]
		readonly List<Guid> _selectedIds;

		/// <summary>
		/// Starts as the number of ids and is set to 0 once restore or delete runs. After that,
		/// Menus returns an empty list and a second click does nothing.
		/// </summary>
		int _count;

		internal RecycleBinSelection([NotNull] Guid[] contentIds)
		{
			// The List constructor copies the array, so later changes to the caller's array leave
			// the ids sent to the service unchanged.
			_selectedIds = new List<Guid>(contentIds);
			_count = contentIds.Length;
			_id = BaseId;
			// Ids are folded in array order, starting from BaseId. With an empty array, _id stays
			// equal to BaseId and _count is 0, so the menu is empty.
			foreach (Guid id in _selectedIds)
				_id = _id.CombineXor(id);
		}

		Guid IIdItem.Id
		{
			get { return _id; }
		}

		string INamedItem.Name
		{
			get
			{
				return string.Format(Resources.ResourceStrings.Get("MultiSelection.RecycleBinContent"), _count);
			}
		}

		Images16 INamedItem.Image16()
		{
			return Images16.Trash;
		}

		Images32 INamedItem.Image32(bool withOverlay)
		{
			return Images32.Trash;
		}

		IToolboxItem IHasToolboxItem.ToolboxItem
		{
			get { return this; }
		}

		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, IContentSource contentSource)
		{
			if (_count <= 0)
				return new List<ContentMenuDef>();

			return new List<ContentMenuDef>
			       {
			       	new ContentMenuDef("MenuItem.Restore", MenuImage.Restore, content =>
			       	                                                          {
			       	                                                          	// Catches a click on a menu built before the count
			       	                                                          	// was cleared. Both entries check the same field, so
			       	                                                          	// only the first of restore or delete runs for a
			       	                                                          	// selection.
			       	                                                          	if (_count == 0)
			       	                                                          		return;
			       	                                                          	// The count is cleared before the task is started,
			       	                                                          	// so a click that comes while the service call is
			       	                                                          	// still pending is already refused.
			       	                                                          	_count = 0;

			       	                                                          	Program.MainForm.Toolbox.Show(RecycleBin.Instance);
			       	                                                          	// ToArray makes a fresh copy of the ids for the
			       	                                                          	// request argument.
			       	                                                          	Tools.StartTask(() => ServiceClient.RestoreContents(new TorviviaServiceReference.RestoreContentsArg(_selectedIds.ToArray())));
			       	                                                          }),
			       	new ContentMenuDef("MenuItem.DeleteFinally", MenuImage.DeleteFinally, content =>
			       	                                                                      {
			       	                                                                      	if (_count == 0)
			       	                                                                      		return;
			       	                                                                      	_count = 0;
			       	                                                                      	Program.MainForm.Toolbox.Show(RecycleBin.Instance);
			       	                                                                      	// Same order as restore: clear the count, show the
			       	                                                                      	// bin, then start the service call.
			       	                                                                      	Tools.StartTask(() => ServiceClient.DeleteTrashedContents(new TorviviaServiceReference.DeleteTrashedContentsArg(_selectedIds.ToArray())));
			       	                                                                      }),

			       };
		}

		bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
		{
			var o = other as RecycleBinSelection;
			// The count is compared as well as the id. A used selection (count 0) therefore no
			// longer matches a new selection of the same ids (count 3, say).
			return o != null && o._count == _count && o._id == _id;
		}

		ToolBoxItemType IToolboxItem.ToolBoxItemType
		{
			get { return ToolBoxItemType.RecycleBinSelection; }
		}
	}
}
