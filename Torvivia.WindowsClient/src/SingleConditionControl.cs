/*
 * Edits one leaf of a search condition tree through three parts: a field box, an operator box
 * filled according to the field's value kind, and a panel of value controls that is rebuilt
 * whenever the operator's value kind changes. The constructor fills the fields first and then
 * loads the given condition while _loading is set. After that, a field change refills the
 * operators and keeps a matching one, and an operator change rebuilds the value controls.
 * ToCondition asks the selected OperatorItem to build the condition from the value controls and
 * from the field ids for each content type. The OperatorItem tables are static and shared by all
 * instances, and their Matches predicates map a loaded condition back to an operator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarleVia;
using JetBrains.ReSharper.Annotations;
using LanbeVo;
using LorvoMex;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Leaf of the condition tree: one field (or all text fields), an operator offered for the
    /// field's kind, and the value(s) to compare with. A condition the control cannot edit is kept
    /// as it is until the user picks another field or operator.
    /// </summary>
    internal sealed class SingleConditionControl : ConditionControl
    {
        /// <summary>
        /// Height of the single row; the whole control is this plus the vertical padding, and the
        /// value panel gets exactly this height.
        /// </summary>
        private const int RowHeight = 28;
        private const int ControlMargin = 3;
        private static readonly Color ActiveBackColor = Color.SlateGray;

        /// <summary>
        /// Which value controls an operator needs: Terms and Text get a text box, Date one picker,
        /// DateRange two, Long one LongTextBox, LongRange two, Selection a
        /// SelectionTreeViewComboBox, and None gets nothing.
        /// </summary>
        private enum ValueKind : byte { None, Terms, Text, Date, DateRange, Long, LongRange, Selection }

        /// <summary>
        /// One entry of the operator box: its caption key, the value controls it needs, how it
        /// builds the condition and which conditions it shows.
        /// </summary>
        private sealed class OperatorItem
        {
            public string Key;
            public ValueKind ValueKind;
            /// <summary>
            /// Builds the condition from the control's current values and the given field ids; it
            /// returns null when a needed value is missing, and ToCondition reports that as missing
            /// input.
            /// </summary>
            public Func<SingleConditionControl, SearchFieldId[], Condition> Create;
            /// <summary>
            /// Decides whether a loaded condition belongs to this operator; LoadCondition takes the
            /// first item that matches in OperatorsOf order, which is why On comes before Between.
            /// </summary>
            public Predicate<Condition> Matches;

            public override string ToString()
            {
                // An item without a key shows an empty caption.
                return Key == null ? string.Empty : ResourceStrings.Get("SingleConditionControl.Operator." + Key);
            }
        }

        /// <summary>
        /// Field entry standing for every text field.
        /// </summary>
        private static readonly object AllTextFields = new object();

        private readonly PropertyDefinition[] _fieldDefinitions;
        private readonly ContentType _contentType;
        /// <summary>
        /// Its Tag holds the selected entry, a PropertyDefinition or AllTextFields; the operators
        /// and field ids are derived from the Tag, not from the displayed text.
        /// </summary>
        private readonly TreeViewComboBox _fieldComboBox;
        private readonly ComboBox _operatorComboBox;
        private readonly Panel _valuePanel;
        /// <summary>
        /// The current value controls, recreated by ShowValueControls; _value2 is set only for the
        /// range kinds, and both are null for ValueKind.None.
        /// </summary>
        private Control _value1;
        private Control _value2;
        /// <summary>
        /// Set while the constructor loads the condition; the change handlers return at once while
        /// it is set.
        /// </summary>
        private bool _loading;

        internal SingleConditionControl([NotNull] GroupBaseConditionControl parent, int width, [NotNull] PropertyDefinition[] fieldDefinitions, ContentType contentType, Condition condition = null)
            : base(condition)
        {
            ParentGroup = parent;
            _fieldDefinitions = fieldDefinitions;
            _contentType = contentType;
            Margin = Padding.Empty;
            Padding = new Padding(ControlMargin);
            BackColor = Color.WhiteSmoke;

            _fieldComboBox = new TreeViewComboBox { TextAlign = ContentAlignment.MiddleLeft };
            _fieldComboBox.TreeView.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            _operatorComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            _valuePanel = new Panel();
            Controls.Add(_fieldComboBox);
            Controls.Add(_operatorComboBox);
            Controls.Add(_valuePanel);

            // The fields must exist before LoadCondition can find the condition's field node; the
            // handlers are attached only after loading, so loading does not rebuild the controls a
            // second time.
            _loading = true;
            FillFields();
            LoadCondition(condition);
            _loading = false;

            _fieldComboBox.TextChanged += FieldChanged;
            _operatorComboBox.SelectedIndexChanged += OperatorChanged;
            // A click on the row's background selects the row at the click point and passes the
            // sender and event on to Root.Select.
            MouseClick += (s, e) => Root.Select(this, PointToScreen(e.Location), s, e);
            // Focusing any child also selects the row; value controls created later get the same
            // handler in ShowValueControls.
            foreach (Control control in Controls)
                control.Enter += ChildEnter;

            Width = width;
            // With a padding of 3 above and below, the row is 28 + 6 = 34 pixels high.
            Height = RowHeight + Padding.Vertical;
        }

        #region Fields and operators

        private void FillFields()
        {
            var images = _fieldComboBox.TreeView.ImageList;
            var nodes = _fieldComboBox.TreeView.Nodes;
            // The all-fields entry is offered only when at least one text or full-text field
            // exists, and it always comes first.
            if (_fieldDefinitions.Any(IsText))
                nodes.Add(new TreeNode(ResourceStrings.Get("SingleConditionControl.AllFields")) { Tag = AllTextFields });
            // Fields without a value kind are left out; the rest are sorted by name, ignoring
            // case, in the current culture.
            foreach (var pd in _fieldDefinitions.Where(pd => Kind(pd) != ValueKind.None).OrderBy(pd => pd.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                // One image per source type, keyed by its name, so all fields of the same type
                // share one image in the list.
                var imageKey = pd.PropSourceType.ToString();
                if (!images.Images.ContainsKey(imageKey))
                    images.Images.Add(imageKey, pd.PropSourceType.ToImage16().Image);
                nodes.Add(new TreeNode(pd.Name) { Tag = pd, ImageKey = imageKey, SelectedImageKey = imageKey });
            }
        }

        private static bool IsText(PropertyDefinition pd)
        {
            return pd is TextPropDef || pd is FulltextIndexPropDef;
        }

        /// <summary>
        /// The value kind of a field; None for fields conditions cannot refer to.
        /// </summary>
        private static ValueKind Kind(PropertyDefinition pd)
        {
            // The checks run in this order, and the first type that fits decides the kind.
            return IsText(pd) ? ValueKind.Text
                   : pd is DateTimePropDef ? ValueKind.Date
                   : pd is LongPropDef ? ValueKind.Long
                   : pd is SelectionPropDef ? ValueKind.Selection
                   : ValueKind.None;
        }

        private static OperatorItem Op(string key, ValueKind valueKind, Func<SingleConditionControl, SearchFieldId[], Condition> create, Predicate<Condition> matches)
        {
            return new OperatorItem { Key = key, ValueKind = valueKind, Create = create, Matches = matches };
        }

        /// <summary>
        /// These operators split the text into search terms; WithTerms returns null when no term
        /// remains.
        /// </summary>
        private static readonly OperatorItem[] TermOperators =
        {
            Op("ContainsAll", ValueKind.Terms, (c, ids) => c.WithTerms(new ContainsAllStringsCondition { FieldIds = ids }), cond => cond is ContainsAllStringsCondition),
            Op("ContainsAny", ValueKind.Terms, (c, ids) => c.WithTerms(new ContainsAnyStringCondition { FieldIds = ids }), cond => cond is ContainsAnyStringCondition),
            Op("StartsWith", ValueKind.Terms, (c, ids) => c.WithTerms(new FieldStartsWithAnyStringCondition { FieldIds = ids }), cond => cond is FieldStartsWithAnyStringCondition),
        };

        /// <summary>
        /// These operators take the trimmed text as one value; a blank box gives null.
        /// </summary>
        private static readonly OperatorItem[] TextOperators =
        {
            Op("Equals", ValueKind.Text, (c, ids) => c.Text1 == null ? null : new StringEqualsCondition { FieldIds = ids, Value = c.Text1 }, cond => cond is StringEqualsCondition),
            Op("Regex", ValueKind.Text, (c, ids) => c.Text1 == null ? null : new RegexCondition { FieldIds = ids, Pattern = c.Text1 }, cond => cond is RegexCondition),
        };

        /// <summary>
        /// Only the day part of a date is used, and an end bound is the last tick of its day; for
        /// example, On with 5 March gives 5 March 00:00:00 through 5 March 23:59:59.9999999.
        /// </summary>
        private static readonly OperatorItem[] DateOperators =
        {
            Op("On", ValueKind.Date, (c, ids) => new FixedRangeDateTimeCondition { FieldIds = ids, Date = c.Date1.Date, EndDate = c.Date1.Date.AddDays(1).AddTicks(-1) },
               cond => cond is FixedRangeDateTimeCondition && ((FixedRangeDateTimeCondition)cond).Date.Date == ((FixedRangeDateTimeCondition)cond).EndDate.Date),
            Op("Between", ValueKind.DateRange, (c, ids) => new FixedRangeDateTimeCondition { FieldIds = ids, Date = c.Date1.Date, EndDate = c.Date2.Date.AddDays(1).AddTicks(-1) },
               cond => cond is FixedRangeDateTimeCondition),
            Op("From", ValueKind.Date, (c, ids) => new GtoeDateTimeCondition { FieldIds = ids, Date = c.Date1.Date }, cond => cond is GtoeDateTimeCondition),
            Op("Until", ValueKind.Date, (c, ids) => new LtoeDateTimeCondition { FieldIds = ids, Date = c.Date1.Date.AddDays(1).AddTicks(-1) }, cond => cond is LtoeDateTimeCondition),
        };

        /// <summary>
        /// One item per comparison operator, keyed by the operator's name, each matching only
        /// conditions with that same operator; Between needs both bounds and yields null otherwise.
        /// </summary>
        private static readonly OperatorItem[] LongOperators =
            new[] { ValueComparingOperator.Equals, ValueComparingOperator.LessThan, ValueComparingOperator.LessThanOrEqual, ValueComparingOperator.GreaterThan, ValueComparingOperator.GreaterThanOrEqual }
                .Select(o => Op(o.ToString(), ValueKind.Long,
                                (c, ids) => c.Long1 == null ? null : new ComparingLongCondition { FieldIds = ids, Operator = o, Value = c.Long1.Value },
                                cond => cond is ComparingLongCondition && ((ComparingLongCondition)cond).Operator == o))
                .Concat(new[]
                {
                    Op("Between", ValueKind.LongRange,
                       (c, ids) => c.Long1 == null || c.Long2 == null ? null : new FixedRangeLongCondition { FieldIds = ids, LowerBoundField = c.Long1.Value, UpperBoundField = c.Long2.Value },
                       cond => cond is FixedRangeLongCondition)
                }).ToArray();

        /// <summary>
        /// Every selection operator needs at least one checked item; WithSelection returns null
        /// otherwise.
        /// </summary>
        private static readonly OperatorItem[] SelectionOperators =
        {
            Op("ContainsAny", ValueKind.Selection, (c, ids) => c.WithSelection(new SelectionContainsAnyIdCondition { FieldIds = ids }), cond => cond is SelectionContainsAnyIdCondition),
            Op("ContainsAll", ValueKind.Selection, (c, ids) => c.WithSelection(new SelectionContainsAllIdsCondition { FieldIds = ids }), cond => cond is SelectionContainsAllIdsCondition),
            Op("Equals", ValueKind.Selection, (c, ids) => c.WithSelection(new SelectionEqualsCondition { FieldIds = ids }), cond => cond is SelectionEqualsCondition),
        };

        /// <summary>
        /// Exists and NotExists need no value; they follow each kind's own operators, but neither
        /// full-text index fields nor the all-fields entry are offered them.
        /// </summary>
        private static readonly OperatorItem[] ExistsOperators =
        {
            Op("Exists", ValueKind.None, (c, ids) => new FieldExistsCondition { FieldIds = ids, FieldIsFilled = true }, cond => cond is FieldExistsCondition),
            Op("NotExists", ValueKind.None, (c, ids) => new FieldNotExistsCondition { FieldIds = ids }, cond => cond is FieldNotExistsCondition),
        };

        /// <summary>
        /// The operators for the selected field entry.
        /// </summary>
        private OperatorItem[] OperatorsOf(object field)
        {
            // The all-fields entry offers only the term operators.
            if (field == AllTextFields)
                return TermOperators;
            var pd = field as PropertyDefinition;
            // Any other Tag, including null when no field is selected, gives no operators.
            if (pd == null)
                return Empty<OperatorItem>.Array;
            switch (Kind(pd))
            {
                case ValueKind.Text:
                    // Full-text index fields get only the term operators; plain text fields also
                    // get Equals, Regex and the exists pair.
                    return pd is FulltextIndexPropDef
                               ? TermOperators
                               : TermOperators.Concat(TextOperators).Concat(ExistsOperators).ToArray();
                case ValueKind.Date:
                    return DateOperators.Concat(ExistsOperators).ToArray();
                case ValueKind.Long:
                    return LongOperators.Concat(ExistsOperators).ToArray();
                case ValueKind.Selection:
                    return SelectionOperators.Concat(ExistsOperators).ToArray();
                default:
                    return Empty<OperatorItem>.Array;
            }
        }

        #endregion

        #region Loading

        private void LoadCondition(Condition condition)
        {
            var multiField = condition as MultiFieldCondition;
            TreeNode fieldNode = null;
            // Only multi-field conditions that have field ids can be mapped back to a field node;
            // anything else leaves fieldNode null.
            if (multiField != null && multiField.FieldIds.HasValues())
            {
                // Ids are compared without their content type, so one field searched in several
                // content types still counts as one field, while several distinct fields map to
                // the all-fields entry.
                var fieldIds = multiField.FieldIds.Select(id => id.FieldId).Distinct().ToArray();
                fieldNode = fieldIds.Length == 1
                                ? _fieldComboBox.TreeView.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag is PropertyDefinition && ((PropertyDefinition)n.Tag).Id == fieldIds[0])
                                : _fieldComboBox.TreeView.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag == AllTextFields);
            }

            // The first operator of the field whose Matches accepts the condition is chosen; a
            // date range within one day therefore loads as On, not Between.
            var op = fieldNode == null ? null : OperatorsOf(fieldNode.Tag).FirstOrDefault(o => o.Matches(condition));
            // Reached for a non-null condition that has no field node or no matching operator; the
            // field box is emptied and its Tag is not set.
            if (condition != null && op == null)
            {
                // Kept unchanged: the operator box offers only the original condition.
                _fieldComboBox.Text = string.Empty;
                // Create returns OriginalCondition, so ToCondition hands back the loaded condition
                // as it was; this item is in no static table, so picking a field later replaces it
                // with that field's operators.
                _operatorComboBox.Items.Add(new OperatorItem { Key = "Unchanged", ValueKind = ValueKind.None, Create = (c, ids) => c.OriginalCondition });
                _operatorComboBox.SelectedIndex = 0;
                ShowValueControls(ValueKind.None);
                return;
            }

            // Without a condition, or when the field node is not found, the first entry is
            // selected; an empty field list selects nothing.
            SelectField(fieldNode ?? (_fieldComboBox.TreeView.Nodes.Count > 0 ? _fieldComboBox.TreeView.Nodes[0] : null));
            // op is null for a new condition, so the field's first operator is selected.
            FillOperators(op);
            var selected = _operatorComboBox.SelectedItem as OperatorItem;
            ShowValueControls(selected == null ? ValueKind.None : selected.ValueKind);
            // Values are set only after the controls for the chosen operator exist, because
            // SetValues casts _value1 and _value2 to the types those controls have.
            if (condition != null)
                SetValues(condition);
        }

        private void SelectField(TreeNode node)
        {
            if (node == null)
                return;
            _fieldComboBox.TreeView.SelectedNode = node;
            _fieldComboBox.Text = node.Text;
            // The Tag carries the entry that OperatorsOf and FieldIds read.
            _fieldComboBox.Tag = node.Tag;
        }

        private void FillOperators(OperatorItem selected)
        {
            _operatorComboBox.Items.Clear();
            var operators = OperatorsOf(_fieldComboBox.Tag);
            _operatorComboBox.Items.AddRange(operators.Cast<object>().ToArray());
            // Selects the given item or, when none is given, the first operator of the list.
            if (operators.Length > 0)
                _operatorComboBox.SelectedItem = selected ?? operators[0];
        }

        private void SetValues(Condition condition)
        {
            // Each check runs on its own, so a condition fills only the controls its operator
            // created; terms are joined with spaces and come back as one line for WithTerms to
            // split again.
            var terms = condition as MultiTermsStringCondition;
            if (terms != null && _value1 is TextBox)
                _value1.Text = terms.Terms.HasValues() ? string.Join(" ", terms.Terms) : string.Empty;
            var equals = condition as StringEqualsCondition;
            if (equals != null)
                _value1.Text = equals.Value;
            var regex = condition as RegexCondition;
            if (regex != null)
                _value1.Text = regex.Pattern;
            // Any FixedDateTimeCondition puts its Date into the first picker.
            var date = condition as FixedDateTimeCondition;
            if (date != null)
                ((DateTimePicker)_value1).Value = date.Date;
            var range = condition as FixedRangeDateTimeCondition;
            // The end date goes to a second picker only when one exists, as it does for Between;
            // On has just one picker.
            if (range != null && _value2 != null)
                ((DateTimePicker)_value2).Value = range.EndDate;
            var comparing = condition as ComparingLongCondition;
            if (comparing != null)
                ((LongTextBox)_value1).Value = comparing.Value;
            var longRange = condition as FixedRangeLongCondition;
            if (longRange != null)
            {
                ((LongTextBox)_value1).Value = longRange.LowerBoundField;
                ((LongTextBox)_value2).Value = longRange.UpperBoundField;
            }
            var selection = condition as SelectionCondition;
            if (selection != null)
                ((SelectionTreeViewComboBox)_value1).CheckValuesById(selection.SelectedIds);
        }

        #endregion

        #region Value controls

        private void ShowValueControls(ValueKind valueKind)
        {
            // Free text carries over when switching between text-based operators, such as from
            // ContainsAll to Equals; the text of a LongTextBox does not.
            var oldText = _value1 is TextBox && !(_value1 is LongTextBox) ? _value1.Text : null;
            // Copied with ToArray first because disposing the controls changes the panel's
            // collection.
            foreach (Control control in _valuePanel.Controls.Cast<Control>().ToArray())
                control.Dispose();
            _value1 = _value2 = null;

            var pd = _fieldComboBox.Tag as PropertyDefinition;
            switch (valueKind)
            {
                case ValueKind.Terms:
                case ValueKind.Text:
                    _value1 = new TextBox { Text = oldText ?? string.Empty };
                    break;
                case ValueKind.Date:
                case ValueKind.DateRange:
                    _value1 = new DateTimePicker { Format = DateTimePickerFormat.Short };
                    if (valueKind == ValueKind.DateRange)
                        _value2 = new DateTimePicker { Format = DateTimePickerFormat.Short };
                    break;
                case ValueKind.Long:
                case ValueKind.LongRange:
                    var longPropDef = pd as LongPropDef;
                    // Decimal places follow the field's definition, or 0 without a LongPropDef;
                    // AllowEmpty lets Long1 be null, which Create turns into a missing value.
                    _value1 = new LongTextBox { AllowEmpty = true, DecimalPlaces = longPropDef != null ? longPropDef.DecimalPlaces : (byte)0 };
                    if (valueKind == ValueKind.LongRange)
                        _value2 = new LongTextBox { AllowEmpty = true, DecimalPlaces = longPropDef != null ? longPropDef.DecimalPlaces : (byte)0 };
                    break;
                case ValueKind.Selection:
                    // Casts the Tag, so this kind relies on a SelectionPropDef field being
                    // selected.
                    _value1 = new SelectionTreeViewComboBox((SelectionPropDef)pd, null, false, false);
                    break;
            }
            foreach (var control in new[] { _value1, _value2 }.Where(c => c != null))
            {
                control.Enter += ChildEnter;
                _valuePanel.Controls.Add(control);
            }
            // Places the new controls at once through OnLayout.
            PerformLayout();
        }

        [CanBeNull]
        private string Text1
        {
            // Trimmed; null for blank text or when there is no value control.
            get { return _value1 == null ? null : _value1.Text.TrimToNull(); }
        }

        /// <summary>
        /// These accessors cast without checks; each Create delegate reads only the values its own
        /// ValueKind created.
        /// </summary>
        private DateTime Date1
        {
            get { return ((DateTimePicker)_value1).Value; }
        }

        private DateTime Date2
        {
            get { return ((DateTimePicker)_value2).Value; }
        }

        private long? Long1
        {
            get { return ((LongTextBox)_value1).Value; }
        }

        private long? Long2
        {
            get { return ((LongTextBox)_value2).Value; }
        }

        /// <summary>
        /// Fills the terms from the text box, split as the simple search splits them; null without
        /// terms.
        /// </summary>
        private Condition WithTerms(MultiTermsStringCondition condition)
        {
            var text = _value1.Text;
            bool isBooleanQuery;
            // text is passed by reference to the splitter; the boolean-query flag is not used.
            var terms = TorviviaStringTool.SplitSearchTerms(ref text, out isBooleanQuery, false);
            // No terms, such as from a blank box, means the value is missing.
            if (terms.Length == 0)
                return null;
            condition.Terms = terms;
            return condition;
        }

        private Condition WithSelection(SelectionCondition condition)
        {
            var ids = ((SelectionTreeViewComboBox)_value1).GetCheckedItems().ToArray();
            if (ids.Length == 0)
                return null;
            condition.SelectedIds = ids;
            // The selection type comes from the selected field's definition.
            condition.SelectionType = ((SelectionPropDef)_fieldComboBox.Tag).SelectionDefType;
            return condition;
        }

        /// <summary>
        /// The field ids for every content type the condition is for and the field belongs to.
        /// </summary>
        private SearchFieldId[] FieldIds(object field)
        {
            // The all-fields entry expands to every text field.
            var fields = field == AllTextFields
                             ? _fieldDefinitions.Where(IsText)
                             : new[] { (PropertyDefinition)field };
            // Keeps the single-flag ContentType values, meaning nonzero powers of two where ct &
            // (ct - 1) is 0, that are set in this control's content type; with flags 1, 2 and 4
            // and a content type of 5, the flags 1 and 4 remain.
            var contentTypes = Enum.GetValues(typeof(ContentType)).Cast<ContentType>()
                                   .Where(ct => ct != 0 && ((int)ct & ((int)ct - 1)) == 0 && (_contentType & ct) != 0)
                                   .ToArray();
            // One SearchFieldId per field and per kept flag that the field's own ContentType
            // includes; a field in none of the kept flags yields no ids.
            return fields.SelectMany(pd => contentTypes.Where(ct => (pd.ContentType & ct) != 0).Select(ct => new SearchFieldId(pd.Id, ct))).ToArray();
        }

        #endregion

        #region Events

        private void FieldChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            var previous = _operatorComboBox.SelectedItem as OperatorItem;
            // The previous operator stays if the new field offers one with the same key and value
            // kind; switching Between from a date field (DateRange) to a number field (LongRange)
            // fails that test, so the first number operator is chosen.
            FillOperators(previous == null ? null : OperatorsOf(_fieldComboBox.Tag).FirstOrDefault(o => o.Key == previous.Key && o.ValueKind == previous.ValueKind));
            var selected = _operatorComboBox.SelectedItem as OperatorItem;
            // The value controls are rebuilt for the selected operator, keeping any free text
            // typed before.
            ShowValueControls(selected == null ? ValueKind.None : selected.ValueKind);
        }

        private void OperatorChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            var selected = _operatorComboBox.SelectedItem as OperatorItem;
            ShowValueControls(selected == null ? ValueKind.None : selected.ValueKind);
        }

        private void ChildEnter(object sender, EventArgs e)
        {
            // Without a sender, so moving the focus does not show the toolbox item again.
            Root.Select(this, PointToScreen(new Point(0, Height)));
        }

        #endregion

        #region ConditionControl

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Layout can already run in the constructor when Padding is set, before the child
            // controls exist.
            if (_fieldComboBox == null)
                return;
            var inner = DisplayRectangle;
            // The field box takes 35% and the operator box 25% of the inner width, and the value
            // panel gets the rest; an inner width of 400 gives 140, 100 and 160, with a 3-pixel
            // gap after each box.
            var fieldWidth = inner.Width * 35 / 100;
            var operatorWidth = inner.Width * 25 / 100;
            _fieldComboBox.SetBounds(inner.Left, inner.Top, fieldWidth - ControlMargin, 23);
            _operatorComboBox.SetBounds(inner.Left + fieldWidth, inner.Top, operatorWidth - ControlMargin, 21);
            _valuePanel.SetBounds(inner.Left + fieldWidth + operatorWidth, inner.Top, Math.Max(0, inner.Width - fieldWidth - operatorWidth), RowHeight);
            var values = new[] { _value1, _value2 }.Where(c => c != null).ToArray();
            for (var i = 0; i < values.Length; i++)
            {
                // The value controls share the panel equally with 3-pixel gaps; a panel 160 wide
                // with two controls gives each (160 - 3) / 2 = 78.
                var width = (_valuePanel.Width - ControlMargin * (values.Length - 1)) / values.Length;
                // The selection box gets a fixed height of 23, and the other controls keep their
                // own height.
                values[i].SetBounds(i * (width + ControlMargin), 0, width, values[i] is SelectionTreeViewComboBox ? 23 : values[i].Height);
            }
        }

        public override void SetSelected(bool value, Point location)
        {
            // Selecting highlights the row and shows Root's menu at the given location;
            // deselecting restores the normal color and hides the menu.
            if (value)
            {
                BackColor = ActiveBackColor;
                Root.ShowMenu(this, location);
            }
            else
            {
                BackColor = Color.WhiteSmoke;
                Root.HideMenu(this);
            }
        }

        public override Condition ToCondition(bool showError)
        {
            var op = _operatorComboBox.SelectedItem as OperatorItem;
            var field = _fieldComboBox.Tag;
            Condition condition = null;
            // A field is required except for the Unchanged item, which gets null field ids and
            // returns the original condition.
            if (op != null && (field != null || op.Key == "Unchanged"))
                condition = op.Create(this, op.Key == "Unchanged" ? null : FieldIds(field));
            // Null means a value is incomplete; with showError the user is told, and the focus
            // moves to the first value control.
            if (condition == null && showError)
            {
                TorviviaMessageBox.ShowInfo("SingleConditionControl.ValueMissing", MessageBoxIcon.Asterisk);
                SetFocus();
            }
            return condition;
        }

        /// <summary>
        /// Focuses the first value control, or the field box when there is none.
        /// </summary>
        public override void SetFocus()
        {
            (_value1 ?? (Control)_fieldComboBox).Focus();
        }

        #endregion
    }
}
