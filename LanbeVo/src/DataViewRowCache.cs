using System;
using System.Collections.Generic;
using System.Linq;
using ZALVITRO.Utilities;

namespace LanbeVo
{
  /// <summary>
  /// Thread safe insertion/retrieval of IDataRow items.
  /// </summary>
  public class DataViewRowCache
  {
    private readonly object _dataRowCacheLock = new object();
    private readonly Dictionary<int,IDataRow> _dataRowCache = new Dictionary<int, IDataRow>();
    public int MaxItemCount;

    /// <summary>
    /// Current number of stored items in cache.
    /// </summary>
    public int Count
    {
      get
      {
        lock(_dataRowCacheLock)
          return _dataRowCache.Count;
      }
    }

    /// <summary>
    /// Clips the range end to one past the highest cached key. Example: keys 10..14, start 10,
    /// count 20, MaxItemCount 100 gives min(30, 15) = 15.
    /// </summary>
    private int GetCurrentMaxIndex( int startIndex, int count )
    {
      lock( _dataRowCacheLock )
        return Math.Min( GetMaxIndex( startIndex, count ), _dataRowCache.Keys.Max() + 1 );
    }

    /// <summary>
    /// Exclusive end index, limited to MaxItemCount; returns 0 when the cache is empty so callers
    /// can stop early.
    /// </summary>
    private int GetMaxIndex( int startIndex, int count )
    {
      lock( _dataRowCacheLock )
        return _dataRowCache.Count > 0 ? ( startIndex + count ).LimitTo( maximum: MaxItemCount ) : 0;
    }

    /// <summary>
    /// Gets first row with the matching row id.
    /// </summary>
    public IDataRow GetRowById( IRowId rowId )
    {
      lock( _dataRowCacheLock )
        return _dataRowCache.Values.FirstOrDefault( row => row.RowId.Equals( rowId ) );
    }

    /// <summary>
    /// Gets first row of matching type.
    /// </summary>
    public T GetFirstRowOfType<T>() where T : IDataRow
    {
      lock( _dataRowCacheLock )
        return _dataRowCache.Values.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Gets row of the matching type after the row with the matching row id, wrapping around to the first one. Returns the default if the row is not found.
    /// </summary>
    public T GetNextRow<T>( T current ) where T : IDataRow
    {
      // Order follows the dictionary's enumeration of values, not the key order.
      lock( _dataRowCacheLock )
      {
        var ofType = _dataRowCache.Values.OfType<T>().ToList();

        if( ofType.Count <= 0 )
          return default( T );

        var currentRowId = current.RowId;
        var currentRowIndex = ofType.FindIndex( r => currentRowId.Equals( r.RowId ) );
        if( currentRowIndex < 0 )
          return default( T );
        // Stepping past the last row wraps to the first; with a single row the same row comes
        // back.
        if( ++currentRowIndex == ofType.Count )
          currentRowIndex = 0;
        return ofType[currentRowIndex];
      }
    }

    /// <summary>
    /// Gets row of the matching type before the row with the matching row id, wrapping around to the last one. Returns the default if the row is not found.
    /// </summary>
    public T GetPrevRow<T>( T current ) where T : IDataRow
    {
      lock( _dataRowCacheLock )
      {
        var ofType = _dataRowCache.Values.OfType<T>().ToList();

        if( ofType.Count <= 0 )
          return default( T );

        var currentRowId = current.RowId;
        var currentRowIndex = ofType.FindIndex( r => currentRowId.Equals( r.RowId ) );
        if( currentRowIndex < 0 )
          return default( T );
        // The first row wraps to the last.
        if( currentRowIndex == 0 )
          currentRowIndex = ofType.Count;
        return ofType[currentRowIndex - 1];
      }
    }
    
    public void Replace( IDataRow newRow )
    {
      if( newRow == null )
        return;
      lock( _dataRowCacheLock )
      {
        var found = _dataRowCache.FirstOrDefault( pair => pair.Value.RowId.Equals( newRow.RowId ) );
        // A row id not present in the cache leaves it unchanged; the new row takes the old row's
        // index.
        if( found.IsNotDefault() )
          _dataRowCache[found.Key] = newRow;
      }
    }

    /// <summary>
    /// Gets array of IDataRow from cache based on the specified index and count.
    /// </summary>
    /// <param name="startIndex">Key to get the range of IDataRow from cache. Equivalent to the virtual index in the list view control.</param>
    /// <param name="count">How many IDataRows to get.</param>
    public IDataRow[] Get( int startIndex, int count )
    {
      lock( _dataRowCacheLock )
      {
        // The start index must be cached, otherwise an empty array comes back even if later
        // indices exist.
        if( !_dataRowCache.ContainsKey( startIndex ) )
          return Empty<IDataRow>.Array;
        var buffer = new List<IDataRow>( count );
        var maxIndex = GetCurrentMaxIndex( startIndex, count );
        // Assumes keys are contiguous from startIndex; a gap inside the range throws
        // KeyNotFoundException.
        for( var i = startIndex; i < maxIndex; i++ )
          buffer.Add( _dataRowCache[i] );
        return buffer.ToArray();
      }
    }

    /// <summary>
    /// Returns whether the specified range of indices exists in the cache.
    /// </summary>
    /// <param name="startIndex">Key to get the range of IDataRow from cache. Equivalent to the virtual index in the list view control.</param>
    /// <param name="count">How many IDataRows to check.</param>
    public bool Contains( int startIndex, int count )
    {
      lock( _dataRowCacheLock )
      {
        var maxIndex = GetMaxIndex( startIndex, count );
        // An empty cache, or a range ending at zero, never counts as contained.
        if( maxIndex == 0 )
          return false;
        for( var i = startIndex; i < maxIndex; i++ )
          if( !_dataRowCache.ContainsKey( i ) )
            return false;
        return true;
      }
    }

    /// <summary>
    /// Clears cache.
    /// </summary>
    public void Clear()
    {
      lock( _dataRowCacheLock )
        _dataRowCache.Clear();
    }
    
    /// <summary>
    /// Set items in cache.
    /// </summary>
    public void Set( int index, IDataRow[] rows )
    {
      lock( _dataRowCacheLock )
      {
        // Set replaces the whole cache; rows fill indices index, index+1, and so on.
        Clear();
        foreach( var row in rows )
          _dataRowCache[index++] = row;
      }
    }
  }
}
