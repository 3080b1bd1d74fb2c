#region using
using JetBrains.ReSharper.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
#endregion

namespace ZALVITRO.Utilities
{
	/// <summary>
	/// Controller for radio buttons of class
	/// </summary>
	public sealed class RadioSelectionControler : IDisposable
	{
		/// <summary>
		/// One lock covers adding items, handling Selecting and disposing, so the item list is not
		/// changed while a selection runs.
		/// </summary>
		private readonly object _sync = new object();
		private readonly List<IRadioSelectableItem> _selectableItems = new List<IRadioSelectableItem>();
		private bool _disposed;

		/// <summary>
		/// Adds the specified selectable item.
		/// </summary>
		/// <param name="selectableItem">The selectable item.</param>
		public void Add([NotNull] IRadioSelectableItem selectableItem)
		{
			if (selectableItem == null)
				throw new ArgumentNullException("selectableItem");
			lock (_sync)
			{
				if (_disposed)
					throw new ObjectDisposedException("RadioSelectionControler");
				_selectableItems.Add(selectableItem);
				selectableItem.Selecting += SelectableItemOnSelecting;
			}
		}

		/// <summary>
		/// Before an item is selected every other selected item is asked to deselect; if one
		/// refuses, the selection is cancelled. Items already deselected stay deselected.
		/// </summary>
		private void SelectableItemOnSelecting(object sender, CancelEventArgs cancelEventArgs)
		{
			lock (_sync)
				foreach (var selectedItem in _selectableItems)
					if (selectedItem.Selected && !selectedItem.Deselect())
					{
						cancelEventArgs.Cancel = true;
						break;
					}
		}

		#region Implementation of IDisposable
		///<summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		///</summary>
		///
		///<filterpriority>2</filterpriority>
		public void Dispose()
		{
			// A second call does nothing. Every handler is detached so that items no longer keep
			// this controller alive.
			lock (_sync)
			{
				if (_disposed)
					return;
				foreach (var selectableItem in _selectableItems)
					selectableItem.Selecting -= SelectableItemOnSelecting;
				_selectableItems.Clear();
				_disposed = true;
			}
		}
		#endregion
	}
}
