using System;

namespace LanbeVo
{
	/// <summary>
	/// One column of a DataView's details view; rows give its text through IDataRow.GetColumnText.
	/// </summary>
	public abstract class DataViewColumn : IEquatable<DataViewColumn>
	{
		/// <summary>
		/// Shown width in pixels, null for the default width; the view writes the user's resizing
		/// back here.
		/// </summary>
		public int? Width { get; set; }

		public event EventHandler HeaderTextChanged;

		public abstract DataViewColumnType ColumnType { get; }
		public abstract bool IsNameColumn { get; }
		public abstract bool RightAligned { get; }
		public abstract string HeaderText { get; }
		public abstract bool Sortable { get; }
		public abstract DataViewColumnDetail ColumnDetail { get; }

		public abstract bool Equals(DataViewColumn other);

		protected void InvokeHeaderTextChanged()
		{
			var handler = HeaderTextChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
