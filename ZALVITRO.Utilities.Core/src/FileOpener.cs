/*
 * Launches or probes a file's associated application by one of two routes. OpenFile(path, edit)
 * and the Editable/Viewable checks read the extension's shell verb commands from
 * HKEY_CLASSES_ROOT, parse each command line into an executable and arguments, resolve the
 * executable against PATH, and build a Process without the shell. ViewFile and EditFile instead
 * hand the path to the shell with the best matching verb, falling back to the system "Open with"
 * dialog when no association exists. Editable and Viewable share a lock-guarded per-extension
 * cache of recent positive results.
 */
namespace ZALVITRO.Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Security.Permissions;
    using System.Text.RegularExpressions;
    using System.Threading;
    using JetBrains.ReSharper.Annotations;
    using Microsoft.Win32;

    public static class FileOpener
    {
        /// <summary>
        /// Verb lists in preference order; the registry path tries them first to last and the shell
        /// path picks the first one the file offers.
        /// </summary>
        private static readonly ReadOnlyCollection<string> EditVerbs = new ReadOnlyCollection<string>(new[] { "Edit", "Open" });
        private static readonly ReadOnlyCollection<string> ViewVerbs = new ReadOnlyCollection<string>(new[] { "Play", "Read", "OpenAsReadOnly", "Preview", "Open", "Edit" });

        /// <summary>
        /// Collects (verb, command line) pairs for the extension in the order of verbs, skipping
        /// verbs without a command key. The name RegistryTool.GetTypeName returns for the extension
        /// key is used as the parent of shell\&lt;verb&gt;\command. Any exception other than
        /// ThreadAbortException is swallowed at each level, so a failure yields the pairs found so
        /// far or an empty list, never an exception.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> GetCommandFromRegistry(string ext, ICollection<string> verbs)
        {
            var query = new List<KeyValuePair<string, string>>(verbs.Count);
            try
            {
                using (var root = Registry.ClassesRoot)
                {
                    using (var fileExt = root.OpenSubKey(ext))
                    {
                        if (fileExt != null)
                        {
                            var type = RegistryTool.GetTypeName(root, fileExt);
                            if (!string.IsNullOrEmpty(type))
                            {
                                using (var shell = root.OpenSubKey(type + @"\shell"))
                                {
                                    if (shell != null)
                                    {
                                        foreach (var verb in verbs)
                                        {
                                            try
                                            {
                                                using (var verbKey = shell.OpenSubKey(verb + @"\command"))
                                                {
                                                    if (verbKey != null)
                                                    {
                                                        // A missing or non-string default value becomes
                                                        // empty and is then dropped by the length check.
                                                        var command = (verbKey.GetValue(null) as string).NullToEmpty();
                                                        try
                                                        {
                                                            command = Environment.ExpandEnvironmentVariables(command);
                                                        }
                                                        // ReSharper disable once EmptyGeneralCatchClause
                                                        catch (Exception err)
                                                        {
                                                            if (err is ThreadAbortException) throw;
                                                        }
                                                        command = command.Trim();
                                                        if (command.Length > 0)
                                                        {
                                                            // Drops commands that open with a quote whose quoted
                                                            // part is only blank, such as a quote, spaces, then
                                                            // another quote, since no executable name could be
                                                            // parsed from them.
                                                            if (!command.StartsWith("\"") || !command.TrimStart('\"').Trim().StartsWith("\""))
                                                            {
                                                                query.Add(new KeyValuePair<string, string>(verb, command));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // ReSharper disable once EmptyGeneralCatchClause
                                            catch (Exception err)
                                            {
                                                if (err is ThreadAbortException) throw;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch (Exception err)
            {
                if (err is ThreadAbortException) throw;
            }
            return query;
        }

        /// <summary>
        /// Captures the executable: a leading quoted run including its quotes, or else the first
        /// run of non-whitespace.
        /// </summary>
        private static readonly Regex RxCommandFile = new Regex(@"(?<command>\A""[^""]+"")|(?<command>\A\S+)",
                                         RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.ExplicitCapture);

        /// <summary>
        /// Placeholders replaced by the target path: %1, or %L/%l as a whole word.
        /// </summary>
        private static readonly Regex RxReplaceFileArg = new Regex(@"(%1)|(%[Ll]\b)",
                                           RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.ExplicitCapture);

        private static readonly Regex RxReplaceProcIdArg = new Regex(@"(%[Ii]\b)",
                                           RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.ExplicitCapture);

        /// <summary>
        /// Placeholders for extra arguments (%2 to %9 and %*), with any quotes around them, are
        /// removed because only one file is passed.
        /// </summary>
        private static readonly Regex RxRemoveAdditionalArgs = new Regex(@"(""\s*%[2-9*]\s*"")|(%[2-9*])",
                                               RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.ExplicitCapture);

        /// <summary>
        /// Returns the first Process that can be built from the registry commands, started only
        /// when start is true; with start false the unstarted Process is just a proof that some
        /// command resolves to an existing executable. Commands whose executable is missing, or
        /// whose Process construction or start throws, are skipped in favour of the next verb.
        /// </summary>
        [CanBeNull]
        private static Process OpenFile([NotNull]string path, [NotNull]string ext, bool edit, bool start, bool useProcessStartAsDefault = false)
        {
            foreach (var command in GetCommandFromRegistry(ext, edit ? EditVerbs : ViewVerbs))
            {
                // Example: for "C:\App\app.exe" "%1" this yields C:\App\app.exe; the index after
                // it leaves " "%1"", which the TrimStart and Trim on the next lines turn into
                // "%1".
                var fileName = RxCommandFile.Match(command.Value).Groups["command"].Value.Trim('\"').Trim();
                var i = command.Value.IndexOf(fileName, StringComparison.Ordinal) + fileName.Length;
                var arguments = command.Value.Substring(i, command.Value.Length - i).TrimStart('\"').Trim();
                // Extra placeholders are stripped first, then %I/%i gets the current process id.
                arguments = RxReplaceProcIdArg.Replace(
                    RxRemoveAdditionalArgs.Replace(arguments, string.Empty).Trim(),
                    Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture)).Trim();
                // With no file placeholder the path is appended in quotes, so a command "app.exe"
                // becomes app.exe "C:\doc.txt".
                arguments = RxReplaceFileArg.IsMatch(arguments) ? RxReplaceFileArg.Replace(arguments, path) : arguments + " \"" + path + '\"';
                // Relative executable names are resolved against each PATH entry in order; the
                // first existing file wins, and if none exists the name stays relative and
                // File.Exists below decides.
                if (!Path.IsPathRooted(fileName))
                {
                    string path2;
                    try
                    {
                        path2 = Environment.GetEnvironmentVariable("Path");
                    }
                    catch
                    {
                        path2 = null;
                    }
                    if (path2 != null)
                    {
                        foreach (var envPath in path2.Split(';'))
                        {
                            try
                            {
                                var fileName2 = Path.Combine(envPath, fileName);
                                if (File.Exists(fileName2))
                                {
                                    fileName = fileName2;
                                    break;
                                }
                            }
                            // ReSharper disable once EmptyGeneralCatchClause
                            catch (Exception err)
                            {
                                if (err is ThreadAbortException) throw;
                            }
                        }
                    }
                }
                if (File.Exists(fileName))
                {
                    // These component executables are swapped for soffice.exe from the same
                    // directory, but only when that file exists there.
                    switch ((Path.GetFileName(fileName).NullToEmpty()).ToLower())
                    {
                        case @"sbase.exe":
                        case @"scalc.exe":
                        case @"sdraw.exe":
                        case @"simpress.exe":
                        case @"smath.exe":
                        case @"swriter.exe":
                            {
                                var fn = Path.GetDirectoryName(fileName);
                                fn = string.IsNullOrEmpty(fn) ? @"soffice.exe" : Path.Combine(fn, @"soffice.exe");
                                if (File.Exists(fn))
                                {
                                    fileName = fn;
                                }
                                break;
                            }
                    }
                    try
                    {
                        // UseShellExecute is false, so FileName must be a real executable; the
                        // verb name is kept only on the start info.
                        var p = new Process
                        {
                            StartInfo =
                            {
                                UseShellExecute = false,
                                FileName = fileName,
                                Arguments = arguments,
                                Verb = command.Key,
                            },
                        };
                        if (start)
                        {
                            p.Start();
                        }
                        return p;
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch (Exception err)
                    {
                        if (err is ThreadAbortException) throw;
                    }
                }
            }
            // Only reached when no registry command produced a Process; the shell then opens the
            // path with its default action, and any failure results in null.
            if (start && useProcessStartAsDefault)
            {
                try
                {
                    return Process.Start(path);
                }
                catch
                {
                    // ignore
                }
            }
            return null;
        }

        /// <summary>
        /// A path that is null, has no extension or contains characters Path.GetExtension rejects
        /// returns null without any lookup; otherwise the registry route runs and, by default,
        /// falls back to the shell.
        /// </summary>
        [PublicAPI]
        [ContractAnnotation("path:null=>null; path:notnull=>canbenull")]
        public static Process OpenFile([CanBeNull]string path, bool edit, bool useProcessStartAsDefault = true)
        {
            string ext = null;
            try
            {
                ext = Path.GetExtension(path);
            }
            catch (ArgumentException)
            {
                // ignore
            }
            return string.IsNullOrEmpty(ext) ? null : OpenFile(path, ext, edit, true, useProcessStartAsDefault);
        }

        [PublicAPI]
        [ContractAnnotation("path:null=>null; path:notnull=>canbenull")]
        public static Process ViewFile([CanBeNull]string path)
        {
            return OpenFile(path, ViewVerbs);
        }

        [PublicAPI]
        [ContractAnnotation("path:null=>null; path:notnull=>canbenull")]
        public static Process EditFile([CanBeNull]string path)
        {
            return OpenFile(path, EditVerbs);
        }

        /// <summary>
        /// Shell route: the verbs the shell reports for the file are matched against the preferred
        /// list by GetVerb.
        /// </summary>
        [ContractAnnotation("path:null=>null; path:notnull=>canbenull")]
        private static Process OpenFile([CanBeNull]string path, [NotNull]IEnumerable<string> prefferedVerbs)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            var psi = new ProcessStartInfo(path);
            psi.Verb = GetVerb(psi.Verbs, prefferedVerbs);
            try
            {
                return Process.Start(psi);
            }
            catch (Win32Exception err)
            {
                // 1155 is the no-association error; the path is then shown in the shell's "Open
                // with" dialog through rundll32, and any other Win32 error propagates.
                if (err.NativeErrorCode == 1155) // ERROR_NO_ASSOCIATION
                {
                    return Process.Start("rundll32.exe", string.Format("shell32.dll,OpenAs_RunDLL \"{0}\"", path));
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the first preferred verb present in possibleVerbs, compared case-insensitively
        /// but returned with the shell's casing, else the first possible verb, else empty, which
        /// leaves the default action. Example: possible ["open", "print"] with the view list
        /// returns "open" because Play, Read, OpenAsReadOnly and Preview are absent.
        /// </summary>
        private static string GetVerb([NotNull]string[] possibleVerbs, [NotNull]IEnumerable<string> prefferedVerbs)
        {
            if (possibleVerbs.Length > 0)
            {
                foreach (var prefferedVerb in prefferedVerbs)
                {
                    var verb = Array.Find(possibleVerbs, possibleVerb => 0 == string.Compare(possibleVerb, prefferedVerb, StringComparison.OrdinalIgnoreCase));
                    if (verb != null)
                    {
                        return verb;
                    }
                }
                return possibleVerbs[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Per-extension cache of the DateTime ticks of the last positive check, created lazily and
        /// only accessed under ExtensionsSync; keys use the default comparer, so ".TXT" and ".txt"
        /// are separate entries.
        /// </summary>
        private static Dictionary<string, long> _editableExtension;
        private static Dictionary<string, long> _viewableExtension;
        private static readonly object ExtensionsSync = new object();

        [PublicAPI]
        [ContractAnnotation("null=>false")]
        public static bool Editable([CanBeNull] string path)
        {
            string ext = null;
            try
            {
                ext = Path.GetExtension(path);
            }
            catch (ArgumentException)
            {
                // ignore
            }
            if (string.IsNullOrEmpty(ext))
            {
                return false;
            }
            long lastCheckExt;
            // A positive result stays valid for 1,200,000,000 ticks, which is 120 seconds at
            // 10,000,000 ticks per second; negative results are never cached, so they are
            // re-queried each call.
            if (_editableExtension != null)
            {
                lock (ExtensionsSync)
                    if (_editableExtension.TryGetValue(ext, out lastCheckExt))
                        if (DateTime.Now.Ticks - lastCheckExt < 1200000000L) // 2 min
                            return true;
            }
            // Probes with start false, so nothing is launched; the timestamp is refreshed only on
            // success.
            if (OpenFile(path, ext, true, false) != null)
            {
                lock (ExtensionsSync)
                {
                    if (_editableExtension == null)
                    {
                        _editableExtension = new Dictionary<string, long>();
                    }
                    _editableExtension[ext] = DateTime.Now.Ticks;
                }
                return true;
            }
            return false;
        }

        [PublicAPI]
        [ContractAnnotation("null=>false")]
        public static bool Viewable([CanBeNull] string path)
        {
            string ext = null;
            try
            {
                ext = Path.GetExtension(path);
            }
            catch (ArgumentException)
            {
                // ignore
            }
            if (string.IsNullOrEmpty(ext))
            {
                return false;
            }
            long lastCheckExt;
            if (_viewableExtension != null)
            {
                lock (ExtensionsSync)
                    if (_viewableExtension.TryGetValue(ext, out lastCheckExt))
                        if (DateTime.Now.Ticks - lastCheckExt < 1200000000L) // 2 min
                            return true;
            }
            // Same probe and caching as Editable, but with the view verb list and its own
            // dictionary.
            if (OpenFile(path, ext, false, false) != null)
            {
                lock (ExtensionsSync)
                {
                    if (_viewableExtension == null)
                    {
                        _viewableExtension = new Dictionary<string, long>();
                    }
                    _viewableExtension[ext] = DateTime.Now.Ticks;
                }
                return true;
            }
            return false;
        }
    }
}
