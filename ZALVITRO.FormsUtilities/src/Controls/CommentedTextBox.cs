/*
 * A TextBox that shows placeholder comment text, in its own colour and with password masking
 * turned off, whenever it holds no real input. Entering the box or typing removes the comment, and
 * leaving the box while it is empty shows the comment again. The _commentIsShown flag records
 * which state is active; the stored colour and password settings are reapplied when leaving the
 * comment state. ValueChanged fires only when GetText's result changes, so swapping the comment in
 * and out of an empty box raises nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls {
	public sealed class CommentedTextBox : TextBox {
		private string  _previousText;
		private string _previousValue;
		private bool    _commentIsShown;
		private char    _passwordChar;
		private bool    _useSystemPasswordChar;
		private Color  _textColor    = SystemColors.ControlText;
		private Color _commentColor = SystemColors.GrayText;
		private string _commentText  = string.Empty;
		private IContainer components;

		public CommentedTextBox() {
			InitializeComponent();
			_previousText          = string.Empty;
			_previousValue          = string.Empty;
			_passwordChar          = PasswordChar;
			_useSystemPasswordChar = UseSystemPasswordChar;
			Enter                 += CommentedTextBoxEnter;
			Leave                 += CommentedTextBoxLeave;
			KeyPress              += CommentedTextKeyPress;
			TextChanged            += CommentedTextBoxTextChanged;
		}

		/// <summary>
		/// Hidden from the designer because the visible colour is switched between TextColor and
		/// CommentColor by ClearToComment and ClearComment.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), UsedImplicitly, EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor {
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		
		[Category("Appearance"), Description("ForeColor"), DefaultValue(typeof(Color),"ControlText"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), UsedImplicitly, EditorBrowsable(EditorBrowsableState.Always)]
		public Color TextColor {
			get { return _textColor; }
			set {
				_textColor = value;
				// While the comment is shown the colour is only stored; ClearComment applies it
				// later.
				if(!_commentIsShown) base.ForeColor = value;
			}
		}

		[Category("Appearance"), Description("ForeColor for the CommentText"), DefaultValue(typeof(Color), "GrayText"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), UsedImplicitly, EditorBrowsable(EditorBrowsableState.Always)]
		public Color CommentColor {
			get { return _commentColor; }
			set {
				_commentColor = value;
				if(_commentIsShown) base.ForeColor = value;
			}
		}
		
		[Category("Appearance"), Description("The text that will be shown before any input is done."), DefaultValue(""), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), UsedImplicitly, EditorBrowsable(EditorBrowsableState.Always)]
		public string CommentText {
			get { return _commentText; }
			set {
				_commentText = value.NullToEmpty();
				// An empty box, or one already showing a comment, is redrawn so the new comment
				// text appears at once.
				if(Text.Length == 0 || _commentIsShown) ClearToComment();
			}
		}

		[UsedImplicitly]
		public new char PasswordChar {
			get { return base.PasswordChar; }
			set {
				_passwordChar = value;
				if(!_commentIsShown) base.PasswordChar = value;
			}
		}

		[UsedImplicitly]
		public new bool UseSystemPasswordChar {
			get { return base.UseSystemPasswordChar; }
			set {
				_useSystemPasswordChar = value;
				if(!_commentIsShown) base.UseSystemPasswordChar = value;
			}
		}

		public event EventHandler<CommentStateChangedEventArgs> CommentStateChanged;
		public event EventHandler                               ValueChanged;

		/// <summary>
		/// Callers never receive the comment text as if it were input.
		/// </summary>
		public string GetText() { return _commentIsShown ? string.Empty : Text; }
		public void SetText(string text) {
			if(string.IsNullOrEmpty(text)) {
				// Resetting the saved text means a later Escape restores an empty box instead of
				// older input.
				_previousText = string.Empty;
				ClearToComment();
			} else {
				if(_commentIsShown) ClearComment();
				Text = text;
			}
		} 
		
		public void InsertText(string text) {
			if(_commentIsShown) {
				ClearComment();
				Text = text.NullToEmpty();
			} else SelectedText = text.NullToEmpty();
		}

		public void ClearToComment() {
			ForeColor            = _commentColor;
			// Captured before the flag changes so CommentStateChanged fires only on an actual
			// transition.
			bool eventChange     = !_commentIsShown;
			// Set before Text is assigned so the TextChanged handler sees GetText return empty and
			// raises no ValueChanged.
			_commentIsShown      = true;
			base.PasswordChar       = '\0';
			base.UseSystemPasswordChar = false;
			Text = _commentText;
			if (eventChange)
				CommentStateChanged.InvokeEvent(this, () => new CommentStateChangedEventArgs(_commentIsShown));
		}

		private void ClearComment() {
			_previousText          = string.Empty;
			base.PasswordChar       = _passwordChar;
			base.UseSystemPasswordChar = _useSystemPasswordChar;
			bool eventChange     = _commentIsShown;
			// Cleared before Text is emptied; GetText is empty in both states, so no ValueChanged
			// results.
			_commentIsShown      = false;
			ForeColor            = _textColor;
			Text                 = string.Empty;
			if (eventChange)
				CommentStateChanged.InvokeEvent(this, () => new CommentStateChangedEventArgs(_commentIsShown));
		}

		private void CommentedTextBoxEnter(object sender, EventArgs e) {
			if(_commentIsShown) ClearComment();
			else _previousText = Text;
		}

		private void CommentedTextBoxLeave(object sender, EventArgs e) { if(Text.Length == 0) ClearToComment(); }

		private void CommentedTextKeyPress(object sender, KeyPressEventArgs e) {
			switch(e.KeyChar) {
				case (char)27: //Escape
					// Escape restores the text from entry and moves focus forward with wrapping;
					// the Leave handler then reshows the comment if the box is empty.
					Text = _previousText;
					Parent.SelectNextControl(this, true, false, false, true);
					break;
				default:
					// KeyPress runs before the character is inserted, so the comment is removed
					// and the typed character becomes the first real input.
					if(_commentIsShown) ClearComment();
					break;
			}
		}

		private void CommentedTextBoxTextChanged(object sender, EventArgs e) {
			string currentValue = GetText();
			// Compared with the last reported value, so repeated identical TextChanged events
			// raise ValueChanged once.
			if (currentValue == _previousValue)
				return;
			_previousValue = currentValue;
			
			ValueChanged.InvokeEvent(this);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	}
}
