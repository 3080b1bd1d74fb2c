/*
 * A panel holding a folder path in a text box, with a small button that opens a folder browser.
 * The text box is the only place the path is stored: SelectedPath reads it, and SetPath and the
 * browser write it.
 */
using System;
using System.Windows.Forms;

namespace LanbeVo
{
	/// <summary>
	/// A folder path that can be typed or picked with a folder browser titled BrowserTitleText.
	/// </summary>
	public class BrowseFileSystemPanel : Panel
	{
		private readonly TextBox _pathTextBox = new TextBox { Dock = DockStyle.Fill };
		private readonly Button _browseButton = new Button { Dock = DockStyle.Right, Width = 30, Text = "..." };

		public BrowseFileSystemPanel()
		{
			_browseButton.Click += BrowseButtonOnClick;
			// The Fill text box is added before the Right-docked button, so the button takes its
			// 30 pixels first and the text box fills what is left.
			Controls.Add(_pathTextBox);
			Controls.Add(_browseButton);
		}

		public string BrowserTitleText { get; set; }

		public string SelectedPath
		{
			get { return _pathTextBox.Text; }
		}

		public void SetPath(string path)
		{
			_pathTextBox.Text = path;
		}

		private void BrowseButtonOnClick(object sender, EventArgs e)
		{
			// The browser opens at the current text and is owned by the containing form. Any
			// result other than OK leaves the path unchanged.
			using (var dialog = new FolderBrowserDialog { Description = BrowserTitleText, SelectedPath = SelectedPath })
			{
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					SetPath(dialog.SelectedPath);
			}
		}
	}
}
