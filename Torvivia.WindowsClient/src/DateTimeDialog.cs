/*
 * A dialog that lets the user define a dynamic date and shows the date it currently resolves to.
 * The base date comes from one of three sources: the current time, a date field of the given
 * content or group, or a fixed calendar value. A day, month or year amount is then added and
 * subtracted, and the result is optionally rounded. The Load handler fills every list and copies
 * the cloned settings into the controls while `_loading` is set. After that, each control change
 * runs `UpdateCurrentDate`, which writes the controls back into `DateSettings` and
 * `CalculatedDate` for the caller to read once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    ///     Dialog für die Auswahl eines dynamischen Datums.
    /// </summary>
    public class DateTimeDialog : TorviviaClientForm
    {
        /// <summary>
        ///     Die aktuell selektierten Inhalte.
        /// </summary>
        private readonly TorviviaContent _content;

        /// <summary>
        ///     Enthält den Ticks des niedrigstmöglichsten Datums / Zeit.
        /// </summary>
        private readonly long _minDate;

        /// <summary>
        ///     Titel des Dialoges.
        /// </summary>
        /// <remarks>
        ///     Kann null sein, dann Default-Titel.
        /// </remarks>
        private readonly string _windowTitle;

        /// <summary>
        ///     Die Datumseinstellungen.
        /// </summary>
        public DynamicDateSettings DateSettings;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private IContainer components;
        private TorviviaButton cancelButton;
        private TorviviaButton okButton;
        private Panel currentSelectionPanel;
        private LabelBase currentSelectionLabel;
        private LabelBase currentValueLabel;
        /// <summary>
        /// Holds `DateSelection` items; which index means which source depends on whether any date
        /// fields were found (see the Load handler).
        /// </summary>
        private ComboBox selectionComboBox;
        private LabelBase selectionLabel;
        /// <summary>
        /// Occupies the same position as `selectionFieldComboBox`, so only one of the two is
        /// visible at a time.
        /// </summary>
        private DateTimePickerEx selectionDate;

        /// <summary>
        /// Enthält das aktuell berechnete Datum.
        /// </summary>
        public DateTime CalculatedDate;

        /// <summary>
        /// Flag, das angibt, ob der Inhalt eine Gruppe ist.
        /// </summary>
        private bool _contentIsGroup;

        /// <summary>
        /// Flag, das bestimmt, ob evtl. geladen wird.
        /// </summary>
        private bool _loading = false;
        /// <summary>
        /// Holds `FieldComboBoxItem`s: for a group they carry no date, for a single content they
        /// carry the property's actual value.
        /// </summary>
        private ComboBox selectionFieldComboBox;
        private LabelBase additionalLabel;
        private ComboBox additionalComboBox;
        /// <summary>
        /// Parsed as an int in `CalculateDate`; a value that doesn't parse, or is 5000 or more, is
        /// stored as 0.
        /// </summary>
        private TextBox additionalTextBox;
        private ComboBox deductingComboBox;
        private TextBox deductingTextBox;
        private LabelBase deductingLabel;
        private LabelBase roundingLabel;
        private ComboBox roundingComboBox;


        /// <summary>
        ///     Initialisiert eine neue Instanz des <see cref="DateTimeDialog" /> Dialoges.
        /// </summary>
        /// <param name="content">Die aktuell ausgewählte Datei.</param>
        /// <param name="settings">Die Datumseinstellungen.</param>
        /// <param name="minDate">Enthält den Ticks des niedrigstmöglichsten Datums / Zeit.</param>
        /// <param name="windowTitle">Titel des Dialoges. Kann null sein, dann Default-Titel.</param>
        public DateTimeDialog(
            TorviviaContent content,
            [NotNull] DynamicDateSettings settings,
            long minDate = 0,
            string windowTitle = null
        )
        {
            // Only stored here; the controls are filled in the Load handler, because it needs the
            // designer-created controls and a service call.
            _content = content;
            _minDate = minDate;
            _windowTitle = windowTitle;

            // klonen (evtl. benötigen wir noch den Originalen unten!)
            DateSettings = settings.Clone();

            // Creates the controls and wires every input's change event to `Changed` and the
            // selection list to `SelectionComboBoxSelectedIndexChanged`.
            InitializeComponent();
        }

        /// <summary>
        ///     Handler, welcher ausgeführt wird, wenn das Dialog geladen wurde.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events.</param>
        /// <param name="e">Die evtl. zusätzlich übergebenen Daten.</param>
        private void DateTimeDialogLoad(object sender, EventArgs e)
        {
            // Buttons images:
            okButton.Image = Images16.Ok.Image;
            // These images replace the designer defaults set in InitializeComponent.
            cancelButton.Image = Images16.Cancel.Image;

            // With no content, no field list is built, so only current time and calendar are
            // offered.
            if (_content != null)
            {
                if (_content is TorviviaGroup)
                {
                    // Makes `CalculateDate` enable OK regardless of `_minDate`, and switches the
                    // settings restore below to the group path.
                    _contentIsGroup = true;

                    // Felder abrufen

                    GetPropertyDefinitionsResponse response = ServiceClient.TorviviaServiceClient
                        .GetPropertyDefinitions(
                            new GetPropertyDefinitionsArg
                            {
                                Filter = new GetPropertyDefinitionsFilter
                                {
                                    GroupIds = _content.Id.WrapInArray(),
                                    ContentTypeFilter = ContentType.Content,
                                    TypeFilter = PropDefType.DateTime,
                                    SourceFilter = PropDefSourceType.All
                                }
                            });

                    // The field list is only filled when the call succeeds and returns
                    // definitions; on failure the group simply gets no field option.
                    if (response.Result == GetPropertyDefinitionsResult.Successfully && response.Definitions.HasValues())
                    {
                        // Archivierungsende ausschließen.
                        foreach (PropertyDefinition propertyDefinition in
                                    response.Definitions
                                    .Where(def => def.Id != PropertyDefinitionInfo.ArchiveEndDate.Id)
                                    .OrderBy(d => d.Name))
                        {
                            // Group field items carry no value (Ticks 0), which `CalculateDate`
                            // replaces with the current time for the preview.
                            this.selectionFieldComboBox.Items.Add(
                                new FieldComboBoxItem(propertyDefinition.Id, propertyDefinition.Name));
                        }
                    }

                    // The group may have had no date fields, so the first item is only selected
                    // when one exists.
                    if (this.selectionFieldComboBox.Items.Count > 0)
                    {
                        this.selectionFieldComboBox.SelectedIndex = 0;
                    }
                }
                else if (_content.IsContent)
                {
                    // The preview panel is shown only for single content; for groups it stays
                    // hidden as set in the designer.
                    this.currentSelectionPanel.Visible = true;

                    var selectionFieldItems = new List<FieldComboBoxItem>();

                    // Takes every cached date-time property of the content that has a definition,
                    // keeping its actual value for the preview.
                    selectionFieldItems.AddRange(
                        PropertiesCache.GetProperties(_content, p => p.PropertyDefinition != null)
                            .OfType<DateTimeProperty>()
                            .Select(prop => new FieldComboBoxItem(prop.PropertyDefId, prop.PropDefCaption, prop.Value)));

                    // The built-in create and change dates are always offered, so the list below
                    // is never empty.
                    selectionFieldItems.Add(new FieldComboBoxItem(
                        PropertyDefinitionInfo.CreateDate.Id, ResourceStrings.Get("Magnet.Rules.Field.CreateDate"), _content.CreateDate));
                    selectionFieldItems.Add(new FieldComboBoxItem(
                        PropertyDefinitionInfo.ChangeDate.Id, ResourceStrings.Get("Magnet.Rules.Field.ChangeDate"), _content.ChangeDate));

                    // The archive end date is held as ticks and only offered when the content has
                    // one.
                    if (_content.ArchiveEndDate != null)
                    {
                        selectionFieldItems.Add(
                            new FieldComboBoxItem(PropertyDefinitionInfo.ArchiveEndDate.Id, ResourceStrings.Get("Magnet.Rules.Field.ArchiveEndDate"),
                                new DateTime((long)_content.ArchiveEndDate)));
                    }

                    // Sorted by caption, ignoring case, in the current culture, so built-in and
                    // custom fields are interleaved alphabetically.
                    foreach (FieldComboBoxItem item in selectionFieldItems
                        .OrderBy(i => i.Caption, StringComparer.CurrentCultureIgnoreCase))
                    {
                        this.selectionFieldComboBox.Items.Add(item);
                    }

                    // Index 0 is always valid because at least the create and change date items
                    // were added.
                    this.selectionFieldComboBox.SelectedIndex = 0;
                }
            }

            // combobox
            object[] selectionItems = selectionFieldComboBox.Items.HasValues() ? new object[]
                {
                    new DateSelection(DateSelection.SelectionType.CurrentTimeStamp),
                    new DateSelection(DateSelection.SelectionType.Field),
                    new DateSelection(DateSelection.SelectionType.Calendar)
                } :
                new object[]
                {
                    new DateSelection(DateSelection.SelectionType.CurrentTimeStamp),
                    new DateSelection(DateSelection.SelectionType.Calendar)
                };

            // Calendar is always the last entry; index 1 is the field option only when fields
            // exist, otherwise it is the calendar.
            selectionComboBox.Items.AddRange(selectionItems);
            
            // Aktualisieren:
            additionalLabel.Text = ResourceStrings.Get("DateTimeDialog.AdditionalLabel.Text");
            // The add and subtract lists hold the same three units in the same order, which the
            // index-0 default and the restore code rely on.
            additionalComboBox.Items.AddRange(new object[]
                {
                    new DateTimeUnit(DateType.Day),
                    new DateTimeUnit(DateType.Month),
                    new DateTimeUnit(DateType.Year)
                });

            // Aktualisieren:
            deductingLabel.Text = ResourceStrings.Get("DateTimeDialog.DeductingLabel.Text");
            deductingComboBox.Items.AddRange(new object[]
                {
                    new DateTimeUnit(DateType.Day),
                    new DateTimeUnit(DateType.Month),
                    new DateTimeUnit(DateType.Year)
                });

            // Aktualisieren:
            roundingLabel.Text = ResourceStrings.Get("DateTimeDialog.RoundingLabel.Text");
            // The restore code below looks up the stored rounding type among these four; a stored
            // type not in this list makes `First` throw.
            roundingComboBox.Items.AddRange(new object[]
                {
                    new RoundSelection(DateTimeRoundType.None),
                    new RoundSelection(DateTimeRoundType.BeginOfDay),
                    new RoundSelection(DateTimeRoundType.EndOfDay),
                    new RoundSelection(DateTimeRoundType.EndOfMonth),
                });

            // From here on, selection changes fire `Changed`, and `UpdateCurrentDate` ignores them
            // until all controls are set consistently.
            _loading = true;

            // Danach werden die übergebenen Einstellungen übernommen
            if (DateSettings == null)
            {
                // Without settings, defaults are created and the controls below start on the
                // second source, the dates and the first unit and rounding entries.
                DateSettings = new DynamicDateSettings();

                // With date fields this selects the field option; without them, only two entries
                // exist and index 1 is the calendar.
                selectionComboBox.SelectedIndex = 1;
                // A `_minDate` of 0 means no lower bound, so the picker starts at now; otherwise
                // it starts at the minimum date itself.
                selectionDate.Value = (this._minDate == 0) ? DateTime.Now : new DateTime(this._minDate);
                additionalComboBox.SelectedIndex = deductingComboBox.SelectedIndex = roundingComboBox.SelectedIndex = 0;
            }
            else
            {
                // A group keeps the source type that was stored; single content always opens on
                // the calendar and gets the stored field's date copied into the picker.
                if (this._contentIsGroup)
                {
                    // The calendar is always the last choice, 1 is the field when date fields
                    // exist and 0 is the current time.
                    selectionComboBox.SelectedIndex = DateSettings.DateTimeValue != null
                        ? selectionComboBox.Items.Count - 1
                        : DateSettings.FieldRefId != null
                            ? 1
                            : 0;

                    // Only a calendar setting stores a fixed date, so the picker is left untouched
                    // for the other sources.
                    if (DateSettings.DateTimeValue != null)
                    {
                        selectionDate.Value = (DateTime)DateSettings.DateTimeValue;
                    }

                    if (DateSettings.FieldRefId != null)
                    {
                        // If the stored field id is missing from the group's fields, the first
                        // field stays selected.
                        FieldComboBoxItem storedField = selectionFieldComboBox.Items.Cast<FieldComboBoxItem>()
                            .FirstOrDefault(item => item.Id == DateSettings.FieldRefId);
                        if (storedField != null)
                        {
                            selectionFieldComboBox.SelectedIndex = selectionFieldComboBox.Items.IndexOf(storedField);
                        }
                    }
                }
                else
                {
                    var relationNotFound = false;
                    // For single content the calendar is always selected first; a stored field
                    // only decides the date shown in the picker.
                    this.selectionComboBox.SelectedIndex = (this.selectionComboBox.Items.Count - 1);
                    if (DateSettings.FieldRefId != null)
                    {
                        try
                        {
                            // `First` throws when the stored id is not among the fields, e.g. when
                            // the content has no such property; the catch turns that into
                            // `relationNotFound`.
                            this.selectionFieldComboBox.SelectedIndex = selectionFieldComboBox.Items.IndexOf(
                                selectionFieldComboBox.Items.Cast<FieldComboBoxItem>()
                                    .First(item => item.Id == DateSettings.FieldRefId));
                        }
                        catch
                        {
                            relationNotFound = true;
                        }
                    }

                    // Falls back to now when there is no field reference or it could not be
                    // resolved; otherwise it uses the matched field's value.
                    DateTime relationTime = DateSettings.FieldRefId == null || relationNotFound
                        ? DateTime.Now
                        : ((FieldComboBoxItem)(this.selectionFieldComboBox.SelectedItem)).Value;

                    // A field value of `DateTime.MaxValue` is replaced by now before it reaches
                    // the picker.
                    if (relationTime == DateTime.MaxValue)
                    {
                        relationTime = DateTime.Now;
                    }

                    // A stored fixed date wins over the field's date.
                    selectionDate.Value = DateSettings.DateTimeValue ?? relationTime;

                    if (relationNotFound)
                    {
                        // Tells the user the stored field no longer exists; the calendar then
                        // shows now or the stored fixed date.
                        TorviviaMessageBox.ShowInfo("DateTimeDialog.FieldNotExists", MessageBoxIcon.Information);
                    }
                }

                // Zusätlicheinstellungen abrufen
                additionalComboBox.SelectedIndex = additionalComboBox.Items.IndexOf(
                    additionalComboBox.Items.Cast<DateTimeUnit>().First(
                        item =>
                            (byte)(item.Type) == (DateSettings.AddToDateTimeValueType == 0 ? 0 :
                            (DateSettings.AddToDateTimeValue % 12) == 0 ? 2 : 1)));

                // Converts the stored amount back to the unit shown. Ticks are divided by
                // 864000000000 (ticks per day), so 2,592,000,000,000 gives "3". A month count goes
                // to the unit picked above: 24 months picks type value 2, shown as 24 / 12 = "2"
                // if that is the year unit; 18 months picks type value 1 and shows "18".
                additionalTextBox.Text =
                    ((byte)((DateTimeUnit)additionalComboBox.SelectedItem).Type) == 0
                    ? (DateSettings.AddToDateTimeValue / 864000000000).ToString(CultureInfo.InvariantCulture)
                    : ((DateTimeUnit)additionalComboBox.SelectedItem).Type == DateType.Year
                    ? (DateSettings.AddToDateTimeValue / 12).ToString(CultureInfo.InvariantCulture)
                    : DateSettings.AddToDateTimeValue.ToString(CultureInfo.InvariantCulture);

                // Zusätzlicheinstellungen abrufen
                deductingComboBox.SelectedIndex = deductingComboBox.Items.IndexOf(
                    deductingComboBox.Items.Cast<DateTimeUnit>().First(
                        item =>
                            (byte)(item.Type) == (DateSettings.SubtractFromDateTimeValueType == 0 ? 0 :
                            (DateSettings.SubtractFromDateTimeValue % 12) == 0 ? 2 : 1)));

                // Same conversion as for the added amount, applied to the subtracted amount.
                deductingTextBox.Text =
                    ((byte)((DateTimeUnit)deductingComboBox.SelectedItem).Type) == 0
                    ? (DateSettings.SubtractFromDateTimeValue / 864000000000).ToString(CultureInfo.InvariantCulture)
                    : ((DateTimeUnit)deductingComboBox.SelectedItem).Type == DateType.Year
                    ? (DateSettings.SubtractFromDateTimeValue / 12).ToString(CultureInfo.InvariantCulture)
                    : DateSettings.SubtractFromDateTimeValue.ToString(CultureInfo.InvariantCulture);


                // Runden einstellungen abrufen
                roundingComboBox.SelectedIndex = roundingComboBox.Items.IndexOf(
                    roundingComboBox.Items.Cast<RoundSelection>().First(
                        item => item.Type == DateSettings.RoundDateTime));
            }

            // Cleared only after every control holds its restored value, so the single calculation
            // below sees a consistent state.
            this._loading = false;

            // Runs once to write the restored state back into `DateSettings` and to set the OK
            // button and the preview.
            UpdateCurrentDate();
        }

        /// <summary>
        /// Aktualisiert das anzuzeigende Datum.
        /// </summary>
        private void UpdateCurrentDate()
        {
            // Skipped while the Load handler is filling controls, because each selection change it
            // makes raises `Changed`.
            if (this._loading)
            {
                return;
            }

            // `CalculateDate` also rewrites `DateSettings` and the OK button state, so each
            // control change updates all three.
            this.CalculatedDate = this.CalculateDate();
            // "G" prints the general date and long time in the current culture.
            this.currentValueLabel.Text = this.CalculatedDate.ToString("G");
        }

        /// <summary>
        /// Berechnet das Datum mit den aktuell gewählten Einstellungen.
        /// </summary>
        [SuppressMessage("ReSharper", "LocalizableElement")]
        private DateTime CalculateDate()
        {
            var selectedOption = (DateSelection)this.selectionComboBox.SelectedItem;

            // No item is selected yet when field selections fire `Changed` before the source list
            // is filled, so the default date is returned then.
            if (selectedOption == null)
            {
                return default(DateTime);
            }

            // Field uses the selected field's value, the source type with value 0 uses now, and
            // any other uses the picker's date.
            DateTime currentDate = selectedOption.Type == DateSelection.SelectionType.Field
                ? ((FieldComboBoxItem)(this.selectionFieldComboBox.SelectedItem)).Value
                : (byte)(selectedOption.Type) == 0
                ? DateTime.Now
                : this.selectionDate.Value;

            // A field with no date (Ticks 0), such as every group field or a missing archive end
            // date, is previewed as now.
            if (currentDate.Ticks == 0)
            {
                // bsp.: archivedatum, falls niocht vorhanden.
                currentDate = DateTime.Now;
            }

            // Einstellungen für den Datumswert:
            DateSettings.DateTimeValue = selectedOption.Type == DateSelection.SelectionType.Calendar
                ? currentDate.ToNullable()
                : null;

            // A field id is stored only when index 1 is selected and a field is chosen; without
            // fields index 1 is the calendar, and the field list has no selection.
            DateSettings.FieldRefId = this.selectionComboBox.SelectedIndex != 1 || this.selectionFieldComboBox.SelectedIndex < 0
                ? null
                : ((FieldComboBoxItem)(this.selectionFieldComboBox.SelectedItem)).Id.ToNullable();

            #region Zusätliche Datumsanpassung

            // Einstellungen für das addierte Datum
            int number;
            // Any parsable int below 5000 is accepted, including negatives, which move the date
            // backwards.
            if (int.TryParse(this.additionalTextBox.Text, out number) && number < 5000)
            {
                var addType = ((DateTimeUnit)(this.additionalComboBox.SelectedItem)).Type;
                try
                {
                    // A day amount is applied as ticks: 3 days adds 3 × 864000000000 =
                    // 2,592,000,000,000 ticks.
                    currentDate =
                        addType == DateType.Month
                            ? currentDate.AddMonths(number)
                            : addType == DateType.Day
                                ? currentDate.AddTicks(number * 864000000000)
                                : currentDate.AddYears(number);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // If the shift leaves the `DateTime` range, `currentDate` keeps its previous
                    // value and the stored amount becomes 0.
                    number = 0;
                }
                // The unit with type value 0 is stored as ticks; months and years are both stored
                // as months.
                this.DateSettings.AddToDateTimeValueType = (byte)(addType) == 0 ? DateUnit.Ticks : DateUnit.Month;
                // Stored amount per unit: 3 days gives 2,592,000,000,000 ticks, 2 years gives 24
                // months, and 5 months stays 5.
                this.DateSettings.AddToDateTimeValue =
                      addType == DateType.Day
                      ? number * 864000000000
                      : addType == DateType.Year
                      ? number * 12
                      : number;
            }
            else
            {
                // Invalid input stores 0 but leaves the previously stored unit type as it was.
                this.DateSettings.AddToDateTimeValue = 0;
            }

            // Same rules as the added amount, with the sign reversed when the date is shifted.
            if (int.TryParse(this.deductingTextBox.Text, out number) && number < 5000)
            {
                var deductType = ((DateTimeUnit)(this.deductingComboBox.SelectedItem)).Type;
                try
                {
                    currentDate =
                        deductType == DateType.Month
                            ? currentDate.AddMonths(number * -1)
                            : deductType == DateType.Day
                                ? currentDate.AddTicks(number * 864000000000 * -1)
                                : currentDate.AddYears(number * -1);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // As with addition, an out-of-range shift leaves the date unchanged and stores
                    // 0.
                    number = 0;
                }
                this.DateSettings.SubtractFromDateTimeValueType = (byte)(deductType) == 0 ? DateUnit.Ticks : DateUnit.Month;
                this.DateSettings.SubtractFromDateTimeValue =
                      deductType == DateType.Day
                      ? number * 864000000000
                      : deductType == DateType.Year
                      ? number * 12
                      : number;
            }
            else
            {
                // Invalid input stores 0 and keeps the previously stored unit type.
                this.DateSettings.SubtractFromDateTimeValue = 0;
            }


            // Einstellungen für die Berechnung vom Datum
            this.DateSettings.RoundDateTime = this.roundingComboBox.SelectedIndex < 0
                ? DateTimeRoundType.None
                : ((RoundSelection)(this.roundingComboBox.SelectedItem)).Type;

            // Rounding is applied last, after both adjustments; with no rounding entry selected
            // the date passes through unchanged.
            DateTime result = (this.roundingComboBox.SelectedIndex < 0)
                ? currentDate
                : currentDate.Round(DateSettings.RoundDateTime);

            #endregion

            // For single content the result must lie strictly after `_minDate`; with `_minDate` 0,
            // any result past tick 0 enables OK. Groups are never restricted.
            okButton.Enabled = this._contentIsGroup || this._minDate < result.Ticks;

            return result;
        }

        private void SelectionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Field and calendar share one screen position, so exactly one of them, or neither for
            // the current-time source, is shown.
            DateSelection selectedSelectionType = ((DateSelection)(this.selectionComboBox.SelectedItem));

            this.selectionFieldComboBox.Visible = selectedSelectionType.Type == DateSelection.SelectionType.Field;
            this.selectionDate.Visible = selectedSelectionType.Type == DateSelection.SelectionType.Calendar;

            if (this.selectionDate.Visible)
            {
                // Opens the picker's calendar as soon as the calendar source is chosen, including
                // when the Load handler selects it.
                this.selectionDate.ShowCalendar();
            }

            // Runs through the `_loading` guard, so selections made by the Load handler don't
            // recalculate.
            this.UpdateCurrentDate();
        }

        /// <summary>
        /// Shared handler for every field, date, amount, unit and rounding control; each change
        /// recalculates the date.
        /// </summary>
        private void Changed(object sender, EventArgs e)
        {
            UpdateCurrentDate();
        }

        #region Control Events

        /// <summary>
        ///     Handler, welcher ausgeführt wird, wenn der Cancel-Button gedrückt wird.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events.</param>
        /// <param name="e">Die evtl. zusätzlich übergebenen Daten.</param>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            // The caller reads `DateSettings` and `CalculatedDate` only after an OK result; on
            // cancel the caller's original settings remain untouched because the dialog works on a
            // clone.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        ///     Handler, welcher ausgeführt wird, wenn der Ok-Button gedrückt wird.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events.</param>
        /// <param name="e">Die evtl. zusätzlich übergebenen Daten.</param>
        private void OkButtonClick(object sender, EventArgs e)
        {
            // `DateSettings` and `CalculatedDate` already hold the values from the last
            // recalculation, so nothing is computed here.
            DialogResult = DialogResult.OK;
        }
        #endregion

        protected override void SetResources()
        {
            // A null `_windowTitle` falls back to the localized default title.
            Text = _windowTitle ?? ResourceStrings.Get("DateTimeDialog.Title");

            // Buttons Text
            okButton.Text = ResourceStrings.Get("ButtonText.Ok");
            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");

            // Label Text
            this.selectionLabel.Text = ResourceStrings.Get("DateTimeDialog.SelectionLabel.Text");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // `components` is only non-null when the designer created a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new LanbeVo.TorviviaButton();
            this.okButton = new LanbeVo.TorviviaButton();
            this.currentSelectionPanel = new System.Windows.Forms.Panel();
            this.currentValueLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            this.currentSelectionLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            this.roundingComboBox = new System.Windows.Forms.ComboBox();
            this.roundingLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            this.deductingComboBox = new System.Windows.Forms.ComboBox();
            this.deductingTextBox = new System.Windows.Forms.TextBox();
            this.deductingLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            this.additionalComboBox = new System.Windows.Forms.ComboBox();
            this.additionalTextBox = new System.Windows.Forms.TextBox();
            this.additionalLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            this.selectionFieldComboBox = new System.Windows.Forms.ComboBox();
            this.selectionDate = new LanbeVo.DateTimePickerEx();
            this.selectionComboBox = new System.Windows.Forms.ComboBox();
            this.selectionLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            System.Windows.Forms.TableLayoutPanel buttonPanel = new System.Windows.Forms.TableLayoutPanel();
            this.controlsPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            this.currentSelectionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.selectionLabel);
            this.controlsPanel.Controls.Add(this.selectionFieldComboBox);
            this.controlsPanel.Controls.Add(this.additionalLabel);
            this.controlsPanel.Controls.Add(this.additionalTextBox);
            this.controlsPanel.Controls.Add(this.additionalComboBox);
            this.controlsPanel.Controls.Add(this.deductingLabel);
            this.controlsPanel.Controls.Add(this.deductingTextBox);
            this.controlsPanel.Controls.Add(this.deductingComboBox);
            this.controlsPanel.Controls.Add(this.roundingLabel);
            this.controlsPanel.Controls.Add(this.roundingComboBox);
            this.controlsPanel.Controls.Add(this.selectionComboBox);
            this.controlsPanel.Controls.Add(this.selectionDate);
            this.controlsPanel.Controls.Add(this.currentSelectionPanel);
            this.controlsPanel.Controls.Add(buttonPanel);
            this.controlsPanel.Size = new System.Drawing.Size(440, 285);
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            buttonPanel.ColumnCount = 3;
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            buttonPanel.Controls.Add(this.cancelButton, 2, 0);
            buttonPanel.Controls.Add(this.okButton, 1, 0);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 225);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.RowCount = 1;
            buttonPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonPanel.Size = new System.Drawing.Size(440, 60);
            buttonPanel.TabIndex = 6;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = DefaultImage16.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(307, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "  Abbrechen";
            this.cancelButton.Width = 113;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.okButton.Image = DefaultImage16.Ok;
            this.okButton.Location = new System.Drawing.Point(208, 5);
            this.okButton.Margin = new System.Windows.Forms.Padding(20, 5, 20, 20);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 5;
            this.okButton.Text = "  Ok";
            this.okButton.Width = 74;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // currentSelectionPanel
            // 
            this.currentSelectionPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.currentSelectionPanel.Controls.Add(this.currentValueLabel);
            this.currentSelectionPanel.Controls.Add(this.currentSelectionLabel);
            this.currentSelectionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.currentSelectionPanel.Location = new System.Drawing.Point(0, 0);
            this.currentSelectionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.currentSelectionPanel.Name = "currentSelectionPanel";
            this.currentSelectionPanel.Size = new System.Drawing.Size(440, 29);
            this.currentSelectionPanel.TabIndex = 0;
            this.currentSelectionPanel.Visible = false;
            // 
            // currentValueLabel
            // 
            this.currentValueLabel.AutoSize = true;
            this.currentValueLabel.Location = new System.Drawing.Point(104, 7);
            this.currentValueLabel.Name = "currentValueLabel";
            this.currentValueLabel.Size = new System.Drawing.Size(63, 13);
            this.currentValueLabel.TabIndex = 1;
            this.currentValueLabel.Text = "04.08.1986";
            // 
            // currentSelectionLabel
            // 
            this.currentSelectionLabel.AutoSize = true;
            this.currentSelectionLabel.Location = new System.Drawing.Point(5, 7);
            this.currentSelectionLabel.Name = "currentSelectionLabel";
            this.currentSelectionLabel.Size = new System.Drawing.Size(92, 13);
            this.currentSelectionLabel.TabIndex = 0;
            this.currentSelectionLabel.Text = "Aktuelle Auswahl:";
            // 
            // roundingComboBox
            // 
            this.roundingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.roundingComboBox.FormattingEnabled = true;
            this.roundingComboBox.Location = new System.Drawing.Point(84, 130);
            this.roundingComboBox.Name = "roundingComboBox";
            this.roundingComboBox.Size = new System.Drawing.Size(128, 21);
            this.roundingComboBox.TabIndex = 12;
            this.roundingComboBox.SelectedIndexChanged += new System.EventHandler(this.Changed);
            // 
            // roundingLabel
            // 
            this.roundingLabel.AutoSize = true;
            this.roundingLabel.Location = new System.Drawing.Point(13, 133);
            this.roundingLabel.Name = "roundingLabel";
            this.roundingLabel.Size = new System.Drawing.Size(44, 13);
            this.roundingLabel.TabIndex = 11;
            this.roundingLabel.Text = "Runden";
            // 
            // deductingComboBox
            // 
            this.deductingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deductingComboBox.FormattingEnabled = true;
            this.deductingComboBox.Location = new System.Drawing.Point(348, 87);
            this.deductingComboBox.Name = "deductingComboBox";
            this.deductingComboBox.Size = new System.Drawing.Size(72, 21);
            this.deductingComboBox.TabIndex = 10;
            this.deductingComboBox.SelectedIndexChanged += new System.EventHandler(this.Changed);
            // 
            // deductingTextBox
            // 
            this.deductingTextBox.Location = new System.Drawing.Point(292, 87);
            this.deductingTextBox.Name = "deductingTextBox";
            this.deductingTextBox.Size = new System.Drawing.Size(50, 21);
            this.deductingTextBox.TabIndex = 9;
            this.deductingTextBox.Text = "0";
            this.deductingTextBox.TextChanged += new System.EventHandler(this.Changed);
            // 
            // deductingLabel
            // 
            this.deductingLabel.AutoSize = true;
            this.deductingLabel.Location = new System.Drawing.Point(234, 90);
            this.deductingLabel.Name = "deductingLabel";
            this.deductingLabel.Size = new System.Drawing.Size(52, 13);
            this.deductingLabel.TabIndex = 8;
            this.deductingLabel.Text = "Abzüglich";
            // 
            // additionalComboBox
            // 
            this.additionalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.additionalComboBox.FormattingEnabled = true;
            this.additionalComboBox.Location = new System.Drawing.Point(140, 87);
            this.additionalComboBox.Name = "additionalComboBox";
            this.additionalComboBox.Size = new System.Drawing.Size(72, 21);
            this.additionalComboBox.TabIndex = 7;
            this.additionalComboBox.SelectedIndexChanged += new System.EventHandler(this.Changed);
            // 
            // additionalTextBox
            // 
            this.additionalTextBox.Location = new System.Drawing.Point(84, 87);
            this.additionalTextBox.Name = "additionalTextBox";
            this.additionalTextBox.Size = new System.Drawing.Size(50, 21);
            this.additionalTextBox.TabIndex = 6;
            this.additionalTextBox.Text = "0";
            this.additionalTextBox.TextChanged += new System.EventHandler(this.Changed);
            // 
            // additionalLabel
            // 
            this.additionalLabel.AutoSize = true;
            this.additionalLabel.Location = new System.Drawing.Point(13, 90);
            this.additionalLabel.Name = "additionalLabel";
            this.additionalLabel.Size = new System.Drawing.Size(51, 13);
            this.additionalLabel.TabIndex = 5;
            this.additionalLabel.Text = "Zuzüglich";
            // 
            // selectionFieldComboBox
            // 
            this.selectionFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectionFieldComboBox.FormattingEnabled = true;
            this.selectionFieldComboBox.Location = new System.Drawing.Point(237, 44);
            this.selectionFieldComboBox.Name = "selectionFieldComboBox";
            this.selectionFieldComboBox.Size = new System.Drawing.Size(128, 21);
            this.selectionFieldComboBox.TabIndex = 4;
            this.selectionFieldComboBox.Visible = false;
            this.selectionFieldComboBox.SelectedIndexChanged += new System.EventHandler(this.Changed);
            // 
            // selectionDate
            // 
            this.selectionDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.selectionDate.Location = new System.Drawing.Point(237, 44);
            this.selectionDate.Name = "selectionDate";
            this.selectionDate.Size = new System.Drawing.Size(94, 21);
            this.selectionDate.TabIndex = 2;
            this.selectionDate.ValueChanged += new System.EventHandler(this.Changed);
            this.selectionDate.Visible = false;
            // 
            // selectionComboBox
            // 
            this.selectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectionComboBox.FormattingEnabled = true;
            this.selectionComboBox.Location = new System.Drawing.Point(84, 44);
            this.selectionComboBox.Name = "selectionComboBox";
            this.selectionComboBox.Size = new System.Drawing.Size(128, 21);
            this.selectionComboBox.TabIndex = 1;
            this.selectionComboBox.SelectedIndexChanged += new System.EventHandler(this.SelectionComboBoxSelectedIndexChanged);
            // 
            // selectionLabel
            // 
            this.selectionLabel.AutoSize = true;
            this.selectionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectionLabel.Location = new System.Drawing.Point(13, 47);
            this.selectionLabel.Name = "selectionLabel";
            this.selectionLabel.Size = new System.Drawing.Size(54, 13);
            this.selectionLabel.TabIndex = 0;
            this.selectionLabel.Text = "Auswahl";
            // 
            // DateTimeDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(450, 320);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(700, 320);
            this.MinimumSize = new System.Drawing.Size(450, 320);
            this.Name = "DateTimeDialog";
            this.Text = "DateTimeDialog";
            this.Load += new System.EventHandler(this.DateTimeDialogLoad);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            this.currentSelectionPanel.ResumeLayout(false);
            this.currentSelectionPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Combo box entry for a date field, pairing its property definition id with a caption and,
        /// for single content, the field's current date; `ToString` returns the caption, which is
        /// what the combo box shows.
        /// </summary>
        private sealed class FieldComboBoxItem
        {
            #region Public Fields

            /// <summary>
            /// Eindeutige Id des Feldes.
            /// </summary>
            public readonly Guid Id;

            /// <summary>
            /// Enthält ggf. das eigentliche Datum.
            /// Ansonsten wird der Standardwert verwendet.
            /// </summary>
            public readonly DateTime Value;

            /// <summary>
            /// Aktueller Anzeigename.
            /// </summary>
            public readonly string Caption;

            #endregion

            #region Constructors

            /// <summary>
            /// The default value has Ticks 0, which `CalculateDate` treats as "no date" and
            /// replaces with now.
            /// </summary>
            public FieldComboBoxItem(Guid id, string caption, DateTime value = new DateTime())
            {
                this.Id = id;
                this.Caption = caption;
                this.Value = value;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Delegates call to inner caption value.
            /// </summary>
            /// <returns>Returns the caption value</returns>
            public override string ToString()
            {
                // Returning the caption makes the combo box show the field name without a display
                // member.
                return this.Caption;
            }
            #endregion
        }
    }
}
