/*
 * Holds which of three selection kinds a date-time dialog uses and shows it as localized text.
 */
using System;
using LorvoMex;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed class DateSelection
	{
		public SelectionType Type { get; private set; }

		public DateSelection(SelectionType selectionType) { Type = selectionType; }
		/// <summary>
		/// The resource key ends with the enum member name, e.g. Calendar gives
		/// "DateTimeDialog.SelectionType.Calendar".
		/// </summary>
		public override string ToString() { return ResourceStrings.Get("DateTimeDialog.SelectionType." + Type); }

		public enum SelectionType : byte { CurrentTimeStamp = 0, Field = 1, Calendar = 2 }
	}
}
