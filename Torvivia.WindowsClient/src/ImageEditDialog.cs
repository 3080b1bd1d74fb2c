/*
 * Hosts an image preview and annotation editor for one content item, wiring an image editor
 * control to a tool box and to the Torvivia service client. The constructor loads the designer
 * layout, connects tool box and editor events in AddEvents, then calls SetContent, which fetches
 * fresh content through LoadContent and subscribes to that content's change events. Those
 * subscriptions must be removed (UnloadContent or the closing handler) before another content is
 * set. Long service calls run through Tools.StartTask and reach the controls through InvokeAction.
 * A static, locked counter drives the status label, and a locked per-page cache keeps OCR results
 * so each page is fetched once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Vintasoft.Annotation;

namespace Torvivia.WindowsClient
{
    internal sealed partial class ImageEditDialog : TorviviaClientForm
    {
        #region HelpClass
        /// <summary>
        /// Per-page store of OCR results keyed by page number; every access takes the lock because
        /// GetOcrItems fills it from background tasks while the UI thread reads and clears it.
        /// </summary>
        class TextExtractionCache
        {
            private readonly Dictionary<int, TextExtractionItem[]> _ocrItems = new Dictionary<int, TextExtractionItem[]>();
            private readonly object _lock = new object();

            public void Add(int pageNo, TextExtractionItem[] items)
            {
                lock (_lock)
                {
                    // Indexer assignment, so a repeated page number overwrites the earlier entry
                    // instead of throwing.
                    _ocrItems[pageNo] = items;
                }
            }

            public bool Get(int pageNo, out TextExtractionItem[] items)
            {
                lock (_lock)
                {
                    // Returns false with items set to null when the page has no entry yet.
                    return _ocrItems.TryGetValue(pageNo, out items);
                }
            }

            public void Clear(int pageNo)
            {
                lock (_lock)
                {
                    _ocrItems.Remove(pageNo);
                }
            }

            public void Clear()
            {
                lock (_lock)
                {
                    _ocrItems.Clear();
                }
            }
        }
        #endregion

        /// <summary>
        /// Chooses what the constructor does after loading content: apply a stamp, load
        /// annotations, or just enable the tool box controls.
        /// </summary>
        public enum State
        {
            Default = 0,
            Stamp = 1,
            Annotation = 2
        }

        /// <summary>
        /// Static, so the count and text are shared by every open dialog; each SetStatusText adds
        /// one and each ClearStatusText removes one.
        /// </summary>
        private static int _setStatusCount;
        private static string _statusText;

        private static readonly object SetStatusSync = new object();
        private readonly IContentSource _contentSource;
        private readonly TextExtractionCache _extractionCache = new TextExtractionCache();

        /// <summary>
        /// Replaced by LoadContent with the server's copy, so ContentId and GroupId always read the
        /// latest loaded content.
        /// </summary>
        private TorviviaContent _content;
        /// <summary>
        /// Indexed by page index; each entry carries the page number sent to the service, which
        /// need not equal the index.
        /// </summary>
        private IList<PageInfo> _pageInfos;
        /// <summary>
        /// Set only when the dialog is opened in Stamp state with a stamp, so the first Activated
        /// event applies that stamp once.
        /// </summary>
        private bool _initCall;
        /// <summary>
        /// True only while InitializeComponent runs, so the designer's ClientSize change does not
        /// overwrite the saved window bounds.
        /// </summary>
        private readonly bool _initializingComponent;

        private Guid ContentId => _content.Id;

        private Guid GroupId => _content.GroupId;

        public ImageEditDialog([NotNull] TorviviaContent content,
            IContentSource contentSource = null,
            State state = State.Default,
            TorviviaStamp currentStamp = null,
            int pageIndex = 0,
            IList<PageInfo> pageInfos = null)
        {
            // If the designer layout cannot be built, an error is shown and the constructor
            // returns before any events or content are wired up.
            try
            {
                _initializingComponent = true;
                InitializeComponent();
            }
            catch (Exception e)
            {
                TorviviaMessageBox.ShowError("ErrorMessage.CannotCreateImageControl", true);
                new TorviviaClientException(e, true);
                return;
            }
            finally
            {
                // Runs on success and failure alike, so bounds changes after this point (including
                // SetSizeAndPosition) are saved.
                _initializingComponent = false;
            }

            _contentSource = contentSource;
            imageToolBox.SetImageEditor(imageEditor);
            // The next-document button only makes sense when a content source was passed in to
            // supply further items.
            imageToolBox.NextContentButtonIsVisible = _contentSource != null;
            if (_contentSource != null)
            {
                imageToolBox.NextContentButtonToolTip =
                    string.Format(ResourceStrings.Get("ImageEditDialog.Button.SaveAndNextDocument"),
                        _contentSource.Caption);
            }
            AddEvents();
            // Uses the caller's page list if given, otherwise the content's own; SetContent throws
            // if pageIndex is outside that list.
            SetContent(content, pageIndex, pageInfos ?? content.GetPageInfos());

            switch (state) {
                case State.Stamp:
                    if (currentStamp != null)
                    {
                        imageToolBox.SetStamp(currentStamp);
                        _initCall = true;
                    }
                    break;
                case State.Annotation:
                    imageToolBox.AnnotationsLoad();
                    break;
                default:
                    imageToolBox.EnableControls();
                    break;
            }

            SetSizeAndPosition();
        }

        /// <summary>
        /// Detaches this dialog's handlers from the current content; must run before SetContent
        /// swaps _content, because ContentId reads it.
        /// </summary>
        private void UnloadContent()
        {
            ContentEventHolder myDocument = ContentEventHolder.Get(ContentId);
            myDocument.AnnotationsChanged -= LoadContent;
            myDocument.ContentChanged -= LoadContent;
            myDocument.NameChanged -= NameChanged;
        }

        private void SetContent(TorviviaContent content, int pageIndex, IList<PageInfo> pageInfos)
        {
            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }
            if (pageInfos == null)
            {
                throw new ArgumentNullException(nameof(pageInfos));
            }
            // Example: with three page infos, valid indices are 0 to 2, and 3 throws.
            if (pageIndex < 0 || pageIndex >= pageInfos.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(pageIndex));
            }

            _content = content;
            // The title shows the page number from the page info, not the zero-based index.
            Text = string.Format(ResourceStrings.Get("ImageEditDialog.Title"), content.Name, pageInfos[pageIndex].PageNo);
            // Clears any stamp left over from the previous content before the tool box receives
            // the new one.
            imageToolBox.SetStamp(null);
            imageToolBox.SetContent(_content);
            imageEditor.PageInfos = _pageInfos = pageInfos;
            imageEditor.PageCount = pageInfos.Count;
            imageEditor.GoToPage(pageIndex);
            // Loads annotations and stamps now, then subscribes so later annotation, content or
            // name changes reload or retitle.
            LoadContent(ContentId);
            ContentEventHolder myDocument = ContentEventHolder.Get(ContentId);
            myDocument.AnnotationsChanged += LoadContent;
            myDocument.ContentChanged += LoadContent;
            myDocument.NameChanged += NameChanged;
        }

        private void AddEvents()
        {
            // Saves with closing set, so a failed save neither reloads nor closes; the dialog
            // stays open with the user's changes.
            imageToolBox.OkClicked += (sender, args) =>
                {
                    if (SaveChanges(true, true) == SaveDataResult.ErrorSavingChanges)
                    {
                        return;
                    }
                    // Setting OK closes the form, and the closing handler then skips the save
                    // prompt because DialogResult is OK.
                    DialogResult = DialogResult.OK;
                };

            imageToolBox.SaveChanges += (sender, args) =>
                {
                    // Controls stay disabled after this handler; LoadContent is the shown code
                    // path that re-enables them and clears the status.
                    InvokeSetEnabled(false);
                    SetStatusText(ResourceStrings.Get("ImageEditDialog.SaveAnnotations"));
                    SaveChanges(true);
                };

            imageToolBox.CancelClicked += (sender, args) => DialogResult = DialogResult.Cancel;

            imageToolBox.CancelAnnotations += (sender, args) =>
                {
                    imageEditor.ResetAnnotations();
                    LoadContent(ContentId);
                    imageToolBox.EscapePressed();
                };

            // Rotation runs off the UI thread; the preview-change predicate is registered before
            // the service call so its message is not missed.
            imageToolBox.Rotate += (sender, args) =>
                {
                    Tools.StartTask(() =>
                        {
                            SetStatusText(ResourceStrings.Get("ImageEditDialog.LoadOcr"));
                            InvokeSetEnabled(false);
                            var messageGuid = Program.MainForm.AddMessagePredicate(
                                ItemMessageType.PreviewImageChanged,
                                groupId: GroupId,
                                targetId: ContentId);
                            var response = Program.MainForm
                                .AddMessagePredicate<SetImageRotationResponse, SetImageRotationResult>(
                                    ItemMessageType.StreamChanged,
                                    groupId: GroupId,
                                    targetId: ContentId,
                                    func: () => ServiceClient.TorviviaServiceClient.SetImageRotation(
                                        new SetImageRotationArg
                                        {
                                            PageNo = imageEditor.PageNo,
                                            ContentId = ContentId,
                                            Rotation = ImageRotationType.Rotate90
                                        }),
                                    result: SetImageRotationResult.Successfully);
                            if (response.Result == SetImageRotationResult.Successfully)
                            {
                                // Only the editor's view is rotated locally, and the cached OCR
                                // for that page is dropped since its coordinates belong to the old
                                // orientation.
                                this.InvokeAction(() => imageEditor.Rotate(90));
                                ClearOcrItems(imageEditor.PageNo);
                                // Returns with status still set and controls disabled;
                                // LoadContent, the handler for this content's events, clears both.
                                return;
                            }
                            else
                            {
                                // On any failure the preview predicate registered above is removed
                                // so it does not linger.
                                Program.MainForm.RemoveMessagePredicate(messageGuid);
                                switch (response.Result)
                                {
                                    case SetImageRotationResult.ReadonlyUserDocCountExceeded:
                                        TorviviaMessageBox.Show("Error.ReadonlyUserDocCountExceeded", MessageBoxIcon.Exclamation,
                                            MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, true, null);
                                        break;
                                }
                            }
                            ClearStatusText();
                            InvokeSetEnabled(true);
                        });
                };

            // Discards tool box edits by reloading annotations from the server.
            imageToolBox.AnnotationCanceled += (sender, args) => LoadContent(ContentId);

            imageEditor.AnnotationCanceled += (sender, args) =>
                {
                    LoadContent(ContentId);
                    imageToolBox.EscapePressed();
                    imageToolBox.EnableControls();
                };

            imageEditor.LoadToolbox += (sender, args) => imageToolBox.EnableControls();

            imageEditor.DeselectAnnotation += (sender, args) => imageToolBox.DeselectAnnotation();

            // Caret scrolling and temporary-data disposal are not real edits, so they do not
            // refresh the tool box controls.
            imageEditor.AnnotationChanged += (sender, args) =>
                {
                    if (args is AnnotationChangedEventArgs data)
                    {
                        switch (data.AnnotationChangeAction)
                        {
                            case AnnotationChangeAction.ScrollByCaret:
                            case AnnotationChangeAction.DisposeTempData:
                                return;
                        }
                    }
                    imageToolBox.EnableControls();
                };

            imageEditor.SelectedWordChanged += (sender, args) =>
                {
                    string text = imageEditor.HighlightedWord;
                    // Only a non-empty highlighted word is copied into the focused stamp field.
                    if (!string.IsNullOrEmpty(text))
                    {
                        imageToolBox.SetTextToFocusedStampField(text);
                    }
                };

            imageEditor.AnnotationDoubleClick += ImageEditorAnnotationDoubleClick;
            // The editor pulls page images and OCR data through these callbacks rather than
            // loading them itself.
            imageEditor.GetImage = GetImage;
            imageEditor.GetOcrItems = GetOcrItems;
            imageEditor.StampContent = imageToolBox.StampContent;
            imageToolBox.NextClicked += ImageToolBoxOnNextClicked;
        }

        /// <summary>
        /// Saves first and stops on error, then asks the content source for the next item and loads
        /// its first page.
        /// </summary>
        private void ImageToolBoxOnNextClicked(object sender, EventArgs eventArgs)
        {
            if (SaveChanges() == SaveDataResult.ErrorSavingChanges)
            {
                return;
            }
            if (_contentSource == null)
            {
                return;
            }
            var captionShow = false;
            // At most two requests: the first without caption; if it returns no content, a second
            // with captionShow true, and if that is also empty the user is told there is no next
            // document.
            while (true)
            {
                GetNextContentResponse response = _contentSource.GetNext(captionShow);
                if (response.Result != GetNextContentResult.Successfully)
                {
                    TorviviaMessageBox.ShowWarning("Error.ErrorGettingContents");
                    return;
                }
                if (response.Content == null)
                {
                    if (captionShow)
                    {
                        TorviviaMessageBox.ShowFormated("ImageEditDialog.NoNextContent", MessageBoxIcon.Information,
                            _contentSource.Caption);
                        return;
                    }
                    captionShow = true;
                    continue;
                }
                // Order matters: OCR cache and event handlers belong to the old content and are
                // cleared before SetContent replaces it.
                ClearOcrItems();
                UnloadContent();
                SetContent(response.Content, 0, response.Content.GetPageInfos());
                return;
            }
        }

        /// <summary>
        /// With no saved bounds the form fills the working area's height, takes 60 percent of its
        /// width and sits at its right edge.
        /// </summary>
        private void SetSizeAndPosition()
        {
            Rectangle bounds = TorviviaClientSettings.ImageEditFormBounds;
            if (bounds.IsEmpty)
            {
                Screen screen = Screen.FromControl(this);
                Height = screen.WorkingArea.Height;
                // Example: a 1920 by 1040 working area at 0,0 gives width 1152, height 1040 and
                // location 768,0.
                Width = screen.WorkingArea.Width * 6 / 10;
                Location = new Point(
                    screen.WorkingArea.Left + screen.WorkingArea.Width - Width,
                    screen.WorkingArea.Top);
            }
            else
            {
                if (bounds.IsVisibleOnAnyScreen())
                {
                    StartPosition = FormStartPosition.Manual;
                    DesktopBounds = bounds;
                }
                else
                {
                    // Saved bounds that are off every screen keep only their size, passed to
                    // LimitTo with the primary screen size and the minimum size; the location is
                    // not restored.
                    Size = bounds.Size.LimitTo(Screen.PrimaryScreen.Bounds.Size, MinimumSize);
                }
            }
        }

        /// <summary>
        /// Double-clicking an annotation that maps to a message opens that message in the main
        /// window and closes this dialog.
        /// </summary>
        private void ImageEditorAnnotationDoubleClick(object sender, EventArgs eventArgs)
        {
            if (sender is AnnotationBase annotation
                && imageEditor.TryGetMessageId(annotation.Guid, out Guid messageId))
            {
                Program.MainForm.Toolbox.ShowMessage(_content, messageId);
                Close();
            }
        }

        protected override void SetResources()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ImageEditDialogLoad(object sender, EventArgs e)
        {
            // Content checked out by someone else or not at its current version gets a reduced set
            // of tool box controls.
            if (_content.CheckedOutByOther || !_content.CurrentVersion)
            {
                imageToolBox.SetVisibility(false, false, false, false, true);
            }
        }

        /// <summary>
        /// Decrements the shared counter; the text is cleared only when the count reaches zero.
        /// Example: SetStatusText("A"), SetStatusText("B") leaves count 2 showing "B"; one clear
        /// leaves count 1 still showing "B"; the second clears and hides the label.
        /// </summary>
        private void ClearStatusText()
        {
            lock (SetStatusSync)
            {
                if (_setStatusCount == 0)
                {
                    // With nothing pending there is nothing to undo, so the label is not
                    // refreshed.
                    return;
                }
                if (--_setStatusCount == 0)
                {
                    _statusText = null;
                }
            }
            this.InvokeAction(SetStatusText);
        }

        private void SetStatusText([NotNull] string text)
        {
            lock (SetStatusSync)
            {
                _setStatusCount++;
                _statusText = text;
            }
            this.InvokeAction(SetStatusText);
        }

        /// <summary>
        /// Refreshes the label from the shared state on the UI thread; it stays visible while any
        /// status request is outstanding.
        /// </summary>
        private void SetStatusText()
        {
            lock (SetStatusSync)
            {
                statusLabel.Text = _statusText;
                statusLabel.Visible = _setStatusCount > 0;
            }
        }

        private void ImageEditDialogActivated(object sender, EventArgs e)
        {
            if (_initCall)
            {
                _initCall = false;
                imageToolBox.StampContent(imageToolBox.Stamp);
            }
        }

        private void InvokeSetEnabled(bool value)
        {
            this.InvokeAction(SetEnabled, value);
        }
        
        /// <summary>
        /// Reloads stamps and the content from the service, then hands the fresh content to the
        /// editor; it also clears one status request and re-enables the controls, which ends the
        /// disabled state left by rotate and save.
        /// </summary>
        private void LoadContent(Guid contentId)
        {
            try
            {
                ClearStatusText();
                imageToolBox.SetStamp(null);
                imageToolBox.AddActionListViewItems(_content
                    .GetAccessableStamps(GroupControl.GetStamps(GroupId))
                    .OrderBy(s => s.Name)
                    .ToArray());
                // If the request fails, _content keeps its previous value and the editor is not
                // reloaded.
                GetContentByIdsResponse response = ServiceClient.TorviviaServiceClient
                    .GetContentByIds(new GetContentByIdsArg(new[] { ContentId }));
                if (response.Result != GetContentByIdsResult.Successfully)
                {
                    return;
                }
                // One id was requested, so the first entry is taken as this content.
                _content = response.Contents[0];
                InvokeSetEnabled(true);
                this.InvokeAction(() => imageEditor.LoadAnnotations(_content));
            }
            catch (Exception e)
            {
                new TorviviaClientException($@"Error loading annotations: {e}", true);
            }
        }

        /// <summary>
        /// Runs for name-change events, which may come from another thread, so the title is rebuilt
        /// through InvokeAction.
        /// </summary>
        private void NameChanged(Guid contentId)
        {
            this.InvokeAction(new Action<Guid>(id =>
                {
                    Text = string.Format(ResourceStrings.Get("ImageEditDialog.Title"), _content.Name, imageEditor.PageNo);
                }), contentId);
        }

        private void SetEnabled(bool value)
        {
            imageEditor.Enabled = value;
            imageToolBox.Enabled = value;
        }

        /// <summary>
        /// Requests the preview images of the neighbouring pages before the requested one and
        /// updates the title to the shown page's number.
        /// </summary>
        [CanBeNull]
        private Image GetImage(int pageIndex)
        {
            // Get neighboring pages
            int prevIndex = pageIndex - 1;
            int nextIndex = pageIndex + 1;
            if (prevIndex >= 0)
            {
                _content.GetPreviewImage(_pageInfos[prevIndex].PageNo, ImagePreviews.MaxPreviewSize);
            }
            if (nextIndex < _pageInfos.Count)
            {
                _content.GetPreviewImage(_pageInfos[nextIndex].PageNo, ImagePreviews.MaxPreviewSize);
            }
            Image image = _content.GetPreviewImage(_pageInfos[pageIndex].PageNo, ImagePreviews.MaxPreviewSize, true);
            Text = string.Format(ResourceStrings.Get("ImageEditDialog.Title"), _content.Name, _pageInfos[pageIndex].PageNo);
            return image;
        }

        private void ClearOcrItems(int pageNo)
        {
            _extractionCache.Clear(pageNo);
        }

        private void ClearOcrItems()
        {
            _extractionCache.Clear();
        }

        /// <summary>
        /// Answers from the cache when possible; otherwise polls the service on a background task
        /// and caches whatever outcome it gets, so each page is fetched at most once until cleared.
        /// </summary>
        private void GetOcrItems(int pageNo)
        {
            if (imageEditor == null)
            {
                // Ignore because the image editor was probably closed by the user.
                return;
            }

            TextExtractionItem[] ocrItems;
            if (_extractionCache.Get(pageNo, out ocrItems))
            {
                imageEditor.SetOcrItems(pageNo, ocrItems);
            }
            else
            {
                Tools.StartTask(() =>
                    {
                        try
                        {
                            bool finished = false;
                            bool statusShown = false;
                            // Polls every 250 ms while extraction is still in progress and stops
                            // on any other outcome.
                            while (!finished)
                            {
                                GetTextExtractionResponse response = ServiceClient.TorviviaServiceClient
                                    .GetTextExtraction(new GetTextExtractionArg
                                    {
                                        ContentId = ContentId,
                                        PageNo = pageNo,
                                        Version = 0
                                    });
                                if (response.Result == GetTextExtractionResult.Successfully
                                    && response.TextExtraction.Existence == ExtractionStatus.Ok)
                                {
                                    if (response.TextExtraction.TextExtractionItems.HasValues())
                                    {
                                        ocrItems = response.TextExtraction.TextExtractionItems;
                                        _extractionCache.Add(pageNo,
                                            ocrItems);
                                    }
                                    else
                                    {
                                        // A successful extraction with no items is cached as an
                                        // empty array so the page is not requested again.
                                        ocrItems = new TextExtractionItem[0];
                                        _extractionCache.Add(pageNo,
                                            ocrItems);
                                    }
                                    finished = true;
                                }
                                else if (response.TextExtraction.Existence ==
                                         ExtractionStatus.InProgress)
                                {
                                    Thread.Sleep(250);
                                }
                                else
                                {
                                    // Any other status also caches an empty array, ending the loop
                                    // without OCR data.
                                    ocrItems = new TextExtractionItem[0];
                                    _extractionCache.Add(pageNo, ocrItems);
                                    finished = true;
                                }

                                // The loading status is shown once, only after the first poll
                                // finds the extraction unfinished.
                                if (!finished && !statusShown)
                                {
                                    statusShown = true;
                                    SetStatusText(ResourceStrings.Get("ImageEditDialog.LoadOcr"));
                                }
                            }
                            // Delivers the items to the editor, then removes this task's single
                            // status request.
                            SetOcrItems(pageNo, ocrItems);
                            ClearStatusText();
                        }
                        catch
                        {
                            // On any exception the page is cached as empty; no items are sent to
                            // the editor.
                            ocrItems = new TextExtractionItem[0];
                            _extractionCache.Add(pageNo, ocrItems);
                        }
                    });
            }
        }

        private void SetOcrItems(int pageNo, TextExtractionItem[] items)
        {
            try
            {
                if (imageEditor != null)
                {
                    this.InvokeAction(() => imageEditor.SetOcrItems(pageNo, items));
                }
            }
            catch (Exception e)
            {
                new TorviviaClientException($@"Error setting OCR items: {e}", true);
            }
        }

        /// <summary>
        /// Persists the current bounds on every move or resize so SetSizeAndPosition can restore
        /// them next time.
        /// </summary>
        private void ImageEditDialogBoundsChanged(object sender, EventArgs e)
        {
            if (!_initializingComponent)
            {
                TorviviaClientSettings.ImageEditFormBounds = DesktopBounds;
            }
        }

        /// <summary>
        /// Returns the outcome to the caller; closing suppresses the reload on error so pending
        /// edits are not thrown away while the form shuts.
        /// </summary>
        private SaveDataResult SaveChanges(bool highPriority = true, bool closing = false)
        {
            try
            {
                // With no stamp and no OCR mode, only the editor's annotations are saved. A failed
                // save reloads the content unless the dialog is closing.
                if (imageToolBox.Stamp == null && !imageToolBox.OcrMode)
                {
                    SaveDataResult annotationResult = imageEditor.SaveAnnotations();
                    if (annotationResult == SaveDataResult.ErrorSavingChanges && !closing)
                    {
                        LoadContent(ContentId);
                    }
                    return annotationResult;
                }
                // Stamp or OCR mode saves through the tool box instead of the editor.
                SaveDataResult result = imageToolBox.SaveData(highPriority);
                if (closing)
                {
                    return result;
                }
                switch (result)
                {
                    // Closes with OK but reports an error, so callers such as the OK and next
                    // handlers stop their own follow-up steps.
                    case SaveDataResult.ReadonlyUserDocCountExceeded:
                        DialogResult = DialogResult.OK;
                        Close();
                        return SaveDataResult.ErrorSavingChanges;
                    case SaveDataResult.ErrorSavingChanges:
                        // A failed tool box save reloads the content from the server.
                        LoadContent(ContentId);
                        return SaveDataResult.ErrorSavingChanges;
                    default:
                        return result;
                }
            }
            catch (Exception e)
            {
                new TorviviaClientException($@"Error saving Annotations: {e}", true);
                if (!closing)
                {
                    LoadContent(ContentId);
                }
                return SaveDataResult.ErrorSavingChanges;
            }
        }

        private void ImageEditDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks about unsaved changes unless the dialog is closing through a successful OK.
            if (imageToolBox.SaveNeeded && DialogResult != DialogResult.OK)
            {
                if (TorviviaMessageBox.ShowQuestion("ImageEditDialog.SaveQuestion", MessageBoxIcon.Question,
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (SaveChanges(false, true) == SaveDataResult.ErrorSavingChanges)
                    {
                        // A failed save keeps the form open, and the content event handlers stay
                        // attached.
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Removes the handlers added in SetContent so a closed dialog no longer reacts to this
            // content's events.
            ContentEventHolder myDocument = ContentEventHolder.Get(ContentId);
            myDocument.AnnotationsChanged -= LoadContent;
            myDocument.NameChanged -= NameChanged;
            myDocument.ContentChanged -= LoadContent;
        }
    }
}
