/*
 * Fills the properties list for one selected item, which may be a content, group, user, stamp or
 * magnet. ShowProperties clears the list and, when a past version is selected, swaps in that
 * version. It then works out the caller's rights in the owning group and folds every reason for
 * read-only display into one cannotEdit flag. Each row is built through CreateProp with a
 * PropertyTag, or with null, which decides whether and how the row can be edited. Extracted file
 * properties are held back and added after the edit-info rows, and the parameterless
 * ShowProperties call at the end displays the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using Vintasoft.Imaging;
using TabAlignment = System.Windows.Forms.TabAlignment;

using LanbeVo;
using GarleVia;
using NorvaRel;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;


namespace Torvivia.WindowsClient
{
    public sealed partial class ToolboxControl : UserControl
    {
        /// <summary>
        /// Builds every property row for the given item and then displays them. It reads
        /// _selectedVersion, the lvProps image list, the Groups and Contacts singletons and several
        /// caches, so those must be current before it is called.
        /// </summary>
        private void ShowProperties(ITorviviaContent torviviaContent)
        {
            // Both the property rows and the e-mail list are emptied first, so a call that returns
            // early still leaves no stale rows from the previously selected item.
            ClearProperties();
            userEmailListView.Items.Clear();

            #region Version

            // A positive _selectedVersion means a past version is being viewed. That version
            // replaces the argument here, and the same field later forces cannotEdit to true.
            if (_selectedVersion > 0)
            {
                torviviaContent = ToContentVersion(torviviaContent, _selectedVersion) as ITorviviaContent;
                if (torviviaContent == null)
                {
                    // When the version cannot be produced, the method returns without the final
                    // ShowProperties call, so the list stays cleared.
                    return;
                }
            }

            #endregion

            var content = torviviaContent as TorviviaContent;
            var stamp = torviviaContent as TorviviaStamp;

            // A group is its own owning group, so its Id is used; every other item reports the
            // group it belongs to through GroupId.
            var groupId = torviviaContent is TorviviaGroup
                               ? torviviaContent.Id
                               : torviviaContent.GroupId;

            // The rights are chained, so designer implies editor and admin implies designer. If
            // the group is not known to Groups.Instance, all three flags are false, whatever the
            // item is.
            var isEditor = Groups.Instance.Exists(groupId) && Groups.Instance.IsEditor(groupId);
            var isDesigner = isEditor && Groups.Instance.IsDesigner(groupId);
            var isAdmin = isDesigner && Groups.Instance.IsAdmin(groupId);

            var group = torviviaContent as TorviviaGroup;
            var user = torviviaContent as TorviviaUser;

            // Because && binds tighter than ||, each line is a separate reason for read-only
            // display. For example, viewing another user's profile, a checked-out content, or a
            // stamp without designer rights each sets cannotEdit. An empty groupId skips only the
            // group-editor test.
            var cannotEdit = _selectedVersion > 0 ||
                             torviviaContent.State != ContentState.Ready ||
                             torviviaContent.VisibilityStatus == VisibilityStatus.Trashed ||
                             groupId.IsNotEmpty() && !isEditor ||
                             user != null && user.Id != LogonDialog.AuthenticatedUserId ||
                             content != null && content.CheckedOutById.IsNotEmpty() ||
                             (!isDesigner && (stamp != null || torviviaContent is TorviviaMagnet)) ||
                             !isAdmin && group != null;

            // Rows for extracted properties are kept in this list and added later through AddProp,
            // after the edit-info rows, instead of being added where they are built.
            var groupedListViewItems = new List<GroupedListViewItem>();

            // The raw Id row exists only in developer mode, and its tag passes true where other
            // rows pass cannotEdit, so it is marked the way a non-editable row is.
            if (TorviviaClientSettings.DevMode)
            {
                CreateProp("Id", torviviaContent.Id.ToString(),
                           DefaultImageKey, PropertyGroupInfo.Common, new PropertyTag(torviviaContent.Id, true), true);
            }

            // The document number is shown only when it is positive, and it is formatted with the
            // invariant culture rather than the user's culture.
            if (content != null && content.DocumentNo > 0)
            {
                CreateProp(ResourceStrings.Get("Properties.DocumentNo"), content.DocumentNo.ToString(CultureInfo.InvariantCulture),
                           DefaultImageKey, PropertyGroupInfo.Common, null, true);
            }

            // The Name row's tag carries whether the item is a content, together with the current
            // name, so the editor behind NameProperty can tell the two kinds of item apart.
            CreateProp(ResourceStrings.Get("Properties.Name"), torviviaContent.Name,
                       DefaultImageKey, PropertyDefinitionInfo.Name.PropGroup,
                       new PropertyTag(new NameProperty(torviviaContent.Name, torviviaContent.IsContent), cannotEdit), true);

            // Read with precedence as (user and editable) or group or magnet or stamp. A user
            // therefore sees the icon row only on an editable profile, while groups, magnets and
            // stamps always get it.
            if (user != null && !cannotEdit || group != null || torviviaContent is TorviviaMagnet || stamp != null)
            {
                // Icon
                var icon = Cache.Icons.Get(torviviaContent.GetContentId()) ?? Cache.Icons.Empty;
                // An icon without a name shows the NoImage text. The tag is null when the item
                // cannot be edited, so the row gives no way to pick another icon.
                CreateProp(ResourceStrings.Get("Properties.Image"), icon.Name ?? ResourceStrings.Get("Properties.NoImage"),
                           DefaultImageKey, PropertyGroupInfo.Common, cannotEdit ? null : new PropertyTag(new IconProperty(icon), false), true);
            }

            // Custom Properties
            foreach (var p in PropertiesCache.GetProperties(torviviaContent))
            {
                // Every custom property branch below ORs the property's own IsReadOnly with
                // cannotEdit, so a single read-only definition stays locked even for an editor. A
                // property of any type not matched by these branches gets no row.
                var sl = p as ISingleLineTextProperty;
                if (sl != null)
                {
                    // Extracted values go to the File group and are deferred through
                    // groupedListViewItems. Other values use the overload that places them by
                    // groupId and the property's own PropGroupId.
                    if (p.FromExtraction)
                    {
                        groupedListViewItems.Add(CreateProp(p.PropDefCaption, sl.EditableValue,
                                                            p.Image12Key, PropertyGroupInfo.File,
                                                            new PropertyTag(p, cannotEdit || p.IsReadOnly), false));
                    }
                    else
                    {
                        // This overload takes the owning group and the property's group id instead
                        // of a PropertyGroupInfo, and its return value is not kept.
                        CreateProp(p.PropDefCaption, sl.EditableValue,
                                   p.Image12Key, groupId,
                                   p.PropGroupId, new PropertyTag(p, cannotEdit || p.IsReadOnly));
                    }
                }
                else if (p is DateTimeProperty)
                {
                    // Date properties use DisplayValue for the row text, while single-line text
                    // properties use EditableValue.
                    var dt = (DateTimeProperty)p;
                    if (p.FromExtraction)
                    {
                        groupedListViewItems.Add(CreateProp(p.PropDefCaption, dt.DisplayValue,
                                                            p.Image12Key, PropertyGroupInfo.File,
                                                            new PropertyTag(p, cannotEdit || p.IsReadOnly), false));
                    }
                    else
                    {
                        CreateProp(p.PropDefCaption, dt.DisplayValue,
                                   p.Image12Key, groupId,
                                   p.PropGroupId, new PropertyTag(p, cannotEdit || p.IsReadOnly));
                    }
                }
                else if (p is LongProperty)
                {
                    // Long values are shown through FormatedValue; the deferred and direct paths
                    // follow the same split as the other types.
                    var @int = (LongProperty)p;
                    if (p.FromExtraction)
                    {
                        groupedListViewItems.Add(CreateProp(p.PropDefCaption, @int.FormatedValue,
                                                            p.Image12Key, PropertyGroupInfo.File,
                                                            new PropertyTag(p, cannotEdit || p.IsReadOnly), false));
                    }
                    else
                    {
                        CreateProp(p.PropDefCaption, @int.FormatedValue,
                                   p.Image12Key, groupId,
                                   p.PropGroupId, new PropertyTag(p, cannotEdit || p.IsReadOnly));
                    }
                }
                else if (p is SelectionProperty)
                {
                    var selection = (SelectionProperty)p;
                    // Selection properties are built by their own helper, which receives groupId
                    // and cannotEdit but is not split by FromExtraction here.
                    CreateSelectionListViewItem(selection, groupId, cannotEdit);
                }
            }

            // Versioning and archive rows apply only to groups and to real contents; users, stamps
            // and magnets skip this block.
            if (group != null || torviviaContent.IsContent)
            {
                // Versioning
                TorviviaProperty versioningType = null;
                if (group != null)
                {
                    // For a group, the row editors depend on group.IsAdmin and the group's state,
                    // not on the isAdmin flag computed above. A group that is not Ready, or whose
                    // caller is not its admin, shows these rows read-only.
                    var inactive = group.State != ContentState.Ready || !group.IsAdmin;
                    // The display text comes from a resource key built from the enum value's name,
                    // for example the "ArchiveType." prefix followed by the current archive type.
                    CreateProp(ResourceStrings.Get("Properties.ArchiveType"), ResourceStrings.Get("ArchiveType." + group.ArchiveSettings.ArchiveType),
                               DefaultImageKey, PropertyGroupInfo.Archive, inactive ? null : new PropertyTag(new EnumComboBoxProperty<ArchiveType>(group.ArchiveSettings.ArchiveType)
                                                                                                             {
                                                                                                                 InputDialogTitle = ResourceStrings.Get("EditGroupArchiveType.Title"),
                                                                                                                 InputDialogDescription = ResourceStrings.Get("EditGroupArchiveType.Description"),
                                                                                                                 InputDialogHelpText = ResourceStrings.Get("EditGroupArchiveType.HelpText")
                                                                                                             }, false), true);
                    CreateProp(ResourceStrings.Get("Properties.ArchiveSettings"), group.ArchiveSettings.DateSettings.ToString(),
                               DefaultImageKey, PropertyGroupInfo.Archive, inactive ? null : new PropertyTag(group.ArchiveSettings.DateSettings, false), true);
                    CreateProp(ResourceStrings.Get("Properties.EmailImportBehaviour"), ResourceStrings.Get("EmailImportBehaviour." + group.EmailImportBehaviour),
                               DefaultImageKey, PropertyGroupInfo.EmailImport, inactive ? null : new PropertyTag(new EnumComboBoxProperty<EmailImportBehaviour>(group.EmailImportBehaviour)
                                                                                                                 {
                                                                                                                     InputDialogTitle = ResourceStrings.Get("EditGroupImportEmailBehaviour.Title"),
                                                                                                                     InputDialogDescription = ResourceStrings.Get("EditGroupImportEmailBehaviour.Description"),
                                                                                                                     InputDialogHelpText = ResourceStrings.Get("EditGroupImportEmailBehaviour.HelpText")
                                                                                                                 }, false), true);
                    // The import type and the attachment lists are offered only when the signed-in
                    // contact has e-mail settings whose type is not None.
                    if (Contacts.Me.EmailSettings != null && Contacts.Me.EmailSettings.EmailSettingsType != EmailSettingsType.None)
                    {
                        CreateProp(ResourceStrings.Get("Properties.EmailImportType"), ResourceStrings.Get("EmailImportType." + group.EmailImportType),
                                   DefaultImageKey, PropertyGroupInfo.EmailImport, inactive ? null : new PropertyTag(new EnumComboBoxProperty<EmailImportType>(group.EmailImportType)
                                                                                                                     {
                                                                                                                         InputDialogTitle = ResourceStrings.Get("EditGroupImportEmail.Title"),
                                                                                                                         InputDialogDescription = ResourceStrings.Get("EditGroupImportEmail.Description"),
                                                                                                                         InputDialogHelpText = ResourceStrings.Get("EditGroupImportEmail.HelpText")
                                                                                                                     }, false), true);
                        // The shown text is the program-wide list joined by spaces, then a space,
                        // then the group's own list. For example, a global ".pdf" and ".doc" with
                        // a group ".txt" shows ".pdf .doc .txt". The editor receives only the
                        // group's part, and only when the group is active and imports e-mail.
                        CreateProp(ResourceStrings.Get("Properties.EmailAttachmentWhiteList"), (Program.EMailAttachmentWhiteList.IsNullOrEmpty() ? string.Empty : string.Join(" ", Program.EMailAttachmentWhiteList) + " ") + group.EmailAttachmentWhiteList,
                                   DefaultImageKey, PropertyGroupInfo.EmailImport, !inactive && group.EmailImportType != EmailImportType.None ? new PropertyTag(new EmailAttachmentWhiteListProperty(group.EmailAttachmentWhiteList), false) : null, true);
                        CreateProp(ResourceStrings.Get("Properties.EmailAttachmentBlackList"), (Program.EMailAttachmentBlackList.IsNullOrEmpty() ? string.Empty : string.Join(" ", Program.EMailAttachmentBlackList) + " ") + group.EmailAttachmentBlackList,
                                   DefaultImageKey, PropertyGroupInfo.EmailImport, !inactive && group.EmailImportType != EmailImportType.None ? new PropertyTag(new EmailAttachmentBlackListProperty(group.EmailAttachmentBlackList), false) : null, true);
                    }
                    
                    // When the group is inactive, versioningType stays null and the Versioning row
                    // below gets a tag that wraps null.
                    if (!inactive)
                    {
                        versioningType = new EnumComboBoxProperty<VersioningType>(group.Versioning)
                                         {
                                             InputDialogTitle = ResourceStrings.Get("EditGroupVersioning.Title"),
                                             InputDialogDescription = ResourceStrings.Get("EditGroupVersioning.Description"),
                                             InputDialogHelpText = ResourceStrings.Get("EditGroupVersioning.HelpText")
                                         };
                    }

                    TorviviaProperty allowServersideImport = null, importBehaviour = null, allowDupContent = null;
                    // These three editors exist only for group admins. Because inactive is true
                    // whenever the caller is not an admin, the rows that follow never wrap a null
                    // editor: they get either a real editor or no tag.
                    if (group.IsAdmin)
                    {
                        allowServersideImport
                            = new EnumComboBoxProperty<ServerSideImport>(group.AllowServersideImport)
                              {
                                  InputDialogTitle = ResourceStrings.Get("EditAllowServersideImport.Title"),
                                  InputDialogDescription = ResourceStrings.Get("EditAllowServersideImport.Description"),
                                  InputDialogHelpText = ResourceStrings.Get("EditAllowServersideImport.HelpText")
                              };
                        
                        importBehaviour
                            = new EnumComboBoxProperty<ExistingFilenameImportBehaviour>(group.ImportBehaviour)
                              {
                                  InputDialogTitle = ResourceStrings.Get("EditImportBehaviour.Title"),
                                  InputDialogDescription = ResourceStrings.Get("EditImportBehaviour.Description"),
                                  InputDialogHelpText = ResourceStrings.Get("EditImportBehaviour.HelpText")
                              };

                        allowDupContent
                            = new EnumComboBoxProperty<AllowDuplicatedContentType>(group.AllowDuplicatedContent)
                              {
                                  InputDialogTitle = ResourceStrings.Get("EditAllowDuplicatedContent.Title"),
                                  InputDialogDescription = ResourceStrings.Get("EditAllowDuplicatedContent.Description"),
                                  InputDialogHelpText = ResourceStrings.Get("EditAllowDuplicatedContent.HelpText")
                              };
                    }

                    CreateProp(ResourceStrings.Get("Properties.AllowServersideImport"), ResourceStrings.Get("ServerSideImport." + group.AllowServersideImport),
                               DefaultImageKey, PropertyGroupInfo.Import, inactive ? null : new PropertyTag(allowServersideImport, false), true);
                    CreateProp(ResourceStrings.Get("Properties.ImportBehaviour"), ResourceStrings.Get("ExistingFilenameImportBehaviour." + group.ImportBehaviour),
                               DefaultImageKey, PropertyGroupInfo.Import, inactive ? null : new PropertyTag(importBehaviour, false), true);
                    CreateProp(ResourceStrings.Get("Properties.AllowDuplicatedContent"), ResourceStrings.Get("AllowDuplicatedContentType." + group.AllowDuplicatedContent),
                               DefaultImageKey, PropertyGroupInfo.Import, inactive ? null : new PropertyTag(allowDupContent, false), true);
                }
                else if (!cannotEdit && torviviaContent.Versioning != VersioningType.None)
                {
                    // Only types whose enum value is at least the current one are offered.
                    // Versioning can therefore be raised but never lowered, and a content whose
                    // versioning is None gets no editor here.
                    var allVersioningTypes = (VersioningType[])Enum.GetValues(typeof(VersioningType));
                    versioningType = new EnumComboBoxProperty<VersioningType>(Array.FindAll(allVersioningTypes, vt => vt >= torviviaContent.Versioning), torviviaContent.Versioning)
                                     {
                                         InputDialogTitle = ResourceStrings.Get("EditContentVersioning.Title"),
                                         InputDialogDescription = ResourceStrings.Get("EditContentVersioning.Description"),
                                         InputDialogHelpText = ResourceStrings.Get("EditContentVersioning.HelpText")
                                     };
                }

                // This row is built for every group and content. Its tag may wrap a null editor
                // when neither branch above created one.
                CreateProp(ResourceStrings.Get("Properties.VersioningType"), ResourceStrings.Get("VersioningType." + torviviaContent.Versioning),
                           DefaultImageKey, PropertyGroupInfo.Version, new PropertyTag(versioningType, false), true);

                if (content != null)
                {
                    // ArchiveEndDate is stored as ticks and converted to a DateTime for display.
                    if (content.ArchiveEndDate.HasValue)
                    {
                        // The end date is editable only for editors of an editable content. A
                        // value equal to DateTime.MaxValue in ticks always stays read-only.
                        CreateProp(ResourceStrings.Get("Properties.ArchiveEndDate"), new DateTime(content.ArchiveEndDate.Value).ToShortDateString(),
                                   DefaultImageKey, PropertyGroupInfo.Archive,
                                   isEditor && !cannotEdit && content.ArchiveEndDate.Value < DateTime.MaxValue.Ticks ? new PropertyTag(new DynamicDateSettings { FieldRefId = PropertyDefinitionInfo.ArchiveEndDate.Id }, false) : null, true);
                    }
                }
            }

            // The edit-info rows are always added, with no tag. Unknown creator or editor ids fall
            // back to the "Name.System" resource name.
            CreateProp(ResourceStrings.Get("Properties.CreatedAt"), torviviaContent.CreateDate.ToString(ResourceStrings.Get("Properties.DateTime")),
                       DefaultImageKey, PropertyGroupInfo.EditInfo, null, true);
            CreateProp(ResourceStrings.Get("Properties.Creator"), Cache.Names.GetUsername(torviviaContent.CreatorId, null, "Name.System"),
                       DefaultImageKey, PropertyGroupInfo.EditInfo, null, true);
            CreateProp(ResourceStrings.Get("Properties.EditedAt"), torviviaContent.ChangeDate.ToString(ResourceStrings.Get("Properties.DateTime")),
                       DefaultImageKey, PropertyGroupInfo.EditInfo, null, true);
            CreateProp(ResourceStrings.Get("Properties.Editor"), Cache.Names.GetUsername(torviviaContent.EditorId, null, "Name.System"),
                       DefaultImageKey, PropertyGroupInfo.EditInfo, null, true);

            // The deferred extracted rows are added here, so they come after the edit-info rows
            // and before the import-file rows, which use the same File group.
            foreach (var item in groupedListViewItems)
            {
                AddProp(item);
            }

            // File details exist only for items imported from a path. Without a path, none of
            // these six rows appears.
            if (torviviaContent.FileImportPath != null)
            {

                CreateProp(ResourceStrings.Get("Properties.ImportDirectory"), Path.GetDirectoryName(torviviaContent.FileImportPath),
                           DefaultImageKey, PropertyGroupInfo.File, null, true);

                CreateProp(ResourceStrings.Get("Properties.OriginalFilename"), Path.GetFileName(torviviaContent.FileImportPath),
                           DefaultImageKey, PropertyGroupInfo.File, null, true);

                CreateProp(ResourceStrings.Get("Properties.FileCreatedAt"), torviviaContent.FileCreateDate.ToString(ResourceStrings.Get("Properties.DateTime")),
                           DefaultImageKey, PropertyGroupInfo.File, null, true);

                CreateProp(ResourceStrings.Get("Properties.FileEditedAt"), torviviaContent.FileChangeDate.ToString(ResourceStrings.Get("Properties.DateTime")),
                           DefaultImageKey, PropertyGroupInfo.File, null, true);

                // CompressedTo is treated as a ratio of the original size. For example, 0.35 gives
                // 100 − 35 = "65%", and a ratio above 1 such as 1.2 gives −20, which is clamped to
                // "0%".
                CreateProp(ResourceStrings.Get("Properties.FileCompression"), Math.Max(100 - Math.Round(torviviaContent.CompressedTo * 100), 0) + "%",
                           DefaultImageKey, PropertyGroupInfo.File, null, true);

                CreateProp(ResourceStrings.Get("Properties.FileSize"), NorvaRel.BaseExtensions.ToMBString(torviviaContent.FileLength),
                           DefaultImageKey, PropertyGroupInfo.File, null, true);
            }

            // Stamp history is listed newest first, because it is ordered by the tick value of
            // StampDate descending.
            if (torviviaContent.StampedInfos.HasValues())
            {
                foreach (var stampedInfo in torviviaContent.StampedInfos.OrderByDescending(s => s.StampDate))
                {
                    // A stamp's own 12-pixel icon is added to the list view's image list so that
                    // its key resolves for the row. When no icon is found, the RubberStamp image's
                    // key is used instead.
                    var image = Cache.Icons.Get12(stampedInfo.StampId.ToStampId());
                    if (image != null)
                    {
                        lvProps.SmallImageList.Add(image);
                    }
                    else
                    {
                        image = Images12.RubberStamp;
                    }
                    // The row value reads "user, date", with the date in the "g" format of the
                    // current culture, which is short date plus short time.
                    CreateProp(Cache.Names.GetStampName(stampedInfo.StampId, null, "Name.System"), string.Format("{0}, {1}", Cache.Names.GetUsername(stampedInfo.UserId, null, "Name.System"), new DateTime(stampedInfo.StampDate).ToString("g")),
                               image.Key, PropertyGroupInfo.StampedInfo, null, true);
                }
            }

            if (torviviaContent.IsContent)
            {
                // Template and placeholder rows appear only for contents whose owning group the
                // caller administers.
                if (isAdmin)
                {
                    var templateType
                        = new EnumComboBoxProperty<TemplateType>(torviviaContent.TemplateType)
                          {
                              InputDialogDescription = ResourceStrings.Get("EditContentTemplateType.Description"),
                              InputDialogHelpText = ResourceStrings.Get("EditContentTemplateType.HelpText"),
                              InputDialogTitle = ResourceStrings.Get("EditContentTemplateType.Title")
                          };
                    CreateProp(ResourceStrings.Get("Properties.TemplateType"), ResourceStrings.Get("TemplateType." + torviviaContent.TemplateType),
                               DefaultImageKey, PropertyGroupInfo.TemplateInfo, new PropertyTag(templateType, cannotEdit), true);

                    var placeholderBehavior
                        = new EnumComboBoxProperty<PlaceholderBehavior>(torviviaContent.PlaceholderBehavior)
                          {
                              InputDialogDescription = ResourceStrings.Get("EditContentPlaceholderBehavior.Description"),
                              InputDialogHelpText = ResourceStrings.Get("EditContentPlaceholderBehavior.HelpText"),
                              InputDialogTitle = ResourceStrings.Get("EditContentPlaceholderBehavior.Title")
                          };
                    // The placeholder editor is locked when the file type has no placeholder
                    // behavior, even for an admin of an editable content.
                    CreateProp(ResourceStrings.Get("Properties.PlaceholderBehavior"), ResourceStrings.Get("PlaceholderBehavior." + torviviaContent.PlaceholderBehavior),
                               DefaultImageKey, PropertyGroupInfo.Version, new PropertyTag(placeholderBehavior, !torviviaContent.FileTypeHasPlaceholderBehavior || cannotEdit), true);
                }
            }

            // User
            if (user != null)
            {
                // The user name is shown for any user, but capacity, hotkey and e-mail settings
                // only for the caller's own editable profile.
                CreateProp(ResourceStrings.Get("Properties.Username"), user.UserName,
                           DefaultImageKey, PropertyGroupInfo.Common, null, true);

                if (!cannotEdit)
                {
                    CreateProp(ResourceStrings.Get("Properties.FreeCapacity"), user.LeftContingent.ToMBString(),
                               DefaultImageKey, PropertyGroupInfo.Common, null, true);

                    CreateProp(ResourceStrings.Get("Properties.SearchHotKey"), UserSettings.SearchHotKeyValue,
                               DefaultImageKey, PropertyGroupInfo.Common, new PropertyTag(EditableProperty.SearchHotKey, false), true);

                    if (user.EmailSettings != null && Contacts.Me.EmailSettings != null)
                    {
                        // This writes the signed-in contact's e-mail settings type into the
                        // displayed user's settings object before UpdateEmailSettings runs, so the
                        // user object itself is changed.
                        user.EmailSettings.EmailSettingsType = Contacts.Me.EmailSettings.EmailSettingsType;
                        UpdateEmailSettings(user);
                    }
                }

                var languages = ResourceStrings.Languages;
                // The native names are built in the same order as the language codes, so that
                // index i of each array refers to the same culture.
                var nativeLanguages = new string[languages.Length];
                for (var i = 0; i < languages.Length; i++)
                {
                    nativeLanguages[i] = CultureInfo.GetCultureInfo(languages[i]).NativeName;
                }
                // Array.Sort with two arrays sorts the native names and reorders the codes in
                // lockstep, so the display values stay paired with their codes after sorting.
                Array.Sort(nativeLanguages, languages);
                // The user's exact code is searched for first. If it is missing, the native name
                // of its neutral culture is matched instead, so "de-AT" is compared as the native
                // name of "de". If both fail, the first entry is selected.
                var selectedLanguage = Array.IndexOf(languages, user.Language);
                selectedLanguage = selectedLanguage < 0
                                       ? Array.IndexOf(nativeLanguages, new CultureInfo(user.Language.Split(new[] { "-" }, StringSplitOptions.None)[0]).NativeName)
                                       : selectedLanguage;
                selectedLanguage = selectedLanguage < 0 ? 0 : selectedLanguage;
                // The combo box shows native names but stores the codes, and it hands the chosen
                // value to LanguageChanged through SetValue.
                var language = new ComboBoxProperty
                               {
                                   InputDialogTitle = ResourceStrings.Get("DialogLanguageSelection.Title"),
                                   InputDialogDescription = ResourceStrings.Get("DialogLanguageSelection.Description"),
                                   InputDialogHelpText = ResourceStrings.Get("DialogLanguageSelection.HelpText"),
                                   InputDialogImage = Images32.Properties,
                                   DisplayValues = nativeLanguages,
                                   Values = languages,
                                   Selected = selectedLanguage,
                                   SetValue = LanguageChanged
                               };
                // The row text is the native name of the user's stored code, not the entry
                // selected in the combo box, so it can differ when only the neutral culture
                // matched.
                CreateProp(ResourceStrings.Get("Properties.Language"), CultureInfo.GetCultureInfo(user.Language).NativeName,
                           DefaultImageKey, PropertyGroupInfo.Common, cannotEdit ? null : new PropertyTag(language, false), true);
            }

            // Stamp
            if (stamp != null)
            {
                // Stamps always get a password editor, but PropertyTag receives cannotEdit, so
                // stamps the caller cannot design stay read-only.
                var passwordRequired
                    = new EnumComboBoxProperty<PasswordRequired>(stamp.PasswordRequired)
                      {
                          InputDialogTitle = ResourceStrings.Get("EditStampPasswordRequired.Title"),
                          InputDialogDescription = ResourceStrings.Get("EditStampPasswordRequired.Description"),
                          InputDialogHelpText = ResourceStrings.Get("EditStampPasswordRequired.HelpText")
                      };
                CreateProp(ResourceStrings.Get("Properties.PasswordRequired"), ResourceStrings.Get("PasswordRequired." + stamp.PasswordRequired),
                           DefaultImageKey, PropertyGroupInfo.Common, new PropertyTag(passwordRequired, cannotEdit), true);
            }

            // The parameterless overload displays the rows built above; the early return for a
            // missing version is the only path that skips it.
            ShowProperties();
        }
    }
}
