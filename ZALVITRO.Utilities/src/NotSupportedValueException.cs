/*
 * An exception for an unsupported numeric or enum value, with a message such as "Not supported
 * Int32:5" built from the type name and the value.
 */
using System;
using JetBrains.Annotations;

namespace ZALVITRO.Utilities
{
  public class NotSupportedValueException<T> : NotSupportedException
    where T : struct, IComparable, IConvertible, IFormattable
  {
    private static readonly string BaseMessage = "Not supported " + typeof(T).Name + ':';

    public NotSupportedValueException(T value)
      : base(BaseMessage + value)
    {
    }
  }
}
