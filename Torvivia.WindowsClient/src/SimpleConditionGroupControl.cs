/*
 * Edits one group of conditions as a table of rows, each with a field picker, a condition-type
 * picker, a text value and a delete button, plus radio buttons that choose And, Or or Nor. The
 * constructor turns an incoming Condition (a ConditionGroup or a single condition) into
 * ConditionRow entries in _rows. The Load handler then lays them out through FillConditionsTable,
 * which must run again after every change to _rows. Picker and button events find their row
 * through the index kept in their Tag, which FillConditionsTable renumbers. Reading
 * IConditionControl.Condition converts the rows back and drops rows that have no value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using LorvoMex;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Steuerelement zum bearbeiten einer Gruppe von Bedingungen.
	/// </summary>
	public sealed partial class SimpleConditionGroupControl : UserControl, IConditionControl
	{
		#region Felder

		/// <summary>
		/// Rows in display order. After FillConditionsTable, each row's list position equals the
		/// Tag of its condition combo box and its delete button, which the event handlers use as an
		/// index into this list.
		/// </summary>
		private readonly List<ConditionRow> _rows = new List<ConditionRow>();

		/// <summary>
		/// Zeigt den aktuell ausgewählten Button der Operatoren (AND, OR, NOR).
		/// </summary>
		private RadioButton _selectedGroupOperationButton;

		/// <summary>
		/// Liste aller Property-Definitionen.
		/// </summary>
		private readonly PropertyDefinition[] _fieldDefinitions;

		#endregion

		#region Konstruktoren & Destruktor

		/// <summary>
		/// Initialisiert ein neues Objekt der <see cref="SimpleConditionGroupControl"/> Klasse.
		/// </summary>
		private SimpleConditionGroupControl()
		{
			InitializeComponent();
			// No radio button is checked by the designer code, so this is the fallback that
			// AddEmptyCondition checks when none is checked. For a fresh control it makes Or the
			// default.
			_selectedGroupOperationButton = orRadioButton;
		}

		/// <summary>
		/// Initialisiert ein neues Objekt der <see cref="SimpleConditionGroupControl"/> Klasse.
		/// </summary>
		internal SimpleConditionGroupControl(PropertyDefinition[] fieldDefinitions, Condition condition)
			: this()
		{
			// Must hold at least one definition, because CreateFieldComboBox falls back to
			// nodes[0] and would throw IndexOutOfRangeException on an empty array.
			_fieldDefinitions = fieldDefinitions;

            if (condition != null)
            {
                var gCondition = condition as ConditionGroup;
                // Checking a radio button raises GroupOperationRadioButtonCheckedChanged, which
                // also updates _selectedGroupOperationButton. An operator outside the three cases
                // leaves the current check state as it is.
                if (gCondition != null)
                {
                    // Operator Button setzen.
                    switch (gCondition.Operator)
                    {
                        case LogicalOperator.And:
                            andRadioButton.Checked = true;
                            break;

                        case LogicalOperator.Or:
                            orRadioButton.Checked = true;
                            break;

                        case LogicalOperator.Nor:
                            norRadioButton.Checked = true;
                            break;
                    }
                }
                else
                    andRadioButton.Checked = true;

                // Bedingungen auflisten
                var conditions = gCondition != null ? gCondition.SubConditions : new[] { condition };

                // A single non-group condition is wrapped in a one-element array so that the same
                // loop handles it. Subconditions of any type not tested below produce no row.
                if (conditions != null)
                    foreach (var c in conditions)
                    {
                        var urCondition = c as UnaryRegexCondition;

                        if (urCondition != null)
                        {
                            var fieldComboBox = CreateFieldComboBox(urCondition.FieldId);
                            // _rows.Count is read before Add runs, so the index given to the combo
                            // box and the delete button is the position this new row will take.
                            // For example, the third condition gets index 2.
                            _rows.Add(new ConditionRow
                            {
                                FieldComboBox = fieldComboBox,
                                ConditionComboBox = CreateConditionComboBox(fieldComboBox, urCondition.FieldId, CondType.UnaryRegexCondition, _rows.Count),
                                DeleteButton = CreateDeleteButton(_rows.Count),
                                ValueControl = new TextBox
                                {
                                    Text = urCondition.Pattern,
                                    Margin = new Padding(2, 4, 2, 0),
                                    Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
                                }
                            });
                        }
                        else if (c is UnaryContainsCondition)
                        {
                            var sCondition = (UnaryContainsCondition)c;
                            var fieldComboBox = CreateFieldComboBox(sCondition.FieldId);
                            _rows.Add(new ConditionRow
                            {
                                FieldComboBox = fieldComboBox,
                                ConditionComboBox = CreateConditionComboBox(fieldComboBox, sCondition.FieldId, CondType.UnaryContainsCondition, _rows.Count),
                                DeleteButton = CreateDeleteButton(_rows.Count),
                                ValueControl = new TextBox
                                {
                                    Text = sCondition.SubString,
                                    Margin = new Padding(2, 4, 2, 0),
                                    Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
                                }
                            });
                        }
                        else if (c is UnaryContainsNotCondition)
                        {
                            var UCNCondition = (UnaryContainsNotCondition)c;
                            var fieldComboBox = CreateFieldComboBox(UCNCondition.FieldId);
                            _rows.Add(new ConditionRow
                            {
                                FieldComboBox = fieldComboBox,
                                ConditionComboBox = CreateConditionComboBox(fieldComboBox, UCNCondition.FieldId, CondType.UnaryContainsNotCondition, _rows.Count),
                                DeleteButton = CreateDeleteButton(_rows.Count),
                                ValueControl = new TextBox
                                {
                                    Text = UCNCondition.SubString,
                                    Margin = new Padding(2, 4, 2, 0),
                                    Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
                                }
                            });
                        }
                        else if (c is UnaryStartsWithCondition)
                        {
                            var USWCondition = (UnaryStartsWithCondition)c;
                            var fieldComboBox = CreateFieldComboBox(USWCondition.FieldId);
                            _rows.Add(new ConditionRow
                            {
                                FieldComboBox = fieldComboBox,
                                ConditionComboBox = CreateConditionComboBox(fieldComboBox, USWCondition.FieldId, CondType.UnaryStartsWithCondition, _rows.Count),
                                DeleteButton = CreateDeleteButton(_rows.Count),
                                ValueControl = new TextBox
                                {
                                    Text = USWCondition.SubString,
                                    Margin = new Padding(2, 4, 2, 0),
                                    Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
                                }
                            });
                        }
                        else if (c is UnaryStartsNotWithCondition)
                        {
                            var USNWCondition = (UnaryStartsNotWithCondition)c;
                            var fieldComboBox = CreateFieldComboBox(USNWCondition.FieldId);
                            _rows.Add(new ConditionRow
                            {
                                FieldComboBox = fieldComboBox,
                                ConditionComboBox = CreateConditionComboBox(fieldComboBox, USNWCondition.FieldId, CondType.UnaryStartsNotWithCondition, _rows.Count),
                                DeleteButton = CreateDeleteButton(_rows.Count),
                                ValueControl = new TextBox
                                {
                                    Text = USNWCondition.SubString,
                                    Margin = new Padding(2, 4, 2, 0),
                                    Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
                                }
                            });
                        }
                    }
            }

		    // Guarantees at least one row after construction, both for a null condition and for
		    // one whose subconditions were all skipped. Deleting rows later can still leave the
		    // list empty.
		    if (_rows.Count == 0)
				AddEmptyCondition();
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Ruft die fertige Bedingung ab
		/// </summary>
		Condition IConditionControl.Condition
		{
			get
			{
				// Rows whose ToCondition returns null, such as rows with an empty value, are
				// dropped here. They never reach the result.
				List<Condition> conditions = _rows.ConvertAll(cr => cr.ToCondition()).FindAll(cond => cond != null);

				if (conditions.Count > 0)
				{
					// A single condition under And or Or means the same as the condition alone, so
					// it is returned without a group. Under Nor it must stay wrapped, because the
					// group negates it.
					if (conditions.Count == 1 && !norRadioButton.Checked)
						return conditions[0];

					// If neither And nor Or is checked, the operator falls through to Nor.
					return new ConditionGroup
					{
						Operator = andRadioButton.Checked ? LogicalOperator.And
								 : orRadioButton.Checked ? LogicalOperator.Or : LogicalOperator.Nor,
						SubConditions = conditions.ToArray()
					};
				}
				// No row yielded a condition, for example when every value box is empty or all
				// rows were deleted.
				return null;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Erstellt ein Feld-ComboBox.
		/// </summary>
		/// <param name="selectedId">ID des Feldes (Property-Definition).</param>
		private TreeViewComboBox CreateFieldComboBox(Guid selectedId)
		{
            TreeViewComboBox fieldComboBox = new TreeViewComboBox { Margin = new Padding(2, 2, 2, 3), Width = 150, };
            
            try
            {
                // Any failure to load the arrow image is swallowed and leaves the box without that
                // image. The exception is ThreadAbortException, which is rethrown.
                fieldComboBox.Image = Image.FromFile(System.IO.Path.Combine(Tools.ImagesPath, "combobox_down.png"));
            }
            catch (Exception error)
            {
                if (error is System.Threading.ThreadAbortException)
                    throw;
            }
            
            fieldComboBox.TreeView.ImageList = GlobalImageLists.ImageList12;
            
            // Each node's Tag holds its PropertyDefinition. ToCondition and the selection below
            // read it back from there.
            TreeNode[] nodes = Array.ConvertAll(_fieldDefinitions, pd =>
                                                                   new TreeNode(pd.Caption) { Tag = pd, ImageKey = pd.PropSourceType.ToImageKey(), SelectedImageKey = pd.PropSourceType.ToImageKey(), });

			// If no definition matches selectedId, the first definition is preselected.
			TreeNode selectedNode = Array.Find(nodes, tn => ((PropertyDefinition)tn.Tag).Id == selectedId) ?? nodes[0];

			// Es gibt reservierte Werte, welche in Gruppen zusammen gefasst werden müssen.
			// Der erste Buchstabe entscheidet welche Gruppe.
			// Der Dictionary speichert die Daten, welche der Gruppe zugeordnet werden müssen.
			var newNodes = new Dictionary<char, List<TreeNode>>();

			// Nodes are bucketed by the character FirstLetter returns for their caption. Inside a
			// bucket they keep the order of _fieldDefinitions. For example, captions Autor,
			// Betreff, Absender give bucket A with Autor and Absender, and bucket B with Betreff.
			foreach (TreeNode tn in nodes)
			{
				// Die AllFields müssen auserhalb der Gruppe hinzugefügt werden.
				if (((PropertyDefinition)tn.Tag).Id == PropertyDefinition.AllFieldsDefId)
				{
					// The all-fields node sits at the root ahead of the letter groups, because the
					// groups are only added after this loop.
					fieldComboBox.TreeView.Nodes.Add(tn);
					continue;
				}

                char key = tn.Text.FirstLetter(' ', CharacterConversion.ToUpper);
				List<TreeNode> list;
				if (!newNodes.TryGetValue(key, out list))
					newNodes[key] = list = new List<TreeNode>();
				list.Add(tn);
			}

			// Gruppieren
			{
				// Die Liste mit den Nodes, welche die Gruppen repräsentieren.
				var gTnList = new List<TreeNode>();
				foreach (KeyValuePair<char, List<TreeNode>> kvPair in newNodes)
				{
					// Group nodes get no Tag. If one ends up selected, ToCondition treats the row
					// as having no field.
					TreeNode groupNode = new TreeNode(kvPair.Key.ToString()) { ImageKey = "topic", SelectedImageKey = "topic"};
                    
					groupNode.Nodes.AddRange(kvPair.Value.ToArray());
					gTnList.Add(groupNode);
				}

				// Dictionary enumeration order is not defined, so the groups are sorted by their
				// letter text with a culture-aware String.Compare.
				gTnList.Sort((tn1, tn2) => String.Compare(tn1.Text, tn2.Text));
				fieldComboBox.TreeView.Nodes.AddRange(gTnList.ToArray());
			}

			fieldComboBox.TreeView.SelectedNode = selectedNode;
			fieldComboBox.Text = selectedNode.Text;
			// The TextChanged handler attached in CreateConditionComboBox reads this Tag as the
			// current PropertyDefinition.
			fieldComboBox.Tag = selectedNode.Tag;
			return fieldComboBox;
		}

		/// <summary>
		/// Erstellt ein Condition-ComboBox.
		/// </summary>
		/// <param name="fieldComboBox">Feld-ComboBox, von welchem der ausgewählte Wert gefordert wird.</param>
		/// <param name="fieldId">Id des Felds.</param>
		/// <param name="selectedCondition">Bedingung, welche im ComboBox ausgewählt sein soll.</param>
		/// <param name="index">Index dieses Rows, welcher bei Events und anderem verwendet werden kann.</param>
		/// <returns>ComboBox mit den Bedingungen.</returns>
		private ComboBox CreateConditionComboBox(TreeViewComboBox fieldComboBox, Guid fieldId, CondType selectedCondition, int index)
		{
		    // Tag holds the row index, which the SelectedIndexChanged handler uses to find the row
		    // in _rows.
		    var comboBox = new ComboBox { Tag = index, Margin = new Padding(2, 3, 2, 3), DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };

            CondType[] condTypes = CondType.GetAll(fieldId, _fieldDefinitions);
            comboBox.Items.AddRange(condTypes);
		    // If the requested type is not offered for this field (regex on a full-text field),
		    // IndexOf returns -1 and nothing is selected. ToCondition then yields null for the
		    // row.
		    comboBox.SelectedIndex = Array.IndexOf(condTypes, selectedCondition);
		    selectedCondition.CreateValueControl();
            
            // This is subscribed only after the initial selection, so that selection does not run
            // the handler. At that point the row is not yet in _rows, so _rows[(int)cb.Tag] would
            // fail.
            comboBox.SelectedIndexChanged += (s, e) =>
                                             {
                                                 ComboBox cb = (ComboBox)s;
                                                 Control oldVC = _rows[(int)cb.Tag].ValueControl;

                                                 Control newVc = ((CondType)cb.Items[cb.SelectedIndex]).CreateValueControl();
                                                 // Text typed so far carries over when the old and
                                                 // the new value control are both text boxes, so
                                                 // changing the condition type keeps the value.
                                                 var oldText = oldVC as TextBox;
                                                 if (oldText != null)
                                                 {
                                                     var newText = newVc as TextBox;
                                                     if (newText != null)
                                                         newText.Text = oldText.Text;
                                                 }
                                                 _rows[(int)cb.Tag].ValueControl = newVc;

                                                 // The table is rebuilt because the old value control
                                                 // is still placed in column 2 of this row.
                                                 FillConditionsTable();
                                             };

		    // Widens the drop-down list to the widest caption, measured in the box's font. The
		    // scroll bar width is added when there are more items than MaxDropDownItems. It only
		    // grows, never below the current DropDownWidth.
		    comboBox.DropDown += (sender, e) =>
                                 {
                                     ComboBox w = (ComboBox)sender;
                                     int decWidth = w.DropDownWidth;
                                     Graphics g = w.CreateGraphics();
                                     Font font = w.Font;
                                     int scrollWidth = w.Items.Count > w.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;

                                     foreach (CondType s in w.Items)
                                     {
                                         int itemWidth = (int)g.MeasureString(s.ToString(), font).Width + scrollWidth;
                                         if (decWidth < itemWidth)
                                             decWidth = itemWidth;
                                     }

                                     w.DropDownWidth = decWidth;
                                 };

		    // Each field box updates only the condition box created with it, which this closure
		    // captures. Changing the field reloads the condition types that the new field allows.
		    fieldComboBox.TextChanged += (s, e) =>
			{
                TreeViewComboBox tvcBox = (TreeViewComboBox)s;
                PropertyDefinition propDef = (PropertyDefinition)tvcBox.Tag;
                // The list for a full-text field has four types. Every other field gets the same
                // four in the same order, plus regex at index 4.
                CondType[] conditions = CondType.GetAll(propDef.Id, _fieldDefinitions);

                // Wenn der alte index grösser ist als der Anzahl an Conditions, der Wert so ändern.
                int newIndex = Math.Min(comboBox.SelectedIndex, conditions.Length - 1);
                
                // Because the lists share their order, a selection among the first four keeps its
                // type. Regex at index 4 becomes index 3 when switching to a full-text field. A
                // missing selection (-1) stays -1.
                comboBox.Items.Clear();
                comboBox.Items.AddRange(conditions);
                comboBox.SelectedIndex = newIndex;
			};
			return comboBox;
		}

		/// <summary>
		/// Erstellt ein Lösch-Knopf.
		/// </summary>
		/// <param name="index">Index dieses Rows, welcher bei Events und anderem verwendet werden kann.</param>
		/// <returns>Button mit Ereignis zum löschen.</returns>
		private Button CreateDeleteButton(int index)
		{
			var button = new Button
			{
			    Image = GlobalImageLists.GetImage12("cancel"),
			    Height = 22,
			    Width = 22,
			    Tag = index,
			    Margin = new Padding(1, 3, 3, 3),
			    Padding = new Padding(2, 2, 2, 2)
			};
		    // Tag is renumbered by FillConditionsTable, so after earlier deletions it still
		    // matches this row's current position. Deleting row 0 of three moves the others to 0
		    // and 1.
		    button.Click += (s, e) =>
						    {
							    _rows.RemoveAt((int)((Button)s).Tag);
							    FillConditionsTable();
						    };
			return button;
		}

		/// <summary>
		/// Fügt eien leere Bedingung mit Standartwerten hinzu.
		/// </summary>
		private void AddEmptyCondition()
		{
		    var fieldComboBox = CreateFieldComboBox(PropertyDefinition.AllFieldsDefId);
			// Defaults to all fields with a contains condition and an empty text box. This does
			// not lay out the table, so callers must run FillConditionsTable afterwards; the
			// constructor leaves that to the Load handler.
			_rows.Add(new ConditionRow()
                            {
                                FieldComboBox = fieldComboBox,
                                ConditionComboBox = CreateConditionComboBox(fieldComboBox, PropertyDefinition.AllFieldsDefId, CondType.UnaryContainsCondition, _rows.Count),
                                DeleteButton = CreateDeleteButton(_rows.Count),
                                ValueControl = CondType.UnaryContainsCondition.CreateValueControl()
                            });

			// Happens when the constructor received no condition. Without a checked button, the
			// Condition getter would fall through to Nor.
			if (!andRadioButton.Checked && !orRadioButton.Checked && !norRadioButton.Checked)
				_selectedGroupOperationButton.Checked = true;
		}

		/// <summary>
		/// Füllt die Bedingungen Tabellenübersicht (Bedingungen Tabelle) aus. 
		/// </summary>
		private void FillConditionsTable()
		{
			conditionsTable.SuspendLayout();
			try
			{
				// Rebuilds the whole grid from _rows: the row index becomes the grid row.
				conditionsTable.Controls.Clear();
				conditionsTable.RowCount = _rows.Count;

				// i = aktuelle Rows
				int i = 0;
				// z = Höhe des Tabellencontainers vor dem füllen der Bedingungen
				int z = conditionsTable.Height;
				// s = Gesamthöhe der Bedingungen
				int s = 0;

				foreach (ConditionRow condRow in _rows)
				{
					conditionsTable.Controls.Add(condRow.FieldComboBox, 0, i);
					conditionsTable.Controls.Add(condRow.ConditionComboBox, 1, i);
					// Renumbering the Tags keeps the delete and condition-type handlers pointed at
					// the right list entry after rows were removed.
					condRow.ConditionComboBox.Tag = i;
					// ValueControl may be null, and then column 2 of that row stays empty.
					if (condRow.ValueControl != null)
						conditionsTable.Controls.Add(condRow.ValueControl, 2, i);
					conditionsTable.Controls.Add(condRow.DeleteButton, 3, i);
					condRow.DeleteButton.Tag = i;
					i++;
					// Each row counts as its condition box's preferred height plus 7 pixels of
					// margin. For example, with a preferred height of 21 and two rows, s is 56.
					s += condRow.ConditionComboBox.PreferredSize.Height + 7;
				}

				// Die Höhe an die Gesamthöhe der Bedingungen setzen.
				conditionsTable.Height = s;
				// Die Höhe der Bedingungstabelle (mit den Bedingungen) von und auf diesem Control hinzufügen.
				Height += s - z;
			}
			finally
			{
				// The height change made above still happens if an exception occurs, but layout
				// always resumes.
				conditionsTable.ResumeLayout();
			}
		}

		#endregion

		#region Ereignisgeber

		private void GroupOperationRadioButtonCheckedChanged(object sender, EventArgs e)
		{
			RadioButton rButton = sender as RadioButton;
			// Every state change fires this, including the uncheck of the old button. Only the
			// newly checked button is handled.
			if (rButton == null || !rButton.Checked)
				return;

			// Keeps _selectedGroupOperationButton as the single checked operator, which
			// AddEmptyCondition restores when none is checked.
			if (rButton != _selectedGroupOperationButton && _selectedGroupOperationButton != null)
				_selectedGroupOperationButton.Checked = false;
			_selectedGroupOperationButton = rButton;
		}

		private void AddButtonClick(object sender, EventArgs e)
		{
			AddEmptyCondition();
			FillConditionsTable();
		}

		private void SimpleConditionGroupControlLoad(object sender, EventArgs e)
		{
			// The first layout of the rows built in the constructor happens here. The designer
			// texts are then replaced with resource strings.
			FillConditionsTable();
			andRadioButton.Text = ResourceStrings.Get("Magnet.Rule.Condition.And");
			orRadioButton.Text = ResourceStrings.Get("Magnet.Rule.Condition.Or");
			norRadioButton.Text = ResourceStrings.Get("Magnet.Rule.Condition.Nor");
		}

		#endregion

		#region Hilfsklassen

		/// <summary>
		/// Eine Zeile einer Tabelle.
		/// </summary>
		private sealed class ConditionRow
		{
			/// <summary>
			/// The four controls of one table row. Their grid columns 0 to 3 are assigned in
			/// FillConditionsTable.
			/// </summary>
			internal TreeViewComboBox FieldComboBox;
			internal ComboBox ConditionComboBox;
			internal Control ValueControl;
			internal Button DeleteButton;

		    internal Condition ToCondition()
			{
				// The selected node's Tag is a PropertyDefinition for field nodes and null for
				// letter group nodes. Casting null gives null here.
				var fieldId = (PropertyDefinition)FieldComboBox.TreeView.SelectedNode.Tag;
                
                if (fieldId == null) return null;

				// SelectedItem is null when nothing is selected. That matches none of the types
				// below, so the method returns null.
				var type = (CondType)ConditionComboBox.SelectedItem;

                // CondType instances are singletons, so == compares by reference. Each branch
                // builds the matching condition class from the value text.
                if (type == CondType.UnaryRegexCondition)
                {
                    // When TrimToNull yields null for the value text, the row contributes no
                    // condition.
                    var pattern = ValueControl.Text.TrimToNull();

                    return pattern != null ? new UnaryRegexCondition
                                             {
                                                 FieldId = fieldId.Id,
                                                 Pattern = pattern,
                                             }
                                           : null;
                }

                if (type == CondType.UnaryContainsCondition)
                {
                    var subString = ValueControl.Text.TrimToNull();

                    return subString != null ? new UnaryContainsCondition
                                               {
                                                   FieldId = fieldId.Id,
                                                   SubString = subString,
                                               }
                                             : null;
                }

                if (type == CondType.UnaryContainsNotCondition)
                {
                    var subString = ValueControl.Text.TrimToNull();

                    return subString != null ? new UnaryContainsNotCondition
                                               {
                                                   FieldId = fieldId.Id,
                                                   SubString = subString,
                                               }
                                             : null;
                }

                if (type == CondType.UnaryStartsWithCondition)
                {
                    var subString = ValueControl.Text.TrimToNull();

                    return subString != null ? new UnaryStartsWithCondition
                                               {
                                                   FieldId = fieldId.Id,
                                                   SubString = subString,
                                               }
                                             : null;
                }

                if (type == CondType.UnaryStartsNotWithCondition)
                {
                    var subString = ValueControl.Text.TrimToNull();

                    return subString != null ? new UnaryStartsNotWithCondition
                                               {
                                                   FieldId = fieldId.Id,
                                                   SubString = subString,
                                               }
                                             : null;
                }

                return null;
            }
		}

		/// <summary>
		/// Kleine Hilfsklasse, welche eine Bedingung von einem Feld enthält.
		/// </summary>
		private sealed class CondType
		{
			/// <summary>
			/// Acts as a closed set of five instances. The constructor is private to this nested
			/// class, so no others can exist. Each caption is read from resource strings when the
			/// class is first initialized.
			/// </summary>
			internal static readonly CondType UnaryContainsCondition = new CondType(ResourceStrings.Get("Magnet.Rule.UnaryContainsCondition"));
			internal static readonly CondType UnaryContainsNotCondition = new CondType(ResourceStrings.Get("Magnet.Rule.UnaryContainsNotCondition"));
			internal static readonly CondType UnaryStartsWithCondition = new CondType(ResourceStrings.Get("Magnet.Rule.UnaryStartsWithCondition"));
			internal static readonly CondType UnaryStartsNotWithCondition = new CondType(ResourceStrings.Get("Magnet.Rule.UnaryStartsNotWithCondition"));
			internal static readonly CondType UnaryRegexCondition = new CondType(ResourceStrings.Get("Magnet.Rule.UnaryRegexCondition"));
			private readonly string _caption;


			private CondType([LocalizationRequired(true)]string caption)
			{
				_caption = caption;
			}

			internal Control CreateValueControl()
			{
				// All five current types use a plain text box. The throw below is reached only by
				// an instance outside this list.
				if (this == UnaryRegexCondition
					|| this == UnaryContainsCondition
					|| this == UnaryContainsNotCondition
					|| this == UnaryStartsWithCondition
					|| this == UnaryStartsNotWithCondition)
					return new TextBox
					{
						Margin = new Padding(2, 3, 2, 3),
						Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top
					};

				throw new InvalidOperationException();
			}

			/// <summary>
			/// The caption is what the combo box shows. The drop-down width calculation measures it
			/// too.
			/// </summary>
			public override string ToString()
			{
				return _caption;
			}

			internal static CondType[] GetAll(Guid fieldId, PropertyDefinition[] propDefs)
			{
				// A field id missing from propDefs falls through to the full list of five types.
				PropertyDefinition pd = Array.Find(propDefs, p => p.Id == fieldId);
				if (pd != null)
				{
					PropertyDefinitionType type = pd.PropType;
					// Full-text index fields do not offer regex. The shared four types keep the
					// same order as in the full list.
					if (type == PropertyDefinitionType.FulltextIndexPropDef)
						return new[]
								   {
									   UnaryContainsCondition,
									   UnaryContainsNotCondition,
									   UnaryStartsWithCondition,
									   UnaryStartsNotWithCondition
								   };
				}

                // A new array is returned on each call, but it holds the shared singletons, so
                // IndexOf finds them by reference.
                return new[]
				       {
					       UnaryContainsCondition,
					       UnaryContainsNotCondition,
					       UnaryStartsWithCondition,
					       UnaryStartsNotWithCondition,
					       UnaryRegexCondition
				       };
			}
		}

        #endregion
	}
}
