/*
 * Gives any value a CastArgument call that wraps it with its argument name, so that callers can
 * then convert it with To.
 */
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
  public static class CastExtensions
  {
    [NotNull, PublicAPI]
    public static IArgumentCaster<TIn> CastArgument<TIn>([CanBeNull]this TIn value, [NotNull][InvokerParameterName]string argumentName)
    {
      return new ArgumentCaster<TIn>(value, argumentName);
    }
  }
}
