/*
 * Side panel beside an image editor that lets the user stamp, annotate and click-fill the content
 * shown in that editor. One mode field, _buttonType, decides which of the stacked panels is
 * visible: the stamp list, the info panel, the generated field panel or the annotation list.
 * EnableControls rebuilds the toolbar, the panels and the bottom buttons from that mode and from
 * the content's state. A stamp picked from the list flows through StampContent and SetStamp into
 * either CreateStampFields or InsertStampImage, and SaveData later sends the collected field input
 * to the service; click-fill instead builds editors over the content's properties, which
 * SaveProperties sends back. Input support sends a key field's value to the service on a
 * background task and writes the returned value sets into the editors registered in
 * _propertyControls. SetImageEditor and SetContent must run before EnableControls and the save
 * paths, because those read both without checking for null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using Torvivia.ClientExceptions;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using TorviviaItemMessageType = GarleVia.ItemMessageType;

namespace Torvivia.WindowsClient
{
    public partial class ImageToolBox : UserControl
    {
        #region Fields & Enums

        /// <summary>
        /// Editor being worked on; it stays null until SetImageEditor runs, which is why several
        /// handlers check it first. Dispose removes this control's CurrentStampDeleted handler,
        /// disposes the editor and clears the field.
        /// </summary>
        [CanBeNull]
        private ImageEditor _imageEditor;
        /// <summary>
        /// Content currently shown, set through SetContent; GroupId and every service request read
        /// it, so they need SetContent to have run first.
        /// </summary>
        private TorviviaContent _content;
        /// <summary>
        /// Copied from the selected note row just before InsertNote runs, then passed through
        /// unchanged to the editor's InsertNote.
        /// </summary>
        private bool _noteUseColorAsForeColor;

        /// <summary>
        /// Stamp text input keyed by named index. CreateStampFields recreates it for each stamp and
        /// fills it with defaults, OnFieldValueChanged overwrites entries, and InsertStampImage and
        /// SaveData send it to the service.
        /// </summary>
        private StringDictionary _namedUserInput;
        /// <summary>
        /// This and the next three dictionaries hold stamp input keyed by the field index of the
        /// preview info; like the named input they are rebuilt per stamp and sent with both the
        /// image request and the stamp request.
        /// </summary>
        private Dictionary<int, DateTime> _dateFieldUserInput;
        private Dictionary<int, long?> _longFieldUserInput;
        private Dictionary<int, string> _fieldUserInput;
        private Dictionary<int, Guid[]> _selectionFieldUserInput;

        /// <summary>
        /// Read only inside SetButtonVisibility for the None and Save states, so a new value shows
        /// up at the next SetButtonVisibility call.
        /// </summary>
        public bool NextContentButtonIsVisible;

        /// <summary>
        /// Preview info for the chosen stamp, one entry per input field; CreateStampFields builds
        /// one caption and editor per entry, and SaveNeeded checks whether it has values.
        /// </summary>
        private List<StampFieldInputInfo> _ocrStampInfo;

        /// <summary>
        /// Bottom-button layouts: None shows at most the next-content button, Next shows only the
        /// next-step button, Save shows OK, save and, if allowed, next-content.
        /// </summary>
        private enum ButtonVisibilityState
        {
            None,
            Next,
            Save,
        }

        /// <summary>
        /// Field editor that receives text selected on the image through
        /// SetTextToFocusedStampField; SetFocusedControl keeps its highlight border in step. It is
        /// cleared whenever the next-step button gets focus.
        /// </summary>
        private Control _focusedControl;

        /// <summary>
        /// Marks unsaved edits in the field panel: field changes and key presses set it, while
        /// saving, Escape, clearing the stamp and stamping a visual stamp reset it. With no stamp,
        /// SaveData only saves properties when it is set.
        /// </summary>
        private bool _clickFill;

        /// <summary>
        /// Modes of the tool box as mapped in EnableControls: Stamp shows the stamp list, StampUsed
        /// the info panel, StampWithFields and OCR the field panel, Annotation the annotation list.
        /// </summary>
        private enum ButtonType
        {
            Stamp,
            StampUsed,
            StampWithFields,
            Annotation,
            OCR,
        }

        /// <summary>
        /// Starts as Stamp, the enum's first value, and is changed by the toolbar buttons, stamp
        /// selection and the annotation list.
        /// </summary>
        private ButtonType _buttonType;
        
        /// <summary>
        /// all selected properties --> clicked fill
        /// </summary>
        private TorviviaProperty[] _contentProperties;

        /// <summary>
        /// Last list given to AddActionListViewItems, kept so that switching between preview and
        /// icon view can refill the list.
        /// </summary>
        private TorviviaContent[] _items;

        #endregion


        /// <summary>
        /// Persisted in the client settings; the setter updates the context-menu check marks before
        /// storing the new value.
        /// </summary>
        private ListViewViewType ViewType
        {
            get { return TorviviaClientSettings.StampsListViewType; }
            set
            {
                SetCheckViewType(value);
                TorviviaClientSettings.StampsListViewType = value;
            }
        }

        /// <summary>
        /// Events raised to the host through InvokeEvent: SaveChanges comes from the save button
        /// and from CheckForModifications, CancelAnnotations when the user declines to save,
        /// AnnotationCanceled on Escape, and Rotate and NextClicked from their buttons.
        /// </summary>
        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;
        public event EventHandler AnnotationCanceled;
        public event EventHandler CancelAnnotations;
        public event EventHandler SaveChanges;
        public event EventHandler NextClicked;
        public event EventHandler Rotate;


        /// <summary>
        /// Write-only pass-through to the tooltip of the next-content button.
        /// </summary>
        public string NextContentButtonToolTip
        {
            set { nextContentButton.ToolTip = value; }
        }
        /// <summary>
        /// Maps a property definition id to the editor built for it. InsertInputSets uses it to
        /// find where a returned value belongs, and InitStampFields empties it whenever the field
        /// panel is rebuilt.
        /// </summary>
        private readonly Dictionary<Guid, Control> _propertyControls = new Dictionary<Guid, Control>(GuidComparer.Instance);

        /// <summary>
        /// After the designer setup, focusing the next-step button drops the field highlight and
        /// clears _focusedControl, so image selections are no longer routed into a field; the menu
        /// check marks and the hidden buttons then match the saved view type.
        /// </summary>
        public ImageToolBox()
        {
            InitializeComponent();

            nextStepButton.GotFocus += (s, e) => SetFocusedControl(null);

            SetCheckViewType(ViewType);
            SetButtonVisibility();
        }

        /// <summary>
        /// Reads _content directly, so it throws until SetContent has been called.
        /// </summary>
        private Guid GroupId
        {
            get { return _content.GroupId; }
        }

        /// <summary>
        /// Twice the system's vertical scrollbar width, subtracted from this control's width for
        /// every generated label and editor so they fit beside the scrollbar of the auto-scrolling
        /// field panel; with a 17-pixel scrollbar and a width of 299 each one is 299 - 34 = 265
        /// wide.
        /// </summary>
        private readonly int _scrollbarWidth = SystemInformation.VerticalScrollBarWidth * 2;

        #region Component Events
        
        /// <summary>
        /// Executed when the ImageToolBox is loaded.
        /// </summary>
        private void ImageToolBoxLoad(object sender, EventArgs e)
        {
            // set text for controls
            zoomInButton.Text = zoomInButton.ToolTipText = ResourceStrings.Get("ImageToolBox.ZoomInButton");
            // Localized captions and tooltips replace the designer's placeholder texts here, since
            // the designer only holds fixed strings.
            zoomOutButton.Text = zoomOutButton.ToolTipText = ResourceStrings.Get("ImageToolBox.ZoomOutButton");
            clickFillButton.Text = clickFillButton.ToolTipText = ResourceStrings.Get("ImageToolBox.ClickFillButton");
            nextStepButton.Text = ResourceStrings.Get("ButtonText.Next");
            infoLabel.Text = ResourceStrings.Get("ImageToolBox.InfoText");
            welcomeInfoLabel.Text = ResourceStrings.Get("ImageToolBox.WelcomeInfoText");
            previewMenuItem.Text = ResourceStrings.Get("ImageToolBox.ViewType.Preview");
            iconMenuItem.Text = ResourceStrings.Get("ImageToolBox.ViewType.Icons");
            rotateButton.Text = ResourceStrings.Get("ImageToolBox.RotateButton");
            stampButton.Text = ResourceStrings.Get("ImageToolBox.StampButton");
            annotationsButton.Text = ResourceStrings.Get("ImageToolBox.AnnotationsButton");
            okButton.ToolTip = ResourceStrings.Get("ToolTip.Ok");
            saveButton.ToolTip = ResourceStrings.Get("ToolTip.Save");
            cancelButton.ToolTip = ResourceStrings.Get("ToolTip.Cancel");

            // set images for controls
            zoomInButton.Image = Images32.ZoomIn.Image;
            // These images from the shared image lists replace the ones the designer assigned.
            zoomOutButton.Image = Images32.ZoomOut.Image;
            clickFillButton.Image = Images32.ClickFill.Image;
            okButton.Image = Images16.SaveClose.Image;
            saveButton.Image = Images16.Save.Image;
            cancelButton.Image = Images16.Cancel.Image;
            nextStepButton.Image = Images16.Ok.Image;
            nextContentButton.Image = Images16.SaveNext.Image;
            rotateButton.Image = Images32.Rotate.Image;
            stampButton.Image = Images32.Rubberstamp.Image;
            annotationsButton.Image = Images32.Annotations.Image;

            // set method to acquire data to display in annotations data view
            annotationsDataView.AcquireRows = GetAnnotations;
            // AcquireRows must be set before the refresh, because the data view pulls its rows
            // through that delegate.
            annotationsDataView.RefreshDisplay();
        }

        /// <summary>
        /// Paging source for the annotation list. It rebuilds the same 18 rows on every call: eight
        /// notes in four colors (the first four with the color flag false, the last four with it
        /// true), five highlights using the translucent color variants plus black, and five lines
        /// of normal width.
        /// </summary>
        private IDataRow[] GetAnnotations(int startIndex, int count)
        {
            var rows = new List<IDataRow>
            {
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationNoteBlue"), Images16.AnnotationNoteBlue.Image, ImageAnnotationColor.Blue, ImageAnnotationFont.Normal, false),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationNoteGreen"), Images16.AnnotationNoteGreen.Image, ImageAnnotationColor.Green, ImageAnnotationFont.Normal, false),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationNoteRed"), Images16.AnnotationNoteRed.Image, ImageAnnotationColor.Red, ImageAnnotationFont.Normal, false),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationNoteYellow"), Images16.AnnotationNoteYellow.Image, ImageAnnotationColor.Yellow, ImageAnnotationFont.Normal, false), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationTextBlue"), Images16.AnnotationTextBlue.Image, ImageAnnotationColor.Blue, ImageAnnotationFont.Normal, true),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationTextGreen"), Images16.AnnotationTextGreen.Image, ImageAnnotationColor.Green, ImageAnnotationFont.Normal, true),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationTextRed"), Images16.AnnotationTextRed.Image, ImageAnnotationColor.Red, ImageAnnotationFont.Normal, true),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationTextYellow"), Images16.AnnotationTextYellow.Image, ImageAnnotationColor.Yellow, ImageAnnotationFont.Normal, true),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationMarkerBlack"), Images16.AnnotationMarkerBlack.Image, ImageAnnotationColor.Black, InsertType.Highlight), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationMarkerBlue"), Images16.AnnotationMarkerBlue.Image, ImageAnnotationColor.BlueT, InsertType.Highlight), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationMarkerGreen"), Images16.AnnotationMarkerGreen.Image, ImageAnnotationColor.GreenT, InsertType.Highlight), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationMarkerRed"), Images16.AnnotationMarkerRed.Image, ImageAnnotationColor.RedT, InsertType.Highlight), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationMarkerYellow"), Images16.AnnotationMarkerYellow.Image, ImageAnnotationColor.YellowT, InsertType.Highlight), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationLineBlack"), Images16.AnnotationLineBlack.Image, ImageAnnotationColor.Black, ImageAnnotationLineWidth.Normal), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationLineBlue"), Images16.AnnotationLineBlue.Image, ImageAnnotationColor.Blue, ImageAnnotationLineWidth.Normal), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationLineGreen"), Images16.AnnotationLineGreen.Image, ImageAnnotationColor.Green, ImageAnnotationLineWidth.Normal), 
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationLineRed"), Images16.AnnotationLineRed.Image, ImageAnnotationColor.Red, ImageAnnotationLineWidth.Normal),
                new AnnotationRow(ResourceStrings.Get("ButtonText.AnnotationLineYellow"), Images16.AnnotationLineYellow.Image, ImageAnnotationColor.Yellow, ImageAnnotationLineWidth.Normal), 
            };

            // Set on every call so the data view always knows the full total, here 18, whatever
            // page it requests.
            annotationsDataView.MaxItemCount = rows.Count;

            // Returns only the requested page; for example startIndex 16 and count 10 yields the
            // last two line rows, and a start beyond 18 yields an empty array.
            return rows.Skip(startIndex).Take(count).ToArray();
        }

        #endregion

        #region ZoomIn/-Out

        /// <summary>
        /// eventHandler = ZoomInButton.Click
        /// </summary>
        private void ZoomInButtonClick(object sender, EventArgs e)
        {
            // Zooming only works once an editor is attached; before that, clicks do nothing.
            if (_imageEditor != null)
                _imageEditor.ZoomIn();
        }

        /// <summary>
        /// eventHandler = ZoomOutButton.Click
        /// </summary>
        private void ZoomOutButtonClick(object sender, EventArgs e)
        {
            if (_imageEditor != null)
                _imageEditor.ZoomOut();
        }

        #endregion

        #region Build annotations

        /// <summary>
        /// Adds a note.
        /// </summary>
        private void InsertNote(Color color, Font font)
        {
            // Without an editor no dialog appears at all.
            if (_imageEditor == null)
                return;

            string noteText = string.Empty;
            // The dialog repeats until the user enters text or cancels, so a note is never
            // inserted with empty text; input is limited to 255 characters.
            while (noteText.IsNullOrEmpty())
            {
                using (var inputDialog = new InputDialog(InputDialogBase.InputType.SingleLineText)
                {
                    DialogTitle = ResourceStrings.Get("NoteDialog.Title"),
                    Description = ResourceStrings.Get("NoteDialog.Description"),
                    DialogHelpText = ResourceStrings.Get("NoteDialog.HelpText"),
                    TextBoxMaxLength = 255
                })
                {
                    // Cancelling resets the bottom buttons and leaves without inserting anything.
                    if (inputDialog.ShowDialog() != DialogResult.OK)
                    {
                        SetButtonVisibility();
                        return;
                    }

                    noteText = inputDialog.TextBoxValue;
                    // An empty entry confirmed with OK shows a hint, and the loop opens the dialog
                    // again.
                    if (noteText.IsNullOrEmpty())
                        TorviviaMessageBox.ShowInfo("NoteDialog.Error.EnterNoteText");
                }
            }

            // add note
            _imageEditor.InsertNote(color, font, noteText, _noteUseColorAsForeColor);
        }

        /// <summary>
        /// Adds a highlight.
        /// </summary>
        private void InsertHighlight(Color color)
        {
            // Like the other insert helpers, it does nothing while no editor is attached.
            if (_imageEditor == null)
                return;

            // set highlight
            _imageEditor.BuildHighlight(color);
        }

        /// <summary>
        /// Adds a MarkLine.
        /// </summary>
        private void InsertMarkLine(Color color, byte lineWidth)
        {
            // The line width arrives as a byte converted from the row's line-width setting.
            if (_imageEditor == null)
                return;
            
            // set markline
            _imageEditor.BuildMarkline(color, lineWidth);
        }

        #endregion

        #region Events form _actionPanel

        /// <summary>
        /// eventHandler = ActionPanel.MouseDoubleClick
        /// </summary>
        private void ActionPanelMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The mode switches to StampUsed and the save buttons appear before the selection is
            // checked, so this happens even when the double-click hits no stamp.
            SetButtonVisibility(ButtonVisibilityState.Save);
            _buttonType = ButtonType.StampUsed;
            EnableControls();

            var selectedItems = actionPanel.SelectedItems;
            if (selectedItems.IsNullOrEmpty())
                return;

            // Only items whose Tag holds a stamp can be stamped; any other tag ends the handler.
            var stamp = selectedItems[0].Tag as TorviviaStamp;
            if (stamp == null)
                return;

            // No coordinates are passed, so a stamp image is placed where the service response
            // says.
            StampContent(stamp);
        }

        #endregion

        #region Events from okButton, saveButton, cancelButton, nextButton

        /// <summary>
        /// onClick = OkButton
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            // Only raises the event; saving and closing are up to the host.
            OkClicked.InvokeEvent(sender, e);
        }

        /// <summary>
        /// onClick = SaveButton
        /// </summary>
        private void SaveButtonClick(object sender, EventArgs e)
        {
            // SaveNeeded is read before the mode is reset, because several of its cases depend on
            // StampUsed, StampWithFields or OCR and would be lost once the mode is Stamp.
            var changes = SaveNeeded;
            _buttonType = ButtonType.Stamp;
            // Turning OCR off stops further image selections from filling fields after the save.
            _imageEditor.OcrEnabled = false;
            if (changes)
                SaveChanges.InvokeEvent(sender, e);

            // The same refresh that DeselectAnnotation uses, so the annotation list loses its
            // selection.
            annotationsDataView.RefreshDisplay();

            SetButtonVisibility();
            EnableControls();
        }

        /// <summary>
        /// onClick = CancelButton
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            CancelClicked.InvokeEvent(sender, e);
        }


        /// <summary>
        /// eventHandler = nextStepButton.Click
        /// </summary>
        private void NextButtonClick(object sender, EventArgs e)
        {
            // For a stamp with a visual definition, the image rendered from the entered values is
            // inserted first; if that fails the handler returns and the Next state stays, so the
            // user can correct the input.
            _imageEditor.OcrEnabled = false;
            if ((Stamp != null) && Stamp.VisualStampDefExists)
            {
                if (!InsertStampImage())
                    return;

                _buttonType = ButtonType.StampUsed;
                EnableControls();
            }

            // Once the image is placed, or for a stamp without a visual definition, the OK and
            // save buttons replace Next and the save button takes focus.
            SetButtonVisibility(ButtonVisibilityState.Save);
            saveButton.Focus();
        }

        /// <summary>
        /// Inserts the stamp image
        /// </summary>
        /// <returns>true if successfully; false if not</returns>
        private bool InsertStampImage()
        {
            // Sends every input dictionary with the content and stamp ids; the service renders the
            // stamp image and suggests a position for it.
            var respose = ServiceClient.TorviviaServiceClient.GetStampImage(new GetStampImageArg
            {
                ContentId = _content.Id,
                TextFieldUserInput = _fieldUserInput,
                NamedTextUserInput = _namedUserInput,
                SelectionFieldUserInput = _selectionFieldUserInput,
                StampId = Stamp.Id,
                DateTimeFieldUserInput = _dateFieldUserInput,
                LongFieldUserInput = _longFieldUserInput
            });

            // On any other result the contents that could not be stamped are shown to the user,
            // and false makes callers back out.
            if (respose.Result != GetStampImageResult.Successfully)
            {
                TorviviaStamp.ShowStampContentMessage(respose.NotStampedContentIds, null);
                return false;
            }

            var img = respose.StampImage.ToImage();
            // A failed image conversion returns false without a message. Otherwise the drop
            // coordinates stored by StampContent, when both are set, override the position the
            // service suggested.
            if (img == null)
                return false;

            // insert stamp
            if (_stampX.HasValue && _stampY.HasValue)
                _imageEditor.InsertStamp(img, _stampX.Value, _stampY.Value);
            else
                _imageEditor.InsertStamp(img, respose.X, respose.Y);

            return true;
        }

        /// <summary>
        /// Asks only when SaveNeeded is true: Yes raises SaveChanges and No raises
        /// CancelAnnotations. There is no cancel choice, so the mode switch that called this always
        /// goes ahead.
        /// </summary>
        private void CheckForModifications()
        {
            if (!SaveNeeded)
                return;
            if (TorviviaMessageBox.ShowQuestion("ImageEditDialog.SaveQuestion") == DialogResult.Yes)
                SaveChanges.InvokeEvent(this);
            else
                CancelAnnotations.InvokeEvent(this);
        }

        #endregion

        #region Events form buttonsPanel

        /// <summary>
        /// eventHandler = ClickFillButton.Click
        /// </summary>
        private void ClickFillButtonClick(object sender, EventArgs e)
        {
            // Clicking the button again while already in OCR mode does nothing. Pending changes
            // are handled before the stamp and mode are reset, because SaveNeeded reads both.
            if (_buttonType == ButtonType.OCR)
                return;
            CheckForModifications();
            _clickFill = false;
            _buttonType = ButtonType.OCR;
            Stamp = null; // reset
            SetButtonVisibility();

            // Property objects for the current content come from the cache; the generated editors
            // write into these same objects, and SaveProperties sends them.
            _contentProperties = PropertiesCache.GetProperties(_content);

            // This handler is only wired to a toolbar button, so the cast holds.
            var button = (ToolStripButton)sender;
            CheckMenuButton(button);

            // When there is no writable property the user gets a hint, but the mode stays OCR with
            // the button checked.
            if (CreateStampFieldsByProperties())
            {
                EnableControls();
                // OCR lets text selected on the image flow into the focused field through
                // SetTextToFocusedStampField.
                if (_imageEditor != null)
                    _imageEditor.OcrEnabled = true;

                SetButtonVisibility();

                // focus control if possible
                if (_focusedControl != null)
                    _focusedControl.Focus();
            }
            else
            {
                TorviviaMessageBox.ShowInfo("Error.ErrorNoFieldsToClickFill");
            }

            // focus annotaionViewer
            if (_imageEditor != null)
                _imageEditor.annotationViewer.Focus();
        }

        /// <summary>
        /// Moves the highlight to the next editor in the field panel. It finds the focused
        /// control's index, or its parent's for editors nested inside another control, then scans
        /// forward skipping every Label. For example, with the controls [hint, group caption,
        /// caption, editor A, caption, editor B] and A focused, the scan starts at index 4, skips
        /// the caption and picks B. If neither the control nor its parent is found, the index is -1
        /// and the scan starts at 0.
        /// </summary>
        private void FocusNextControl()
        {
            if (_focusedControl == null) return;

            int controlPos = panelStampFields.Controls.IndexOf(_focusedControl);
            if (controlPos == -1) //Wenn das Stampfieldcontrol einen Parent hat,dann steht es dort
                controlPos = panelStampFields.Controls.IndexOf(_focusedControl.Parent);

            Control nextControl = null;

            // select the next control that is not a label (-> StampField)
            for (var i = controlPos + 1; i < panelStampFields.Controls.Count; i++)
            {
                var control = panelStampFields.Controls[i];
                if (control is Label)
                    continue;

                nextControl = control;
                break;
            }

            // Called even with null so the old highlight is removed; after the last editor, focus
            // goes to the next-step button if it is visible, otherwise to the save button.
            SetFocusedControl(nextControl);
            if (nextControl == null)
            {
                //Setze den Fokus auf nextStepButton, falls dieser sichtbar ist
                if (nextStepButton.Visible)
                    nextStepButton.Focus();
                //Setze den Fokus auf saveButton, falls nextStepButton nicht sichtbar ist und saveButton sichtbar ist
                else if (saveButton.Visible)
                    saveButton.Focus();
            }
        }

        /// <summary>
        /// Moves the highlight border from the previous control to the new one; a null argument
        /// only removes it.
        /// </summary>
        private void SetFocusedControl(Control c)
        {
            IHighlightable highlightable;
            if (_focusedControl != null)
            {
                highlightable = _focusedControl as IHighlightable;
                if (highlightable != null)
                    highlightable.SetShowHighlightBorder(false);
            }

            highlightable = c as IHighlightable;
            if (highlightable != null)
                highlightable.SetShowHighlightBorder(true);

            // set focus to combobox if combobox is selectiontreeviewcombobox, otherwise the focus event wouldn't be triggert at event
            var stvcb = c as SelectionTreeViewComboBox;
            // For a selection tree combo box, keyboard focus goes to its inner combo box, except
            // when that inner combo box is already the recorded focused control.
            if ((stvcb != null) && (_focusedControl != stvcb.ComboBox))
                stvcb.ComboBox.Focus();

            _focusedControl = c;
        }

        /// <summary>
        /// Sets the text to the focused controls.
        /// </summary>
        public void SetTextToFocusedStampField(string text)
        {
            // Entry point for text taken from the image; without a focused editor the text is
            // dropped.
            if (_focusedControl == null)
                return;

            var c = _focusedControl as AutoCompleteComboBox;
            var hcb = _focusedControl as HighlightingTextBox;
            var hltb = _focusedControl as HighlightingLongTextBox;
            var hdtp = _focusedControl as HighlightingDateTimePicker;
            var stvcb = _focusedControl as SelectionTreeViewComboBox;

            // Autocomplete box: the text is set first and the key-property lookup then uses the
            // box's action text.
            if (c != null)
            {
                c.Text = text;
                var tag = c.Tag as FieldTag;
                if ((tag != null) && tag.PropertyDefinition.IsKeyProp)
                    ExecuteInputSupport(tag.PropertyDefinition.Id, c.GetActionText());

                FocusNextControl();
            }
            else if (hcb != null)
            {
                // Plain text box: the lookup gets the raw text before the box shows it.
                var tag = hcb.Tag as FieldTag;
                if ((tag != null) && tag.PropertyDefinition.IsKeyProp)
                    ExecuteInputSupport(tag.PropertyDefinition.Id, text);
                hcb.Text = text;
                FocusNextControl();
            }
            else if (hltb != null)
            {
                // Long box: the text is reduced to a number string first; the lookup runs only
                // when the box could parse a value, and focus moves on either way.
                var tag = hltb.Tag as FieldTag;
                hltb.Text = text.ToNumberString();
                if (tag != null)
                {
                    var value = hltb.Value;
                    if (value.HasValue && tag.PropertyDefinition.IsKeyProp)
                        ExecuteInputSupport(tag.PropertyDefinition.Id, hltb.Value.Value);
                }
                FocusNextControl();
            }
            else if (hdtp != null)
            {
                // Date picker: the text is parsed with Convert.ToDateTime under the current
                // culture. A format or range error keeps the highlight on the picker so the user
                // can select again, and any other exception is rethrown.
                try
                {
                    var tag = hdtp.Tag as FieldTag;
                    var value = Convert.ToDateTime(text);
                    if ((tag != null) && tag.PropertyDefinition.IsKeyProp)
                        ExecuteInputSupport(tag.PropertyDefinition.Id, value);
                    hdtp.Value = value;
                    FocusNextControl();
                }
                catch (Exception ex)
                {
                    if ((ex is FormatException) || (ex is ArgumentOutOfRangeException))
                        SetFocusedControl(hdtp);
                    else
                        throw;
                }
            }
            else if ((stvcb != null) && stvcb.CheckValueFromString(text))
            {
                var fieldTag = stvcb.Tag as FieldTag;
                if ((fieldTag != null) && fieldTag.PropertyDefinition.IsKeyProp)
                    ExecuteInputSupport(fieldTag.PropertyDefinition.Id, text);
                FocusNextControl();
            }

            // The image viewer gets focus back so the next selection on the page can follow
            // without an extra click; this line reads _imageEditor without a null check.
            if (_focusedControl != null)
                _imageEditor.annotationViewer.Focus();
        }

        #endregion

        #region Others events

        /// <summary>
        /// Loads annotations user interface.
        /// </summary>
        public void AnnotationsLoad()
        {
            // Public way for the host to switch into annotation mode; EnableControls then shows
            // the annotation list.
            _buttonType = ButtonType.Annotation;
            EnableControls();
        }

        /// <summary>
        /// Reset controls.
        /// </summary>
        public void EscapePressed()
        {
            // Resets to the stamp list mode and hides the OK and save buttons, without touching
            // the annotations already on the image.
            annotationsDataView.RefreshDisplay();
            _buttonType = ButtonType.Stamp;
            SetButtonVisibility();
        }

        #endregion

        #region Others stuff

        /// <summary>
        /// True in four cases: a stamp is chosen in StampUsed mode; a stamp without a visual
        /// definition is in StampWithFields mode with preview info; the editor reports changed
        /// annotations; or OCR mode has edited fields. Because &amp;&amp; binds tighter than ||,
        /// the first case reads (Stamp != null &amp;&amp; StampUsed). Example: OCR mode, no field
        /// edits and no changed annotations gives false.
        /// </summary>
        public bool SaveNeeded
        {
            get
            {
                if ((Stamp != null) && (_buttonType == ButtonType.StampUsed) ||
                    ((Stamp != null) &&
                     (Stamp.VisualStampDefExists == false) &&
                     (_buttonType == ButtonType.StampWithFields) &&
                     _ocrStampInfo.HasValues()) ||
                    _imageEditor.AnnotationsModified() ||
                    _buttonType == ButtonType.OCR &&
                    _clickFill)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Enable or disable the ToolBox controls with several conditions.
        /// </summary>
        public void EnableControls()
        {
            // Recomputes toolbar, panels and buttons from the content state and the current mode.
            // Both _content and _imageEditor must already be set.
            try
            {
                // Content that is not ready, is in the trash, is checked out, or belongs to a
                // group where the user is not an editor gets a read-only view: tools and cancel
                // hidden, welcome info shown, and the image viewer disabled.
                if ((_content.State != ContentState.Ready) ||
                    (_content.VisibilityStatus == VisibilityStatus.Trashed) ||
                    _content.CheckedOut || !Groups.Instance.IsEditor(_content.GroupId))
                {
                    // disable EditTools, show no actions and information
                    rotateButton.Visible = false;
                    stampButton.Visible = false;
                    annotationsButton.Visible = false;
                    clickFillButton.Visible = false;

                    welcomeInfoPanel.Visible = true;
                    SetButtonVisibility();

                    cancelButton.Visible = false;
                    _imageEditor.annotationViewer.Enabled = false;
                    return;
                }

                // Button layout precedence: Save whenever something needs saving, Next for a
                // visual stamp still waiting for field input, otherwise none. Rotation is then
                // disabled while the image has annotations or a visual stamp is chosen.
                if (SaveNeeded)
                    SetButtonVisibility(ButtonVisibilityState.Save);
                else if ((Stamp != null) && Stamp.VisualStampDefExists && _buttonType == ButtonType.StampWithFields)
                    SetButtonVisibility(ButtonVisibilityState.Next);
                else
                    SetButtonVisibility();

                // disableRotation
                if (_imageEditor.CheckAnnotations() || ((Stamp != null) && Stamp.VisualStampDefExists))
                    rotateButton.Enabled = false;
                else
                    rotateButton.Enabled = true;

                // With no stamps in the list, the stamp button is hidden below and Stamp mode
                // shows the annotation list instead.
                int actioncount = actionPanel.Items.Count;

                //Default Wert
                bool actionpanel_vis = true;

                // Visibility flags are collected first and applied together at the end through
                // SetVisibility.
                bool infopanel_vis = false;
                bool ouputpanel_vis = false;
                bool annotationdataview_vis = false;

                //disable StampButton.Check, if visible
                stampButton.Checked = false;
                // All three mode buttons are unchecked first, so the switch below checks exactly
                // the one for the current mode.
                annotationsButton.Checked = false;
                clickFillButton.Checked = false;

                // Cleared here and set again only in the OCR case, so OcrMode always follows the
                // last EnableControls call.
                OcrMode = false;

                //enable controls by selected mode
                switch (_buttonType)
                {
                    case ButtonType.Stamp:
                        stampButton.Checked = true;
                        stampButton.Enabled = true;
                        break;

                    // StampUsed swaps the stamp list for the info panel.
                    case ButtonType.StampUsed:
                        actionpanel_vis = false;
                        infopanel_vis = true;
                        stampButton.Checked = true;
                        break;

                    // StampWithFields shows the generated stamp fields instead of the stamp list.
                    case ButtonType.StampWithFields:
                        actionpanel_vis = false;
                        stampButton.Checked = true;
                        ouputpanel_vis = true;
                        break;

                    case ButtonType.Annotation:
                        annotationsButton.Checked = true;
                        actionpanel_vis = false;
                        annotationdataview_vis = true;
                        break;

                    // OCR uses the same field panel, filled with property editors by
                    // CreateStampFieldsByProperties.
                    case ButtonType.OCR:
                        clickFillButton.Checked = true;
                        actionpanel_vis = false;
                        ouputpanel_vis = true;
                        OcrMode = true;
                        break;

                    // The outer catch also catches this exception.
                    default:
                        throw new NotSupportedValueException<ButtonType>(_buttonType);
                }

                // Example: with an empty stamp list in Stamp mode, the stamp button is hidden and
                // unchecked while the annotation list shows with its button checked; the
                // annotations change mode below still stays off, because it depends only on the
                // mode.
                if (actioncount <= 0)
                {
                    stampButton.Visible = false;
                    stampButton.Enabled = false;
                    stampButton.Checked = false;

                    if (_buttonType == ButtonType.Stamp)
                    {
                        actionpanel_vis = false;
                        infopanel_vis = false;
                        ouputpanel_vis = false;
                        annotationdataview_vis = true;
                        annotationsButton.Checked = true;
                    }
                }

                // Of the five modes, only Annotation turns the editor's annotation change mode on.
                _imageEditor.SetAnnotationsChangeModus(_buttonType != ButtonType.Stamp &&
                                                            _buttonType != ButtonType.StampUsed &&
                                                            _buttonType != ButtonType.StampWithFields &&
                                                            _buttonType != ButtonType.OCR);

                actionPanel.Enabled = actionpanel_vis;
                // The welcome panel is always disabled and hidden here; only the read-only branch
                // above shows it.
                welcomeInfoPanel.Enabled = false;
                infoPanel.Enabled = infopanel_vis;
                panelStampFields.Enabled = ouputpanel_vis;
                annotationsDataView.Enabled = annotationdataview_vis;

                SetVisibility(actionpanel_vis, infopanel_vis, ouputpanel_vis, annotationdataview_vis, false);
            }
            catch (Exception ex)
            {
                // Exceptions stop here, so a failure while updating controls does not propagate
                // into the calling event handler.
                new TorviviaClientException("Error enabling controls: " + ex, true);
            }
        }

        /// <summary>
        /// Sets the ImageEditor to modify.
        /// </summary>
        public void SetImageEditor([NotNull] ImageEditor imageEditor)
        {
            // The subscription made here is removed again in Dispose.
            _imageEditor = imageEditor;
            imageEditor.CurrentStampDeleted += ImageEditorOnCurrentStampDeleted;
        }

        /// <summary>
        /// Runs when the editor deletes the current stamp: StampUsed falls back to the stamp list,
        /// and the chosen stamp is cleared in every mode.
        /// </summary>
        private void ImageEditorOnCurrentStampDeleted(object sender, EventArgs args)
        {
            if (_buttonType == ButtonType.StampUsed)
            {
                _buttonType = ButtonType.Stamp;
                SetButtonVisibility();
            }
            Stamp = null;
        }

        /// <summary>
        /// Chosen stamp, set only through SetStamp or cleared by mode switches; null means no stamp
        /// is in progress.
        /// </summary>
        public TorviviaStamp Stamp { get; private set; }

        /// <summary>
        /// Public so the host can tell whether image selections should go to the field panel.
        /// </summary>
        public bool OcrMode { get; private set; }

        /// <summary>
        /// While in OCR mode the field panel is rebuilt right away for the new content. In other
        /// modes the cached properties are dropped, so SaveProperties throws until click-fill loads
        /// them again.
        /// </summary>
        public void SetContent(TorviviaContent content)
        {
            _content = content;
            if (_buttonType == ButtonType.OCR)
            {
                _contentProperties = PropertiesCache.GetProperties(_content);
                if (!CreateStampFieldsByProperties())
                {
                    TorviviaMessageBox.ShowInfo("Error.ErrorNoFieldsToClickFill");
                }
            }
            else
                _contentProperties = null;
        }

        /// <summary>
        /// Sets the five stacked panels at once; they all share the same docking area, so normally
        /// exactly one is shown.
        /// </summary>
        public void SetVisibility(bool actionpanel, bool infopanel, bool panelstampfields, bool annotationsdataview, bool welcomeinfopanel)
        {
            actionPanel.Visible = actionpanel;
            infoPanel.Visible = infopanel;
            panelStampFields.Visible = panelstampfields;
            annotationsDataView.Visible = annotationsdataview;
            welcomeInfoPanel.Visible = welcomeinfopanel;
        }

        /// <summary>
        /// Refreshing the data view is what clears its current selection.
        /// </summary>
        public void DeselectAnnotation()
        {
            annotationsDataView.RefreshDisplay();
        }

        #endregion

        #region Set*

        /// <summary>
        /// Sets the visibility of the buttons.
        /// </summary>
        private void SetButtonVisibility(ButtonVisibilityState visibilityState = ButtonVisibilityState.None)
        {
            // NextContentButtonIsVisible is read again on each call, so the host can change it and
            // have it applied at the next update.
            switch (visibilityState)
            {
                case ButtonVisibilityState.None:
                    okButton.Visible = false;
                    saveButton.Visible = false;
                    nextStepButton.Visible = false;
                    nextContentButton.Visible = NextContentButtonIsVisible;
                    break;

                case ButtonVisibilityState.Next:
                    okButton.Visible = false;
                    saveButton.Visible = false;
                    nextContentButton.Visible = false;
                    nextStepButton.Visible = true;
                    break;

                case ButtonVisibilityState.Save:
                    okButton.Visible = true;
                    saveButton.Visible = true;
                    nextContentButton.Visible = NextContentButtonIsVisible;
                    nextStepButton.Visible = false;
                    break;

                default:
                    throw new NotSupportedValueException<ButtonVisibilityState>(visibilityState);
            }
        }

        /// <summary>
        /// Updates name of an action item.
        /// </summary>
        private void UpdateContentName(Guid id)
        {
            // Passed to FillContentListView as a callback and run through InvokeAction on this
            // control.
            this.InvokeAction(() => actionPanel.UpdateContentName(id));
        }

        /// <summary>
        /// Updates icon of an action item.
        /// </summary>
        private void UpdateContentIcon(Guid id)
        {
            this.InvokeAction(() => actionPanel.UpdateContentIcon(id));
        }

        /// <summary>
        /// Adds action items to the actionPanel.
        /// </summary>
        public void AddActionListViewItems([NotNull]TorviviaContent[] items)
        {
            // The list is kept so a later view-type change can rebuild the panel from it.
            _items = items;
            UpdateActionPanel(items);
        }

        private void UpdateActionPanel(TorviviaContent[] items)
        {
            this.InvokeAction(() =>
            {
                // The list is cleared and refilled in the current view type, and every item gets
                // the same stamp tooltip.
                actionPanel.Items.Clear();
                actionPanel.FillContentListView(items, ViewType, UpdateContentName, UpdateContentIcon, false);

                foreach (ListViewItem item in actionPanel.Items)
                    item.ToolTipText = ResourceStrings.Get("ImageToolBox.StampInfo");
            });
        }

        /// <summary>
        /// Applies a chosen stamp and decides its mode. Null aborts the editor's stamp process and
        /// clears _clickFill but leaves the field editors and their input as they are. Any
        /// exception is caught at the end.
        /// </summary>
        internal void SetStamp(TorviviaStamp stamp)
        {
            try
            {
                Stamp = stamp;
                if (_imageEditor != null)
                {
                    if (stamp == null) //Wenn stamp = null, breche den Stempelvorgang ab
                        _imageEditor.ResetStampProcess();

                    // In OCR mode, OCR is switched back on after the stamp change.
                    if (_buttonType == ButtonType.OCR)
                        _imageEditor.OcrEnabled = true;
                }

                if (stamp == null)
                {
                    _clickFill = false;
                    //Resete nur ausgewählten Stempel aus Actionpanel und lösche nicht die Textfelder und deren Inhalt
                    return;
                }

                //Hole ContentStampInfo
                _ocrStampInfo = Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent.PreContentStampPreview(Stamp, _content);

                // StampWithFields needs both stamp fields on the stamp and at least one preview
                // entry; otherwise the stamp counts as directly used.
                if (Stamp.StampFields.HasValues() && _ocrStampInfo.Count > 0)
                {
                    _buttonType = ButtonType.StampWithFields;
                    if (_imageEditor != null)
                        _imageEditor.OcrEnabled = true;
                    //Set Focus in first stamp-fields
                    if (_focusedControl != null)
                        _focusedControl.Focus();
                }
                else
                    _buttonType = ButtonType.StampUsed;

                // EnableControls runs through InvokeAction so the mode change shows up in the
                // panels.
                this.InvokeAction(EnableControls);
            }
            catch (Exception ex)
            {
                new TorviviaClientException("ImageToolBox: Error setting stamp: " + ex);
            }
        }

        /// <summary>
        /// Drop coordinates from StampContent; null means the position suggested by the service is
        /// used.
        /// </summary>
        private float? _stampX;
        private float? _stampY;

        /// <summary>
        /// Stamps the content.
        /// </summary>
        /// <param name="stamp">The stamp.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        internal void StampContent(TorviviaStamp stamp, float? x = null, float? y = null)
        {
            // Coordinates are stored before SetStamp so InsertStampImage can use them later.
            _stampX = x;
            _stampY = y;

            SetStamp(stamp);
            // SetStamp may leave Stamp null or find no content or editor; in those cases nothing
            // is stamped.
            if (_content == null || _imageEditor == null || Stamp == null)
                return;

            //Hole ContentStampInfo
            _ocrStampInfo = Torvivia.WindowsClient.TorviviaServiceReference.TorviviaContent.PreContentStampPreview(Stamp, _content);

            //Create and show textfields, if stamp has fields and OCR-Input
            if (CreateStampFields()) //Wenn Steuerelemente erstellt wurden, handelt es sich um einen Welcome-Stempel
            {
                //Check OCR
                if (_imageEditor != null)
                    _imageEditor.OcrEnabled = true;

                //ShowStampFieldsInputControls
                actionPanel.Visible = false;
                // With stamp fields, the user types or selects values first: a visual stamp waits
                // behind the Next button, a non-visual one can be saved directly.
                panelStampFields.Visible = true;

                //Wenn bei dem Stempel ein Image rausgeschrieben wird, zeige die Buttons an (für dasselbe wird bereits der NextButtonClick-Methode aufgerufen {Mail})
                if (Stamp.VisualStampDefExists)
                {
                    _clickFill = false;
                    SetButtonVisibility(ButtonVisibilityState.Next);
                }
                else
                    SetButtonVisibility(ButtonVisibilityState.Save);

                if (_imageEditor != null)
                    _imageEditor.annotationViewer.Focus();
            }
            //Stemple Stempel, bei dem keine Textfelder vorhanden sind
            else
            {
                // Without stamp fields, a visual stamp is rendered and placed at once and only
                // needs saving.
                if ((Stamp != null) && Stamp.VisualStampDefExists)
                {
                    if (!InsertStampImage())
                    {
                        // If placement fails, the stamp is withdrawn through SetStamp(null), which
                        // also resets the editor's stamp process.
                        SetStamp(null);
                        return;
                    }

                    SetButtonVisibility(ButtonVisibilityState.Save);
                    return;
                }

                // A non-visual stamp without fields is saved at once: SetStamp left the mode at
                // StampUsed, so SaveNeeded is true and SaveButtonClick raises SaveChanges.
                actionPanel.Enabled = false;
                SetButtonVisibility(ButtonVisibilityState.Save);
                this.InvokeAction(SaveButtonClick, saveButton, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Saves the click-filled properties of the content.
        /// </summary>
        private SaveDataResult SaveProperties()
        {
            // Sends the click-filled property objects to the service. All three fields must be set
            // or it throws. OCR and _clickFill are reset whatever the result, and both
            // Successfully and NotNecessary count as success.
            if (_contentProperties == null)
                throw new NullReferenceException("_contentProperties must not be null");
            if (_content == null)
                throw new NullReferenceException("_content must not be null");
            if (_imageEditor == null)
                throw new NullReferenceException("_imageEditor must not be null");

            // The update request runs inside AddMessagePredicate together with the content's group
            // and id and the result expected on success.
            var response = Program.MainForm.AddMessagePredicate<UpdateContentPropertiesResponse, UpdateContentPropertiesResult>(
                (TorviviaItemMessageType)4,
                GroupId,
                _content.Id,
                () => ServiceClient.TorviviaServiceClient.UpdateContentProperties(new UpdateContentPropertiesArg { ContentId = _content.Id, Properties = _contentProperties }),
                UpdateContentPropertiesResult.Successfully);

            _imageEditor.OcrEnabled = false;
            _clickFill = false;

            switch (response.Result)
            {
                case UpdateContentPropertiesResult.Successfully:
                case UpdateContentPropertiesResult.NotNecessary:
                    return SaveDataResult.Successfully;

                // Exceeding the read-only user document count shows its own error; every other
                // result falls through to the general message below.
                case UpdateContentPropertiesResult.ReadonlyUserDocCountExceeded:
                    TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
                    return SaveDataResult.ErrorSavingChanges;
            }

            TorviviaMessageBox.ShowInfo("Error.ErrorUpdatingContentProperties");
            return SaveDataResult.ErrorSavingChanges;
        }

        /// <summary>
        /// Saves the stamp or the click-filled properties.
        /// </summary>
        internal SaveDataResult SaveData(bool highPriority = false)
        {
            // Saves whatever is pending: a chosen stamp is applied, otherwise edited properties
            // are saved, and with neither, NoChangesPerformed is returned. Both _content and
            // _imageEditor must be set.
            if (_content == null)
                throw new NullReferenceException("_content must not be null");
            if (_imageEditor == null)
                throw new NullReferenceException("_imageEditor must not be null");

            if (Stamp == null)
            {
                if (!_clickFill)
                    return SaveDataResult.NoChangesPerformed;

                return SaveProperties();
            }

            // The stamp request carries the same input dictionaries as the image preview, so the
            // stored stamp matches what was rendered.
            var arg = new StampContentsArg
            {
                ContentIds = _content.Id.WrapInArray(),
                TextFieldUserInput = _fieldUserInput,
                NamedTextUserInput = _namedUserInput,
                DateTimeFieldUserInput = _dateFieldUserInput,
                LongFieldUserInput = _longFieldUserInput,
                SelectionFieldUserInput = _selectionFieldUserInput,
                StampId = Stamp.Id,
                HighPriority = highPriority
            };

            // A visual stamp's bounds are sent as percentages of the page image. Example: a
            // 2000x3000 page with the stamp at (500, 600), size 400x300, gives RelX 25, RelY 20,
            // RelWidth 20, RelHeight 10. If both size and location are empty no stamp was placed,
            // and an error is returned.
            if (Stamp.VisualStampDefExists)
            {
                Image pageImage = _imageEditor.GetPageImage(_imageEditor.PageNo);
                SizeF stampSize;
                PointF stampLocation;
                _imageEditor.GetCurrentStampAppearance(out stampSize, out stampLocation);
                if (stampSize == SizeF.Empty && stampLocation == PointF.Empty)
                    return SaveDataResult.ErrorSavingChanges;

                arg.VisualStampAppearance = new AnnotationAppearance
                {
                    PageNo = _imageEditor.PageNo,
                    RelX = stampLocation.X * 100d / pageImage.Width,
                    RelY = stampLocation.Y * 100d / pageImage.Height,
                    RelWidth = stampSize.Width * 100d / pageImage.Width,
                    RelHeight = stampSize.Height * 100d / pageImage.Height
                };
            }

            // The step table in the progress settings controls how the dialog advances; response
            // stays null until the background task finishes.
            StampContentsResponse? response = null;
            using (var progressDialog = new ProgressDialog(new ProgressSettings { StepLengths = new byte[] { 1, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 96, 97, 98, 99, 100 } }))
            {
                // The first step text appears only when the stamp has actions to run.
                if (Stamp.StampActions.HasValues())
                    progressDialog.InitStep(ResourceStrings.Get("ImageToolBox.SendToExternalApplication"), null, 0);

                // The predicate is registered for this content before the stamp request starts.
                Program.MainForm.AddMessagePredicate((TorviviaItemMessageType)10, GroupId, _content.Id);

                // The stamp request runs on a background task. The dialog is cancelled in finally,
                // so the waiting loop below ends even when the request throws.
                Tools.StartTask(() =>
                {
                    try
                    {
                        var stampResponse = ServiceClient.StampContents(arg, progressDialog);
                        switch (stampResponse.Result)
                        {
                            case StampContentsResult.Successfully:
                            case StampContentsResult.PartialSuccessfully:
                            case StampContentsResult.ReadonlyUserDocCountExceeded:
                                break;

                            default:
                                // Any result other than full success, partial success or an
                                // exceeded document count shows an error from inside the task.
                                TorviviaMessageBox.ShowError("Error.ErrorHandleStampActions", true);
                                break;
                        }

                        response = stampResponse;
                    }
                    finally
                    {
                        progressDialog.Cancel();
                    }
                }, false, null);

                // The calling thread polls every 25 ms until the task cancels the dialog,
                // advancing the progress only while the stamp has actions; Stamp is read again
                // each time because it can be cleared meanwhile.
                try
                {
                    // wait until the stamp task has finished
                    while (!progressDialog.Canceled)
                    {
                        var stamp = Stamp;
                        if ((stamp != null) && stamp.StampActions.HasValues())
                            progressDialog.PerformStep();

                        Thread.Sleep(25);
                    }

                    // No response means the task ended without one, for example after an
                    // exception.
                    if (!response.HasValue)
                        return SaveDataResult.ErrorSavingChanges;

                    // PartialSuccessfully was accepted without a message in the task, but maps to
                    // ErrorSavingChanges here.
                    switch (response.Value.Result)
                    {
                        case StampContentsResult.Successfully:
                            return SaveDataResult.Successfully;

                        case StampContentsResult.ReadonlyUserDocCountExceeded:
                            return SaveDataResult.ReadonlyUserDocCountExceeded;

                        default:
                            return SaveDataResult.ErrorSavingChanges;
                    }
                }
                catch (Exception ex)
                {
                    // Cancelling the dialog closes it if waiting failed.
                    progressDialog.Cancel();
                    new TorviviaClientException("Error while waiting for stamp status: " + ex, true);
                    return SaveDataResult.ErrorSavingChanges;
                }
            }
        }

        #endregion


        #region Execute Input Support
        /// <summary>
        /// Execute InputSupport if textbox has focus.
        /// </summary>
        /// <param name="c">control to execute input support</param>
        private void ExecuteInputSupportControl(Control c = null)
        {
            //set _focusedControl as parameter if null
            if (c == null)
                c = _focusedControl;

            // Runs input support for one editor, the focused one when none is passed, but only if
            // its tag marks a key property. Long boxes need a parsed value, date pickers always
            // send theirs, and anything else must offer an action text. Focus then moves to the
            // next editor, except when the editor offers no action text and the method returns
            // early.
            var tag = c.Tag as FieldTag;
            if ((tag == null) || !tag.PropertyDefinition.IsKeyProp)
                return;

            var hltb = c as HighlightingLongTextBox;
            if (hltb != null)
            {
                var val = hltb.Value;
                if (val.HasValue)
                    ExecuteInputSupport(tag.PropertyDefinition.Id, hltb.Value.Value);
            }
            else
            {
                var hdtp = c as HighlightingDateTimePicker;
                if (hdtp != null)
                    ExecuteInputSupport(tag.PropertyDefinition.Id, hdtp.Value);
                else
                {
                    var textbox = c as IActionButton;
                    if (textbox == null) return;
                    ExecuteInputSupport(tag.PropertyDefinition.Id, textbox.GetActionText());
                }
            }
            FocusNextControl();
        }

        /// <summary>
        /// Executes the input support of an IEnumerable with InputSet as enumerable
        /// </summary>
        /// <param name="propDefId">The property defintion id.</param>
        /// <param name="value">The value.</param>
        private void ExecuteInputSupport(Guid propDefId, long value)
        {
            // Wraps the value in an InputSet for the shared overload.
            ExecuteInputSupport(new InputSet(propDefId, value));
        }

        private void ExecuteInputSupport(Guid propDefId, DateTime value)
        {
            // Dates follow the same path as longs.
            ExecuteInputSupport(new InputSet(propDefId, value));
        }

        /// <summary>
        /// Executes the input support.
        /// </summary>
        /// <param name="propDefId">The property defintion id.</param>
        /// <param name="value">The value.</param>
        private void ExecuteInputSupport(Guid propDefId, string value)
        {
            // '*' wildcards become '%' before the request, so "Ab*c" is sent as "Ab%c".
            value = value.Replace('*', '%');
            ExecuteInputSupport(new InputSet(propDefId, value));
        }

        /// <summary>
        /// The lookup runs on a background task. No result or no sets does nothing; exactly one
        /// candidate is inserted at once; several open a selection dialog with one row per
        /// candidate, showing property captions and their string values.
        /// </summary>
        private void ExecuteInputSupport(InputSet inputSet)
        {
            // run at scheduler to avoid an infinity recursiv call
            Tools.StartTask(() =>
            {
                var result = ServiceClient.TorviviaServiceClient.GetInputSets(new GetInputSetsArg { InputSet = inputSet });
                if ((result.Result != GetInputSetsResult.Successfully) || !result.InputSets.HasValues())
                    return;

                if (result.InputSets.Length > 1)
                {
                    // show selection dialog
                    using (var dialog = new SelectionDialog())
                    {
                        dialog.SetWindowTitle(ResourceStrings.Get("SelectionDialog.SelectInputSupport"));
                        foreach (InputSet[] inputSets in result.InputSets)
                        {
                            var texts = new List<string>(inputSets.Length);
                            var tags = new List<object>(inputSets.Length);
                            foreach (InputSet set in inputSets)
                            {
                                texts.Add(Cache.PropertyDefinitions.GetCaption(set.PropDefId));
                                tags.Add(set.StringValue);
                            }

                            // A candidate becomes a row only if it contains at least one set.
                            if ((texts.Count > 0) && tags.Count > 0)
                                dialog.AddRow(texts.ToArray(), tags.ToArray(), inputSets);
                        }

                        // Starts as Cancel, so an exception in ShowDialog or a closed dialog
                        // inserts nothing.
                        DialogResult dialogResult = DialogResult.Cancel;

                        // opening the dialog needs forces the changes to be executed in a different task than main thread
                        // ReSharper disable AccessToDisposedClosure
                        Invoke((Action<SelectionDialog>)(d => dialogResult = d.ShowDialog()), dialog);
                        // ReSharper restore AccessToDisposedClosure
                        if (dialogResult == DialogResult.OK)
                        {
                            var selectedInputSet = dialog.SelectedTag as InputSet[];
                            if (selectedInputSet != null)
                                InsertInputSets(selectedInputSet);
                        }
                    }
                }
                else
                    InsertInputSets(result.InputSets[0]);
            }, true, this);
        }
        
        /// <summary>
        /// Writes returned values into registered editors; sets for properties without an editor
        /// are skipped. The editor type picks a setter, checking the long box first, then text box,
        /// combo box, selection combo and date picker. A string value wins over selection ids,
        /// which win over a long value. Each write goes through InvokeAction because this runs on a
        /// background task.
        /// </summary>
        private void InsertInputSets(InputSet[] inputSets)
        {
            foreach (InputSet inputSet in inputSets)
            {
                Control c;
                if (!_propertyControls.TryGetValue(inputSet.PropDefId, out c))
                    continue;

                Action<string> stringInput = null;
                Action<Guid[]> guidInput = null;
                Action<long> longInput = null;

                var hltb = c as HighlightingLongTextBox;
                if (hltb != null)
                    longInput = v => hltb.Value = v;
                else
                {
                    var tb = c as TextBox;
                    if (tb != null)
                        stringInput = v => tb.Text = v;
                    else
                    {
                        var cb = c as ComboBox;
                        if (cb != null)
                            stringInput = v => cb.Text = v;
                        else
                        {
                            var stvcb = c as SelectionTreeViewComboBox;
                            if (stvcb != null)
                            {
                                // A selection combo takes a value string when one is present,
                                // otherwise the selected ids.
                                if (!inputSet.StringValue.IsNullOrEmpty())
                                    stringInput = v => stvcb.CheckValueFromString(v);
                                else
                                    guidInput = guid => stvcb.CheckValuesById(guid);
                            }
                            else
                            {
                                var hdtp = c as HighlightingDateTimePicker;
                                if (hdtp != null)
                                {
                                    // A date picker takes a string as its text, otherwise the long
                                    // value is used as DateTime ticks.
                                    if (!inputSet.StringValue.IsNullOrEmpty())
                                        stringInput = v => hdtp.Text = v;
                                    else
                                        longInput = l => hdtp.Value = new DateTime(l);
                                }
                            }
                        }
                    }
                }

                if (stringInput != null && !inputSet.StringValue.IsNullOrEmpty())
                    this.InvokeAction(stringInput, inputSet.StringValue);
                else
                {
                    if (guidInput != null && inputSet.SelectionValue.Length > 0)
                        this.InvokeAction(guidInput, inputSet.SelectionValue);
                    else
                    {
                        if (longInput != null && inputSet.LongValue.HasValue)
                            this.InvokeAction(longInput, inputSet.LongValue.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Any key in a field marks the fields as edited and, in OCR mode, shows the save buttons.
        /// Escape clears that mark again and raises AnnotationCanceled, while Enter runs input
        /// support for the focused editor.
        /// </summary>
        private void StampFieldKeyUpEvent(object s, KeyEventArgs e)
        {
            if (_buttonType == ButtonType.OCR)
                SetButtonVisibility(ButtonVisibilityState.Save);

            _clickFill = true;

            switch (e.KeyData)
            {
                case Keys.Escape:
                    _clickFill = false;
                    AnnotationCanceled.InvokeEvent(s);
                    break;

                case Keys.Enter:
                    ExecuteInputSupportControl();
                    break;
            }
        }

        // ReSharper disable UnusedParameter.Local
        private void OnFieldControlGotFocus(object s, EventArgs e)
        // ReSharper restore UnusedParameter.Local
        {
            // Every generated editor reports focus here so the highlight and the OCR target follow
            // it.
            SetFocusedControl(s as Control);
        }

        // ReSharper disable UnusedParameter.Local
        private void OnFieldValueChanged(object sender, EventArgs e)
        // ReSharper restore UnusedParameter.Local
        {
            // Copies a stamp editor's value into the input dictionary that its tag type selects;
            // the sender must be a Control. Every change marks the fields as edited, even when no
            // tag matches.
            var c = sender as Control;
            if (c == null)
                return;

            _clickFill = true;
            
            // set user input
            var namedFieldTag = c.Tag as NamedFieldTag;
            if (namedFieldTag != null)
            {
                // StringDictionary stores keys in lower case, so named indexes differing only in
                // case share one entry.
                _namedUserInput[namedFieldTag.NamedIndex] = c.Text;
                return;
            }

            var textFieldInputTag = c.Tag as TextFieldInputTag;
            if (textFieldInputTag != null)
            {
                _fieldUserInput[textFieldInputTag.FieldIndex] = c.Text;
                return;
            }

            var dateFieldInputTag = c.Tag as DateFieldInputTag;
            if (dateFieldInputTag != null)
            {
                // Dates and longs are read from the typed sender; if the sender is not the
                // expected type, the entry keeps its old value.
                var dtp = sender as DateTimePicker;
                if (dtp != null)
                    _dateFieldUserInput[dateFieldInputTag.FieldIndex] = dtp.Value;
                return;
            }

            var longFieldInputTag = c.Tag as LongFieldInputTag;
            if (longFieldInputTag != null)
            {
                var ltb = sender as LongTextBox;
                if (ltb != null)
                    _longFieldUserInput[longFieldInputTag.FieldIndex] = ltb.Value;
                return;
            }

            var selectionFieldInputTag = c.Tag as SelectionFieldInputTag;
            if (selectionFieldInputTag != null)
            {
                // The checked item ids of the selection editor are stored as a fresh array each
                // time.
                var stvcb = sender as SelectionTreeViewComboBox;
                if (stvcb != null)
                    _selectionFieldUserInput[selectionFieldInputTag.FieldIndex] = stvcb.GetCheckedItems().ToArray();
            }
        }


        /// <summary>
        /// create input controls of selected properties
        /// </summary>
        private bool CreateStampFieldsByProperties()
        {
            //check null
            if (_contentProperties.IsNullOrEmpty())
                return false;

            //clear reinit
            InitStampFields();

            // Builds one editor per writable content property, grouped under bold group captions.
            // It returns whether any writable property was found, and the first editor created
            // gets the highlight.
            bool first = true;
            bool exists = false;

            //get ids of single-line text properties to request their values
            List<Guid> stringDefIds = new List<Guid>();
            // Only single-line text properties can get autocomplete, so only their ids are
            // requested.
            foreach (var item in _contentProperties)
            {
                var sltPropDef = item.PropertyDefinition as SingleLineTextPropDef;
                if (sltPropDef != null)
                    stringDefIds.Add(sltPropDef.Id);
            }

            Dictionary<Guid, string[]> stringPropValues = null;

            //request autocomplete values
            if (stringDefIds.Count > 0)
            {
                // One request covers all such properties; if it fails they all get plain text
                // boxes.
                var response = ServiceClient.TorviviaServiceClient.GetTextPropertyValues(new GetTextPropertyValuesArg { GroupId = GroupId, PropIds = stringDefIds.ToArray() });
                if (response.Result == GetTextPropertyValuesResult.Successfully)
                    stringPropValues = response.TextValues;
            }

            // Only properties in one of the content group's property groups are taken, visited by
            // case-insensitive caption, and read-only ones are left out; properties outside those
            // groups get no editor.
            Dictionary<Guid, List<TorviviaProperty>> propsSortedByGroup = new Dictionary<Guid, List<TorviviaProperty>>(GuidComparer.Instance);
            
            //sort properties by group and exclude read only properties
            foreach (var propGroup in Cache.PropertyGroups.Get(GroupId).OrderBy(pg => pg.Caption, StringComparer.CurrentCultureIgnoreCase))
            {
                TorviviaProperty[] properties = _contentProperties.Where(p => (p.PropGroupId == propGroup.Id) && !(p.IsReadOnly)).ToArray();
                if (properties.Length > 0)
                {
                    List<TorviviaProperty> torviviaProperties;
                    if (!propsSortedByGroup.TryGetValue(propGroup.Id, out torviviaProperties))
                        torviviaProperties = propsSortedByGroup[propGroup.Id] = new List<TorviviaProperty>();

                    torviviaProperties.AddRange(properties);
                }
            }

            Control firstControl = null;

            // Rows start after the controls already in the panel, which is the hint label added by
            // InitStampFields.
            int rowIndex = panelStampFields.Controls.Count;
            foreach (var properGroupGroup in propsSortedByGroup)
            {
                //add group caption label
                panelStampFields.Controls.Add(
                    new LabelBase()
                    {
                        Text = Cache.PropertyGroups.GetCaption(GroupId, properGroupGroup.Key),
                        TextAlign = ContentAlignment.MiddleLeft,
                        Dock = DockStyle.Fill,
                        Width = Width - _scrollbarWidth,
                        Font = new Font(this.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Bold)
                    }, 0, rowIndex++);

                foreach (TorviviaProperty property in properGroupGroup.Value)
                {
                    if (property.IsReadOnly)
                        continue;

                    // Set for every writable property, even one whose type yields no editor, so a
                    // caption alone makes the method return true.
                    exists = true;

                    var propId = property.PropertyDefId;
                    // prop caption label
                    panelStampFields.Controls.Add(new LabelBase
                    {
                        Text = Cache.PropertyDefinitions.GetCaption(propId),
                        TextAlign = ContentAlignment.MiddleLeft,
                        Dock = DockStyle.Fill,
                        Width = Width - _scrollbarWidth
                    }, 0, rowIndex++);
                    Control control = null;
                    // create control
                    PropertyDefinitionType? propType = Cache.PropertyDefinitions.GetPropType(property.PropertyDefId);
                    if (propType != null)
                    {
                        switch (propType)
                        {
                            // create single-line textbox with autocomplete
                            case PropertyDefinitionType.SingleLineTextPropDef:
                                var sltprop = property as SingleLineTextProperty;
                                if (sltprop == null)
                                    break;

                                string[] values;
                                // An autocomplete box is used when the service sent values;
                                // FindStringExact returns -1 when the current value is not among
                                // them, which leaves nothing selected.
                                if ((stringPropValues != null) && stringPropValues.TryGetValue(sltprop.PropertyDefId, out values) && (values.Length > 0))
                                {
                                    var acTextbox = new AutoCompleteComboBox
                                    {
                                        Tag = new FieldTag(property.PropertyDefinition),
                                        Width = Width - _scrollbarWidth,
                                        ShowHighlightBorder = true,
                                        ExternalFocusControl = true
                                    };
                                    acTextbox.Items.AddRange(values);
                                    acTextbox.SelectedIndex = acTextbox.FindStringExact(sltprop.Value);
                                    control = acTextbox;
                                }
                                else
                                {
                                    control = new HighlightingTextBox
                                    {
                                        Tag = new FieldTag(property.PropertyDefinition),
                                        Width = Width - _scrollbarWidth,
                                        Text = sltprop.Value,
                                        ShowHighlightBorder = true,
                                        ExternalFocusControl = true
                                    };
                                }
                                control.GotFocus += OnFieldControlGotFocus;
                                // Edits write straight into the property object, which
                                // SaveProperties later sends, and show the save buttons.
                                control.TextChanged += (s, e) =>
                                {
                                    SetButtonVisibility(ButtonVisibilityState.Save);
                                    _clickFill = true;
                                    sltprop.Value = control.Text;
                                };
                                control.KeyUp += StampFieldKeyUpEvent;
                                break;

                            // create datetimelpicker
                            case PropertyDefinitionType.DateTimePropDef:
                                var dtp = property as DateTimeProperty;
                                if (dtp != null)
                                {
                                    // MinDate is the lowest date the picker supports, so older
                                    // stored values can still be shown.
                                    var dt = new HighlightingDateTimePicker
                                    {
                                        Tag = new FieldTag(property.PropertyDefinition),
                                        Format = DateTimePickerFormat.Short,
                                        MinDate = DateTimePicker.MinimumDateTime,
                                        Value = dtp.Value,
                                        Width = Width - _scrollbarWidth,
                                        ShowHighlightBorder = true, 
                                        ExternalFocusControl = true
                                    };
                                    control = dt;
                                    dt.GotFocus += OnFieldControlGotFocus;
                                    dt.KeyUp += StampFieldKeyUpEvent;
                                    dt.ValueChanged += (s, e) =>
                                    {
                                        SetButtonVisibility(ButtonVisibilityState.Save);
                                        _clickFill = true;
                                        dtp.Value = dt.Value;
                                    };
                                }
                                break;

                            case PropertyDefinitionType.SelectionPropDef:
                                var selectionProp = property as SelectionProperty;
                                var selectionPropDef = property.PropertyDefinition as SelectionPropDef;
                                if ((selectionProp == null) || (selectionPropDef == null))
                                    break;

                                // The selection editor writes its checked ids back into the
                                // property on each check change.
                                var selection = AddSelectionProperty(selectionPropDef, new FieldTag(selectionPropDef), selectionProp.SelectedIds);
                                selection.AfterCheck += (s, e) =>
                                {
                                    SetButtonVisibility(ButtonVisibilityState.Save);
                                    _clickFill = true;
                                    selectionProp.SelectedIds = selection.GetCheckedItems().ToArray();
                                };
                                control = selection;
                                break;

                            case PropertyDefinitionType.LongPropDef:
                                var lp = property as LongProperty;
                                var ldpd = property.PropertyDefinition as LongPropDef;
                                if (lp == null || ldpd == null)
                                    break;

                                var c = new HighlightingLongTextBox
                                {
                                    Tag = new FieldTag(lp.PropertyDefinition),
                                    AllowEmpty = true,
                                    DecimalPlaces = ldpd.DecimalPlaces,
                                    Format = ldpd.Format,
                                    Value = lp.Value,
                                    Width = Width - _scrollbarWidth,
                                    ShowHighlightBorder = true,
                                    ExternalFocusControl = true
                                };
                                control = c;
                                c.ValueChanged += (s, e) =>
                                {
                                    SetButtonVisibility(ButtonVisibilityState.Save);
                                    _clickFill = true;
                                    lp.Value = c.Value;
                                };
                                c.GotFocus += OnFieldControlGotFocus;
                                c.KeyUp += StampFieldKeyUpEvent;
                                break;
                        }

                        // Registered so input support can fill this editor; the first editor
                        // created gets the highlight at the end.
                        if (control != null)
                        {
                            _propertyControls[propId] = control;

                            if (first)
                            {
                                firstControl = control;
                                first = false;
                            }

                            // Key properties also get the input-support button.
                            AddControlToPanelStampField(control, rowIndex++, property.PropertyDefinition.IsKeyProp);
                        }
                    }
                }
            }

            if (firstControl != null)
                SetFocusedControl(firstControl);

            return exists;
        }

        /// <summary>
        /// Adds an editor in column 0 of the given row. Text in an autocomplete box is deselected
        /// so the next input does not replace it, and key properties get the input-support button.
        /// </summary>
        private void AddControlToPanelStampField(Control c, int row, bool keyProp)
        {
            panelStampFields.Controls.Add(c, 0, row);

            // remove selected text
            var combobox = c as AutoCompleteComboBox;
            if (combobox != null)
                combobox.SelectionLength = 0;

            // add execute input support with return key to the controls which are a key prop
            if (keyProp)
                AddInputSupportToControl(c);
        }

        /// <summary>
        /// Clears the stamp field panel and adds the hint label.
        /// </summary>
        private void InitStampFields()
        {
            // Empties the editor map, the panel's controls and its row styles, then adds the hint
            // label as the first row.
            _propertyControls.Clear();
            panelStampFields.Controls.Clear();
            panelStampFields.RowStyles.Clear();
            panelStampFields.Width = Width;

            panelStampFields.Controls.Add(
                new WrapLabel
                {
                    Text = ResourceStrings.Get("ImageToolBox.MarkTextToSelect"),
                    Width = Width - _scrollbarWidth,
                    ForeColor = Color.Gray,
                    Margin = new Padding(3, 0, 0, 20)
                }, 0, panelStampFields.Controls.Count);
        }

        /// <summary>
        /// create input controls of stamp fields
        /// </summary>
        private bool CreateStampFields()
        {
            // Without a stamp or preview info there is nothing to build, and StampContent takes
            // its no-fields path; otherwise this returns true even if no entry yields an editor.
            if ((Stamp == null) || _ocrStampInfo.IsNullOrEmpty())
                return false;

            //clear und init
            InitStampFields();

            //Sortiere nach Gruppe, FeldIndex und letztendlich nach NamedIndex
            List<StampFieldInputInfo> ordered = _ocrStampInfo
                .OrderBy(i => Cache.PropertyGroups.GetCaption(GroupId, i.PropDef.PropGroupId), StringComparer.CurrentCultureIgnoreCase)
                .ThenBy(i => i.FieldIndex)
                .ThenBy(i => i.NamedIndex)
                .ToList();

            //Befülle die Input-Dictionaries mit den Default-Werten, um unnötige Aufruf zu vermeiden
            _fieldUserInput = new Dictionary<int, string>();
            // The input dictionaries are replaced for each stamp and filled with the field
            // defaults, so untouched fields are still sent and nothing is carried over from a
            // previous stamp.
            _namedUserInput = new StringDictionary();
            _dateFieldUserInput = new Dictionary<int, DateTime>();
            _longFieldUserInput = new Dictionary<int, long?>();
            _selectionFieldUserInput = new Dictionary<int, Guid[]>();

            //hole AutoComplete-Werte, falls vorhanden
            List<StampFieldInputInfo> autocompleteValues = ordered.FindAll(p=>p.AutoComplete);
            // Autocomplete values are requested in one call for every entry that asks for them; on
            // failure those entries get plain text boxes.
            Dictionary<Guid, string[]> propValues = null;
            if (autocompleteValues.Count > 0)
            {
                List<Guid> ids = new List<Guid>();
                autocompleteValues.ForEach(info => ids.Add(info.PropDef.Id));
                var response = ServiceClient.TorviviaServiceClient.GetTextPropertyValues(new GetTextPropertyValuesArg { GroupId = GroupId, PropIds = ids.ToArray() });
                if (response.Result == GetTextPropertyValuesResult.Successfully)
                    propValues = response.TextValues;
            }

            // A bold group caption is added whenever the group changes between consecutive
            // entries; an empty group id counts as the common group.
            Guid? currentGroup = null;
            Control firstControl = null;
            bool first = true;
            foreach (var inputInfo in ordered)
            {
                var groupId = ZALVITRO.Utilities.GuidExtensions.EmptyToDefault(inputInfo.PropDef.PropGroupId, PropertyGroupInfo.Common.Id);
                if (!currentGroup.HasValue || (currentGroup.Value != groupId))
                {
                    currentGroup = groupId;

                    panelStampFields.Controls.Add(
                        new LabelBase()
                        {
                            Text = Cache.PropertyGroups.GetCaption(GroupId, groupId),
                            TextAlign = ContentAlignment.MiddleLeft,
                            Dock = DockStyle.Fill,
                            Width = Width - _scrollbarWidth,
                            Font = new Font(this.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Bold)
                        }, 0, panelStampFields.Controls.Count);
                }

                panelStampFields.Controls.Add(
                    new LabelBase()
                    {
                        Text = inputInfo.Description,
                        TextAlign = ContentAlignment.MiddleLeft,
                        Width = Width - _scrollbarWidth
                    }, 0, panelStampFields.Controls.Count);

                // Key under which the editor is registered for input support.
                Guid id = inputInfo.PropDef.Id;
                Control control = null;
                switch (inputInfo.UserInputType)
                {
                    case UserInputType.FieldUserInput:
                    case UserInputType.NamedUserInput:
                        // Named input is stored by its named index, plain field input by its field
                        // index; the tag tells OnFieldValueChanged which one applies.
                        var tag = inputInfo.UserInputType == UserInputType.NamedUserInput
                            ? (FieldTag)new NamedFieldTag(inputInfo.PropDef, inputInfo.NamedIndex)
                            : new TextFieldInputTag(inputInfo.PropDef, inputInfo.FieldIndex);

                        // Create AutoCompleteControl if Property has the AutoComplete property and some pre-defined values,
                        // otherwise a simple textbox to prevent searching duplicates
                        Control c;
                        string[] values;
                        // An autocomplete box is used only for entries marked for autocomplete
                        // that have a definition and received at least one value.
                        if (inputInfo.AutoComplete
                            && (inputInfo.PropDef != null) 
                            && (propValues != null) && propValues.TryGetValue(inputInfo.PropDef.Id, out values) 
                            && values.Length > 0)
                        {
                            var acTextbox = new AutoCompleteComboBox
                                {
                                    Tag = tag, 
                                    Width = Width - _scrollbarWidth,
                                    ShowHighlightBorder = true, 
                                    ExternalFocusControl = true,
                                    Text = inputInfo.DefaultValue.NullToEmpty()
                                };
                            acTextbox.Items.AddRange(values);
                            c = acTextbox;
                        }
                        else
                        {
                            c = new HighlightingTextBox
                                {
                                    Tag = tag, 
                                    Width = Width - _scrollbarWidth,
                                    ShowHighlightBorder = true,
                                    ExternalFocusControl = true,
                                    Text = inputInfo.DefaultValue.NullToEmpty()
                                };
                        }

                        control = c;
                        // The default goes into the dictionary at once, so it is sent even when
                        // the user never edits the field.
                        if (inputInfo.UserInputType == UserInputType.NamedUserInput)
                            _namedUserInput[inputInfo.NamedIndex] = inputInfo.DefaultValue;
                        else
                            _fieldUserInput[inputInfo.FieldIndex] = inputInfo.DefaultValue;

                        c.TextChanged += OnFieldValueChanged;
                        c.GotFocus += OnFieldControlGotFocus;
                        c.KeyUp += StampFieldKeyUpEvent;
                        break;

                    case UserInputType.DateFieldUserInput:
                        // The picker and the dictionary start from the same default date.
                        _dateFieldUserInput[inputInfo.FieldIndex] = inputInfo.DefaultDateValue;
                        var dt = new HighlightingDateTimePicker
                        {
                            Tag = new DateFieldInputTag(inputInfo.PropDef, inputInfo.FieldIndex),
                            Value = inputInfo.DefaultDateValue,
                            Width = Width - _scrollbarWidth,
                            ShowHighlightBorder = true, 
                            ExternalFocusControl = true
                        };
                        control = dt;
                        dt.ValueChanged += OnFieldValueChanged;
                        dt.GotFocus += OnFieldControlGotFocus;
                        dt.KeyUp += StampFieldKeyUpEvent;
                        break;

                    case UserInputType.LongFieldUserInput:
                        _longFieldUserInput[inputInfo.FieldIndex] = inputInfo.DefaultLongValue;
                        // Decimal places and format for the long box come from the long property
                        // definition.
                        var ldpd = (LongPropDef)inputInfo.PropDef;
                        var ltb = new HighlightingLongTextBox
                        {
                            Tag = new LongFieldInputTag(inputInfo.PropDef, inputInfo.FieldIndex),
                            AllowEmpty = true,
                            DecimalPlaces = ldpd.DecimalPlaces,
                            Format = ldpd.Format,
                            Value = inputInfo.DefaultLongValue,
                            Width = Width - _scrollbarWidth,
                            ShowHighlightBorder = true, 
                            ExternalFocusControl = true
                        };
                        control = ltb;
                        ltb.ValueChanged += OnFieldValueChanged;
                        ltb.GotFocus += OnFieldControlGotFocus;
                        ltb.KeyUp += StampFieldKeyUpEvent;
                        break;

                    case UserInputType.SelectionUserInput:
                        var selectionPropDef = inputInfo.PropDef as SelectionPropDef;
                        if (selectionPropDef != null)
                        {
                            var selection = AddSelectionProperty(selectionPropDef, new SelectionFieldInputTag(inputInfo.PropDef, inputInfo.FieldIndex), inputInfo.DefaultSelectedIds);
                            control = selection;
                            // The initial checked items are taken from the new control, so the
                            // dictionary matches what is shown.
                            _selectionFieldUserInput[inputInfo.FieldIndex] = selection.GetCheckedItems().ToArray();
                            selection.AfterCheck += OnFieldValueChanged;
                        }
                        break;
                }

                if (control != null)
                {
                    // Plain text entries without autocomplete are not registered, so input support
                    // never writes into them; all other editor types always are.
                    if (inputInfo.AutoComplete
                        || (inputInfo.UserInputType != UserInputType.NamedUserInput
                            && inputInfo.UserInputType != UserInputType.FieldUserInput))
                        _propertyControls[id] = control;

                    if (first)
                    {
                        firstControl = control;
                        first = false;
                    }

                    // The editor goes into the row after the last control added so far.
                    AddControlToPanelStampField(control, panelStampFields.Controls.Count, inputInfo.PropDef.IsKeyProp);
                }
            }

            if (firstControl != null)
                SetFocusedControl(firstControl);
            // Returns true even when no editor was created, because the preview info was not
            // empty.
            return true;
        }

        /// <summary>
        /// Wraps a selection property in a tree combo box. Its height matches the inner combo box,
        /// focus on the outer control is passed to the inner one, and the inner one records the
        /// outer control as focused. Tab inside the tree view closes the drop-down and moves to the
        /// next editor.
        /// </summary>
        private SelectionTreeViewComboBox AddSelectionProperty(SelectionPropDef selectionPropDef, FieldTag tag, Guid[] defaultSelectedIds)
        {
            var control = new SelectionTreeViewComboBox(selectionPropDef, defaultSelectedIds, isReadOnly: false, initValueWithDefault: false)
            {
                Tag = tag,
                TabStop = true,
                Width = Width - _scrollbarWidth,
                ShowHighlightBorder = true,
                ExternalFocusControl = true
            };
            control.Height = control.ComboBox.Height;
            control.GotFocus += (s, e) => control.ComboBox.Focus();
            control.ComboBox.GotFocus += (s, e) => SetFocusedControl(control);
            control.ComboBox.TreeView.KeyUp += (s, e) =>
            {
                if (e.KeyData != Keys.Tab)
                    return;

                control.ComboBox.HideDropDown();
                FocusNextControl();
            };

            return control;
        }

        /// <summary>
        /// Only editors that implement IActionButton get the search button; a click runs input
        /// support for that editor rather than the focused one.
        /// </summary>
        private void AddInputSupportToControl(Control control)
        {
            var c = control as IActionButton;
            if (c == null)
                return;

            c.SetButtonImage(Images16.InputSupportSearch.Image);
            c.SetActionButtonToolTip(ResourceStrings.Get("ImageToolBox.InputSupportHelpText"));
            c.ButtonClick += (sender, args) => ExecuteInputSupportControl(control);
        }

        /// <summary>
        /// Stored in an editor's Tag. It carries the property definition, whose key flag enables
        /// input support; the subclasses also tell which input dictionary, and which key in it,
        /// receive the value.
        /// </summary>
        private class FieldTag
        {
            public readonly PropertyDefinition PropertyDefinition;

            public FieldTag(PropertyDefinition propertyDefinition)
            {
                PropertyDefinition = propertyDefinition;
            }
        }

        /// <summary>
        /// Base for tags stored under an integer field index; the concrete subclass picks the
        /// dictionary.
        /// </summary>
        private abstract class IndexedFieldTag : FieldTag
        {
            public readonly int FieldIndex;
            protected IndexedFieldTag(PropertyDefinition propertyDefinition, int fieldIndex) : base(propertyDefinition) { FieldIndex = fieldIndex; }
        }

        private sealed class TextFieldInputTag : IndexedFieldTag
        {
            public TextFieldInputTag(PropertyDefinition propertyDefinition, int fieldIndex) : base(propertyDefinition, fieldIndex) { }
        }
        private sealed class DateFieldInputTag : IndexedFieldTag
        {
            public DateFieldInputTag(PropertyDefinition propertyDefinition, int fieldIndex) : base(propertyDefinition, fieldIndex) { }
        }
        private sealed class LongFieldInputTag : IndexedFieldTag
        {
            public LongFieldInputTag(PropertyDefinition propertyDefinition, int fieldIndex) : base(propertyDefinition, fieldIndex) { }
        }
        private sealed class SelectionFieldInputTag : IndexedFieldTag
        {
            public SelectionFieldInputTag(PropertyDefinition propertyDefinition, int fieldIndex) : base(propertyDefinition, fieldIndex) { }
        }

        /// <summary>
        /// Tag for named input, stored under a string key instead of a field index.
        /// </summary>
        private sealed class NamedFieldTag : FieldTag
        {
            public readonly string NamedIndex;
            public NamedFieldTag(PropertyDefinition propertyDefinition, string namedIndex) : base(propertyDefinition) { NamedIndex = namedIndex; }
        }
        #endregion

        #region Drag&Drop-Funktionen
        /// <summary>
        /// eventHandler = ActionPanel.ItemDrag
        /// </summary>
        private void ActionPanelItemDrag(object sender, ItemDragEventArgs e)
        {
            // The mode switches to StampUsed before dragging, and only one selected stamp can be
            // dragged. DoDragDrop returns once the drag ends; if nothing accepted it, the mode
            // goes back to the stamp list.
            SetButtonVisibility(ButtonVisibilityState.Save);
            _buttonType = ButtonType.StampUsed;
            EnableControls();

            if (actionPanel.SelectedItems.GetLength() != 1)
                return;

            var stamp = actionPanel.SelectedItems[0].Tag as TorviviaStamp;
            if (stamp == null)
                return;

            if (DoDragDrop(stamp, DragDropEffects.Link) != DragDropEffects.None) 
                return;
            _buttonType = ButtonType.Stamp;
            EnableControls();
        }

        #endregion

        #region ViewType Menu

        /// <summary>
        /// Unchecks every menu item, then checks the one for the view type; any other value leaves
        /// all of them unchecked.
        /// </summary>
        private void SetCheckViewType(ListViewViewType value)
        {
            foreach (ToolStripMenuItem item in contextMenu.Items.OfType<ToolStripMenuItem>())
                item.Checked = false;

            switch (value)
            {
                case ListViewViewType.Preview:
                    previewMenuItem.Checked = true;
                    break;

                case ListViewViewType.Icons:
                    iconMenuItem.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Execute PreViewMenuItemClick
        /// </summary>
        private void PreviewMenuItemClick(object sender, EventArgs e)
        {
            // The setter stores the choice, then the list is rebuilt from the stored items in the
            // new view.
            ViewType = ListViewViewType.Preview;
            UpdateActionPanel(_items);
        }

        /// <summary>
        /// Execute IconMenuItemClick
        /// </summary>
        private void IconMenuItemClick(object sender, EventArgs e)
        {
            ViewType = ListViewViewType.Icons;
            UpdateActionPanel(_items);
        }

        /// <summary>
        /// Execute StampButtonClick
        /// </summary>
        private void StampButtonClick(object sender, EventArgs e)
        {
            // Clicks while already in a stamp mode are ignored. Otherwise pending changes are
            // handled first, OCR is stopped and the stamp list is shown.
            if ((_buttonType == ButtonType.Stamp) ||
                (_buttonType == ButtonType.StampUsed) ||
                (_buttonType == ButtonType.StampWithFields))
                return;

            SetButtonVisibility();

            CheckForModifications();
            _imageEditor.OcrEnabled = false;

            if (_buttonType != ButtonType.StampUsed)
                _buttonType = ButtonType.Stamp;

            EnableControls();

            var button = (ToolStripButton)sender;
            CheckMenuButton(button);
        }

        /// <summary>
        /// Execute RotateButtonClick
        /// </summary>
        private void RotateButtonClick(object sender, EventArgs e)
        {
            // Pending changes are offered for saving before rotating, and the controls are rebuilt
            // afterwards.
            CheckForModifications();
            Rotate.InvokeEvent(this);
            EnableControls();
        }

        /// <summary>
        /// if a button is checked, all others have to be unchecked
        /// </summary>
        private void CheckMenuButton(ToolStripButton button)
        {
            // Compares exact types, so only plain ToolStripButton items are unchecked before the
            // clicked one is checked.
            foreach (object o in toolBarStrip.Items)
            {
                if (o.GetType() == typeof(ToolStripButton))
                    ((ToolStripButton)o).Checked = false;
            }
            button.Checked = true;
        }

        #endregion

        #region Build annotatons

        /// <summary>
        /// Execute AnnotationsButtonClick
        /// </summary>
        private void AnnotationsButtonClick(object sender, EventArgs e)
        {
            // Clicking again in annotation mode does nothing. The buttons are hidden, pending
            // changes offered, and the stamp cleared before the annotation list is shown.
            if (_buttonType == ButtonType.Annotation)
                return;

            SetButtonVisibility();
                
            CheckForModifications();
            _buttonType = ButtonType.Annotation;

            Stamp = null; // set stamp null to remove stamp
            _imageEditor.OcrEnabled = false;

            annotationsDataView.RefreshDisplay();
            EnableControls();

            var button = (ToolStripButton)sender;
            CheckMenuButton(button);
        }

        /// <summary>
        /// Exactly one selected row is acted on. Notes ask for text first, highlights and lines
        /// start drawing on the editor and show the save buttons.
        /// </summary>
        private void AnnotationsDataViewSelectionChanged(object sender, DataViewSelectionChangedEventArgs e)
        {
            if (_imageEditor != null)
                _imageEditor.OcrEnabled = false;

            _buttonType = ButtonType.Annotation;

            var dataView = (DataView)sender;
            var annotationSelection = dataView.SelectedRows<AnnotationRow>();
            if (annotationSelection.Length != 1) return;
            var annotationRow = annotationSelection[0];

            switch (annotationRow.InsertType)
            {
                case InsertType.Note:
                    _noteUseColorAsForeColor = annotationRow.NoteUseColorAsForeColor;
                    InsertNote(annotationRow.Color.GetColor(), annotationRow.Font.GetFont());
                    // The list is refreshed after a note, clearing its selection.
                    annotationsDataView.RefreshDisplay();
                    break;

                case InsertType.Highlight:
                    InsertHighlight(annotationRow.Color.GetColor());
                    SetButtonVisibility(ButtonVisibilityState.Save);
                    break;

                case InsertType.MarkLine:
                    InsertMarkLine(annotationRow.Color.GetColor(), annotationRow.LineWidth.GetLineWidth());
                    SetButtonVisibility(ButtonVisibilityState.Save);
                    break;

                default:
                    throw new NotSupportedValueException<InsertType>(annotationRow.InsertType);
            }

            EnableControls();
            // Rotation is disabled after EnableControls, overriding the value it just computed,
            // while an annotation is in progress.
            rotateButton.Enabled = false;
        }

        private void AnnotationsDataViewEscapeKeyPressed(object sender, EventArgs e)
        {
            // Lets the host cancel the annotation in progress, then returns to the stamp list
            // mode.
            AnnotationCanceled.InvokeEvent(sender);
            EscapePressed();
            EnableControls();
        }

        #endregion

        private void NextContentButtonClick(object sender, EventArgs e)
        {
            // Leaving for the next content ends any stamp in progress by going back to the list
            // mode before the host is told.
            if ((_buttonType == ButtonType.StampUsed) || (_buttonType == ButtonType.StampWithFields))
                _buttonType = ButtonType.Stamp;

            NextClicked.InvokeEvent(this, e);
        }

        /// <summary>
        /// Each visibility change re-applies the fixed left-to-right order: next step, OK, save,
        /// next content, cancel.
        /// </summary>
        private void ButtonVisibleChanged(object sender, EventArgs e)
        {
            buttonPanel.Controls.SetChildIndex(nextStepButton, 0);
            buttonPanel.Controls.SetChildIndex(okButton, 1);
            buttonPanel.Controls.SetChildIndex(saveButton, 2);
            buttonPanel.Controls.SetChildIndex(nextContentButton, 3);
            buttonPanel.Controls.SetChildIndex(cancelButton, 4);
        }

        /// <summary>
        /// Immutable annotation-list row. Its insert type decides which of color, font, line width
        /// and the color flag matter, and it reports no pages, empty column text and no row events.
        /// </summary>
        private sealed class AnnotationRow : IDataRow
        {
            private readonly string _name;
            private readonly Image _image;
            private readonly InsertType _insertType;
            private readonly ImageAnnotationColor _color;
            private readonly ImageAnnotationFont _font;
            private readonly ImageAnnotationLineWidth _lineWidth;

            private readonly bool _noteUseColorAsForeColor;

            /// <summary>
            /// Each row instance gets a new Guid, so the same entry has a different id after every
            /// GetAnnotations call.
            /// </summary>
            [NotNull]
            private readonly DataViewRowId? _annotationRowId = new DataViewRowId(Guid.NewGuid());

            /// <summary>
            /// Base constructor; the default insert type is Highlight, and font and line width keep
            /// their default values.
            /// </summary>
            public AnnotationRow(string name, Image image, ImageAnnotationColor color, InsertType insertType = InsertType.Highlight)
            {
                _name = name;
                _image = image;
                _insertType = insertType;
                _color = color;
            }

            #region Overrides of IDataRow

            /// <summary>
            /// Note rows also carry a font and whether the color is used as the text color.
            /// </summary>
            public AnnotationRow(string name, Image image, ImageAnnotationColor color, ImageAnnotationFont font, bool noteUseColorAsForeColor)
                :this(name, image, color, InsertType.Note)
            {
                _font = font;
                _noteUseColorAsForeColor = noteUseColorAsForeColor;
            }

            /// <summary>
            /// Line rows also carry a line width.
            /// </summary>
            public AnnotationRow(string name, Image image, ImageAnnotationColor color, ImageAnnotationLineWidth lineWidth)
                : this(name, image, color, InsertType.MarkLine)
            {
                _lineWidth = lineWidth;
            }

            public InsertType InsertType
            {
                get { return _insertType; }
            }

            public ImageAnnotationColor Color
            {
                get { return _color; }
            }

            public ImageAnnotationFont Font
            {
                get { return _font; }
            }

            public ImageAnnotationLineWidth LineWidth
            {
                get { return _lineWidth; }
            }

            public bool NoteUseColorAsForeColor
            {
                get { return _noteUseColorAsForeColor; }
            }

            /// <summary>
            /// Gets the row id.
            /// </summary>
            public IRowId RowId
            {
                get { return _annotationRowId.Value; }
            }

            public int NumberOfPages
            {
                get { return 0; }
            }

            public Image GetImage(DataViewFormatProvider formatProvider, DataViewType viewType = DataViewType.Details, int pageIndex = 0)
            {
                return _image;
            }

            public string RowName
            {
                get { return _name; }
            }

            public string GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
            {
                return string.Empty;
            }

            public RowEventsContainer RowEvents
            {
                get { return null; }
            }

            #endregion
        }

        /// <summary>
        /// Kinds of annotation a row can insert; AnnotationsDataViewSelectionChanged handles each
        /// one.
        /// </summary>
        private enum InsertType
        {
            Note, 
            Highlight, 
            MarkLine
        }
    }
}
