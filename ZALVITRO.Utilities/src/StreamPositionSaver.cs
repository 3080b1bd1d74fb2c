/*
 * Records a stream's position, optionally moves it, and restores the original position on Dispose,
 * as in a using block. The position is restored only for a seekable stream whose Position could be
 * read.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
namespace ZALVITRO.Utilities {
    public sealed class StreamPositionSaver:IDisposable {
        private System.IO.Stream _stream;
        readonly object _sync=new object();
        /// <summary>
        /// Stays -1 when the stream is null or its Position getter throws NotSupportedException.
        /// </summary>
        private readonly long _savedPosition=-1;
        public StreamPositionSaver(System.IO.Stream stream, long newPosition=0) {
            if(stream==null) {
                return;
            }
            try {
                _savedPosition=stream.Position; //If not supports position throws exception and backs
            } catch(NotSupportedException) {
                return;
            }
            if(stream.CanSeek) {
                // Moves only when newPosition is non-negative and differs, so the default 0
                // rewinds to the start and a negative value leaves the position unchanged.
                if(newPosition!=_savedPosition && newPosition>=0) {
                    stream.Position=newPosition;
                }
                _stream=stream;
            }
        }
        public long SavedPosition => _savedPosition;

        /// <summary>
        /// Clearing _stream under the lock makes a second Dispose do nothing; a stream that was
        /// already disposed is left alone.
        /// </summary>
        public void Dispose() {
            lock(_sync) {
                if(_stream!=null) {
                    try {
                        _stream.Position=_savedPosition;
                    } catch(ObjectDisposedException) {//It's o.k.
                    } finally {
                        _stream=null;
                    }
                }
            }
        }
    }
}
