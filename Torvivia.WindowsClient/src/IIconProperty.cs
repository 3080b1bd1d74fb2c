/*
 * Contract for items that carry a custom icon file and prepared 16, 32 and 48 pixel images.
 */
using System;
using System.Drawing;

namespace Torvivia.WindowsClient
{
   internal interface IIconProperty
   {
      string IconFilename { get; }
      Image Icon16 { get; }
      Image Icon32 { get; }
      Image Icon48 { get; }
      /// <summary>
      /// Sets the file name and all three sizes together for the content with the given id.
      /// </summary>
      void SetIcon(Guid contentId, string iconFilename, Image icon16, Image icon32, Image icon48);
   }
}
