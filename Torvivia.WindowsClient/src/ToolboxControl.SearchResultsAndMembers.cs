/*
 * Builds the parts of the toolbox panel that depend on the selected item. It picks the message
 * group for an item and fills the search-results table from the current search condition. It also
 * builds the field-import designer for a property definition, rebuilds the member tree of a group
 * and edits a stamp's actions through dialogs. Each builder that produces a visible page adds that
 * page to _visibleTabs. CreateSearchResults and ShowPropertyDefinition clear their target tables
 * before adding rows, so calling them again replaces the earlier content. UpdateMembers only acts
 * when the group passed in is the item currently shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public sealed partial class ToolboxControl : UserControl
    {
        /// <summary>
        /// Returns the message group for an item, or null. Any item that is not TorviviaContent
        /// gets null. A user gets the group keyed by its own id and Guid.Empty, and a group gets
        /// one keyed by its id twice. A magnet or any other non-stamp content gets one keyed by its
        /// id and its GroupId. Stamps fall through to null. The user and group checks must stay
        /// ahead of the third test, because that test would also accept them and give the wrong
        /// key.
        /// </summary>
        private MessageGroup GetCurrentMessageGroup(IToolboxItem content)
        {
            var torviviaContent = content as TorviviaContent;
            if (torviviaContent != null)
            {
                // The cached message group is reset only when the item is Torvivia content. Other
                // items leave it unchanged.
                _msgGroup = null;
                if (content is TorviviaUser)
                    return MessageGroup.Main.GetGroup(content.Id, Guid.Empty);
                if (content is TorviviaGroup)
                    return MessageGroup.Main.GetGroup(content.Id, content.Id);
                // Reached only for content that is neither user nor group, so this is a magnet or
                // any non-stamp content, keyed by the item's id and the group it belongs to.
                if (content is TorviviaMagnet || content is TorviviaContent && !(content is TorviviaStamp))
                    return MessageGroup.Main.GetGroup(torviviaContent.Id, torviviaContent.GroupId);
            }

            return null;
        }

        /// <summary>
        /// Fills searchResultsTable with one row per property that explains why the content matched
        /// SearchCondition. Each row has a caption label in column 0 and a formatted value in
        /// column 1. Conditions are first grouped by property id. For each property, the conditions
        /// are tried in order until one finds a matching value in the content. That value and its
        /// kind decide how the row is drawn.
        /// </summary>
        private void CreateSearchResults([NotNull] TorviviaContent torviviaContent)
        {
            // Both controls and row styles are cleared so that rows from a previous content do not
            // stay in the table.
            searchResultsTable.Controls.Clear();
            searchResultsTable.RowStyles.Clear();
            // Despite its name, this is the index of the next free table row. It goes up by one
            // for each row added, and a value of 0 at the end means nothing was shown.
            var skippedFields = 0;

            // Set when any condition is one that cannot be shown as a value, such as always-true
            // or field-exists. It is used at the end to decide whether the result tab is shown at
            // all.
            var hasFixedOnlyConditions = false;
            var singleConditions =
                new Dictionary<Guid, List<Condition>>(GuidComparer.Instance);
            // Groups the search condition's single conditions by property id, with GuidComparer as
            // the key comparer, so that all conditions on one property are handled together.
            CollectSingleConditions(SearchCondition, singleConditions);

            foreach (var propertyEntry in singleConditions)
            {
                var propId = propertyEntry.Key;
                var conditions = propertyEntry.Value;
                // None means no condition has matched a value of this property yet. Any other
                // value ends the condition loop and selects the drawing branch below.
                var relevantPropType = PropDefType.None;
                // Only set by selection conditions. It holds the display texts of the ids that the
                // condition asks for.
                string[] objectKeys = null;
                string textValue = null; // Search hit or colored property values

                foreach (var condition in conditions)
                {
                    // Only the text-search cases need the multi-term form, and they throw if the
                    // cast gave null.
                    var multi = condition as MultiTermsStringCondition;
                    switch (condition.ConditionType)
                    {
                        case ConditionType.ContainsAnyStringCondition: // Fulltext-Search
                            if (multi == null) throw new InvalidOperationException();

                            // Does content contain the search terms?
                            foreach (var propertyText in torviviaContent.GetPropertyStrings(propId, "g"))
                            {
                                var foundAll = false;
                                foreach (var term in multi.Terms.NullToEmpty())
                                {
                                    // OR search: Does content contain any of the terms?
                                    var alternateMatchPattern = String.Join("[\\W]+",
                                                                            term.Split(new[] {' '})
                                                                                .Select(
                                                                                    subTerm =>
                                                                                    "\\b" +
                                                                                    Regex.Escape(subTerm)
                                                                                        .Replace("\\*", "[\\w]*")
                                                                                        .Replace("\\?", ".") +
                                                                                    "\\b").ToArray());

                                    // The first term that matches is enough. Its property text is
                                    // kept as the hit and the term loop stops.
                                    if (propertyText != null &&
                                        Regex.IsMatch(propertyText, alternateMatchPattern, RegexOptions.IgnoreCase))
                                    {
                                        relevantPropType = PropDefType.SingleLineText;
                                        textValue = propertyText;
                                        foundAll = true;
                                        break; // Contain: OR-Suche
                                    }
                                }

                                // Stops scanning further values of this property once one value
                                // matched any term.
                                if (foundAll)
                                    break;
                            }
                            break;

                        case ConditionType.ContainsAllStringsCondition:
                        case ConditionType.ContainsAllStringsNearbyCondition: // JQL-Search
                            if (multi == null) throw new InvalidOperationException();

                            // Does content contain the search terms?
                            foreach (var propertyText in torviviaContent.GetPropertyStrings(propId, "g"))
                            {
                                // Starts as true and is cleared by the first term that does not
                                // match, so a value counts only if every term matches it. With no
                                // terms at all, the first value is accepted.
                                var foundAll = true;
                                foreach (var term in multi.Terms.NullToEmpty())
                                {
                                    // AND search: Does content contain all terms?
                                    var alternateMatchPattern = String.Join("[\\W]+",
                                                                            term.Split(new[] {' '})
                                                                                .Select(
                                                                                    subTerm =>
                                                                                    "\\b" +
                                                                                    Regex.Escape(subTerm)
                                                                                        .Replace("\\*", "[\\w]*")
                                                                                        .Replace("\\?", ".") +
                                                                                    "\\b").ToArray());

                                    // A null value or one missed term rejects this value, and the
                                    // next value of the property is tried.
                                    if (propertyText == null || !Regex.IsMatch(propertyText, alternateMatchPattern, RegexOptions.IgnoreCase))
                                    {
                                        foundAll = false;
                                        break; // Not AND: Did not match all terms
                                    }
                                }

                                // Both the all-terms case and the nearby case use the same check
                                // here: each term has to match somewhere in the value, in any
                                // order.
                                if (foundAll)
                                {
                                    relevantPropType = PropDefType.SingleLineText;
                                    textValue = propertyText;
                                    break;
                                }
                            }
                            break;

                        case ConditionType.FieldStartsWithAnyStringCondition: // Prefix-Search
                            if (multi == null) throw new InvalidOperationException();

                            // Does content start with a keyword?
                            foreach (var propertyText in torviviaContent.GetPropertyStrings(propId, "g"))
                            {
                                var foundAll = false;
                                foreach (var term in multi.Terms.NullToEmpty())
                                {
                                    // OR search: Does content start with any of the terms?
                                    var alternateMatchPattern = "\\A" + Regex.Escape(term)
                                                                             .Replace("\\*", "[\\w]*")
                                                                             .Replace("\\?", ".");
                                    if (propertyText != null &&
                                        Regex.IsMatch(propertyText, alternateMatchPattern, RegexOptions.IgnoreCase))
                                    {
                                        relevantPropType = PropDefType.SingleLineText;
                                        textValue = propertyText;
                                        foundAll = true;
                                        break; // With OR: Startswith A or starts with B etc.
                                    }
                                }

                                if (foundAll)
                                    break;
                            }
                            break;

                        case ConditionType.RegexCondition: // Regex-Search (if multi lines only first match from keyword is shown)
                            var regexCondition = (RegexCondition) condition;
                            // A condition without a pattern is skipped, and the next condition for
                            // this property is tried.
                            if (regexCondition.Pattern == null) continue;

                            foreach (var propertyText in torviviaContent.GetPropertyStrings(propId, "g"))
                            {
                                // Unlike the text searches above, the pattern is used as given,
                                // with no escaping and no IgnoreCase option. The first value it
                                // matches becomes the hit.
                                if (propertyText != null &&
                                    Regex.IsMatch(propertyText, regexCondition.Pattern))
                                {
                                    textValue = propertyText;
                                    relevantPropType = PropDefType.SingleLineText;
                                    break;
                                }
                            }
                            break;

                        case ConditionType.StringEqualsCondition: // Is property equals with a keyword
                            var strequalsCondition = (StringEqualsCondition) condition;
                            // A null comparison value skips this condition. Otherwise the first
                            // value equal to it, ignoring case, becomes the hit.
                            if (strequalsCondition.Value == null) continue;
                            foreach (var propertyText in torviviaContent.GetPropertyStrings(propId, "g"))
                            {
                                if (propertyText != null &&
                                    String.Equals(strequalsCondition.Value, propertyText, StringComparison.OrdinalIgnoreCase))
                                {
                                    textValue = propertyText;
                                    relevantPropType = PropDefType.SingleLineText;
                                    break;
                                }
                            }
                            break;

                        case ConditionType.FixedRangeLongCondition: // Range-Condition (to long condition)
                        case ConditionType.ComparingLongCondition:
                            var longCondition = (FixedRangeLongConditionBase) condition;
                            // Both long condition types are read through the shared base. A value
                            // matches if it lies inside the inclusive bounds, so with bounds 5 and
                            // 10, both 5 and 10 are hits. The displayed text comes from the
                            // value's DisplayValue, not from the number itself.
                            if (longCondition == null) continue;

                            foreach (var propertyValue in torviviaContent.GetPropertyLong(propId))
                            {
                                if (propertyValue.Value >= longCondition.IncludingLowerBound &&
                                    propertyValue.Value <= longCondition.IncludingUpperBound)
                                {
                                    relevantPropType = PropDefType.Long;
                                    textValue = propertyValue.DisplayValue;
                                    break;
                                }
                            }
                            break;

                        case ConditionType.GtoeDateTimeCondition: // Datetime validation
                        case ConditionType.LtoeDateTimeCondition:
                        case ConditionType.FixedRangeDateTimeCondition:
                        case ConditionType.PastDateTimeCondition:
                        case ConditionType.FutureDateTimeCondition:
                            var dateCondition = condition as DateTimeCondition;
                            // A condition that is not a DateTimeCondition is skipped.
                            if (dateCondition == null) continue;

                            foreach (var propertyValue in torviviaContent.GetPropertyDateTime(propId))
                            {
                                // The stored time is rounded to the start of its day before the
                                // test, so a value at 17:30 is compared as midnight of that day.
                                if (dateCondition.Matches(propertyValue.Value.Round(DateTimeRoundType.BeginOfDay)))
                                {
                                    relevantPropType = PropDefType.DateTime;
                                    textValue = propertyValue.DisplayValue;
                                    break;
                                }
                            }
                            break;

                        case ConditionType.AlwaysTrueCondition:
                        case ConditionType.AlwaysFalseCondition:
                        case ConditionType.FieldNotExistsCondition:
                        case ConditionType.FieldExistsCondition:
                            // These conditions carry no value to show. They only set the flag, and
                            // the loop goes on to the next condition.
                            hasFixedOnlyConditions = true;
                            break; // Ignore

                        case ConditionType.SelectionContainsAnyIdCondition:
                        case ConditionType.SelectionEqualsCondition:
                        case ConditionType.SelectionContainsAllIdsCondition:
                            var selOperatorCondition = condition as SelectionCondition;
                            if (selOperatorCondition == null) continue;

                            // The property definition is needed to turn selection ids into their
                            // display texts. Without a selection definition the condition is
                            // skipped.
                            var selPropDef = Cache.PropertyDefinitions.Get(propId) as SelectionPropDef;
                            if (selPropDef == null) continue;

                            foreach (var propertyValue in torviviaContent.GetPropSelectionIds(propId))
                            {
                                if (selOperatorCondition.Matches(propertyValue.SelectedIds))
                                {
                                    relevantPropType = PropDefType.Selection;
                                    // The texts are taken from the ids in the condition, not from
                                    // the ids stored in the content. A definition entry is kept
                                    // only if its key is one of the condition's SelectedIds.
                                    objectKeys = selPropDef.ToStrings()
                                                           .Where(v => selOperatorCondition.SelectedIds.Contains(v.Key))
                                                           .Select(v => v.Value)
                                                           .ToArray();
                                    textValue = propertyValue.DisplayValue;
                                    break;
                                }
                            }
                            break;

                        default:
                            // Any condition type not listed above stops building the table with an
                            // exception.
                            throw new NotSupportedValueException<ConditionType>(condition.ConditionType);
                    }
                    // The first condition that produced a hit decides the row for this property,
                    // and later conditions on it are not evaluated.
                    if (relevantPropType != PropDefType.None) break;
                }

                if (relevantPropType != PropDefType.None)
                {
                    // The full-text property takes two rows: row r holds the caption and a
                    // rich-text hit that fills a 100 percent row, and row r+1 holds a link label
                    // that can show the complete text.
                    if (propId == PropertyDefinitionInfo.Fulltext.Id)
                    {
                        // The row of the compact text is saved because skippedFields has already
                        // moved on when the link is clicked.
                        var ftbRow = skippedFields;
                        searchResultsTable.Controls.Add(
                            new SolidLabel
                                {
                                    Text = Cache.PropertyDefinitions.GetCaption(propId),
                                    Margin = new Padding(3),
                                    Width = 110
                                },
                            0, skippedFields);
                        // The last argument is true here and false for the enlarged version the
                        // link creates. This is the only difference between the two calls.
                        var fullTextRtb = GetFormatedSearchResultText(
                            textValue, conditions, true, true);

                        searchResultsTable.RowStyles.Add(
                            new RowStyle(SizeType.Percent, 100));
                        fullTextRtb.Dock = DockStyle.Fill;
                        searchResultsTable.Controls.Add(fullTextRtb, 1, skippedFields++);

                        // Full text search is displayed in small window
                        var moreButton = new TorviviaLinkLabel
                            {
                                Text = LorvoMex.ResourceStrings.Get("SearchResult.ShowAllPlaces"),
                                Margin = new Padding(3)
                            };
                        // The handler captures textValue and conditions. Both are declared inside
                        // the per-property loop, so each handler keeps the values of its own
                        // property. On click, the compact text is removed, the link is hidden and
                        // disabled so it cannot run again, and the rebuilt text is placed in the
                        // saved row.
                        moreButton.Click += delegate(object sender, EventArgs e)
                            {
                                searchResultsTable.Controls.Remove(fullTextRtb);
                                var sender1 = (Control) sender;
                                sender1.Visible = sender1.Enabled = false;
                                var bigFullTextRtb = GetFormatedSearchResultText(
                                    textValue, conditions, true, false);
                                bigFullTextRtb.Dock = DockStyle.Fill;

                                searchResultsTable.Controls.Add(bigFullTextRtb, 1, ftbRow);
                            };

                        searchResultsTable.Controls.Add(moreButton, 1, skippedFields++);
                    }
                    else
                    {
                        // Every other property takes one auto-sized row, with the caption in
                        // column 0 and the value in column 1.
                        searchResultsTable.RowStyles.Add(
                            new RowStyle(SizeType.AutoSize));
                        searchResultsTable.Controls.Add(
                            new SolidLabel
                            {
                                Text = Cache.PropertyDefinitions.GetCaption(propId),
                                Margin = new Padding(3),
                                Width = 110
                            },
                            0, skippedFields);

                        switch (relevantPropType)
                        {
                            // Text hits are formatted against the property's conditions so that
                            // the terms that matched can be shown in the value.
                            case PropDefType.SingleLineText:
                                searchResultsTable.Controls.Add(
                                    GetFormatedSearchResultText(textValue, conditions, false, false),
                                    1, skippedFields++);
                                break;

                            // These kinds are shown from the display value and the selection
                            // texts. objectKeys stays null except for selections.
                            case PropDefType.DateTime:
                            case PropDefType.Selection:
                            case PropDefType.Long:
                                searchResultsTable.Controls.Add(
                                    GetFormatedSearchResultText(textValue, objectKeys),
                                    1, skippedFields++);
                                break;

                            default:
                                // Any other kind of hit stops building the table with an
                                // exception.
                                throw new NotSupportedValueException<PropDefType>(relevantPropType);
                        }
                    }
                }
            }

            // Show error if no search results were shown
            if (skippedFields == 0)
            {
                // No row was added, so a message spanning both columns takes row 0.
                var lb = new WrapLabel { Text = ResourceStrings.Get("SearchResult.CantShowMatches"), Margin = new Padding(3), Dock = DockStyle.Top };
                searchResultsTable.Controls.Add(lb, 0, skippedFields);
                searchResultsTable.SetColumnSpan(lb, 2);
            }

            // The tab is hidden only when no row was shown and every unmatched property carried
            // only fixed conditions. For example, a search made only of field-exists conditions
            // shows no tab, while a failed text search still shows the tab with the message above.
            if (skippedFields > 0 || !hasFixedOnlyConditions)
                _visibleTabs.Add(tabSearchResult);
        }

        /// <summary>
        /// Moves focus into the message control, but only while the tabs are visible and the
        /// message tab is the selected one.
        /// </summary>
        internal void FocusMessageControl()
        {
            if (toolboxTabs.Visible && toolboxTabs.SelectedTab == tabMessages)
                mainMessageGroupControl.SetFocus();
        }

        /// <summary>
        /// Shows a property definition. If the current user is admin or designer of the
        /// definition's group, it first builds the auto-fill import designer in tblFieldImportDef.
        /// That happens only when the server allows metadata import and the definition is not a
        /// counter. The table gets three rows: the enable checkbox, the column headings and the
        /// designer. ShowProperties runs in every case, after the designer is built.
        /// </summary>
        private void ShowPropertyDefinition(PropertyDefinition propDef)
        {
            tblFieldImportDef.Controls.Clear();
            // The id is stored before any permission check, so it always refers to the last
            // definition shown, even when no designer is built.
            _currentPropDefId = propDef.Id;

            bool groupIsAdmin = Groups.Instance.IsAdmin(propDef.GroupId);
            bool groupIsDesigner = Groups.Instance.IsDesigner(propDef.GroupId);

            if (groupIsAdmin || groupIsDesigner)
            {
                if (Program.ServerInfo.MetadataImport && !(propDef is CounterPropDef))
                {
                    _visibleTabs.Add(tabFieldImportDefinition);

                    _importFieldsDesigner = new ImportFieldsDesignerControl
                    {
                        Dock = DockStyle.Fill,
                        AutoScroll = true,
                        GroupId = propDef.GroupId
                    };

                    // Inside this branch the user is admin or designer, so the expression is true
                    // only for admins. A designer who is not an admin sees the table but cannot
                    // change it.
                    tblFieldImportDef.Enabled = !(groupIsDesigner && !groupIsAdmin);

                    // The first two rows have fixed heights of 30 and 20, and the third row, which
                    // holds the designer, sizes itself to its content.
                    tblFieldImportDef.RowStyles.Clear();
                    tblFieldImportDef.RowStyles.Add(new RowStyle
                    {
                        SizeType = SizeType.Absolute,
                        Height = 30
                    });
                    tblFieldImportDef.RowStyles.Add(new RowStyle
                    {
                        SizeType = SizeType.Absolute,
                        Height = 20
                    });
                    tblFieldImportDef.RowStyles.Add(new RowStyle
                    {
                        SizeType = SizeType.AutoSize
                    });

                    // The four menu buttons are added in the order add, move up, move down,
                    // delete.
                    _importFieldsDesigner.AddMenuButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton
                    {
                        ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.Add
                    });
                    _importFieldsDesigner.AddMenuButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton
                    {
                        ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.MoveUp
                    });
                    _importFieldsDesigner.AddMenuButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton
                    {
                        ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.MoveDown
                    });
                    _importFieldsDesigner.AddMenuButton(new ImportFieldsDesignerMenuControl.ImportFieldsDesignerButton
                    {
                        ButtonType = ImportFieldsDesignerMenuControl.ImportFieldsDesignerButtonType.Delete
                    });

                    // A definition without import entries still gets one empty row with extension
                    // "xml" and XPath mode, passed with a null row index.
                    if (propDef.FieldImportDefinitions.IsNullOrEmpty())
                    {
                        var value = new ImportFieldsDesignerValue(
                            string.Empty, "xml",
                            FieldImportProcessMode.XPath);
                        _importFieldsDesigner.AddRow(value, null);
                    }
                    else
                    {
                        // Existing entries are added with indexes counting from 1, in the order
                        // the definition lists them.
                        var rowIndex = 0;
                        foreach (var fieldImportDefinition in propDef.FieldImportDefinitions)
                        {
                            var value = new ImportFieldsDesignerValue(fieldImportDefinition.Query,
                                                                      fieldImportDefinition.Extension,
                                                                      fieldImportDefinition.ProcessMode);
                            _importFieldsDesigner.AddRow(value, ++rowIndex);
                        }
                    }

                    // Auto-fill fields
                    var panelField = new TableLayoutPanel
                    {
                        Size = new Size(0, 25),
                        Dock = DockStyle.Fill,
                    };
                    panelField.ColumnStyles.Add(new ColumnStyle());
                    _importFieldsEnabled = new CheckBox
                    {
                        Text = ResourceStrings.Get("Toolbox.StampFields.ActivateAutoFill"),
                        Dock = DockStyle.Fill,
                    };
                    // Unchecking the box disables the designer and clears the selection of its
                    // selected row, so no row stays marked as selected while editing is off.
                    _importFieldsEnabled.CheckedChanged += delegate(object sender, EventArgs e)
                    {
                        var value = ((CheckBox) sender).Checked;
                        _importFieldsDesigner.Enabled = value;

                        if (_importFieldsDesigner.SelectedControl != null && !value)
                            _importFieldsDesigner.SelectedControl.Selected = false;
                    };
                    // The handler is attached before the initial value is set. Setting Checked to
                    // false does not fire CheckedChanged, so the designer's Enabled state is also
                    // set directly on the next line.
                    _importFieldsEnabled.Checked = propDef.FieldImportDefinitions.HasValues();
                    _importFieldsDesigner.Enabled = _importFieldsEnabled.Checked;
                    panelField.Controls.Add(_importFieldsEnabled);

                    tblFieldImportDef.Controls.Add(panelField, 0, 0);

                    // Column names
                    var panelColumns = new TableLayoutPanel
                    {
                        Size = new Size(0, 15),
                        Dock = DockStyle.Fill,
                    };
                    // The three columns are sized to line up over the designer's fields: two fixed
                    // widths of 105 and 125, and one auto-sized column.
                    panelColumns.ColumnStyles.Add(new ColumnStyle
                    {
                        SizeType = SizeType.Absolute,
                        Width = 105
                    });
                    panelColumns.ColumnStyles.Add(new ColumnStyle
                    {
                        SizeType = SizeType.Absolute,
                        Width = 125
                    });
                    panelColumns.ColumnStyles.Add(new ColumnStyle
                    {
                        SizeType = SizeType.AutoSize,
                    });

                    var lbExtension = new LabelBase
                    {
                        Text = ResourceStrings.Get("Toolbox.StampFields.Extension"),
                    };
                    var lbProcessMode = new LabelBase
                    {
                        Text = ResourceStrings.Get("Toolbox.StampFields.Value"),
                    };
                    var lbValue = new LabelBase
                    {
                        Text = ResourceStrings.Get("Toolbox.StampFields.ProcessMode"),
                    };
                    // The labels are placed by column, not in the order they were created.
                    panelColumns.Controls.Add(lbExtension, 0, 0);
                    panelColumns.Controls.Add(lbValue, 1, 0);
                    panelColumns.Controls.Add(lbProcessMode, 2, 0);
                    tblFieldImportDef.Controls.Add(panelColumns, 0, 1);

                    tblFieldImportDef.Controls.Add(_importFieldsDesigner, 0, 2);
                }
            }

            ShowProperties(propDef);
        }

        /// <summary>
        /// Rebuilds the member tree of a group, but only if the group is the content currently
        /// shown. The role nodes are kept, their children are rebuilt and their captions are reset.
        /// Each member is added under the node of its role.
        /// </summary>
        public void UpdateMembers(TorviviaGroup group)
        {
            if (Content.Id != group.Id)
                return;

            // The tree work runs inside the delegate passed to InvokeAction, with false as its
            // last argument.
            ZALVITRO.FormsUtilities.Extensions.InvokeAction(this, () =>
            {
                // Only the children of the top-level role nodes are removed, so the nodes that
                // GetUserGroupNode looks up by key stay in place.
                foreach (TreeNode tn in tvMember.Nodes) tn.Nodes.Clear();
                _visibleTabs.Add(tabMember);

                GetUserGroupNode(Role.Admin).Text = ResourceStrings.Get("Toolbox.TabMember.Admin");
                GetUserGroupNode(Role.Designer).Text = ResourceStrings.Get("Toolbox.TabMember.Designer");
                GetUserGroupNode(Role.Editor).Text = ResourceStrings.Get("Toolbox.TabMember.Editor");
                GetUserGroupNode(Role.Guest).Text = ResourceStrings.Get("Toolbox.TabMember.Guest");

                foreach (var group2 in @group.Members)
                {
                    // Roles with no node of their own get null here, and their members are not
                    // shown.
                    var groupNode = GetUserGroupNode(group2.Key);
                    if (groupNode != null)
                    {
                        // Member ids are resolved to users through Contacts.TryGetUser. Ids that
                        // resolve to null and users whose visibility is not Normal are skipped.
                        foreach (var user in group2.Value.Select(Contacts.TryGetUser))
                        {
                            if (user != null && user.VisibilityStatus == VisibilityStatus.Normal)
                            {
                                var ceh = ContentEventHolder.Get(user.Id);
                                // The handlers are detached first, so each is attached only once.
                                ceh.NameChanged -= MemberNameChanged;
                                ceh.IconChanged -= MemberIconChanged;
                                ceh.NameChanged += MemberNameChanged;
                                ceh.IconChanged += MemberIconChanged;

                                // The user id text is the key for both the image in the tree's
                                // image list and the node itself, so a node and its icon stay
                                // linked.
                                string s = user.Id.ToString();
                                tvMember.ImageList.Images.Add(s, user.Image16().Image);
                                groupNode.Nodes.Add(new TreeNode(s)
                                {
                                    Text = user.Name,
                                    Tag = user,
                                    ImageKey = s,
                                    SelectedImageKey = s
                                });
                            }
                        }
                    }
                }
                // Every role node is opened, so all listed members are visible without further
                // clicks.
                tvMember.ExpandAll();
            }, false);
        }

        /// <summary>
        /// Maps a role to its top-level node in tvMember by the node's key. Any role outside these
        /// four gives null.
        /// </summary>
        private TreeNode GetUserGroupNode(Role role)
        {
            switch (role)
            {
                case Role.Guest:
                    return tvMember.Nodes["mbRead"];
                case Role.Editor:
                    return tvMember.Nodes["mbWrite"];
                case Role.Designer:
                    return tvMember.Nodes["mbDesign"];
                case Role.Admin:
                    return tvMember.Nodes["mbAdmin"];
                default:
                    return null;
            }
        }

        /// <summary>
        /// Opens the editor dialog that matches the action's type and updates the selected list
        /// item when the dialog is confirmed. A confirmed edit also removes the stamp's entry from
        /// Cache.StampActions, so the stamp's actions are fetched again later. Nothing happens
        /// unless exactly one item is selected in lvActions.
        /// </summary>
        private void EditStampAction(IGroupItem stamp, StampAction action)
        {
            if (lvActions.SelectedItems.Count != 1)
                return;

            var lvi = lvActions.SelectedItems[0];
            switch (action.ActionType)
            {
                // The item's text is read again from the same action object that was passed to the
                // dialog.
                case StampActionType.Url:
                    using (var dlg = new ActionDialog((UrlStampAction) action, stamp.GroupId))
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            lvi.Text = action.Description;
                            Cache.StampActions.Remove(stamp.Id);
                        }
                    break;
                
                case StampActionType.Email:
                    using (var dlg = new EmailActionDialog())
                    {
                        // If LoadView returns false the dialog is never shown, and leaving the
                        // using block disposes it.
                        var c = new EmailActionController(dlg, (EmailStampAction) action, stamp.GroupId);
                        if (!c.LoadView())
                            break;

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            lvi.Text = action.Description;
                            Cache.StampActions.Remove(stamp.Id);
                        }
                    }
                    break;

                case StampActionType.Export:
                    // Export actions can only be edited when the current user's ExportStampAction
                    // flag is set. Otherwise an error is shown.
                    if(!Contacts.Me.ExportStampAction)
                        TorviviaMessageBox.ShowError("Die Bearbeitung ist nicht erlaubt.", true);
                    else
                    {
                        // The server is asked for the property definitions of the stamp's group
                        // that stamp actions are allowed to reference. These become the field
                        // choices in the export dialog.
                        var fields = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(
                            new GetPropertyDefinitionsArg
                                {
                                    Filter = new GetPropertyDefinitionsFilter
                                        {
                                            GroupIds = stamp.GroupId.WrapInArray(),
                                            ContentTypeFilter = ContentType.Stamp,
                                            SourceFilter = PropDefSourceType.All,
                                            TypeFilter = PropDefType.All,
                                            ReferencableFromStampActionsAndVisualStampRowsFilter = true
                                        }
                                });

                        // Any result other than Successfully shows an error, and the dialog is not
                        // opened.
                        if(fields.Result != GetPropertyDefinitionsResult.Successfully)
                            TorviviaMessageBox.ShowError("Error.ErrorGettingFields", true);
                        else
                        {
                            using(var dlg = new ExportActionDialog())
                            {
                                var c = new ExportActionController(dlg);

                                // The action is passed with a safe cast, so an action of another
                                // class arrives as null.
                                c.Load(fields.Definitions, action as ExportStampAction);
                                if(dlg.ShowDialog() == DialogResult.OK)
                                {
                                    // Unlike the URL and email cases, the item's Tag is replaced
                                    // by the controller's StampAction, and the text is taken from
                                    // that object.
                                    lvi.Tag = c.StampAction;
                                    lvi.Text = c.StampAction.Description;
                                    Cache.StampActions.Remove(stamp.Id);
                                }
                            }
                        }
                    }
                    break;

                default:
                    // Any action type not handled above makes the edit throw.
                    throw new NotSupportedValueException<StampActionType>(action.ActionType);
            }
        }
    }
}
