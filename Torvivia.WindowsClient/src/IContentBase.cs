/*
 * Contract for items the client shows in its toolbox, giving an id, a localized name, 16 and 32
 * pixel images with optional overlay, menus per toolbox tab, and an equality test used for the
 * toolbox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
   internal interface IContentBase
   {
      Guid Id { get; }

      [LocalizationRequired(true)]
      string Name { get; }

      Image Image16(bool withOverlay = false);
      Image Image32(bool withOverlay = false);
      List<ContentMenuDef> Menus(ToolboxTab tab);

      bool EqualsForToolbox(IContentBase other);
   }

   /// <summary>
   /// A content item that also carries the id of a group.
   /// </summary>
   internal interface IGroupBase : IContentBase
   {
      Guid GroupId { get; }
   }
}
