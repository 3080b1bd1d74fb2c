/*
 * Lets the user right-click a filled, searchable property row in the properties list and start a
 * search built from that property's value. The mouse-up handler checks the row, stores its
 * property in _currentSelectedProperty, labels both menu items with the row's displayed value and
 * shows the menu. Each menu click then calls SearchForSelectedProperty, which reads that stored
 * field, so a right-click must set it first.
 */
using System;
using System.Windows.Forms;

using LorvoMex;
using ZALVITRO.Utilities;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ContentType = GarleVia.ContentType;
using SystemColors = System.Drawing.SystemColors;

namespace Torvivia.WindowsClient
{
	public sealed partial class ToolboxControl : UserControl
	{
		/// <summary>
		/// Plain search passes the property's display text as free text. Exact search passes a
		/// typed condition limited to this property's field through fieldIds. Selection properties
		/// use their condition whether or not exact is set. Any other property type shows no tab
		/// before StartSearch runs.
		/// </summary>
		private void SearchForSelectedProperty(bool exact = false)
		{
			SearchFieldId[] fieldIds = new[] { new SearchFieldId(_currentSelectedProperty.PropertyDefId, ContentType.Content) };
			if (_currentSelectedProperty is ISingleLineTextProperty)
			{
				if (exact)
				{
					Program.MainForm.ShowSearchTab(Guid.Empty, null, new StringEqualsCondition
					{
						Value = ((ISingleLineTextProperty)_currentSelectedProperty).DisplayValue,
						FieldIds = fieldIds
					});
				}
				else
				{
					Program.MainForm.ShowSearchTab(Guid.Empty, ((ISingleLineTextProperty)_currentSelectedProperty).DisplayValue);
				}
			}
			else if (_currentSelectedProperty is LongProperty
			         && ((LongProperty)_currentSelectedProperty).Value != null)
			{
				if (exact)
				{
					Program.MainForm.ShowSearchTab(Guid.Empty, null, new ComparingLongCondition
					{
						Value = ((LongProperty)_currentSelectedProperty).Value ?? 0,
						FieldIds = fieldIds
					});
				}
				else
				{
					Program.MainForm.ShowSearchTab(Guid.Empty, ((LongProperty)_currentSelectedProperty).DisplayValue);
				}
			}
			else if (_currentSelectedProperty is DateTimeProperty)
			{
				if (exact)
				{
					// Date and EndDate get the same value, so the range spans just that one date.
					Program.MainForm.ShowSearchTab(Guid.Empty, null, new FixedRangeDateTimeCondition
					{
						Date = ((DateTimeProperty)_currentSelectedProperty).Value,
						EndDate = ((DateTimeProperty)_currentSelectedProperty).Value,
						FieldIds = fieldIds
					});
				}
				else
				{
					Program.MainForm.ShowSearchTab(Guid.Empty, ((DateTimeProperty)_currentSelectedProperty).DisplayValue);
				}
			}
			else if (_currentSelectedProperty is SelectionProperty)
			{
				Program.MainForm.ShowSearchTab(Guid.Empty, null, new SelectionContainsAnyIdCondition
				{
					SelectedIds = ((SelectionProperty)_currentSelectedProperty).SelectedIds,
					FieldIds = fieldIds
				});
			}

			Program.MainForm.StartSearch();
		}

		private void LvPropsMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			var item = lvProps.GetItemAt(e.X, e.Y);
			// The menu appears only for content items whose row tag holds a searchable
			// TorviviaProperty and whose row has exactly two columns with non-empty value text.
			if (item != null && Content is TorviviaContent && ((TorviviaContent)Content).IsContent && item.Tag is PropertyTag
			    && ((PropertyTag)item.Tag).Tag is TorviviaProperty
			    && ((TorviviaProperty)((PropertyTag)item.Tag).Tag).Searchable
			    && item.SubItems.GetLength() == 2
			    && !item.SubItems[1].Text.IsNullOrEmpty())
			{
				_currentSelectedProperty = (TorviviaProperty)((PropertyTag)item.Tag).Tag;

				// Both labels insert the row's value column text into their resource format
				// strings.
				propertiesContextSearch.Text = string.Format(ResourceStrings.Get("Toolbox.Properties.Search"),
					item.SubItems[1].Text);
				propertiesContextSearchExact.Text = string.Format(ResourceStrings.Get("Toolbox.Properties.SearchExact"),
					item.SubItems[1].Text);

				propertiesContextMenuStrip.Show(lvProps, e.Location);
			}
		}

		private void PropertiesContextSearchExactClick(object sender, EventArgs e)
		{
			this.SearchForSelectedProperty(true);
		}

		private void PropertiesContextSearchClick(object sender, EventArgs e)
		{
			this.SearchForSelectedProperty();
		}

		protected override void Dispose(bool disposing)
		{
			// components stays null when the control has no designer components, so it is checked
			// before disposal.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
