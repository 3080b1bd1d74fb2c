using System;
using System.IO;

namespace ZALVITRO.TempPathTool
{
   /// <summary>
   /// Helper class that handles temporary files and folders.
   /// </summary>
   public static class TempPath
   {
      /// <summary>Use this to avoid even static circular assignments.</summary>
      private static readonly object Sync = new object();


      /// <summary>
      /// Delegate that must return the path to "Temporary files".
      /// The deletage must not return null.
      /// If any exception is given by this delegate, the delegate
      /// or the path returned by it must not exist.
      /// </summary>
      public delegate string TempPathGetter();

      /// <summary>
      /// Method to retrieve the location of this folder.
      /// </summary>
      private static TempPathGetter _tempPathGetter = Path.GetTempPath;


      #region Filename generator

      /// <summary>
      /// Random filename generator.
      /// </summary>
      public static class RandomFilename
      {
         /// <summary>
         /// Gets the random cross-platform filename with maximum length.
         /// </summary>
         /// <returns>A random filename.</returns>
         public static string Get()
         {
            // The "N" format gives 32 hex digits with no dashes or braces, so the name needs no
            // escaping on any platform.
            return Guid.NewGuid().ToString("N");
         }


         /// <summary>
         /// Gets the random cross-platform filename with specific length.
         /// </summary>
         /// <param name="len">Length of the filename, max 255.</param>
         /// <returns>A random filename.</returns>
         public static string Get(byte len)
         {
            var ret = Get();

            // Up to 32 characters, one GUID is enough and is simply cut to length; a length of 0
            // yields an empty string.
            if (len > 32)
            {
               // The pre-decrement makes the loop append (len + 31) / 2 - 1 more GUIDs. For len 33
               // that is 31 more, 1024 characters in all; for len 255 it is 142 more, 4576
               // characters. This is always at least len.
               var extraIterations = (len + 31)/2;

               while (--extraIterations > 0)
                  ret += Get();
            }

            return ret.Substring(0, (int) len);
         }
      }

      #endregion

      /// <summary>
      /// Sets the delegate that returns the current path to the temporary files.
      /// By default the delegate is redirecting to the <see>System.Path.GetTempPath</see>.
      /// </summary>
      /// <exception cref="ArgumentException">
      /// Thrown when the delegate state is invalid, throws exception itself
      /// or returns a non-existent directory.
      /// </exception>
      public static void SetTempPathGetter(TempPathGetter tempPathGetter)
      {
         // Passing null restores the default getter rather than being rejected.
         if (tempPathGetter == null)
         {
            tempPathGetter = Path.GetTempPath;
         }
         else
         {
            try
            {
               // The delegate is called once here, outside the lock, only to check that it returns
               // an existing folder before it is stored.
               var path = tempPathGetter();

               if (!Directory.Exists(path))
                  throw new ArgumentException("The path returned by the delegate does not exists: " + path,
                                              "tempPathGetter");
            }
            catch (Exception ex)
            {
               throw new ArgumentException("The delegate has thrown an exception instead of returning an existing path for temporary files.",
                                           "tempPathGetter",
                                           ex);
            }
         }

         lock (Sync)
         {
            _tempPathGetter = tempPathGetter;
         }
      }



      #region Public properties and methods

      /// <summary>
      /// Gets the folder that may contain temporary files, as returned by the currently set 
      /// <see cref="TempPathGetter"/> delegate.
      /// </summary>
      public static string Folder
      {
         get
         {
            string ret;

            // The delegate is called again on every read, under the same lock as the setter, so
            // the result can change between reads.
            lock (Sync)
               ret = _tempPathGetter();

            return ret;
         }
      }

      /// <summary>
      /// Generates valid temporary file name, but doesn't make it exist.
      /// </summary>
      public static string GetFilename(string folder = null)
      {
         // A null folder falls back to the current Folder.
         return Path.Combine(folder ?? Folder, RandomFilename.Get());
      }

      /// <summary>
      /// Generates a temporary folder name and creates the folder.
      /// </summary>
      public static string GetNewSubFolder()
      {
         var path = GetFilename();

         // CreateDirectory does not throw if the folder already exists.
         Directory.CreateDirectory(path);

         return path;
      }

      #endregion
   }
}
