/*
 * Provides a toolbox content entry for one search control. It has a fixed resource name, the
 * "contentview" images from the shared image lists, an id derived from the control's GroupId, and
 * a View menu with three entries. Those entries hold delegates that read and set the control's
 * ViewType when called, so the menu reflects the control's state at that moment rather than a copy
 * taken when the menu was built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LorvoMex;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;


namespace Torvivia.WindowsClient 
{
    /// <summary>
    /// Toolbox content entry that switches the result view of one search control between icons,
    /// list and preview.
    /// </summary>
    public sealed class SearchTabView : IContentBase
    {
        /// <summary>
        /// The control whose ViewType the menu reads and writes. It is kept for the whole life of
        /// this entry.
        /// </summary>
        private readonly SearchControl _searchControl;
        /// <summary>
        /// Fixed for every instance, so only the search control's GroupId varies the resulting id.
        /// </summary>
        private static readonly byte[] BaseId = new Guid("{679FE47A-3E56-4700-B764-80A8891F3279}").ToByteArray();
        /// <summary>
        /// GroupId combined with BaseId through CombineXor, fixed at construction.
        /// </summary>
        private readonly Guid _id;

        internal SearchTabView(SearchControl searchDlg)
        {
            _searchControl = searchDlg;
            // Computed once here; a later change to GroupId does not change this view's Id.
            _id = searchDlg.GroupId.CombineXor(BaseId);
        }

        /// <summary>
        /// Returns the stored id, so every read gives the same value.
        /// </summary>
        Guid IContentBase.Id
        {
            get { return _id; }
        }
        /// <summary>
        /// The same text for every instance, looked up in the resources on each read.
        /// </summary>
        string IContentBase.Name
        {
            get { return ResourceStrings.Get("SearchTabDialog.Contents"); }
        }
        /// <summary>
        /// withOverlay is ignored. Both sizes always return the plain "contentview" image.
        /// </summary>
        Image IContentBase.Image16(bool withOverlay)
        {
            return GlobalImageLists.GetImage16("contentview");
        }
        Image IContentBase.Image32(bool withOverlay)
        {
            return GlobalImageLists.GetImage32("contentview");
        }
        List<ContentMenuDef> IContentBase.Menus(ToolboxTab tab)
        {
            // One controller shared by the three view items groups them as radio choices; each
            // call to Menus builds a fresh controller and fresh menu items.
            RadioCheckBoxControler viewTypeControler = new RadioCheckBoxControler();
            // A single top-level View entry whose three sub-entries are the view choices. Each has
            // a title, an image key, a check test and an action.
            var result = new List<ContentMenuDef>
                             {
                                 new ContentMenuDef
                                     {
                                         Title = ResourceStrings.Get("SearchTabDialog.ViewMenu"),
                                         ImageKey = "layout",
                                         SubMenus = new[]
                                                        {
                                                            new ContentMenuDef
                                                                {
                                                                    // IsChecked compares the control's current ViewType
                                                                    // when it is called, so a view change made elsewhere
                                                                    // still shows as the checked entry. Each MenuAction
                                                                    // only assigns ViewType and leaves any reaction to
                                                                    // the control.
                                                                    RadioCheckBoxControler = viewTypeControler,
                                                                    IsChecked = () => _searchControl.ViewType == ListViewViewType.Icons,
                                                                    Title = ResourceStrings.Get("SearchTabDialog.ViewMenu.Icons"),
                                                                    ImageKey = "view_icons",
                                                                    MenuAction =
                                                                        delegate { _searchControl.ViewType = ListViewViewType.Icons; }
                                                                },
                                                            new ContentMenuDef
                                                                {
                                                                    RadioCheckBoxControler = viewTypeControler,
                                                                    IsChecked = () => _searchControl.ViewType == ListViewViewType.Details,
                                                                    Title = ResourceStrings.Get("SearchTabDialog.ViewMenu.List"),
                                                                    ImageKey = "view_list",
                                                                    MenuAction =
                                                                        delegate { _searchControl.ViewType = ListViewViewType.Details; }
                                                                },
                                                            new ContentMenuDef
                                                                {
                                                                    RadioCheckBoxControler = viewTypeControler,
                                                                    IsChecked = () => _searchControl.ViewType == ListViewViewType.Preview,
                                                                    Title = ResourceStrings.Get("SearchTabDialog.ViewMenu.Preview"),
                                                                    ImageKey = "view_preview",
                                                                    MenuAction =
                                                                        delegate { _searchControl.ViewType = ListViewViewType.Preview; }
                                                                }
                                                        }
                                     },
                             };

            // A new list on every call, so callers can keep or change it without affecting later
            // calls.
            return result;
        }

        /// <summary>
        /// Reference identity only: two views built on the same search control share an Id but
        /// still count as different toolbox entries.
        /// </summary>
        bool IContentBase.EqualsForToolbox(IContentBase other)
        {
            // Other content types never count as equal to this one, since only the same object
            // matches.
            return ReferenceEquals(this, other);
        }
    }
}
