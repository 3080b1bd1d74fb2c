/*
 * Provides a window for viewing and editing a translated strings file held in ResourceStrings,
 * laid out as a table whose header row holds an id caption and three language combo boxes. Column
 * 0 lists entry ids, columns 1 and 2 show read-only labels for the languages picked above them,
 * and column 3 shows editable text boxes whose Validating handlers write the text back into each
 * entry. New, load, save and delete go through ResourceStrings and then rebuild or patch the
 * panel, and every save path reloads the file afterwards. Menu items and keyboard shortcuts call
 * the same helpers, and SetMenuItemsVisibility is called after changes to refresh which menu items
 * are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LorvoMex.Properties;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using ZALVITRO.FormsUtilities;
using CollectionExtensions = ZALVITRO.Utilities.CollectionExtensions;

namespace LorvoMex
{
	using Resources = LorvoMex.Properties.Resources;

	/// <summary>
	/// Editor form whose table panel keeps the header row as its first four controls (idLabel and
	/// the three combo boxes), so every rebuild removes only controls from index 4 upwards.
	/// </summary>
	public sealed class StringResourceEditor : Form
	{
		/// <summary>
		/// Builds the designer controls first, because New() fills the combo boxes and clears the
		/// panel, and both must already exist.
		/// </summary>
		public StringResourceEditor()
		{
			InitializeComponent();
			New();
		}

		/// <summary>
		/// Opens the editor on the strings file given.
		/// </summary>
		public StringResourceEditor(string path)
			: this()
		{
			// Runs after the default constructor has set up the empty state; if loading fails, a
			// message is shown and the form stays unnamed and empty.
			LoadFile(path);
		}

		#region Eventhandler

		private void NewMenuItemClick(object sender, EventArgs e)
		{
			New();
		}

		private void OpenMenuItemClick(object sender, EventArgs e)
		{
			Open();
		}

		private void SaveMenuItemClick(object sender, EventArgs e)
		{
			Save();
		}

		private void SaveAsMenuItemClick(object sender, EventArgs e)
		{
			SaveAs();
		}

		private void SaveChangesMenuItemClick(object sender, EventArgs e)
		{
			SaveChanges();
		}

		private void QuitMenuItemClick(object sender, EventArgs e)
		{
			Quit();
		}

		#region Edit

		private void AddLanguageMenuItemClick(object sender, EventArgs e)
		{
			AddLanguage();
		}

		private void AddEntryMenuItemClick(object sender, EventArgs e)
		{
			AddEntry(false);
		}

		private void AddNewMultilineEntryMenuItemClick(object sender, EventArgs e)
		{
			AddEntry(true);
		}

		#endregion Edit

		private void StringResourceEditorKeyDown(object sender, KeyEventArgs e)
		{
			// Only plain Ctrl is matched: Modifiers must equal Keys.Control exactly, so
			// Ctrl+Shift+N does not trigger New. KeyPreview is set in the designer, so the form
			// sees these keys before the focused control does.
			if (e.Modifiers == Keys.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.N:
						// Change focus to a Tabstop-control in order to leave the current control
						// so it may process the last keystrokes
						SendKeys.Send("{tab}");

						e.Handled = true;

						New();
						break;

					case Keys.O:
						// Change focus to a Tabstop-control in order to leave the current control
						// so it may process the last keystrokes
						SendKeys.Send("{tab}");

						e.Handled = true;

						Open();
						break;

					case Keys.S:
						// Change focus to a Tabstop-control in order to leave the current control
						// so it may process the last keystrokes
						SendKeys.Send("{tab}");

						e.Handled = true;

						Save();
						break;

					case Keys.Q:
						// Change focus to a Tabstop-control in order to leave the current control
						// so it may process the last keystrokes
						SendKeys.Send("{tab}");

						e.Handled = true;

						Quit();
						break;

					#region Edit

					// The edit shortcuts neither send a tab nor set Handled, so text typed into a
					// column-3 box is not validated first, and the key still reaches the focused
					// control.
					case Keys.L:
						AddLanguage();
						break;

					case Keys.E:
						AddEntry(false);
						break;

					case Keys.M:
						AddEntry(true);
						break;

					#endregion Edit
				}
			}
			else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.C)
			{
				// Alt+C opens the generated-code view; it does nothing until a file has been
				// loaded.
				e.Handled = true;
				CreateAndShowCode();
			}
		}

		private void StringResourceEditorFormClosing(object sender, FormClosingEventArgs e)
		{
			// Only user-initiated closes ask about unsaved changes; other close reasons, such as a
			// system shutdown, close without asking.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				if (!DiscardChanges())
				{
					e.Cancel = true;
				}
			}
		}

		#endregion Eventhandler

		#region Private Helpers

		private static bool DiscardChanges()
		{
			// True when there is nothing to lose or the user confirms with Yes; on No the caller
			// aborts the operation.
			return !ResourceStrings.Changed || MessageBox.Show(Resources.QuestionDiscardChanges, Resources.TitleDiscardChanges, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		private void New()
		{
			if (!DiscardChanges())
			{
				return;
			}

			// The model is cleared before the panel, so the later SetMenuItemsVisibility call sees
			// an empty, unchanged model.
			ResourceStrings.Clear();

			Text = Resources.MainTitleUnnamed;

			_loadedFilePath = null;
			// The per-column lists are cleared here, and the removal loop below takes their
			// controls out of the panel.
			_languages.Clear();
			_lang1Controls.Clear();
			_lang2Controls.Clear();
			_lang3Controls.Clear();

			// Remove create text entries
			using (tableLayoutPanel.GetLayoutSuspender())
			{
				var i = tableLayoutPanel.Controls.Count;
				// Walks from the last index down and stops above 3, keeping the header row. With
				// 10 controls it removes indices 9 through 4, and removing from the end avoids
				// shifting the indices still to be visited.
				while (--i > 3)
				{
					tableLayoutPanel.Controls.RemoveAt(i);
				}
			}

			lang1ComboBox.Items.Clear();
			// Each combo box is left with only the NoLanguage item selected, so no language column
			// is shown.
			lang1ComboBox.Items.Add(LangComboBoxItem.NoLanguage);
			lang1ComboBox.SelectedIndex = 0;

			lang2ComboBox.Items.Clear();
			lang2ComboBox.Items.Add(LangComboBoxItem.NoLanguage);
			lang2ComboBox.SelectedIndex = 0;

			lang3ComboBox.Items.Clear();
			lang3ComboBox.Items.Add(LangComboBoxItem.NoLanguage);
			lang3ComboBox.SelectedIndex = 0;

			SetMenuItemsVisibility();
		}

		private void Open()
		{
			if (!DiscardChanges())
			{
				return;
			}

			// CheckFileExists makes the dialog reject names of files that do not exist, so
			// LoadFile is only handed existing paths.
			var openDialog = new OpenFileDialog
			                 	{
			                 		DefaultExt = "xml",
			                 		CheckFileExists = true,
			                 		Multiselect = false,
			                 		Filter = Resources.FileFilterXmlOrAll
			                 	};
			if (openDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			LoadFile(openDialog.FileName);
		}

		/// <summary>
		/// Controls currently shown in columns 1, 2 and 3. Each list lets a combo-box change or a
		/// delete remove just that column's controls without touching the id column or the header.
		/// </summary>
		private readonly List<Control> _lang1Controls = new List<Control>();
		private readonly List<Control> _lang2Controls = new List<Control>();
		private readonly List<Control> _lang3Controls = new List<Control>();

		private void LoadFile(string path)
		{
			// On a load error the method returns before touching the title, the language list or
			// the panel, so the previous view stays on screen.
			if (ResourceStrings.Load(path, null, null).LoadResourcesException != null)
			{
				MessageBox.Show(Resources.ErrorMessageCantLoadFile);
				return;
			}

			// ReSharper disable AssignNullToNotNullAttribute
			Text = (_loadedFilePath = path) + Resources.MainTitleSufixToFilename;
			// ReSharper restore AssignNullToNotNullAttribute

			// Update languages
			_languages.Clear();
			_languages.AddRange(ResourceStrings.Languages);

			// Slot 0 is always NoLanguage and language i goes to slot i + 1. For example,
			// languages [en, fr] give [NoLanguage, en, fr]. Filling from the back is only loop
			// style; each slot is written once.
			var comboBoxItems = new LangComboBoxItem[_languages.Count + 1];
			comboBoxItems[0] = LangComboBoxItem.NoLanguage;
			{
				var i = _languages.Count;
				while (--i >= 0)
				{
					var langIndex = i + 1;
					comboBoxItems[langIndex] = LangComboBoxItem.Get(_languages[i]);
				}
			}

			// Reset controls
			using (tableLayoutPanel.GetLayoutSuspender())
			{
				{
					// Remove previous entries
					var i = tableLayoutPanel.Controls.Count;
					while (--i > 3)
					{
						tableLayoutPanel.Controls.RemoveAt(i);
					}

					// Add ids
					var row = 0;
					// Id labels go into rows 1..n in Entries order. The language-column handlers
					// count rows over Entries the same way, which keeps the values on the same
					// rows as their ids.
					foreach (var entry in ResourceStrings.Entries)
					{
						var idTextLabel = new LabelBase
						                  	{
						                  		Text = entry.Id,
						                  		AutoEllipsis = true,
						                  		Dock = DockStyle.Top,
						                  		Padding = new Padding(10, 5, 0, 0)
						                  	};
						idTextLabel.ContextMenuStrip = GetIdContextMenu(idTextLabel);
						tableLayoutPanel.Controls.Add(idTextLabel, 0, ++row);
					}
				}
				// The language columns are filled by the combo boxes' SelectedIndexChanged
				// handlers, so the id rows must exist before FillComboBox changes the selection.
				FillComboBox(lang1ComboBox, comboBoxItems);
				FillComboBox(lang2ComboBox, comboBoxItems);
				FillComboBox(lang3ComboBox, comboBoxItems);

				SetMenuItemsVisibility();
			}
		}

		/// <summary>
		/// Static because the click handlers find the owning form at click time through the label's
		/// container control, rather than capturing it.
		/// </summary>
		private static ContextMenuStrip GetIdContextMenu(Label label)
		{
			var contextMenu = new ContextMenuStrip();

			var deleteMenu = new ToolStripMenuItem(Resources.MenuItemDelete) { Tag = label };
			// Delete matches the column controls by comparing each control's entry Id with the
			// label text, removes the id label and any matching column controls from the panel and
			// the lists, and then removes the entry from the model. The emptied row stays in the
			// panel; AddEntry takes this into account.
			deleteMenu.Click += (s, e) =>
			                    	{
			                    		// ReSharper disable PossibleNullReferenceException
			                    		var tslbl = (Label)((ToolStripMenuItem)s).Tag;
			                    		// Returns early when the label is no longer inside a
			                    		// container control.
			                    		var form = (StringResourceEditor)tslbl.GetContainerControl();
			                    		if (form == null)
			                    		{
			                    			return;
			                    		}
										var id = tslbl.Text;
										var lang1Control = form._lang1Controls.Find(ctrl => ((ResourceStringEntry)ctrl.Tag).Id == id);
									    var lang2Control = form._lang2Controls.Find(ctrl => ((ResourceStringEntry)ctrl.Tag).Id == id);
									    var lang3Control = form._lang3Controls.Find(ctrl => ((ResourceStringEntry)ctrl.Tag).Id == id);
			                    		using (form.tableLayoutPanel.GetLayoutSuspender())
			                    		{
			                    			form.tableLayoutPanel.Controls.Remove(tslbl);
			                    			if (lang1Control != null)
			                    			{
			                    				form._lang1Controls.Remove(lang1Control);
			                    				form.tableLayoutPanel.Controls.Remove(lang1Control);
			                    			}
											if (lang2Control != null)
											{
												form._lang2Controls.Remove(lang2Control);
												form.tableLayoutPanel.Controls.Remove(lang2Control);
											}
											if (lang3Control != null)
											{
												form._lang3Controls.Remove(lang3Control);
												form.tableLayoutPanel.Controls.Remove(lang3Control);
											}
			                    		}
			                    		ResourceStrings.Remove(id);
			                    		form.SetMenuItemsVisibility();
			                    	};
			contextMenu.Items.Add(deleteMenu);

			var copyMenu = new ToolStripMenuItem(Resources.MenuItemCopy) { Tag = label };
			// Passing true as the second argument keeps the copied id on the clipboard after the
			// application exits.
			copyMenu.Click += (s, e) => Clipboard.SetDataObject(((Label)((ToolStripMenuItem)s).Tag).Text, true);
			contextMenu.Items.Add(copyMenu);

			return contextMenu;
		}

		/// <summary>
		/// Replaces the items but keeps the user's choice by language rather than by item
		/// reference. For example, if fr was selected and the new items are [NoLanguage, en, fr],
		/// fr is selected again; if fr is gone, Find returns null and index 0 is chosen.
		/// </summary>
		private static void FillComboBox(ComboBox comboBox, LangComboBoxItem[] items)
		{
			var selectedItem = (LangComboBoxItem)comboBox.SelectedItem;
			comboBox.Items.Clear();
			comboBox.Items.AddRange(items);

			if (selectedItem != null)
			{
				var selectedLanguage = selectedItem.Language;
				selectedItem = Array.Find(items, lcb => lcb.Language == selectedLanguage);
			}
			if (selectedItem == null)
			{
				comboBox.SelectedIndex = 0;
			}
			else
			{
				comboBox.SelectedItem = selectedItem;
			}
		}

		private void Save()
		{
			// Save returns silently in three cases: no file has been loaded, column 3 shows no
			// language, or the model reports no changes. SetMenuItemsVisibility applies the same
			// checks to enable the menu item.
			if (_loadedFilePath == null)
			{
				return;
			}

			var translation1Lang = ((LangComboBoxItem)lang3ComboBox.SelectedItem).Language;
			if (translation1Lang == null || !ResourceStrings.Changed)
			{
				return;
			}
			// After saving, the file is reloaded so new entries get valid mappings.
			ResourceStrings.Save(_loadedFilePath);
			
			// Reload to get valid mappings for new entries
			LoadFile(_loadedFilePath);
		}

		private void SaveAs()
		{
			var dialog = new SaveFileDialog
			             	{
			             		DefaultExt = "xml",
			             		Filter = Resources.FileFilterXmlOrAll
			             	};
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// Asks before writing only when the chosen file is a different, existing file; No is
			// the default button. Saving over the loaded path never asks.
			if (dialog.FileName != _loadedFilePath && File.Exists(dialog.FileName) &&
			    MessageBox.Show(Resources.QuestionOverwriteFile, Resources.TitleSave, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				return;
			}

			ResourceStrings.Save(dialog.FileName);

			// Reload to get valid mappings for new entries
			LoadFile(dialog.FileName);
		}

		private void SaveChanges()
		{
			var dialog = new SaveFileDialog
			{
				DefaultExt = "xml",
				Filter = Resources.FileFilterXmlOrAll
			};
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			if (dialog.FileName != _loadedFilePath && File.Exists(dialog.FileName) &&
				MessageBox.Show(Resources.QuestionOverwriteFile, Resources.TitleSave, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				return;
			}

			// Follows the same flow as SaveAs but writes through the model's SaveChanges instead
			// of Save.
			ResourceStrings.SaveChanges(dialog.FileName);

			// Reload to get valid mappings for new entries
			LoadFile(dialog.FileName);
		}

		private void Quit()
		{
			// Closes only when there are no unsaved changes or the user agrees to discard them.
			if (DiscardChanges())
			{
				Close();
			}
		}

		#region Edit

		private void AddLanguage()
		{
			// Offers the cultures that GetAllOtherLanguages returns for the languages of the last
			// load.
			var dialog = new CultureSelectionDialog(LangComboBoxItem.GetAllOtherLanguages(_languages).ToArray(), Resources.TitleNewLanguage);
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// The new language is appended to the column-3 combo box only and is not selected.
			// _languages is not updated, so columns 1 and 2 do not list it.
			lang3ComboBox.Items.Add(LangComboBoxItem.Get(dialog.SelectedCulture));
		}

		private void AddEntry(bool multiline)
		{
			// A null selection stops the method, while the NoLanguage item still lets an id be
			// added with no text box.
			var comboBoxItem = (LangComboBoxItem)lang3ComboBox.SelectedItem;
			if (comboBoxItem == null)
			{
				return;
			}

			var dialog = new GetSingleLineStringDialog(Resources.TitleNewEntry, null);
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			var id = dialog.EnteredText;
			if (id.IsNullOrEmpty())
			{
				return;
			}

			// A null result from the model stops the method before anything is added to the panel.
			var entry = ResourceStrings.AddNewEntry(id);
			if (entry == null)
			{
				return;
			}

			// Taken from the panel, so the new entry goes one row below the last used row even when
			// rows were left empty by deleted entries.
			var row = tableLayoutPanel.Controls.Cast<Control>().Max(c => tableLayoutPanel.GetRow(c)) + 1;
			using (tableLayoutPanel.GetLayoutSuspender())
			{
				// This id label gets no context menu, unlike the labels LoadFile creates.
				tableLayoutPanel.Controls.Add(new LabelBase { Text = id, AutoEllipsis = true, Dock = DockStyle.Top, Padding = new Padding(10, 5, 0, 0) }, 0, row);

				var language = comboBoxItem.Language;
				if (language != null)
				{
					var ctrl = new TextBox
					           	{
					           		Text = string.Empty,
					           		Multiline = multiline,
					           		Tag = entry,
					           		Dock = DockStyle.Top
					           	};
					// The text box writes its text and multiline flag into the entry when it loses
					// focus and validates.
					ctrl.Validating += (s, ea) => ((ResourceStringEntry)ctrl.Tag).SetValue(language, ctrl.Text, ctrl.Multiline);
					_lang3Controls.Add(ctrl);
					tableLayoutPanel.Controls.Add(ctrl, 3, row);
				}
			}
			SetMenuItemsVisibility();
		}

		#endregion Edit

		private void SetMenuItemsVisibility()
		{
			// Save is enabled only when there is a file path, column 3 shows a real language and
			// the model reports changes, which matches the checks in Save().
			var lang3Item = (LangComboBoxItem)lang3ComboBox.SelectedItem;
			// Add Entry needs only some item selected in column 3, even NoLanguage, whereas Save
			// needs a real language there.
			saveMenuItem.Enabled = _loadedFilePath != null && lang3Item != null && lang3Item.Language != null && ResourceStrings.Changed;
			// Save As is enabled whenever the model holds at least one entry, whether or not
			// anything has changed.
			saveAsMenuItem.Enabled = ResourceStrings.Count > 0;
			saveChangesMenuItem.Enabled = ResourceStrings.HasChangedEntries();

			addEntryMenuItem.Enabled = lang3ComboBox.SelectedItem != null;
		}

		private void LangComboBoxDropDown(object sender, EventArgs e)
		{
			var comboBox = (ComboBox)sender;
			// Empty combo boxes are skipped, which also keeps Max below from running on an empty
			// sequence, where it would throw.
			if (comboBox.Items.IsNullOrEmpty())
			{
				return;
			}

			using (var g = comboBox.CreateGraphics())
			{
				var font = comboBox.Font;
				// Room for the scroll bar is added only when there are more items than the
				// drop-down shows at once.
				var vertScrollBarWidth = comboBox.Items.Count > comboBox.MaxDropDownItems
					? SystemInformation.VerticalScrollBarWidth : 0;

				// Only ever widens the drop-down. For example, with item widths 80 and 120, a
				// 17-pixel scroll bar and a current width of 100, the new width is max(100, 137) =
				// 137.
				comboBox.DropDownWidth = Math.Max(comboBox.DropDownWidth, comboBox.Items.Cast<object>().Select(
					item => (int)g.MeasureString(item.ToString(), font).Width + vertScrollBarWidth).Max());
			}
		}

		private ContextMenuStrip GetLangContextMenu(Label label)
		{
			var contextMenu = new ContextMenuStrip();

			var deleteMenu = new ToolStripMenuItem(Resources.MenuItemDelete) { Tag = label };
			// Delete removes this language's value for the entry. Labels set Tag to the entry and
			// Name to the language code, and the handler uses both.
			deleteMenu.Click += (s, e) =>
			                    	{
			                    		// ReSharper disable PossibleNullReferenceException
			                    		var tslbl = (Label)((ToolStripMenuItem)s).Tag;
			                    		// ReSharper restore PossibleNullReferenceException

										var form = (StringResourceEditor)tslbl.GetContainerControl();
			                    		if (form == null)
			                    		{
			                    			return;
			                    		}
			                    		var id = ((ResourceStringEntry)tslbl.Tag).Id;
			                    		var lang = tslbl.Name;

			                    		// Checks every column that currently shows this label's
			                    		// language, so the value is cleared everywhere the same
			                    		// language is displayed.
			                    		Control control1 = null;
										if (((LangComboBoxItem)form.lang1ComboBox.SelectedItem).Language == lang)
										{
											control1 = form._lang1Controls.Find(ctrl => ((ResourceStringEntry)ctrl.Tag).Id == id);
										}
										Control control2 = null;
										if (((LangComboBoxItem)form.lang2ComboBox.SelectedItem).Language == lang)
										{
											control2 = form._lang2Controls.Find(ctrl => ((ResourceStringEntry)ctrl.Tag).Id == id);
										}
										Control control3 = null;
										if (((LangComboBoxItem)form.lang3ComboBox.SelectedItem).Language == lang)
										{
											control3 = form._lang3Controls.Find(ctrl => ((ResourceStringEntry)ctrl.Tag).Id == id);
										}
			                    		using (form.tableLayoutPanel.GetLayoutSuspender())
			                    		{
			                    			if (control1 != null)
			                    			{
			                    				form._lang1Controls.Remove(control1);
			                    				form.tableLayoutPanel.Controls.Remove(control1);
			                    			}
											if (control2 != null)
											{
												form._lang2Controls.Remove(control2);
												form.tableLayoutPanel.Controls.Remove(control2);
											}
											if (control3 != null)
											{
												// The column-3 text box is kept so the value can be
												// typed again; only its text is cleared.
												control3.Text = null;
											}
			                    		}
			                    		// The model change comes after the panel update, and the
			                    		// menu refresh then reflects the changed model.
			                    		ResourceStrings.Remove(id, lang);

			                    		form.SetMenuItemsVisibility();
			                    	};
			contextMenu.Items.Add(deleteMenu);

			var renameMenu = new ToolStripMenuItem(Resources.MenuItemRename) { Tag = label };
			renameMenu.Click += (s, e) =>
			                    	{
			                    		// ReSharper disable PossibleNullReferenceException
			                    		var tslbl = (Label)((ToolStripMenuItem)s).Tag;

										var entry = (ResourceStringEntry)tslbl.Tag;
			                    		// ReSharper restore PossibleNullReferenceException
			                    	};
			contextMenu.Items.Add(renameMenu);

			return contextMenu;
		}

		private void Lang1ComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			using (tableLayoutPanel.GetLayoutSuspender())
			{
				// The previous column-1 labels are removed first, so switching languages never
				// leaves stale values behind.
				_lang1Controls.ForEach(ctrl => tableLayoutPanel.Controls.Remove(ctrl));
				_lang1Controls.Clear();

				var comboBoxItem = (LangComboBoxItem)lang1ComboBox.SelectedItem;
				var language = comboBoxItem.Language;
				if (language != null)
				{
					var row = 0;
					foreach (var entry in ResourceStrings.Entries)
					{
						// The row counter advances for every entry, even one with no value. For
						// example, for entries A, B, C where only A and C have a value, the labels
						// go to rows 1 and 3, beside their ids.
						++row;

						var resString = entry.GetValueIfExists(language);
						if (resString != null)
						{
							// Tag (the entry) and Name (the language) are what the context menu's
							// delete handler reads back.
							var idTextLabel = new LabelBase
							                  	{
							                  		Tag = entry,
							                  		Name = language,
							                  		AutoEllipsis = true,
							                  		Text = resString.Value,
							                  		Dock = DockStyle.Top,
							                  		Padding = new Padding(0, 5, 0, 0)
							                  	};
							idTextLabel.ContextMenuStrip = GetLangContextMenu(idTextLabel);
							_lang1Controls.Add(idTextLabel);
							tableLayoutPanel.Controls.Add(idTextLabel, 1, row);
						}
					}
				}
			}
		}

		private void Lang2ComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			using (tableLayoutPanel.GetLayoutSuspender())
			{
				// Same rebuild as column 1 but for column 2, using its own control list and combo
				// box.
				_lang2Controls.ForEach(ctrl => tableLayoutPanel.Controls.Remove(ctrl));
				_lang2Controls.Clear();

				var comboBoxItem = (LangComboBoxItem)lang2ComboBox.SelectedItem;
				var language = comboBoxItem.Language;
				if (language != null)
				{
					var row = 0;
					foreach (var entry in ResourceStrings.Entries)
					{
						++row;

						var resString = entry.GetValueIfExists(language);
						if (resString != null)
						{
							var idTextLabel = new LabelBase
							                  	{
							                  		Tag = entry,
							                  		Name = language,
							                  		AutoEllipsis = true,
							                  		Text = resString.Value,
							                  		Dock = DockStyle.Top,
							                  		Padding = new Padding(0, 5, 0, 0)
							                  	};
							idTextLabel.ContextMenuStrip = GetLangContextMenu(idTextLabel);
							_lang2Controls.Add(idTextLabel);
							tableLayoutPanel.Controls.Add(idTextLabel, 2, row);
						}
					}
				}
			}
		}

		private void Lang3ComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			using (tableLayoutPanel.GetLayoutSuspender())
			{
				// Column 3 gets a text box for every entry rather than a label, so missing values
				// can be typed in.
				_lang3Controls.ForEach(ctrl => tableLayoutPanel.Controls.Remove(ctrl));
				_lang3Controls.Clear();

				var comboBoxItem = (LangComboBoxItem)lang3ComboBox.SelectedItem;
				if (comboBoxItem.Language != null)
				{
					var language = comboBoxItem.Language;
					var row = 0;
					foreach (var entry in ResourceStrings.Entries)
					{
						++row;

						var resString = entry.GetValueIfExists(language);
						var ctrl = new TextBox
						           	{
						           		Text = resString == null ? string.Empty : resString.Value,
						           		Multiline = resString != null && resString.Multiline,
						           		Tag = entry,
						           		Dock = DockStyle.Top
						           	};
						// Each edit is written to the entry on validation, and the menus are
						// refreshed because the change can enable Save.
						ctrl.Validating += (s, ea) =>
						                   	{
						                   		((ResourceStringEntry)ctrl.Tag).SetValue(language, ctrl.Text, ctrl.Multiline);
						                   		SetMenuItemsVisibility();
						                   	};
						_lang3Controls.Add(ctrl);
						tableLayoutPanel.Controls.Add(ctrl, 3, row);
					}
				}
			}
			// Runs even when NoLanguage is chosen, because column 3's language decides whether
			// Save is enabled.
			SetMenuItemsVisibility();
		}

		#endregion Private Helpers

		private void CreateAndShowCode()
		{
			if (_loadedFilePath == null)
			{
				return;
			}
			// The initial capacity of 20 KB of characters only avoids early reallocation; the
			// builder still grows beyond it.
			var generated_source = new StringBuilder(1024 * 20);

			foreach (var stringResource in ResourceStrings.Entries)
			{
				// Emits one ResourceStrings.Get("id", "value") line per entry, using the entry's
				// "de" value passed through NullToEmpty. CR, LF and double quotes are escaped, so
				// a value of He said "hi" plus a line break becomes He said \"hi\"\n.
				generated_source.Append("ResourceStrings.Get(\"").Append(stringResource.Id).Append("\", \"").Append(stringResource.GetValue("de").NullToEmpty().Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\\\"")).AppendLine("\");");
			}

			// Shows the code in a maximized modal window with one scrollable multiline text box,
			// from which it can be copied.
			var form = new Form { Text = "Code", WindowState = FormWindowState.Maximized };
			form.Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true, Text = generated_source.ToString(), ScrollBars = ScrollBars.Both});
			form.ShowDialog();
		}

		#region Form Designer

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container when one was created, then lets the base
			// form dispose its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(StringResourceEditor));
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveChangesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.quitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addLanguageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.idLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
			this.lang1ComboBox = new System.Windows.Forms.ComboBox();
			this.lang2ComboBox = new System.Windows.Forms.ComboBox();
			this.lang3ComboBox = new System.Windows.Forms.ComboBox();
			this.addNewMultilineEntryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem});
			resources.ApplyResources(this.menuStrip, "menuStrip");
			this.menuStrip.Name = "menuStrip";
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.toolStripSeparator2,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.saveChangesMenuItem,
            this.toolStripSeparator1,
            this.quitMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			resources.ApplyResources(this.fileMenuItem, "fileMenuItem");
			// 
			// newMenuItem
			// 
			this.newMenuItem.Name = "newMenuItem";
			resources.ApplyResources(this.newMenuItem, "newMenuItem");
			this.newMenuItem.Click += new System.EventHandler(this.NewMenuItemClick);
			// 
			// openMenuItem
			// 
			resources.ApplyResources(this.openMenuItem, "openMenuItem");
			this.openMenuItem.Name = "openMenuItem";
			this.openMenuItem.Click += new System.EventHandler(this.OpenMenuItemClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// saveMenuItem
			// 
			resources.ApplyResources(this.saveMenuItem, "saveMenuItem");
			this.saveMenuItem.Name = "saveMenuItem";
			this.saveMenuItem.Click += new System.EventHandler(this.SaveMenuItemClick);
			// 
			// saveAsMenuItem
			// 
			resources.ApplyResources(this.saveAsMenuItem, "saveAsMenuItem");
			this.saveAsMenuItem.Name = "saveAsMenuItem";
			this.saveAsMenuItem.Click += new System.EventHandler(this.SaveAsMenuItemClick);
			// 
			// saveChangesMenuItem
			// 
			resources.ApplyResources(this.saveChangesMenuItem, "saveChangesMenuItem");
			this.saveChangesMenuItem.Name = "saveChangesMenuItem";
			this.saveChangesMenuItem.Click += new System.EventHandler(this.SaveChangesMenuItemClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// quitMenuItem
			// 
			this.quitMenuItem.Name = "quitMenuItem";
			resources.ApplyResources(this.quitMenuItem, "quitMenuItem");
			this.quitMenuItem.Click += new System.EventHandler(this.QuitMenuItemClick);
			// 
			// editMenuItem
			// 
			this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLanguageMenuItem,
            this.addEntryMenuItem,
            this.addNewMultilineEntryMenuItem});
			this.editMenuItem.Name = "editMenuItem";
			resources.ApplyResources(this.editMenuItem, "editMenuItem");
			// 
			// addLanguageMenuItem
			// 
			this.addLanguageMenuItem.Name = "addLanguageMenuItem";
			resources.ApplyResources(this.addLanguageMenuItem, "addLanguageMenuItem");
			this.addLanguageMenuItem.Click += new System.EventHandler(this.AddLanguageMenuItemClick);
			// 
			// addEntryMenuItem
			// 
			resources.ApplyResources(this.addEntryMenuItem, "addEntryMenuItem");
			this.addEntryMenuItem.Name = "addEntryMenuItem";
			this.addEntryMenuItem.Click += new System.EventHandler(this.AddEntryMenuItemClick);
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.idLabel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lang1ComboBox, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.lang2ComboBox, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.lang3ComboBox, 3, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.TabStop = true;
			// 
			// idLabel
			// 
			this.idLabel.AutoEllipsis = true;
			resources.ApplyResources(this.idLabel, "idLabel");
			this.idLabel.Name = "idLabel";
			// 
			// lang1ComboBox
			// 
			resources.ApplyResources(this.lang1ComboBox, "lang1ComboBox");
			this.lang1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lang1ComboBox.Name = "lang1ComboBox";
			this.lang1ComboBox.DropDown += new System.EventHandler(this.LangComboBoxDropDown);
			this.lang1ComboBox.SelectedIndexChanged += new System.EventHandler(this.Lang1ComboBoxSelectedIndexChanged);
			// 
			// lang2ComboBox
			// 
			resources.ApplyResources(this.lang2ComboBox, "lang2ComboBox");
			this.lang2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lang2ComboBox.Name = "lang2ComboBox";
			this.lang2ComboBox.DropDown += new System.EventHandler(this.LangComboBoxDropDown);
			this.lang2ComboBox.SelectedIndexChanged += new System.EventHandler(this.Lang2ComboBoxSelectedIndexChanged);
			// 
			// lang3ComboBox
			// 
			resources.ApplyResources(this.lang3ComboBox, "lang3ComboBox");
			this.lang3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lang3ComboBox.Name = "lang3ComboBox";
			this.lang3ComboBox.DropDown += new System.EventHandler(this.LangComboBoxDropDown);
			this.lang3ComboBox.SelectedIndexChanged += new System.EventHandler(this.Lang3ComboBoxSelectedIndexChanged);
			// 
			// addNewMultilineEntryMenuItem
			// 
			resources.ApplyResources(this.addNewMultilineEntryMenuItem, "addNewMultilineEntryMenuItem");
			this.addNewMultilineEntryMenuItem.Name = "addNewMultilineEntryMenuItem";
			this.addNewMultilineEntryMenuItem.Click += new System.EventHandler(this.AddNewMultilineEntryMenuItemClick);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.menuStrip);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "StringResourceEditor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StringResourceEditorFormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StringResourceEditorKeyDown);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Languages read from the file on the last successful load; they feed the combo-box items
		/// and the exclusion list for Add Language.
		/// </summary>
		private readonly List<string> _languages = new List<string>();
		private MenuStrip menuStrip;
		private ToolStripMenuItem fileMenuItem;
		private ToolStripMenuItem openMenuItem;
		/// <summary>
		/// Null until a file is loaded or saved and again after New; while null, Save and the code
		/// view do nothing.
		/// </summary>
		private string _loadedFilePath;
		private ToolStripMenuItem saveMenuItem;
		private ToolStripMenuItem saveAsMenuItem;
		private TableLayoutPanel tableLayoutPanel;
		private ToolStripMenuItem saveChangesMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem quitMenuItem;
		private ToolStripMenuItem editMenuItem;
		private ToolStripMenuItem addLanguageMenuItem;
		private LabelBase idLabel;
		private ComboBox lang1ComboBox;
		private ComboBox lang2ComboBox;
		private ComboBox lang3ComboBox;
		private ToolStripMenuItem addEntryMenuItem;
		private ToolStripMenuItem newMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem addNewMultilineEntryMenuItem;
		/// <summary>
		/// Designer container disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion Form Designer
	}
}
