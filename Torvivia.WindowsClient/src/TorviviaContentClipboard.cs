/*
 * Holds at most one process-wide set of contents at a time. Constructing an instance registers it
 * as the current clipboard, and a second construction throws while one is registered. GetContent
 * returns a copy of the items, or null when none is registered. Dispose unregisters
 * unconditionally, and the finalizer unregisters only if this instance is still current.
 */
using System;
using System.Collections.Generic;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Torvivia content clipboard. Used by internal applications
    /// so that client can kept old communication
    /// </summary>
    internal sealed class TorviviaContentClipboard : IDisposable
    {
        private static readonly object Sync;
        private readonly List<ITorviviaContent> _content = new List<ITorviviaContent>();
        private static TorviviaContentClipboard _clipboard;

        static TorviviaContentClipboard()
        {
            Sync = new object();
        }

        internal static ITorviviaContent[] GetContent()
        {
            lock (Sync)
            {
                return _clipboard == null ? null : _clipboard._content.ToArray();
            }
        }

        internal TorviviaContentClipboard([NotNull] IEnumerable<ITorviviaContent> content)
        {
            if (content == null) {
                throw new ArgumentNullException("content");
            }

            lock (Sync)
            {
                if (_clipboard != null) {
                    // Thrown before any content is added, so the registered clipboard is left
                    // unchanged.
                    throw new InvalidOperationException();
                }

                _clipboard = this;
            }

            _content.AddRange(content);
        }

        #region V implementation

        // Dispose
        void IDisposable.Dispose()
        {
            lock (Sync)
            {
                _clipboard = null;
            }
        }

        // Finalizer
        ~TorviviaContentClipboard()
        {
            lock (Sync)
            {
                // Checks identity, so a late finalizer cannot clear a clipboard registered by a
                // later instance.
                if (_clipboard == this) {
                    _clipboard = null;
                }
            }
        }

        #endregion
    }
}
