/*
 * A toolbox item standing for several selected users at once, offering a single menu entry that
 * creates a group with those users as editors. The entry runs a modal chain: an input dialog for
 * the name, versioning and archive type, then a CreateNewGroup service call, a refresh of groups
 * and contacts in the main form, and, for automatic archiving only, a second dialog whose date
 * settings are sent with UpdateGroupArchive. Identity is per instance, both through the generated
 * Id and reference-only toolbox equality.
 */
using System;
using System.Collections.Generic;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.ClientExceptions;
using LorvoMex;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
  internal sealed class ContactCollection : IToolboxItem
  {
    /// <summary>
    /// Holds the array passed in as-is; Name reports its Length and the menu action sends its IDs
    /// as group editors.
    /// </summary>
    private readonly TorviviaUser[] _users;
    /// <summary>
    /// A fresh Guid per instance, so two collections over the same users still have different Ids.
    /// </summary>
    private readonly Guid _id = Guid.NewGuid();


    internal ContactCollection(TorviviaUser[] users)
    {
      _users = users;
    }

    IToolboxItem IHasToolboxItem.ToolboxItem
    {
      get { return this; }
    }

    public Guid Id
    {
      get { return _id; }
    }

    public string Name
    {
      // The resource string is a format pattern taking the user count, e.g. three selected users
      // fill {0} with 3.
      get { return string.Format(ResourceStrings.Get("MultiSelection." + ContentType.User), _users.Length); }
    }

    public Images16 Image16()
    {
      return Images16.Selection;
    }

    public Images32 Image32(bool withOverlay = false)
    {
      return Images32.Selection;
    }

    List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
    {
      // The list holds exactly one entry, the create-group action.
      var menus = new List<ContentMenuDef>
        {
          new ContentMenuDef(
            "MenuItem.CreateGroup",
            MenuImage.Add,
            delegate
              {
                var versioning = new EnumComboBoxValue<VersioningType>((VersioningType) 1)
                  {
                    Caption = ResourceStrings.Get("CreateGroupDialog.VersioningType.Caption")
                  };
                // Starts at NoArchive; only a choice of Automatic leads to the follow-up date
                // dialog after creation.
                var archive = new EnumComboBoxValue<ArchiveType>(ArchiveType.NoArchive)
                  {
                    Caption = ResourceStrings.Get("CreateGroupDialog.ArchiveType.Caption")
                  };

                var values = new InputValue[]
                  {
                    versioning,
                    archive
                  };

                string text;
                using (
                  InputDialog dlg = new InputDialog(values, InputDialogBase.InputType.SingleLineTextAndProps)
                    {
                      DialogTitle = ResourceStrings.Get("CreateGroupDialog.Title"),
                      Description = ResourceStrings.Get("CreateGroupDialog.Description"),
                      DialogHelpText = ResourceStrings.Get("CreateGroupDialog.HelpText"),
                      PropertiesLabel = ResourceStrings.Get("CreateGroupDialog.PropertiesLabel"),
                      Image = Images32.Group,
                      TextBoxMaxLength = 255,
                      OkAction = inputDialog =>
                        {
                          // Keeps the dialog open on a blank or whitespace-only name and moves
                          // focus back to the text box.
                          if (!string.IsNullOrWhiteSpace(inputDialog.TextBoxValue))
                            return true;

                          inputDialog.FocusTextBox();
                          return false;
                        }
                    })
                {
                  // Cancelling returns before any service call, so no group is created and the
                  // final FillGroups is skipped.
                  if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                  // The name is read inside the using block, before the dialog is disposed.
                  text = dlg.TextBoxValue.TrimToNull();
                }

                // This same DynamicDateSettings object is later handed to DateTimeDialog as its
                // starting settings.
                var archiveSettings = new ArchiveSettings
                  {
                    ArchiveType = archive.SelectedValue,
                    DateSettings = new DynamicDateSettings()
                  };

                var response = ServiceClient.TorviviaServiceClient.CreateNewGroup(new CreateNewGroupArg
                  {
                    Name = text,
                    Editors = _users.ToIds(),
                    ArchiveSettings = archiveSettings,
                    VersioningType = versioning.SelectedValue
                  });

                if (response.Result == CreateNewGroupResult.Successfully)
                {
                  // Reloads groups (passing true) before the main form refills its group list, and
                  // refreshes contacts before UpdateContacts, so each view reads updated data;
                  // then shows the new group in the toolbox.
                  Groups.Instance.GetGroups(true);
                  Program.MainForm.FillGroups();
                  Contacts.Refresh();
                  Program.MainForm.UpdateContacts();
                  Program.MainForm.Toolbox.Show(response.Group, null, true);

                  // The group already exists at this point with default date settings; the dialog
                  // only adjusts them through a separate update call.
                  if (response.Group != null
                      && archive.SelectedValue == ArchiveType.Automatic)
                  {
                    using (DateTimeDialog dlg = new DateTimeDialog(response.Group, archiveSettings.DateSettings,
                                                                  0, ResourceStrings.Get("ArchiveSettings.Title")))
                      if (dlg.ShowDialog() == DialogResult.OK)
                      {
                        UpdateGroupArchiveResponse response2 =
                          ServiceClient.TorviviaServiceClient.UpdateGroupArchive(new UpdateGroupArchiveArg
                            {
                              GroupId = response.Group.Id,
                              ArchiveSettings = new ArchiveSettings
                                {
                                  ArchiveType = archiveSettings.ArchiveType,
                                  DateSettings = dlg.DateSettings
                                }
                            });

                        // A failed archive update only shows an error; the created group is kept.
                        if (response2.Result != UpdateGroupArchiveResult.Successfully)
                          TorviviaMessageBox.ShowError(response2.Result.ToString(), true);
                      }
                  }
                }
                else
                {
                  // On failure the result is logged with this collection's Name and shown through
                  // the resource key "Error." plus the result name.
                  new LogMessage(string.Format("Error: creating group resulted '{0}' in '{1}'.", response.Result, Name));
                  TorviviaMessageBox.ShowError("Error." + response.Result, true);
                }


                // Runs after both the success and failure branches, so on success FillGroups is
                // called a second time.
                Program.MainForm.FillGroups();
              }, null, true)
        };

      return menus;
    }


    /// <summary>
    /// Reference equality, consistent with the per-instance Id.
    /// </summary>
    bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
    {
      return ReferenceEquals(this, other);
    }

    public ToolBoxItemType ToolBoxItemType
    {
      get { return ToolBoxItemType.ContactCollection; }
    }
  }
}
