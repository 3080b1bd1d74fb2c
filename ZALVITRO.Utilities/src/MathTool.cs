/*
 * Equality checks for floating-point values that settle the special cases and leave ordinary
 * finite differences to the caller.
 */
using JetBrains.Annotations;

namespace ZALVITRO.Utilities
{
  public static class MathTool
  {
    /// <summary>
    /// Returns true when the values are equal or both are NaN or the same infinity, false when only
    /// one is special, and null when both are finite and differ. Example: (NaN, NaN) gives true,
    /// (1, NaN) false, and (1, 1.1) null.
    /// </summary>
    public static bool? DoubleEquals(double value, double other)
    {
      if(value == other)
        return true;

      if(double.IsNaN(value))
        return double.IsNaN(other);

      if(double.IsNegativeInfinity(value))
        return double.IsNegativeInfinity(other);

      if(double.IsPositiveInfinity(value))
        return double.IsPositiveInfinity(other);

      if(double.IsNaN(other) || double.IsInfinity(other))
        return false;

      return null;
    }

    public static bool? FloatEquals(float value, float other)
    {
      if(value == other)
        return true;

      if(float.IsNaN(value))
        return float.IsNaN(other);

      if(float.IsNegativeInfinity(value))
        return float.IsNegativeInfinity(other);

      if(float.IsPositiveInfinity(value))
        return float.IsPositiveInfinity(other);

      if(float.IsNaN(other) || float.IsInfinity(other))
        return false;

      return null;
    }
  }
}
