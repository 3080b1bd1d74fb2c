using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanbeVo
{
	/// <summary>
	/// Combo box that completes typed text from its items, draws a gray or 2-pixel red border over
	/// the native paint, and can host an image button at its right edge.
	/// </summary>
	public class AutoCompleteComboBox : ComboBox, IHighlightable, IActionButton
	{
		#region Variables

		private readonly ToolTip _toolTip = new ToolTip();
		private const int WMPaint = 0x000F;
		private const int WMEraseBkgnd = 0x0014;
		private const int WMNcPaint = 0x0085;
		private bool _showRedBorder;
		/// <summary>
		/// Set while the text is being changed by code or by edit and arrow keys, so OnTextChanged
		/// does not run a new completion.
		/// </summary>
		private bool _dontHandleTextChanged;

		/// <summary>
		/// -1 means no current match; otherwise an index into Items whose text starts with
		/// _currentInput.
		/// </summary>
		private int _currentMatchIndex = -1;
		private string _currentInput;


		private readonly PictureBox _pictureBox;

		#endregion

		#region Native Methods

		[DllImport("user32.dll")]
		private static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

		#endregion

		#region Constructors

		public AutoCompleteComboBox()
		{
			// Starts hidden with width 0, so the text margin stays 0 until SetButtonImage gives it
			// a size.
			_pictureBox = new PictureBox
						{
							Cursor = Cursors.Default,
							Width = 0,
							Visible = false
						};

			// Relayouts the combo box whenever the button's size changes, which also resets the
			// text margin.
			_pictureBox.SizeChanged += delegate(object o, EventArgs e) { OnResize(e); };
			Controls.Add(_pictureBox);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Use default cursors instead of hand cursors in dropdown list
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDropDown(EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			base.OnDropDown(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (ShowHighlightBorder && !ExternalFocusControl)
				SetShowHighlightBorder(true);

			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (ShowHighlightBorder && !ExternalFocusControl)
				SetShowHighlightBorder(false);

			base.OnLostFocus(e);
		}

		#endregion

		#region Overrides

		protected override void WndProc(ref Message m)
		{
			// The native paint runs first and the border is drawn over it afterwards, so the
			// border is not painted over.
			base.WndProc(ref m);
			if (m.Msg == WMEraseBkgnd || m.Msg == WMNcPaint || m.Msg == WMPaint)
			{
				var hDc = IntPtr.Zero;
				try
				{
					// Mono has no user32 GetDC: there the border is left to the default painting.
					try { hDc = GetDC(m.HWnd); } catch (EntryPointNotFoundException) { }
					if (hDc != IntPtr.Zero)
					{
						using (var graphics = Graphics.FromHdc(hDc))
						{
							if (_showRedBorder)
								ControlPaint.DrawBorder(graphics,
														this.ClientRectangle,
														Color.Red, 2, ButtonBorderStyle.Solid,
														Color.Red, 2, ButtonBorderStyle.Solid,
														Color.Red, 2, ButtonBorderStyle.Solid,
														Color.Red, 2, ButtonBorderStyle.Solid);
							else
								ControlPaint.DrawBorder(graphics,
														this.ClientRectangle,
														Color.Gray, ButtonBorderStyle.Solid);
						}
						// Marks the message as handled only after a border was actually drawn on a
						// valid device context.
						m.Result = (IntPtr)1;
					}
				}
				finally
				{
					// The window DC from GetDC must be released on every path, including when
					// drawing throws.
					if (hDc != IntPtr.Zero)
						ReleaseDC(m.HWnd, hDc);
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Leaves a 2-pixel gap above and below, inside the border; with a client height of 21
			// the button is 19 high and sits at y 2.
			_pictureBox.Size = new Size(_pictureBox.Width, this.ClientSize.Height - 4);
			_pictureBox.Location = new Point(this.ClientSize.Width - _pictureBox.Width - 2, 2);
			// Send EM_SETMARGINS to prevent text from disappearing underneath the button
			SendMessage(this.Handle, 0xd3, (IntPtr)2, (IntPtr)(_pictureBox.Width << 16));
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (!_dontHandleTextChanged)
			{
				// This is the text typed in
				_currentInput = this.Text;
				// Now run find string to select what will be autcompleted
				_currentMatchIndex = FindString(_currentInput);
				SelectCurrentMatch();
			}
			base.OnTextChanged(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Deleting or arrowing changes the text without typing new input, so completion is
			// switched off for the text change that follows.
			_dontHandleTextChanged = e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down;

			var newMatchIndex = -1;
			switch (e.KeyCode)
			{
				// If they hit the up arrow, and there is a match above and it matches what they typed in, then
				// move up a listing
				case Keys.Up:
					// The first test is implied by the second; only index 1 and above can move up.
					if (_currentMatchIndex > -1 && _currentMatchIndex > 0)
						if (Items[_currentMatchIndex - 1].ToString().StartsWith(_currentInput, StringComparison.CurrentCultureIgnoreCase))
							newMatchIndex = _currentMatchIndex - 1;

					break;
				// If they hit the down arrow, and there is a match below and it matches what they typed in, then
				// move down a listing
				case Keys.Down:
					if (_currentMatchIndex > -1 && _currentMatchIndex < Items.Count - 1)
						if (Items[_currentMatchIndex + 1].ToString().StartsWith(_currentInput, StringComparison.CurrentCultureIgnoreCase))
							newMatchIndex = _currentMatchIndex + 1;

					break;
				// If they hit any of these characters, then it is time to start the search over again. They
				// are either deleting chracters or moving the cursor in the text box, so we can't presume to know
				// what they are doing to the text, so we will just stop autocompleting it.
				case Keys.Back:
				case Keys.Left:
				case Keys.Right:
				case Keys.Delete:
					// Completion restarts from the next typed text.
					_currentInput = null;
					_currentMatchIndex = -1;
					break;
			}

			if(newMatchIndex > -1)
			{
				_currentMatchIndex = newMatchIndex;
				SelectCurrentMatch();
			}

			// If they just changed to a new match or if they were just attempting to move up
			// or down in the list but their text lets them then they are still typing. Handle
			// the key event so no cursor movement is allowed.
			if (newMatchIndex > -1 ||
				((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && _currentMatchIndex > -1 && SelectionLength > 0 && SelectionLength < Text.Length))
					e.Handled = true;

			base.OnKeyDown(e);
		}

		private void SelectCurrentMatch()
		{
			if (_currentMatchIndex >= 0)
			{
				try
				{
					// Changing SelectedIndex rewrites Text; the flag stops that from starting
					// another completion, and the finally clears it even if selection throws.
					_dontHandleTextChanged = true;
					// Doing this so that no-one can assume that this index is selected
					SelectedIndex = -1;
					SelectedIndex = _currentMatchIndex;
				}
				finally
				{
					_dontHandleTextChanged = false;
				}
				// Set the selection to the nonmatching text
				Select(_currentInput.Length, Text.Length);
			}
		}
		#endregion

		#region Highlightable Members

		/// <summary>
		/// Used to indicate if the control should have a highlighted border around it
		/// </summary>
		public bool ShowHighlightBorder { get; set; }

		public bool ExternalFocusControl { get; set; }

		public void SetShowHighlightBorder(bool value)
		{
			_showRedBorder = value;
			Invalidate();
		}
		#endregion

		#region IActionButton Members

		public event EventHandler ButtonClick
		{
			add { _pictureBox.Click += value; }
			remove { _pictureBox.Click -= value; }
		}

		public void SetButtonImage(Image img)
		{
			_pictureBox.Image = img;
			_pictureBox.Visible = true;
			// Throws on a null image. Setting the width raises SizeChanged, which reruns OnResize
			// and the margin update.
			_pictureBox.Width = img.Width;
			_pictureBox.Location = new Point(Width - 35, _pictureBox.Location.Y);
			Invalidate();
		}

		public void SetActionButtonToolTip(string toolTipText)
		{
			_toolTip.SetToolTip(_pictureBox, toolTipText);
		}

		#endregion
		
		public string GetActionText()
		{
			// FindString matches by prefix, so the first item starting with the text is returned,
			// not necessarily an exact match.
			var currentIndex = FindString(Text);
			//cannot find current text within current items, return the current text it's a username added by the user
			return currentIndex < 0 || currentIndex >= Items.Count ? Text : Items[currentIndex].ToString();
		}
	}
}
