/*
 * Serves one group's content rows from PersonalDesktop.AllContents to a paged consumer. Refresh
 * snapshots the group's content into an array, Get pages over that snapshot, and
 * MaxItemCountChanged fires only when a refresh changes the row count.
 */
using System;
using System.Linq;
using LanbeVo;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	public class PersonalDesktopDataRowRepository:IDataRowRepository
	{
		private readonly Guid _groupId;
		private IDataRow[] _rows;
		public PersonalDesktopDataRowRepository(Guid groupId)
		{
			_groupId=groupId;
			Refresh();
		}
		public IDataRow[] Get(Int32 startIndex,Int32 itemCount)
		{
			// Example: with 10 rows, Get(8,5) returns rows 8 and 9, and Get(11,5) returns an empty
			// array.
			return startIndex>_rows.Length?Empty<IDataRow>.Array:_rows.Skip(startIndex).Take(itemCount).ToArray();
		}
		public Int32 MaxItemCount {get {return _rows.GetLength();}}
		public event EventHandler MaxItemCountChanged;
		public void Refresh()
		{
			Int32 oldItemCount=_rows.GetLength();
			var contentGroup=PersonalDesktop.AllContents.GetGroup(_groupId);
			_rows=(null==contentGroup?null:contentGroup.Content).NullToEmpty().ToArray(NullOrEmptyConversion.NoConversion);
			if(_rows.GetLength()!=oldItemCount)
				MaxItemCountChanged.InvokeEvent(this);
		}
	}
}
