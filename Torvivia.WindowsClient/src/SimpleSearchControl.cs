namespace Torvivia.WindowsClient
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
    using GarleVia;
	using Torvivia.WindowsClient.TorviviaServiceReference;
	using ZALVITRO.Utilities;
	using LanbeVo;
	using LorvoMex;
	using NorvaRel;

	using static Tools;
	using Shared = GarleVia;

	/// <summary>
	/// A box that lets the user enter search terms and press the search button to start a search
	/// Contains a button for advanced search, switches enabled/disabled for each Shared.ContentType
	/// This control does not handle the search dialog boxes themselves
	/// </summary>
	public sealed class SimpleSearchControl : ConditionControlBase, IRootConditionControl, ILocalizable
	{
		/// <summary>Holds reference to the event called upon search button click</summary>
		private EventHandler _searchButtonClick;
        /// <summary>Holds the id of the group that should be searched through.</summary>
        private Guid? _groupId;

		private IContainer components;
		private TableLayoutPanel panel;
		private SearchValueTextBox textBox;
		private CheckBoxButton documentChecked;
		private CheckBoxButton magnetChecked;
		private CheckBoxButton groupChecked;
		private CheckBoxButton userChecked;
		private IconButton advancedSearchButton;
		private ToolTip toolTip;
		private IconButton searchButton;

		/// <summary>Gets the content type for the search</summary>
		private ContentType GetContentType(out List<ContentType> contentTypes)
		{
			// Builds the flags value and the list together. The list keeps the order document,
			// case, group, user and is used to create one field id per type.
			ContentType ret = 0;
			contentTypes = new List<ContentType>();

			if (documentChecked.Checked)
			{
				ret |= ContentType.Content;
				contentTypes.Add(ContentType.Content);
			}

			if (magnetChecked.Checked)
			{
				ret |= ContentType.Magnet;
				contentTypes.Add(ContentType.Magnet);
			}

			if (groupChecked.Checked)
			{
				ret |= ContentType.Group;
				contentTypes.Add(ContentType.Group);
			}

			if (userChecked.Checked)
			{
				ret |= ContentType.User;
				contentTypes.Add(ContentType.User);
			}

			return ret;
		}

		/// <summary> Returns the standard condition to search for whatever is selected as far as content type goes. </summary>
		private Condition DefaultCondition()
		{
			List<ContentType> contentTypes;
			var type = GetContentType(out contentTypes);

			// If no type is selected, chose the default (Document)
			if (type == 0)
			    contentTypes.Add(ContentType.Content);

            // With no types checked, this falls back to Document. The list then always has at
            // least one entry, which makes the conds[0] below safe.
            var textFields = Array.FindAll(FieldDefinitions, pd => pd is TextPropDef);
            var conds = contentTypes.ConvertAll(ct => (Condition)new ContainsAllStringsCondition
            {
                // Empty term array means get everything
                Terms = Empty<string>.Array,
                FieldIds = Array.ConvertAll(Array.FindAll(textFields, pd => (pd.ContentType & ct) != 0), f => new SearchFieldId(f.Id, ct))
            });

            // A single content type gives a single condition, and it is returned without wrapping.
            // Several types are ORed together.
            if (conds.Count <= 1)
                return conds[0];

			return new ConditionGroup
			       	{
			       		Operator = LogicalOperator.Or,
			       		SubConditions = conds.ToArray()
			       	};
		}

		#region ILocalizable members

		/// <summary> Set the resource strings </summary>
		public void SetResourceStrings()
		{
			toolTip.SetToolTip(advancedSearchButton, ResourceStrings.Get("QuickSearch.ToolTip.AdvancedSearch"));
			toolTip.SetToolTip(searchButton, ResourceStrings.Get("QuickSearch.ToolTip.StartSearch"));
		}

		#endregion

		#region Events

		/// <summary> When the user clicks on the control's panel </summary>
		public event EventHandler ShowToolboxItem;

		#endregion

		#region Properties

		/// <summary> Gets the search term that was last searched with this control </summary>
		public string SearchTerm
		{
			get { return textBox.Text; }
		}

		/// <summary>Gets a value indicating whether some search condition is selected.</summary>
		public bool ValidCondition
		{
			get { return ToCondition(false) != null; }
		}

        public PropertyDefinition[] FieldDefinitions { get; set; }

		#endregion

		/// <summary> Initializes a new instance of the SimpleSearchControl class. </summary>
		private SimpleSearchControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the SimpleSearchControl class.
		/// </summary>
		/// <param name="width">The width of the control.</param>
		/// <param name="searchTerm">The initial content of the text box.</param>
		/// <param name="searchButtonClick">The event handler for the search button click.</param>
		/// <param name="groupId">Id of the group to be searched through.</param>
		public SimpleSearchControl(int width, string searchTerm, EventHandler searchButtonClick, Guid groupId)
			: this()
		{
			// Guid.Empty becomes null, which means no group restriction.
			_groupId = groupId.DefaultToNull();
			Width = width;
			textBox.Text = searchTerm.NullToEmpty();
			_searchButtonClick = searchButtonClick;
		}

		#region Event handlers

		/// <summary> Handles the Load event to initialize </summary>
		private void SimpleSearchControlLoad(object sender, EventArgs e)
		{
			// Set the images on the controls
			documentChecked.UncheckedImage = Images16.SearchDocumentDisabled.Image;
			documentChecked.CheckedImage = Images16.SearchDocumentEnabled.Image;
			groupChecked.UncheckedImage = Images16.SearchGroupDisabled.Image;
			groupChecked.CheckedImage = Images16.SearchGroupEnabled.Image;
			magnetChecked.UncheckedImage = Images16.SearchMagnetDisabled.Image;
			magnetChecked.CheckedImage = Images16.SearchMagnetEnabled.Image;
			userChecked.UncheckedImage = Images16.SearchUserDisabled.Image;
			userChecked.CheckedImage = Images16.SearchUserEnabled.Image;
			advancedSearchButton.Image = Images16.AdvancedSearch.Image;
			searchButton.Image = Images16.SearchBoxSearch.Image;
			SetResourceStrings();
		}

		/// <summary>
		/// Handles the Click event of the Panel control.
		/// This is done because otherwise clicking between the buttons does not register
		/// as clicking the control
		/// </summary>
		private void PanelMouseClick(object sender, MouseEventArgs e)
		{
			// Raised from the panel because the panel covers the control's surface and would
			// otherwise swallow clicks made between the buttons.
			ShowToolboxItem.InvokeEvent(sender, e);
		}

		/// <summary>
		/// Handles the Click event of the advancedSearchButton control.
		/// </summary>
		private void AdvancedSearchButtonClick(object sender, EventArgs e)
		{
			// With no condition from the box, meaning no type checked or no valid terms, the
			// advanced search opens with the match-everything default instead. An absent group id
			// is passed as Guid.Empty.
			Program.MainForm.ShowSearchTab(_groupId.GetValueOrDefault(), null, ToCondition(false) ?? DefaultCondition(), false);
		}

		/// <summary>
		/// Handles the KeyPress event of the textBox control.
		/// Starts the search when the user presses enter
		/// </summary>
		private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			// '\r' is the character Enter produces in KeyPress.
			if (e.KeyChar == '\r')
			{
				// User pressed enter
				SearchButtonClick(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Handles the Click event of the searchButton control.
		/// Invokes the search button click delegate which should start the search
		/// </summary>
		private void SearchButtonClick(object sender, EventArgs e)
		{
			// The handler is optional; without one, Enter and the search button do nothing.
			if (_searchButtonClick == null)
				return;

			_searchButtonClick.Invoke(sender, e);
		}

		#endregion

		#region Dispose and InitializeComponent

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// Dropping the delegate releases the caller's handler once the control is
				// disposed.
				_searchButtonClick = null;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
		private void InitializeComponent()
		{
			components = new Container();
			textBox = new SearchValueTextBox();
			panel = new TableLayoutPanel();
			documentChecked = new CheckBoxButton();
			magnetChecked = new CheckBoxButton();
			groupChecked = new CheckBoxButton();
			userChecked = new CheckBoxButton();
			advancedSearchButton = new IconButton();
			searchButton = new IconButton();
			toolTip = new ToolTip(components);
			panel.SuspendLayout();
			SuspendLayout();
			// 
			// textBox
			// 
			panel.SetColumnSpan(textBox, 6);
			textBox.Dock = DockStyle.Fill;
			textBox.Location = new Point(5, 3);
			textBox.Margin = new Padding(5, 3, 0, 3);
			textBox.Name = "textBox";
			textBox.Size = new Size(169, 20);
			textBox.TabIndex = 0;
			textBox.KeyPress += TextBoxKeyPress;
			// 
			// panel
			// 
			panel.BackColor = Color.Transparent;
			panel.ColumnCount = 7;
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 29F));
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			panel.Controls.Add(textBox, 0, 0);
			panel.Controls.Add(documentChecked, 0, 1);
			panel.Controls.Add(magnetChecked, 1, 1);
			panel.Controls.Add(groupChecked, 2, 1);
			panel.Controls.Add(userChecked, 3, 1);
			panel.Controls.Add(advancedSearchButton, 5, 1);
			panel.Controls.Add(searchButton, 6, 0);
			panel.Dock = DockStyle.Fill;
			panel.Location = new Point(0, 0);
			panel.Margin = new Padding(0);
			panel.Name = "panel";
			panel.RowCount = 2;
			panel.RowStyles.Add(new RowStyle());
			panel.RowStyles.Add(new RowStyle());
			panel.Size = new Size(203, 54);
			panel.TabIndex = 0;
			panel.MouseClick += PanelMouseClick;
			// 
			// documentChecked
			// 
			documentChecked.Checked = true;
			documentChecked.CheckedImage = DefaultImage16.SearchDocumentEnabled;
			documentChecked.Location = new Point(5, 28);
			documentChecked.Margin = new Padding(5, 2, 2, 2);
			documentChecked.Name = "documentChecked";
			documentChecked.TabIndex = 2;
			documentChecked.UncheckedImage = DefaultImage16.SearchDocumentDisabled;
			// 
			// magnetChecked
			// 
			magnetChecked.CheckedImage = DefaultImage16.SearchMagnetEnabled;
			magnetChecked.Location = new Point(31, 28);
			magnetChecked.Name = "magnetChecked";
			magnetChecked.TabIndex = 3;
			magnetChecked.UncheckedImage = DefaultImage16.SearchMagnetDisabled;
			// 
			// groupChecked
			// 
			groupChecked.CheckedImage = DefaultImage16.SearchGroupEnabled;
			groupChecked.Location = new Point(57, 28);
			groupChecked.Name = "groupChecked";
			groupChecked.TabIndex = 4;
			groupChecked.UncheckedImage = DefaultImage16.SearchGroupDisabled;
			// 
			// userChecked
			// 
			userChecked.CheckedImage = DefaultImage16.SearchUserEnabled;
			userChecked.Location = new Point(83, 28);
			userChecked.Name = "userChecked";
			userChecked.TabIndex = 5;
			userChecked.UncheckedImage = DefaultImage16.SearchUserDisabled;
			// 
			// advancedSearchButton
			// 
			advancedSearchButton.BackColor = Color.Transparent;
			advancedSearchButton.FlatAppearance.BorderSize = 0;
			advancedSearchButton.Height = 22;
			advancedSearchButton.Image = DefaultImage16.AdvancedSearch;
			advancedSearchButton.Location = new Point(152, 28);
			advancedSearchButton.Margin = new Padding(2, 2, 0, 2);
			advancedSearchButton.Name = "advancedSearchButton";
			advancedSearchButton.TabIndex = 6;
			advancedSearchButton.Width = 22;
			advancedSearchButton.Click += AdvancedSearchButtonClick;
			// 
			// searchButton
			// 
			searchButton.BackColor = Color.Transparent;
			searchButton.FlatAppearance.BorderSize = 0;
			searchButton.Height = 22;
			searchButton.Image = DefaultImage16.SearchBoxSearch;
			searchButton.Location = new Point(175, 1);
			searchButton.Margin = new Padding(1);
			searchButton.Name = "searchButton";
			searchButton.TabIndex = 7;
			searchButton.Width = 22;
			searchButton.Click += SearchButtonClick;
			// 
			// SimpleSearchControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.WhiteSmoke;
			Controls.Add(panel);
			MaximumSize = new Size(2048, 54);
			MinimumSize = new Size(175, 54);
			Name = "SimpleSearchControl";
			Size = new Size(203, 54);
			Load += SimpleSearchControlLoad;
			panel.ResumeLayout(false);
			panel.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
		#endregion

		#region IRootControl members

		event EventHandler IRootConditionControl.Click
		{
			add { Click += value; }
			remove { Click -= value; }
		}

		event LayoutEventHandler IRootConditionControl.Layout
		{
			add { Layout += value; }
			remove { Layout -= value; }
		}

		event PaintEventHandler IRootConditionControl.Paint
		{
			add { Paint += value; }
			remove { Paint -= value; }
		}

		int IRootConditionControl.Height
		{
			get { return Height; }
		}
		#endregion

		#region ISearchControl Members
		
		/// <summary> Produces the search clause based on the entered information. </summary>
		public override Condition ToCondition(bool showError)
		{
			// With showError, the error delegate moves focus to the box and shows a message before
			// returning null. Without it, the delegate returns null silently.
			Func<string, Condition> error;
			if (showError)
				error = messageId =>
				        	{
				        		SetFocus();
				        		TorviviaMessageBox.ShowError(messageId, true);
				        		return null;
				        	};
			else
				error = messageId => null;

			List<ContentType> contentTypes;
			ContentType type = GetContentType(out contentTypes);
			// At least one content type must be checked. When showError is false, the error
			// delegate only returns null, and ValidCondition relies on that.
			if (type == 0)
				return error("ErrorMessage.MissingContentTypeWhatToSearchFor");

            // Get list of fields containing dates, numbers and text.
            var longFields = new List<SearchFieldId>();
            var dateFields = new List<SearchFieldId>();
            var stringFields = new List<SearchFieldId>();

            // Two pairs of dictionaries. The primary key is the term being searched for. The inner dictionaries map 
            // search field ids to list of selection value ids.
            var selectionFields = new Dictionary<string, Dictionary<SearchFieldId, List<Guid>>>();
            var userSelectionFields = new Dictionary<string, Dictionary<SearchFieldId, List<Guid>>>();

            Action<Dictionary<string, Dictionary<SearchFieldId, List<Guid>>>, SelectionValueNode[], SearchFieldId> addSub =
                LambdaTools.CreateRecursiveAction<Dictionary<string, Dictionary<SearchFieldId, List<Guid>>>, SelectionValueNode[], 
                SearchFieldId>(recurse => (fieldIds, nodes, id) =>
            {
                if (nodes == null)
                    return;

                foreach (SelectionValueNode node in nodes)
                {
                    // Keys are lower-cased so lookups ignore case. The same value text under
                    // different nodes, or under different fields, collects all matching ids.
                    string nodeValue = node.Value.ToLowerInvariant();

                    Dictionary<SearchFieldId, List<Guid>> fieldInfo;
                    if (!fieldIds.TryGetValue(nodeValue, out fieldInfo))
                        fieldIds[nodeValue] = fieldInfo = new Dictionary<SearchFieldId, List<Guid>>();

                    List<Guid> ids;
                    if (!fieldInfo.TryGetValue(id, out ids))
                        fieldInfo[id] = ids = new List<Guid>();

                    ids.Add(node.Id);
                    // Child nodes are walked with the same field id, so a term matches a selection
                    // value at any depth of the tree.
                    recurse(fieldIds, node.Nodes, id);
                }
            });

            /* Create a list of conditions for the given term. If the term matches any selection values 
             * - use SelectionContainsAnyIdCondition to search for it */
            Func<string, Condition[]> getSelectionConds = term =>
            {
                var conds = new List<Condition>();

                Dictionary<SearchFieldId, List<Guid>> matches;
                // Selection values are matched on the whole term only, after lower-casing; parts
                // of a term are not matched.
                if (selectionFields.TryGetValue(term.ToLowerInvariant(), out matches))
                    conds.AddRange(matches.Select(pair => new SelectionContainsAnyIdCondition
                    {
                        FieldIds = pair.Key.WrapInArray(),
                        SelectedIds = pair.Value.ToArray(),
                        SelectionType = SelectionDefinitionType.SelectionDefinition
                    }));

                if (userSelectionFields.TryGetValue(term.ToLowerInvariant(), out matches))
                    conds.AddRange(matches.Select(pair => new SelectionContainsAnyIdCondition
                    {
                        FieldIds = pair.Key.WrapInArray(),
                        SelectedIds = pair.Value.ToArray(),
                        SelectionType = SelectionDefinitionType.GroupMembers
                    }));

                return conds.ToArray();
            };

            // For every property definition check whether it has any content types that are checked.
			foreach (PropertyDefinition pd in this.FieldDefinitions)
			{
				// Fields that belong to none of the checked content types are skipped entirely.
				if ((pd.ContentType & type) != 0)
				{
					// For very search field create the appropriate search field.
					// (SearchFieldId creates a compound (property definition, content type) field that the
					// search engine expects)
					foreach (ContentType ct in contentTypes)
					{
						// The field is scoped to the intersection of its content types and the
						// current checked type. An empty intersection means the field doesn't
						// apply to that type, so it is skipped.
						var fieldId = new SearchFieldId(pd.Id, pd.ContentType & ct);
					    if (fieldId.ContentType == 0)
					        continue;

						switch (pd.PropType)
						{
							case PropertyDefinitionType.LongPropDef:
								longFields.Add(fieldId);
								break;
							case PropertyDefinitionType.DateTimePropDef:
								dateFields.Add(fieldId);
								break;
							case PropertyDefinitionType.SingleLineTextPropDef:
							case PropertyDefinitionType.MultiLineTextPropDef:
								stringFields.Add(fieldId);
								break;
							case PropertyDefinitionType.SelectionPropDef:
							    switch (((SelectionPropDef) pd).SelectionDefType)
							    {
							        case SelectionDefinitionType.SelectionDefinition:
							            addSub(selectionFields, SelectionPropDef.GetSelectionValues(pd, _groupId), fieldId);
                                        break;
                                    case SelectionDefinitionType.GroupMembers:
							            addSub(userSelectionFields, SelectionPropDef.GetSelectionValues(pd, _groupId), fieldId);
							            break;
							    }
						        break;
							default:
								// Any new property type must be handled here, or building a
								// condition throws.
								throw new NotSupportedValueException<PropertyDefinitionType>(pd.PropType);
						}
					}
				}
			}

            // Split the entered text into search terms
            string entireTerm = textBox.Text;
            bool isBooleanQuery;
            // Splitting may normalise the text in place through ref. The cleaned text is written
            // back to the box so the user sees what was actually searched.
            string[] terms = TorviviaStringTool.SplitSearchTerms(ref entireTerm, out isBooleanQuery, false);
            // ToCondition therefore changes the text box as a side effect. This also happens when
            // it is called from ValidCondition or the advanced search button.
            textBox.Text = entireTerm;

            // Empty or whitespace-only input gives no terms, and that counts as an error.
            if (terms.Length <= 0)
                return error("ErrorMessage.InvalidQuery");

            // Map function for conversion string -> condition
            Converter<string, Condition> termConv = term =>
            {
                // String conditions
                List<Condition> conds = new List<Condition>
                {
                    new ContainsAllStringsCondition
                    {
                        FieldIds = stringFields.ToArray(),
                        Terms = term.WrapInArray()
                    }
                };

                // Numeric and date conditions
                int? year, month, day;
                decimal? value;
                TorviviaParseTool.Parse(term, out year, out month, out day, out value);

                // Match against long fields if the term is a number
                if (longFields.Count > 0 && value != null)
                {
                    try
                    {
                        // Multiplicative factor from DB value to user value
                        value *= MathExtensions.Pow(10m, 4);
                        value = Math.Round(value.Value);

                        // Make sure it fits inside a long and create the search condition
                        if (value >= long.MinValue && value <= long.MaxValue)
                            conds.Add(new ComparingLongCondition
                            {
                                FieldIds = longFields.ToArray(),
                                Operator = ValueComparingOperator.Equals,
                                Value = (long)value.Value
                            });
                    }
                    catch (OverflowException)
                    {
                        // just do not add the condition if it does not fit.
                    }
                }

                // Match against date fields if the term is a date
                if (year != null)
                {
                    // The range covers the most specific part given. A year alone spans Jan 1 to
                    // the end of December, a year and month span that whole month, and a full date
                    // spans that day. FieldIds may be empty when no date fields apply.
                    conds.Add(new FixedRangeDateTimeCondition
                    {
                        FieldIds = dateFields.ToArray(),
                        Date = new DateTime(year.Value, month ?? 1, day ?? 1),
                        EndDate = day != null ? new DateTime(year.Value, month ?? 12, day.Value).Round(DateTimeRoundType.EndOfDay) : new DateTime(year.Value, month ?? 12, 1).EndOfMonth()
                    });
                }

                conds.AddRange(getSelectionConds(term));

                // Join text and numeric, date conditions into a single condition
                if (conds.Count <= 1)
                    return conds[0];

                return new ConditionGroup
                {
                    Operator = LogicalOperator.Or,
                    SubConditions = conds.ToArray()
                };
            };

            // All terms must be matched (AND)
            var matchConds = Array.ConvertAll(terms, termConv);
            // Each term is an OR across text, number, date and selection matches. The terms are
            // then joined with AND, so every term must hit somewhere.
            Condition termCond = matchConds.Length > 1
                                     ? new ConditionGroup {Operator = LogicalOperator.And, SubConditions = matchConds}
                                     :
                                         matchConds[0];

            // Only one term, return current result
            if (terms.Length <= 1)
                return termCond;

            // Search for potential selection value matches
            Condition[] selConds = getSelectionConds(entireTerm);
            if (selConds.Length <= 0)
                return termCond;

            // Append selection value conditions as an OR clause
            return new ConditionGroup
            {
                Operator = LogicalOperator.Or,
                SubConditions = ArrayTool.Concat(termCond.WrapInArray(), selConds)
            };
		}

		/// <summary> Focus the control so that the user can start writing in it. </summary>
		public override void SetFocus()
		{
			textBox.Focus();
		}
		#endregion
	}
}
