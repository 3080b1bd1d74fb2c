/*
 * Shared empty and no-op values for type T: a zero-length array, also exposed as List, a
 * do-nothing action, two constant predicates, default(T), and an enumerator that never yields.
 */
using System;
using System.Collections.Generic;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
	public static class Empty<T>
	{
		[NotNull]
		public static IList<T> List
		{
			// Returns the same fixed-size array, so Add or Remove through IList throws
			// NotSupportedException.
			get { return Array; }
		}

		[NotNull]
		public static readonly T[] Array = new T[0];
		[NotNull]
		public static readonly Action<T> Action = delegate { };
		[NotNull]
		public static readonly Predicate<T> FalsePredicate = delegate { return false; }, TruePredicate = delegate { return true; };
		public static readonly T Value = default(T);

		public sealed class Enumerator : IEnumerator<T>
		{
			public static readonly Enumerator Instance = new Enumerator();

			private Enumerator()
			{
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				return false;
			}

			public void Reset()
			{
			}

			public T Current
			{
				// Throws on every read, since MoveNext never succeeds.
				get { throw new InvalidOperationException(); }
			}

			object System.Collections.IEnumerator.Current
			{
				get { return Current; }
			}
		}
	}
}
