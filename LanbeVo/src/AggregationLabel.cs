/*
 * Shows a column's Detail text in an auto-ellipsis label and keeps it current by subscribing to
 * the column detail's TextChanged event. The subscription is dropped when the handle is destroyed
 * or the control is disposed, whichever comes first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;

namespace LanbeVo
{
	public sealed class AggregationLabel : LabelBase
	{
		#region Variables
		
		private DataViewColumnDetail _columnDetail;

		#endregion
		
		#region Constructors
		
		public AggregationLabel(int height, DataViewColumnDetail columnDetail)
		{
			AutoEllipsis = true;
			Height = height;
			Top = 8;

			// With no column detail, the label keeps its default alignment, stays empty and never
			// subscribes.
			if (columnDetail == null)
				return;

			TextAlign = columnDetail.RightAlign ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
			
			_columnDetail = columnDetail;
			
			_columnDetail.TextChanged += OnColumnDetailTextChanged;
			Text = columnDetail.Detail.NullToEmpty();
		}
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Handle updates coming from datagridview aggregation label for this column
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnColumnDetailTextChanged(object sender, EventArgs args)
		{
			this.InvokeAction(
			() =>
				{
					// A change can still arrive after disposal, so a disposed label is left
					// untouched.
					if (!IsDisposed)
						Text = _columnDetail.Detail.NullToEmpty();
				}, false);
		}
		#endregion
		
		#region Events
		
		protected override void OnHandleDestroyed(EventArgs e)
		{
			ReleaseEvents();
			base.OnHandleDestroyed(e);
		}

		protected override void Dispose(bool disposing)
		{
			ReleaseEvents();
			base.Dispose(disposing);
		}

		private void ReleaseEvents()
		{
			// The field is set to null after the first release, so whichever of the two callers
			// runs second does nothing.
			if (_columnDetail == null)
				return;

			_columnDetail.TextChanged -= OnColumnDetailTextChanged;
			_columnDetail = null;
		}
		#endregion
	}
}
