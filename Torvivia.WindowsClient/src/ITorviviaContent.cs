/*
 * Contract for a content item that is at once a group item, a data row and a clipboard item, so
 * one object can sit in a group, fill a row-based view and be copied. It carries version, state,
 * visibility, properties, creation and change stamps, file import dates, compression ratio and
 * check-out data. It also offers preview images, writing the file to a Stream, viewing, stream
 * updates and cache cleanup.
 */
using System;
using System.Drawing;
using System.IO;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Interface for torvivia contents.
    /// </summary>
    internal interface ITorviviaContent : IGroupItem, IDataRow, IClipboardItem
    {
        int Version { get; }

        ContentState State { get; }

        VisibilityStatus VisibilityStatus { get; }

        TorviviaProperty[] Properties { get; }

        DateTime CreateDate { get; }

        Guid CreatorId { get; }

        DateTime ChangeDate { get; }

        Guid EditorId { get; }

        String FileImportPath { get; }

        DateTime FileCreateDate { get; }

        DateTime FileChangeDate { get; }

        /// <summary>
        /// Used for showing the Percent a content was compressed.
        /// </summary>
        Single CompressedTo { get; }

        Boolean IsContent { get; }

        Image GetPreviewImage(int pageNo, int size, bool loadInstantIfNotExist);

        void SaveFileToStream(Stream stream, Boolean fromDesktop);

        Int64 FileLength { get; }

        Boolean CanCheckOut();

        void View();

        /// <summary>
        /// Only the delete flag is required; the progress dialog and low-priority flag have
        /// defaults.
        /// </summary>
        Boolean UpdateStream(Boolean delete, ProgressDialog progress = null, Boolean lowPriority = false);

        DateTime TimeOfLastFileChange();

        Guid CheckedOutById { get; }

        String CheckedOutFilePath { get; }

        Boolean RemoveCachedFileIfOutOfDate(Boolean isSynchronized);

        VersioningType Versioning { get; }

        Nullable<long> ArchiveEndDate { get; }

        ContentInfo ToContentInfo();

        StampedInfo[] StampedInfos { get; set; }

        Nullable<Boolean> InitVersionExists { get; set; }

        Nullable<Boolean> IsVisualStamped { get; set; }

        /// <summary>
        /// WebLinks and VersionInfos are write-only here: callers can push values in but cannot
        /// read them back through this contract.
        /// </summary>
        TorviviaWebLink[] WebLinks { set; }

        VersionInfo[] VersionInfos { set; }

        void DeleteFromDesktop(bool refresh);

        ContentId GetContentId();

        bool FileTypeHasPlaceholderBehavior { get; }

        /// <summary>
        /// TemplateType and PlaceholderBehavior are settable, next to the read-only
        /// FileTypeHasPlaceholderBehavior flag.
        /// </summary>
        TemplateType TemplateType { get; set; }

        PlaceholderBehavior PlaceholderBehavior { get; set; }
    }
}
