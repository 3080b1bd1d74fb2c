/*
 * A WinForms control that edits an ordered list of stamp fields for one group, one table row per
 * field. The constructor fills three add menus: property groups from the cache, stampable
 * definitions from the service grouped under letter submenus, and fixed items for new field types;
 * it then appends copies of the passed fields. Every change to the list (add, delete, move, clear
 * value) ends in ShowStampFields, which throws away and rebuilds every row. Row editors write
 * straight into the StampField objects they find in their Tag, and StampFields hands out the
 * current list in row order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;
#endregion

namespace Torvivia.WindowsClient
{
    public sealed class StampFieldsControl : UserControl
    {
        /// <summary>
        /// Row order on screen is the order of this list. The move handlers reorder it and
        /// ShowStampFields reads it.
        /// </summary>
        private readonly List<StampField> _stampFields = new List<StampField>();
        /// <summary>
        /// The per-row context menus are not children of the table, so clearing its controls does
        /// not reach them. They are tracked here so each rebuild can dispose the previous set.
        /// </summary>
        private readonly List<ContextMenuStrip> _menus = new List<ContextMenuStrip>();
        /// <summary>
        /// Used to query this group's definitions and assigned as GroupId to every definition made
        /// through the "new field" items.
        /// </summary>
        private readonly Guid _groupId;
        private IContainer components;
        private TableLayoutPanel fieldsTable;
        private SolidLabel fieldLabel;
        private SolidLabel contentLabel;
        private ToolStripDropDownButton newFieldMenuButton;
        private ToolStripMenuItem newTextFieldMenuItem;
        private ToolStripDropDownButton existingFieldMenuButton;
        private ToolTip toolTip;
        private ToolStripMenuItem newDateFieldMenuItem;
        private ToolStripMenuItem newSelectionMenuItem;
        private ToolStripEx addFieldMenu;
        private ToolStripDropDownButton existingFieldGroupMenuButton;
        private ToolStripMenuItem newLongFieldMenuItem;
        private ToolStripMenuItem newCounterFieldMenuItem;

        /// <summary>
        /// Each read builds a new array in the current row order. The StampField objects in it are
        /// the same ones the row editors change.
        /// </summary>
        internal StampField[] StampFields
        {
            get { return _stampFields.ToArray(); }
        }

        /// <summary>
        /// Only reached through this() from the internal constructor. SetResources must follow
        /// InitializeComponent, because the labels and menu items it sets are created there.
        /// </summary>
        private StampFieldsControl()
        {
            InitializeComponent();

            SetResources();
        }

        /// <summary>
        /// Replaces the design-time texts set in InitializeComponent with localized resource
        /// strings.
        /// </summary>
        private void SetResources()
        {
            fieldLabel.Text                      = ResourceStrings.Get("StampFieldsControl.Label.Field");
            contentLabel.Text                    = ResourceStrings.Get("StampFieldsControl.Label.Content");
            newFieldMenuButton.Text              = ResourceStrings.Get("StampFieldsControl.Menu.NewField");
            existingFieldMenuButton.Text         = ResourceStrings.Get("StampFieldsControl.Menu.ExistingField");
            existingFieldGroupMenuButton.Text    = ResourceStrings.Get("StampFieldsControl.Menu.ExistingFieldGroup");
            newTextFieldMenuItem.Text            = ResourceStrings.Get("StampFieldsControl.Menu.TextField");
            newDateFieldMenuItem.Text            = ResourceStrings.Get("StampFieldsControl.Menu.DateField");
            newLongFieldMenuItem.Text            = ResourceStrings.Get("StampFieldsControl.Menu.LongField");
            newCounterFieldMenuItem.Text         = ResourceStrings.Get("StampFieldsControl.Menu.CounterField");
            newSelectionMenuItem.Text            = ResourceStrings.Get("StampFieldsControl.Menu.SelectionField");
        }

        /// <summary>
        /// Order matters here. The menus are built first, then the passed fields are appended and
        /// the rows drawn once. A null stampFields array makes Array.ConvertAll throw
        /// ArgumentNullException.
        /// </summary>
        internal StampFieldsControl(Guid groupId, [NotNull] StampField[] stampFields) : this()
        {
            _groupId = groupId;

            // With no property groups cached for this group, the group button is hidden and no
            // submenu items are made.
            var propertyGroups = Cache.PropertyGroups.Get(groupId);

            if (propertyGroups.IsNullOrEmpty())
            {
                existingFieldGroupMenuButton.Visible = false;
            }
            else
            {
                var groupMenus    = new List<ToolStripItem>();
                // Captions are sorted case-insensitively under the current culture, so "beta"
                // comes between "Alpha" and "Gamma".
                var orderedGroups = propertyGroups.OrderBy(g => g.Caption, StringComparer.CurrentCultureIgnoreCase);

                foreach (var propertyGroup in orderedGroups)
                {
                    groupMenus.Add(new ToolStripMenuItem(propertyGroup.Caption, Images16.PropGroup.Image, (s, e) =>
                    {
                        // The handler reads its group back from the item's Tag, set below, rather
                        // than from the loop variable. A missing Tag does nothing.
                        var pg = (s as ToolStripItem).Tag as PropertyGroup;
                        if (pg == null)
                        {
                            return;
                        }
                            
                        // A null result from the cache adds nothing and skips the redraw.
                        var pds = Cache.PropertyDefinitions.GetByGroup(pg.Id, _groupId);
                        if (pds == null)
                        {
                            return;
                        }

                        // Every definition of the group is appended, sorted by caption.
                        // Definitions already in the list are not filtered out, so they appear in
                        // another row.
                        _stampFields.AddRange(pds.OrderBy(PropertyDefinition.GetCaption, StringComparer.CurrentCultureIgnoreCase)
                                                .Select(pd => new StampField
                                                {
                                                    PropDefId          = pd.Id,
                                                    PropertyDefinition = pd
                                                }));
                        ShowStampFields();
                    })
                    {
                        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                        ImageAlign   = ContentAlignment.MiddleLeft,
                        Tag          = propertyGroup
                    });
                }

                existingFieldGroupMenuButton.DropDownItems.AddRange(groupMenus.ToArray());
            }

            // A synchronous service call for this group's stampable content definitions of all
            // sources and types. These feed the letter submenus under the existing-field button.
            var propDefResponse = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(
                new GetPropertyDefinitionsArg
                {
                    Filter = new GetPropertyDefinitionsFilter
                    {
                        GroupIds           = groupId.WrapInArray(),
                        ContentTypeFilter  = ContentType.Content,
                        SourceFilter       = PropDefSourceType.All,
                        TypeFilter         = PropDefType.All,
                        StampableFilter    = true
                    }
                });

            // A null definition list turns into an empty array, which leaves the existing-field
            // menu without items.
            var propDefs = propDefResponse.Definitions ?? Empty<PropertyDefinition>.Array;
            var existingFieldMenus = existingFieldMenuButton.DropDownItems;
            // Definitions are grouped by an upper-case first letter of their Name, giving one
            // dictionary entry per letter.
            var propDefList        = propDefs.GroupToDictionary(propDef => propDef.Name.FirstLetter('…', CharacterConversion.ToUpper, true), PropertyDefinition.CaptionComparer);

            // Each dictionary entry becomes one submenu titled with its letter, holding one item
            // per definition. The letter submenus are then sorted by their text.
            existingFieldMenus.AddRange(propDefList.Select(
                                pair =>
                                    new ToolStripMenuItem(pair.Key.ToString(CultureInfo.InvariantCulture), null,
                                                          pair.Value.ConvertAll<ToolStripItem>(
                                                              pd =>
                                                              new ToolStripMenuItem(pd.Name, pd.PropSourceType.ToImage16().Image, (s, e) =>
                                                              {
                                                                  // Each click adds a new row for this definition,
                                                                  // even if the definition is already in the list.
                                                                  var def = (PropertyDefinition)(s as ToolStripItem).Tag;
                                                                  _stampFields.Add(new StampField
                                                                  {
                                                                      PropDefId = def.Id,
                                                                      PropertyDefinition = def
                                                                  });
                                                                  ShowStampFields();
                                                              })
                                                              {
                                                                  DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                                                                  ImageAlign = ContentAlignment.MiddleLeft,
                                                                  Tag = pd
                                                              }).ToArray())
                                                      {
                                                          DisplayStyle = ToolStripItemDisplayStyle.Text,
                                                          TextAlign    = ContentAlignment.MiddleLeft
                                                      }).ToSortedArray<ToolStripItem>(WinformsTools.ToolStripItemTextComparer));

            // The incoming fields are run through CloneObj before they are appended, and all later
            // edits go to those results.
            _stampFields.AddRange(Array.ConvertAll(stampFields, sf => sf.CloneObj()));

            ShowStampFields();
        }

        /// <summary>
        /// Rebuilds every row from _stampFields. Each row has four columns: column 0 the source
        /// icon, 1 the caption, 2 the value editor, 3 the menu button. The layout suspender is
        /// released when the using block ends.
        /// </summary>
        private void ShowStampFields()
        {
            using (fieldsTable.GetLayoutSuspender())
            {
                // Old editors are removed here, and the new ones created below are bound again to
                // the same StampField objects, so no value is lost.
                fieldsTable.Controls.Clear();

                _menus.ForEach(m => m.Dispose());
                _menus.Clear();

                // With an empty list the row count is zero and the loop below adds nothing.
                fieldsTable.RowCount = _stampFields.Count;

                var rowIndex         = 0;
                // The old table height is taken before resizing so that the control's own height
                // can change by the same amount.
                var oldHeight        = fieldsTable.Height;
                var spaceForEachLine = 0;

                foreach (var stampField in _stampFields)
                {
                    fieldsTable.Controls.Add(new PictureBox
                                     {
                                         Image  = stampField.PropertyDefinition.PropSourceType.ToImage16().Image,
                                         Margin = new Padding(0, 4, 0, 0),
                                         Size   = new Size(20,20)
                                     },
                                     0, rowIndex);

                    fieldsTable.Controls.Add(new SolidLabel
                                     {
                                         Text    = stampField.PropDefCaption,
                                         Dock    = DockStyle.Fill,
                                         Padding = new Padding(0, 4, 2, 0)
                                     },
                                     1, rowIndex);

                    // Only these four definition types get an editor. Any other PropType leaves
                    // column 2 of its row empty.
                    switch (stampField.PropertyDefinition.PropType)
                    {
                        case PropertyDefinitionType.SingleLineTextPropDef:
                            fieldsTable.Controls.Add(CreateDefaultStringValueControl(stampField), 2, rowIndex);
                            break;
                        case PropertyDefinitionType.DateTimePropDef:
                            fieldsTable.Controls.Add(CreateDefaultDateControl(stampField), 2, rowIndex);
                            break;
                        case PropertyDefinitionType.LongPropDef:
                            fieldsTable.Controls.Add(CreateDefaultLongValueControl(stampField), 2, rowIndex);
                            break;
                        case PropertyDefinitionType.SelectionPropDef:
                            fieldsTable.Controls.Add(CreateDefaultSelectionControl(stampField), 2, rowIndex);
                            break;
                    }

                    var menu = new ContextMenuStrip();
                    _menus.Add(menu);
                    
                    // The capacity of 5 matches the most items a row menu can hold.
                    var menuElements = new List<ToolStripItem>(5);
                    
                    // The Name field and counter fields get no Settings item. Every other row
                    // offers Settings before Delete, Delete value, Move up and Move down.
                    if (stampField.PropDefId != PropertyDefinitionInfo.Name.Id && !(stampField.PropertyDefinition is CounterPropDef))
                    {
                        menuElements.Add(CreateMenuItem(stampField, Images12.Properties, ResourceStrings.Get("StampFieldsControl.FieldMenu.Settings"), SettingsButtonClick));
                    }
                    
                    menuElements.Add(CreateMenuItem(stampField, Images12.Cancel, ResourceStrings.Get("MenuItem.Delete"), DeleteButtonClick));
                    
                    menuElements.Add(CreateMenuItem(stampField, Images12.Reset,  ResourceStrings.Get("StampFieldsControl.FieldMenu.DeleteValue"), DeleteValueButtonClick));

                    menuElements.Add(CreateMenuItem(stampField, Images12.ArrowUp,   ResourceStrings.Get("StampFieldsControl.FieldMenu.MoveUp"),   MoveUpClick));
                    menuElements.Add(CreateMenuItem(stampField, Images12.ArrowDown, ResourceStrings.Get("StampFieldsControl.FieldMenu.MoveDown"), MoveDownClick));
                    
                    menu.Items.AddRange(menuElements.ToArray());

                    // The menu travels in the button's Tag, so the shared click handler below can
                    // open the right one.
                    var button = new TransparentButton
                                 {
                                     FocusedBackColor = Color.Transparent,
                                     Image            = Images16.Settings.Image,
                                     ImageAlign       = ContentAlignment.MiddleLeft,
                                     Size             = new Size(20, 20),
                                     Tag              = menu
                                 };

                    // The menu opens so that its right edge lines up with the button's right edge.
                    // For example, a 20-pixel button and a 150-pixel menu give x = 20 - 150 =
                    // -130.
                    button.Click += (sender, args) =>
                    {
                        var opener = (Control) sender;
                        var openerMenu = (ContextMenuStrip) opener.Tag;

                        openerMenu.Show(opener, opener.Width - openerMenu.PreferredSize.Width, 0);
                    };
                    
                    fieldsTable.Controls.Add(button, 3, rowIndex);

                    // Each row is counted as 27 pixels high, so three rows need 81.
                    spaceForEachLine += 27;
                    rowIndex++;
                }

                fieldsTable.Height = spaceForEachLine;
                // The control grows or shrinks by the change in table height. For example, a table
                // going from 0 to 54 pixels takes a 54-pixel control to 108.
                Height += spaceForEachLine - oldHeight;
            }
        }

        /// <summary>
        /// Builds the text editor. A null StringValue means the value is inherited and the box
        /// shows the comment "Inherited (default)". A non-null value overrides the default, even
        /// when empty.
        /// </summary>
        private static Control CreateDefaultStringValueControl(StampField stampField)
        {
            // The macro list depends on whether user input is effectively off for this field.
            var dataSource = PropDefProperty.GetStringValueMakros(!stampField.EffectiveUserInput);

            var textBox = new CommentedTextBoxWithDataSource(dataSource,
                                                                     ResourceStrings.Get("StampField.Inherited") + " (" + ((TextPropDef)stampField.PropertyDefinition).DefaultValue + ")",
                                                                     false)
            {
                Dock = DockStyle.Top,
                Tag  = stampField
            };
            if (stampField.StringValue != null)
            {
                // An empty override is shown as a single space so that it stays apart from the
                // inherited state, which shows the comment.
                textBox.Value = stampField.StringValue.Length > 0 ? stampField.StringValue : " ";
            }
            else
            {
                textBox.ClearToComment();
            }

            textBox.ValueChanged += (s, e) =>
            {
                var tbx = (CommentedTextBoxWithDataSource) s;
                var sf  = (StampField) tbx.Tag;
                // Values are stored trimmed, so the single-space placeholder goes back to "" and a
                // typed "  x " is stored as "x".
                sf.StringValue = tbx.Value.Trim();
            };

            // On leave the box is redrawn from the stored value: null gives the comment, empty
            // gives a space, and anything else gives the trimmed text.
            textBox.TextBoxLeave += (s, e) =>
            {
                var tbx = (CommentedTextBoxWithDataSource)s;
                var sf = (StampField)tbx.Tag;

                if (sf.StringValue == null)
                {
                    tbx.ClearToComment();
                }
                else if (sf.StringValue.Length > 0)
                {
                    // stampField and sf are the same object here, since the box's Tag was set to
                    // stampField.
                    tbx.Value = stampField.StringValue;
                }
                else
                {
                    tbx.Value = " ";
                }
            };

            return textBox;
        }

        /// <summary>
        /// Builds the date editor as a link label. It shows the field's DynamicDateSettings, or an
        /// inherited text when there are none.
        /// </summary>
        private static Control CreateDefaultDateControl(StampField stampField)
        {
            string text;
            if (stampField.DynamicDateSettings == null)
            {
                // The archive end date uses its own inherited text, which differs from the generic
                // one every other date field shows.
                text = (stampField.PropDefId == PropertyDefinitionInfo.ArchiveEndDate.Id)
                    ? ResourceStrings.Get("StampField.DateInheritedGroup")
                    : ResourceStrings.Get("StampField.Inherited");
            }
            else
            {
                text = stampField.DynamicDateSettings.ToString();
            }

            var valueButton = new TorviviaLinkLabel
                              {
                                  Text          = text,
                                  AutoEllipsis  = true,
                                  AutoSize      = false,
                                  Dock          = DockStyle.Top,
                                  Margin        = new Padding(0, 3, 2, 0),
                                  Tag           = stampField
                              };
            
            valueButton.Click += (sender, args) =>
                                 {
                                     var parent         = (TorviviaLinkLabel) sender;
                                     var stampF         = (StampField) parent.Tag;
                                     // The group may not be found. The null result is passed on to
                                     // the dialog as is.
                                     var g              = Groups.Instance.TryGetGroup(stampF.PropertyDefinition.GroupId);
                                     // The dialog starts from the field's own settings, else from
                                     // the definition's default, else from a fresh
                                     // DynamicDateSettings.
                                     var dynamicSettings = stampF.DynamicDateSettings
                                                            ?? ((DateTimePropDef) stampF.PropertyDefinition).DefaultValue
                                                            ?? new DynamicDateSettings();

                                     var editor = new DateTimeDialog(g, dynamicSettings, 0L, null);

                                     // Cancelling leaves the field and the label unchanged.
                                     if (editor.ShowDialog() != DialogResult.OK)
                                     {
                                         return;
                                     }

                                     // Only this label is updated. The rows are not rebuilt.
                                     stampF.DynamicDateSettings = editor.DateSettings;
                                     parent.Text = stampF.DynamicDateSettings.ToString();
                                 };


            return valueButton;
        }

        /// <summary>
        /// Builds the number editor. The text is the formatted effective value, or an "empty"
        /// resource text when that is empty. It is wrapped as "Inherited (…)" when the field does
        /// not override the default.
        /// </summary>
        private static Control CreateDefaultLongValueControl(StampField stampField)
        {
            var text = stampField.FormatedEffectiveLongValue.EmptyToDefault(ResourceStrings.Get("StampField.EmptyDefaultValue"));

            if (!stampField.OverwritesDefaultLongValue)
            {
                text = ResourceStrings.Get("StampField.Inherited") + " (" + text + ")";
            }

            // Counter fields get a plain label with no Tag or click handler, so their value cannot
            // be edited in this control.
            if (stampField.PropertyDefinition is CounterPropDef)
            {
                return new SolidLabel
                       {
                           Text   = text,
                           AutoSize    = false,
                           Dock   = DockStyle.Top,
                           Margin = new Padding(0, 3, 2, 0)
                       };
            }
            
            var valueButton = new TorviviaLinkLabel
                              {
                                  Text          = text,
                                  AutoEllipsis  = true,
                                  AutoSize      = false,
                                  Dock          = DockStyle.Top,
                                  Margin        = new Padding(0, 3, 2, 0),
                                  Tag           = stampField
                              };

            valueButton.Click += (sender, args) =>
                                 {
                                     var parent = (TorviviaLinkLabel)sender;
                                     var stampF = (StampField)parent.Tag;
                                     var pd     = (LongPropDef)stampF.PropertyDefinition;

                                     // The dialog receives the definition's decimal places and
                                     // default, the field's own value, and whether the value is
                                     // currently inherited.
                                     var editor = new DefaultLongValueDialog(pd.DecimalPlaces, pd.DefaultValue,
                                                                             stampF.LongValue,
                                                                             !stampF.OverwritesDefaultLongValue);

                                     if (editor.ShowDialog() != DialogResult.OK)
                                     {
                                         return;
                                     }

                                     // Choosing inherit in the dialog clears LongValue to null.
                                     // Otherwise the dialog's value is stored as the override.
                                     stampF.OverwritesDefaultLongValue = !editor.Inherit;
                                     stampF.LongValue = stampF.OverwritesDefaultLongValue
                                                            ? editor.Value
                                                            : null;

                                     // The label text is rebuilt by the same rule as the initial
                                     // text above, so both stay in step.
                                     var textt = stampF.FormatedEffectiveLongValue.EmptyToDefault(
                                                                             ResourceStrings.Get("StampField.EmptyDefaultValue"));

                                     parent.Text = stampF.OverwritesDefaultLongValue
                                                       ? textt
                                                       : ResourceStrings.Get("StampField.Inherited") + " (" + textt + ")";
                                 };


            return valueButton;
        }

        /// <summary>
        /// Builds the selection editor. DefaultSelectedIds has three states: null means inherited,
        /// an empty array means explicitly no values, and a non-empty array lists the chosen ids,
        /// which are shown by name.
        /// </summary>
        private static Control CreateDefaultSelectionControl(StampField stampField)
        {
            var propDef = (SelectionPropDef)stampField.PropertyDefinition;

            var text = string.Empty;

            if (stampField.DefaultSelectedIds != null)
            {
                if (stampField.DefaultSelectedIds.Length > 0)
                {
                    var ids = stampField.DefaultSelectedIds;

                    switch (propDef.SelectionDefType)
                    {
                        // The group's role-to-users map is flattened, and each user whose id is
                        // selected is named through the name cache, in member order.
                        case SelectionDefinitionType.GroupMembers:
                            var gr = Groups.Instance.TryGetGroup(stampField.PropertyDefinition.GroupId);
                            if (gr != null)
                            {
                                text = string.Join(", ", gr.Members.SelectMany(role => role.Value, (role, userId) => new { role, userId })
                                                           .Where(a => ids.Contains(a.userId))
                                                           .Select(a => Cache.Names.GetUsername(a.userId, null, "Name.System")));
                            }
                            break;
                        case SelectionDefinitionType.SelectionDefinition:
                            // Without a main definition the tree comes from this definition's own
                            // nodes.
                            if (propDef.MainPropDefId.IsEmpty())
                            {
                                text = CreateSelectionControlText(propDef.SelectionValueNodes, string.Empty, propDef, ids.Length > 0 ? ids : propDef.DefaultSelectedIds);
                            }
                            else
                            {
                                // With a main definition the tree comes from that definition,
                                // fetched synchronously from the service, while the notation still
                                // follows this definition. A failed or empty response shows the
                                // "values not available" text.
                                var propertyDefinition = ServiceClient.TorviviaServiceClient.GetPropertyDefinition(new GetPropertyDefinitionArg(propDef.MainPropDefId));

                                if (propertyDefinition.Result == GetPropertyDefinitionResult.Successfully && propertyDefinition.Definition != null)
                                {
                                    text = CreateSelectionControlText(((SelectionPropDef)propertyDefinition.Definition).SelectionValueNodes, string.Empty, propDef, ids);
                                }
                                else
                                {
                                    text = ResourceStrings.Get("StampFieldsControl.ValuesNotAvailable");
                                }
                            }
                            break;
                        default:
                            // Any other selection type throws, which stops this row from being
                            // built.
                            throw new NotSupportedValueException<SelectionDefinitionType>(propDef.SelectionDefType);
                    }

                    // If none of the selected ids matched a node or member, the text falls back to
                    // "no values".
                    if (text.Length <= 0)
                    {
                        text = ResourceStrings.Get("StampFieldsControl.NoValues");
                    }
                }
                else
                {
                    text = ResourceStrings.Get("StampFieldsControl.NoValues");
                }
            }
            else
            {
                text = ResourceStrings.Get("StampField.Inherited");
            }

            var valueButton = new TorviviaLinkLabel
                              {
                                  Text          = text,
                                  AutoEllipsis  = true,
                                  AutoSize      = false,
                                  Dock          = DockStyle.Top,
                                  Margin        = new Padding(0, 3, 2, 0),
                                  Tag           = stampField
                              };

            valueButton.Click += (sender, args) =>
                                 {
                                     var label = (TorviviaLinkLabel) sender;
                                     var sf    = (StampField) label.Tag;

                                     var spd = (SelectionPropDef) sf.PropertyDefinition;

                                     // Any exception while building or showing the selection
                                     // editor is shown to the user and ends the loop, as does a
                                     // pass that finishes, whether confirmed or cancelled.
                                     var repeat = true;

                                     while (repeat)
                                     {
                                         try
                                         {
                                             // The editor starts from the field's own selection,
                                             // or from the definition's defaults when the field
                                             // has none. MaxSelect 1 allows one node; any other
                                             // value allows several. When inner nodes aren't
                                             // selectable, only the lowest nodes can be picked.
                                             var selectionValue = new SelectionValue(spd, true, sf.DefaultSelectedIds ?? spd.DefaultSelectedIds)
                                                                  {
                                                                      SelectionStyle = spd.InnerNodeSelectable ? SelectionStyle.All : SelectionStyle.Endpoints,
                                                                      SelectionAmount = spd.MaxSelect == 1 ? SelectionAmount.Single : SelectionAmount.Multi
                                                                  };

                                             using (var editor = new InputDialog(selectionValue.Control)
                                                                 {
                                                                     DialogTitle = ResourceStrings.Get("SelectionEditDialog.StampFieldTitle"),
                                                                     Description = spd.Name
                                                                 })
                                             {
                                                 if (editor.ShowDialog() == DialogResult.OK)
                                                 {
                                                     // The keys of the checked child nodes become the new
                                                     // ids. An empty result is stored as an empty array,
                                                     // which shows "no values" and not "inherited".
                                                     var ids = selectionValue.CheckedItemsChildNodes.Keys.ToArray(NullOrEmptyConversion.NoConversion);
                                                     sf.DefaultSelectedIds = ids;

                                                     var displayStrings = selectionValue.GetCheckedNames();
                                                     label.Text = displayStrings.Count > 0
                                                                          ? string.Join(", ", displayStrings)
                                                                          : ResourceStrings.Get("StampFieldsControl.NoValues");
                                                 }
                                             }

                                             repeat = false;
                                         }
                                         catch (Exception ex)
                                         {
                                             repeat = false;
                                             TorviviaMessageBox.ShowError(ex.Message, false);
                                         }
                                     }
                                 };


            return valueButton;
        }

        /// <summary>
        /// Walks the tree depth-first and adds each selected node before its children's text. With
        /// Path notation each value carries its ancestors joined by '/'. For example, node A with
        /// child B and ids {A, B} gives "A, A/B", and with ids {B} gives "A/B". Otherwise the
        /// results are "A, B" and "B".
        /// </summary>
        [NotNull]
        private static string CreateSelectionControlText(SelectionValueNode[] nodes, string path, SelectionPropDef propDef, Guid[] selectedIds)
        {
            var text = string.Empty;

            // A null node array ends the recursion for that branch.
            if (nodes == null)
            {
                return text;
            }

            foreach (var node in nodes)
            {
                if (selectedIds.Contains(node.Id))
                {
                    if (propDef.SelectionNotation == SelectionNotation.Path)
                    {
                        text += text == string.Empty ? path + node.Value : ", " + path + node.Value;
                    }
                    else
                    {
                        text += text == string.Empty ? node.Value : ", " + node.Value;
                    }
                }

                var childText = CreateSelectionControlText(node.Nodes, path + node.Value + '/', propDef, selectedIds);
                // A comma is added only when both the text so far and the child text are
                // non-empty, so no empty entries appear.
                text += text == string.Empty || childText == string.Empty ? childText : ", " + childText;
            }

            return text;
        }

        /// <summary>
        /// The Tag carries the row's StampField so the shared handlers know which field to act on.
        /// ImageScaling None keeps the 12-pixel images at their own size.
        /// </summary>
        private static ToolStripMenuItem CreateMenuItem(StampField stampField, Images12 image, [LocalizationRequired(true)]string text, EventHandler onClickHandler)
        {
            return new ToolStripMenuItem(text, image.Image, onClickHandler)
                   {
                       Tag = stampField,
                       ImageScaling = ToolStripItemImageScaling.None
                   };
        }

        #region Event Handlers

        /// <summary>
        /// Edits the add option, the overwrite option and the user input flag. The "Inherited"
        /// entry of each is labelled with the definition's own default, for example "Inherited
        /// (…)".
        /// </summary>
        private static void OpenSettingsDialog(StampField stampField)
        {
            var addSetting = new EnumComboBoxValue<StampFieldAddType>(stampField.AddOption.ToStampFieldAddType(),
                                                                      addOption =>
                                                                      ResourceStrings.Get("StampFieldAddType." + addOption) +
                                                                      (addOption == StampFieldAddType.Inherited
                                                                           ? " (" + ResourceStrings.Get("AddType." + stampField.PropertyDefinition.DefaultAddOption) + ")"
                                                                           : null))
                             {
                                 Caption = ResourceStrings.Get("PropertyDefinition.AddOption")
                             };

            var overwriteSetting = new EnumComboBoxValue<StampFieldOverwriteType>(stampField.OverwriteOption.ToStampFieldOverwriteType(),
                                                                                  overwriteOption =>
                                                                                  ResourceStrings.Get("StampFieldOverwriteType." + overwriteOption) +
                                                                                  (overwriteOption == StampFieldOverwriteType.Inherited
                                                                                       ? " (" + ResourceStrings.Get("OverwriteType." + stampField.PropertyDefinition.DefaultOverwriteOption) + ")"
                                                                                       : null))
                                   {
                                       Caption = ResourceStrings.Get("PropertyDefinition.OverwriteOption")
                                   };

            var userInputSetting = new NullableBoolValue(stampField.UserInput,
                                                            string.Format(ResourceStrings.Get("PropertyDefinition.UserInputInherited"),
                                                                          ResourceStrings.Get(stampField.PropertyDefinition.UserInput.ToString(CultureInfo.InvariantCulture))))
                                   {
                                       Caption = ResourceStrings.Get("PropertyDefinition.UserInput")
                                   };

            // Date definitions are a special case only for the archive end date, which shows just
            // the user input setting. Every other field shows all three settings.
            var canHaveToBeSetInHomeOrg = stampField.PropertyDefinition.PropType == PropertyDefinitionType.DateTimePropDef;

            using (var editor = canHaveToBeSetInHomeOrg
                                    ? (stampField.PropDefId == PropertyDefinitionInfo.ArchiveEndDate.Id)
                                          ? new InputDialog(((InputValue)userInputSetting).WrapInArray(), InputDialogBase.InputType.Props)
                                          : new InputDialog(new InputValue[] { addSetting, overwriteSetting, userInputSetting }, InputDialogBase.InputType.Props)
                                    : new InputDialog(new InputValue[] { addSetting, overwriteSetting, userInputSetting }, InputDialogBase.InputType.Props))
            {
                editor.Image = Images32.Properties;
                editor.DialogTitle = ResourceStrings.Get("StampFields.Settings.Title");
                editor.Description = ResourceStrings.Get("StampFields.Settings.Description");
                editor.DialogHelpText = ResourceStrings.Get("StampFields.Settings.HelpText");

                // Cancelling leaves all three settings unchanged. On OK, settings the dialog did
                // not show are written back from their starting selections.
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    stampField.AddOption       = addSetting.SelectedValue.ToAddType();
                    stampField.OverwriteOption = overwriteSetting.SelectedValue.ToOverwriteType();
                    stampField.UserInput       = userInputSetting.Value;
                }
            }
        }

        private static void SettingsButtonClick(object sender, EventArgs e)
        {
            OpenSettingsDialog((StampField)((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// Removes the field by reference and redraws the rows.
        /// </summary>
        private void DeleteButtonClick(object sender, EventArgs e)
        {
            _stampFields.Remove((StampField)((ToolStripItem)sender).Tag);
            ShowStampFields();
        }

        /// <summary>
        /// Clears the string, date and selection values so those editors go back to inherited. The
        /// long value and its overwrite flag stay as they are.
        /// </summary>
        private void DeleteValueButtonClick(object sender, EventArgs e)
        {
            var sf = (StampField)((ToolStripItem)sender).Tag;

            // When all three values are already null there is nothing to clear, and the rows are
            // not rebuilt.
            if (sf.StringValue == null && sf.DynamicDateSettings == null && sf.DefaultSelectedIds == null)
            {
                return;
            }

            sf.StringValue = null;
            sf.DynamicDateSettings = null;
            sf.DefaultSelectedIds = null;

            ShowStampFields();
        }

        /// <summary>
        /// Moving the first row up wraps it to the end. For example, [A,B,C] with A gives [B,C,A],
        /// and with C gives [A,C,B].
        /// </summary>
        private void MoveUpClick(object sender, EventArgs e)
        {
            var stampField = (StampField)((ToolStripItem) sender).Tag;

            var itemIndex = _stampFields.IndexOf(stampField);

            _stampFields.RemoveAt(itemIndex); // remove

            if ((--itemIndex) < 0)
            {
                _stampFields.Add(stampField);
            }
            else
            {
                _stampFields.Insert(itemIndex, stampField);
            }

            ShowStampFields();
        }

        /// <summary>
        /// Moving the last row down wraps it to the front. For example, [A,B,C] with C gives
        /// [C,A,B], and with A gives [B,A,C].
        /// </summary>
        private void MoveDownClick(object sender, EventArgs e)
        {
            var stampField = (StampField)((ToolStripItem)sender).Tag;

            var itemIndex = _stampFields.IndexOf(stampField);

            _stampFields.RemoveAt(itemIndex); // remove

            // After the removal, an index equal to Count means the field was the last row.
            if (itemIndex == _stampFields.Count)
            {
                itemIndex = 0;
            }
            else
            {
                itemIndex++;
            }

            _stampFields.Insert(itemIndex, stampField);

            ShowStampFields();
        }
        #endregion

        /// <summary>
        /// Collects lower-case names of this group's user-defined stampable definitions and of the
        /// user-defined fields in the list, including new fields not yet saved. The list is kept
        /// sorted and without duplicates, so the BinarySearch in EditCheckAndAddNewStampField works
        /// on it.
        /// </summary>
        private List<string> GetExistingPropDefNames()
        {
            var names = new List<string>(32);

            GetPropertyDefinitionsResponse propDefsResponse;
            try
            {
                propDefsResponse = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(
                    new GetPropertyDefinitionsArg
                    {
                        Filter = new GetPropertyDefinitionsFilter
                                 {
                                     ContentTypeFilter = ContentType.Content,
                                     TypeFilter        = PropDefType.All,
                                     GroupIds          = _groupId.WrapInArray(),
                                     StampableFilter   = true,
                                     SourceFilter      = PropDefSourceType.UserDefined
                                 }});
            }
            catch
            {
                // A failed call is treated as an error response, so only the names of the listed
                // fields are checked.
                propDefsResponse = new GetPropertyDefinitionsResponse { Result = GetPropertyDefinitionsResult.ErrorGettingPropertyDefinitions };
            }

            if (propDefsResponse.Result == GetPropertyDefinitionsResult.Successfully && propDefsResponse.Definitions.HasValues())
            {
                foreach (var def in propDefsResponse.Definitions)
                {
                    names.InsertBinaryIfNotExists(def.Name.ToLowerInvariant(), null);
                }
            }

            // we can not save all of them at all times but we can get the currently used names
            foreach (var sf in _stampFields)
            {
                if (sf.PropertyDefinition.UserDefined)
                {
                    // Listed fields are compared by their trimmed caption, while service
                    // definitions are compared by Name.
                    names.InsertBinaryIfNotExists(sf.PropDefCaption.Trim().ToLowerInvariant(), null);
                }
            }

            return names;
        }

        private void NewTextFieldMenuItemClick(object sender, EventArgs e)
        {
            // Each "new field" handler only chooses the definition type. User input is switched on
            // for all types except the counter.
            var pd = new SingleLineTextPropDef
            {
                GroupId   = _groupId,
                UserInput = true
            };

            EditCheckAndAddNewStampField(pd, "NewTextFieldDialog.Title", "NewTextFieldDialog.HelpText");
        }

        private void NewDateFieldMenuItemClick(object sender, EventArgs e)
        {
            var pd = new DateTimePropDef
            {
                GroupId   = _groupId,
                UserInput = true
            };

            EditCheckAndAddNewStampField(pd, "NewDateFieldDialog.Title", "NewDateFieldDialog.HelpText");
        }

        private void NewLongFieldMenuItemClick(object sender, EventArgs e)
        {
            var pd = new LongPropDef
            {
                GroupId   = _groupId,
                UserInput = true,
            };

            EditCheckAndAddNewStampField(pd, "NewLongFieldDialog.Title", "NewLongFieldDialog.HelpText");
        }

        private void NewCounterFieldMenuItemClick(object sender, EventArgs e)
        {
            var pd = new CounterPropDef
            {
                GroupId   = _groupId
            };

            EditCheckAndAddNewStampField(pd, "NewCounterFieldDialog.Title", "NewCounterFieldDialog.HelpText");
        }

        private void NewSelectionMenuItemClick(object sender, EventArgs e)
        {
            var pd = new SelectionPropDef
            {
                GroupId   = _groupId,
                UserInput = true
            };

            EditCheckAndAddNewStampField(pd, "NewSelectionFieldDialog.Title", "NewSelectionFieldDialog.HelpText");
        }

        /// <summary>
        /// Edits the specified new property definition and checks the users input before adding it.
        /// </summary>
        /// <param name="propDef">The property definition.</param>
        /// <param name="dialogTitleId">Localizable resource id of the dialog title.</param>
        /// <param name="helpTextId">Localizable resource id of the dialog help text.</param>
        private void EditCheckAndAddNewStampField([NotNull]PropertyDefinition propDef, string dialogTitleId, string helpTextId)
        {
            // A cancelled dialog or a null result adds nothing.
            if (!PropDefProperty.OpenPropDefInputDialog(propDef, ResourceStrings.Get(dialogTitleId), ResourceStrings.Get(helpTextId), false).GetValueOrDefault())
            {
                return;
            }

            // The check ignores case: a new "Invoice" clashes with an existing "invoice". A null
            // name is checked as an empty string.
            if (GetExistingPropDefNames().BinarySearch((propDef.Name ?? string.Empty).ToLowerInvariant()) >= 0)
            {
                TorviviaMessageBox.ShowInfo("Error.FieldAlreadyExists", MessageBoxIcon.Information);
                return;
            }

            // Unlike fields picked from the menus, no PropDefId is set here. Only the definition
            // object is attached.
            _stampFields.Add(new StampField
                             {
                                 PropertyDefinition = propDef
                             });

            ShowStampFields();
        }

        /// <summary>
        /// Disposes the designer container, which holds the tool tip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer table has three rows: the header labels, fieldsTable and the buttons panel.
        /// The fieldsTable column widths (20 pixels, 40 %, 60 %, 25 pixels) match the four columns
        /// ShowStampFields fills. The design-time texts set here are replaced by SetResources.
        /// </summary>
        private void InitializeComponent()
        {
            components                   = new Container();
            fieldLabel                   = new SolidLabel();
            contentLabel                 = new SolidLabel();
            fieldsTable                  = new TableLayoutPanel();
            addFieldMenu                 = new ToolStripEx();
            existingFieldGroupMenuButton = new ToolStripDropDownButton();
            existingFieldMenuButton      = new ToolStripDropDownButton();
            newFieldMenuButton           = new ToolStripDropDownButton();
            newTextFieldMenuItem         = new ToolStripMenuItem();
            newDateFieldMenuItem         = new ToolStripMenuItem();
            newLongFieldMenuItem         = new ToolStripMenuItem();
            newSelectionMenuItem         = new ToolStripMenuItem();
            toolTip                      = new ToolTip(components);
            newCounterFieldMenuItem      = new ToolStripMenuItem();

            var tableLayoutPanel = new TableLayoutPanel();
            var buttonsPanel     = new TableLayoutPanel();

            tableLayoutPanel.SuspendLayout();
            buttonsPanel.SuspendLayout();
            addFieldMenu.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel
            tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.ColumnCount  = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 88f));
            tableLayoutPanel.Controls.Add(fieldLabel, 0, 0);
            tableLayoutPanel.Controls.Add(contentLabel, 2, 0);
            tableLayoutPanel.Controls.Add(fieldsTable, 0, 1);
            tableLayoutPanel.Controls.Add(buttonsPanel, 0, 2);
            tableLayoutPanel.Dock     = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin   = new Padding(0);
            tableLayoutPanel.Name     = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.Size     = new Size(400, 54);
            tableLayoutPanel.TabIndex = 0;

            // fieldLabel
            tableLayoutPanel.SetColumnSpan(fieldLabel, 2);
            fieldLabel.Dock     = DockStyle.Fill;
            fieldLabel.Location = new Point(0, 0);
            fieldLabel.Margin   = new Padding(0);
            fieldLabel.Name     = "fieldLabel";
            fieldLabel.Padding  = new Padding(2, 3, 0, 0);
            fieldLabel.Size     = new Size(136, 25);
            fieldLabel.TabIndex = 1;
            fieldLabel.Text     = "Feld";

            // contentLabel
            contentLabel.Dock     = DockStyle.Fill;
            contentLabel.Location = new Point(136, 0);
            contentLabel.Margin   = new Padding(0);
            contentLabel.Name     = "contentLabel";
            contentLabel.Padding  = new Padding(2, 3, 0, 0);
            contentLabel.Size     = new Size(175, 25);
            contentLabel.TabIndex = 2;
            contentLabel.Text     = "Inhalt";

            // fieldsTable
            fieldsTable.Anchor       = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            fieldsTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            fieldsTable.ColumnCount  = 4;
            tableLayoutPanel.SetColumnSpan(fieldsTable, 4);
            fieldsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            fieldsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
            fieldsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60f));
            fieldsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25f));
            fieldsTable.Location = new Point(0, 25);
            fieldsTable.Margin   = new Padding(0);
            fieldsTable.Name     = "fieldsTable";
            fieldsTable.RowCount = 1;
            fieldsTable.RowStyles.Add(new RowStyle());
            fieldsTable.Size     = new Size(400, 0);
            fieldsTable.TabIndex = 0;

            // buttonsPanel
            buttonsPanel.Anchor      = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonsPanel.ColumnCount = 2;
            tableLayoutPanel.SetColumnSpan(buttonsPanel, 4);
            buttonsPanel.ColumnStyles.Add(new ColumnStyle());
            buttonsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            buttonsPanel.Controls.Add(addFieldMenu, 0, 1);
            buttonsPanel.Location = new Point(0, 27);
            buttonsPanel.Margin   = new Padding(0);
            buttonsPanel.Name     = "buttonsPanel";
            buttonsPanel.RowCount = 2;
            buttonsPanel.RowStyles.Add(new RowStyle());
            buttonsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            buttonsPanel.Size     = new Size(400, 27);
            buttonsPanel.TabIndex = 3;

            // addFieldMenu
            addFieldMenu.BackColor     = Color.White;
            addFieldMenu.ClickThrough  = false;
            addFieldMenu.Dock          = DockStyle.None;
            addFieldMenu.GripStyle     = ToolStripGripStyle.Hidden;
            addFieldMenu.HideWhiteLine = false;
            addFieldMenu.Items.AddRange(new ToolStripItem[] { existingFieldGroupMenuButton, existingFieldMenuButton, newFieldMenuButton });
            addFieldMenu.Location      = new Point(0, 0);
            addFieldMenu.Name          = "addFieldMenu";
            addFieldMenu.Size          = new Size(282, 25);
            addFieldMenu.TabIndex      = 2;
            addFieldMenu.Text          = "toolStripEx1";

            // existingFieldGroupMenuButton
            existingFieldGroupMenuButton.Image                 = DefaultImage16.Add;
            existingFieldGroupMenuButton.ImageAlign            = ContentAlignment.MiddleLeft;
            existingFieldGroupMenuButton.ImageTransparentColor = Color.White;
            existingFieldGroupMenuButton.Margin                = new Padding(0, 1, 0, 1);
            existingFieldGroupMenuButton.Name                  = "existingFieldGroupMenuButton";
            existingFieldGroupMenuButton.Size                  = new Size(96, 23);
            existingFieldGroupMenuButton.Text                  = "Feldgruppe";

            // existingFieldMenuButton
            existingFieldMenuButton.Image                 = DefaultImage16.Add;
            existingFieldMenuButton.ImageAlign            = ContentAlignment.MiddleLeft;
            existingFieldMenuButton.ImageTransparentColor = Color.White;
            existingFieldMenuButton.Margin                = new Padding(0, 1, 0, 1);
            existingFieldMenuButton.Name                  = "existingFieldMenuButton";
            existingFieldMenuButton.Size                  = new Size(58, 23);
            existingFieldMenuButton.Text                  = "Feld";

            // newFieldMenuButton
            newFieldMenuButton.BackColor = Color.Transparent;
            newFieldMenuButton.DropDownItems.AddRange(new ToolStripItem[] { newTextFieldMenuItem, newDateFieldMenuItem, newLongFieldMenuItem, newCounterFieldMenuItem, newSelectionMenuItem });
            newFieldMenuButton.Image                 = DefaultImage16.Add;
            newFieldMenuButton.ImageAlign            = ContentAlignment.MiddleLeft;
            newFieldMenuButton.ImageTransparentColor = Color.White;
            newFieldMenuButton.Margin                = new Padding(0, 1, 0, 1);
            newFieldMenuButton.Name                  = "newFieldMenuButton";
            newFieldMenuButton.Size                  = new Size(94, 23);
            newFieldMenuButton.Text                  = "Neues Feld";

            // newTextFieldMenuItem
            newTextFieldMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            newTextFieldMenuItem.Name         = "newTextFieldMenuItem";
            newTextFieldMenuItem.Size         = new Size(152, 22);
            newTextFieldMenuItem.Text         = "Textfeld";
            newTextFieldMenuItem.TextAlign    = ContentAlignment.MiddleLeft;
            newTextFieldMenuItem.Click       += NewTextFieldMenuItemClick;

            // newDateFieldMenuItem
            newDateFieldMenuItem.Name   = "newDateFieldMenuItem";
            newDateFieldMenuItem.Size   = new Size(152, 22);
            newDateFieldMenuItem.Text   = "Datumsfeld";
            newDateFieldMenuItem.Click += NewDateFieldMenuItemClick;

            // newLongFieldMenuItem
            newLongFieldMenuItem.Name   = "newLongFieldMenuItem";
            newLongFieldMenuItem.Size   = new Size(152, 22);
            newLongFieldMenuItem.Text   = "Zahlenfeld";
            newLongFieldMenuItem.Click += NewLongFieldMenuItemClick;

            // newSelectionMenuItem
            newSelectionMenuItem.Name   = "newSelectionMenuItem";
            newSelectionMenuItem.Size   = new Size(152, 22);
            newSelectionMenuItem.Text   = "Auswahlfeld";
            newSelectionMenuItem.Click += NewSelectionMenuItemClick;

            // newCounterFieldMenuItem
            newCounterFieldMenuItem.Name   = "newCounterFieldMenuItem";
            newCounterFieldMenuItem.Size   = new Size(152, 22);
            newCounterFieldMenuItem.Text   = "Zählerfeld";
            newCounterFieldMenuItem.Click += NewCounterFieldMenuItemClick;

            // StampFieldsControl
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode       = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name                = "StampFieldsControl";
            Size                = new Size(400, 54);

            tableLayoutPanel.ResumeLayout(false);
            buttonsPanel.ResumeLayout(false);
            buttonsPanel.PerformLayout();
            addFieldMenu.ResumeLayout(false);
            addFieldMenu.PerformLayout();
            ResumeLayout(false);
        }
    }
}
