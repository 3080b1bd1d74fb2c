/*
 * Event argument types that hand a DataView column to handlers. A base class holds the column, and
 * subclasses add data for a resize (the column's index and new width) or add nothing for a
 * selection. A separate type reports a sort change with its column and a Windows Forms SortOrder.
 * Every field is readonly and set only in the constructor.
 */
using System;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace LanbeVo
{
  [PublicAPI]
  public class DataViewColumnEventArgs : EventArgs
  {
    [PublicAPI]
    public readonly DataViewColumn Column;

    [PublicAPI]
    public DataViewColumnEventArgs( DataViewColumn column )
    {
      Column = column;
    }
  }
  
  [PublicAPI]
  public sealed class DataViewColumnResizedEventArgs : DataViewColumnEventArgs
  {
    [PublicAPI]
    public readonly int ColumnIndex;
    [PublicAPI]
    public readonly int NewWidth;

    [PublicAPI]
    public DataViewColumnResizedEventArgs( DataViewColumn column, int index, int newWidth ) : base( column )
    {
      ColumnIndex = index;
      NewWidth = newWidth;
    }
  }

  [PublicAPI]
  public class DataViewColumnSelectedEventArgs : DataViewColumnEventArgs
  {
    [PublicAPI]
    public DataViewColumnSelectedEventArgs( DataViewColumn column ) : base( column )
    {
    }
  }

  public class DataViewSortChangedEventArgs : EventArgs
  {
    public readonly DataViewColumn SortColumn;

    public readonly SortOrder SortOrder;

    public DataViewSortChangedEventArgs( DataViewColumn column, SortOrder sortOrder )
    {
      SortColumn = column;
      SortOrder = sortOrder;
    }
  }
}
