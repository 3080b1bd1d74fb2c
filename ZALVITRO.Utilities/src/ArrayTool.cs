/*
 * Static helpers for arrays: equality checks that compare element by element with a choice over
 * how null and empty relate, joining two arrays, filling a new array with one value, and splitting
 * a leading chunk off an array held in a caller's variable. The three equality methods share one
 * shape. They settle null and length cases first, then scan backwards and stop at the first
 * differing element. No method keeps state between calls.
 */
using System;
using JetBrains.Annotations;

namespace ZALVITRO.Utilities
{
  public static class ArrayTool
  {
    [PublicAPI, Pure, ContractAnnotation("a1:null,a2:null=>true; a1:null,a2:notnull,emptyEqualsNull:false=>false; a1:notnull,a2:null,emptyEqualsNull:false=>false")]
    public static bool ReferencesArrayEquals<T>(T[] a1, T[] a2, bool emptyEqualsNull = false)
      where T : class
    {
      // With emptyEqualsNull set, null and zero-length arrays count as the same value: a null a1
      // and an empty a2 compare equal, while a null a1 and a one-element a2 do not.
      if(emptyEqualsNull)
      {
        if(a1 == null || a1.Length == 0)
          return a2 == null || a2.Length == 0;
        if(a2 == null || a2.Length == 0)
          return false;
      }
      else
      {
        if(a1 == null)
          return a2 == null;
        if(a2 == null)
          return false;
      }
      if(a1.Length != a2.Length)
        return false;
      // Elements are compared by reference identity, not by Equals, so two distinct string
      // instances with the same text count as different.
      var i = a1.Length;
      while(--i >= 0)
      {
        // ReSharper disable once PossibleNullReferenceException
        if(!ReferenceEquals(a1[i], a2[i]))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Same null and empty rules as ReferencesArrayEquals, but elements are compared with
    /// IEquatable&lt;T&gt;.Equals, which the struct constraint lets run without boxing.
    /// </summary>
    [PublicAPI, Pure, ContractAnnotation("a1:null,a2:null=>true; a1:null,a2:notnull,emptyEqualsNull:false=>false; a1:notnull,a2:null,emptyEqualsNull:false=>false")]
    public static bool EquatableStructsArrayEquals<T>(T[] a1, T[] a2, bool emptyEqualsNull = false)
      where T : struct, IEquatable<T>
    {
      if(emptyEqualsNull)
      {
        if(a1 == null || a1.Length == 0)
          return a2 == null || a2.Length == 0;
        if(a2 == null || a2.Length == 0)
          return false;
      }
      else
      {
        if(a1 == null)
          return a2 == null;
        if(a2 == null)
          return false;
      }
      if(a1.Length != a2.Length)
        return false;
      var i = a1.Length;
      while(--i >= 0)
      {
        // ReSharper disable once PossibleNullReferenceException
        if(!a1[i].Equals(a2[i]))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Unlike the generic methods, null and empty stay distinct here: a null array equals only
    /// another null array.
    /// </summary>
    [PublicAPI, Pure, ContractAnnotation("a1:null,a2:null=>true; a1:null,a2:notnull=>false; a1:notnull,a2:null=>false")]
    public static bool Equals(byte[] a1, byte[] a2)
    {
      if(a1 == null)
        return a2 == null;
      if(a2 == null || a1.Length != a2.Length)
        return false;
      var i = a1.Length;
      while(--i >= 0)
      {
        // ReSharper disable once PossibleNullReferenceException
        if(a1[i] != a2[i])
          return false;
      }
      return true;
    }

    // array == null only if left == null and right == null
    // array != null only if left != null or right != null
    // If either one is null or empty, array is a reference of the other.
    // If both are non-empty, new array is returned. Length=left.Length + right.Length
    [CanBeNull, PublicAPI, ContractAnnotation("left:null,right:null=>null; left:notnull=>notnull; right:notnull=>notnull")]
    public static T[] Concat<T>([CanBeNull] T[] left, [CanBeNull] T[] right)
    {
      // When either side is null or empty, the other argument itself is returned, not a copy.
      // Example: Concat(null, b) is b itself, while arrays of lengths 2 and 3 give a new array of
      // 5, with left at 0..1 and right at 2..4.
      if(left == null)
        return right;
      if(right == null || right.Length == 0)
        return left;
      var leftLength = left.Length;
      if(leftLength == 0)
        return right;
      var result = new T[leftLength + right.Length];
      Array.Copy(left, result, leftLength);
      Array.Copy(right, 0, result, leftLength, right.Length);
      return result;
    }

    // array != null
    [NotNull, PublicAPI]
    public static T[] GetPopulatedArray<T>(int size, T value)
    {
      // Counting size down fills every slot; a size of zero gives an empty array, and a negative
      // size throws from the array creation.
      var result = new T[size];
      while(--size >= 0)
        result[size] = value;
      return result;
    }

    [NotNull, PublicAPI]
    public static T[] ExtractUpTo<T>(ref T[] array, int count)
    {
      // Returns the first count elements and replaces the caller's array with what remains.
      // Example: a 5-element array with count 2 returns elements 0..1 and leaves the variable
      // holding a new array of the former elements 2..4.
      if(count < 0)
        throw new ArgumentOutOfRangeException("count");
      if(array == null || array.Length <= 0 || count == 0)
        return Empty<T>.Array;
      var restSize = array.Length - count;
      // When count covers the whole array, the original array object is handed back without
      // copying and the variable is set to Empty<T>.Array.
      if(restSize <= 0)
      {
        var original = array;
        array = Empty<T>.Array;
        return original;
      }
      var result = new T[count];
      Array.Copy(array, result, count);
      var rest = new T[restSize];
      Array.Copy(array, count, rest, 0, restSize);
      array = rest;
      return result;
    }
  }
}
