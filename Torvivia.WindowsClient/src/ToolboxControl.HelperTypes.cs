/*
 * Supplies the small nested types that ToolboxControl works with. Some are immutable holders: diff
 * rows, text pairs, id pairs, and a menu item paired with a callback. Some are display wrappers
 * whose ToString gives the text a list or combo box shows. The rest are handler and update objects
 * that each wrap one service call. Every update object shares a PropertyEditScope, which holds the
 * owning control and the property being edited, and builds its request from the owner's current
 * content. Their parameterless constructors leave every field null, so callers must set the fields
 * before the methods run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using static ZALVITRO.Utilities.DiffTool;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    #pragma warning disable IDE1006

    /// <summary>
    /// Provides a toolbox for groups, contents and messages.
    /// </summary>
    public sealed partial class ToolboxControl : UserControl
    {
        /// <summary>
        /// Returns the object itself.
        /// </summary>
        /// <param name="v">A value.</param>
        private static object AsObject(string v) {
            // The result is v itself, only typed as object, so a null argument gives null.
            return v;
        }

        private static readonly Color[] HighlightColors = new [] { Color.Orange, Color.Blue, Color.DarkGreen };

        /// <summary>
        /// Pairs a row caption with its diff words. The list is stored by reference, so later
        /// changes to it show through this value.
        /// </summary>
        private struct RowDiff {
            public readonly string RowCaption;
            public readonly List<Word> Words;

            public RowDiff(string caption, List<Word> words) {
                RowCaption = caption;
                Words = words;
            }
        }

        /// <summary>
        /// Keeps two texts side by side, read-only once constructed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class Fulltexts {
            public readonly string Text1,
                                   Text2;

            public Fulltexts(string text1, string text2) {
                Text1 = text1;
                Text2 = text2;
            }
        }

        /// <summary>
        /// Pairs a group id with a content id in one immutable reference object.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class GroupContentId {
            public readonly Guid GroupId,
                                 ContentId;

            public GroupContentId(Guid groupId, Guid contentId) {
                GroupId = groupId;
                ContentId = contentId;
            }
        }

        /// <summary>
        /// Binds a menu entry to a callback that takes a Guid, so the entry and its reaction travel
        /// together.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Justified.")]
        private struct IconChangingMenuItem {
            public readonly ToolStripItem MenuItem;
            public readonly Action<Guid> OnIconChanged;

            public IconChangingMenuItem(ToolStripItem menuItem, Action<Guid> onIconChanged) {
                MenuItem = menuItem;
                OnIconChanged = onIconChanged;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class PropertyTag {
            internal readonly object Tag;
            internal readonly bool ReadOnly;

            /// <summary>
            /// A null tag forces ReadOnly to true whatever readOnly says. For example, new
            /// PropertyTag(null, false).ReadOnly is true, while new PropertyTag(x) with a non-null
            /// x is editable.
            /// </summary>
            internal PropertyTag(object tag, bool readOnly = false) {
                Tag = tag;
                ReadOnly = tag == null || readOnly;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class EditableProperty {
            /// <summary>
            /// The private constructor means instances exist only as the static fields below. They
            /// therefore act as identity tokens that are compared by reference.
            /// </summary>
            private EditableProperty() { }

            public static readonly EditableProperty
                SearchHotKey = new EditableProperty();
        }

        /// <summary>
        /// A matched substring and its start index. Value must be non-null, because Length reads
        /// it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        [SuppressMessage("Microsoft.Design", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Justified.")]
        private struct SearchMatch : IComparable<SearchMatch> {
            public readonly string Value;

            public readonly int Index;

            public int Length {
                get { return Value.Length;  }
            }

            internal SearchMatch(string value, int index) {
                Value = value;
                Index = index;
            }

            /// <summary>
            /// Orders by Index first and then by Length. For example, (index 3, length 5) against
            /// (index 3, length 2) gives 5 - 2 = 3, so the shorter match sorts first, and index 2
            /// sorts before index 3 whatever the lengths.
            /// </summary>
            public int CompareTo(SearchMatch other) {
                var result = Index - other.Index;

                return result == 0 ? Length - other.Length : result;
            }
        }

        /// <summary>
        /// A captioned boolean choice. ToString returns Caption, so list controls display the
        /// caption.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class BlackWhiteListBehaviour {
            internal string Caption;

            internal string ToolTip;

            internal bool Value;

            public override string ToString() {
                return Caption;
            }

            /// <summary>
            /// Write-only shortcut that assigns the same text to both Caption and ToolTip.
            /// </summary>
            internal string CaptionAndToolTip { set { Caption = ToolTip = value;  }}
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class InputSupportTypeComboBox {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Justified.")]
            public override string ToString() {
                // The resource key is "InputSupportType." followed by the enum value's name, so
                // each enum member needs a matching resource entry.
                return ResourceStrings.Get("InputSupportType." + Value);
            }

            internal readonly InputSupportType Value;

            internal InputSupportTypeComboBox(InputSupportType inputSupportType) {
                Value = inputSupportType;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class GroupedListViewItem : ListViewItem {
            /// <summary>
            /// Carries the property group info along with the list item, so handlers can read it
            /// back from the item.
            /// </summary>
            public PropertyGroupInfo PropGroupInfo;
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class GroupEmailsHandler {
            /// <summary>
            /// Both fields must be assigned before SaveGroupEmails runs as an event handler.
            /// </summary>
            public IToolboxItem content;
            public ToolboxControl owner;

            public GroupEmailsHandler() {
                
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Justified.")]
            public void SaveGroupEmails(object s, EventArgs e) {
                // Reads the e-mails currently entered in the owner's group e-mail editor.
                var result = owner.groupEmailGroup.GetGroupEmail();
                // Sends a dictionary with a single entry, keyed by the edited group's id and
                // compared with GuidComparer.
                var response = ServiceClient.TorviviaServiceClient.UpdateGroupEmails(
                    new UpdateGroupEmailsArg {
                        GroupEmails = new Dictionary<Guid, GroupEmail[]>(GuidComparer.Instance) {
                                          {
                                              result.GroupId,
                                              result.GroupEmails
                                          }
                                      }
                    }
                    );
                // Only on success is the cache entry for content.Id dropped and the editor
                // reloaded with the saved entries. On any other result nothing changes, and the
                // editor keeps the user's input.
                if (response.Result == UpdateGroupEmailsResult.Successfully) {
                    Cache.GroupEmails.Remove(content.Id);
                    owner.groupEmailGroup.SetEntries(result.GroupEmails);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class ClickFinderFieldsHandler {
            public GroupEmailsHandler groupEmails;
            public ClickFinder clickFinder;

            public ClickFinderFieldsHandler() {
                
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Justified.")]
            public void ApplyClickFinderFields(object s, EventArgs e) {
                // Commits a tick still in edit: Mono raises no CurrentCellDirtyStateChanged, whose
                // handler commits it at once.
                groupEmails.owner.ClickFinderFieldsDataGrid.EndEdit();
                // Each pending entry maps a property definition id to true, meaning add the field,
                // or false, meaning remove it.
                foreach (var item in groupEmails.owner._updateClickFinderFields) {
                   // The lambda below captures these locals rather than the loop item, so each
                   // queued call keeps its own id and flag.
                   var propDefIdClosure = item.Key;
                   var useClosure = item.Value;

                   // Queues one message expectation per field. It carries the group and field id,
                   // the service call to run, and the result that counts as success.
                   Program.MainForm.AddMessagePredicate(
                       type: item.Value ? ItemMessageType.ClickFinderFieldAdded : ItemMessageType.ClickFinderFieldDeleted,
                       groupId: clickFinder.GroupId,
                       targetId: item.Key,
                       func: () => ServiceClient.TorviviaServiceClient.SetClickFinderField(
                                              new SetClickFinderFieldArg {
                                                  GroupId = clickFinder.GroupId,
                                                  PropDefId = propDefIdClosure,
                                                  UseFieldForClickFinders = useClosure
                                              }
                                              ),
                       result: SetClickFinderFieldResult.Successfully
                       );
                }

                // After all field changes, queues a tree-rebuild message for the same group.
                Program.MainForm.AddMessagePredicate(
                    ItemMessageType.ClickFinderTreeRebuilded,
                    clickFinder.GroupId
                    );

                // Shows a new ClickFinder for the group in the toolbox in place of the old
                // instance.
                Program.MainForm.Toolbox.Show(
                    new ClickFinder(clickFinder.GroupId),
                    null
                    );

                // Pending changes are cleared only after all of them are queued, so the next apply
                // starts empty.
                groupEmails.owner._updateClickFinderFields.Clear();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class PropertyEditScope {
            /// <summary>
            /// Shared state for the update objects below. dateTimeProperty feeds
            /// DateTimePropertyUpdate, selectionProperty feeds the selection updates, and owner
            /// supplies the content id.
            /// </summary>
            public DateTimeProperty dateTimeProperty;
            public SelectionProperty selectionProperty;
            public ToolboxControl owner;

            public PropertyEditScope() {
                
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class DateTimePropertyUpdate {
            public PropertyEditScope scope;
            public DateTimeDialog dlg;

            public DateTimePropertyUpdate() {
                
            }

            /// <summary>
            /// Builds the request from the owner's content id, the dialog's calculated date, and
            /// the edited property's position and definition id.
            /// </summary>
            public UpdateDateTimePropertyResponse UpdateDateTimeProperty() {
                return ServiceClient.TorviviaServiceClient.UpdateDateTimeProperty(
                    new UpdateDateTimePropertyArg {
                        ContentId = scope.owner.Content.Id,
                        NewValue = dlg.CalculatedDate,
                        Position = scope.dateTimeProperty.Position,
                        PropDefId = scope.dateTimeProperty.PropertyDefId
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class StampUpdate {
            public PropertyEditScope scope;
            public UpdateStampArg arg;

            public StampUpdate() {
                
            }

            /// <summary>
            /// Sends the prepared arg exactly as the caller filled it.
            /// </summary>
            public UpdateStampResponse UpdateStamp() {
                return ServiceClient.TorviviaServiceClient.UpdateStamp(arg);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class AllowDuplicatedContentUpdate {
            public PropertyEditScope scope;
            public AllowDuplicatedContentType value;

            public AllowDuplicatedContentUpdate() {
                
            }

            /// <summary>
            /// The owner's content id is passed as GroupId, so the shown content must be a group
            /// here.
            /// </summary>
            public SetAllowDuplicatedContentResponse SetAllowDuplicatedContent() {
                return ServiceClient.TorviviaServiceClient.SetAllowDuplicatedContent(
                    new SetAllowDuplicatedContentArg {
                        AllowDuplicatedContent = value,
                        GroupId = scope.owner.Content.Id
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class EmailImportTypeUpdate {
            public PropertyEditScope scope;
            public EmailImportType value;

            public EmailImportTypeUpdate() {
                
            }

            /// <summary>
            /// Sends the chosen import type for the owner's current content id.
            /// </summary>
            public UpdateEmailImportTypeResponse UpdateEmailImportType() {
                return ServiceClient.TorviviaServiceClient.UpdateEmailImportType(
                    new UpdateEmailImportTypeArg {
                        Id = scope.owner.Content.Id,
                        EmailImportType = value
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class EmailImportBehaviourUpdate {
            public PropertyEditScope scope;
            public EmailImportBehaviour value;

            public EmailImportBehaviourUpdate() {
                
            }

            /// <summary>
            /// Sends the chosen import behaviour for the owner's current content id.
            /// </summary>
            public UpdateEmailImportBehaviourResponse UpdateEmailImportBehaviour() {
                return ServiceClient.TorviviaServiceClient.UpdateEmailImportBehaviour(
                    new UpdateEmailImportBehaviourArg {
                        Id = scope.owner.Content.Id,
                        EmailImportBehaviour = value
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class TemplateTypeUpdate {
            public PropertyEditScope scope;
            public TemplateType value;

            public TemplateTypeUpdate() {
                
            }

            /// <summary>
            /// Uses owner.ContentId, not Content.Id, as the target.
            /// </summary>
            public UpdateTemplateTypeResponse UpdateTemplateType() {
                return ServiceClient.TorviviaServiceClient.UpdateTemplateType(
                    new UpdateTemplateTypeArg {
                        TemplateType = value,
                        ContentId = scope.owner.ContentId
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class PlaceholderBehaviorUpdate {
            public PropertyEditScope scope;
            public PlaceholderBehavior behavior;

            public PlaceholderBehaviorUpdate() {
                
            }

            /// <summary>
            /// Sends the chosen placeholder behaviour for owner.ContentId.
            /// </summary>
            public SetPlaceholderBehaviorResponse SetPlaceholderBehavior() {
                return ServiceClient.TorviviaServiceClient.SetPlaceholderBehavior(
                    new SetPlaceholderBehaviorArg {
                        ContentId = scope.owner.ContentId,
                        PlaceholderBehavior = behavior
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class VersioningTypeUpdate {
            public PropertyEditScope scope;
            public VersioningType value;

            public VersioningTypeUpdate() {
                
            }

            /// <summary>
            /// Sends the new versioning type for the owner's current content id.
            /// </summary>
            public SetVersioningTypeResponse SetVersioningType() {
                return ServiceClient.TorviviaServiceClient.SetVersioningType(
                    new SetVersioningTypeArg {
                        Id = scope.owner.Content.Id,
                        NewVersioningType = value
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class ImportBehaviourUpdate {
            public PropertyEditScope scope;
            public ExistingFilenameImportBehaviour value;

            public ImportBehaviourUpdate() {
                
            }

            /// <summary>
            /// The owner's content id is sent as GroupId, together with the chosen import behaviour
            /// for existing file names.
            /// </summary>
            public SetImportBehaviourResponse SetImportBehaviour() {
                return ServiceClient.TorviviaServiceClient.SetImportBehaviour(
                    new SetImportBehaviourArg {
                        GroupId = scope.owner.Content.Id,
                        ImportBehaviour = value
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class GroupArchiveUpdate {
            public PropertyEditScope scope;
            public ArchiveSettings archivSettings;

            public GroupArchiveUpdate() {
                
            }

            /// <summary>
            /// Sends the archive settings for the group shown in the owner.
            /// </summary>
            public UpdateGroupArchiveResponse UpdateGroupArchive() {
                return ServiceClient.TorviviaServiceClient.UpdateGroupArchive(
                    new UpdateGroupArchiveArg {
                        GroupId = scope.owner.Content.Id,
                        ArchiveSettings = archivSettings
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class ServersideImportUpdate {
            public PropertyEditScope scope;
            public ServerSideImport value;

            public ServersideImportUpdate() {
                
            }

            /// <summary>
            /// Sends the server-side import setting for the group shown in the owner.
            /// </summary>
            public SetAllowServersideImportResponse SetAllowServersideImport() {
                return ServiceClient.TorviviaServiceClient.SetAllowServersideImport(
                    new SetAllowServersideImportArg {
                        GroupId = scope.owner.Content.Id,
                        AllowServersideImport = value
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class SelectionPropertyUpdate {
            public PropertyEditScope scope;
            /// <summary>
            /// Sent as NewSelectedIds, so it must hold every id that should be selected after the
            /// update.
            /// </summary>
            public Guid[] checkedIds;
            public ITorviviaContent torviviaContent;

            public SelectionPropertyUpdate() {
                
            }

            public UpdateSelectionPropertyResponse UpdateSelectionProperty() {
                // The content id comes from torviviaContent, not from the owner, so it can target
                // another item.
                return ServiceClient.TorviviaServiceClient.UpdateSelectionProperty(
                    new UpdateSelectionPropertyArg {
                        ContentId = torviviaContent.Id,
                        NewSelectedIds = checkedIds,
                        Position = scope.selectionProperty.Position,
                        PropDefId = scope.selectionProperty.PropertyDefId
                    });
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class ContentIdHolder {
            /// <summary>
            /// Because it is a class, every object sharing this holder sees a later change to id.
            /// </summary>
            public Guid id;

            public ContentIdHolder() {
                
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Justified.")]
        private sealed class SelectionPositionUpdate {
            public ContentIdHolder contentIdHolder;
            public SelectionPropertyUpdate selection;
            public PropertyEditScope scope;
            public double pos;

            public SelectionPositionUpdate() {
                
            }

            /// <summary>
            /// Sends the same call as SelectionPropertyUpdate, but with three different sources.
            /// The target id comes from the shared holder, the selected ids from the linked
            /// selection update, and the position from pos instead of the property's own position.
            /// </summary>
            public UpdateSelectionPropertyResponse UpdateSelectionProperty() {
                return ServiceClient.TorviviaServiceClient.UpdateSelectionProperty(
                    new UpdateSelectionPropertyArg {
                        ContentId = contentIdHolder.id,
                        NewSelectedIds = selection.checkedIds,
                        Position = pos,
                        PropDefId = scope.selectionProperty.PropertyDefId
                    });
            }
        }
    }
}
