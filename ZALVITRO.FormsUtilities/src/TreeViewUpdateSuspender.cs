/*
 * Disposable scope that calls BeginUpdate on a tree view when built and EndUpdate once on Dispose;
 * a null tree view makes both do nothing.
 */
using System;
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities {
  internal sealed class TreeViewUpdateSuspender : IDisposable {
    internal TreeViewUpdateSuspender(TreeView treeView) {
      if (treeView == null) return;

      _treeView = treeView;
      treeView.BeginUpdate();
    }

    void IDisposable.Dispose() {
      if (_treeView == null) return;

      _treeView.EndUpdate();
      _treeView = null;
    }

    private TreeView _treeView;
  }
}
