/*
 * Handles editing of one row in the toolbox property list. EditProperty reads the row's
 * PropertyTag and picks an editor by the type of the tagged value. It shows a modal dialog filled
 * from the current value and, on OK, writes the change back. Read-only rows never open a dialog: a
 * read-only row tagged with a Guid just puts that Guid's text on the clipboard. Many server writes
 * go through Program.MainForm.AddMessagePredicate, which gets a message type, group and content
 * ids, a delegate making the service call and the result that counts as success, and returns a
 * response the branch can check. Other branches call the property's own SetValue, SetIcon or edit
 * method, call the service directly, or change local user settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using GarleVia;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
    public sealed partial class ToolboxControl : UserControl
    {
        /// <summary>
        /// Called with the list row to edit. The row's Tag must be a PropertyTag for anything to
        /// happen. The branch taken depends on whether PropertyTag.Tag holds a TorviviaProperty, a
        /// DynamicDateSettings or the EditableProperty.SearchHotKey marker. Nothing is returned, so
        /// results show up only through reloads, refreshed trees, message boxes or the row's own
        /// text.
        /// </summary>
        private void EditProperty(ListViewItem item)
        {
            // The item shown when the edit began: the toolbox may show another one before its dialog closes.
            var editedContent = Content;
            // A row without a PropertyTag, or whose tag is marked ReadOnly, is not edited.
            var tag = item.Tag as PropertyTag;
            if (tag == null || tag.ReadOnly)
            {
                // For a read-only row holding a Guid, the only action is copying it to the
                // clipboard in the default hyphenated 36-character form of Guid.ToString(). Other
                // read-only values are ignored.
                if (tag != null && tag.Tag is Guid)
                    Clipboard.SetText(tag.Tag.ToString());
                return;
            }

            // A null here means the tag holds one of the non-property markers handled in the
            // else-if branches further down.
            var torviviaProperty = tag.Tag as TorviviaProperty;
            // handle TorviviaProperty and some "virtual" properties
            if (torviviaProperty != null)
            {
                // Single-line text properties are handled first, and their block ends in its own
                // return, so the later type tests never see them.
                var textProperty = torviviaProperty as ISingleLineTextProperty;
                if (textProperty != null)
                {
                    // Suggested values are fetched only when the edited content is a group item;
                    // any other content goes straight to the free-text dialog.
                    var groupItem = editedContent as IGroupItem;
                    string[] textValues = null;
                    if (groupItem != null)
                    {
                        // One service round trip asks for the known text values of just this
                        // property definition within the content's group.
                        var valuesResponse = ServiceClient.TorviviaServiceClient.GetTextPropertyValues(new GetTextPropertyValuesArg
                        {
                            GroupId = groupItem.GroupId,
                            PropIds = torviviaProperty.PropertyDefId.WrapInArray()
                        });
                        // textValues stays null unless the call succeeded, a map came back and it
                        // holds this property's id. A null result selects the free-text dialog
                        // below; an array, even an empty one, selects the combo box dialog.
                        if (valuesResponse.Result == GetTextPropertyValuesResult.Successfully && valuesResponse.TextValues != null)
                            valuesResponse.TextValues.TryGetValue(torviviaProperty.PropertyDefId, out textValues);
                    }

                    if (textValues == null)
                    {
                        // Free-text path: the dialog is filled with the current editable value,
                        // and input is capped at 4000 characters.
                        using (var dlg = new InputDialog(InputDialogBase.InputType.SingleLineText)
                        {
                            DialogTitle = torviviaProperty.InputDialogTitle,
                            Description = torviviaProperty.InputDialogDescription,
                            DialogHelpText = torviviaProperty.InputDialogHelpText,
                            Image = torviviaProperty.InputDialogImage,
                            TextBoxValue = textProperty.EditableValue,
                            TextBoxMaxLength = 4000
                        })
                        {
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                // The old and new values both go through TrimToNull before they
                                // are compared, so they are normalised the same way. The server is
                                // written to only when they still differ, and the reload then
                                // refreshes the toolbox with the saved value.
                                var newValue = dlg.TextBoxValue.TrimToNull();

                                if (textProperty.EditableValue.TrimToNull() != newValue)
                                {
                                    // The group id comes from GetGroupId() here, while the combo
                                    // path below uses groupItem.GroupId.
                                    textProperty.SetValue(editedContent.Id, editedContent.GetGroupId(), newValue);

                                    ReloadContent(editedContent as ITorviviaContent, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Combo path: a white panel holding a fill-docked AutoCompleteComboBox is
                        // built here and hosted through the InputDialog(panel) constructor.
                        var panel = new Panel
                        {
                            Dock = DockStyle.Fill,
                            BackColor = Color.White,
                            AutoSize = false
                        };
                        var padding = panel.Padding;
                        // Keeps the panel's left and bottom padding, sets the top to 25 pixels and
                        // the right to 0, which pushes the combo box down inside the hosted panel.
                        panel.Padding = new Padding(padding.Left, 25, 0, padding.Bottom);

                        var comboBox = new AutoCompleteComboBox { Dock = DockStyle.Fill };
                        // Items.AddRange takes an object array, so the string suggestions are
                        // converted one by one, keeping the order the service returned.
                        comboBox.Items.AddRange(Array.ConvertAll<string, object>(textValues, v => v));
                        // The current value is preset as the combo text only when it has content;
                        // otherwise the box starts empty.
                        if (!textProperty.EditableValue.IsNullOrEmpty())
                            comboBox.Text = textProperty.EditableValue;
                        panel.Controls.Add(comboBox);

                        using (var dlg = new InputDialog(panel)
                        {
                            DialogTitle = torviviaProperty.InputDialogTitle,
                            Description = torviviaProperty.InputDialogDescription,
                            DialogHelpText = torviviaProperty.InputDialogHelpText,
                            Image = torviviaProperty.InputDialogImage,
                        })
                        {
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                // The chosen or typed text is read from the combo box itself, not
                                // from the dialog.
                                var newValue = comboBox.Text.TrimToNull();

                                if (textProperty.EditableValue.TrimToNull() != newValue)
                                {
                                    // groupItem cannot be null here, because textValues is only
                                    // non-null when the group-item lookup above ran and succeeded.
                                    textProperty.SetValue(editedContent.Id, groupItem.GroupId, newValue);

                                    ReloadContent(editedContent as ITorviviaContent, true);
                                }
                            }
                        }
                    }
                    return;
                }

                // Date properties open a DateTimeDialog instead of an InputDialog. The result goes
                // to the server through AddMessagePredicate rather than through the property's
                // SetValue.
                var dateTimeProperty = torviviaProperty as DateTimeProperty;
                if (dateTimeProperty != null)
                {
                    // The cast throws InvalidCastException if a DateTimeProperty carries a
                    // definition of another type.
                    var datePropertyDef = (DateTimePropDef)dateTimeProperty.PropertyDefinition;
                    // When the definition has a DefaultValue, its Clone() supplies the dynamic
                    // date settings; otherwise a new DynamicDateSettings is used. Either way the
                    // property's current value is written into it before the dialog receives it.
                    var settings = datePropertyDef.DefaultValue == null
                                       ? new DynamicDateSettings()
                                       : datePropertyDef.DefaultValue.Clone();
                    settings.DateTimeValue = dateTimeProperty.Value;
                    // For IncreaseOnly definitions, the current value's ticks go into the third
                    // argument, the slot the archive branch below fills with its minimumTicks;
                    // otherwise 0 is passed. Example: a stored value of 1,000,000 ticks passes
                    // 1,000,000, while a definition that is not increase-only passes 0.
                    var dlg = new DateTimeDialog(
                        (TorviviaContent)editedContent,
                        settings,
                        datePropertyDef.IncreaseOnly
                            ? dateTimeProperty.Value.Ticks
                            : 0,
                        string.Format(Resources.ResourceStrings.Get("DataTimeDialog.ChangeDate.Title"), torviviaProperty.PropDefCaption));

                    // Cancelling the date dialog ends the edit with nothing sent.
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return;


                    // The predicate is keyed on the group and content ids. The delegate sends
                    // dlg.CalculatedDate for this property's definition id and Position. This
                    // branch does not inspect the returned response.
                    if (editedContent != null)
                    {
                        //grpId, cntId
                        Program.MainForm.AddMessagePredicate<UpdateDateTimePropertyResponse, UpdateDateTimePropertyResult>(
                            GarleVia.ItemMessageType.AdditionalPropertiesChanged,
                            ((IGroupItem)editedContent).GroupId,
                            editedContent.Id,
                            () => ServiceClient.TorviviaServiceClient.UpdateDateTimeProperty(
                                new UpdateDateTimePropertyArg()
                                {
                                    ContentId = editedContent.Id,
                                    NewValue = dlg.CalculatedDate,
                                    Position = dateTimeProperty.Position,
                                    PropDefId = dateTimeProperty.PropertyDefId
                                })
                                , UpdateDateTimePropertyResult.Successfully);
                        // After the date update the method returns. With null content the branch
                        // instead falls through to the end of the method with nothing sent.
                        return;
                    }
                }
                else if (torviviaProperty is LongProperty)
                {
                    var longProp = torviviaProperty as LongProperty;
                    var longPropDef = torviviaProperty.PropertyDefinition as LongPropDef;

                    // Long properties use the numeric InputDialog constructor, which takes decimal
                    // places and a format. Without a LongPropDef definition it falls back to 4
                    // decimal places and LongPropDef.DefaultFormat(4).
                    using (var dlg = new InputDialog(
                        longPropDef != null
                        ? longPropDef.DecimalPlaces
                        : (byte)4,
                        longPropDef != null
                        ? longPropDef.Format
                        : LongPropDef.DefaultFormat(4))
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                        LongValue = longProp.Value
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var newValue = dlg.LongValue;

                            // SetValue and the reload run only when the number changed; pressing
                            // OK on an unchanged value does nothing.
                            if (newValue != longProp.Value)
                            {
                                longProp.SetValue(editedContent.Id, editedContent.GetGroupId(), newValue);

                                ReloadContent(editedContent as ITorviviaContent, true);
                            }
                        }
                    }
                }
                else if (torviviaProperty is IconProperty)
                {
                    var iconProp = torviviaProperty as IconProperty;

                    // Icon properties fill the dialog with the stored filename and the three
                    // stored icon sizes: 16, 32 and 48.
                    using (var dlg = new InputDialog(InputDialogBase.InputType.Icon)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                        TextBoxValue = iconProp.IconFilename,
                        Icon16 = iconProp.Icon16,
                        Icon32 = iconProp.Icon32,
                        Icon48 = iconProp.Icon48,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var newValue = dlg.TextBoxValue.TrimToNull();

                            // A write happens when a filename was entered, when one was stored
                            // before (so clearing it is also sent), or when icon generation was
                            // requested. Example: empty before, empty now and GenerateIcon false
                            // means no call is made.
                            if (newValue != null || iconProp.IconFilename.TrimToNull() != null || dlg.GenerateIcon)
                            {
                                var groupId = Guid.Empty;
                                Guid? contentId = editedContent.Id;

                                var content = editedContent as TorviviaContent;
                                if (content != null)
                                {
                                    // For a group, the group's own Id is passed as groupId and
                                    // contentId becomes null, so the icon is set on the group
                                    // itself. For other content, the content Id stays and its
                                    // parent group is used. Non-TorviviaContent keeps Guid.Empty
                                    // with Content.Id.
                                    if (content is TorviviaGroup)
                                    {
                                        groupId = content.Id;
                                        contentId = null;
                                    }
                                    else
                                        groupId = content.GroupId;
                                }

                                // SetIcon receives the filename, the generate flag and all three
                                // icons from the dialog; no ReloadContent follows in this branch.
                                iconProp.SetIcon(groupId,contentId, newValue, dlg.GenerateIcon, dlg.Icon16, dlg.Icon32, dlg.Icon48);
                            }
                        }
                    }
                }
                else if (torviviaProperty is ComboBoxProperty)
                {
                    var comboProp = torviviaProperty as ComboBoxProperty;
                    // The generic combo property shows its DisplayValues with the current
                    // selection preset.
                    using (var dlg = new InputDialog(comboProp.DisplayValues, comboProp.Selected)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        // Nothing is written when SetValue is null, so a combo property without a
                        // setter changes nothing even after OK.
                        if (dlg.ShowDialog() == DialogResult.OK && comboProp.SetValue != null)
                        {
                            // The dialog's SelectedComboBoxValue is used as an index into Values,
                            // so Values must follow the same order as DisplayValues and have an
                            // entry for every shown item.
                            comboProp.SetValue(comboProp.Values[dlg.SelectedComboBoxValue]);
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<PasswordRequired>)
                {
                    // The enum combo branches from here on share one shape: an
                    // EnumComboBoxInputDialog over the property's DataSource with its
                    // SelectedIndex preset, then on OK one server update. The update's type, ids
                    // and error handling differ per enum.
                    var comboProp = torviviaProperty as EnumComboBoxProperty<PasswordRequired>;
                    using (var dlg = new EnumComboBoxInputDialog<PasswordRequired>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var newValue = dlg.SelectedValue;

                            // The stamp update is built from the toolbox's current stamp
                            // properties; when none are available, the edit stops without a call.
                            var arg = Program.MainForm.Toolbox.GetUpdateableStampProperties();
                            if(arg == null)
                                return;
                            // Only PasswordRequired and StampId are overwritten, so every other
                            // field is sent as GetUpdateableStampProperties returned it.
                            arg.PasswordRequired = newValue;
                            arg.StampId = editedContent.Id;

                            var stampResponse = Program.MainForm.AddMessagePredicate<UpdateStampResponse, UpdateStampResult>(
                                                GarleVia.ItemMessageType.StampChanged,
                                                editedContent.Id,null
                                                , () => ServiceClient.TorviviaServiceClient.UpdateStamp(
                                                    arg), UpdateStampResult.Successfully);

                            // On success the local stamp object is updated, its group's stamp tree
                            // is redrawn and the toolbox is shown again for it. If the edited
                            // content is not a TorviviaStamp, nothing local changes.
                            if (stampResponse.Result == UpdateStampResult.Successfully)
                            {
                                var stamp = editedContent as TorviviaStamp;
                                if (stamp != null)
                                {
                                    stamp.PasswordRequired = newValue;
                                    GroupControl.UpdateStampTree(stamp.GroupId);
                                    Program.MainForm.Toolbox.Show(stamp);
                                }
                            }
                            else
                            {
                                TorviviaMessageBox.ShowError("ErrorMessage.CannotSaveChangesOnStamp", true);
                            }
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<AllowDuplicatedContentType>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<AllowDuplicatedContentType>;
                    using (var dlg = new EnumComboBoxInputDialog<AllowDuplicatedContentType>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var newValue = dlg.SelectedValue;

                            // The predicate is keyed on the control's ContentId, while the request
                            // itself names editedContent.Id as the group.
                            var response = Program.MainForm.AddMessagePredicate<SetAllowDuplicatedContentResponse, SetAllowDuplicatedContentResult>(
                                GarleVia.ItemMessageType.AdditionalPropertiesChanged,
                                ContentId,null,
                                () => ServiceClient.TorviviaServiceClient.SetAllowDuplicatedContent(
                                    new SetAllowDuplicatedContentArg
                                    {
                                        AllowDuplicatedContent = newValue,
                                        GroupId = editedContent.Id
                                    }), SetAllowDuplicatedContentResult.Successfully);

                            if (response.Result != SetAllowDuplicatedContentResult.Successfully)
                            {
                                TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
                            }
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<EmailImportType>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<EmailImportType>;
                    using (var dlg = new EnumComboBoxInputDialog<EmailImportType>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var newValue = dlg.SelectedValue;

                            // Email import type and email import behaviour both use the
                            // EmailImportChanged message, keyed only on the edited content's id.
                            var response = Program.MainForm.AddMessagePredicate<UpdateEmailImportTypeResponse, UpdateEmailImportTypeResult>(
                                GarleVia.ItemMessageType.EmailImportChanged,
                                editedContent.Id,null,
                                () => ServiceClient.TorviviaServiceClient.UpdateEmailImportType(new UpdateEmailImportTypeArg
{
    Id = editedContent.Id,
    EmailImportType = newValue
}), UpdateEmailImportTypeResult.Successfully);

                            if (response.Result != UpdateEmailImportTypeResult.Successfully)
                            {
                                TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
                            }
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<EmailImportBehaviour>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<EmailImportBehaviour>;
                    using (var dlg = new EnumComboBoxInputDialog<EmailImportBehaviour>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var newValue = dlg.SelectedValue;

                            var response = Program.MainForm.AddMessagePredicate<UpdateEmailImportBehaviourResponse, UpdateEmailImportBehaviourResult>(
                                GarleVia.ItemMessageType.EmailImportChanged,
                                editedContent.Id,null,
                                () => ServiceClient.TorviviaServiceClient.UpdateEmailImportBehaviour(new UpdateEmailImportBehaviourArg
                                {
                                    Id = editedContent.Id,
                                    EmailImportBehaviour = newValue
                                }), UpdateEmailImportBehaviourResult.Successfully);

                            if (response.Result != UpdateEmailImportBehaviourResult.Successfully)
                            {
                                TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
                            }
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<TemplateType>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<TemplateType>;
                    using (var dlg = new EnumComboBoxInputDialog<TemplateType>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var templateType = dlg.SelectedValue;

                            // Requires the edited content to have a group id, since Value on an
                            // empty nullable throws InvalidOperationException. The request carries
                            // the control's ContentId, and its response is not checked.
                            Program.MainForm.AddMessagePredicate<UpdateTemplateTypeResponse, UpdateTemplateTypeResult>(
                                GarleVia.ItemMessageType.TemplateTypeChanged,
                                editedContent.GetGroupId().Value,
                                editedContent.Id,
                                () => ServiceClient.TorviviaServiceClient.UpdateTemplateType(
                                    new UpdateTemplateTypeArg
                                    {
                                        TemplateType = templateType,
                                        ContentId = ContentId
                                    }), UpdateTemplateTypeResult.Successfully);
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<PlaceholderBehavior>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<PlaceholderBehavior>;
                    using (var dlg = new EnumComboBoxInputDialog<PlaceholderBehavior>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {

                            // Placeholder behaviour is sent only when the content has a group id;
                            // without one, the OK is ignored.
                            var groupId = editedContent.GetGroupId();
                            if (groupId != null)
                            {
                                var behavior = dlg.SelectedValue;

                                Program.MainForm.AddMessagePredicate<SetPlaceholderBehaviorResponse, SetPlaceholderBehaviorResult>(
                                        GarleVia.ItemMessageType.AdditionalPropertiesChanged,
                                        groupId.Value,
                                        editedContent.Id,
                                        () => ServiceClient.TorviviaServiceClient.SetPlaceholderBehavior(
                                            new SetPlaceholderBehaviorArg
                                            {
                                                ContentId = ContentId,
                                                PlaceholderBehavior = behavior
                                            }), SetPlaceholderBehaviorResult.Successfully);
                            }
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<VersioningType>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<VersioningType>;
                    using (var dlg = new EnumComboBoxInputDialog<VersioningType>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var newValue = dlg.SelectedValue;
                            var response = Program.MainForm.AddMessagePredicate<SetVersioningTypeResponse, SetVersioningTypeResult>(
                                GarleVia.ItemMessageType.VersioningTypeChanged,
                                editedContent.Id,null,
                                () => ServiceClient.TorviviaServiceClient.SetVersioningType(new SetVersioningTypeArg
                                                                                              {
                                                                                                  Id = editedContent.Id,
                                                                                                  NewVersioningType = newValue
                                                                                              }), SetVersioningTypeResult.Successfully);
                            // A read-only-user document limit gets its own warning. Every other
                            // non-success result falls back to the generic update error.
                            switch (response.Result)
                            {
                                case SetVersioningTypeResult.Successfully:
                                    break;
                                case SetVersioningTypeResult.ReadonlyUserDocCountExceeded:
                                    TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                                    break;
                                default:
                                    TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
                                    break;
                            }
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<ExistingFilenameImportBehaviour>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<ExistingFilenameImportBehaviour>;
                    using (var dlg = new EnumComboBoxInputDialog<ExistingFilenameImportBehaviour>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var importBehaviour = dlg.SelectedValue;

                            var response = Program.MainForm.AddMessagePredicate<SetImportBehaviourResponse, SetImportBehaviourResult>(
                                GarleVia.ItemMessageType.ImportBehaviourChanged,
                                editedContent.Id,null,
                                () => ServiceClient.TorviviaServiceClient.SetImportBehaviour(new SetImportBehaviourArg
                                                                                                {
                                                                                                    GroupId = editedContent.Id,
                                                                                                    ImportBehaviour = importBehaviour
                                                                                                }), SetImportBehaviourResult.Successfully);

                            if (response.Result != SetImportBehaviourResult.Successfully)
                            {
                                TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
                            }
                        }
                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<ArchiveType>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<ArchiveType>;
                    using (var dlg = new EnumComboBoxInputDialog<ArchiveType>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The cast requires the edited content to be a TorviviaGroup and
                            // throws otherwise. Its ArchiveSettings object is changed in place,
                            // and that same object is sent as the new settings.
                            var archivSettings = ((TorviviaGroup)editedContent).ArchiveSettings;
                            archivSettings.ArchiveType = dlg.SelectedValue;
                            var response = Program.MainForm.AddMessagePredicate<UpdateGroupArchiveResponse, UpdateGroupArchiveResult>(
                                GarleVia.ItemMessageType.AdditionalPropertiesChanged,
                                editedContent.Id, null,
                                () => 
                                    ServiceClient.TorviviaServiceClient.UpdateGroupArchive(
                                    new UpdateGroupArchiveArg()
                                                    {
                                                        GroupId = editedContent.Id,
                                                        ArchiveSettings = archivSettings
                                                    }),UpdateGroupArchiveResult.Successfully);

                            if (response.Result != UpdateGroupArchiveResult.Successfully)
                            {
                                TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
                            }
                        }

                    }
                }
                else if (torviviaProperty is EnumComboBoxProperty<ServerSideImport>)
                {
                    var comboProp = torviviaProperty as EnumComboBoxProperty<ServerSideImport>;
                    using (var dlg = new EnumComboBoxInputDialog<ServerSideImport>(comboProp.DataSource, comboProp.SelectedIndex)
                    {
                        DialogTitle = torviviaProperty.InputDialogTitle,
                        Description = torviviaProperty.InputDialogDescription,
                        DialogHelpText = torviviaProperty.InputDialogHelpText,
                        Image = torviviaProperty.InputDialogImage,
                    })
                    {
                        // The loop lets the dialog reopen after an unsupported choice. The break
                        // at its end allows at most one server call, whatever the result.
                        while (dlg.ShowDialog() == DialogResult.OK)
                        {
                            var allowServersideImport = dlg.SelectedValue;

                            // Importing with metadata files needs
                            // Program.ServerInfo.MetadataImport. Without it, an info message is
                            // shown and continue shows the dialog again.
                            if (allowServersideImport == ServerSideImport.ImportWithMetaDataFiles && !Program.ServerInfo.MetadataImport)
                            {
                                TorviviaMessageBox.ShowInfo("Message.FeatureNotSupportedWithCurrentLicense", System.Windows.Forms.MessageBoxIcon.Information);
                                continue;
                            }

                            var response = Program.MainForm.AddMessagePredicate<SetAllowServersideImportResponse, SetAllowServersideImportResult>(
                                GarleVia.ItemMessageType.ImportBehaviourChanged,
                                editedContent.Id, null,
                                () => ServiceClient.TorviviaServiceClient.SetAllowServersideImport(new SetAllowServersideImportArg
                                {
                                    GroupId = editedContent.Id,
                                    AllowServersideImport = allowServersideImport
                                }), SetAllowServersideImportResult.Successfully);

                            if (response.Result != SetAllowServersideImportResult.Successfully)
                            {
                                TorviviaMessageBox.ShowError("ErrorMessage.UpdatePropertyDefinitionResult", true);
                            }
                            break;
                        }
                    }
                }
                else if (torviviaProperty is PropDefProperty)
                {
                    // Property definitions and property groups open their own editors; nothing
                    // else happens in these two branches.
                    var pdp = torviviaProperty as PropDefProperty;
                    pdp.EditPropDef();
                }
                else if (torviviaProperty is PropGroup)
                {
                    var pgp = torviviaProperty as PropGroup;
                    pgp.EditPropGroup();
                }
                else if (torviviaProperty is SelectionProperty)
                {
                    // The as-casts repeat the is-test above. A definition that is not a
                    // SelectionPropDef ends the edit silently.
                    var selectionProperty = torviviaProperty as SelectionProperty;
                    if (selectionProperty == null)
                        return;

                    var selectionDef = selectionProperty.PropertyDefinition as SelectionPropDef;
                    if (selectionDef == null)
                        return;

                    // MaxSelect 1 gives single selection in this control. Any other value (0 means
                    // unlimited) gives multi-select.
                    var selectionValue = new SelectionValue(selectionProperty.PropertyDefinition, true, selectionProperty.SelectedIds)
                    {
                        SelectionStyle = selectionDef.InnerNodeSelectable ? SelectionStyle.All : SelectionStyle.Endpoints,
                        SelectionAmount = (selectionDef.MaxSelect == 1) ? SelectionAmount.Single : SelectionAmount.Multi
                    };

                    // The same MaxSelect == 1 test picks the single or multi variant of the
                    // description and help text resources.
                    var isSingleSelection = ((SelectionPropDef)torviviaProperty.PropertyDefinition).MaxSelect == 1;
                    // The dialog hosts the control built by SelectionValue, and the checked nodes
                    // are read back from selectionValue after OK.
                    using (var dlg = new InputDialog(selectionValue.Control)
                    {
                        DialogTitle = string.Format(Resources.ResourceStrings.Get("SelectionEditDialog.Title"), torviviaProperty.PropDefCaption),
                        Description = string.Format(Resources.ResourceStrings.Get(isSingleSelection ? "SelectionEditDialog.DescriptionSingle" : "SelectionEditDialog.Description"), torviviaProperty.PropDefCaption),
                        DialogHelpText = Resources.ResourceStrings.Get(isSingleSelection ? "SelectionEditDialog.HelpTextSingle" : "SelectionEditDialog.HelpText"),
                    })
                    {
                        // act holds the single-content update delegate; the ?? assignment in the
                        // else branch sets it the first time it is needed.
                        Func<UpdateSelectionPropertyResponse> act = null;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The new selection is the keys of CheckedItemsChildNodes, taken once
                            // and reused for every content updated below.
                            var checkedIds = selectionValue.CheckedItemsChildNodes.Keys.ToArray();
                            // For a collection, the same selection is written to every member that
                            // has a property with this definition id. Each write uses that
                            // member's own group id, content id and property Position. The
                            // responses are not checked, and one reload follows the loop.
                            if (editedContent is GroupContentCollection)
                            {
                                // update selection property for all items
                                var collection = editedContent as GroupContentCollection;
                                var items = collection.GetContents();
                                foreach (var groupContent in items)
                                {
                                    var cntId = groupContent.Id;
                                    var grpId = groupContent.GroupId;

                                    // get properties for current content
                                    TorviviaProperty[] properties = PropertiesCache.GetProperties(groupContent);
                                    foreach (TorviviaProperty property in properties)
                                    {
                                        // update selection property
                                        if (property.PropertyDefId == torviviaProperty.PropertyDefId)
                                        {
                                            // Position and the ids are copied into locals declared
                                            // inside the loops, so each delegate captures the
                                            // values of its own property.
                                            var position = property.Position;
                                            Program.MainForm.AddMessagePredicate<UpdateSelectionPropertyResponse, UpdateSelectionPropertyResult>(
                                                GarleVia.ItemMessageType.AdditionalPropertiesChanged
                                                , grpId
                                                , groupContent.Id,
                                                () => ServiceClient.TorviviaServiceClient.UpdateSelectionProperty(new UpdateSelectionPropertyArg
                                                {
                                                    ContentId = cntId,
                                                    NewSelectedIds = checkedIds,
                                                    Position = position,
                                                    PropDefId = selectionProperty.PropertyDefId
                                                }), UpdateSelectionPropertyResult.Successfully);
                                        }
                                    }
                                }
                                // reload content (set new, saved properties)
                                ReloadContent(editedContent as ITorviviaContent, true);
                            }
                            else
                            {
                                // Single content: the update is sent only if the content
                                // implements ITorviviaContent, and the toolbox reloads only after
                                // a successful result.
                                var contentId = editedContent as ITorviviaContent;

                                if (contentId != null)
                                {
                                    var response = Program.MainForm.AddMessagePredicate<UpdateSelectionPropertyResponse, UpdateSelectionPropertyResult>(
                                        GarleVia.ItemMessageType.AdditionalPropertiesChanged
                                        , contentId.GroupId
                                        , contentId.Id,
                                        act ?? (act = () => ServiceClient.TorviviaServiceClient.UpdateSelectionProperty(new UpdateSelectionPropertyArg
                                        {
                                            ContentId = contentId.Id,
                                            NewSelectedIds = checkedIds,
                                            Position = selectionProperty.Position,
                                            PropDefId = selectionProperty.PropertyDefId
                                        })), UpdateSelectionPropertyResult.Successfully);


                                    if (response.Result == UpdateSelectionPropertyResult.Successfully)
                                    {
                                        ReloadContent(contentId, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (tag.Tag is DynamicDateSettings)
            {
                // Archive dates: a TorviviaGroup edits its archive schedule, while other
                // TorviviaContent edits its own archive end date.
                var dateSettings = (DynamicDateSettings)tag.Tag;
                var content = editedContent as TorviviaContent;
                var group = editedContent as TorviviaGroup;
                // For content that already has an ArchiveEndDate, that value is passed as the
                // dialog's minimum ticks; otherwise 0 is passed.
                var minimumTicks = content != null && content.ArchiveEndDate.HasValue
                                       ? content.ArchiveEndDate.Value
                                       : 0;

                // The dialog title resource depends on whether a group is being edited.
                var dlg = new DateTimeDialog(
                    group ?? content,
                    dateSettings,
                    minimumTicks,
                    group == null
                        ? Resources.ResourceStrings.Get("ArchiveEndDate.Title")
                        : Resources.ResourceStrings.Get("ArchiveSettings.Title"));

                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                // Group path: the group's existing ArchiveType is kept and only the date settings
                // are replaced.
                if (group != null)
                {
                    var archiveSettings = new ArchiveSettings
                    {
                        ArchiveType = group.ArchiveSettings.ArchiveType,
                        DateSettings = dlg.DateSettings
                    };
                    // Here the predicate is registered first, without a delegate, and the service
                    // is then called directly; the predicate's return value is not kept in this
                    // path.
                    Program.MainForm.AddMessagePredicate(GarleVia.ItemMessageType.AdditionalPropertiesChanged, group.GroupId, null);
                    var groupResponse = ServiceClient.TorviviaServiceClient.UpdateGroupArchive(new UpdateGroupArchiveArg
                    {
                        GroupId = group.Id,
                        ArchiveSettings = archiveSettings
                    });
                    // On failure the edit stops with no message. On success the cached stamp
                    // fields are cleared and the group's stamp tree is rebuilt.
                    if (groupResponse.Result != UpdateGroupArchiveResult.Successfully)
                        return;

                    Cache.StampFields.Clear();
                    GroupControl.UpdateStampTree(group.Id);
                    return;
                }

                // Content path: the archive update always uses ArchiveType.Manual with the
                // dialog's date settings, for this single content id.
                if (content != null)
                {
                    // The predicate id is kept so the registration can be withdrawn with
                    // RemoveMessagePredicate when the update fails.
                    var predicateId = Program.MainForm.AddMessagePredicate(GarleVia.ItemMessageType.Archived, content.GroupId, content.Id);
                    var contentResponse = ServiceClient.TorviviaServiceClient.UpdateContentArchive(new UpdateContentArchiveArg
                    {
                        ContentIds = content.Id.WrapInArray(),
                        ArchiveSettings = new ArchiveSettings
                        {
                            ArchiveType = ArchiveType.Manual,
                            DateSettings = dlg.DateSettings
                        }
                    });

                    switch (contentResponse.Result)
                    {
                        case UpdateContentArchiveResult.Successfully:
                            break;
                        case UpdateContentArchiveResult.ReadonlyUserDocCountExceeded:
                            Program.MainForm.RemoveMessagePredicate(predicateId);
                            TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                            return;
                        default:
                            Program.MainForm.RemoveMessagePredicate(predicateId);
                            // The error resource key is the EditArchiveDialog.Error. prefix
                            // followed by the result's enum name, so each failure result needs its
                            // own resource entry.
                            TorviviaMessageBox.ShowError("EditArchiveDialog.Error." + contentResponse.Result, true);
                            return;
                    }
                }
            }
            else if (tag.Tag == EditableProperty.SearchHotKey)
            {
                // Search hot key: the dialog is filled from the user's stored key and modifier.
                using (var dlg = new InputDialog(UserSettings.SearchHotKeyModifier, UserSettings.SearchHotKey)
                {
                    Description = Resources.ResourceStrings.Get("SearchHotKeyDialog.Description"),
                    DialogTitle = Resources.ResourceStrings.Get("SearchHotKeyDialog.Title"),
                    DialogHelpText = Resources.ResourceStrings.Get("SearchHotKeyDialog.HelpText"),
                    Image = Images32.Settings
                })
                {
                    // The loop reopens the dialog after a rejected key; otherwise the break at its
                    // end leaves after one pass.
                    while (dlg.ShowDialog() == DialogResult.OK)
                    {
                        var hotKey = dlg.HotKey;
                        var hotKeyModifier = dlg.HotKeyModifier;

                        // GetSuitability classifies the key combination. A classification not
                        // handled by the switch throws NotSupportedValueException.
                        var suitability = GarleVia.HotKeyTool.GetSuitability(hotKey, hotKeyModifier);

                        switch (suitability)
                        {
                            case GarleVia.Suitability.NotSuitable:
                                // For a key that is not allowed, OK returns to the dialog so
                                // another key can be picked. Cancel leaves the loop with
                                // suitability still NotSuitable, so nothing is saved.
                                if (TorviviaMessageBox.Show("Warning.NotAllowedHotKey",
                                        MessageBoxIcon.Warning, MessageBoxButtons.OKCancel,
                                        MessageBoxDefaultButton.Button1) == DialogResult.OK)
                                    continue;
                                break;
                            case GarleVia.Suitability.Unrecommended:
                                // No re-enters the dialog. Yes accepts the key by promoting it to
                                // Suitable. Cancel leaves the loop with nothing saved.
                                switch (TorviviaMessageBox.ShowQuestion("Question.UseUnrecommendedHotKey", MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2))
                                {
                                    case DialogResult.No:
                                        continue;
                                    case DialogResult.Yes:
                                        suitability = GarleVia.Suitability.Suitable;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case GarleVia.Suitability.Suitable:
                                break;
                            default:
                                throw new NotSupportedValueException<GarleVia.Suitability>(suitability);
                        }

                        // Only a Suitable key is stored, whether it was classified so or accepted
                        // by the user.
                        if (suitability == GarleVia.Suitability.Suitable)
                        {
                            UserSettings.SearchHotKey = hotKey;
                            UserSettings.SearchHotKeyModifier = hotKeyModifier;

                            // The row's value column is refreshed from
                            // UserSettings.SearchHotKeyValue before saving, so it shows the new
                            // key even when saving fails.
                            item.SubItems[PropertiesListViewValueSubItemKey].Text = UserSettings.SearchHotKeyValue;

                            // SaveUserSettings returns a bool that picks between the
                            // saved-settings info message and the error message.
                            if (UserSettings.SaveUserSettings())
                                TorviviaMessageBox.ShowInfo("Message.SavedUserSettings", MessageBoxIcon.Information);
                            else
                                TorviviaMessageBox.ShowError("ErrorMessage.ErrorSavingProperty", true);
                        }
                        break;
                    }
                }
            }
        }
    }
}
