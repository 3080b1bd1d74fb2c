using System;

namespace LanbeVo
{
	/// <summary>
	/// The text a column shows below the rows (a count or a total); TextChanged tells the footer
	/// label to show the new Detail.
	/// </summary>
	public abstract class DataViewColumnDetail
	{
		private string _detail;

		public event EventHandler TextChanged;

		public abstract bool RightAlign { get; }

		public string Detail
		{
			get { return _detail; }
			protected set
			{
				if (_detail == value)
					return;
				_detail = value;
				var handler = TextChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}
	}
}
