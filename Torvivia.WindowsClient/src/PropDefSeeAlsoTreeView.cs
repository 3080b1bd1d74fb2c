/*
 * Shows, as a tree, where one property definition is referenced, grouped by group: archive
 * settings, magnets, search queries, stamps, other fields and counts of archived and non-archived
 * content. The constructor hands LoadReferences to Tools.StartTask. LoadReferences queries the
 * service, waits until OnHandleCreated or Dispose sets the shared _ready flag, then marshals the
 * response to SetReferences through Invoke. Until then the tree holds only a loading node. Nodes
 * that lead somewhere carry a RefTag, whose delegate runs on double-click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorvoMex;
using Torvivia.ClientExceptions;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using ZALVITRO.FormsUtilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public class PropDefSeeAlsoTreeView : ZALVITRO.FormsUtilities.Controls.TreeViewEx
    {
        #region DefaultImages

        /// <summary>
        /// RefNodeInfo's constructor indexes this map by its key, so every key a RefNodeInfo is
        /// built with must be listed, or the indexer throws KeyNotFoundException. The values are
        /// loaded into the ImageList, and nodes refer to them by Images16.Key.
        /// </summary>
        private static readonly Dictionary<string, Images16> DefaultImages = new Dictionary<string, Images16>
        {
            { NodeKey.LoadingNode, Images16.SeeAlso },
            { NodeKey.Group, Images16.Group },
            { NodeKey.ArchiveSettings, Images16.Settings },
            { NodeKey.Magnets, Images16.Magnet },
            { NodeKey.SearchQueries, Images16.SearchBoxSearch },
            { NodeKey.PersonalSearchQuery, Images16.PersonalSearchQuery },
            { NodeKey.GroupSearchQuery, Images16.GroupSearchQuery },
            { NodeKey.Stamps, Images16.Rubberstamp },
            { NodeKey.PropDefs, Images16.CubeGreen },
            { NodeKey.ArchivedContent, Images16.Archiving },
            { NodeKey.NonArchivedContent, Images16.Document }
        };

        #endregion

        private readonly Guid _propDefId;
        private readonly object _readySync = new object();
        /// <summary>
        /// A three-state handshake with the loader: null while no handle exists yet, true once
        /// OnHandleCreated has run, false once Dispose has run. It is set only under _readySync.
        /// </summary>
        private bool? _ready;

        public PropDefSeeAlsoTreeView(Guid propDefId)
        {
            _propDefId = propDefId;
            // The service call starts at construction, so it can run while the handle is still
            // being created; its result is applied only after _ready is set.
            Tools.StartTask(LoadReferences);
        }

        #region OverridedMethods

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The ImageList and the loading node are set up before _ready becomes true, so both
            // exist by the time SetReferences sees the flag.
            ImageList = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new System.Drawing.Size(16, 16),
                TransparentColor = System.Drawing.Color.White
            };
            
            ImageList.AddRange(DefaultImages.Values);

            RefNodeInfo.LoadingNode.AddToNodes(Nodes);
                       
            lock (_readySync)
            {
                // Only a null flag is turned true, so a handle created after Dispose cannot revive
                // the loader.
                if (!_ready.HasValue)
                    _ready = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Setting the flag to false ends the loader's wait loop and makes it return without
            // calling Invoke.
            lock (_readySync) { _ready = false; }

            base.Dispose(disposing);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);

            if (e.Node == null) return;

            // Group nodes, category headers, the loading node and unsaved search queries carry no
            // RefTag, so double-clicking them does nothing.
            var nodeTag = e.Node.Tag as RefTag;

            if (nodeTag == null)
                return;

            nodeTag.Follow();
        }

        #endregion

        private void LoadReferences()
        {
            GetPropertyDefinitionReferencesResponse resp;
            // A failed call is replaced by an error response, so the tree shows the not-loaded
            // caption instead of keeping the loading text.
            try
            {
                resp = ServiceClient.TorviviaServiceClient.GetPropertyDefinitionReferences(
                    new GetPropertyDefinitionReferencesArg { PropDefId = _propDefId });
            }
            catch (Exception ex)
            {
                // ReSharper disable once UnusedVariable
                var aex = new TorviviaClientException("Error loading references for PropertyDefinitionId: " + _propDefId, ex);
                resp = new GetPropertyDefinitionReferencesResponse { Result = GetPropertyDefinitionReferencesResult.ErrorGettingPropertyDefinitionReferences };
            }

            // Polls every 50 ms until OnHandleCreated or Dispose sets the flag; Invoke needs a
            // created handle.
            while (!_ready.HasValue)
                System.Threading.Thread.Sleep(50);

            lock (_readySync)
            {
                // A false flag means the control was disposed first, so the response is dropped.
                if (!_ready.Value)
                    return;
            }

            // Invoke runs SetReferences on the control's UI thread and blocks this task until it
            // returns.
            Invoke(new Action<GetPropertyDefinitionReferencesResponse>(SetReferences), resp);
        }

        /// <summary>
        /// On success it replaces the loading node with one node per group whose references are
        /// non-null and non-empty. Each group node gets category children only for the kinds
        /// present. On failure the loading node stays and only its caption changes.
        /// </summary>
        private void SetReferences(GetPropertyDefinitionReferencesResponse resp)
        {
            lock (_readySync)
            {
                // The flag is checked again under the lock, so a Dispose that ran after the
                // loader's check leaves the tree untouched.
                if (!(_ready ?? false)) return;

                using (this.GetUpdateSuspender())
                {
                    if (resp.Result != GetPropertyDefinitionReferencesResult.Successfully)
                    {
                        Nodes[NodeKey.LoadingNode].Text = ResourceStrings.Get("References.TreeNodeCaption.NotLoaded");
                    }
                    else
                    {
                        Nodes.RemoveByKey(NodeKey.LoadingNode);

                        // An empty success result leaves the tree with no nodes at all, because
                        // the loading node is already gone.
                        if (resp.Referenceses.IsNullOrEmpty()) return;

                        foreach (var gr in resp.Referenceses.Where(gr => gr.Value != null && !gr.Value.IsEmpty))
                        {
                            // The group node has no tag. Its Name, the id in N format, becomes the
                            // prefix of its category nodes' keys in RefNodeInfo.AddToNodes.
                            var subNodes = AddNode(Nodes, gr.Key.ToGroupId());
                            var gRefs = gr.Value;

                            if (gRefs.ArchiveSettingsOfGroup)
                                RefNodeInfo.ArchiveSettingsNode(gr.Key).AddToNodes(subNodes);

                            if (gRefs.MagnetIds.HasValues())
                            {
                                var magNodes = RefNodeInfo.MagnetsNode.AddToNodes(subNodes);

                                // Each magnet tag passes the group id, the magnet id and
                                // ToolboxTab.MagnetFields to GroupControl.ShowGroupWithMagnet.
                                foreach (var id in gRefs.MagnetIds)
                                    AddNode(magNodes, id.ToMagnetId(), new RefTag(gr.Key, id, ToolboxTab.MagnetFields, GroupControl.ShowGroupWithMagnet));
                            }

                            if (gRefs.SearchQueryReferences.HasValues())
                            {
                                var sqNodes = RefNodeInfo.SearchQueriesNode.AddToNodes(subNodes);

                                foreach (var sr in gRefs.SearchQueryReferences)
                                {
                                    // Personal/GroupSearchQuery
                                    var imageKey = DefaultImages[sr.UserId.IsEmpty() ? NodeKey.GroupSearchQuery : NodeKey.PersonalSearchQuery].Key;

                                    string key;
                                    string name;
                                    RefTag tag;

                                    // Not saved quick search query...
                                    if (sr.SearchQueryId.IsEmpty())
                                    {
                                        // An unsaved query has no id of its own, so its key joins
                                        // the user id in N format with the query name. Its caption
                                        // appends the username in parentheses, and it gets no tag.
                                        key = sr.UserId.ToStringN() + sr.SearchQueryName;
                                        name = sr.SearchQueryName.AppendWord(Cache.Names.GetUsername(sr.UserId).Parenthesize());
                                        tag = null;
                                    }
                                    else
                                    {
                                        key = sr.SearchQueryId.ToStringN();
                                        name = sr.SearchQueryName;
                                        tag = new RefTag(gr.Key, sr.SearchQueryId, null, (gId, sqId, tt) =>
                                        {
                                            var sqs = Cache.SearchQueries.Get(gId);

                                            TorviviaSearchQuery sq;
                                            // If the group's cached queries are empty or no longer
                                            // hold this id, the double-click does nothing.
                                            if (sqs.IsNullOrEmpty() || (sq = Array.Find(sqs, q => q.Id == sqId)) == null)
                                                return;

                                            Program.MainForm.ShowSearchTab(sq, false);
                                        });
                                    }

                                    var node = sqNodes.Add(key, name, imageKey, imageKey);
                                    node.Tag = tag;
                                }
                            }

                            if (gRefs.StampReferences.HasValues())
                            {
                                var stampNodes = RefNodeInfo.StampsNode.AddToNodes(subNodes);

                                foreach (var stampRef in gRefs.StampReferences.Where(stampRef => stampRef.Value != StampToFieldReferenceType.None))
                                {
                                    // The flags are tested in the order StampField,
                                    // VisualStampDef, then Actions. For example, a value with both
                                    // StampField and VisualStampDef gives StampFields.
                                    var tt = stampRef.Value.HasFlag(StampToFieldReferenceType.StampField)
                                        ? ToolboxTab.StampFields
                                        : stampRef.Value.HasFlag(StampToFieldReferenceType.VisualStampDef)
                                            ? ToolboxTab.StampDesign
                                            : ToolboxTab.Actions;

                                    AddNode(stampNodes, stampRef.Key.ToStampId(),
                                        new RefTag(gr.Key, stampRef.Key, tt, GroupControl.ShowGroupWithStamp),
                                        WinformsTools.Localize(stampRef.Value).Parenthesize());
                                }
                            }

                            if (gRefs.FieldIds.HasValues())
                            {
                                var propDef = RefNodeInfo.PropDefsNode.AddToNodes(subNodes);

                                var imageKey = DefaultImages[NodeKey.PropDefs].Key;
                                // Field nodes bypass AddNode: they always use the PropDefs image
                                // and take their caption from Cache.PropertyDefinitions.
                                foreach (var f in gRefs.FieldIds)
                                    propDef.Add(f.ToStringN(), Cache.PropertyDefinitions.GetCaption(f),
                                        imageKey, imageKey).Tag =
                                            new RefTag(gr.Key, f, ToolboxTab.None, GroupControl.ShowGroupWithField);
                            }

                            // The count is nullable. The lifted comparison is false for null, so a
                            // missing count adds no node, just like zero.
                            if (gRefs.ArchivedContent > 0)
                                RefNodeInfo.ArchivedContentNode(gr.Key, _propDefId, gRefs.ArchivedContent.Value).AddToNodes(subNodes);

                            if (gRefs.NonArchivedContent > 0)
                                RefNodeInfo.NonArchivedContentNode(gr.Key, _propDefId, gRefs.NonArchivedContent.Value).AddToNodes(subNodes);
                        }

                        // When only one group node results, it is expanded at once.
                        if (Nodes.Count == 1)
                            Nodes[0].Expand();
                    }
                }
            }
        }

        [NotNull]
        private TreeNode AddNode([NotNull] TreeNodeCollection nodes, ContentId id, [CanBeNull]RefTag refTag = null, string appendToName = null)
        {
            // A cached per-item icon is added to the ImageList so that its key resolves. Without
            // one, the content type's image is used.
            var icon = Cache.Icons.Get16(id);

            if (icon == null)
                icon = id.ContentType.ToImage16();
            else
                ImageList.Add(icon);

            // The node key is the item id in N format. When appendToName is given, it is added to
            // the cached name as an extra word.
            var node = nodes.Add(id.Id.ToStringN(), Cache.Names.Get(id).AppendWord(appendToName), icon.Key, icon.Key);
            node.Tag = refTag;

            return node;
        }

        private static class NodeKey
        {
            public const string LoadingNode = "LoadingNode";

            public const string Group = "Group";
            public const string ArchiveSettings = "ArchiveSettings";

            public const string Magnets = "Magnets";
            public const string SearchQueries = "SearchQueries";
            public const string PersonalSearchQuery = "PersonalSearchQuery";
            public const string GroupSearchQuery = "GroupSearchQuery";
            public const string Stamps = "Stamps";
            public const string PropDefs = "PropDefs";

            public const string ArchivedContent = "ArchivedContent";
            public const string NonArchivedContent = "NonArchivedContent";
        }

        /// <summary>
        /// Describes a fixed category node: its key, image, caption and optional tag. Tagless kinds
        /// are shared static instances, while kinds whose tag captures a group id are created per
        /// call.
        /// </summary>
        private sealed class RefNodeInfo
        {
            #region Static members

            public static readonly RefNodeInfo LoadingNode = new RefNodeInfo(NodeKey.LoadingNode);

            /// <summary>
            /// The id slot is Guid.Empty because double-clicking shows the group alone in the main
            /// form's toolbox.
            /// </summary>
            public static RefNodeInfo ArchiveSettingsNode(Guid groupId) => new RefNodeInfo(NodeKey.ArchiveSettings,
                new RefTag(groupId, Guid.Empty, null, (gId, id, tt) => Program.MainForm.Toolbox.Show(Groups.Instance.TryGetGroup(gId))));

            public static readonly RefNodeInfo MagnetsNode = new RefNodeInfo(NodeKey.Magnets);

            public static readonly RefNodeInfo SearchQueriesNode = new RefNodeInfo(NodeKey.SearchQueries);

            public static readonly RefNodeInfo StampsNode = new RefNodeInfo(NodeKey.Stamps);

            public static readonly RefNodeInfo PropDefsNode = new RefNodeInfo(NodeKey.PropDefs);

            /// <summary>
            /// Double-clicking searches the group for content that has the property and an archive
            /// end date on or after now. DateTime.Now is read when the delegate runs, that is, at
            /// the click. The count goes into the caption.
            /// </summary>
            public static RefNodeInfo ArchivedContentNode(Guid groupId, Guid propDefId, long count) =>
                new RefNodeInfo(NodeKey.ArchivedContent,
                    new RefTag(groupId, propDefId, null, (gId, pdId, tt) => Program.MainForm.ShowSearchTab(gId, null, new ConditionGroup
                    {
                        Operator = LogicalOperator.And,
                        SubConditions = new Condition[]
                        {
                            new FieldExistsCondition
                            {
                                FieldIds = new SearchFieldId(pdId, ContentType.Content).WrapInArray()
                            },
                            new GtoeDateTimeCondition
                            {
                                FieldIds = new SearchFieldId(PropertyDefinitionInfo.ArchiveEndDate.Id, ContentType.Content).WrapInArray(),
                                Date = DateTime.Now
                            }
                        }
                    })),
                    count);

            /// <summary>
            /// The opposite search: content that has the property and either no archive end date or
            /// one on or before now.
            /// </summary>
            public static RefNodeInfo NonArchivedContentNode(Guid groupId, Guid propDefId, long count) =>
                new RefNodeInfo(NodeKey.NonArchivedContent,
                    new RefTag(groupId, propDefId, null, (gId, pdId, tt) => Program.MainForm.ShowSearchTab(gId, null, new ConditionGroup
                    {
                        Operator = LogicalOperator.And,
                        SubConditions = new Condition[]
                        {
                            new FieldExistsCondition
                            {
                                FieldIds = new SearchFieldId(pdId, ContentType.Content).WrapInArray(),
                            },
                            new ConditionGroup
                            {
                                Operator = LogicalOperator.Or,
                                SubConditions = new Condition[]
                                {
                                    new FieldNotExistsCondition
                                    {
                                        FieldIds = new SearchFieldId(PropertyDefinitionInfo.ArchiveEndDate.Id, ContentType.Content).WrapInArray()
                                    },
                                    new LtoeDateTimeCondition
                                    {
                                        FieldIds = new SearchFieldId(PropertyDefinitionInfo.ArchiveEndDate.Id, ContentType.Content).WrapInArray(),
                                        Date = DateTime.Now
                                    }
                                }
                            }
                        }
                    })),
                    count);

            #endregion

            private readonly string _key;
            private readonly Images16 _image;
            private readonly RefTag _tag;
            private readonly string _text;

            /// <summary>
            /// The caption is the resource "References.TreeNodeCaption." plus the key. It is passed
            /// through string.Format only when textArgs are given, as with the content nodes'
            /// count.
            /// </summary>
            private RefNodeInfo(string key, RefTag tag = null, params object[] textArgs)
            {
                _key = key;
                _image = DefaultImages[key];
                _tag = tag;
                _text = ResourceStrings.Get("References.TreeNodeCaption." + key);

                if (textArgs.HasValues())
                    _text = string.Format(_text, textArgs);
            }

            [NotNull]
            public TreeNodeCollection AddToNodes([NotNull] TreeNode node)
            {
                // The child's key is the parent's Name plus the category key, for example a
                // group's N-format id followed by "Magnets", so keys stay distinct across groups.
                // The child's collection is returned so the caller can fill it.
                var n = node.Nodes.Add(node.Name + _key, _text, _image.Key, _image.Key);
                n.Tag = _tag;
                return n.Nodes;
            }

            public void AddToNodes([NotNull] TreeNodeCollection nodes)
            {
                // This form adds a tagless node. It is used for the loading node, which
                // SetReferences then finds or removes by NodeKey.LoadingNode.
                nodes.Add(_key, _text, _image.Key, _image.Key);
            }
        }

        /// <summary>
        /// Follow calls the stored delegate with the group id, target id and toolbox tab fixed at
        /// construction.
        /// </summary>
        private sealed class RefTag
        {
            private readonly Guid _groupId;
            private readonly Guid _id;
            private readonly ToolboxTab? _toolboxTab;
            private readonly Action<Guid, Guid, ToolboxTab?> _follow;

            public RefTag(Guid groupId, Guid id, ToolboxTab? toolboxTab, [NotNull] Action<Guid, Guid, ToolboxTab?> follow)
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
    }
}
