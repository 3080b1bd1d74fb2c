/*
 * A modal list of the language items it is given. OK, Enter or a double-click on an item accepts
 * the choice, and SelectedCulture then returns the Language of the selected item.
 */
using System.Windows.Forms;

namespace LorvoMex
{
	/// <summary>
	/// Lets the user pick one of the languages offered; SelectedCulture is its culture name.
	/// </summary>
	internal sealed class CultureSelectionDialog : Form
	{
		private readonly ListBox _listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

		public CultureSelectionDialog(LangComboBoxItem[] items, string title)
		{
			Text = title;
			ClientSize = new System.Drawing.Size(320, 400);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;

			_listBox.Items.AddRange(items);
			// Preselecting the first item means SelectedCulture is never null after OK when the
			// list has entries.
			if (items.Length > 0)
			{
				_listBox.SelectedIndex = 0;
			}
			// A double-click only closes the dialog when an item is selected.
			_listBox.DoubleClick += (s, e) => { if (_listBox.SelectedItem != null) DialogResult = DialogResult.OK; };

			// OK is disabled when there are no items, so an empty list can only be cancelled.
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Enabled = items.Length > 0 };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(3) };
			buttonPanel.Controls.Add(okButton);
			buttonPanel.Controls.Add(cancelButton);

			// The Fill list is added before the Bottom button panel, so the panel keeps its
			// 30-pixel strip.
			Controls.Add(_listBox);
			Controls.Add(buttonPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public string SelectedCulture
		{
			get
			{
				// The cast requires every item to be a LangComboBoxItem. With no selection, the
				// property returns null.
				var item = (LangComboBoxItem)_listBox.SelectedItem;
				return item == null ? null : item.Language;
			}
		}
	}
}
