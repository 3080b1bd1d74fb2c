/*
 * Lays out a list of items in a two-column table, captions on the left and values on the right,
 * and rebuilds the whole table from the item list whenever something changes. Until a change link
 * is set and clicked each value is a plain label with the item's text; after the click, or when no
 * link is set, the items' own controls appear instead. Add, the link setter and the link's click
 * all end in Rebuild, the only place rows are made.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Group of settings shown as "caption: value" lines under a caption; the change link below
    /// them replaces the lines by the items' controls.
    /// </summary>
    [PublicAPI]
    public class SimpleContainer : GroupBox
    {
        private readonly List<ISimpleContainerItem> _items = new List<ISimpleContainerItem>();
        private readonly TableLayoutPanel _table;
        private LinkLabel _changeLinkLabel;
        /// <summary>
        /// Becomes true on the first link click and is never reset, so once editing starts the
        /// controls stay and the link is no longer shown.
        /// </summary>
        private bool _editing;

        public SimpleContainer()
        {
            // The first column sizes to the widest caption, the second takes all the remaining
            // width.
            _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(_table);
        }

        [Category("Appearance"), DefaultValue("")]
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public void Add([NotNull] ISimpleContainerItem item)
        {
            _items.Add(item);
            Rebuild();
        }

        /// <summary>
        /// The link that switches to editing; until then the items show their text only.
        /// </summary>
        public void SetChangeSettingsLinkLabel([NotNull] LinkLabel linkLabel)
        {
            _changeLinkLabel = linkLabel;
            _changeLinkLabel.AutoSize = true;
            _changeLinkLabel.LinkClicked += (s, e) =>
            {
                _editing = true;
                Rebuild();
            };
            Rebuild();
        }

        private void Rebuild()
        {
            using (_table.GetLayoutSuspender())
            {
                // Clear removes the controls without disposing them, so the items' controls and
                // captions can be added again on the next rebuild.
                _table.Controls.Clear();
                _table.RowStyles.Clear();
                _table.RowCount = 0;
                foreach (var item in _items)
                {
                    // Takes the current count as this row's index and grows the table by one.
                    var row = _table.RowCount++;
                    _table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    var caption = item.GetCaption();
                    // An item without a caption leaves column 0 of its row empty.
                    if (caption != null)
                    {
                        caption.AutoSize = true;
                        caption.Anchor = AnchorStyles.Left;
                        _table.Controls.Add(caption, 0, row);
                    }
                    var valueControl = _editing || _changeLinkLabel == null
                                           ? item.GetControl()
                                           : new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = item.GetText() };
                    // Labels keep their left anchor and natural size; other value controls fill
                    // their cell.
                    valueControl.Dock = valueControl is Label ? DockStyle.None : DockStyle.Fill;
                    _table.Controls.Add(valueControl, 1, row);
                }
                if (_changeLinkLabel != null && !_editing)
                {
                    _table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    // The link goes into the row after the last item, in the value column: with
                    // two items it lands in row 2 and RowCount ends at 3.
                    _table.Controls.Add(_changeLinkLabel, 1, _table.RowCount++);
                }
            }
        }
    }
}
