/*
 * An exception type with the standard parameterless and message constructors, adding no data.
 */
using System;

namespace ZALVITRO.Utilities
{
  public class NotReachableCodeException : Exception
  {
    public NotReachableCodeException() : base()
    {
    }

    public NotReachableCodeException(string message) : base(message)
    {
    }
  }
}
