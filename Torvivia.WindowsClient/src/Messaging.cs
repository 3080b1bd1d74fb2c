/*
 * Provides the single messaging entry of the toolbox through the static Instance, with a fixed id,
 * caption and icons. Its menu has a filter submenu and a reload entry. The submenu's three entries
 * each read and write UserSettings.MessageFiltersGroup. The reload entry asks the main form to
 * refresh older messages. Any two Messaging objects compare equal for the toolbox.
 */
using System;
using System.Collections.Generic;
using LanbeVo;
using JetBrains.ReSharper.Annotations;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
	public sealed class Messaging : IToolboxItem
	{
		/// <summary>
		/// The id returned through IIdItem; it is the same for every access.
		/// </summary>
		static readonly Guid MessagingId =
            // ReSharper disable once InconsistentNaming
			new Guid("{CB8B0F8E-6D6F-4DEF-905B-F7B7F7B4245C}");

		/// <summary>
		/// The only instance this code creates; the private constructor keeps other classes from
		/// making more.
		/// </summary>
		internal static readonly Messaging Instance = new Messaging();
		
		private Messaging()
		{
            
		}

		IToolboxItem IHasToolboxItem.ToolboxItem
		{
			get { return this; }
		}

		Guid IIdItem.Id
		{
			get { return MessagingId; }
		}

		string INamedItem.Name
		{
			get
			{
				return Resources.ResourceStrings.Get("Messaging.Title");
			}
		}

		Images16 INamedItem.Image16()
		{
			return Images16.Messages;
		}

		Images32 INamedItem.Image32(bool withOverlay)
		{
			return Images32.Messages;
		}

		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			// A new controller on each Menus call, shared by the three filter entries below so
			// they are handled as one group of choices.
			RadioCheckBoxControler messageFiltersControler = new RadioCheckBoxControler();

			// Each filter entry pairs a setter with a test of the same enum value, so the entry
			// reported as checked is the one that matches the current setting.
			var menuList = new List<ContentMenuDef>()
			{
				new ContentMenuDef("Messaging.FilterMenu", MenuImage.MessageFilter, new[]
				{
					new ContentMenuDef("Messaging.FilterMenu.UserMessages",	MenuImage.MessageFilterSmall,
					                   content => UserSettings.MessageFiltersGroup = MessageFiltersGroup.UserMessages,
					                   () => UserSettings.MessageFiltersGroup == MessageFiltersGroup.UserMessages,
					                   messageFiltersControler),
					new ContentMenuDef("Messaging.FilterMenu.ImportantMessages", MenuImage.MessageFilterMedium,
					                   content => UserSettings.MessageFiltersGroup = MessageFiltersGroup.Important,
					                   () => UserSettings.MessageFiltersGroup == MessageFiltersGroup.Important,
					                   messageFiltersControler),
					new ContentMenuDef("Messaging.FilterMenu.AllMessages", MenuImage.MessageFilterBig,
					                   content => UserSettings.MessageFiltersGroup = MessageFiltersGroup.All,
					                   () => UserSettings.MessageFiltersGroup == MessageFiltersGroup.All,
					                   messageFiltersControler),
				}),
				new ContentMenuDef("MenuItem.LoadMessages", MenuImage.Refresh, content => Program.MainForm.RefreshOldMessages()),
			};
			return menuList;
		}

		bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
		{
			// A type test only, which fits the single shared instance.
			return other is Messaging;
		}

		public ToolBoxItemType ToolBoxItemType
		{
			get { return ToolBoxItemType.Messaging; }
		}
	}
}
