/*
 * Compare calls x.CompareTo(y); Null is never assigned, so it stays null.
 */
using System;

namespace ZALVITRO.Utilities
{
	public static class StructComparison<T> where T : struct, IComparable<T>
	{
		public static readonly Comparison<T> Null;
		public static readonly Comparison<T> Compare = delegate(T x, T y) { return x.CompareTo(y); };
	}
}
