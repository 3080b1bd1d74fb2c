/*
 * Static helpers for the client. They build a VersionId from an id, open the help file with
 * hh.exe, start actions on the thread pool, open an absolute URL, and test a collection for
 * content. Help and task failures are wrapped in a new TorviviaClientException constructed with
 * the flag true rather than thrown. URL failures are dropped, except a thread abort, which is
 * rethrown.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using GarleVia;
using Torvivia.ClientExceptions;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient {
    /// <summary>
    /// Tools for Torvivia client.
    /// </summary>
    public static class Tools {
        /// <summary>
        /// Converts an Id and a version ordinal value to a <see cref="VersionId"/>.
        /// </summary>
        /// <param name="id">The unique identifier of a file.</param>
        /// <param name="version">The ordinal version number of a file.</param>
        /// <returns>A new <see cref="VersionId"/> containing the supplied <paramref name="id"/> and <paramref name="version"/> values.</returns>
        internal static VersionId ToVersionId(this Guid id, int version) {
            return new VersionId(id, version);
        }

        internal static void ShowHelp(string chapter = null) {
            try {
                var appPath = Path.GetDirectoryName(Application.ExecutablePath);

                // The command line is hh.exe with the application directory joined to the manual
                // name, plus "::/" and the chapter if one is given. For example, chapter "intro"
                // yields "<dir>\<manual>::/intro". NullToEmpty covers GetDirectoryName returning
                // null for a root path.
                Process.Start("hh.exe", Path.Combine(appPath.NullToEmpty(), ResourceStrings.Get("Link.Manual"))
                                        + (chapter == null ? string.Empty : "::/" + chapter));
            } catch (Exception exception) {
                new TorviviaClientException(exception, true);
            }
        }

        internal static void StartTask(Action a, bool waitCursor = false, Control waitCursorControl = null) {
            try {
                if (waitCursor && waitCursorControl != null) {
                    // The using block ends as soon as StartNew returns, so the wait cursor covers
                    // only the scheduling. Exceptions thrown by the action itself surface on the
                    // task, not in this catch.
                    using (new WaitCursor(waitCursorControl)) {
                        System.Threading.Tasks.Task.Factory.StartNew(a);
                    }
                } else {
                    System.Threading.Tasks.Task.Factory.StartNew(a);
                }
            } catch (Exception exception) {
                new TorviviaClientException("Error with task: " + exception, true);
            }
        }

        internal static void CheckAndOpenUrl(string url) {
            try {
                // The Uri constructor throws for relative or malformed text, so Process.Start is
                // reached only for an absolute URI.
                new Uri(url, UriKind.Absolute);

                Process.Start(url);
            } catch (Exception exception) {
                if (exception is System.Threading.ThreadAbortException) {
                    throw;
                }
            }
        }

        [ContractAnnotation("null=>false")]
        internal static bool CollectionHasValues([CanBeNull] this ICollection collection) {
            // Returns false for both null and an empty collection.
            return collection != null && collection.Count > 0;
        }
    }
}
