/*
 * Serves as the single toolbox entry for settings: it reports a fixed id, a localized title and
 * settings icons, and builds one Support submenu. That submenu's actions open Explorer at the
 * current month's log folder and clear the program logger. Toolbox equality is by reference, which
 * fits the single instance.
 */
using System;
using LorvoMex;
using JetBrains.Annotations;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Torvivia.WindowsClient.Properties;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    internal sealed class CSettings : IToolboxItem
    {
        private static readonly Guid CSettingsId = new Guid("{C4E0CDAB-DAFF-4C1E-8C3E-C8F811C2446F}");

        /// <summary>
        /// The private constructor makes this the only instance, so the reference check in
        /// EqualsForToolbox amounts to identity with the settings item.
        /// </summary>
        internal static readonly IToolboxItem Instance = new CSettings();
        private CSettings() { }

        #region IToolboxItem Members

        IToolboxItem IHasToolboxItem.ToolboxItem => this;

        Guid IIdItem.Id => CSettingsId;

        string INamedItem.Name => ResourceStrings.Get("Settings.Title");

        Images16 INamedItem.Image16()
        {
            return Images16.Settings;
        }

        Images32 INamedItem.Image32(bool withOverlay)
        {
            // The overlay flag is ignored; the same icon is returned either way.
            return Images32.Settings;
        }

        /// <summary>
        /// The menu is the same whatever tab or content source is passed.
        /// </summary>
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull]IContentSource contentSource)
        {
            var menus = new List<ContentMenuDef>();

            // The invariant-culture "yyyy-MM" folder name keeps the log path independent of the
            // user's locale, and "/select," makes Explorer highlight that folder.
            menus.Add(new ContentMenuDef("Settings.MenuItem.Support", MenuImage.Logging, new[]
                                      {
                                          new ContentMenuDef("Settings.MenuItem.OpenLogFolder", MenuImage.Content,
                                                             settings =>
                                                             Process.Start("explorer.exe",
                                                                           "/select, " +
                                                                           Path.Combine(TorviviaClientSettings.LogsPath, DateTime.Now.ToString("yyyy-MM", CultureInfo.InvariantCulture)))),
                                          new ContentMenuDef("Settings.MenuItem.DeleteLogFiles", MenuImage.DeleteFinally,
                                                             settings => Program.Logger.Clear()),
                                      }));

            return menus;
        }

        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            return ReferenceEquals(this, other);
        }

        public ToolBoxItemType ToolBoxItemType => ToolBoxItemType.CSettings;

        #endregion
    }
}
