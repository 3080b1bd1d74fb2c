/*
 * Serializable record of a content Guid and the action to take on it, written and read through one
 * shared DataContractSerializer. Save writes the record to a temp file named after the Guid and
 * leaves that file hidden. ToMemoryStream writes it to an in-memory stream that is rewound for
 * reading. Get reads a file back, or returns null when the path does not exist. All three take the
 * same lock around the shared serializer, so only one of them uses it at a time.
 */
using System;
using System.Runtime.Serialization;
using NorvaRel;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace GarleVia
{
    [DataContract]
    public class TorviviaFile
    {
        [DataMember]
        public Guid ContentId;
        [DataMember]
        public TorviviaFileAction Action;

        public TorviviaFile(Guid contentId, TorviviaFileAction action = TorviviaFileAction.OpenWithDialog)
        {
            this.ContentId = contentId;
            this.Action = action;
        }

        [Obsolete]
        public string Save()
        {
            var fileName = TorviviaFileTool.GetTempFile(ContentId.ToStringN(), false);
            System.IO.FileStream stream = null;
            try
            {
                // The file is unhidden before it is opened for writing and hidden again
                // afterwards.
                ZALVITRO.Utilities.FileTool.UnHideFile(fileName, 2, 10);

                var trySetFileReadonly = true;
                while (true)
                {
                    try
                    {
                        stream = ZALVITRO.Utilities.FileTool.CreateWriteFileStream(fileName, 8 * 1024, 2, 10,
                            System.IO.FileShare.None, System.IO.FileOptions.None);
                        break;
                    }
                    catch (Exception)
                    {
                        // If the open fails, the read-only attribute is cleared once and the open
                        // retried; a second failure, or a failed attempt to clear the attribute,
                        // rethrows the exception.
                        if (trySetFileReadonly && ZALVITRO.Utilities.FileTool.SetReadOnlyAttribute(fileName, false))
                        {
                            trySetFileReadonly = false;
                            continue;
                        }
                        throw;
                    }
                }
                ZALVITRO.Utilities.FileTool.SetReadOnlyAttribute(fileName, false);
                ZALVITRO.Utilities.FileTool.HideFile(fileName, 2, 10);

                lock (SerializerSync)
                    Serializer.WriteObject(stream, this);

                return fileName;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        [PublicAPI, NotNull]
        public System.IO.MemoryStream ToMemoryStream()
        {
            System.IO.MemoryStream memoryStream = null;
            try
            {
                memoryStream = new System.IO.MemoryStream(256);

                lock (SerializerSync)
                    Serializer.WriteObject(memoryStream, this);

                // The stream is rewound so the caller reads the serialized record from the start;
                // the caller then owns the stream and must dispose it.
                memoryStream.Position = 0;

                return memoryStream;
            }
            catch
            {
                // On a serialization failure the half-written stream is disposed before the
                // exception is rethrown.
                memoryStream.TryDispose();
                throw;
            }
        }

        private static readonly object SerializerSync = new object();
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof (TorviviaFile));

        [PublicAPI, CanBeNull]
        public static TorviviaFile Get(string filePath)
        {
            // A missing file yields null instead of an exception; a file whose content the
            // serializer cannot read lets the serializer's exception propagate.
            if (System.IO.File.Exists(filePath))
                using (var stream = ZALVITRO.Utilities.FileTool.GetReadFileStream(filePath, 8 * 1024, 2, 10,
                    System.IO.FileShare.None, System.IO.FileOptions.None))
                {
                    // ReSharper disable once UseIndexedProperty
                    lock (SerializerSync)
                        return (TorviviaFile)Serializer.ReadObject(stream);
                }
            return null;
        }
    }
}
