/*
 * A single shared comparer for Guid and nullable Guid that can be used for sorting and as a
 * dictionary key comparer. A missing value orders before any Guid and equals only another missing
 * value.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace ZALVITRO.Utilities
{
  // ReSharper disable UnusedMember.Global
  public sealed class GuidComparer : IComparer<Guid>, IComparer<Guid?>, IEqualityComparer<Guid>, IEqualityComparer<Guid?>
  {
    [PublicAPI]
    public static readonly GuidComparer Instance = new GuidComparer();

    private GuidComparer()
    {
    }

    public int Compare(Guid x, Guid y)
    {
      return x.CompareTo(y);
    }

    public int Compare(Guid? x, Guid? y)
    {
      if(!x.HasValue)
      {
        if(!y.HasValue)
          return 0;
        return -1;
      }
      if(!y.HasValue)
        return 1;
      return x.Value.CompareTo(y.Value);
    }

    public bool Equals(Guid x, Guid y)
    {
      return x.Equals(y);
    }

    public bool Equals(Guid? x, Guid? y)
    {
      if(x.HasValue)
      {
        if(y.HasValue)
          return x.Value.Equals(y.Value);
        return false;
      }
      return !y.HasValue;
    }

    public int GetHashCode(Guid obj)
    {
      return obj.GetHashCode();
    }

    /// <summary>
    /// Nullable's GetHashCode gives 0 for a missing value, which agrees with Equals treating all
    /// missing values as equal.
    /// </summary>
    public int GetHashCode(Guid? obj)
    {
      return obj.GetHashCode();
    }
  }
}
