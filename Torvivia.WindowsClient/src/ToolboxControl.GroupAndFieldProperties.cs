/*
 * Fills the toolbox's property list and input-support tab for whatever is shown: a user's email
 * settings, a group's property values, a property group, or a property definition. Each Show
 * method follows the same order: ClearProperties, then one CreateProp call per row, then the
 * parameterless ShowProperties. Input-support editing reads the type picked in
 * inputSupportComboBox, rebuilds inputSupportDataGrid from the cached property definitions of the
 * group, and lets SQL cells be edited through a text dialog. GetPropertyGroup later reads the grid
 * back into the shown PropertyGroup by fixed cell positions: 1 is the name and 2 is the key check
 * box or SQL button.
 */
namespace Torvivia.WindowsClient
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using ZALVITRO.FormsUtilities;
  using ZALVITRO.FormsUtilities.Controls;
  using ZALVITRO.Utilities;
  using LanbeVo;
  using LorvoMex;
  using GarleVia;
  using PropertyDefinition = TorviviaServiceReference.PropertyDefinition;
  using Torvivia.WindowsClient.TorviviaServiceReference;

  public sealed partial class ToolboxControl : UserControl
  {
    #region Update email

    void UpdateEmailSettings(TorviviaUser user)
    {
      // A null user or null settings returns before the list is cleared, so the rows shown earlier
      // stay.
      if (user == null || user.EmailSettings == null)
      {
        return;
      }

      //Fill email settings with values of easier editable in list view.
      userEmailListView.Items.Clear();
      // Read-only depends on the settings type of Contacts.Me, not of the user passed in.
      var isReadOnly = Contacts.Me.EmailSettings.EmailSettingsType != EmailSettingsType.UserProfile;
      // The arg copies the user's server, port, security and username but sets the password to an
      // empty string. All five rows below share this one object as their tag.
      var arg = new UpdateUserEmailSettingsArg { EmailSettings = new EmailSettings { EmailPassword = string.Empty, EmailPort = user.EmailSettings.EmailPort, EmailSecurity = user.EmailSettings.EmailSecurity, EmailServer = user.EmailSettings.EmailServer, EmailUsername = user.EmailSettings.EmailUsername } };
      // When read-only, the tag is null instead of a PropertyTag, so no row carries the arg.
      userEmailListView.Items.Add(CreateProp(ResourceStrings.Get("Properties.EmailServer"), user.EmailSettings.EmailServer, DefaultImageKey, isReadOnly ? null : new PropertyTag(arg), false));
      userEmailListView.Items.Add(CreateProp(ResourceStrings.Get("Properties.EmailPort"), user.EmailSettings.EmailPort.ToString(System.Globalization.CultureInfo.InvariantCulture), DefaultImageKey, isReadOnly ? null : new PropertyTag(arg), false));
      // The security value is shown through a resource key built from the enum name,
      // "EmailSecurity." plus the value.
      userEmailListView.Items.Add(CreateProp(ResourceStrings.Get("Properties.EmailSecurity"), ResourceStrings.Get("EmailSecurity." + user.EmailSettings.EmailSecurity), DefaultImageKey, isReadOnly ? null : new PropertyTag(arg), false));
      userEmailListView.Items.Add(CreateProp(ResourceStrings.Get("Properties.EmailUsername"), user.EmailSettings.EmailUsername, DefaultImageKey, isReadOnly ? null : new PropertyTag(arg), false));
      userEmailListView.Items.Add(CreateProp(ResourceStrings.Get("Properties.EmailPassword"), user.EmailSettings.EmailPassword, DefaultImageKey, isReadOnly ? null : new PropertyTag(arg), false));
    }

    #endregion

    #region Show properties

    /// <summary>
    /// Shows group properties.
    /// </summary>
    /// <param name="contentCollection">Group members.</param>
    /// <param name="groupId">Identifier of target group.</param>
    void ShowProperties(GroupContentCollection contentCollection, Guid groupId)
    {
      // Old rows are cleared first, so rows from whatever was shown before are not mixed in.
      ClearProperties();
      //Fill property & selection values.
      foreach (var p in contentCollection.Properties)
      {
        // Each property is tested against three types. Properties of any other type add no row.
        var t = p as SingleLineTextProperty;
        var s = p as SelectionProperty;
        var d = p as DateTimeProperty;
        if (t != null)
        {
          CreateProp(p.PropDefCaption, t.Value, p.Image12Key, groupId, p.PropGroupId, new PropertyTag(p));
        }
        else if (d != null)
        {
          // "G" formats the value with the current culture's short date and long time pattern.
          CreateProp(p.PropDefCaption, d.Value.ToString("G"), p.Image12Key, groupId, p.PropGroupId, new PropertyTag(p));
        }
        else if (s != null)
        {
          // Selection properties are not shown as one text row; the helper may add several rows or
          // none.
          CreateSelectionListViewItem(s, groupId, false);
        }
      }
      // The rows are shown only after all properties have been added.
      ShowProperties();
    }

    /// <summary>
    /// Builds the selection rows for one selection property. The nodes come from the property's own
    /// definition, from the main definition it points to, or from the group's members, depending on
    /// SelectionDefType.
    /// </summary>
    void CreateSelectionListViewItem(SelectionProperty sp, Guid groupId, bool readOnly)
    {
      if(sp == null)
      {
        return;
      }
      var pd = sp.PropertyDefinition as SelectionPropDef;
      if (pd == null)
      {
        return;
      }
      // Group info is looked up once and passed on, whichever branch supplies the nodes.
      var info = Cache.PropertyGroups.GetPropertyGroupInfo(groupId, pd.PropGroupId);
      switch (pd.SelectionDefType)
      {
        case SelectionDefinitionType.CreatePropDef:
          {
            // When a main definition id is set, the values come from that definition, but the
            // notation still comes from this one.
            if (!pd.MainPropDefId.IsEmpty())
            {
              // The service is called each time such a property is shown. Results are not cached
              // here.
              var pdResponse = ServiceClient.TorviviaServiceClient.GetPropertyDefinition(new GetPropertyDefinitionArg(pd.MainPropDefId));
              if (pdResponse.Result == GetPropertyDefinitionResult.Successfully)
              {
                var prop = pdResponse.Definition as SelectionPropDef;
                if (prop != null)
                {
                  CreateSelectionListViewItem(prop.SelectionValueNodes, string.Empty, pd.SelectionNotation, sp, sp.SelectedIds, info, readOnly);
                }
              }
              // Returns even when the call fails or the definition is not a SelectionPropDef, so
              // in those cases no rows are added.
              return;
            }
            CreateSelectionListViewItem(pd.SelectionValueNodes, string.Empty, pd.SelectionNotation, sp, sp.SelectedIds, info, readOnly);
            break;
          }

        // Any other SelectionDefType falls out of the switch and adds nothing.
        case SelectionDefinitionType.GroupMembers:
          var g = Groups.Instance.TryGetGroup(groupId);
          // Members is flattened into one node per user id over all roles. A user listed under two
          // roles gives two nodes, and an unknown group passes null.
          var s = g == null ? null : g.Members.SelectMany(role => role.Value, (role, userId) => new SelectionValueNode(userId)).ToArray();
          CreateSelectionListViewItem(s, string.Empty, pd.SelectionNotation, sp, sp.SelectedIds, info, readOnly);
          break;
      }
    }

    /// <summary>
    /// Shows a property group's name and open state. When the group has input support, it also
    /// shows the input support tab with its current settings.
    /// </summary>
    void ShowPropGroup(PropertyGroup propertyGroup)
    {
      ClearProperties();
      //Get related properties.
      var relPDs = Cache.PropertyDefinitions.GetByGroup(propertyGroup.Id, propertyGroup.GroupId);
      //Show input support options.
      var groupHasSupport = relPDs != null && relPDs.Length > 1 && !propertyGroup.IsDefault;
      // The rows get an editable PropGroup tag only when IsDesigner is true for the owning group
      // and the group is not the default one. Otherwise both rows get a null tag and true as the
      // last argument.
      if(Groups.Instance.IsDesigner(propertyGroup.GroupId) && !propertyGroup.IsDefault)
      {
        var tag = new PropertyTag(new PropGroup(propertyGroup));
        CreateProp(ResourceStrings.Get("Properties.Name"), propertyGroup.Caption, Images12.CubeGrey.Key, tag);
        CreateProp(ResourceStrings.Get("PropertyGroup.OpenState"), ResourceStrings.Get("PropertyValue.YesNo." + propertyGroup.Open), Images12.CubeGrey.Key, tag);
      }
      else
      {
        CreateProp(ResourceStrings.Get("Properties.Name"), propertyGroup.Caption, Images12.CubeGrey.Key, null, true);
        CreateProp(ResourceStrings.Get("PropertyGroup.OpenState"), ResourceStrings.Get("PropertyValue.YesNo." + propertyGroup.Open), Images12.CubeGrey.Key, null, true);
      }
      if (groupHasSupport)
      {
        // The flag passed is true only when the server allows SQL input support and either the
        // current user has SQL rights or the group is already of SQL type.
        InitSupportComboBoxItems(Program.ServerInfo.SqlInputSupport && (Contacts.Me.SQLInputSupport || propertyGroup.InputSupportType == InputSupportType.SQL));
        _visibleTabs.Add(tabInputSupport);
        //Set current item.
        foreach (var item in inputSupportComboBox.Items)
        {
          var isi = item as InputSupportTypeComboBox;
          if (isi != null && isi.Value == propertyGroup.InputSupportType)
          {
            inputSupportComboBox.SelectedItem = isi;
            break;
          }
        }
        // Called after the combo selection is set, because ShowInputSupportSettings reads the type
        // from the combo box.
        ShowInputSupportSettings(propertyGroup);
      }
      ShowProperties();
    }

    /// <summary>
    /// Rebuilds inputSupportDataGrid for the type selected in the combo box. Without an argument it
    /// uses the shown Content and does nothing if Content is not a PropertyGroup.
    /// </summary>
    void ShowInputSupportSettings(PropertyGroup pg = null)
    {
      if (pg == null)
      {
        pg = Content as PropertyGroup;
        if (pg == null)
        {
          return;
        }
      }
      //Get current input support and Related to it input support.
      var inputSupport = GetInputSupportType();
      // The grid is visible for Cache, or for SQL only when the server allows it and the user has
      // SQL rights. For None it is hidden.
      inputSupportDataGrid.Visible = inputSupport == InputSupportType.Cache ||
                                     (Program.ServerInfo.SqlInputSupport && inputSupport == InputSupportType.SQL && Contacts.Me.SQLInputSupport);
      // The columns and rows are cleared before the None check, so switching to None leaves an
      // empty grid.
      inputSupportDataGrid.Columns.Clear();
      inputSupportDataGrid.Rows.Clear();
      if (inputSupport == InputSupportType.None)
      {
        SetChangable(true, false);
        return;
      }
      // The columns and rows are built inside the scope returned by GetLayoutSuspender.
      using (this.GetLayoutSuspender())
      {
        //Get related properties.
        var relatedProperties = Cache.PropertyDefinitions.GetByGroup(pg.Id, pg.GroupId);
        //Add columns.
        inputSupportDataGrid.Columns.Add(new DataGridViewImageColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells });
        // Column 0 holds the source image and column 1 the field name. GetPropertyGroup reads
        // column 1 as the column name.
        inputSupportDataGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = ResourceStrings.Get("InputSupport.FieldName"), ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.NotSortable });
        switch (inputSupport)
        {
          case InputSupportType.Cache:
            // For Cache, column 2 is a check box holding IsKeyProp. GetPropertyGroup reads it back
            // as IsKeyField.
            SetChangable(true, false);
            inputSupportDataGrid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = ResourceStrings.Get("InputSupport.KeyColumn"), SortMode = DataGridViewColumnSortMode.NotSortable });
            //Fill data grid.
            foreach (var pd in (from pd in relatedProperties where (pd.PropType == PropertyDefinitionType.LongPropDef && !(pd is CounterPropDef)) || pd.PropType == PropertyDefinitionType.SingleLineTextPropDef select pd).OrderBy(pd => pd.Name, StringComparer.CurrentCultureIgnoreCase))
            {
              var rowIndex = inputSupportDataGrid.Rows.Add(pd.PropSourceType.ToImage16().Image,
                                                           pd.Name, pd.IsKeyProp);
              // The definition is stored in the row tag, so later reads use it by Id and not by
              // the shown text.
              inputSupportDataGrid.Rows[rowIndex].Tag = pd;
            }
            break;
          case InputSupportType.SQL:
            // Users without SQL rights get an empty connection string shown instead of the stored
            // one. GetPropertyGroup does not write it back, so the stored value stays.
            connectionStringTextBox.SetText(Contacts.Me.SQLInputSupport ? pg.SQLConnectionString : string.Empty);
            if (Contacts.Me.SQLInputSupport)
            {
              // For users with SQL rights, the combo box stays enabled and the connection string
              // field is shown. Column 2 becomes a button per row.
              SetChangable(true, true);
              inputSupportDataGrid.Columns.Add(new DataGridViewButtonColumn
              {
                HeaderText = ResourceStrings.Get("InputSupport.KeyColumn")
              });
              //Fill data grid.
              foreach (var pd in relatedProperties.OrderBy(pd => pd.Name, StringComparer.CurrentCultureIgnoreCase))
              {
                // The shown name combines the input-support column and the definition name. For
                // example, column "CUST_NO" with name "Customer" shows "CUST_NO (Customer)". An
                // empty column shows just "Customer", and equal values show one copy.
                var columnName = pd.InputSupportColumn.TrimToNull();
                var name = pd.Name.TrimToNull();
                if (columnName == null)
                {
                  columnName = name;
                }
                else if (columnName != name)
                {
                  columnName = columnName + " (" + name + ")";
                }
                var rowIndex = inputSupportDataGrid.Rows.Add(pd.PropSourceType.ToImage16().Image,
                                                           columnName, ResourceStrings.Get(pd.InputSupportSQL.IsNullOrEmpty() ? "InputSupport.EnterSQL" : "InputSupport.SQLExists"));
                if (!pd.InputSupportSQL.IsNullOrEmpty())
                {
                  inputSupportDataGrid.Rows[rowIndex].Cells[2].Tag = pd.InputSupportSQL;
                }
                inputSupportDataGrid.Rows[rowIndex].Tag = pd;
              }
              break;
            }
            // Users without SQL rights get no third column and no rows, and the combo box and
            // connection string field are disabled or hidden.
            SetChangable(false, false);
            break;
          default:
            // None has already returned above, so only values outside these cases reach this
            // throw.
            throw new NotSupportedValueException<InputSupportType>(inputSupport);
        }
      }
    }

    void SetChangable(bool inputSupport, bool connectionstring)
    {
      inputSupportComboBox.Enabled = inputSupport;
      // Label and text box visibility are set together through a chained assignment.
      connectionStringLabel.Visible = connectionStringTextBox.Visible = connectionstring;
    }

    InputSupportType GetInputSupportType()
    {
      var isS = inputSupportComboBox.SelectedItem as InputSupportTypeComboBox;
      // With no item selected, the type is None.
      return isS == null ? InputSupportType.None : isS.Value;
    }

    /// <summary>
    /// Returns null unless the shown group has the asked id, and for an SQL group shown to a user
    /// without SQL rights, who sees neither its connection string nor its queries. The returned
    /// group is the shown object itself, updated in place with the panel's current values.
    /// </summary>
    internal PropertyGroup GetPropertyGroup(Guid id)
    {
      var pg = Content as PropertyGroup;
      if (pg == null || pg.Id != id)
      {
        return null;
      }
      var inputSupport = GetInputSupportType();
      if (inputSupport == InputSupportType.SQL && !Contacts.Me.SQLInputSupport)
      {
        return null;
      }
      // The shown object is changed in place before the grid is read. The connection string from
      // the text box is stored for every type, not only SQL.
      pg.InputSupportType = inputSupport;
      pg.SQLConnectionString = connectionStringTextBox.GetText();
      // Commits a pending cell edit, such as a toggled check box, so the values read below are
      // current.
      inputSupportDataGrid.EndEdit(DataGridViewDataErrorContexts.Commit);
      switch (inputSupport)
      {
        case InputSupportType.Cache:
          {
            var settings = new Dictionary<Guid, PropDefInputSupportSetting>(GuidComparer.Instance);
            foreach (DataGridViewRow row in inputSupportDataGrid.Rows)
            {
              var pd = row.Tag as PropertyDefinition;
              // Rows without a definition tag are skipped. If an Id appears twice, the first row
              // wins.
              if (pd == null || settings.ContainsKey(pd.Id))
              {
                continue;
              }
              settings[pd.Id] = new PropDefInputSupportSetting
              {
                IsKeyField = (bool)row.Cells[2].Value,
                ColumnName = row.Cells[1].Value.ToString(),
              };
            }
            // The dictionary replaces any earlier PropDefSettings as a whole.
            pg.PropDefSettings = settings;
            break;
          }

        case InputSupportType.SQL:
          {
            var settings = new Dictionary<Guid, PropDefInputSupportSetting>(GuidComparer.Instance);
            foreach (DataGridViewRow row in inputSupportDataGrid.Rows)
            {
              var pd = row.Tag as PropertyDefinition;
              if (pd == null || settings.ContainsKey(pd.Id))
              {
                continue;
              }
              // Rows whose column 2 is not a button cell are skipped.
              var sqlButton = row.Cells[2] as DataGridViewButtonCell;
              if (sqlButton == null)
              {
                continue;
              }
              var sql = (sqlButton.Tag as string).TrimToNull();
              // A field counts as a key field exactly when it has a non-empty, trimmed SQL
              // statement.
              settings[pd.Id] = new PropDefInputSupportSetting
              {
                IsKeyField = !sql.IsNullOrEmpty(),
                ColumnName = row.Cells[1].Value.ToString(),
                SQLStatement = sql
              };
            }
            pg.PropDefSettings = settings;
            break;
          }
      }
      // For None, only the type and the connection string are written, and PropDefSettings keeps
      // its previous value.
      return pg;
    }

    #endregion

    #region Event handlers

    void InputSupportDataGridCellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // Only clicks on the column 2 button of a data row react, while a property group is shown
      // and SQL is the selected type.
      if (Content.ToolBoxItemType != ToolBoxItemType.PropertyGroup || e.RowIndex < 0 || e.ColumnIndex != 2 || GetInputSupportType() != InputSupportType.SQL)
      {
        return;
      }
      var pg = Content as PropertyGroup;
      if (pg == null)
      {
        return;
      }
      var sqlCell = inputSupportDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewButtonCell;
      if (sqlCell == null)
      {
        return;
      }
      var pd = inputSupportDataGrid.Rows[e.RowIndex].Tag as PropertyDefinition;
      if (pd == null)
      {
        return;
      }
      var sql = sqlCell.Tag as string;
      // With no statement stored yet, the dialog opens with a sample built from the group's
      // definitions. For definitions Name and City the select list reads "... AS Name, ... AS
      // City", with the line breaks and indentation of the template.
      if (sql.IsNullOrEmpty())
      {
        //Get sql sample from included property definitions.
        var relatedPDs = Cache.PropertyDefinitions.GetByGroup(pg.Id, pg.GroupId);
        var columnsString = String.Join(", \r\n       ", relatedPDs.Select(pd2 => "... AS " + pd2.Name).ToArray());
        sql = "SELECT " + columnsString + " \r\n" +
          "  FROM ... \r\n" +
          " WHERE ... LIKE @ParamKeyValue";
      }
      using (var sqlDialog = new TextBoxDialog())
      {
        sqlDialog.Title = ResourceStrings.Get("InputSupport.EnterSQL");
        sqlDialog.TextBoxValue = sql;
        // Only OK stores the text. Cancel leaves the tag and button text as they were, and the
        // generated sample is never stored.
        if (sqlDialog.ShowDialog() == DialogResult.OK)
        {
          sqlCell.Tag = sqlDialog.TextBoxValue;
          // Clearing the text in the dialog turns the button back to the enter-SQL caption, and
          // GetPropertyGroup then treats the field as a non-key field.
          sqlCell.Value = ResourceStrings.Get(sqlDialog.TextBoxValue.IsNullOrEmpty() ? "InputSupport.EnterSQL" : "InputSupport.SQLExists");
        }
      }
    }

    void InputSupportComboBoxSelectedIndexChanged(object sender, EventArgs e)
    {
      var input = inputSupportComboBox.SelectedItem as InputSupportTypeComboBox;
      if (input != null)
      {
        // Visibility is set here from the new value, then ShowInputSupportSettings rebuilds the
        // grid for the shown Content.
        connectionStringTextBox.Visible = connectionStringLabel.Visible = input.Value == InputSupportType.SQL;
      }
      ShowInputSupportSettings();
    }

    #endregion

    #region Show properties and selections

    void ShowProperties(PropertyDefinition propDef)
    {
      ClearProperties();
      //Add property definitiopn properties.
      var canModify = !Groups.Instance.IsDesigner(propDef.GroupId) || !propDef.UserDefined;
      var tag = canModify ? null : new PropertyTag(new PropDefProperty(propDef));
      // For counter definitions the add, overwrite, read-only, user-input and format rows always
      // get a null tag, whatever canModify is.
      var notCounter = !(propDef is CounterPropDef);
      CreateProp(ResourceStrings.Get("Properties.Name"), propDef.Name, Images12.CubeGrey.Key, tag);
      CreateProp(ResourceStrings.Get("PropertyDefinition.PropertyGroup"), Cache.PropertyGroups.GetCaption(propDef.GroupId, propDef.PropGroupId), Images12.CubeGrey.Key, tag);
      CreateProp(ResourceStrings.Get("PropertyDefinition.AddOption"), ResourceStrings.Get("AddType." + propDef.DefaultAddOption), Images12.CubeGrey.Key, notCounter ? tag : null);
      CreateProp(ResourceStrings.Get("PropertyDefinition.OverwriteOption"), ResourceStrings.Get("OverwriteType." + propDef.DefaultOverwriteOption), Images12.CubeGrey.Key, notCounter ? tag : null);
      // The bool is turned into "True" or "False" with the invariant culture and used as a
      // resource key.
      CreateProp(ResourceStrings.Get("PropertyDefinition.ReadOnly"), ResourceStrings.Get(propDef.ReadOnly.ToString(System.Globalization.CultureInfo.InvariantCulture)), Images12.CubeGrey.Key, notCounter ? tag : null);
      CreateProp(ResourceStrings.Get("PropertyDefinition.UserInput"), ResourceStrings.Get("PropertyValue.YesNo." + propDef.UserInput), Images12.CubeGrey.Key, notCounter ? tag : null);
      //Add specific properties.
      switch (propDef.PropType)
      {
        case PropertyDefinitionType.SingleLineTextPropDef:
          CreateProp(ResourceStrings.Get("PropertyDefinition.DefaultValue"), ((TextPropDef)propDef).DefaultValue, Images12.CubeGrey.Key, tag);
          break;
        case PropertyDefinitionType.DateTimePropDef:
          CreateProp(ResourceStrings.Get("PropertyDefinition.IncreaseOnly"), ResourceStrings.Get(((DateTimePropDef)propDef).IncreaseOnly.ToString(System.Globalization.CultureInfo.InvariantCulture)), Images12.CubeGrey.Key, tag);
          // A missing default value is shown as the text of a new DynamicDateSettings.
          CreateProp(ResourceStrings.Get("PropertyDefinition.DefaultValue"), (((DateTimePropDef)propDef).DefaultValue ?? new DynamicDateSettings()).ToString(), Images12.CubeGrey.Key, tag);
          CreateProp(ResourceStrings.Get("PropertyDefinition.Format"), ((DateTimePropDef)propDef).Format, Images12.CubeGrey.Key, tag);
          break;
        case PropertyDefinitionType.LongPropDef:
          CreateProp(ResourceStrings.Get("PropertyDefinition.DefaultValue"), ((LongPropDef)propDef).FormatedDefaultValue, Images12.CubeGrey.Key, tag);
          CreateProp(ResourceStrings.Get("PropertyDefinition.Format"), ((LongPropDef)propDef).Format, Images12.CubeGrey.Key, notCounter ? tag : null);
          break;
        case PropertyDefinitionType.SelectionPropDef:
          // Display style and selection style rows appear only for definitions of type
          // CreatePropDef. Group-member selections show just the amount and values.
          if(((SelectionPropDef)propDef).SelectionDefType == SelectionDefinitionType.CreatePropDef)
          {
            CreateProp(ResourceStrings.Get("PropertyDefinition.DisplayStyle"), ResourceStrings.Get("SelectionNotation." + ((SelectionPropDef)propDef).SelectionNotation), Images12.CubeGrey.Key, tag);
          }
          // A MaxSelect of 1 shows "Single". Any other value, including 0, shows "Multi".
          CreateProp(ResourceStrings.Get("PropertyDefinition.SelectionAmount"), ResourceStrings.Get("SelectionAmount." + (((SelectionPropDef)propDef).MaxSelect == 1L ? "Single" : "Multi")), Images12.CubeGrey.Key, tag);
          if(((SelectionPropDef)propDef).SelectionDefType == SelectionDefinitionType.CreatePropDef)
          {
            CreateProp(ResourceStrings.Get("PropertyDefinition.SelectionStyle"), ResourceStrings.Get("SelectionStyle." + (((SelectionPropDef)propDef).InnerNodeSelectable ? "All" : "Endpoints")), Images12.CubeGrey.Key, tag);
          }
          var selectionValues = SelectionPropDef.GetSelectionValues((PropertyDefinition)propDef);
          if (selectionValues.HasValues())
          {
            // The value rows start at level 0 with an empty path and carry the same tag as the
            // other rows.
            CreateSelectionListViewItem(true, selectionValues, string.Empty, ((SelectionPropDef) propDef).SelectionNotation, 0, tag);
          }
          break;
        default:
          // Any definition type not handled above throws instead of showing a partial list.
          throw new NotSupportedValueException<PropertyDefinitionType>(propDef.PropType);
      }
      ShowProperties();
    }

    /// <summary>
    /// Adds one row per active node, depth-first, so each child row follows its parent. The caption
    /// and image go only on the first row added in the whole tree, because every recursive call
    /// passes false.
    /// </summary>
    void CreateSelectionListViewItem(bool first, SelectionValueNode[] nodes, string result, SelectionNotation notation, int level, PropertyTag tag)
    {
      if (nodes == null)
      {
        return;
      }
      foreach (var node in nodes)
      {
        if (!node.Active)
        {
          // An inactive node is skipped together with all of its children.
          continue;
        }
        if (notation == SelectionNotation.Value)
        {
          // Value notation shows the full path with a trailing slash. A child "B" under "A" shows
          // "A/B/".
          CreateProp(first ? ResourceStrings.Get("Toolbox.Values") : String.Empty, result + node.Value + '/', first ? Images12.CubeGrey.Key : String.Empty, tag);
        }
        else
        {
          // Other notations indent by three spaces per level. For example, "Red" at level 2 gets
          // six leading spaces.
          CreateProp(first ? ResourceStrings.Get("Toolbox.Values") : String.Empty, node.Value.PadLeft(node.Value.Length + level * 3), first ? Images12.CubeGrey.Key : String.Empty, tag);
        }
        first = false;
        // The path is extended before the call, so each level sees its parent path.
        CreateSelectionListViewItem(false, node.Nodes, result + node.Value + '/', notation, level + 1, tag);
      }
    }

    #endregion
  }
}
