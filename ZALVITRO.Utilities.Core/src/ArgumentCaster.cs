/*
 * Pairs a value with the name of the argument it came from, so that a failed conversion is
 * reported as an ArgumentException naming that argument.
 */
using System;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
  internal struct ArgumentCaster<TIn> : IArgumentCaster<TIn>
  {
    readonly TIn _value;
    readonly string _argumentName;
    internal ArgumentCaster([CanBeNull]TIn value, [NotNull]string argumentName)
    {
      _value = value;
      _argumentName = argumentName;
    }
    TOut IArgumentCaster<TIn>.To<TOut>()
    {
      try
      {
        // Going through object lets one cast perform unboxing or a reference conversion for any
        // TOut.
        return (TOut)(object)_value;
      }
      catch (InvalidCastException ex)
      {
        throw new ArgumentException(_argumentName + " must be " + typeof(TOut).Name, _argumentName, ex);
      }
    }
  }
}
