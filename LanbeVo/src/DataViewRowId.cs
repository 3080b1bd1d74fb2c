using System;

namespace LanbeVo
{
  /// <summary>
  /// Uniquely identifies a row by its content id.
  /// </summary>
  public struct DataViewRowId : IRowId
  {
    private readonly Guid _contentId;

    /// <summary>
    /// Creates a new row id based on the specified content id.
    /// </summary>
    public DataViewRowId( Guid contentId )
    {
      _contentId = contentId;
    }

    /// <summary>
    /// Equal only to another DataViewRowId with the same content id; any other IRowId type compares
    /// unequal.
    /// </summary>
    public bool Equals( IRowId other )
    {
      return other is DataViewRowId && ((DataViewRowId)other)._contentId.Equals( _contentId );
    }
  }
}
