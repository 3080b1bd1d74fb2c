/*
 * Shows, in a tree, what refers to one stamp within one group: magnets, saved search queries, and
 * counts of archived and non-archived stamped content. The constructor starts LoadReferences
 * through Tools.StartTask; that method calls the service, waits until the control's handle exists,
 * then uses Invoke to run SetReferences, which replaces the loading node with the results. Both
 * methods and the UI lifecycle overrides share the nullable _ready flag, guarded by _readySync.
 * Double-clicking a node runs the RefTag stored in its Tag, which opens the matching group or
 * search view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using System.Threading;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using Torvivia.ClientExceptions;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;

namespace Torvivia.WindowsClient
{
    public class StampSeeAlsoTreeView : TreeViewEx
    {
        /// <summary>
        /// Guards _ready, so that handle creation, disposal and the tree update in SetReferences
        /// never overlap.
        /// </summary>
        private readonly object _readySync = new object();
        private readonly Guid _stampId;
        private readonly Guid _groupId;
        /// <summary>
        /// Null means the handle does not exist yet, true means the handle exists and the control
        /// is live, and false means the control has been disposed.
        /// </summary>
        private bool? _ready;

        public StampSeeAlsoTreeView(Guid stampId, Guid groupId)
        {
            _stampId = stampId;
            _groupId = groupId;

            // Loading starts before the handle exists, so LoadReferences must wait for
            // OnHandleCreated before it can call Invoke.
            Tools.StartTask(LoadReferences);
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The image list is built here so that node image keys resolve. AddNode adds further
            // icons to it later.
            ImageList = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit, 
                ImageSize = new System.Drawing.Size(16, 16), 
                TransparentColor = System.Drawing.Color.White
            };
            ImageList.AddRange(DefaultImages.Values);

            // This placeholder root is later relabelled as not loaded if the call fails, or
            // removed on success.
            RefNodeInfo.LoadingNode.AddToNodes(Nodes);

            lock (_readySync)
            {
                // Only a null flag becomes true, so a control that was disposed first stays false.
                if (!_ready.HasValue)
                {
                    _ready = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (_readySync)
            {
                // A pending LoadReferences or SetReferences sees false and returns without
                // touching the control. Taking the lock also makes Dispose wait until a running
                // SetReferences has finished.
                _ready = false;
            }
            base.Dispose(disposing);
        }
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);

            if (e.Node == null) return;

            // Nodes without a RefTag do nothing when double-clicked. Examples are structural nodes
            // and search queries that have no id.
            var refTag = e.Node.Tag as RefTag;
            if (refTag != null)
            {
                refTag.Follow();
            }
        }
        private void LoadReferences()
        {
            GetStampReferencesResponse resp;
            try
            {
                resp = ServiceClient.TorviviaServiceClient.GetStampReferences(new GetStampReferencesArg
                {
                    StampId = _stampId
                });
            }
            catch (Exception ex)
            {
                // A failed call is turned into a response carrying an error result, so
                // SetReferences still runs and shows the not-loaded caption.
                new TorviviaClientException("Error loading references for StampId: " + _stampId, ex);
                resp = new GetStampReferencesResponse
                {
                    Result = GetStampReferencesResult.ErrorGettingStampReferences
                };
            }

            // The loop polls every 50 ms until OnHandleCreated or Dispose sets the flag, because
            // Invoke needs a window handle.
            while (!_ready.HasValue)
            {
                Thread.Sleep(50);
            }

            lock (_readySync)
            {
                // False here means the control was disposed before or instead of getting a handle,
                // so nothing is marshalled.
                if (!_ready.Value)
                {
                    return;
                }
            }

            // Invoke runs SetReferences on the thread that owns the control and blocks until it
            // returns.
            Invoke(new Action<GetStampReferencesResponse>(SetReferences), resp);
        }

        private void SetReferences(GetStampReferencesResponse resp)
        {
            // The flag is checked again under the lock because Dispose may have run between the
            // check in LoadReferences and this call.
            lock (_readySync)
            {
                if (!_ready.GetValueOrDefault())
                {
                    return;
                }

                // The update suspender batches all node changes into a single redraw.
                using (this.GetUpdateSuspender())
                {
                    // Any result other than Successfully leaves the loading node in place with an
                    // error caption and adds no reference nodes.
                    if (resp.Result != GetStampReferencesResult.Successfully)
                    {
                        Nodes[NodeKey.LoadingNode].Text = ResourceStrings.Get("References.TreeNodeCaption.NotLoaded");
                        return;
                    }
                    Nodes.RemoveByKey(NodeKey.LoadingNode);

                    // On success with no references, the tree ends up empty because the loading
                    // node has already been removed.
                    if (resp.References == null || resp.References.IsEmpty)
                    {
                        return;
                    }

                    // The group node becomes the only root. Each category below is added under it
                    // only if it has entries or a positive count.
                    var groupNode = AddNode(Nodes, _groupId.ToGroupId());
                    StampReferences references = resp.References;
                    if (references.MagnetIds.HasValues())
                    {
                        var magnetsNodes = RefNodeInfo.MagnetsNode.AddToNodes(groupNode);
                        foreach (var magnetId in references.MagnetIds)
                        {
                            AddNode(magnetsNodes, magnetId.ToMagnetId(), new RefTag(_groupId, magnetId, ToolboxTab.MagnetFields, GroupControl.ShowGroupWithMagnet));
                        }
                    }
                    if (references.SearchQueryReferences.HasValues())
                    {
                        var searchQueriesNodes = RefNodeInfo.SearchQueriesNode.AddToNodes(groupNode);
                        foreach (var searchQueryRef in references.SearchQueryReferences)
                        {
                            // An empty UserId selects the group search query image, and any other
                            // UserId selects the personal one.
                            var imgKey = DefaultImages[searchQueryRef.UserId.IsEmpty() ? "GroupSearchQuery" : "PersonalSearchQuery"].Key;

                            string key;
                            string caption;
                            RefTag refTag;
                            // A query with an empty id cannot be opened. Its key and caption are
                            // therefore built from the user and the name, and its Tag stays null
                            // so double-clicking it does nothing.
                            if (searchQueryRef.SearchQueryId.IsEmpty())
                            {
                                key = searchQueryRef.UserId.ToStringN() + searchQueryRef.SearchQueryName;
                                caption = searchQueryRef.SearchQueryName.AppendWord(
                                    Cache.Names.GetUsername(searchQueryRef.UserId)
                                         .Parenthesize());
                                refTag = null;
                            }
                            else
                            {
                                key = searchQueryRef.SearchQueryId.ToStringN();
                                caption = searchQueryRef.SearchQueryName;
                                // The lambda looks the query up at click time, so it uses the
                                // cached queries that exist then. It silently does nothing if the
                                // cache is empty or no longer holds the id.
                                refTag = new RefTag(_groupId,
                                    searchQueryRef.SearchQueryId,
                                    null,
                                    (gId, sqId, tt) =>
                                    {
                                        var queries = Cache.SearchQueries.Get(gId);
                                        if (queries.IsNullOrEmpty())
                                        {
                                            return;
                                        }

                                        var searchQuery = Array.Find(queries, q => q.Id == sqId);
                                        if (searchQuery == null)
                                        {
                                            return;
                                        }

                                        Program.MainForm.ShowSearchTab(searchQuery);
                                    });
                            }

                            // The same image key is used for the normal and the selected state.
                            searchQueriesNodes.Add(key, caption, imgKey, imgKey).Tag = refTag;
                        }
                    }
                    // Each count node opens a search restricted to this stamp. The count fills the
                    // node's caption format.
                    if (references.ArchivedContent > 0)
                    {
                        RefNodeInfo.ArchivedContentNode(
                                _groupId,
                                _stampId,
                                references.ArchivedContent)
                            .AddToNodes(groupNode);
                    }
                    if (references.NonArchivedContent > 0)
                    {
                        RefNodeInfo.NonArchivedContentNode(
                                _groupId,
                                _stampId,
                                references.NonArchivedContent)
                            .AddToNodes(groupNode);
                    }

                    // After the loading node is removed, index 0 is the group node, so this
                    // expands its category children.
                    Nodes[0].Expand();
                }
            }
        }

        [NotNull]
        private TreeNode AddNode([NotNull]TreeNodeCollection nodes, ContentId id, RefTag refTag = null, string appendToName = null)
        {
            // A cached icon is added to the image list so that its key resolves. Without one, the
            // icon for the content type is used.
            var imgInfo = Cache.Icons.Get16(id);
            if (imgInfo == null)
            {
                imgInfo = id.ContentType.ToImage16();
            }
            else
            {
                ImageList.Add(imgInfo);
            }

            // The node is keyed by the id's string form, and its caption is the cached name
            // followed by appendToName when that is given.
            var node = nodes.Add(id.Id.ToStringN(),
                Cache.Names.Get(id)
                     .AppendWord(appendToName),
                imgInfo.Key,
                imgInfo.Key);
            node.Tag = refTag;
            return node;
        }

        /// <summary>
        /// Describes a fixed kind of node: its key, its default image, its caption from resources
        /// and an optional RefTag. Captions are looked up under "References.TreeNodeCaption."
        /// followed by the key.
        /// </summary>
        private sealed class RefNodeInfo
        {
            public static readonly RefNodeInfo LoadingNode = new RefNodeInfo(NodeKey.LoadingNode);
            public static readonly RefNodeInfo MagnetsNode = new RefNodeInfo(NodeKey.Magnets);
            public static readonly RefNodeInfo SearchQueriesNode = new RefNodeInfo(NodeKey.SearchQueries);

            private readonly string _key;
            private readonly Images16 _image;
            private readonly RefTag _tag;
            private readonly string _text;

            /// <summary>
            /// The key also selects the image from DefaultImages, so every key passed in must be
            /// present in that dictionary.
            /// </summary>
            private RefNodeInfo(string key, RefTag tag = null, params object[] textArgs)
            {
                _key = key;
                _image = DefaultImages[key];
                _tag = tag;
                _text = ResourceStrings.Get("References.TreeNodeCaption." + key);
                // When arguments are given, the resource caption is used as a format string. For
                // example, a count of 12 fills its first placeholder.
                if (textArgs.HasValues())
                {
                    _text = string.Format(_text, textArgs);
                }
            }

            [NotNull]
            public TreeNodeCollection AddToNodes([NotNull]TreeNode node)
            {
                var n = node.Nodes.Add(node.Name + _key, _text, _image.Key, _image.Key);
                n.Tag = _tag;
                return n.Nodes;
            }

            public void AddToNodes([NotNull]TreeNodeCollection nodes)
            {
                nodes.Add(_key, _text, _image.Key, _image.Key);
            }

            public static RefNodeInfo ArchivedContentNode(Guid groupId, Guid stampId, long count)
            {
                // The search matches content stamped with this stamp where ArchiveEndDate meets a
                // GtoeDateTimeCondition against the current time. DateTime.Now is read when the
                // node is double-clicked, not when it is built.
                return new RefNodeInfo(NodeKey.ArchivedContent,
                    new RefTag(groupId, stampId, null, (gId, stId, tt) =>
                    {
                        Program.MainForm.ShowSearchTab(gId,
                            null,
                            new ConditionGroup
                            {
                                Operator = LogicalOperator.And,
                                SubConditions = new Condition[]
                                {
                                    new ContentIsStampedCondition
                                    {
                                        StampId = stId
                                    },
                                    new GtoeDateTimeCondition
                                    {
                                        FieldIds = new[]
                                        {
                                            new SearchFieldId(PropertyDefinitionInfo.ArchiveEndDate.Id, GarleVia.ContentType.Stamp)
                                        },
                                        Date = DateTime.Now
                                    }
                                }
                            });
                    }),
                    count);
            }

            public static RefNodeInfo NonArchivedContentNode(Guid groupId, Guid stampId, long count)
            {
                // The search matches content stamped with this stamp where ArchiveEndDate is
                // either missing or meets an LtoeDateTimeCondition against the time of the click.
                // The Or group keeps stamps that have no end date.
                return new RefNodeInfo(NodeKey.NonArchivedContent,
                    new RefTag(groupId, stampId, null, (gId, stId, tt) =>
                    {
                        Program.MainForm.ShowSearchTab(gId,
                            null,
                            new ConditionGroup
                            {
                                Operator = LogicalOperator.And,
                                SubConditions = new Condition[]
                                {
                                    new ContentIsStampedCondition
                                    {
                                        StampId = stId
                                    },
                                    new ConditionGroup
                                    {
                                        Operator = LogicalOperator.Or,
                                        SubConditions = new Condition[]
                                        {
                                            new FieldNotExistsCondition
                                            {
                                                FieldIds = new[]
                                                {
                                                    new SearchFieldId(PropertyDefinitionInfo.ArchiveEndDate.Id, GarleVia.ContentType.Stamp)
                                                }
                                            },
                                            new LtoeDateTimeCondition
                                            {
                                                FieldIds = new[]
                                                {
                                                    new SearchFieldId(PropertyDefinitionInfo.ArchiveEndDate.Id, GarleVia.ContentType.Stamp)
                                                },
                                                Date = DateTime.Now
                                            }
                                        }
                                    }
                                }
                            });
                    }),
                    count);
            }
        }

        /// <summary>
        /// Holds a group id, a target id and an optional toolbox tab, and passes all three to the
        /// stored delegate when the node is followed.
        /// </summary>
        private sealed class RefTag
        {
            private readonly Guid _groupId;
            private readonly Guid _id;
            private readonly ToolboxTab? _toolboxTab;
            private readonly Action<Guid, Guid, ToolboxTab?> _follow;

            public RefTag(Guid groupId, Guid id, ToolboxTab? toolboxTab, [NotNull]Action<Guid, Guid, ToolboxTab?> follow)
            {
                _groupId = groupId;
                _id = id;
                _toolboxTab = toolboxTab;
                _follow = follow;
            }

            public void Follow()
            {
                _follow(_groupId, _id, _toolboxTab);
            }
        }

        /// <summary>
        /// These keys serve as tree node keys, as DefaultImages keys and as suffixes of resource
        /// caption names.
        /// </summary>
        private static class NodeKey
        {
            public const string LoadingNode = "LoadingNode";
            public const string Group = "Group";
            public const string Magnets = "Magnets";
            public const string SearchQueries = "SearchQueries";
            public const string PersonalSearchQuery = "PersonalSearchQuery";
            public const string GroupSearchQuery = "GroupSearchQuery";
            public const string ArchivedContent = "ArchivedContent";
            public const string NonArchivedContent = "NonArchivedContent";
        }

        /// <summary>
        /// Every value here is added to the control's image list in OnHandleCreated. Nodes refer to
        /// these images through each entry's Key.
        /// </summary>
        private static readonly Dictionary<string, Images16> DefaultImages = new Dictionary<string, Images16>
        {
            { NodeKey.LoadingNode, Images16.SeeAlso },
            { NodeKey.Group, Images16.Group },
            { NodeKey.Magnets, Images16.Magnet },
            { NodeKey.SearchQueries, Images16.SearchBoxSearch },
            { NodeKey.PersonalSearchQuery, Images16.PersonalSearchQuery },
            { NodeKey.GroupSearchQuery, Images16.GroupSearchQuery },
            { NodeKey.ArchivedContent, Images16.Archiving },
            { NodeKey.NonArchivedContent, Images16.Document },
        };
    }
}
