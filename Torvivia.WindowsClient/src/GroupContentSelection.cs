/*
 * A multi-selection of contents in one group, with one instance per group id, obtained through
 * Get, which hands the private constructor to the keyed singleton manager. Its name fills a
 * resource format chosen by content type with the number of selected contents. For the active
 * group it adds clipboard entries: Menus offers removal when any selected content is on the group
 * clipboard, and SendToMenus offers adding when any is missing. Both handlers change the clipboard
 * first, then refresh the toolbox menu and the group context menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.TSCollections.Generic;
using JetBrains.ReSharper.Annotations;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
	sealed internal class GroupContentSelection : GroupContentCollection<GroupContentSelection>
	{
		private GroupContentSelection( Guid groupId ) : base( groupId, BaseId )
		{
		}

		public override string Name
		{
			get
			{
				// The key is "MultiSelection." plus the content type; its format receives
				// ContentCount, so three selected items put 3 into the text.
				return string.Format( Resources.ResourceStrings.Get( "MultiSelection." + ContentType ), ContentCount );
			}
		}

		public override Images16 Image16()
		{
			return Images16.Selection;
		}

		public override Images32 Image32( bool withOverlay = false )
		{
			return Images32.Selection;
		}

		public override List<ContentMenuDef> Menus( ToolboxTab tab, IContentSource contentSource )
		{
			var menus = base.Menus( tab, contentSource );
			if( Program.MainForm.IsActiveGroup( GroupId ) )
			{
				var gcc = GroupContentClipboard.Get( GroupId );
				// A partly clipboarded selection gets both the remove entry here and the add entry
				// in SendToMenus.
				if( AnyContent( c => gcc.ContainsContent( c.Id ) ) )
					menus.Add( new ContentMenuDef
							( 
								"MenuItem.Clipboard",
								MenuImage.Clipboard,
								new ContentMenuDef( "MenuItem.RemoveFromClipboard",
													MenuImage.ClipboardRemove,
													item =>
													{
														// The clipboard is fetched again at click time and
														// every selected id is removed.
														GroupContentClipboard.Get( GroupId ).RemoveContents( GetContentIds() );
														Program.MainForm.Toolbox.UpdateMenu();
														GroupControl.UpdateContextMenu( GroupId );
													},
													"ToolTip.RemoveFromClipboard" ) 
							) );
			}
			return menus;
		}

		protected override ContentMenuDef[] SendToMenus( bool isAdmin )
		{
			var menus = new List<ContentMenuDef>( base.SendToMenus( isAdmin ) );
			if( Program.MainForm.IsActiveGroup( GroupId ) )
			{
				var gcc = GroupContentClipboard.Get( GroupId );
				if( AnyContent( c => !gcc.ContainsContent( c.Id ) ) )
					menus.Add( new ContentMenuDef
							   ( 
									"MenuItem.Clipboard",
									MenuImage.Clipboard,
									item =>
									{
										// Adds or replaces all selected contents, including ones
										// already on the clipboard.
										GroupContentClipboard.Get( GroupId ).AddOrReplaceContents( GetContents() );
										Program.MainForm.Toolbox.UpdateMenu();
										GroupControl.UpdateContextMenu( GroupId );
									},
									"ToolTip.AddToClipboard" 
								)
						  );
			}
			return menus.ToArray();
		}

		internal static GroupContentSelection Get( Guid groupId )
		{
			return KeyedObjectSingletonManager<GroupContentSelection, Guid>.Get( groupId, id => new GroupContentSelection( id ) );
		}

		#region .Static

		/// <summary>
		/// Base id handed to the base constructor together with the group id.
		/// </summary>
		private static readonly Guid BaseId = new Guid(
			0xCC81EE6C, 0xAF8C, 0x46C0, 0x86, 0x95, 0xCB, 0xD6, 0x1D, 0x51, 0x7F, 0xB2 );

		#endregion
	}
}
