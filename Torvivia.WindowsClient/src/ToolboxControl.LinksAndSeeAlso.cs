/*
 * Fills the "see also" tree of the toolbox for the shown content: its groups, its magnet
 * attachments nested by parent magnet, web links for editors, and its assignments to other
 * content, plus a panel of clickable child references below the preview. Each rebuild first
 * unsubscribes the name and icon handlers recorded in _groupNodes, _magnetNodes and
 * _contentassignNodes, then subscribes again for every node it creates. Detach commands call the
 * service, reset the cached references and rebuild the tree. String-matching helpers turn
 * conditions into sorted, non-overlapping match spans, and ShowPreview creates the page image
 * viewer once and only toggles it afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Element of the interface responsible for the display of information on the content and behavior rules
    /// </summary>
    public sealed partial class ToolboxControl : UserControl
    {
        /// <summary>
        /// Updated links to web-resources
        /// </summary>
        /// <param name="contentId">Content ID</param>
        public void UpdateWebLinks(Guid contentId)
        {
            // Updates meant for content other than the one shown are ignored, as are calls while
            // Content is not a TorviviaContent.
            if (contentId != ContentId)
                return;

            var torviviaContent = Content as TorviviaContent;
            if (torviviaContent == null)
                return;

            // Looked up by node Name, so this is null when the web links group is not in the tree.
            var webLinksNode = seeAlsoTreeView.Nodes["WebLinkNode"];
            // For non-editors the web links group and its children are removed; the internal link
            // node is left untouched.
            if (!Groups.Instance.IsEditor(torviviaContent.GroupId))
            {
                if (webLinksNode != null)
                {
                    webLinksNode.Nodes.Clear();
                    webLinksNode.Remove();
                }
                return;
            }

            // The internal link node is found by its Name, so repeated calls add it only once; its
            // Tag holds _internalLink.
            if(seeAlsoTreeView.Nodes["InternalLinkNode"] == null)
                seeAlsoTreeView.Nodes.Add(new TreeNode
                {
                    Text = ResourceStrings.Get("Toolbox.TabSeeAlso.InternalLink"),
                    ImageKey = Images16.WebLinkItem.Key,
                    SelectedImageKey = Images16.WebLinkItem.Key,
                    Tag = _internalLink,
                    Name = "InternalLinkNode"
                });

            // An existing group node is reused with its old children cleared, so the children
            // always mirror the current GetWebLinks result.
            if (webLinksNode == null)
                webLinksNode = seeAlsoTreeView.Nodes.Add("WebLinkNode", ResourceStrings.Get("Toolbox.TabSeeAlso.WebLinks"), Images16.WebLink.Key, Images16.WebLink.Key);
            else
                webLinksNode.Nodes.Clear();

            var webLinks = torviviaContent.GetWebLinks();
            // With no links the group node itself is removed, so an empty web links heading is not
            // left in the tree.
            if (webLinks.HasValues())
            {
                foreach (var webLink in webLinks)
                {
                    // The same text serves as label and tooltip; the Tag keeps the link object
                    // that CopyWebLink and DeleteWebLink read back from the selected node.
                    var link = webLink.GetText();
                    webLinksNode.Nodes.Add(new TreeNode
                    {
                        Tag = webLink,
                        Text = link,
                        ImageKey = Images16.WebLinkItem.Key,
                        SelectedImageKey = Images16.WebLinkItem.Key,
                        ToolTipText = link
                    });
                }
                webLinksNode.ExpandAll();
            }
            else
            {
                webLinksNode.Remove();
            }
        }

        /// <summary>
        /// Sets the references to other content elements
        /// </summary>
        /// <param name="contentId">Content ID</param>
        public void UpdateReferences(Guid contentId)
        {
            // Rebuilds only for the content being shown, passing the same object as both the
            // content and the direct content.
            if (Content is TorviviaContent torviviaContent && torviviaContent.Id == contentId)
                BuildSeeAlsoTreeView(torviviaContent, torviviaContent);
        }

        /// <summary>
        /// Копирует внутреннюю ссылку на текущий контент в системный буфер
        /// </summary>
        private void CopyInternalLink()
        {
            if(Content is TorviviaContent torviviaContent)
                Clipboard.SetText("torvivia://" + torviviaContent.Id.ToString("N"));
        }

        /// <summary>
        /// Копирует ссылку на web-ресурс в системный буфер
        /// </summary>
        private void CopyWebLink()
        {
            // Does nothing unless the selected node carries a web link in its Tag.
            if (seeAlsoTreeView.SelectedNode.Tag is TorviviaWebLink webLink)
                Clipboard.SetText(webLink.GetLink());
        }

        /// <summary>
        /// Удаляет выбранную ссылку на web-ресурс из базы
        /// </summary>
        private void DeleteWebLink()
        {
            if (!(seeAlsoTreeView.SelectedNode.Tag is TorviviaWebLink webLink))
                return;

            // Asks for confirmation only when Counter is above zero, with No as the default
            // button; at zero the link is deleted without asking.
            if (webLink.Counter > 0 && TorviviaMessageBox.ShowQuestion("Question.DeleteWebLinkFinally", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            if (Content is TorviviaContent torviviaContent)
                torviviaContent.DeleteWebLink(webLink);
        }

        /// <summary>
        /// Disattaching selected node Magnet
        /// </summary>
        /// <param name="groupId">Magnet group Id</param>
        private void DetachContentMagnetAssignment(Guid groupId)
        {
            // Without a selected node there is nothing to detach.
            if (seeAlsoTreeView == null || seeAlsoTreeView.SelectedNode == null)
                return;

            // The direct cast throws InvalidCastException if the selected node's Tag is not a
            // MagnetAttachment.
            var magnetAttachment = (MagnetAttachment)seeAlsoTreeView.SelectedNode.Tag;

            // The service call is handed over as a lambda together with the message type, group,
            // content id and the result that counts as success; the response it returns decides
            // what happens next.
            SetContentMagnetAttachmentResponse contentResponse = Program.MainForm.AddMessagePredicate<SetContentMagnetAttachmentResponse, SetContentMagnetAttachmentResult>(ItemMessageType.UnattachedContentFromMagnet, groupId, Content.Id,
                () => ServiceClient.TorviviaServiceClient.SetContentMagnetAttachment(new SetContentMagnetAttachmentArg { ContentIds = Content.Id.WrapInArray(), DeAttach = true, MagnetId = magnetAttachment.MagnetId }), SetContentMagnetAttachmentResult.Successfully);
            
            // On success the cached references are reset before the rebuild, which reads
            // MagnetAttachments and ContentReferences from this same object.
            if (contentResponse.Result == SetContentMagnetAttachmentResult.Successfully)
            {
                var torviviaContent = (TorviviaContent) Content;
                torviviaContent.ResetReferences();

                BuildSeeAlsoTreeView(torviviaContent, torviviaContent);
            }
            else
            {
                // On any other result the message predicate registered for this content is dropped
                // again.
                Program.MainForm.RemoveMessagePredicate(Content.Id);
            }
        }

        /// <summary>
        /// Removes the assignment between the shown content and the selected reference; the direct
        /// cast throws if the selected Tag is not a ContentAssignment, and a failed response leaves
        /// the tree unchanged.
        /// </summary>
        private void DetachContentAssignment()
        {
            if (seeAlsoTreeView == null || seeAlsoTreeView.SelectedNode == null)
                return;

            var contentAssignment = (ContentAssignment)seeAlsoTreeView.SelectedNode.Tag;

            // Direction follows IsChildReference: for a child reference the shown content is the
            // parent and the referenced one the child; otherwise the referenced content is the
            // parent and the shown content the single child.
            var response = ServiceClient.TorviviaServiceClient.SetContentAssignment(new SetContentAssignmentArg
            {
                DeAssign = true,
                ParentId = contentAssignment.IsChildReference ? Content.Id : contentAssignment.ContentId,
                ChildIds = contentAssignment.IsChildReference ? contentAssignment.ContentId.WrapInArray() : Content.Id.WrapInArray()
            });

            //Update prev assignments
            if (response.Result == SetContentAssignmentResult.Successfully)
            {
                var torviviaContent = (TorviviaContent) Content;
                torviviaContent.ResetReferences();

                // The other side's references are reset too, but only if the group control has
                // that content loaded; otherwise the null-conditional call skips it.
                var torviviaContentToDeAssign = GroupControl.GetContentById(torviviaContent.GroupId, contentAssignment.ContentId);
                torviviaContentToDeAssign?.ResetReferences();

                BuildSeeAlsoTreeView(torviviaContent, torviviaContent);
            }
        }

        /// <summary>
        /// Построение дерева связанных с контентом правил и объектов
        /// </summary>
        /// <param name="torviviaContent">Контент</param>
        /// <param name="directTorviviaContent">
        /// Контент, сведения о котором, будут приведены в дереве
        /// (отличается от <paramref name="torviviaContent"/> только в случае, когда <paramref name="torviviaContent"/> - представление пользователя)
        /// </param>
        /// <returns>
        /// true - дерево заполнено
        /// false - нет
        /// </returns>
        private bool BuildSeeAlsoTreeView(ITorviviaContent torviviaContent, TorviviaContent directTorviviaContent)
        {
            // Handlers from the previous build are detached before the maps are cleared, so
            // holders do not keep updating nodes that are gone and handlers are not subscribed
            // twice.
            foreach (var kvp in _groupNodes)
            {
                var eventHolder = ContentEventHolder.Get(kvp.Key);
                eventHolder.NameChanged -= UpdateGroupName;
                eventHolder.IconChanged -= UpdateGroupIcon;
            }
            _groupNodes.Clear();

            foreach (var kvp in _magnetNodes)
            {
                var eventHolder = ContentEventHolder.Get(kvp.Key);
                eventHolder.NameChanged -= UpdateMagnetName;
                eventHolder.IconChanged -= UpdateMagnetIcon;
            }
            _magnetNodes.Clear();

            foreach (var kvp in _contentassignNodes)
                ContentEventHolder.Get(kvp.Key.ContentId).NameChanged -= ContentNameChanged;
            _contentassignNodes.Clear();

            // Clearing and the whole rebuild happen while updates are suspended; drawing resumes
            // when the suspender is disposed.
            using (seeAlsoTreeView.GetUpdateSuspender())
            {
                seeAlsoTreeView.Nodes.Clear();

                // вытаскиваем старый список изображений у дерева и уничтожаем его
                (seeAlsoTreeView.ImageList as IDisposable).TryDispose();

                // присваиваем новый пустой список изображений
                seeAlsoTreeView.ImageList = new ImageList
                {
                    ColorDepth = ColorDepth.Depth32Bit,
                    ImageSize = new Size(16, 16),
                    TransparentColor = Color.White
                };

                // The full tree is built only for a direct content that is real content; otherwise
                // only another user's shared groups can be shown.
                if (directTorviviaContent != null && directTorviviaContent.IsContent)
                {
                    //Контент групп
                    AddGroupsToSeeAlsoTreeView(Groups.Instance.TryGetGroup(torviviaContent.GroupId));

                    // добавление иконки для узла правил
                    seeAlsoTreeView.ImageList.Add(Images16.Magnet);

                    // заполнение иконкой узла правил
                    var magnetsNode = seeAlsoTreeView.Nodes["MagnetsNode"] ?? seeAlsoTreeView.Nodes.Add("MagnetsNode", ResourceStrings.Get("Toolbox.TabRules.MagnetNode"), Images16.Magnet.Key, Images16.Magnet.Key);
                    magnetsNode.Nodes.Clear();

                    // возвращаем присоединения контента к магнитам
                    var attachments = directTorviviaContent.MagnetAttachments;

                    // если прикреплений магнитов к данному контенту нет, то ничего не делаем
                    if (attachments.HasValues())
                    {
                        // Orders attachments by parent magnet id, then by name ignoring case, so
                        // siblings come out alphabetically.
                        Array.Sort(attachments, (m1, m2) =>
                        {
                            var parentComparison = m1.ParentMagnetId.CompareTo(m2.ParentMagnetId);
                            return parentComparison != 0 ? parentComparison : String.Compare(m1.Name, m2.Name, StringComparison.CurrentCultureIgnoreCase);
                        });

                        // Each pass places the attachments whose parent node already exists and
                        // defers the rest; for example, a child listed before its parent is
                        // deferred in pass one, the parent is placed, and the child lands under it
                        // in pass two.
                        while (attachments.Length > 0)
                        {
                            var newRoot = new List<MagnetAttachment>(attachments.Length);

                            foreach (var attachment in attachments)
                            {
                                TreeNode parentNode;
                                if (attachment.ParentMagnetId.IsEmpty())
                                    parentNode = magnetsNode;
                                else if (!_magnetNodes.TryGetValue(attachment.ParentMagnetId, out parentNode))
                                {
                                    newRoot.Add(attachment);
                                    continue;
                                }

                                // Each magnet's icon goes into the image list under its id, and
                                // the node refers to it by that key.
                                var key = attachment.MagnetId.ToString();
                                seeAlsoTreeView.ImageList.Images.Add(key, attachment.Image16().Image);

                                var node = new TreeNode(attachment.Name)
                                {
                                    Tag = attachment,
                                    ImageKey = key, SelectedImageKey = key
                                };
                                // Indexer assignment means a repeated magnet id overwrites the map
                                // entry instead of throwing.
                                _magnetNodes[attachment.MagnetId] = node;
                                parentNode.Nodes.Add(node);
                                // These subscriptions are undone at the start of the next rebuild
                                // through _magnetNodes.
                                var eventHolder = ContentEventHolder.Get(attachment.MagnetId);
                                eventHolder.NameChanged += UpdateMagnetName;
                                eventHolder.IconChanged += UpdateMagnetIcon;
                            
                            }

                            // Stops when a pass places nothing, so attachments whose parent never
                            // appears are left out instead of looping forever.
                            if (attachments.Length == newRoot.Count)
                                break;
                            attachments = newRoot.ToArray();
                        }
                    }
                    // A magnets heading with no children is removed.
                    if (magnetsNode.Nodes.IsNullOrEmpty())
                        magnetsNode.Remove();

                    //Удаление веб-ссылок у узла: может остаться от предыдущего контента
                    var webLinksNode = seeAlsoTreeView.Nodes["WebLinkNode"];
                    // Children may remain from the previously shown content, so they are cleared
                    // even when web links will not be rebuilt.
                    if (webLinksNode != null)
                        webLinksNode.Nodes.Clear();

                    // если разрешены к использованию веб-ссылки и пользователь имеет доступ на редактирование
                    if (Program.WebLinksEnabled && Groups.Instance.IsEditor(directTorviviaContent.GroupId))
                    {
                        // добавление иконок для веб-ссылок
                        seeAlsoTreeView.ImageList.Add(Images16.WebLink);
                        // The icons are added first because UpdateWebLinks refers to them by key.
                        seeAlsoTreeView.ImageList.Add(Images16.WebLinkItem);

                        // UpdateWebLinks does nothing unless this id matches ContentId and Content
                        // is a TorviviaContent.
                        UpdateWebLinks(directTorviviaContent.Id);
                    }

                    // добавление иконок для вложений контента
                    seeAlsoTreeView.ImageList.Add(Images16.ItemRef);
                    // Down arrow marks a child reference, up arrow a parent reference.
                    seeAlsoTreeView.ImageList.Add(Images16.ItemRefDown);
                    seeAlsoTreeView.ImageList.Add(Images16.ItemRefUp);

                    // заполнение иконкой узла контента
                    var contentAssignNode = seeAlsoTreeView.Nodes["ContentAssignNode"] ?? seeAlsoTreeView.Nodes.Add("ContentAssignNode", ResourceStrings.Get("Toolbox.TabSeeAlso.ItemRef"), Images16.ItemRef.Key, Images16.ItemRef.Key);
                    // The heading was just looked up or added after the tree was cleared, and its
                    // children are cleared before filling.
                    contentAssignNode.Nodes.Clear();

                    var contentReferences = directTorviviaContent.ContentReferences;
                    if (contentReferences.HasValues())
                    {
                        foreach (var contentAssignment in contentReferences)
                        {
                            // The label comes from the name cache rather than from the assignment
                            // itself.
                            var name = Cache.Names.Get(contentAssignment.ToContentId());
                            var imgKey = contentAssignment.IsChildReference ? Images16.ItemRefDown.Key : Images16.ItemRefUp.Key;

                            var treeNode = new TreeNode
                            {
                                Tag = contentAssignment,
                                Text = name,
                                ImageKey = imgKey,
                                SelectedImageKey = imgKey,
                                ToolTipText = name
                            };
                            // Dictionary.Add throws if an equal assignment appears twice in the
                            // list.
                            _contentassignNodes.Add(contentAssignment, treeNode);
                            contentAssignNode.Nodes.Add(treeNode);
                            // Keeps the label in step with renames; detached again at the next
                            // rebuild.
                            ContentEventHolder.Get(contentAssignment.ContentId).NameChanged += ContentNameChanged;
                        }
                    }

                    // An empty heading is removed; otherwise its children are expanded.
                    if (contentAssignNode.Nodes.IsNullOrEmpty())
                        contentAssignNode.Remove();
                    else
                        contentAssignNode.ExpandAll();

                    //Linked content into panel at the bottom of preview panel
                    var haslinkedContent = false;
                    // The bottom panel lists only child references; parent references appear in
                    // the tree alone.
                    if (contentReferences != null)
                    {
                        var linkedreferences = Array.FindAll(contentReferences, ca => ca.IsChildReference);
                        if (linkedreferences.Length > 0)
                        {
                            haslinkedContent = true;
                            // Rows and controls from earlier content are cleared before the new
                            // rows are added.
                            linkedContents.Controls.Clear();
                            linkedContents.RowStyles.Clear();
                            linkedContents.RowCount = 0;

                            foreach (var referenece in linkedreferences)
                            {
                                // The Tag carries group and content ids so the click handler can
                                // find the content without the assignment.
                                var linkedcontentLabel = new LabelBase
                                {
                                    AutoEllipsis = true,
                                    ForeColor = Color.White,
                                    Margin = new Padding(4),
                                    Text = referenece.Name,
                                    Dock = DockStyle.Top,
                                    AutoSize = true,
                                    Cursor = Cursors.Hand,
                                    Tag = new GroupContentId(torviviaContent.GroupId, referenece.ContentId)
                                };
                                linkedcontentLabel.Click += (sender, args) =>
                                {
                                    // Clicks on a control without a GroupContentId Tag are
                                    // ignored.
                                    if (!(((Control)sender).Tag is GroupContentId gcId))
                                        return;

                                    //Try get content from group.. if not need to query the server
                                    var toolboxItem = GroupControl.GetContentById(gcId.GroupId, gcId.ContentId) ?? 
                                        ServiceClient.TorviviaServiceClient.GetTorviviaContentById(new GetTorviviaContentByIdArg {Id = gcId.ContentId}).Content;
                                    // The toolbox switches to the linked content only when it was
                                    // found locally or returned by the server.
                                    if (toolboxItem != null)
                                        Program.MainForm.Toolbox.Show(toolboxItem);

                                };

                                // RowStyles.Add returns the new row index; the file-type icon goes
                                // in column 0 and the label in column 1, with a document icon when
                                // the extension has none.
                                var row = linkedContents.RowStyles.Add(new RowStyle());
                                linkedContents.Controls.Add(new PictureBox
                                {
                                    Image = SystemIcon16.Get(referenece.FileExt, Images16.Document).Image,
                                    AutoSize = true
                                }, 0, row);
                                linkedContents.Controls.Add(linkedcontentLabel, 1, row);
                            }
                        }
                    }
                    // The panel is hidden when there are no child references, which also hides
                    // labels left from earlier content.
                    linkedContentPanel.Visible = haslinkedContent;

                    seeAlsoTreeView.ExpandAll();
                    return true;
                }
                
                // For a user other than the one logged in, only the groups shared with them are
                // shown.
                if (torviviaContent is TorviviaUser && torviviaContent.Id != LogonDialog.AuthenticatedUserId)
                {
                    AddGroupsToSeeAlsoTreeView(Groups.Instance.GetCommonGroups(torviviaContent.Id));
                    seeAlsoTreeView.ExpandAll();
                    return true;
                }
            }
            // Reached for the logged-in user or non-content items: the tree stays cleared and
            // false is returned.
            return false;
        }

        private void AddGroupsToSeeAlsoTreeView(params TorviviaGroup[] groups)
        {
            // Added before the nodes because the group heading refers to this icon by key.
            seeAlsoTreeView.ImageList.Add(Images16.Group);

            var groupsNode = seeAlsoTreeView.Nodes["GroupsNode"] ?? seeAlsoTreeView.Nodes.Add("GroupsNode", ResourceStrings.Get("Toolbox.TabRules.GroupNode"), Images16.Group.Key, Images16.Group.Key);
            groupsNode.Nodes.Clear();

            // TryGetGroup may yield null, which params wraps as a one-element array, so null
            // entries are skipped below.
            if (groups.HasValues())
            {
                foreach (var torviviaGroup in groups)
                {
                    if (torviviaGroup != null)
                    {
                        var key = torviviaGroup.Id.ToString();

                        seeAlsoTreeView.ImageList.Images.Add(key, torviviaGroup.Image16().Image);
                        var node = new TreeNode(torviviaGroup.Name)
                        {
                            Tag = torviviaGroup,
                            ImageKey = key,
                            SelectedImageKey = key
                        };

                        // Dictionary.Add throws if the same group id is passed twice.
                        _groupNodes.Add(torviviaGroup.Id, node);
                        groupsNode.Nodes.Add(node);
                        var eventHolder = ContentEventHolder.Get(torviviaGroup.Id);
                        eventHolder.NameChanged += UpdateGroupName;
                        eventHolder.IconChanged += UpdateGroupIcon;
                    }
                }
            }
        }

        /// <summary>
        /// Walks a condition tree and files each multi-field condition under every field id it
        /// covers; stamped conditions and whole Nor groups are skipped, and any other condition
        /// type throws NotSupportedException. A condition over fields F1 and F2 ends up in both
        /// lists.
        /// </summary>
        private static void CollectSingleConditions(Condition condition, Dictionary<Guid, List<Condition>> dictionary)
        {
            if (condition is StampedCondition)
                return;

            var conditionGroup = condition as ConditionGroup;
            if (conditionGroup != null)
            {
                if (conditionGroup.Operator == LogicalOperator.Nor)
                    return;
                foreach (var subCondition in conditionGroup.SubConditions)
                    CollectSingleConditions(subCondition, dictionary);
            }
            else
            {
                var multiCondition = condition as MultiFieldCondition;
                if (multiCondition != null)
                {
                    foreach (var field in multiCondition.FieldIds)
                    {
                        List<Condition> conditions;
                        if (!dictionary.TryGetValue(field.FieldId, out conditions))
                            dictionary[field.FieldId] = conditions = new List<Condition>();

                        conditions.Add(multiCondition);
                    }
                }
                else
                    throw new NotSupportedException();
            }
        }

        #region " Making string matches "

        /// <summary>
        /// Each term becomes one pattern: words split on spaces are escaped and bounded by \b, with
        /// * turned into [\w]* and ? into any character, then joined by [\W]+; "foo ba*" gives
        /// \bfoo\b[\W]+\bba[\w]*\b, matching "Foo, bar" ignoring case.
        /// </summary>
        private static SearchMatch[] GetStringMatches(string text, string[] terms)
        {
            var result = new List<SearchMatch>();

            foreach (var term in terms)
            {
                var pattern = string.Join(@"[\W]+", term.Split(' ').Select(subTerm => "\\b" + Regex.Escape(subTerm).Replace(@"\*", @"[\w]*").Replace(@"\?", ".") + "\\b").ToArray());

                // Matches of different terms may overlap; they are not merged here.
                result.AddRange(Regex.Matches(text, pattern, RegexOptions.IgnoreCase).Cast<Match>().Select(match => new SearchMatch(match.Value, match.Index)));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Gathers matches from every condition, then sorts them and keeps only non-overlapping
        /// ones.
        /// </summary>
        private static SearchMatch[] Matches(string text, List<Condition> conditions)
        {
            var result = new List<SearchMatch>();

            foreach (var condition in conditions)
            {
                var terms = condition as MultiTermsStringCondition;
                switch (condition.ConditionType)
                {
                    // Every match of every term is added, with no check that terms occur together.
                    case ConditionType.ContainsAllStringsNearbyCondition:
                        if (terms == null)
                            throw new InvalidOperationException();
                        result.AddRange(GetStringMatches(text, terms.Terms.NullToEmpty()));
                        break;

                    case ConditionType.ContainsAnyStringCondition:
                    case ConditionType.ContainsAllStringsCondition:
                        if (terms == null)
                            throw new InvalidOperationException();

                        var extendedMatches = new List<SearchMatch>();
                        var add = true;

                        // For All, a single term with no match discards every match of this
                        // condition. For Any, terms with no match are skipped.
                        foreach (var term in terms.Terms.NullToEmpty())
                        {
                            // Built the same way as in GetStringMatches.
                            var pattern = string.Join(@"[\W]+", term.Split(' ').Select(subTerm => "\\b" + Regex.Escape(subTerm).Replace(@"\*", @"[\w]*").Replace(@"\?", ".") + "\\b").ToArray());

                            var matches = Regex.Matches(text, pattern, RegexOptions.IgnoreCase).Cast<Match>().Select(match => new SearchMatch(match.Value, match.Index)).ToArray();

                            if (matches.Length > 0)
                                extendedMatches.AddRange(matches);
                            else if (condition.ConditionType == ConditionType.ContainsAllStringsCondition)
                            {
                                add = false;
                                break;
                            }
                        }
                        if (add)
                            result.AddRange(extendedMatches);
                        break;

                    // \A anchors the pattern at the start of the text and there is no trailing \b,
                    // so each term matches at most once, as a prefix.
                    case ConditionType.FieldStartsWithAnyStringCondition:
                        if (terms == null)
                            throw new InvalidOperationException();

                        foreach (var term in terms.Terms.NullToEmpty())
                        {
                            var pattern = @"\A" + Regex.Escape(term).Replace(@"\*", @"[\w]*").Replace(@"\?", ".");

                            result.AddRange(Regex.Matches(text, pattern, RegexOptions.IgnoreCase).Cast<Match>().Select(match => new SearchMatch(match.Value, match.Index)));
                        }
                        break;

                    // Matches only when the whole text equals the value ignoring case, giving one
                    // span from index 0 over the value's length.
                    case ConditionType.StringEqualsCondition:
                        var stringEqualCondition = (StringEqualsCondition)condition;
                        var value = stringEqualCondition.Value;
                        if (value != null && string.Equals(value, text, StringComparison.OrdinalIgnoreCase))
                            result.Add(new SearchMatch(value, 0));
                        break;

                    // The stored pattern is used as is, without IgnoreCase, so matching is
                    // case-sensitive unless the pattern sets it.
                    case ConditionType.RegexCondition:
                        var regexCondition = (RegexCondition)condition;
                        var pattern2 = regexCondition.Pattern;
                        if (pattern2 != null)
                            result.AddRange(Regex.Matches(text, pattern2).Cast<Match>().Select(match => new SearchMatch(match.Value, match.Index)));
                        break;

                    // Any other condition type throws.
                    default:
                        throw new NotSupportedValueException<ConditionType>(condition.ConditionType);
                }
            }

            // After sorting by SearchMatch's own ordering, a match is kept only if it starts at or
            // after the end of the last kept one; spans (0,5), (3,4), (5,2) keep (0,5) and (5,2).
            result.Sort();

            var lastEnds = 0;

            var final = new List<SearchMatch>();

            foreach (var match in result)
                if (match.Index >= lastEnds)
                {
                    lastEnds = match.Index + match.Length;
                    final.Add(match);
                }

            return final.ToArray();
        }

        #endregion

        /// <summary>
        /// Returns whether the preview is shown; a null item shows nothing.
        /// </summary>
        private bool ShowPreview(ITorviviaContent torviviaContent)
        {
            if (torviviaContent == null)
                return false;

            // Once a viewer exists it is reused, and only panel visibility is synced to
            // _hidePreview.
            if (_imageViewer != null)
            {
                if (previewPanel.Visible == _hidePreview)
                    previewPanel.Visible = !_hidePreview;
                return !_hidePreview;
            }

            // Resolves the item for the selected version; the as-cast yields null for non-content
            // items.
            var toolboxItem = ToContentVersion(torviviaContent, _selectedVersion) as TorviviaContent;

            // The file preview menu item shows only for content items and never on the versions
            // tab.
            var showItemDocumentMenuItem = toolboxItem != null && toolboxItem.IsContent && toolboxTabs.SelectedTab != tabVersions;
            filePreviewMenuItem.Visible = showItemDocumentMenuItem;
            // Version 0 reads page infos by plain id; any other index reads them by id and the
            // version stored in _versionInfos at that index.
            Func<Guid, IList<PageInfo>> getPageInfos = (id) =>
                _selectedVersion == 0 ? ImagePreviews.PageInfos(id) : ImagePreviews.PageInfos(new VersionId(id, _versionInfos[_selectedVersion].Version));

            bool result = true;
            IList<PageInfo> pageInfos;
            // Short-circuiting means page infos are fetched only when every earlier check passes;
            // a null result also hides the panel.
            if (!showItemDocumentMenuItem || toolboxItem.FileImportPath == null || _hidePreview ||
                (pageInfos = getPageInfos(toolboxItem.Id)) == null)
            {
                previewPanel.Visible = result = false;
            }
            else
            {
                previewPanel.Controls.Clear();
                splitter.Visible = true;
                diffAndPreviewPanel.Visible = true;

                previewPanel.Visible = true;
                previewPanel.PerformLayout();
                // The content source is passed only when the item is the current version, and the
                // created viewer makes later calls take the reuse branch.
                _imageViewer = new ImageViewer(pageInfos, toolboxItem, toolboxItem.CurrentVersion ? _contentSource : null, getPageInfos) { Dock = DockStyle.Fill };
                previewPanel.Controls.Add(_imageViewer);
            }

            return result;
        }
    }
}
