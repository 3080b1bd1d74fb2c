/*
 * Lets files that exist only on the server be dragged out of the client as virtual files. SetData
 * stores the descriptors, builds the binary file group descriptor and registers both shell formats
 * on a wrapped DataObject. The drop target then calls GetData once per file index, which runs that
 * file's StreamContents into memory and hands the bytes back as a global memory block. Every other
 * IDataObject call is forwarded to the wrapped DataObject unchanged.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;
using ComDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Drag source for files that exist only on the server. The drop target (e.g. the Explorer)
    /// first reads "FileGroupDescriptorW" (names, sizes, change times) and then asks for
    /// "FileContents" of each file by index; only then is that file's content written, through
    /// its <see cref="FileDescriptor.StreamContents"/>. Everything else is served by a plain
    /// DataObject.
    /// </summary>
    internal sealed class VirtualFileDataObject : ComDataObject
    {
        private const string FileGroupDescriptorFormat = "FileGroupDescriptorW";
        private const string FileContentsFormat = "FileContents";

        /// <summary>
        /// Bits of the descriptor's dwFlags field as defined by the Windows shell: last-write time
        /// valid, file size valid, show progress UI, and Unicode names.
        /// </summary>
        private const uint FdWritesTime = 0x20;
        private const uint FdFileSize = 0x40;
        private const uint FdProgressUi = 0x4000;
        private const uint FdUnicode = 0x80000000;

        internal sealed class FileDescriptor
        {
            public string Name;
            public long? Length;
            public DateTime? ChangeTimeUtc;
            /// <summary>
            /// Writes the file's content into the given stream.
            /// </summary>
            public Action<Stream> StreamContents;
        }

        private readonly DataObject _data = new DataObject();
        /// <summary>
        /// Starts empty, so a GetData before any SetData finds no valid index and falls through.
        /// </summary>
        private FileDescriptor[] _files = new FileDescriptor[0];

        internal void SetData(FileDescriptor[] files)
        {
            // Replaced together with the descriptor, because the index the target passes to
            // GetData refers to this array's order.
            _files = files;
            _data.SetData(FileGroupDescriptorFormat, GetFileGroupDescriptor(files));
            // Announces the format; the content itself is written per file in GetData.
            _data.SetData(FileContentsFormat, new MemoryStream());
        }

        /// <summary>
        /// FILEGROUPDESCRIPTORW: the count, then one 592-byte FILEDESCRIPTORW per file.
        /// </summary>
        private static MemoryStream GetFileGroupDescriptor(FileDescriptor[] files)
        {
            var result = new MemoryStream();
            var writer = new BinaryWriter(result);
            writer.Write((uint)files.Length);
            foreach (var file in files)
            {
                // The size and time flags are set only when those values are known. The fields are
                // still written, as zeros, to keep the fixed layout.
                writer.Write(FdProgressUi | FdUnicode | (file.Length.HasValue ? FdFileSize : 0) | (file.ChangeTimeUtc.HasValue ? FdWritesTime : 0));
                writer.Write(new byte[16 + 8 + 8 + 4 + 8 + 8]); // clsid, sizel, pointl, attributes, creation and access time
                writer.Write(file.ChangeTimeUtc.HasValue ? file.ChangeTimeUtc.Value.ToFileTimeUtc() : 0L);
                var length = file.Length ?? 0;
                // The 64-bit length is split high word first: 5,368,709,120 bytes is written as
                // high 1 and low 0x40000000.
                writer.Write((uint)(length >> 32));
                writer.Write((uint)length);
                var name = file.Name ?? string.Empty;
                // The name field holds 260 UTF-16 characters, 520 bytes. Cutting at 259 keeps at
                // least one terminating null after padding.
                if (name.Length > 259)
                    name = name.Substring(0, 259);
                writer.Write(Encoding.Unicode.GetBytes(name.PadRight(260, '\0')));
            }
            writer.Flush();
            // Rewound to the start, since the writer leaves the position at the end.
            result.Position = 0;
            return result;
        }

        void ComDataObject.GetData(ref FORMATETC format, out STGMEDIUM medium)
        {
            // Only FileContents with an index inside _files is served here. A negative or too
            // large lindex, and every other format, goes to the wrapped DataObject.
            if (format.cfFormat == (short)DataFormats.GetFormat(FileContentsFormat).Id && format.lindex >= 0 && format.lindex < _files.Length)
            {
                using (var content = new MemoryStream())
                {
                    // The whole file is produced synchronously and held in memory before anything
                    // is returned.
                    _files[format.lindex].StreamContents(content);
                    var bytes = content.ToArray();
                    // At least one byte is allocated, so an empty file still gets a real block.
                    // The receiver owns the handle and frees it, as pUnkForRelease stays null.
                    var handle = Marshal.AllocHGlobal(Math.Max(bytes.Length, 1));
                    Marshal.Copy(bytes, 0, handle, bytes.Length);
                    medium = new STGMEDIUM { tymed = TYMED.TYMED_HGLOBAL, unionmember = handle };
                }
                return;
            }
            ((ComDataObject)_data).GetData(ref format, out medium);
        }

        /// <summary>
        /// The remaining members forward unchanged, so format queries and enumeration report both
        /// formats registered in SetData.
        /// </summary>
        void ComDataObject.GetDataHere(ref FORMATETC format, ref STGMEDIUM medium)
        {
            ((ComDataObject)_data).GetDataHere(ref format, ref medium);
        }

        int ComDataObject.QueryGetData(ref FORMATETC format)
        {
            return ((ComDataObject)_data).QueryGetData(ref format);
        }

        int ComDataObject.GetCanonicalFormatEtc(ref FORMATETC formatIn, out FORMATETC formatOut)
        {
            return ((ComDataObject)_data).GetCanonicalFormatEtc(ref formatIn, out formatOut);
        }

        void ComDataObject.SetData(ref FORMATETC formatIn, ref STGMEDIUM medium, bool release)
        {
            ((ComDataObject)_data).SetData(ref formatIn, ref medium, release);
        }

        IEnumFORMATETC ComDataObject.EnumFormatEtc(DATADIR direction)
        {
            return ((ComDataObject)_data).EnumFormatEtc(direction);
        }

        int ComDataObject.DAdvise(ref FORMATETC pFormatetc, ADVF advf, IAdviseSink adviseSink, out int connection)
        {
            return ((ComDataObject)_data).DAdvise(ref pFormatetc, advf, adviseSink, out connection);
        }

        void ComDataObject.DUnadvise(int connection)
        {
            ((ComDataObject)_data).DUnadvise(connection);
        }

        int ComDataObject.EnumDAdvise(out IEnumSTATDATA enumAdvise)
        {
            return ((ComDataObject)_data).EnumDAdvise(out enumAdvise);
        }
    }
}
