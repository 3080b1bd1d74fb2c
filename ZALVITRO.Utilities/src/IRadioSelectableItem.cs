/*
 * Contract for an item that reports whether it is selected, can be deselected, and raises a
 * cancellable Selecting event.
 */
using System.ComponentModel;

namespace ZALVITRO.Utilities {
	public interface IRadioSelectableItem {
		bool Selected { get; }
		bool Deselect();
		event CancelEventHandler Selecting;
	}
}
