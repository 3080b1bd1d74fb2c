/*
 * Builds WinForms context menus from ContentMenuDef lists, fills and refreshes ListViews with
 * named items, localizes stamp reference flags and asks for a typed delete confirmation. All
 * ListView changes run under a per-control lock object, kept in a static dictionary, created on
 * first use and removed when the control is disposed. FillContentListView keys each row and its
 * images by the content id string and subscribes the caller's callbacks to that content's
 * ContentEventHolder. It detaches those callbacks before clearing. UpdateContentIcon and
 * UpdateContentName later find a row again through the same id key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public static class WinformsTools
    {
        #region Fields

        /// <summary>
        /// Guards only the ListViewSync dictionary; the per-ListView objects it hands out are the
        /// locks for list view work.
        /// </summary>
        private static readonly object SyncSync = new object();
        /// <summary>
        /// One lock object per ListView. GetListViewSync adds entries and the control's Disposed
        /// handler removes them, so the dictionary holds no reference to disposed controls.
        /// </summary>
        private static readonly Dictionary<ListView, object> ListViewSync = new Dictionary<ListView, object>();

        /// <summary>
        /// Orders ToolStripItems by Text, ignoring case under the current culture. Null sorts
        /// first: x null and y not null gives -1, and two nulls give 0.
        /// </summary>
        internal static readonly IComparer<ToolStripItem> ToolStripItemTextComparer =
            new ComparisonComparer<ToolStripItem>((x, y) => x == null ? y == null ? 0 : -1 : y == null ? 1 : String.Compare(x.Text, y.Text, StringComparison.CurrentCultureIgnoreCase));

        #endregion Fields

        #region Methods

        /// <summary>
        /// Walks menuDefs in order and appends one entry per visible definition, recursing into
        /// SubMenus with a new ContextMenuStrip so nesting follows the definitions. Every click
        /// lambda passes the captured toolboxItem, so actions run against the item the menu was
        /// built for.
        /// </summary>
        private static void CreateContextMenu([NotNull] IToolboxItem toolboxItem, ToolStripItemCollection toolStripItemCollection, [NotNull] IList<ContentMenuDef> menuDefs, Action<ContentMenuDef, ToolStripMenuItem> setContextMenuItemChangedEvent)
        {
            foreach (var md in menuDefs)
            {
                // Hidden definitions produce nothing, not even a separator.
                if (md.Hidden)
                    continue;
                // Separators take no title, image or action, and skip the caller's hook below.
                if (md.MenuType == ContentMenuType.Separator)
                {
                    toolStripItemCollection.Add(new ToolStripSeparator());
                    continue;
                }

                var menu = new ToolStripMenuItem
                {
                    Text = md.Title,
                    ToolTipText = md.ToolTipText,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    AutoSize = true,
                    TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                    Image = md.Image16.Image,
                    Alignment = ToolStripItemAlignment.Left
                };

                // The caller's hook runs before any check state, click handler or submenu is
                // attached. It sees every visible non-separator entry once, including submenu
                // parents.
                setContextMenuItemChangedEvent(md, menu);

                // An entry with SubMenus only opens its dropdown. It gets no Click handler, and
                // its MenuType is not consulted, so a CheckBox parent is never checked.
                if (md.SubMenus != null)
                {
                    // ShowCheckMargin leaves room for check marks of nested CheckBox and
                    // RadioCheckBox entries.
                    var submenu = new ContextMenuStrip { ShowCheckMargin = true };
                    CreateContextMenu(toolboxItem, submenu.Items, md.SubMenus, setContextMenuItemChangedEvent);

                    menu.DropDown = submenu;
                }
                else
                {
                    switch (md.MenuType)
                    {
                        case ContentMenuType.CheckBox:
                            {
                                // Check state comes from the definition, and after the action it
                                // is re-read rather than toggled, so the definition stays
                                // authoritative.
                                menu.Checked = md.IsChecked();
                                menu.Click += (s, ea) => { md.MenuAction(toolboxItem); menu.Checked = md.IsChecked(); };
                            }
                            break;
                        case ContentMenuType.RadioCheckBox:
                            {
                                // Registers this item under its definition in the shared
                                // controller, so the Refresh called after each click can reach it.
                                md.RadioCheckBoxControler[md] = menu;
                                menu.Checked = md.IsChecked();
                                menu.Click += (s, ea) => { md.MenuAction(toolboxItem); md.RadioCheckBoxControler.Refresh(); };
                            }
                            break;
                        default:
                            menu.Click += (s, ea) => { md.MenuAction(toolboxItem); };
                            break;
                    }
                }

                // Items are added after their dropdown and handlers are attached, keeping
                // definition order.
                toolStripItemCollection.Add(menu);
            }
        }

        [NotNull]
        public static String Localize(this StampToFieldReferenceType rt)
        {
            // None gives an empty string. Otherwise each flag from ToFlags is looked up under the
            // key "StampToFieldReferenceType." plus the flag, and the texts are joined with ", ";
            // flags A and B give "textA, textB".
            return rt == StampToFieldReferenceType.None ? string.Empty : String.Join(", ", Array.ConvertAll(rt.ToFlags(), f => ResourceStrings.Get("StampToFieldReferenceType." + f)));
        }

        /// <summary>
        /// Creates the lock object under SyncSync on first request, so two threads can't obtain
        /// different locks for one control.
        /// </summary>
        private static object GetListViewSync(ListView listView)
        {
            lock (SyncSync)
            {
                object sync;
                if (!ListViewSync.TryGetValue(listView, out sync))
                {
                    ListViewSync[listView] = sync = new object();
                    // The removal handler is attached only once, when the entry is created, and
                    // takes the same SyncSync lock.
                    listView.Disposed += (sender, args) =>
                    {
                        var lv = (ListView)sender;
                        lock (SyncSync)
                        {
                            ListViewSync.Remove(lv);
                        }
                    };
                }
                return sync;
            }
        }

        /// <summary>
        /// Uses the menus for the Properties tab and adds them to the strip's existing Items
        /// without clearing what is already there.
        /// </summary>
        internal static void CreateContextMenu([NotNull] IToolboxItem toolboxItem, ContextMenuStrip contextMenu, Action<ContentMenuDef, ToolStripMenuItem> setMenuItemChangedEvent, IContentSource source = null)
        {
            CreateContextMenu(toolboxItem, contextMenu.Items, toolboxItem.Menus(ToolboxTab.Properties, source), setMenuItemChangedEvent);
        }

        /// <summary>
        /// Fills the list view with one row per content and sets images and view mode. With append
        /// true, existing rows stay and only contents beyond the current row count are added, so
        /// contents must start with the rows already shown, in order. The image lists are still
        /// rebuilt from all contents.
        /// </summary>
        internal static void FillContentListView<T>([NotNull] this ListView contentsListView, [NotNull] T[] contents, ListViewViewType viewType, Action<Guid> updateContentName = null, Action<Guid> updateContentIcon = null, bool iconWithOverlay = false, Action<ListViewItem> addSubItems = null, Predicate<Guid> selected = null, bool append = false, bool addSpaceBeforeName = false) where T : INamedItem
        {
            if (contentsListView == null)
            {
                throw new ArgumentNullException("contentsListView");
            }

            if (contents == null)
            {
                throw new ArgumentNullException("contents");
            }

            // Missing callbacks and the predicate are replaced by Empty<T> members, so later code
            // calls them without null checks.
            if (updateContentName == null)
            {
                updateContentName = Empty<Guid>.Action;
            }
            if (updateContentIcon == null)
            {
                updateContentIcon = Empty<Guid>.Action;
            }
            if (addSubItems == null)
            {
                addSubItems = Empty<ListViewItem>.Action;
            }
            if (selected == null)
            {
                selected = Empty<Guid>.FalsePredicate;
            }

            // The per-control lock serializes this with UpdateContentIcon and UpdateContentName on
            // the same list view.
            lock (GetListViewSync(contentsListView))
            {
                using (contentsListView.GetUpdateSuspender())
                {
                    if (!append)
                    {
                        // Detaches the callbacks from each current row's ContentEventHolder before
                        // clearing; otherwise dropped rows would keep receiving name and icon
                        // updates. Every row Tag must be an IIdItem, or the cast throws.
                        foreach (var content in contentsListView.Items.Cast<ListViewItem>().Select(item => ContentEventHolder.Get(((IIdItem)item.Tag).Id)))
                        {
                            content.NameChanged -= updateContentName;
                            content.IconChanged -= updateContentIcon;
                        }

                        contentsListView.Items.Clear();
                    }

                    // Preview mode uses 160x120 large images and other modes 32x32. Both lists use
                    // 32-bit colour with white as transparent.
                    var contentImages = new ImageList
                    {
                        ColorDepth = ColorDepth.Depth32Bit,
                        TransparentColor = Color.White,
                        ImageSize = viewType == ListViewViewType.Preview ? new Size(160, 120) : new Size(32, 32)
                    };

                    var smallImages = new ImageList
                    {
                        ColorDepth = ColorDepth.Depth32Bit,
                        TransparentColor = Color.White,
                        ImageSize = new Size(16, 16)
                    };

                    foreach (var content in contents)
                    {
                        var contentId = content.Id.ToString();
                        // Images are keyed by the content id string, the same key each row uses.
                        // Preview takes Image160 only from contents implementing IImageItem; all
                        // others get the 32px icon, with overlay if iconWithOverlay is true.
                        contentImages.Images.Add(contentId, viewType == ListViewViewType.Preview && content is IImageItem ? ((IImageItem) content).Image160() : content.Image32(iconWithOverlay).Image);
                        smallImages.Images.Add(contentId, content.Image16().Image);
                    }

                    // The previous image lists are passed to TryDispose and replaced. Rows kept by
                    // append still find their images, because the new lists cover every content.
                    contentsListView.LargeImageList.TryDispose();
                    contentsListView.SmallImageList.TryDispose();

                    contentsListView.LargeImageList = contentImages;
                    contentsListView.SmallImageList = smallImages;

                    // Holds the longest displayed name by character count, used to size the single
                    // column in List view.
                    var maxLength = String.Empty;

                    // Append skips by count: with 5 rows shown and 8 contents, only contents 6 to
                    // 8 are added.
                    foreach (var content in append ? contents.Skip(contentsListView.Items.Count) : contents)
                    {
                        var contentEventHolder = ContentEventHolder.Get(content.Id);
                        // These subscriptions are undone only by the clear step above, on a later
                        // non-append fill.
                        contentEventHolder.NameChanged += updateContentName;
                        contentEventHolder.IconChanged += updateContentIcon;

                        var contentId = content.Id.ToString();
                        var contentName = content.Name;
                        // The leading space becomes part of the row text and counts toward
                        // maxLength.
                        if (addSpaceBeforeName)
                        {
                            contentName = " " + contentName;
                        }
                        if (contentName.Length > maxLength.Length)
                        {
                            maxLength = contentName;
                        }

                        // Row key and image key are both the id string, so Items[id] lookups and
                        // image lookups line up.
                        var item = contentsListView.Items.Add(contentId, contentName, contentId);
                        item.Tag = content;
                        item.Selected = selected(content.Id);

                        addSubItems(item);
                    }

                    switch (viewType)
                    {
                        case ListViewViewType.List:
                            contentsListView.View = View.List;
                            // Sets the first column to the measured pixel width of the longest
                            // name plus 20; a name measuring 130 px gives 150. Without columns,
                            // nothing is resized.
                            if (contentsListView.Columns.HasValues())
                            {
                                using (var g = contentsListView.CreateGraphics())
                                {
                                    contentsListView.Columns[0].Width = (int)g.MeasureString(maxLength, contentsListView.Font).Width + 20;
                                }
                            }
                            break;
                        case ListViewViewType.Details:
                            contentsListView.View = View.Details;
                            // Details view sizes every column to its content.
                            contentsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                            break;
                        // Icons and Preview both use LargeIcon; Preview differs only by its larger
                        // images.
                        default:
                            contentsListView.View = View.LargeIcon;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the user to type a term before deleting. The term and all dialog texts come from
        /// resource strings keyed by resourcesDialogName plus ".Term", ".Description", ".Title" and
        /// ".HelpText", formatted with name and, where used, the term. Returns true only when the
        /// dialog ends with OK.
        /// </summary>
        public static bool DeleteConfirmed(string resourcesDialogName, string name)
        {
            var term = string.Format(ResourceStrings.Get(resourcesDialogName + ".Term"), name);
            using (var input = new InputDialog(InputDialogBase.InputType.SingleLineText)
            {
                Description = string.Format(ResourceStrings.Get(resourcesDialogName + ".Description"), name, term),
                DialogTitle = string.Format(ResourceStrings.Get(resourcesDialogName + ".Title"), name),
                DialogHelpText = string.Format(ResourceStrings.Get(resourcesDialogName + ".HelpText"), name, term),
                OkAction = dialog =>
                {
                    // Compares the typed text with the term exactly, case and spaces included. On
                    // a mismatch it shows the TermNotFound message and returns false instead of
                    // accepting.
                    if (dialog.TextBoxValue != term)
                    {
                        TorviviaMessageBox.ShowFormated(resourcesDialogName + ".TermNotFound", MessageBoxIcon.Asterisk, name, term);
                        return false;
                    }
                    return true;
                }
            })
            {
                return input.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Adds both images under a new random key rather than replacing an entry, so each call
        /// grows both image lists by one. Older images stay until FillContentListView rebuilds the
        /// lists.
        /// </summary>
        private static string UpdateIcon(ListView contentsListView, ImageBase largeImage, Images16 smallImage)
        {
            var name = Guid.NewGuid().ToString();
            contentsListView.LargeImageList.Images.Add(name, largeImage.Image);
            contentsListView.SmallImageList.Images.Add(name, smallImage.Image);
            return name;
        }

        /// <summary>
        /// Refreshes one row's icon, found by its id key; ids without a row are ignored. Overlay
        /// defaults to true here, unlike FillContentListView's default of false.
        /// </summary>
        internal static void UpdateContentIcon(this ListView contentsListView, Guid id, bool withOverlay = true)
        {
            lock (GetListViewSync(contentsListView))
            {
                using (contentsListView.GetUpdateSuspender())
                {
                    var item = contentsListView.Items[id.ToString()];
                    if (item == null)
                    {
                        return;
                    }

                    var content = (INamedItem)item.Tag;
                    // Fresh images come from the row Tag set by FillContentListView, which must be
                    // an INamedItem; ImageKey then points at the newly added key.
                    item.ImageKey = UpdateIcon(contentsListView, content.Image32(withOverlay), content.Image16());
                }
            }
        }

        /// <summary>
        /// Re-reads Name from the row's Tag. Unlike FillContentListView, it adds no leading space,
        /// even for rows first shown with one.
        /// </summary>
        internal static void UpdateContentName(this ListView contentsListView, Guid id)
        {
            lock (GetListViewSync(contentsListView))
            {
                using (contentsListView.GetUpdateSuspender())
                {
                    var item = contentsListView.Items[id.ToString()];
                    if (item != null)
                    {
                        item.Text = ((INamedItem)item.Tag).Name;
                    }
                }
            }
        }

        #endregion Methods
    }
}
