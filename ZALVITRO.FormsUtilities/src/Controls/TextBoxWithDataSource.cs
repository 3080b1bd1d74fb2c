using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// A text box with a button beside it whose menu lists the entries of a data source (e.g. field
    /// macros); choosing one inserts its value at the caret, or replaces the text when
    /// overrideTextOnSelect is set.
    /// </summary>
    [PublicAPI]
    public class TextBoxWithDataSource : UserControl
    {
        protected readonly TextBox TextBox;
        private readonly Button _button;
        private readonly ContextMenuStrip _menu;
        protected readonly bool OverrideTextOnSelect;

        public TextBoxWithDataSource()
            : this(null, false)
        {
        }

        public TextBoxWithDataSource([CanBeNull] NamedString[] dataSource, bool overrideTextOnSelect)
            : this(new TextBox(), dataSource, overrideTextOnSelect)
        {
        }

        protected TextBoxWithDataSource([NotNull] TextBox textBox, [CanBeNull] NamedString[] dataSource, bool overrideTextOnSelect)
        {
            OverrideTextOnSelect = overrideTextOnSelect;
            TextBox = textBox;
            TextBox.Dock = DockStyle.Fill;
            _menu = new ContextMenuStrip { ShowItemToolTips = true };
            _button = new Button { Dock = DockStyle.Right, Width = 21, Text = "…", TabStop = false, FlatStyle = FlatStyle.Flat };
            _button.FlatAppearance.BorderSize = 0;
            _button.Click += (s, e) => _menu.Show(_button, 0, _button.Height);
            // The text box is added first, so the docked button takes its width before the fill.
            Controls.Add(TextBox);
            Controls.Add(_button);
            Height = TextBox.PreferredHeight;
            TextBox.Leave += (s, e) => TextBoxLeave.InvokeEvent(this);
            // A commented text box tells value changes itself, without its comment.
            var commentedTextBox = textBox as CommentedTextBox;
            if (commentedTextBox != null)
                commentedTextBox.ValueChanged += (s, e) => ValueChanged.InvokeEvent(this);
            else
                TextBox.TextChanged += (s, e) => ValueChanged.InvokeEvent(this);
            SetDataSource(dataSource);
        }

        public event EventHandler ValueChanged;

        public event EventHandler TextBoxLeave;

        [DefaultValue("")]
        public virtual string Value
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value; }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return TextBox.MaxLength; }
            set { TextBox.MaxLength = value; }
        }

        /// <summary>
        /// Replaces the menu entries; without entries the button is disabled.
        /// </summary>
        public void SetDataSource([CanBeNull] IEnumerable<NamedString> dataSource)
        {
            _menu.Items.Clear();
            foreach (var namedString in dataSource ?? Empty<NamedString>.Array)
            {
                var value = namedString.Value;
                _menu.Items.Add(new ToolStripMenuItem(namedString.Caption, namedString.Image, (s, e) => InsertValue(value)) { ToolTipText = namedString.ToolTip });
            }
            _button.Enabled = _menu.Items.Count > 0;
        }

        protected virtual void InsertValue(string value)
        {
            if (OverrideTextOnSelect)
                TextBox.Text = value;
            else
                TextBox.SelectedText = value;
            TextBox.Focus();
        }
    }

    /// <summary>
    /// A text box with data source that shows a comment while it is empty (e.g. the inherited
    /// value).
    /// </summary>
    [PublicAPI]
    public sealed class CommentedTextBoxWithDataSource : TextBoxWithDataSource
    {
        public CommentedTextBoxWithDataSource([CanBeNull] NamedString[] dataSource, string comment, bool overrideTextOnSelect)
            : base(new CommentedTextBox { CommentText = comment }, dataSource, overrideTextOnSelect)
        {
        }

        private CommentedTextBox CommentedTextBox
        {
            get { return (CommentedTextBox)TextBox; }
        }

        /// <summary>
        /// The text, empty while the comment is shown.
        /// </summary>
        public override string Value
        {
            get { return CommentedTextBox.GetText(); }
            set { CommentedTextBox.SetText(value); }
        }

        public void ClearToComment()
        {
            CommentedTextBox.ClearToComment();
        }

        protected override void InsertValue(string value)
        {
            if (OverrideTextOnSelect)
                CommentedTextBox.SetText(value);
            else
                CommentedTextBox.InsertText(value);
            CommentedTextBox.Focus();
        }
    }

    /// <summary>
    /// A multi-line text box with data source.
    /// </summary>
    [PublicAPI]
    public sealed class MultiLineTextBoxWithDataSource : TextBoxWithDataSource
    {
        public MultiLineTextBoxWithDataSource()
            : base(new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical }, null, false)
        {
        }
    }
}
