// Stands in for the document-management server, which can't be had: files going up and down in
// chunks, previews of image files, texts, annotations.
using System;
using System.IO;
using System.Linq;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class MainService
    {
        public SaveStreamResponse SaveStream(SaveStreamArg arg)
        {
            var me = Me;
            if (arg.Buffer == null || Editable(arg.ContentId, me) == null)
                return new SaveStreamResponse { Result = SaveStreamResult.NotAuthorized };
            Store.Upload upload;
            var id = arg.StreamId;
            if (id == Guid.Empty)
            {
                _store.Uploads[id = Guid.NewGuid()] = upload = new Store.Upload { ContentId = arg.ContentId, NotCompressed = arg.NotCompressed };
            }
            else if (!_store.Uploads.TryGetValue(id, out upload) || upload.Finished || upload.Parts.Count != arg.PartNo)
                return new SaveStreamResponse { Result = SaveStreamResult.InvalidArgument };
            upload.Parts.Add(arg.Buffer);
            if (arg.Finish)
            {
                upload.Finished = true;
                upload.Hash = arg.Hash;
            }
            return new SaveStreamResponse { Result = SaveStreamResult.Successfully, StreamId = id };
        }

        /// <summary>
        /// The content's file (of the version asked for, or the current one; for the caller's own
        /// check-out the file uploaded meanwhile), compressed, in chunks.
        /// </summary>
        public LoadStreamResponse LoadStream(LoadStreamArg arg)
        {
            var me = Me;
            byte[] buffer;
            Guid next;
            int total = 0;
            if (arg.StreamId != Guid.Empty)
            {
                if (!_store.Downloads.ContainsKey(arg.StreamId))
                    return new LoadStreamResponse { Result = LoadStreamResult.ErrorLoadingStream };
                buffer = _store.ContinueDownload(arg.StreamId, out next);
            }
            else
            {
                var doc = Readable(arg.ContentId, me);
                var file = doc == null ? Guid.Empty : File(doc, arg.FileVersion, arg.ForDesktop && doc.Content.CheckedOutById == me);
                if (file == Guid.Empty)
                    return new LoadStreamResponse { Result = LoadStreamResult.ErrorLoadingStream };
                buffer = _store.StartDownload(_store.CompressedChunks(file), out next, out total);
            }
            return new LoadStreamResponse { Result = LoadStreamResult.Successfully, Buffer = buffer, StreamId = next, TotalPackages = total };
        }

        private static Guid File(Store.Doc doc, int fileVersion, bool newFile)
        {
            if (newFile && doc.NewFile != Guid.Empty)
                return doc.NewFile;
            if (fileVersion > 0)
                return fileVersion <= doc.Files.Count ? doc.Files[fileVersion - 1] : Guid.Empty;
            return doc.Files.Count > 0 ? doc.Files[doc.Files.Count - 1] : Guid.Empty;
        }

        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".tif", ".tiff" };

        /// <summary>
        /// The pages of the content's file when it is an image; the stand-in converts nothing else.
        /// </summary>
        private System.Drawing.Image[] Pages(Store.Doc doc, int fileVersion)
        {
            var file = File(doc, fileVersion, false);
            var ext = Path.GetExtension(_store.NameOf(doc.Content.Id) ?? "").ToLowerInvariant();
            return file == Guid.Empty || !ImageExtensions.Contains(ext) ? new System.Drawing.Image[0] : _store.Pages(file);
        }

        public GetImageConversionsResponse GetImageConversions(GetImageConversionsArg arg)
        {
            var me = Me;
            return new GetImageConversionsResponse
            {
                Result = GetImageConversionsResult.Successfully,
                Conversions = Array((arg.ContentIds ?? new Guid[0]).Select(id => Readable(id, me)).Where(d => d != null).Select(d => Conversion(d, 0)))
            };
        }

        public GetImageConversionResponse GetImageConversion(GetImageConversionArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            if (doc == null)
                return new GetImageConversionResponse { Result = GetImageConversionResult.ErrorGettingImageConversion };
            var version = arg.Version == 0 || arg.Version == doc.Content.Version ? doc.Content : doc.Versions.Find(v => v.Version == arg.Version);
            return new GetImageConversionResponse { Result = GetImageConversionResult.Successfully, ImageConversion = Conversion(doc, version?.FileVersion ?? 0) };
        }

        private ImageConversion Conversion(Store.Doc doc, int fileVersion)
        {
            var pages = Pages(doc, fileVersion);
            return new ImageConversion
            {
                ContentId = doc.Content.Id,
                Existence = pages.Length > 0 ? ImageConversionStatus.Existent : ImageConversionStatus.NonExistent,
                PageInfos = pages.Select((p, i) => new PageInfo { PageNo = i + 1, RelativeWidth = (double)p.Width / p.Height }).ToArray()
            };
        }

        public LoadPreviewImageStreamResponse LoadPreviewImageStream(LoadPreviewImageStreamArg arg)
        {
            var me = Me;
            byte[] buffer;
            Guid next;
            var total = 0;
            if (arg.StreamId != Guid.Empty)
            {
                if (!_store.Downloads.ContainsKey(arg.StreamId))
                    return new LoadPreviewImageStreamResponse { Result = LoadPreviewImageStreamResult.ErrorLoadingPreviewImageStream };
                buffer = _store.ContinueDownload(arg.StreamId, out next);
            }
            else
            {
                var doc = Readable(arg.ContentId, me);
                var pages = doc == null ? new System.Drawing.Image[0] : Pages(doc, arg.FileVersion);
                var index = Math.Max(1, arg.PageNo) - 1;
                if (index >= pages.Length)
                    return new LoadPreviewImageStreamResponse { Result = LoadPreviewImageStreamResult.ErrorLoadingPreviewImageStream };
                buffer = _store.StartDownload(Store.Chunks(Store.Preview(pages[index], arg.Size)), out next, out total);
            }
            return new LoadPreviewImageStreamResponse { Result = LoadPreviewImageStreamResult.Successfully, Buffer = buffer, StreamId = next, TotalPackages = total };
        }

        /// <summary>
        /// Annotations stay objects in the stand-in; it draws no annotation layer.
        /// </summary>
        public LoadLayerImageStreamResponse LoadLayerImageStream(LoadLayerImageStreamArg arg)
        {
            return new LoadLayerImageStreamResponse { Result = LoadLayerImageStreamResult.ErrorLoadingLayerImageStream };
        }

        /// <summary>
        /// A PDF file is its own conversion; image files are converted (their pages, as images).
        /// </summary>
        private byte[] Pdf(Store.Doc doc, int fileVersion, bool withAnnotations = false)
        {
            var file = File(doc, fileVersion, false);
            if (file != Guid.Empty && Path.GetExtension(_store.NameOf(doc.Content.Id) ?? "").ToLowerInvariant() == ".pdf")
                return withAnnotations ? null : _store.FileBytes(file);
            var pages = Pages(doc, fileVersion);
            return pages.Length == 0 ? null : Store.Pdf(pages, withAnnotations ? doc.Annotations : null);
        }

        private PDFConversionStatus PdfStatus(Store.Doc doc, int fileVersion)
        {
            var file = File(doc, fileVersion, false);
            return file != Guid.Empty && (Path.GetExtension(_store.NameOf(doc.Content.Id) ?? "").ToLowerInvariant() == ".pdf" || Pages(doc, fileVersion).Length > 0)
                ? PDFConversionStatus.Existent : PDFConversionStatus.NonExistent;
        }

        public GetPDFConversionsResponse GetPDFConversions(GetPDFConversionsArg arg)
        {
            var me = Me;
            return new GetPDFConversionsResponse
            {
                Result = GetPDFConversionsResult.Successfully,
                Conversions = Array((arg.ContentIds ?? new Guid[0]).Select(id => Readable(id, me)).Where(d => d != null)
                    .Select(d => new PDFConversion { ContentId = d.Content.Id, Existence = PdfStatus(d, 0), EndConversionDate = d.Content.FileChangeDate }))
            };
        }

        public GetPDFConversionResponse GetPDFConversion(GetPDFConversionArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            if (doc == null)
                return new GetPDFConversionResponse { Result = GetPDFConversionResult.ErrorGettingPDFConversion };
            return new GetPDFConversionResponse { Result = GetPDFConversionResult.Successfully, ConversionStatus = PdfStatus(doc, arg.FileVersion) };
        }

        /// <summary>
        /// The PDF of the content (of the version asked for), compressed, in chunks; with the page
        /// annotations drawn on it, uncompressed.
        /// </summary>
        public LoadPDFStreamResponse LoadPDFStream(LoadPDFStreamArg arg)
        {
            byte[] buffer;
            Guid next;
            var total = 0;
            if (arg.StreamId != Guid.Empty)
            {
                if (!_store.Downloads.ContainsKey(arg.StreamId))
                    return new LoadPDFStreamResponse { Result = LoadPDFStreamResult.ErrorLoadingPDFStream };
                buffer = _store.ContinueDownload(arg.StreamId, out next);
            }
            else
            {
                var doc = Readable(arg.ContentId, Me);
                var version = doc == null || arg.Version == 0 || arg.Version == doc.Content.Version ? doc?.Content : doc.Versions.Find(v => v.Version == arg.Version);
                var pdf = version == null ? null : Pdf(doc, version.FileVersion, arg.WithAnnotations);
                if (pdf == null)
                    return new LoadPDFStreamResponse { Result = LoadPDFStreamResult.ErrorLoadingPDFStream };
                buffer = _store.StartDownload(Store.Chunks(arg.WithAnnotations ? pdf : Store.Compress(pdf)), out next, out total);
            }
            return new LoadPDFStreamResponse { Result = LoadPDFStreamResult.Successfully, Buffer = buffer, StreamId = next, TotalPackages = total, WithAnnotations = arg.WithAnnotations };
        }

        /// <summary>
        /// The text of a text file (of its file version, when one is asked); other files have none
        /// in the stand-in.
        /// </summary>
        public GetFulltextResponse GetFulltext(GetFulltextArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            if (doc == null)
                return new GetFulltextResponse { Result = GetFulltextResult.ErrorGettingFulltext };
            return new GetFulltextResponse { Result = GetFulltextResult.Successfully, Fulltext = _store.Text(doc, arg.FileVersion) };
        }

        /// <summary>
        /// Text positions on page images come from text recognition, which the stand-in does not
        /// do: the extraction is done and finds no text.
        /// </summary>
        public GetTextExtractionResponse GetTextExtraction(GetTextExtractionArg arg)
        {
            if (Readable(arg.ContentId, Me) == null)
                return new GetTextExtractionResponse { Result = GetTextExtractionResult.ErrorGettingTextExtraction };
            return new GetTextExtractionResponse
            {
                Result = GetTextExtractionResult.Successfully,
                TextExtraction = new TextExtraction { Existence = ExtractionStatus.Ok, TextExtractionItems = new TextExtractionItem[0] }
            };
        }

        /// <summary>
        /// Turns a page of an image file: the turned image becomes a new file version.
        /// </summary>
        public SetImageRotationResponse SetImageRotation(SetImageRotationArg arg)
        {
            var me = Me;
            var doc = Editable(arg.ContentId, me);
            if (doc == null)
                return new SetImageRotationResponse { Result = SetImageRotationResult.NotAllowed };
            var pages = Pages(doc, 0);
            var index = Math.Max(1, arg.PageNo) - 1;
            if (index >= pages.Length || pages.Length > 1)
                return new SetImageRotationResponse { Result = SetImageRotationResult.InvalidArgument };
            var page = pages[index];
            page.RotateFlip(arg.Rotation == ImageRotationType.Rotate90 ? System.Drawing.RotateFlipType.Rotate90FlipNone
                : arg.Rotation == ImageRotationType.Rotate180 ? System.Drawing.RotateFlipType.Rotate180FlipNone : System.Drawing.RotateFlipType.Rotate270FlipNone);
            using (var result = new MemoryStream())
            {
                var source = _store.FileBytes(doc.Files[doc.Files.Count - 1]);
                page.Save(result, System.Drawing.Image.FromStream(new MemoryStream(source)).RawFormat);
                var id = Guid.NewGuid();
                var upload = new Store.Upload { ContentId = doc.Content.Id, Finished = true };
                upload.Parts.AddRange(Store.Chunks(Store.Compress(result.ToArray())));
                _store.Uploads[id] = upload;
                doc.Files.Add(id);
            }
            _store.Changed(doc, me, true);
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, ItemMessageType.PreviewImageChanged);
            return new SetImageRotationResponse { Result = SetImageRotationResult.Successfully };
        }

        public SaveAnnotationsResponse SaveAnnotations(SaveAnnotationsArg arg)
        {
            var me = Me;
            var doc = Readable(arg.ContentId, me);
            if (doc == null || !_store.CanEdit(doc.Content.GroupId, me))
                return new SaveAnnotationsResponse { Result = SaveAnnotationsResult.NotAuthorized };
            if (Editable(arg.ContentId, me) == null)
                return new SaveAnnotationsResponse { Result = SaveAnnotationsResult.ContentIsCurrentlyNotEditable };
            // The client saves no stamp annotations: those of stamping stay.
            var annotations = doc.Annotations.OfType<TorviviaStampAnnotation>().Concat(arg.Annotations ?? new TorviviaAnnotation[0]).ToArray();
            if (annotations.SequenceEqual(doc.Annotations))
                return new SaveAnnotationsResponse { Result = SaveAnnotationsResult.NotNecessary };
            _store.Changed(doc, me);
            doc.Annotations = annotations;
            doc.Content.AnnotatedPDFExists = annotations.Length > 0 && Pages(doc, 0).Length > 0;
            _store.Notify(me, doc.Content.GroupId, doc.Content.Id, ItemMessageType.AnnotationChanged);
            return new SaveAnnotationsResponse { Result = SaveAnnotationsResult.Successfully };
        }

        public GetAnnotationsResponse GetAnnotations(GetAnnotationsArg arg)
        {
            var doc = Readable(arg.ContentId, Me);
            if (doc == null)
                return new GetAnnotationsResponse { Result = GetAnnotationsResult.ErrorGettingAnnotation };
            var annotations = arg.Version == null || arg.Version == doc.Content.Version ? doc.Annotations : doc.VersionAnnotations(arg.Version.Value);
            return new GetAnnotationsResponse { Result = GetAnnotationsResult.Successfully, Annotations = annotations };
        }
    }
}
