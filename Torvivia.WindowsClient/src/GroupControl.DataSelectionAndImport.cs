/*
 * Looks up, refreshes and selects the group's magnets, stamps and content rows, and imports
 * dropped files and folders into the desktop or into a magnet. Stamps are fetched from the service
 * once, on first request, and kept in _stamps under _stampsSync; magnet nodes are found through
 * _magnetNodes; changes to the tree are passed through InvokeAction. After a server-side change,
 * DoUpdateContent refreshes the data view, the cached magnets and the cached stamps in turn. A
 * drop goes through DropFiles and ImportFiles, which sort the paths, may map folders to existing
 * magnets with MapFoldersToMagnets, hand the work to FileImporter and then redraw the content with
 * ShowContent(true).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.FormsUtilities;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
  public sealed partial class GroupControl : UserControl
  {
    #region Init

    /// <summary>Gets if the personal details viewType is set.</summary>
    private bool PersonalDetailsView
    {
      get
      {
        // Goes by the data view's own Personal flag, not by ViewType.
        return contentDataView.Personal;
      }
    }

    private void EditDetailsView()
    {
      // Assigns ViewType only when it differs, so an existing personal-details view is not set a
      // second time.
      if (ViewType != TorviviaContentDataViewType.PersonalDetails)
      {
        ViewType = TorviviaContentDataViewType.PersonalDetails;
      }
      Program.MainForm.Toolbox.Show(contentDataView.BranchColumns);
    }

    private bool ShowSubMagnetContents { get; set; }

    private void ToggleShowSubMagnetContents()
    {
      ShowSubMagnetContents = !ShowSubMagnetContents;
      // Redraws the content so the new flag takes effect at once.
      ShowContent(false);
    }

    #endregion

    #region Helper methods and functions

    #region Get data Methods/Fcns

    private TorviviaStamp[] GetStamps()
    {
      // Double-checked lock: the outer check skips locking once stamps are loaded, and the inner
      // check keeps two threads from both calling the service.
      if (_stamps == null)
      {
        lock (_stampsSync)
        {
          if (_stamps == null)
          {
            GetStampsResponse res = ServiceClient.GetStamps(new GetStampsArg(_groupId));
            if (res.Result != GetStampsResult.Successfully)
            {
              // A failed call caches nothing, so the next call asks the service again.
              return Empty<TorviviaStamp>.Array;
            }
            _stamps = new List<TorviviaStamp>(res.Stamps.NullToEmpty());
          }
        }
      }
      // ToArray hands callers a new array, so they cannot change the cached list.
      return _stamps.ToArray();
    }

    private TorviviaStamp GetStamp(Guid id)
    {
      lock (_stampsSync)
      {
        // Never fetches: returns null until GetStamps has loaded the cache.
        return _stamps == null ? null : _stamps.FindById(id);
      }
    }

    private TorviviaContent GetContentById(Guid id)
    {
      MagnetNode mNode;
      if (_magnetNodes.TryGetValue(id, out mNode))
      {
        return mNode.Magnet;
      }
      // Tries loaded magnet nodes first, then cached stamps, then the data view's rows; the "as"
      // cast yields null when the row is missing or is not a TorviviaContent.
      return GetStamp(id) ?? contentDataView.GetRowById(TorviviaContent.GetRowId(id)) as TorviviaContent;
    }

    [CanBeNull]
    private TorviviaMagnet GetMagnetById(Guid id)
    {
      MagnetNode mNode;
      // Only magnets whose nodes are loaded in the tree are found; no service call is made.
      if (!_magnetNodes.TryGetValue(id, out mNode))
      {
        return null;
      }
      return mNode.Magnet;
    }

    
    private Guid GetCurrentMagnetId()
    {
      MagnetNode mNode = treeView.SelectedNode as MagnetNode;
      if (mNode != null)
      {
        return mNode.Id;
      }
      // Guid.Empty when nothing is selected or the selection is not a magnet.
      return Guid.Empty;
    }

    #endregion

    private void GenerateMagnetStructure(TorviviaMagnet[] magnets)
    {
      // The work is passed to InvokeAction because it changes treeView.
      this.InvokeAction(() =>
        {
          int l = magnets.Length;

          // magnets[l-1] hangs directly under this node and each earlier entry one level deeper;
          // for [C, B, A] the result is A, then B under A, then C under B.
          TreeNode parent = treeView.Nodes[1];
          // The rest can be added backwards since the list is sorted ascending.
          for (int i = l;;)
          {
            // Pre-decrement, so the first index used is l-1 and an empty array stops the loop at
            // once.
            if (--i < 0)
            {
              break;
            }
            var pMagnet = magnets[i];
            // See if the TreeNode already exists.
            int l2 = parent.Nodes.Count;
            TreeNodeCollection nodes = parent.Nodes;
            bool found = false;
            // Only MagnetNode children are compared; other nodes at the same level are skipped.
            for (int j = 0; j < l2; j++)
            {
              MagnetNode mn = nodes[j] as MagnetNode;
              if (mn != null)
              {
                if (mn.Id == pMagnet.Id)
                {
                  found = true;
                  // An existing node is reused and becomes the parent for the next, deeper magnet.
                  parent = mn;
                  break;
                }
              }
            }
            // Add it if it doesn't.
            if (!found)
            {
              var mNode = new MagnetNode(pMagnet, GetImageKey(pMagnet.Id, pMagnet.Image16()), this);
              parent.Nodes.Add(mNode);
              parent = mNode;
              // Last magnet added, so make it the selected node.
              if (i == 0)
              {
                // The flag is raised only for the duration of this SelectNode call. Selection
                // happens only when the deepest magnet (index 0) had to be created.
                _ignoreExpandSelection = true;
                SelectNode(mNode, ToolboxTab.None);
                _ignoreExpandSelection = false;
              }
            }
          }
        }, false);
    }

    /// <summary>
    /// Updates the cached contents, magnets and stamps with the given IDs.
    /// </summary>
    /// <param name="contentIds">The IDs of the contents that were updated</param>
    private void DoUpdateContent(Guid[] contentIds)
    {
      // Each step refreshes a separate cache, and ids that a cache does not hold are ignored
      // there.
      UpdateContents(contentIds);
      UpdateMagnets(contentIds);
      UpdateStamps(contentIds);
    }

    private void UpdateContents(Guid[] contentIds)
    {
      // The data view is not refreshed while the desktop area is shown.
      if (_nodeArea != NodeArea.Desktop)
      {
        contentDataView.UpdateContents(contentIds);
      }
    }

    private void UpdateMagnets(IEnumerable<Guid> contentIds)
    {
      lock (_nodesSync)
      {
        this.InvokeAction(() =>
        {
          // Only ids that already have a magnet node are requested, so ids of plain contents or
          // stamps cost no service call.
          Guid[] mids = _magnetNodes.Select(node => node.Id).Intersect(contentIds).ToArray();
          if (mids.Length <= 0)
          {
            return;
          }
          GetMagnetsByIdsResponse res = ServiceClient.GetMagnetsByIds(new GetMagnetsByIdsArg(mids));
          if (res.Result != GetMagnetsByIdsResult.Successfully || !res.Magnets.HasValues())
          {
            return;
          }
          foreach (TorviviaMagnet m in res.Magnets)
          {
            // The indexer is safe here because every requested id came from _magnetNodes.
            _magnetNodes[m.Id].Magnet = m;
          }
        }, false);
      }
    }

    private void UpdateStamps(Guid[] contentIds)
    {
      lock (_stampsSync)
      {
        if (_stamps != null)
        {
          var noSelected = new List<TorviviaStamp>(_stamps.Count);
          // Capacity is capped at the smaller count, since at most that many stamps can match.
          var selected = new List<TorviviaStamp>(Math.Min(contentIds.Length, _stamps.Count));
          foreach (TorviviaStamp s in _stamps)
          {
            (Array.IndexOf(contentIds, s.Id) < 0 ? noSelected : selected).Add(s);
          }
          // None of the updated ids is a cached stamp, so the service is not called.
          if (selected.Count <= 0)
          {
            return;
          }
          GetStampsByIdsResponse res = ServiceClient.GetStampsByIds(new GetStampsByIdsArg(selected.ToIds()));
          // On failure the cache is left as it was.
          if (res.Result != GetStampsByIdsResult.Successfully || res.Stamps == null)
          {
            return;
          }
          // Unaffected stamps come first and refreshed ones follow, so order changes: cache
          // [S1,S2,S3] with S2 updated becomes [S1,S3,S2']. A stamp the server no longer returns
          // drops out of the cache.
          noSelected.AddRange(res.Stamps);
          _stamps = noSelected;
        }
      }
    }

    private void ShowGroupInToolbox(object sender, EventArgs e)
    {
      // Event handler that opens the toolbox on this control's group.
      Program.MainForm.Toolbox.Show(Groups.Instance.TryGetGroup(_groupId));
    }

    /// <summary>
    /// Select content, the tree should be displaying, i.e. the view should be set correctly if this is not the case
    /// </summary>
    /// <param name="contentId">Content to show</param>
    private void SelectContent(Guid contentId)
    {
      // Content ids are turned into the data view's row ids before selecting.
      contentDataView.SelectRow(TorviviaContent.GetRowId(contentId));
    }

    /// <summary>
    /// Select content, the tree should be displaying, i.e. the view should be set correctly if this is not the case
    /// </summary>
    /// <param name="contentId">Content to show</param>
    private void SelectCheckedOutContent(Guid contentId)
    {
      if (Groups.Instance.IsEditor(_groupId))
      {
        // Editors are switched to the desktop node first; the group is then brought forward and
        // the row selected.
        SelectNode(_desktopNode);
      }
      Program.MainForm.ShowGroup(this);
      SelectContent(contentId);
    }

    /// <summary>
    /// Selects the specified field, search recursively if not immediately found
    /// </summary>
    /// <param name="fieldId">Guid of the field</param>
    /// <param name="toolboxTab">Toolboxtab to show if not ToolboxTab.None</param>
    private void SelectField(Guid fieldId, ToolboxTab? toolboxTab = ToolboxTab.None)
    {
      FieldNode fNode;
      // An unknown field id does nothing; the tree is not searched further.
      if (!_fieldNodes.TryGetValue(fieldId, out fNode))
      {
        return;
      }

      SelectNode(fNode, toolboxTab);
    }

    private void SelectFieldGroup(Guid fieldGroupId)
    {
      FieldGroupNode fgNode;
      if (!_fieldGroupNodes.TryGetValue(fieldGroupId, out fgNode))
      {
        return;
      }

      SelectNode(fgNode, ToolboxTab.None);
    }


    /// <summary>
    /// Selects the specified magnet, search recursively if not immediately found
    /// </summary>
    /// <param name="magnetId">Guid of the magnet</param>
    /// <param name="toolboxTab">Toolboxtab to show if not ToolboxTab.None</param>
    private void SelectMagnet(Guid magnetId, ToolboxTab? toolboxTab = default(ToolboxTab?))
    {
      MagnetNode mNode;

      // Fast path: the magnet's node is already loaded.
      if (_magnetNodes.TryGetValue(magnetId, out mNode))
      {
        SelectNode(mNode, toolboxTab);
        return;
      }

      //Get magnet nodes and loop thru them all
      GetMagnetWithParentsResponse res = ServiceClient.TorviviaServiceClient.GetMagnetWithParents(new GetMagnetWithParentsArg() { MagnetId = magnetId });
      // The response holds the target magnet and its ancestors.
      if (res.Magnets.IsNullOrEmpty())
      {
        return;
      }
      // Keyed by parent id and giving the child's id, so the chain can be walked from the root
      // (parent Guid.Empty) downward. ToDictionary throws if two magnets share a parent.
      Dictionary<Guid, Guid> fastlookupDictionary = res.Magnets.ToDictionary(mag => mag.ParentMagnetId, mag => mag.Id);

      // Each pass replaces currentparent with its child. With A (root), B under A and target C
      // under B the walk goes Empty→A→B→C and stops when no magnet has C as parent.
      for (Guid currentparent = Guid.Empty; fastlookupDictionary.TryGetValue(currentparent, out currentparent);)
      {
        if (_magnetNodes.TryGetValue(currentparent, out mNode))
        {
          // Loading a level's children makes the next magnet's node available in the following
          // pass.
          LoadMagnets(mNode);
          SelectNode(mNode, toolboxTab);
        }
        else
        {
          // The ancestor is not in the tree, so the content is redrawn instead.
          ShowContent(true);
        }
      }
    }

    /// <summary>
    /// Selects the specified stamp
    /// </summary>
    /// <param name="stampId">Guid of the stamp</param>
    /// <param name="toolboxTab">Toolboxtab to show if not ToolboxTab.None</param>
    private void SelectStamp(Guid stampId, ToolboxTab? toolboxTab = ToolboxTab.None)
    {
      StampNode sNode;
      if (!_stampNodes.TryGetValue(stampId, out sNode))
      {
        return;
      }
      SelectNode(sNode, toolboxTab);
    }

    private void ShowBranchColumns(BranchId branchId, bool personal)
    {
      GroupControlNode node = null;
      if (branchId.IsClickFinderBranchId)
      {
        // Condition nodes are grouped in lists; the first node carrying this branch id wins.
        foreach (List<ConditionNode> list in _conditionNodes.Values)
        {
          node = list.FirstOrDefault(condNode => condNode.BranchId == branchId);
          if (node != null)
            break;
        }
      }
      else if (branchId.MagnetId.IsNotEmpty())
      {
        // Null when the magnet's node is not loaded.
        node = _magnetNodes.GetValueOrDefault(branchId.MagnetId);
      }
      else
      {
        // A branch with neither a condition nor a magnet refers to the content root.
        node = _contentNode;
      }
      if (node == null)
      {
        // An unresolved branch shows nothing, not even the toolbox.
        return;
      }
      SelectNode(node);
      Program.MainForm.Toolbox.Show(contentDataView.BranchColumns);
    }

    private void DropFiles(string[] items, GroupControlNode node)
    {
      // Areas ordered after Content do not accept drops.
      if (node.NodeArea > NodeArea.Content || items.IsNullOrEmpty())
      {
        return;
      }
      ImportFiles(node, items);
    }

    private void ImportFiles(GroupControlNode node, string[] items)
    {
      NodeArea nodeArea = node.NodeArea;
      if (nodeArea > NodeArea.Content)
      {
        return;
      }
      if (items.IsNullOrEmpty())
      {
        return;
      }
      var files = new List<string>(items.Length);
      var folderFiles = new List<string>(items.Length);
      var folders = new List<string>(items.Length);
      foreach (string item in items)
      {
        // Paths that are neither an existing file nor a directory are ignored.
        if (File.Exists(item))
        {
          files.Add(item);
        }
        else if (Directory.Exists(item))
        {
          folders.Add(item);
          // Every file under the folder, at any depth, is collected unless the file itself is
          // hidden; files inside hidden subfolders are still included.
          folderFiles.AddRange(Array.FindAll(Directory.GetFiles(item, "*", SearchOption.AllDirectories),
                                             file =>
                                             {
                                               try
                                               {
                                                 return (new FileInfo(file).Attributes & FileAttributes.Hidden) == 0;
                                               }
                                               catch
                                               {
                                                 // A file whose attributes cannot be read is left
                                                 // out.
                                                 return false;
                                               }
                                             }));
        }
      }
      // A folder with no visible files still goes on, since its structure may be imported.
      if (files.Count <= 0 && folderFiles.Count <= 0 && folders.Count <= 0)
      {
        return;
      }
      lock (_contentSync)
      {
        // The target node is selected before importing.
        SelectNode(node, ToolboxTab.None);
        switch (nodeArea)
        {
          case NodeArea.Desktop:
            {
              // On the desktop, folder contents are flattened together with the loose files, so
              // folder structure is not kept.
              TorviviaGroup.DragFilesOnDesktop(PersonalDesktop.AllContents.GetGroup(_groupId), files.Concat(folderFiles).ToArray(), true, null);
              break;
            }
          case NodeArea.Content:
            {
              Guid magnetId;
              string magnetName;
              var mNode = node as MagnetNode;
              if (mNode != null)
              {
                // A drop on a magnet targets it; a drop on the content root uses Guid.Empty and no
                // name.
                magnetId = node.Id;
                magnetName = mNode.Magnet.Name;
              }
              else
              {
                magnetId = Guid.Empty;
                magnetName = null;
              }
              if (folders.Count > 0)
              {
                // Asked only when folders were dropped; No is the default button.
                switch (TorviviaMessageBox.ShowQuestion(FindForm(), "Question.ImportStructure", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
                {
                  case DialogResult.Yes:
                    var mTreeNode = new MagnetTreeNode(magnetId, magnetName, files);
                    // Folder names are matched against magnets under the drop target, or under the
                    // content root when no magnet was hit.
                    if (!MapFoldersToMagnets(folders, mNode ?? (GroupControlNode) _contentNode, mTreeNode))
                    {
                      TorviviaMessageBox.ShowError(FindForm(), "ErrorMessage.CannotAssignFolderToMagnetBecauseMoreThanOneMagnetWithFoldernameExists");
                      return;
                    }
                    if (FileImporter.ImportStructure(mTreeNode, _groupId))
                    {
                      // A successful structure import returns here, before the ShowContent refresh
                      // below.
                      return;
                    }
                    // The loose files were already part of mTreeNode, so they are not imported a
                    // second time below.
                    files.Clear();
                    break;
                  case DialogResult.No:
                    // Folder files are imported flat into the target magnet with the loose files.
                    files.AddRange(folderFiles);
                    break;
                  default:
                    // Any other dialog result cancels the import.
                    return;
                }
              }
              if (files.Count > 0)
              {
                FileImporter.ImportFiles(files, _groupId, magnetId);
              }
              break;
            }
        }
        // Redraws the content for both areas after the import.
        ShowContent(true);
      }
    }

    /// <summary>Maps files in folders to magnets with the same name if exists.</summary>
    /// <param name="folders">Folders to map corresponding files</param>
    /// <param name="destNode">Destination node</param>
    /// <param name="magnetTreeNode">MagnetTreeNode to fill in</param>
    /// <returns>True, if all folders mapped to magnets correctly., False it there are more than 1 magnets exists with same names.</returns>
    private static bool MapFoldersToMagnets(IList<string> folders, [NotNull] GroupControlNode destNode, [NotNull] MagnetTreeNode magnetTreeNode)
    {
      if (folders.HasValues(false))
      {
        // Only direct MagnetNode children of destNode are candidates for matching.
        List<MagnetNode> nodes = destNode.Nodes.OfType<MagnetNode>().ToList();
        foreach (string folder in folders)
        {
          if (folder == null)
            continue;

          string name = Path.GetFileName(folder);
          // Folder name and magnet name are compared case-insensitively.
          List<MagnetNode> sameNameNodes = nodes.FindAll(n => string.Equals(n.Magnet.Name, name, StringComparison.InvariantCultureIgnoreCase));

          // A folder that matches no magnet still gets a tree entry, with this node's id.
          var node = MagnetNode.NonExistingMagnetNode;

          if (sameNameNodes.Count > 0)
          {
            if (sameNameNodes.Count > 1)
            {
              // Several matches are narrowed to magnets without a condition; for "Reports" with
              // two "reports" magnets of which one has a condition, the other one is chosen. Two
              // without a condition fail.
              sameNameNodes = sameNameNodes.FindAll(n => !n.Magnet.HasCondition);
              if (sameNameNodes.Count != 1)
              {
                return false;
              }
            }
            node = sameNameNodes[0];
          }

          // Recurses into subfolders beneath the chosen node's entry; one failure at any depth
          // makes the whole mapping fail.
          if (!MapFoldersToMagnets(Directory.GetDirectories(folder), node, magnetTreeNode.Add(node.Id, name, folder)))
          {
            return false;
          }
        }
      }
      return true;
    }

    private void SearchButtonClick(object sender, EventArgs e)
    {
      Program.MainForm.ShowSearchTab(_groupId);
    }

    /// <summary>Update file explorer context menu items according to current selection.</summary>
    private void UpdateContextMenu()
    {
      // Calls the selection-changed handler with a null sender to rebuild the menu items.
      ContentDataViewSelectionChanged(null, new DataViewSelectionChangedEventArgs(false));
    }

    #endregion

    #region global views and pages

    private static TorviviaContent[] GetContents(TorviviaContent[] contents)
    {
      var missing = new List<Guid>(contents.Length);
      var res = new List<TorviviaContent>(contents.Length);
      foreach (TorviviaContent content in contents)
      {
        // Contents whose properties are already cached are kept as they are; only the others are
        // fetched, in one call.
        if (!PropertiesCache.HasProperties(content))
        {
          missing.Add(content.Id);
        }
        else
        {
          res.Add(content);
        }
      }
      if (missing.Count > 0)
      {
        GetContentByIdsResponse resp = ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(missing.ToArray()));
        if (resp.Result != GetContentByIdsResult.Successfully)
        {
          // On failure the input is returned unchanged.
          return contents;
        }
        // Cached contents come first, followed by whatever the service returned, so order can
        // differ from the input.
        res.AddRange(resp.Contents);
        return res.ToArray();
      }
      return contents;
    }

    #endregion

    #region ContentView

    private void ContentDataViewSortChanged(object sender, EventArgs e)
    {
      // Any sort change redraws the content.
      ShowContent(false);
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Overridden from the base class UserControl
    /// Disposes all created resources
    /// </summary>
    /// <param name="disposing">Whether this is called from Dispose or not</param>
    protected override void Dispose(bool disposing)
    {
      // components is created only by the designer and may be null.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #endregion
  }
}
