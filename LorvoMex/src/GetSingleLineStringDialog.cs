/*
 * A fixed-size modal dialog with a single text box that starts with the given text. EnteredText
 * reads the box directly, so callers must check DialogResult to tell OK from Cancel.
 */
using System.Windows.Forms;

namespace LorvoMex
{
	/// <summary>
	/// Asks for one line of text, starting from the text given; EnteredText is what was typed.
	/// </summary>
	internal sealed class GetSingleLineStringDialog : Form
	{
		private readonly TextBox _textBox = new TextBox { Dock = DockStyle.Top };

		public GetSingleLineStringDialog(string title, string text)
		{
			Text = title;
			ClientSize = new System.Drawing.Size(400, 60);
			StartPosition = FormStartPosition.CenterParent;
			// The fixed border keeps the 400 by 60 layout from being resized.
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			Padding = new Padding(3);

			_textBox.Text = text;

			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttonPanel.Controls.Add(okButton);
			buttonPanel.Controls.Add(cancelButton);

			Controls.Add(buttonPanel);
			Controls.Add(_textBox);
			// Enter triggers OK and Escape triggers Cancel, both through the buttons' DialogResult
			// values.
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// Returns the current text whichever way the dialog closed, including after Cancel.
		/// </summary>
		public string EnteredText
		{
			get { return _textBox.Text; }
		}
	}
}
