/*
 * Keeps a set of contents that belong to one group, keyed by the group id, and offers menu actions
 * that act on the whole set at once. The contents sit in a dictionary guarded by _contentsSync,
 * and every stored content has the same content type. Adding, setting, removing and clearing
 * contents update that dictionary, subscribe or unsubscribe each content's trashed-or-deleted
 * event, and reset the cached property list. After the lock is released they call Update, which
 * refreshes the toolbox and raises ContentChanged. Properties builds the editable properties that
 * all contents share, and MultiSingleLineTextProperty writes one new value back to every content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.Annotations;
using Torvivia.ClientExceptions;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using LanbeVo;
using ZALVITRO.TSCollections.Generic;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// A group content collection.
    /// </summary>
    abstract class GroupContentCollection : KeyedObject<Guid>, IGroupItem
    {
        // Id.
        private readonly Guid _id;

        /// <summary>
        /// A lock object for a synchronization of acess to content and properties collections.
        /// </summary>
        private readonly object _contentsSync = new object();

        // Content type for all content.
        private ContentType _contentType;

        // Contents.
        private readonly Dictionary<Guid, TorviviaContent> _contents = new Dictionary<Guid, TorviviaContent>(GuidComparer.Instance);

        // Lazily initialized when asked.
        [CanBeNull] private List<TorviviaProperty> _properties;

        // An event for changes of contents.
        private EventHandler _contentChanged;

        // Empty property list.
        private static readonly List<TorviviaProperty> NoProperties = new List<TorviviaProperty>();

        /// <summary>
        /// Gets the name of object.
        /// </summary>
        /// <returns>
        /// String value that represents name of object.
        /// </returns>
        public abstract string Name { get; }

        /// <summary>
        /// When overridden in a derived class, gets a 16 pixel toolbox tab image.
        /// </summary>
        /// <returns></returns>
        public abstract Images16 Image16();

        /// <summary>
        /// When overridden in a derived class, determines whether the item equals the other item for the toolbox.
        /// </summary>
        /// <param name="other">The other item.</param>
        /// <returns></returns>
        public abstract bool EqualsForToolbox(IToolboxItem other);

        /// <summary>
        /// Gets the menus.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <param name="contentSource">The content source.</param>
        /// <returns></returns>
        public virtual List<ContentMenuDef> Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            // An empty collection gets an empty menu. ContentCount takes the lock, so the count is
            // a snapshot and can change before the checks below run.
            var result = new List<ContentMenuDef>();
            if (ContentCount <= 0)
            {
                return result;
            }
            // The role flags are read once per menu build. isEditor includes admins, so isAdmin
            // being true always implies isEditor being true.
            bool isActiveGroup = Program.MainForm.IsActiveGroup(GroupId);
            bool isAdmin = Groups.Instance.IsAdmin(GroupId);
            bool isEditor = isAdmin || Groups.Instance.IsEditor(GroupId);
            if (isEditor)
            {
                if (ContentType == ContentType.Content)
                {
                    // Check-out is possible only when the set is not empty and every content is
                    // both not checked out by anyone and in the Ready state. AllContent returns
                    // false for an empty set.
                    bool checkOutPossible = AllContent(c => c.CheckedOutById.IsEmpty() && c.State == ContentState.Ready);
                    if (isActiveGroup)
                    {
                        if (checkOutPossible)
                        {
                            // The Edit entry runs CheckOut. If every content is checked out
                            // successfully, CheckOut empties this collection.
                            result.Add(new ContentMenuDef("MenuItem.Edit", MenuImage.ItemCheckOut, _ => CheckOut(), null, true));
                        }
                        // Reverting another user's check-out needs admin rights and every content
                        // checked out by someone else. Otherwise the own-revert entry needs every
                        // content checked out by the current user. For example, an admin with one
                        // content checked out by another user and one checked out by themselves
                        // gets neither entry.
                        if (isAdmin && AllContent(c => c.CheckedOutByOther))
                        {
                            result.Add(new ContentMenuDef("MenuItem.RevertOtherCheckOut", MenuImage.ItemCancelEdit, _ => RevertOtherCheckOut(), null, true));
                        }
                        else if (AllContent(c => c.CheckedOutById == LogonDialog.AuthenticatedUserId))
                        {
                            result.Add(new ContentMenuDef("MenuItem.RevertCheckOut", MenuImage.ItemCancelEdit, _ => RevertCheckOut(), null, true));
                        }
                        if (checkOutPossible)
                        {
                            // Only stamps without a visual stamp definition are listed. Stamps
                            // already holds just the stamps that every content can access.
                            var stamps = Stamps.Where(s => !s.VisualStampDefExists).ToArray();
                            if (stamps.Length > 0)
                            {
                                // Each stamp becomes its own sub-item, and its lambda captures
                                // that stamp so that SetStamp receives it.
                                result.Add(new ContentMenuDef("MenuItem.Stamp", MenuImage.Rubberstamp, Array.ConvertAll(stamps,
                                    stamp => new ContentMenuDef(stamp, _ => SetStamp(stamp)))));
                            }
                        }
                    }
                    // Send-to is offered to editors of Content-type collections even when the
                    // group is not active. SendToMenus decides whether export is included.
                    result.Add(new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo, SendToMenus(isAdmin)));
                }
                if (isActiveGroup)
                {
                    // Only the Content type adds archive and delete entries. Any other type falls
                    // through with no extra items.
                    switch (ContentType)
                    {
                        // Archiving is available only when no content has an archive end date
                        // still in the future. The end date is compared with DateTime.Now.Ticks,
                        // so it is held in ticks, and a null date counts as available.
                        case ContentType.Content:
                            // Archive available?
                            if (AllContent(c => c.ArchiveEndDate == null || c.ArchiveEndDate.Value <= DateTime.Now.Ticks))
                            {
                                // The group lookup can return null. In that case, or when the
                                // group's archive type is NoArchive, no archive entry is added.
                                var group = Groups.Instance.TryGetGroup(GroupId);
                                if (group != null && group.ArchiveSettings.ArchiveType != ArchiveType.NoArchive)
                                {
                                    result.Add(new ContentMenuDef("MenuItem.Archive", MenuImage.Archiving, _ => Archive(), null, true));
                                }
                            }
                            // Delete is always offered to editors of an active group holding
                            // Content items. Trash does the work on a background task.
                            result.Add(new ContentMenuDef("MenuItem.Delete", MenuImage.Trashing, _ => Trash(), null, true));
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sends as e-mail.
        /// </summary>
        private void SendAsEmail()
        {
            // Any exception from loading files or from the mail dialog is caught below, logged and
            // shown as one generic localized error.
            try
            {
                // The downloads work on a snapshot taken under the lock, so the collection lock is
                // not held while files load.
                TorviviaContent[] contents = GetContents();
                // The dialog has one step per content, sized by its DownloadSteps limited to a
                // byte, plus one final step of 100 for starting the mail client. For example, two
                // contents give three steps.
                using (var progress = new ProgressDialog(new ProgressSettings
                                                             {
                                                                 StepLengths = ArrayTool.Concat(Array.ConvertAll(contents, c => c.DownloadSteps.LimitToByte()),
                                                                                                ((byte)100).WrapInArray()),
                                                                 StepTitle = ResourceStrings.Get("ProgressMessage.LoadFiles"),
                                                                 ShowSubProgressBar = true,
                                                                 ShowCancelButton = true
                                                             }))
                {
                    var mapiMailTool = new TorviviaMapiMailTool();
                    foreach (var content in contents)
                    {
                        // Each content's step has as many sub-steps as its DownloadSteps. The
                        // callback advances the sub-bar and returns Canceled, so the loader can
                        // stop early.
                        progress.InitStep(null, content.Name, content.DownloadSteps);
                        string fileName = content.LoadOriginal(() =>
                                                                   {
                                                                       progress.PerformSubStep();
                                                                       return progress.Canceled;
                                                                   });
                        // On cancel the method returns before any mail is prepared. The using
                        // block still disposes the dialog.
                        if (progress.Canceled)
                        {
                            return;
                        }
                        // A null file name means nothing was loaded for that content. The mail is
                        // still sent with the other files.
                        if (fileName != null)
                        {
                            mapiMailTool.Files.Add(fileName);
                        }
                        progress.PerformStep();
                    }
                    // The final step has no sub-steps. The cancel check after it is the last point
                    // at which the user can stop before the mail client opens.
                    progress.InitStep(ResourceStrings.Get("ProgressMessage.PrepareStartEMailClient"), string.Empty, 0);
                    if (progress.Canceled)
                    {
                        return;
                    }
                    // Cancel is disabled once the mail dialog is about to open, because that step
                    // cannot be interrupted from here.
                    progress.DisableCancelButton();
                    // The MAPI mail dialog runs through a helper that processes the action and
                    // waits for new windows to appear.
                    WindowUtil.ProcessActionAndWaitForNewWindows(mapiMailTool.ShowDialog, 100, 100);
                    progress.PerformStep();
                }
            }
            catch (Exception exc)
            {
                // The failure text is recorded by constructing a LogMessage, and the user then
                // sees the localized mail error.
                new LogMessage(string.Format("Error sending mail: '{0}'", exc.Message));
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorSendingMail");
            }
        }

        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id
        {
            // Id is separate from Key. Key is the group id, while Id also depends on the base id
            // given to the constructor.
            get { return _id; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a 32x32 toolbox tab image.
        /// </summary>
        /// <param name="withOverlay">if set to <c>true</c> [with overlay].</param>
        /// <returns></returns>
        public abstract Images32 Image32(bool withOverlay = false);

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupContentCollection"/> class.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="baseId">The base id.</param>
        protected GroupContentCollection(Guid groupId, Guid baseId)
            : base(groupId)
        {
            // The group id is the base key, so GroupId returns it. Id is derived from both ids
            // with CombineXor, which lets collections built with different base ids for one group
            // get different ids.
            _id = groupId.CombineXor(baseId);
        }

        /// <summary>
        /// Gets the toolbox item.
        /// </summary>
        /// <value>The toolbox item.</value>
        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            // The collection is its own toolbox item.
            get { return this; }
        }

        /// <summary>
        /// Gets the type of the toolbox item.
        /// </summary>
        public ToolBoxItemType ToolBoxItemType
        {
            get { return ToolBoxItemType.GroupContentCollection; }
        }

        /// <summary>
        /// Gets the group id.
        /// </summary>
        public Guid GroupId
        {
            // The group id is the KeyedObject key passed to the base constructor.
            get { return Key; }
        }

        /// <summary>
        /// Gets the content type of all contents.
        /// </summary>
        internal ContentType ContentType
        {
            // ContentType is set by AddContent when the first content arrives, or when a content
            // of another type replaces the whole set. Until then it holds the enum's default
            // value.
            get { return _contentType; }
        }

        /// <summary>
        /// Gets the content id's.
        /// </summary>
        /// <returns></returns>
        internal Guid[] GetContentIds()
        {
            // The copy is made under the lock, so callers get a stable snapshot they can use after
            // the lock is released.
            lock (_contentsSync)
            {
                return _contents.Keys.ToArray(NullOrEmptyConversion.ToEmpty);
            }
        }

        /// <summary>
        /// Gets the contents.
        /// </summary>
        /// <returns></returns>
        internal TorviviaContent[] GetContents()
        {
            lock (_contentsSync)
            {
                // This is a snapshot of the values. The action methods work on it so that they can
                // make service calls without holding the lock.
                return _contents.Values.ToArray(NullOrEmptyConversion.ToEmpty);
            }
        }

        /// <summary>
        /// Gets the contents list.
        /// </summary>
        /// <returns></returns>
        private List<TorviviaContent> GetContentsList()
        {
            lock (_contentsSync)
            {
                // This list form of the snapshot is used by ExportFiles, which converts it to
                // content ids.
                return _contents.Values.ToList(NullOrEmptyConversion.ToEmpty);
            }
        }

        /// <summary>
        /// Occurs when [content changed].
        /// </summary>
        internal event EventHandler ContentChanged
        {
            // The accessors only combine delegates on the field. Update raises the event through
            // InvokeEvent after each change.
            add { _contentChanged += value; }
            remove { _contentChanged -= value; }
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        internal IEnumerable<TorviviaProperty> Properties
        {
            // The result is cached in _properties and rebuilt only after a change sets it back to
            // null. Every call returns a new array, so callers cannot alter the cache.
            get
            {
                lock (_contentsSync)
                {
                    if (_properties == null)
                    {
                        // len is the number of contents. At the end, a text property must have
                        // been counted len times to be kept.
                        int len = _contents.Count;
                        if (len > 0)
                        {
                            // first occurence of prop def id points to property of first content
                            var props = new Dictionary<Guid, TorviviaProperty>(GuidComparer.Instance);
                            // ids collects the property definition ids of the current content in
                            // sorted order. InsertBinaryIfNotExists returns false for a repeated
                            // id, so a content that lists a definition twice is counted once.
                            var ids = new List<Guid>(32);
                            // counter is the 1-based position of the current content in sorted
                            // order. Only position 1 may create candidates.
                            int counter = 0;
                            var contents = new TorviviaContent[len];
                            _contents.Values.CopyTo(contents, 0);
                            // Contents are sorted by how many editable single-line text properties
                            // they have, fewest first. The first content therefore fixes the
                            // smallest possible candidate set, and later contents can only confirm
                            // or remove candidates.
                            Array.Sort(contents, ContentComparerInstance);
                            foreach (var content in contents)
                            {
                                ++counter;
                                ids.Clear();
                                // Only properties that are not read-only and are single-line text
                                // or selection properties take part. Every other property is
                                // ignored.
                                foreach (TorviviaProperty prop in PropertiesCache.GetProperties(content, null))
                                {
                                    if (!prop.IsReadOnly)
                                    {
                                        var singleLineTextProperty = prop as ISingleLineTextProperty;
                                        var selectionProperty = prop as SelectionProperty;
                                        if (singleLineTextProperty != null || selectionProperty != null)
                                        {
                                            if (ids.InsertBinaryIfNotExists(prop.PropertyDefId))
                                            {
                                                TorviviaProperty collectionProperty;
                                                // A candidate already exists for this definition, so
                                                // this content either confirms it or removes it.
                                                if (props.TryGetValue(prop.PropertyDefId, out collectionProperty))
                                                {
                                                    var multiProp = collectionProperty as MultiSingleLineTextProperty;
                                                    var property = collectionProperty as SelectionProperty;
                                                    if (multiProp != null && singleLineTextProperty != null)
                                                    {
                                                        // Count records how many contents have this text
                                                        // property. If Count falls behind counter, an
                                                        // earlier content lacked it and the candidate is
                                                        // dropped.
                                                        multiProp.Count += 1;
                                                        if (multiProp.Count < counter)
                                                        {
                                                            props.Remove(prop.PropertyDefId);
                                                        }
                                                        else if (multiProp.Value != singleLineTextProperty.EditableValue)
                                                        {
                                                            // A null Value marks differing values across the
                                                            // contents. For example, "A" in the first content
                                                            // and "B" in the second leaves Value null.
                                                            multiProp.Value = null;
                                                        }
                                                    }
                                                    else if (property != null && selectionProperty != null &&
                                                        (property.SelectedIds.Length != selectionProperty.SelectedIds.Length ||
                                                        !property.SelectedIds.ContainsAll(selectionProperty.SelectedIds) ||
                                                        !selectionProperty.SelectedIds.ContainsAll(property.SelectedIds)))
                                                    {
                                                        // A selection candidate survives only if both sides
                                                        // have the same number of selected ids and each
                                                        // contains all of the other's. This is a
                                                        // set-equality test that ignores order.
                                                        props.Remove(prop.PropertyDefId);
                                                    }
                                                }
                                                else if (counter == 1)
                                                {
                                                    // There is no candidate yet and this is the first
                                                    // content. Text properties are wrapped so that their
                                                    // count and shared value can be tracked; later
                                                    // contents never create candidates.
                                                    if (singleLineTextProperty != null)
                                                    {
                                                        // The wrapper starts with Count 1 and the first
                                                        // content's value. Contents points back to this
                                                        // collection, so that SetValue can write to every
                                                        // member.
                                                        props[prop.PropertyDefId] = new MultiSingleLineTextProperty
                                                                                        {
                                                                                            Contents = this,
                                                                                            Count = 1,
                                                                                            Value = singleLineTextProperty.EditableValue,
                                                                                            PropertyDefinition = prop.PropertyDefinition,
                                                                                            PropertyDefId = prop.PropertyDefId
                                                                                        };
                                                    }
                                                    else
                                                    {
                                                        // For selections, the first content's property
                                                        // object itself becomes the candidate.
                                                        props[prop.PropertyDefId] = selectionProperty;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // After each content, any candidate that content lacks is removed.
                                // The keys are copied with ToList first, because removing from the
                                // dictionary while enumerating it directly would throw.
                                foreach (var missingId in props.Keys.Where(k => !ids.Contains(k)).ToList())
                                {
                                    props.Remove(missingId);
                                }
                            }
                            // Text candidates are kept only when Count equals len, meaning they
                            // appeared in every content. For example, with 3 contents a property
                            // seen 3 times stays and one seen 2 times is dropped. Selection
                            // candidates that survived the removals are kept.
                            _properties =
                                props.Values.Where(
                                    p => p is SelectionProperty || (p is MultiSingleLineTextProperty && ((MultiSingleLineTextProperty) p).Count == len)).
                                    ToList();
                        }
                        else
                        {
                            // An empty collection shares the static empty list instead of
                            // allocating a new one.
                            _properties = NoProperties;
                        }
                    }
                    // A copy is returned, so the cached list is never exposed.
                    return _properties.ToArray();
                }
            }
        }

        /// <summary>
        /// The class to deal with a single line text property shared by many contents.
        /// </summary>
        private sealed class MultiSingleLineTextProperty : SingleLineTextProperty
        {
            // The contents.
            [CanBeNull]
            internal GroupContentCollection Contents;

            // The count.
            internal int Count;

            /// <summary>
            /// Sets the new value to database.
            /// </summary>
            /// <param name="contentId">The content id.</param>
            /// <param name="groupId">The group id.</param>
            /// <param name="newValue">The new value.</param>
            public override void SetValue(Guid contentId, Guid? groupId, string newValue)
            {
                // Contents whose update failed are collected and reported in one message after the
                // lock is released.
                var notUpdated = new List<TorviviaContent>();
                // The collection lock is held for the whole loop, including the service calls, so
                // additions and removals wait until all writes finish.
                lock (Contents._contentsSync)
                {
                    foreach (var content in Contents._contents.Values)
                    {
                        var contId = content.Id;
                        // Each content's own property with this definition id is looked up, so its
                        // position and current value are used.
                        foreach (var prop in PropertiesCache.GetProperties(content, null))
                        {
                            if (prop.PropertyDefId == PropertyDefId)
                            {
                                var property = prop as ISingleLineTextProperty;
                                // Contents that already hold the new value, or whose matching
                                // property is not single-line text, are skipped without a service
                                // call.
                                if (property != null && newValue != property.EditableValue)
                                {
                                    // With a group id, the update goes through AddMessagePredicate
                                    // for AdditionalPropertiesChanged, and Guid.Empty is passed as
                                    // the item when the content id equals the group id. Without
                                    // one, the service is called directly. Either way the call
                                    // carries this content's id, the new value, the definition id
                                    // and the property position.
                                    double pos = prop.Position;
                                    // actual content, but might be group with visible group content
                                    var response = groupId.HasValue
                                                       ? Program.MainForm.AddMessagePredicate(
                                                           ItemMessageType.AdditionalPropertiesChanged, groupId.Value,
                                                           groupId.Value == contId ? Guid.Empty : contId,
                                                           () => ServiceClient.TorviviaServiceClient.UpdateSingleLineTextProperty(
                                                               new UpdateSingleLineTextPropertyArg
                                                                   {
                                                                       ContentId = contId,
                                                                       NewValue = newValue,
                                                                       PropDefId = PropertyDefId,
                                                                       Position = pos
                                                                   }),
                                                           UpdateSingleLineTextPropertyResult.Successfully)
                                                       : ServiceClient.TorviviaServiceClient.UpdateSingleLineTextProperty(
                                                           new UpdateSingleLineTextPropertyArg
                                                               {
                                                                   ContentId = contId,
                                                                   NewValue = newValue,
                                                                   PropDefId = PropertyDefId,
                                                                   Position = pos
                                                               });
                                    // Any result other than Successfully marks this content as not
                                    // updated.
                                    if (response.Result != UpdateSingleLineTextPropertyResult.Successfully)
                                    {
                                        notUpdated.Add(content);
                                    }
                                    // After the first matching property in a content is handled,
                                    // the search moves on to the next content.
                                    break;
                                }
                            }
                        }
                    }
                }
                if (notUpdated.Count > 0)
                {
                    // The error lists the names of every content that was not updated, each on its
                    // own indented line.
                    TorviviaMessageBox.Show(ResourceStrings.Get("ErrorMessage.CouldNotUpdateFollowingContent") + Constants.IndentedNewLine +
                                          string.Join(Constants.IndentedNewLine, notUpdated.ToNames()), MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        internal int ContentCount
        {
            get
            {
                lock (_contentsSync)
                {
                    // The count is read under the lock, but it can change as soon as the lock is
                    // released.
                    return _contents.Count;
                }
            }
        }

        /// <summary>
        /// Determines whether the specified content id contains content.
        /// </summary>
        /// <param name="contentId">The content id.</param>
        /// <returns>
        /// 	<c>true</c> if the specified content id contains content; otherwise, <c>false</c>.
        /// </returns>
        internal bool ContainsContent(Guid contentId)
        {
            lock (_contentsSync)
            {
                // The lookup uses the collection's GUID comparer and is done under the lock.
                return _contents.ContainsKey(contentId);
            }
        }

        /// <summary>
        /// Null contents sort first, and two nulls compare equal. Other contents are ordered by
        /// their number of editable single-line text properties. For example, x with 2 and y with 5
        /// compare negative, so x comes first. The properties are fetched from PropertiesCache on
        /// every comparison.
        /// </summary>
        static readonly IComparer<TorviviaContent> ContentComparerInstance = new ComparisonComparer<TorviviaContent>((x, y) =>
                                                                                                                  {
                                                                                                                      if (x is null)
                                                                                                                      {
                                                                                                                          return y is null
                                                                                                                                     ? 0
                                                                                                                                     : -1;
                                                                                                                      }
                                                                                                                      if (y is null)
                                                                                                                      {
                                                                                                                          return 1;
                                                                                                                      }
                                                                                                                      var props1 = PropertiesCache.GetProperties(x, null);
                                                                                                                      var props2 = PropertiesCache.GetProperties(y, null);
                                                                                                                      int countSingles1 = props1.Count(p => !p.IsReadOnly && p is ISingleLineTextProperty);
                                                                                                                      int countSingles2 = props2.Count(p => !p.IsReadOnly && p is ISingleLineTextProperty);
                                                                                                                      return countSingles1.CompareTo(countSingles2);
                                                                                                                  });

        /// <summary>
        /// Gets the stamps.
        /// </summary>
        private IEnumerable<TorviviaStamp> Stamps
        {
            get
            {
                // The result is the intersection of the stamps accessible to every content. It is
                // empty when there are no contents, when the first content is null, or when the
                // first content has no accessible stamps.
                lock (_contentsSync)
                {
                    var stamps = new List<TorviviaStamp>();
                    // The first content seeds the list, and each following content narrows it.
                    var en = _contents.Values.GetEnumerator();
                    if (!en.MoveNext() || en.Current is null)
                    {
                        return stamps.ToArray();
                    }
                    // The group's stamps are fetched once and passed to every content's access
                    // check.
                    var groupStamps = GroupControl.GetStamps(GroupId);
                    var accessableStamps = en.Current.GetAccessableStamps(groupStamps);
                    if (accessableStamps.IsNullOrEmpty())
                    {
                        return stamps.ToArray();
                    }
                    stamps.AddRange(accessableStamps);
                    while (en.MoveNext())
                    {
                        if (en.Current is null)
                        {
                            // Any null content after the first makes the whole result empty.
                            return Empty<TorviviaStamp>.Array;
                        }
                        // Intersect uses TorviviaStamp's default equality and also removes
                        // duplicates.
                        stamps = stamps.Intersect(en.Current.GetAccessableStamps(groupStamps)).ToList();
                    }
                    return stamps.ToArray();
                }
            }
        }

        // True if at least one remaining content in _contents matches predicate.
        [Pure]
        protected bool AnyContent([NotNull] Func<TorviviaContent, bool> predicate)
        {
            lock (_contentsSync)
            {
                // The predicate runs under the lock, so it must not wait on anything that also
                // takes _contentsSync.
                return _contents.Values.Any(predicate);
            }
        }

        // True if _contents is not empty and all contents match predicate.
        [Pure]
        private bool AllContent([NotNull] Func<TorviviaContent, bool> predicate)
        {
            lock (_contentsSync)
            {
                // An empty set gives false, not the vacuous true of All. Because of this, the menu
                // never offers actions for an empty collection.
                return _contents.Count > 0 && _contents.Values.All(predicate);
            }
        }

        // Action for event ContentDeletedOrTrashed of class ContentEventHolder.
        private void OnTrashedOrDeleted(Guid contentId)
        {
            // This handler is attached by AddContent. RemoveContents detaches it again and
            // refreshes the toolbox.
            RemoveContents(contentId);
        }

        // Updates all toolbox instances that contain this (in toolbox terms) item.
        private void Update()
        {
            // The toolbox is refreshed first and ContentChanged is raised second. The callers call
            // this only after releasing _contentsSync.
            Program.MainForm.Toolbox.Update(this);
            _contentChanged.InvokeEvent(this);
        }

        // Actually executes removal of content from contents.
        // Parameters must be checked beforehand.
        private void DoClear()
        {
            // Every content's trashed-or-deleted handler is detached before the dictionary is
            // cleared, so cleared contents no longer call back. The caller must hold
            // _contentsSync.
            foreach (var content in _contents.Keys)
            {
                ContentEventHolder.Get(content).TrashedOrDeleted -= OnTrashedOrDeleted;
            }
            _contents.Clear();
            // Null forces Properties to rebuild on its next read. CheckOut and Trash instead set
            // NoProperties right after calling this.
            _properties = null;
        }

        /// <summary>
        /// Removes all contents.
        /// </summary>
        internal void ClearContents()
        {
            lock (_contentsSync)
            {
                // Clearing an already empty collection returns early, so no Update or
                // ContentChanged happens.
                if (_contents.Count > 0)
                {
                    DoClear();
                }
                else
                {
                    return;
                }
            }
            // Update runs outside the lock.
            Update();
        }

        /// <summary>
        /// Removes the specified contents.
        /// </summary>
        /// <param name="contentIds">The content ids.</param>
        internal void RemoveContents(params Guid[] contentIds)
        {
            // A null or empty id list does nothing.
            if (contentIds.IsNullOrEmpty())
            {
                return;
            }
            lock (_contentsSync)
            {
                bool actuallyRemoved = false;
                foreach (var cont in contentIds)
                {
                    // Unknown ids are ignored. An id repeated in the list is removed only once,
                    // and its handler is detached once.
                    if (_contents.Remove(cont))
                    {
                        ContentEventHolder.Get(cont).TrashedOrDeleted -= OnTrashedOrDeleted;
                        actuallyRemoved = true;
                    }
                }
                if (actuallyRemoved)
                {
                    // The cached properties are reset only when something was actually removed.
                    // Otherwise the method returns without calling Update.
                    _properties = null;
                }
                else
                {
                    return;
                }
            }
            Update();
        }

        // Actually executes addition or replacement of content into contents.
        // Parameters must be checked beforehand.
        // Returns true if anything has been added or updated.
        private bool AddContent([CanBeNull] TorviviaContent content)
        {
            // A null content is skipped and counts as no change.
            if (content is null)
            {
                return false;
            }
            var type = content.ContentType;
            // A content of a different type than the current set empties the collection first,
            // detaching all handlers. The set then adopts the new type. For example, three stored
            // contents of one type and an added content of another type leave only the new one.
            if (type != _contentType)
            {
                // was not initialized
                if (_contents.HasValues())
                {
                    DoClear();
                }
                // The collection is empty here, so the handler is attached for the new content.
                _contentType = type;
                // The collection is empty at this point, so the handler is attached exactly once
                // for the new content.
                ContentEventHolder.Get(content.Id).TrashedOrDeleted += OnTrashedOrDeleted;
            }
            else
            {
                TorviviaContent oldContent;
                // A new id gets its handler attached. An existing id whose content is equal for
                // the toolbox returns false, so that no refresh is triggered.
                if (!_contents.TryGetValue(content.Id, out oldContent))
                {
                    ContentEventHolder.Get(content.Id).TrashedOrDeleted += OnTrashedOrDeleted;
                }
                else if (((IToolboxItem) content).EqualsForToolbox(oldContent))
                {
                    return false;
                }
            }
            // The entry is stored or replaced under its id. A replaced content keeps the handler
            // that was attached when it was first added.
            _contents[content.Id] = content;
            return true;
        }

        /// <summary>
        /// Adds the or replaces the contents.
        /// </summary>
        /// <param name="contents">The contents.</param>
        internal void AddOrReplaceContents(params TorviviaContent[] contents)
        {
            // A null or empty array does nothing.
            if (contents.IsNullOrEmpty())
            {
                return;
            }
            lock (_contentsSync)
            {
                // The non-short-circuit | makes sure every content is passed to AddContent. With
                // ||, the contents after the first change would be skipped.
                if (contents.Aggregate(false, (current, content) => current | AddContent(content)))
                {
                    _properties = null;
                }
                else
                {
                    return;
                }
            }
            Update();
        }

        /// <summary>
        /// Sets the contents.
        /// </summary>
        /// <param name="contents">The contents.</param>
        internal void SetContents(params TorviviaContent[] contents)
        {
            // Setting no contents is the same as clearing them.
            if (contents.IsNullOrEmpty())
            {
                ClearContents();
                return;
            }
            lock (_contentsSync)
            {
                // No update required, if contents already contained.
                {
                    TorviviaContent oldContent;
                    // Nothing happens when the new array has the same length and every content is
                    // already stored and equal for the toolbox. For example, the same two contents
                    // passed again cause no refresh.
                    if (contents.Length == _contents.Count &&
                        !contents.Any(content => !_contents.TryGetValue(content.Id, out oldContent) || !((IToolboxItem) content).EqualsForToolbox(oldContent)))
                    {
                        return;
                    }
                }
                // Otherwise the set is rebuilt from scratch. Unchanged contents are detached and
                // attached again along the way.
                DoClear();
                foreach (var content in contents)
                {
                    AddContent(content);
                }
            }
            Update();
        }

        /// <summary>
        /// Checkouts this instance.
        /// </summary>
        private void CheckOut()
        {
            string[] notCheckedOut;
            lock (_contentsSync)
            {
                // Only contents not already checked out by the current user are sent. The call
                // returns the contents that could not be checked out, and their names are
                // collected.
                notCheckedOut = TorviviaContent.CheckOut(_contents.Values.Where(c => c.CheckedOutById != LogonDialog.AuthenticatedUserId).
                                                           ToArray()).ToNames();
                if (notCheckedOut.Length > 0)
                {
                    // The warning is shown while _contentsSync is held, so other threads that need
                    // the collection wait until it closes.
                    TorviviaMessageBox.Show(ResourceStrings.Get("DesktopDialog.Message.CouldNotCheckOutFollowingDocuments") + Constants.IndentedNewLine +
                                          string.Join(Constants.IndentedNewLine, notCheckedOut), MessageBoxIcon.Warning);
                }
                else
                {
                    // If every check-out succeeded, the collection is emptied. NoProperties is set
                    // directly, so the property list is not rebuilt.
                    DoClear();
                    _properties = NoProperties;
                }
            }
            // The toolbox is refreshed even when some check-outs failed.
            Update();
        }

        /// <summary>
        /// Reverts the other check out.
        /// </summary>
        private void RevertOtherCheckOut()
        {
            // The revert works on a snapshot, so no lock is held during the service work. The
            // names of the contents that failed are reported.
            ReportRevertCheckOut(TorviviaContent.RevertOtherCheckOut(GetContents(), GroupId).ToNames());
        }

        /// <summary>
        /// Reverts the check out.
        /// </summary>
        private void RevertCheckOut()
        {
            ReportRevertCheckOut(TorviviaContent.RevertCheckOut(GetContents(), GroupId).ToNames());
        }

        /// <summary>
        /// Reports the revert check out.
        /// </summary>
        /// <param name="notReverted">The not reverted.</param>
        private static void ReportRevertCheckOut(string[] notReverted)
        {
            // No message is shown when every revert succeeded.
            if (notReverted.Length > 0)
            {
                TorviviaMessageBox.Show(ResourceStrings.Get("DesktopDialog.Message.CouldNotRevertCheckOutForFollowingDocuments") + Constants.IndentedNewLine +
                                      string.Join(Constants.IndentedNewLine, notReverted), MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the stamp.
        /// </summary>
        /// <param name="stamp">The stamp.</param>
        private void SetStamp(TorviviaStamp stamp)
        {
            // The stamp is applied to a snapshot of all contents. Only the toolbox is refreshed
            // and ContentChanged is not raised.
            TorviviaContent.SetStamp(stamp, null, GetContents());
            // Update only prop view, not whole toolbox (for bookmarks etc.)
            Program.MainForm.Toolbox.Update(this);
        }

        /// <summary>
        /// Returns menus for 'send to...' sub-menu.
        /// </summary>
        protected virtual ContentMenuDef[] SendToMenus(bool isAdmin)
        {
            // Sending as an e-mail attachment is open to every editor. Export is added only for
            // admins.
            var emailMenu = new ContentMenuDef("MenuItem.AsAttachment", MenuImage.SendFile, _ => SendAsEmail(), null, true);
            if (!isAdmin)
            {
                return emailMenu.WrapInArray();
            }
            return new[]
                       {
                           emailMenu,
                           new ContentMenuDef("MenuItem.Export", MenuImage.FileExport, _ => ExportFiles(), null, true)
                       };
        }

        /// <summary>
        /// Archives this instance.
        /// </summary>
        private void Archive()
        {
            // Before archiving, the method checks again that there are contents and that the user
            // is an editor, because the menu may have been built some time earlier.
            lock (_contentsSync)
            {
                Guid[] contentIds = _contents.Keys.ToArray(NullOrEmptyConversion.ToEmpty);
                if (contentIds.Length <= 0 || !Groups.Instance.IsEditor(Key))
                {
                    return;
                }
                // Without a known group there are no archive date settings to apply, so nothing
                // happens.
                var group = Groups.Instance.TryGetGroup(Key);
                if (group == null)
                {
                    return;
                }
                // A message predicate of type Archived is registered for each content before the
                // service call. The map goes from content id to predicate id.
                var predicates = new SortedList<Guid, Guid>(contentIds.Length, GuidComparer.Instance);
                foreach (var contId in contentIds)
                {
                    predicates[contId] = Program.MainForm.AddMessagePredicate(ItemMessageType.Archived, group.Id, contId);
                }

                // All contents are archived manually using the group's date settings.
                var response = ServiceClient.TorviviaServiceClient.UpdateContentArchive(
                    new UpdateContentArchiveArg
                        {
                            ContentIds = contentIds,
                            ArchiveSettings = new ArchiveSettings
                                                  {
                                                      ArchiveType = ArchiveType.Manual,
                                                      DateSettings = group.ArchiveSettings.DateSettings
                                                  }
                        });
                switch (response.Result)
                {
                    // When the read-only user document limit is exceeded, a warning is shown and
                    // the predicates stay registered.
                    case UpdateContentArchiveResult.ReadonlyUserDocCountExceeded:
                        TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                        break;
                    case UpdateContentArchiveResult.PartialSuccessfully:
                        // For partial success, RemoveMessagePredicate is called with the key of
                        // each single result that did not succeed.
                        foreach (var singleResult in response.SingleResults)
                        {
                            if (singleResult.Value != UpdateContentArchiveResult.Successfully)
                            {
                                Program.MainForm.RemoveMessagePredicate(singleResult.Key);
                            }
                        }
                        break;
                    case UpdateContentArchiveResult.ErrorUpdatingContentArchive:
                        // A full failure withdraws every predicate registered above.
                        foreach (Guid predicatGuid in predicates.Values)
                        {
                            Program.MainForm.RemoveMessagePredicate(predicatGuid);
                        }
                        break;
                    case UpdateContentArchiveResult.Successfully:
                        break;
                    default:
                        // Any other result shows an error whose resource key is built from the
                        // result name, and returns without refreshing the toolbox.
                        TorviviaMessageBox.ShowError("EditArchiveDialog.Error." + response.Result);
                        return;
                }
            }
            // Archived contents stay in this collection, so only the toolbox is refreshed.
            Program.MainForm.Toolbox.Update(this);
        }

        /// <summary>
        /// Exports the files.
        /// </summary>
        private void ExportFiles()
        {
            var dlg = new ExportDialog();
            // Export gets the ids of the contents and the column definitions of this group's
            // branch. The branch uses the current magnet id when the group is active, and
            // Guid.Empty otherwise.
            var ctrl = new ExportController(dlg, GetContentsList().ConvertAll(TorviviaContent.GetContentId).ToArray(),
                                            BranchColumns.GetPropertyDefinitions(true, new BranchId(GroupId,
                                                                                                    Program.MainForm.IsActiveGroup(GroupId)
                                                                                                        ? GroupControl.GetCurrentMagnetId(GroupId)
                                                                                                        : Guid.Empty)), false);
            // If the view cannot be loaded, the dialog is never shown.
            if (!ctrl.LoadView())
            {
                return;
            }
            dlg.ShowDialog();
        }

        /// <summary>
        /// Trashes this instance.
        /// </summary>
        private void Trash()
        {
            // Trashing runs on a task started by Tools.StartTask. The lock is held across the
            // service call.
            Tools.StartTask(() =>
                                {
                                    bool trashed = false;
                                    lock (_contentsSync)
                                    {
                                        // A Trashed message predicate is registered per content
                                        // before the service call. The map goes from content id to
                                        // predicate id.
                                        var predicates = new SortedList<Guid, Guid>(_contents.Keys.Count, GuidComparer.Instance);
                                        foreach (var contId in _contents.Keys)
                                        {
                                            predicates[contId] = Program.MainForm.AddMessagePredicate(ItemMessageType.Trashed, GroupId, contId);
                                        }

                                        var response =
                                            ServiceClient.TrashContents(new TrashContentsArg(_contents.Keys.ToArray(NullOrEmptyConversion.ToEmpty)));
                                        switch (response.Result)
                                        {
                                            // On a trashing error every registered predicate is
                                            // withdrawn. Any result not handled here leaves them
                                            // registered and the contents in place.
                                            case TrashContentsResult.ErrorTrashingContent:
                                                foreach (Guid predicatGuid in predicates.Values)
                                                {
                                                    Program.MainForm.RemoveMessagePredicate(predicatGuid);
                                                }
                                                break;
                                            case TrashContentsResult.Successfully:
                                                // On success the collection is emptied and
                                                // NoProperties is set, so the next read does not
                                                // rebuild the property list.
                                                DoClear();
                                                _properties = NoProperties;
                                                trashed = true;
                                                break;
                                        }
                                    }
                                    // here lock has been released.
                                    if (trashed)
                                    {
                                        // Update runs only after a successful trash.
                                        Update();
                                    }
                                });
        }

        /// <summary>
        /// Reloads the content.
        /// </summary>
        /// <param name="contentIds">The content ids.</param>
        internal void ReloadContent(Guid[] contentIds)
        {
            // Nothing is reloaded for empty input or when the group is not open.
            if (contentIds.IsNullOrEmpty() || !GroupControl.GroupIsOpen(Key))
            {
                return;
            }
            // Only ids that are still in this collection are reloaded, because their names may
            // have changed. Ids that are not held here are dropped.
            lock (_contentsSync)
            {
                // names of contents in contentIds might have changed => reload content
                contentIds = contentIds.Intersect(_contents.Keys).ToArray();
            }
            if (contentIds.Length <= 0)
            {
                return;
            }

            // The service call runs without the lock, so the collection can change while the
            // request is in flight.
            var response = ServiceClient.GetContentByIds(new GetContentByIdsArg(contentIds));
            lock (_contentsSync)
            {
                // A successful, non-empty response adds or replaces contents through AddContent. A
                // content of another type would empty the set first. A failed or empty response
                // clears the whole collection.
                if (response.Result == GetContentByIdsResult.Successfully && response.Contents.HasValues())
                {
                    foreach (var content in response.Contents)
                    {
                        AddContent(content);
                    }
                }
                else
                {
                    DoClear();
                }
                // The cached properties are reset in every case, and the toolbox refresh follows
                // outside the lock.
                _properties = null;
            }
            Update();
        }
    }
}
