/*
 * Shows a dashboard of four content lists (new documents, last edited, favorites and on desktop)
 * plus a top strip of links for pending tasks and new messages, and hands the chosen item to the
 * main form's toolbox. OnLoad swaps in images and localized captions, then subscribes to the
 * dashboard and notice sources so that each change refills one list and calls ResizeMainPanels.
 * OnVisibleChanged refreshes the notice links and the layout each time the control appears, and it
 * hooks resizing of the split container only once. ResizeMainPanels divides the height between the
 * upper and lower pairs of lists according to their item counts. Selection, re-click and
 * double-click handlers all read the selected item's Tag as a ContentInfo.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.Annotations;
using ContentType = GarleVia.ContentType;

namespace Torvivia.WindowsClient {
    /// <summary>
    /// The dashboard user control.
    /// </summary>
    public sealed partial class DashboardControl : UserControl {
        /// <summary>
        /// Set after the first visible pass so the SizeChanged handler on the split container is
        /// attached only once.
        /// </summary>
        bool _initialized;
        /// <summary>
        /// Becomes true after the first ResizeMainPanels call that changes the splitter. After
        /// that, the splitter moves down only while an upper list shows a vertical scroll bar, and
        /// it can always move up.
        /// </summary>
        bool _foundPerfectSplitterDistance;

        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardControl"/> class.
        /// </summary>
        public DashboardControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        [Category("Appearance")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(typeof(Color), "White")]
        public override Color BackColor {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Gets or sets the padding for this control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PublicAPI]
        [DefaultValue(typeof(Padding), "8, 52, 8, 6")]
        [Browsable(false)]
        public new Padding Padding {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // These images and the captions below replace the ones set in InitializeComponent, so
            // load-time values are what the user sees.
            homePictureBox.Image = Images32.Home.Image;

            userTasksPictureBox.Image = Images16.DocTask.Image;
            messagesPictureBox.Image = Images16.Messages.Image;

            newDocsPictureBox.Image = Images16.NewItems.Image;
            lastEditedPictureBox.Image = Images16.LastEdited.Image;

            favoritesPictureBox.Image = Images16.Favorite.Image;
            onDesktopPictureBox.Image = Images16.InProgress.Image;

            // The same empty-list caption is used for all four lists.
            string noItemsCaption = ResourceStrings.Get("DashboardCaption.NoItems");

            headerLabel.Text = ResourceStrings.Get("DashboardCaption.Header");

            userTasksLinkLabel.Text = ResourceStrings.Get("DashboardCaption.UserTasks");
            messagesLinkLabel.Text = ResourceStrings.Get("DashboardCaption.Messages");

            newDocsLabel.Text = ResourceStrings.Get("DashboardCaption.NewDocs");
            noNewDocsLabel.Text = noItemsCaption;
            lastEditedLabel.Text = ResourceStrings.Get("DashboardCaption.LastEdited");
            noLastEditedLabel.Text = noItemsCaption;

            favoritesLabel.Text = ResourceStrings.Get("DashboardCaption.Favorites");
            noFavoritesLabel.Text = noItemsCaption;
            onDesktopLabel.Text = ResourceStrings.Get("DashboardCaption.OnDesktop");
            noOnDesktopLabel.Text = noItemsCaption;


            // Notice sources can raise these events from any thread; the helper marshals the
            // visibility change onto the control.
            TasksDataRowProvider.Instance.CountChanged += (sender, ea) => SetUserTasksPanelOrMessagesPanelVisibility(
                                                                              userTasksPanel, TasksDataRowProvider.Instance.Count > 0);
            MessageGroup.NewMessageCountChanged += count => SetUserTasksPanelOrMessagesPanelVisibility(
                                                                messagesPanel, count > 0);

            // Each list-change handler refills its list on the UI thread and then relayouts,
            // because the item counts drive both the empty-list labels and the splitter position.
            Dashboard.Instance.NewDocsChanged += (s, ea) => this.InvokeAction(() => {
                                                                                   WinformsTools.FillContentListView(
                                                                                       newDocsListView, Dashboard.Instance.NewDocs, ListViewViewType.Details, 
                                                                                       NewDocsNameChanged, NewDocsIconChanged, false, null, null, false, true);
                                                                                   ResizeMainPanels();
                                                                               }, false);

            Dashboard.Instance.LastEditedChanged += (s, ea) => this.InvokeAction(() => {
                                                                                      WinformsTools.FillContentListView(
                                                                                          lastEditedListView, Dashboard.Instance.LastEdited, ListViewViewType.Details, 
                                                                                          LastEditedNameChanged, LastEditedIconChanged, false, null, null, false, true);
                                                                                      ResizeMainPanels();
                                                                                  }, false);

            Dashboard.Instance.FavoritesChanged += (s, ea) => this.InvokeAction(() => {
                                                                            WinformsTools.FillContentListView(
                                                                                            favoritesListView, Dashboard.Instance.Favorites, ListViewViewType.Details, 
                                                                                            FavoritesNameChanged, FavoritesIconChanged, false, null, null, false, true);
                                                                            ResizeMainPanels();
                                                                        }, false);

            Dashboard.Instance.OnDesktopChanged += (s, ea) => this.InvokeAction(() => {
                                                                            WinformsTools.FillContentListView(
                                                                                            onDesktopListView, Dashboard.Instance.OnDesktop, ListViewViewType.Details, 
                                                                                            OnDesktopNameChanged, OnDesktopIconChanged, false, null, null, false, true);
                                                                            ResizeMainPanels();
                                                                        }, false);
        }

        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);

            // Hidden or disposing controls skip the refresh; ResizeMainPanels also ignores calls
            // while hidden, so this pass catches up on changes made in the meantime.
            if (!Visible || Disposing) {
                return;
            }

            // Notice counts may have changed while hidden, so both links are reevaluated on every
            // show.
            SetUserTasksPanelOrMessagesPanelVisibility(userTasksPanel, TasksDataRowProvider.Instance.Count > 0);
            SetUserTasksPanelOrMessagesPanelVisibility(messagesPanel, MessageGroup.NewCount > 0);
            ResizeMainPanels();

            // Code below this point runs only on the first visible pass.
            if (_initialized) {
                return;
            }

            mainSplitContainer.SizeChanged += (sender, args) => ResizeMainPanels();

            _initialized = true;
        }

        /// <summary>
        /// Only ever shows the top strip. Hiding it is left to
        /// UserTasksPanelOrMessagesPanelVisibleChanged, which runs when either panel's visibility
        /// changes.
        /// </summary>
        void SetUserTasksPanelOrMessagesPanelVisibility([NotNull] Control panel, bool visible) {
            this.InvokeAction(() => {
                                  if (visible && !mainTopPanel.Visible) {
                                      mainTopPanel.Visible = true;
                                  }
                                  panel.Visible = visible;
                              }, true);
        }

        /// <summary>
        /// Marshals to the UI thread and updates the name of the item with this id in the given
        /// list.
        /// </summary>
        void ContentInfoNameChanged(ListView listView, Guid id) {
            this.InvokeAction(() => WinformsTools.UpdateContentName(listView, id), false);
        }

        /// <summary>
        /// Same as ContentInfoNameChanged, but refreshes the item's icon.
        /// </summary>
        void ContentInfoIconChanged(ListView listView, Guid id) {
            this.InvokeAction(() => WinformsTools.UpdateContentIcon(listView, id, false), false);
        }

        /// <summary>
        /// The eight one-line callbacks below are handed to FillContentListView. Each one binds a
        /// name or icon change to its own list.
        /// </summary>
        void NewDocsNameChanged(Guid id) {
            ContentInfoNameChanged(newDocsListView, id);
        }

        void LastEditedNameChanged(Guid id) {
            ContentInfoNameChanged(lastEditedListView, id);
        }

        void FavoritesNameChanged(Guid id) {
            ContentInfoNameChanged(favoritesListView, id);
        }

        void OnDesktopNameChanged(Guid id) {
            ContentInfoNameChanged(onDesktopListView, id);
        }

        void NewDocsIconChanged(Guid id) {
            ContentInfoIconChanged(newDocsListView, id);
        }

        void LastEditedIconChanged(Guid id) {
            ContentInfoIconChanged(lastEditedListView, id);
        }

        void FavoritesIconChanged(Guid id) {
            ContentInfoIconChanged(favoritesListView, id);
        }

        void OnDesktopIconChanged(Guid id) {
            ContentInfoIconChanged(onDesktopListView, id);
        }

        /// <summary>
        /// Recomputes the empty-list labels and the splitter between the upper lists (new, last
        /// edited) and the lower lists (favorites, on desktop).
        /// </summary>
        void ResizeMainPanels() {
            if (!Visible) {
                return;
            }

            // Each empty-list label overlays its list and is shown only when that list has no
            // items.
            noNewDocsLabel.Visible = newDocsListView.Items.IsNullOrEmpty();
            noLastEditedLabel.Visible = lastEditedListView.Items.IsNullOrEmpty();
            noFavoritesLabel.Visible = favoritesListView.Items.IsNullOrEmpty();
            noOnDesktopLabel.Visible = onDesktopListView.Items.IsNullOrEmpty();

            // Each pair's weight is its larger count plus 2. Plus 2 leaves room for the header row
            // and keeps an empty pair from getting zero height.
            var r1 = Math.Max(Dashboard.Instance.NewDocsCount, Dashboard.Instance.LastEditedCount) + 2;
            var r2 = Math.Max(Dashboard.Instance.FavoritesCount, Dashboard.Instance.OnDesktopCount) + 2;
            var r = r1 + r2;
            // The target height of the upper part is its share of the container height, clamped so
            // each side keeps at least 50 pixels. With height 530, counts 3 and 5 above and 10 and
            // 2 below: r1 = 7, r2 = 12, and 530 * 7 / 19 = 195 by integer division. With counts 40
            // and 0 above and none below: r1 = 42, r2 = 2, and 530 * 42 / 44 = 505, which is
            // clamped to 480.
            var splitterDistance = Math.Min(mainSplitContainer.Height - 50,
                                            Math.Max(50, mainSplitContainer.Height * r1 / r));
            if (splitterDistance == mainSplitContainer.SplitterDistance) {
                return;
            }

            // This first pass runs once. If the target is below the current distance, it only sets
            // the flag, and the assignment further down shrinks the top part.
            if (!_foundPerfectSplitterDistance) {
                if (splitterDistance < mainSplitContainer.SplitterDistance) {
                    _foundPerfectSplitterDistance = true;
                } else {
                    // Grows the top part in steps of 10 until it reaches the target or neither
                    // upper list needs a vertical scroll bar. Example: from 200 to target 235, the
                    // steps are 210, 220, 230 and 235, but the loop stops at 210 if the scroll
                    // bars are gone by then.
                    int sd = mainSplitContainer.SplitterDistance;
                    do {
                        sd = Math.Min(splitterDistance, sd + 10);
                        mainSplitContainer.SplitterDistance = sd;
                    } while (splitterDistance > sd && (newDocsListView.VerticalScrollBarVisible()
                                                       || lastEditedListView.VerticalScrollBarVisible()));
                    _foundPerfectSplitterDistance = true;
                }
            }

            // The top part always shrinks to the target, but it grows only while an upper list
            // still scrolls. So the stopping point found by the loop above is kept when no scroll
            // bar is showing.
            if (splitterDistance < mainSplitContainer.SplitterDistance || newDocsListView.VerticalScrollBarVisible()
                || lastEditedListView.VerticalScrollBarVisible()) {
                mainSplitContainer.SplitterDistance = splitterDistance;
            }
        }

        /// <summary>
        /// Hides the whole notice strip once neither link panel reports itself visible.
        /// </summary>
        void UserTasksPanelOrMessagesPanelVisibleChanged(object sender, EventArgs e) {
            if (!userTasksPanel.Visible && !messagesPanel.Visible) {
                mainTopPanel.Visible = false;
            }
        }

        void UserTasksLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Only a left-button click switches tabs on the main form.
            if (e.Button == MouseButtons.Left) {
                Program.MainForm.ShowTasksTab();
            }
        }

        void MessagesLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                Program.MainForm.ShowMessagesTab();
            }
        }

        /// <summary>
        /// Acts only on exactly one selected item and then behaves like re-clicking it, so a new
        /// selection and a repeated click both show the item in the toolbox.
        /// </summary>
        void NewDocsListViewSelectionChanged(object sender, EventArgs e) {
            if (newDocsListView.SelectedItems.Count == 1) {
                NewDocsListViewReClickAtSelectedItem(sender, e);
            }
        }

        /// <summary>
        /// Reads the first selected item and shows it in the toolbox with no particular tab.
        /// </summary>
        void NewDocsListViewReClickAtSelectedItem(object sender, EventArgs e) {
            Program.MainForm.Toolbox.Show((ContentInfo)newDocsListView.SelectedItems[0].Tag, ToolboxTab.None);
        }

        void LastEditedListViewSelectionChanged(object sender, EventArgs e) {
            if (lastEditedListView.SelectedItems.Count == 1) {
                LastEditedListViewReClickAtSelectedItem(sender, e);
            }
        }

        void LastEditedListViewReClickAtSelectedItem(object sender, EventArgs e) {
            Program.MainForm.Toolbox.Show((ContentInfo)lastEditedListView.SelectedItems[0].Tag, ToolboxTab.None);
        }

        void FavoritesListViewSelectionChanged(object sender, EventArgs e) {
            if (favoritesListView.SelectedItems.Count == 1) {
                FavoritesListViewReClickAtSelectedItem(sender, e);
            }
        }

        void FavoritesListViewReClickAtSelectedItem(object sender, EventArgs e) {
            Program.MainForm.Toolbox.Show((ContentInfo)favoritesListView.SelectedItems[0].Tag, ToolboxTab.None);
            // Focus goes back to the favorites list after the toolbox is shown.
            favoritesListView.Focus();
        }

        /// <summary>
        /// With exactly one selected favorite, passes it and true to Dashboard.SetFavorite; any
        /// later list change comes back through FavoritesChanged.
        /// </summary>
        void FavoritesListViewDeleteKeyPressed(object sender, EventArgs e) {
            if (favoritesListView.SelectedItems.Count == 1) {
                Dashboard.Instance.SetFavorite((ContentInfo)favoritesListView.SelectedItems[0].Tag, true);
            }
        }

        void OnDesktopListViewSelectionChanged(object sender, EventArgs e) {
            if (onDesktopListView.SelectedItems.Count == 1) {
                OnDesktopListViewReClickAtSelectedItem(sender, e);
            }
        }

        void OnDesktopListViewReClickAtSelectedItem(object sender, EventArgs e) {
            // The extra true argument matches the flag the double-click handler passes for items
            // from the on-desktop list.
            Program.MainForm.Toolbox.Show((ContentInfo)onDesktopListView.SelectedItems[0].Tag, ToolboxTab.None, true);
        }

        /// <summary>
        /// Shared by all four lists. The sender decides which list is used, and only a single
        /// selected item is acted on; content types without a case do nothing after the toolbox is
        /// left as it was.
        /// </summary>
        void ContentInfoListViewDoubleClick(object sender, EventArgs e) {
            var listView = sender as ContentInfoListView;

            if (listView == null || listView.SelectedItems.Count != 1) {
                return;
            }

            var contentInfo = (ContentInfo)listView.SelectedItems[0].Tag;

            switch (contentInfo.Id.ContentType) {
                // For users, the toolbox opens on its messages tab and focuses the message
                // control.
                case ContentType.User:
                    Program.MainForm.Toolbox.Show(contentInfo, ToolboxTab.Messages);
                    Program.MainForm.Toolbox.FocusMessageControl();
                    break;

                // For groups, the group is also opened by the item's id.
                case ContentType.Group:
                    Program.MainForm.Toolbox.Show(contentInfo, ToolboxTab.None);
                    GroupControl.ShowGroup((Guid)contentInfo.Id, true);
                    break;

                // Magnets and stamps open their owning group through the item's GroupId, with the
                // item's own id picked out.
                case ContentType.Magnet:
                    Program.MainForm.Toolbox.Show(contentInfo, ToolboxTab.None);
                    GroupControl.ShowGroupWithMagnet(contentInfo.GroupId, (Guid)contentInfo.Id, null);
                    break;

                case ContentType.Stamp:
                    Program.MainForm.Toolbox.Show(contentInfo, ToolboxTab.None);
                    GroupControl.ShowGroupWithStamp(contentInfo.GroupId, (Guid)contentInfo.Id, ToolboxTab.None);
                    break;

                case ContentType.Content:
                    // Items from the on-desktop list are shown with the in-progress flag set.
                    bool isInProgress = listView == onDesktopListView;
                    Program.MainForm.Toolbox.Show((ContentInfo)listView.SelectedItems[0].Tag, ToolboxTab.None, isInProgress);
                    // From the on-desktop list, a checked-out item in the toolbox is viewed
                    // directly. Otherwise nothing more happens for that list.
                    var inProgress = Program.MainForm.Toolbox.Content as CheckedOutContent;
                    if (isInProgress && inProgress != null) {
                        inProgress.View();
                        break;
                    }

                    if (isInProgress) {
                        break;
                    }

                    // Preview or full view applies only to the other three lists.
                    var row = Program.MainForm.Toolbox.Content as TorviviaContent;
                    if (row != null) {
                        // For other lists the user setting chooses between preview and full view.
                        // This applies only when the toolbox content is a TorviviaContent.
                        if (TorviviaClientSettings.OpenContentWithPreview) {
                            row.ViewPreview(null);
                        } else {
                            row.View();
                        }
                    }
                    break;
            }
        }
    }
}
