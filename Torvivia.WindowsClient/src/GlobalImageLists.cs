/*
 * Loads PNG icons from fixed-size subfolders of AppGlobal.ImagesPath into five shared ImageLists
 * of 7, 12, 16, 32 and 48 pixels. Each icon is keyed by its file name without extension. The
 * static constructor fills every list on first use of the class, and the GetImage methods read
 * them back by key. Item message types, user states and content types are turned into such keys
 * here, and the matching 16-pixel icons are returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Shared = GarleVia;

namespace Torvivia.WindowsClient
{
   /// <summary>
   /// Static and unsynchronized, so the lists are loaded once per AppDomain and shared by all
   /// callers afterwards.
   /// </summary>
   internal static class GlobalImageLists
   {
      /// <summary>
      /// The 7 and 48 pixel lists set no TransparentColor, unlike the other three; images added to
      /// any list are scaled to its ImageSize.
      /// </summary>
      private static readonly ImageList ImageList7 = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(7, 7) };
      internal static readonly ImageList ImageList12 = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(12, 12), TransparentColor = Color.White };
      internal static readonly ImageList ImageList16 = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16), TransparentColor = Color.White };
      private static readonly ImageList ImageList32 = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(32, 32), TransparentColor = Color.White };
      private static readonly ImageList ImageList48 = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(48, 48), TransparentColor = Color.White };

      /// <summary>
      /// Only an exception from the lookup leads to defaultImage; otherwise the list's result is
      /// returned as is.
      /// </summary>
      internal static Image GetImage7(string imageKey, Image defaultImage)
      {
         try
         {
            return ImageList7.Images[imageKey];
         }
         catch
         {
            return defaultImage;
         }
      }

      /// <summary>
      /// The 12, 16 and 32 pixel getters fall back to defaultImage.Image both when the key yields
      /// null and when the lookup throws, and yield null when no default is given.
      /// </summary>
      internal static Image GetImage12(string imageKey, ImageBase defaultImage = null)
      {
         try
         {
            return ImageList12.Images[imageKey] ?? defaultImage?.Image;
         }
         catch
         {
            return defaultImage?.Image;
         }
      }

      internal static Image GetImage16(string imageKey, ImageBase defaultImage = null)
      {
         try
         {
            return ImageList16.Images[imageKey] ?? defaultImage?.Image;
         }
         catch
         {
            return defaultImage?.Image;
         }
      }

      internal static Image GetImage32(string imageKey, ImageBase defaultImage = null)
      {
         try
         {
            return ImageList32.Images[imageKey] ?? defaultImage?.Image;
         }
         catch
         {
            return defaultImage?.Image;
         }
      }

      /// <summary>
      /// Like GetImage7, defaultImage is used only when the lookup throws.
      /// </summary>
      internal static Image GetImage48(string imageKey, Image defaultImage)
      {
         try
         {
            return ImageList48.Images[imageKey];
         }
         catch
         {
            return defaultImage;
         }
      }

      /// <summary>
      /// Several message types share one icon key, for example four different changes all map to
      /// "properties". A type missing from this table makes GetActionImage throw
      /// KeyNotFoundException.
      /// </summary>
      private static readonly Dictionary<Shared.ItemMessageType, string> ItemMessageTypeToImageKey = new Dictionary
         <Shared.ItemMessageType, string>
      {
         {Shared.ItemMessageType.AdditionalPropertiesChanged, "properties"},
         {Shared.ItemMessageType.ChangedUserRole, "member"},
         {Shared.ItemMessageType.StreamChanged, "overwritten"},
         {Shared.ItemMessageType.PropDefsChanged, "properties"},
         {Shared.ItemMessageType.Trashed, "trash"},
         {Shared.ItemMessageType.Restored, "restore"},
         {Shared.ItemMessageType.ContentDeleted, "deletefinally"},
         {Shared.ItemMessageType.ExtractionUpdated, "process"},
         {Shared.ItemMessageType.PropGroupsChanged, "properties"},
         {Shared.ItemMessageType.Stamped, "rubberstamp"},
         {Shared.ItemMessageType.UserCreated, "properties"},
         {Shared.ItemMessageType.IndexUpdated, "process"},
         {Shared.ItemMessageType.Archived, "archived"},
         {Shared.ItemMessageType.AddedUserToGroup, "registernewuser"},
         {Shared.ItemMessageType.RemovedUserFromGroup, "cancel"},
         {Shared.ItemMessageType.EmailImportChanged, "registernewuser"},
         {Shared.ItemMessageType.ContentCreated, "import"},
         {Shared.ItemMessageType.AttachedContentToMagnet, "magnet"},
         {Shared.ItemMessageType.UnattachedContentFromMagnet, "magnet"},
         {Shared.ItemMessageType.CheckedOutContent, "item_checkout"},
         {Shared.ItemMessageType.CheckedInContent, "item_checkin"},
         {Shared.ItemMessageType.NewVersionApplied, "add"},
         {Shared.ItemMessageType.RevertedCheckOut, "item_canceledit"},
         {Shared.ItemMessageType.OldVersionRestored, "version_restored"},
         {Shared.ItemMessageType.AnchoredContentToMagnet, "magnet"},
         {Shared.ItemMessageType.UnanchoredContentFromMagnet, "magnet"},
         {Shared.ItemMessageType.StampCreated, "rubberstamp"},
         {Shared.ItemMessageType.StampChanged, "rubberstamp"},
         {Shared.ItemMessageType.UserTaskCreated, "doctask"},
         {Shared.ItemMessageType.WebLinkCreated, "weblink"},
         {Shared.ItemMessageType.WebLinkUsed, "weblink"},
         {Shared.ItemMessageType.UserMessage, "messages"}
      };

      /// <summary>
      /// Static field initializers run before this body, so the ImageLists and the key table
      /// already exist when LoadImages runs.
      /// </summary>
      static GlobalImageLists()
      {
         LoadImages(ImageList7, "7");
         LoadImages(ImageList12, "12");
         LoadImages(ImageList16, "16");
         LoadImages(ImageList32, "32");
         LoadImages(ImageList48, "48");
      }

      /// <summary>
      /// Failures are contained at two levels: a bad file is skipped and the loop goes on, and a
      /// missing or unreadable folder leaves the list empty. In both cases the getters then fall
      /// back to their defaults.
      /// </summary>
      private static void LoadImages(ImageList imageList, string directoryName)
      {
         try
         {
            // Only *.png directly in the folder is read, e.g. ImagesPath\16\trash.png becomes key
            // "trash" in ImageList16.
            foreach (string filename in Directory.GetFiles(Path.Combine(AppGlobal.ImagesPath, directoryName), "*.png",
               SearchOption.TopDirectoryOnly))
            {
               try
               {
                  imageList.Images.Add(Path.GetFileNameWithoutExtension(filename), Image.FromFile(filename));
               }
               catch (ThreadAbortException)
               {
                  throw;
               }
               catch (Exception) { }
            }
         }
         catch (ThreadAbortException)
         {
            throw;
         }
         catch (Exception) { }
      }

      /// <summary>
      /// Maps a user's presence state to a 16-pixel overlay icon; LoggedOff shares nothing with
      /// Offline and uses "away".
      /// </summary>
      internal static Image GetUserStateOverlay(TorviviaServiceReference.UserState state)
      {
         string key;
         switch (state)
         {
            case TorviviaServiceReference.UserState.Busy:
               key = "busy";
               break;
            case TorviviaServiceReference.UserState.LoggedOff:
               key = "away";
               break;
            case TorviviaServiceReference.UserState.Offline:
               key = "offline";
               break;
            case TorviviaServiceReference.UserState.Meeting:
               key = "meeting";
               break;
            case TorviviaServiceReference.UserState.Online:
               key = "online";
               break;
            case TorviviaServiceReference.UserState.Phone:
               key = "phone";
               break;
            case TorviviaServiceReference.UserState.Mobile:
               key = "mobileonline";
               break;
            default:
               // Any state added to the enum later must get a case here, or this throws.
               throw new InvalidOperationException();
         }
         // If the PNG for the key was not loaded, the collection lookup gives no image rather than
         // a default.
         return ImageList16.Images[key];
      }

      internal static Image GetActionImage(Shared.ItemMessageType type)
      {
         // Two lookups in a row: message type to key through the table, then key to the 16-pixel
         // icon.
         return ImageList16.Images[ItemMessageTypeToImageKey[type]];
      }

      /// <summary>
      /// Extension method on the content type enum, giving the key passed to the GetImage methods,
      /// e.g. Stamp gives "rubberstamp", the same key used for stamp messages.
      /// </summary>
      public static string ToImageKey(this GarleVia.ContentType contentType)
      {
         switch (contentType)
         {
            case GarleVia.ContentType.User:
               return "contact";
            case GarleVia.ContentType.Group:
               return "group";
            case GarleVia.ContentType.Magnet:
               return "magnet";
            case GarleVia.ContentType.Stamp:
               return "rubberstamp";
            case GarleVia.ContentType.Content:
               return "document";
            default:
               // Unhandled content types throw instead of falling back to a generic icon key.
               throw new InvalidOperationException();
         }
      }
   }
}
