/*
 * Shows a modal progress window on a thread of its own while the caller's thread does the work and
 * reports progress through the manager. Settings gathers the look and the step layout. The
 * manager's constructor builds a private ProgressDialog from it, either on the calling thread or,
 * through SynchronizingObject, on the UI thread, then starts a thread that waits out
 * ShowDialogDelay and shows the form. Every public update takes the manager's _sync lock and
 * forwards to the dialog, which marshals the change onto the form's thread. Once Cancel runs or
 * the form closes, _dialog is null and updates do nothing; _created and Canceled, guarded by
 * _sync, tell the waiting, showing and cancelling paths apart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
  /// <summary>
  /// Generic over the form and button types, so a caller can supply its own subclasses; each needs
  /// a public parameterless constructor because the dialog creates them directly. Disposing the
  /// manager cancels it.
  /// </summary>
  [PublicAPI]
  public class ProgressDialogManager<TForm, TButton> : IDisposable
      where TForm : Form, new()
      where TButton : Button, new()
  {
    /// <summary>
    /// Options are read once by the manager's constructor, so later changes do not reach a dialog
    /// already built. Each setter writes under Sync, and the constructor holds Sync while it
    /// builds, so a setter on another thread waits until the build is done.
    /// </summary>
    [PublicAPI]
    public class Settings
    {
      /// <summary>
      /// The factory, not the icon, is stored: Icon calls it each time it is read, which happens in
      /// SetImages on the thread that creates the form's handle.
      /// </summary>
      private Func<Icon> _getIcon;
      [PublicAPI]
      public Func<Icon> GetIcon { set { lock (Sync) _getIcon = value; } }
      /// <summary>
      /// Null when no factory is set; SetImages then keeps the form's own icon.
      /// </summary>
      internal Icon Icon { get { return _getIcon != null ? _getIcon() : null; } }

      private string _dialogTitle = string.Empty;

      [PublicAPI]
      public string DialogTitle
      {
        get { return _dialogTitle; }
        set { lock (Sync) _dialogTitle = value.NullToEmpty(); }
      }

      /// <summary>
      /// Null means no main-message label is built at all, and the manager's MainMessage setter
      /// then has no effect; an empty string still builds the label.
      /// </summary>
      private string _mainMessage;

      [PublicAPI]
      public string MainMessage
      {
        get { return _mainMessage; }
        set { lock (Sync) _mainMessage = value; }
      }

      /// <summary>
      /// Paddings and margins are passed through NegativeToZero on every set; the same holds for
      /// each Padding setting below.
      /// </summary>
      private Padding _mainMessagePadding = new Padding(10, 5, 10, 5);

      [PublicAPI, DefaultValue(typeof(Padding), "10, 5, 10, 5")]
      public Padding MainMessagePadding
      {
        get { return _mainMessagePadding; }
        set { lock (Sync) _mainMessagePadding = value.NegativeToZero(); }
      }

      private Func<Image> _getImage;
      [PublicAPI]
      public Func<Image> GetImage { set { lock (Sync) _getImage = value; } }
      internal Image Image { get { return _getImage != null ? _getImage() : null; } }

      /// <summary>
      /// The default Size.Empty builds no image box, so GetImage, ImageMargin and
      /// ImageAboveMainMessage then have no effect.
      /// </summary>
      private Size _imageSize;

      [PublicAPI]
      public Size ImageSize
      {
        get { return _imageSize; }
        set { lock (Sync) _imageSize = value; }
      }

      private Padding _imageMargin = new Padding(10, 15, 10, 10);

      [PublicAPI, DefaultValue(typeof(Padding), "10, 15, 10, 10")]
      public Padding ImageMargin
      {
        get { return _imageMargin; }
        set { lock (Sync) _imageMargin = value.NegativeToZero(); }
      }

      /// <summary>
      /// True places the image in the column above the main message; false places it in the row,
      /// left of the column.
      /// </summary>
      private bool _imageAboveMainMessage;

      [PublicAPI, DefaultValue(false)]
      public bool ImageAboveMainMessage
      {
        get { return _imageAboveMainMessage; }
        set { lock (Sync) _imageAboveMainMessage = value; }
      }

      private string _stepTitle;

      [PublicAPI]
      public string StepTitle
      {
        get { return _stepTitle; }
        set { lock (Sync) _stepTitle = value; }
      }

      private Padding _stepTitlePadding = new Padding(10, 5, 10, 0);

      [PublicAPI, DefaultValue(typeof(Padding), "10, 5, 10, 0")]
      public Padding StepTitlePadding
      {
        get { return _stepTitlePadding; }
        set { lock (Sync) _stepTitlePadding = value.NegativeToZero(); }
      }

      private Padding _mainProgressBarMargin = new Padding(10, 5, 10, 5);


      [PublicAPI, DefaultValue(typeof(Padding), "10, 5, 10, 5")]
      public Padding MainProgressBarMargin
      {
        get { return _mainProgressBarMargin; }
        set { lock (Sync) _mainProgressBarMargin = value.NegativeToZero(); }
      }

      /// <summary>
      /// Together with MaxMainProgressBarWidth, bounds the column width, which starts from the
      /// measured width of MainMessage; the labels and both bars share that width.
      /// </summary>
      private int _minMainProgressBarWidth = 300;

      [PublicAPI, DefaultValue(300)]
      public int MinMainProgressBarWidth
      {
        get { return _minMainProgressBarWidth; }
        set
        {
          if (value < 100 || value > 800)
            throw new ArgumentOutOfRangeException("value", value, "100 <= value <= 800");
          lock (Sync) _minMainProgressBarWidth = value;
        }
      }

      private int _maxMainProgressBarWidth = 400;

      [PublicAPI, DefaultValue(400)]
      public int MaxMainProgressBarWidth
      {
        get { return _maxMainProgressBarWidth; }
        set
        {
          // Checked against the minimum in effect at the time: to lower both values, set
          // MinMainProgressBarWidth first, since a maximum below the old minimum throws.
          if (value < _minMainProgressBarWidth)
            throw new ArgumentOutOfRangeException("value", value,
                                                  "value must not be smaller than MinMainProgressBarWidth");
          lock (Sync) _maxMainProgressBarWidth = value;
        }
      }

      private string _stepDetail;

      [PublicAPI]
      public string StepDetail
      {
        get { return _stepDetail; }
        set { lock (Sync) _stepDetail = value; }
      }

      private Padding _stepDetailPadding = new Padding(10, 5, 10, 0);

      [PublicAPI, DefaultValue(typeof(Padding), "10, 5, 10, 0")]
      public Padding StepDetailPadding
      {
        get { return _stepDetailPadding; }
        set { lock (Sync) _stepDetailPadding = value.NegativeToZero(); }
      }

      private bool _showSubProgressBar;

      [PublicAPI, DefaultValue(true)]
      public bool ShowSubProgressBar
      {
        get { return _showSubProgressBar; }
        set { lock (Sync) _showSubProgressBar = value; }
      }

      private Padding _subProgressBarMargin = new Padding(10, 5, 10, 5);

      [PublicAPI, DefaultValue(typeof(Padding), "10, 5, 10, 5")]
      public Padding SubProgressBarMargin
      {
        get { return _subProgressBarMargin; }
        set { lock (Sync) _subProgressBarMargin = value.NegativeToZero(); }
      }

      /// <summary>
      /// The total length of the main bar, which becomes its Maximum. Steps and StepLengths
      /// overwrite each other, so the last one set wins.
      /// </summary>
      private int _steps = 1;

      [PublicAPI, DefaultValue(1)]
      public int Steps
      {
        get { return _steps; }
        set
        {
          if (value <= 0)
            throw new ArgumentOutOfRangeException("value", value, "Steps must be greater than zero.");
          lock (Sync)
          {
            // Replaces any StepLengths set earlier with an array built by
            // ArrayTool.GetPopulatedArray from the count and a length of 1, so both fields change
            // together under one lock.
            _stepLengths = ArrayTool.GetPopulatedArray(value, (byte)1);
            _steps = value;
          }
        }
      }

      /// <summary>
      /// One entry per step, each the share of the main bar that step takes. Its Length is the step
      /// count passed to GetCountMessage, while Steps is the sum of its entries.
      /// </summary>
      private byte[] _stepLengths = { 1 };

      [PublicAPI]
      public byte[] StepLengths
      {
        // Returns a copy, so callers cannot change the array the settings hold.
        get { return (byte[])_stepLengths.Clone(); }
        set
        {
          if (value == null) throw new ArgumentNullException();
          // Cloned before summing, so a caller changing its array afterwards changes neither the
          // stored lengths nor the checked sum.
          byte[] lengths = (byte[])value.Clone();
          int steps;
          // Summed in int with checked arithmetic; for example, {2, 3, 5} gives Steps 10 over
          // three steps. Zero entries are allowed as long as the sum is positive.
          try { steps = lengths.Aggregate(0, (current, stepLen) => checked(current + stepLen)); }
          catch (OverflowException) { throw new ArgumentException("The sum of all step lengths is greater than " + int.MaxValue); }
          if (steps == 0)
            throw new ArgumentException("The sum of all step lengths must be greater than zero.");
          lock (Sync)
          {
            _stepLengths = lengths;
            _steps = steps;
          }
        }
      }

      private Padding _countMessagePadding = new Padding(10, 5, 0, 0);

      [PublicAPI, DefaultValue(typeof(Padding), "10, 5, 0, 0")]
      public Padding CountMessagePadding
      {
        get { return _countMessagePadding; }
        set { lock (Sync) _countMessagePadding = value.NegativeToZero(); }
      }

      /// <summary>
      /// Called with the one-based number of the current step and the number of steps, for example
      /// (2, 3) during the second of three. Null builds no count label.
      /// </summary>
      private Func<int, int, string> _getCountMessage;
      [PublicAPI]
      public Func<int, int, string> GetCountMessage
      {
        get { return _getCountMessage; }
        set { lock (Sync) _getCountMessage = value; }
      }

      private bool _showCancelButton;

      [PublicAPI, DefaultValue(false)]
      public bool ShowCancelButton
      {
        get { return _showCancelButton; }
        set { lock (Sync) _showCancelButton = value; }
      }

      private HorizontalAlignment _cancelButtonAlignment = HorizontalAlignment.Center;

      [PublicAPI, DefaultValue(HorizontalAlignment.Center)]
      public HorizontalAlignment CancelButtonAlignment
      {
        get { return _cancelButtonAlignment; }
        set
        {
          EnumExtensions.CheckEnumValue(value);
          lock (Sync) _cancelButtonAlignment = value;
        }
      }

      private Padding _cancelButtonPadding = new Padding(5, 3, 5, 3);

      [PublicAPI, DefaultValue(typeof(Padding), "5, 3, 5, 3")]
      public Padding CancelButtonPadding
      {
        get { return _cancelButtonPadding; }
        set { lock (Sync) _cancelButtonPadding = value.NegativeToZero(); }
      }

      private Padding _cancelButtonMargin = new Padding(10, 10, 10, 15);

      [PublicAPI, DefaultValue(typeof(Padding), "10, 10, 10, 15")]
      public Padding CancelButtonMargin
      {
        get { return _cancelButtonMargin; }
        set { lock (Sync) _cancelButtonMargin = value.NegativeToZero(); }
      }

      private string _cancelButtonText = "&Cancel";

      [PublicAPI, LocalizationRequired(true)]
      public string CancelButtonText
      {
        get { return _cancelButtonText; }
        // Null restores the default text rather than leaving the button blank.
        set { lock (Sync) _cancelButtonText = value ?? "&Cancel"; }
      }

      private Func<Image> _getCancelButtonImage;
      [PublicAPI]
      public Func<Image> GetCancelButtonImage { set { lock (Sync) _getCancelButtonImage = value; } }
      /// <summary>
      /// Read only in SetImages, and only when ShowCancelButton is true.
      /// </summary>
      internal Image CancelButtonImage { get { return _getCancelButtonImage != null ? _getCancelButtonImage() : null; } }

      private ContentAlignment _cancelButtonTextAllign = ContentAlignment.MiddleRight;

      [PublicAPI, DefaultValue(ContentAlignment.MiddleRight)]
      public ContentAlignment CancelButtonTextAllign
      {
        get { return _cancelButtonTextAllign; }
        set
        {
          EnumExtensions.CheckEnumValue(value);
          lock (Sync) _cancelButtonTextAllign = value;
        }
      }

      private ContentAlignment _cancelButtonImageAllign = ContentAlignment.MiddleLeft;

      [PublicAPI, DefaultValue(ContentAlignment.MiddleLeft)]
      public ContentAlignment CancelButtonImageAllign
      {
        get { return _cancelButtonImageAllign; }
        set
        {
          EnumExtensions.CheckEnumValue(value);
          lock (Sync) _cancelButtonImageAllign = value;
        }
      }

      private TextImageRelation _cancelButtonTextImageRelation = TextImageRelation.ImageBeforeText;

      [PublicAPI, DefaultValue(TextImageRelation.ImageBeforeText)]
      public TextImageRelation CancelButtonTextImageRelation
      {
        get { return _cancelButtonTextImageRelation; }
        set
        {
          EnumExtensions.CheckEnumValue(value);
          lock (Sync) _cancelButtonTextImageRelation = value;
        }
      }

      /// <summary>
      /// Milliseconds the show thread waits before showing the form. A Cancel or a message box
      /// request during the wait ends it early, and zero shows the form at once.
      /// </summary>
      private int _showDialogDelay;

      [PublicAPI]
      public int ShowDialogDelay
      {
        get { return _showDialogDelay; }
        set
        {
          if (value < 0)
            throw new ArgumentOutOfRangeException("value", value, "The value must not be negative.");
          lock (Sync) _showDialogDelay = value;
        }
      }

      /// <summary>
      /// Replaces MessageBox.Show for messages parented to the dialog; arguments arrive as owner,
      /// text, translate flag, caption, icon, buttons and default button. When null, the built-in
      /// method is used, which ignores the translate flag.
      /// </summary>
      private Func<IWin32Window, string, bool, string, MessageBoxIcon, MessageBoxButtons, MessageBoxDefaultButton, DialogResult> _showMessageBox;
      [PublicAPI]
      public Func<IWin32Window, string, bool, string, MessageBoxIcon, MessageBoxButtons, MessageBoxDefaultButton, DialogResult> ShowMessageBox
      {
        get { return _showMessageBox; }
        set { lock (Sync) _showMessageBox = value; }
      }

      private ISynchronizeInvoke _synchronizingObject;

      /// <summary>
      /// A control of the UI thread. A manager made on another thread makes, shows and disposes its
      /// dialog on the UI thread: Mono's X11 driver and libgdiplus share their state between every
      /// thread that shows a window.
      /// </summary>
      [PublicAPI]
      public ISynchronizeInvoke SynchronizingObject
      {
        get { return _synchronizingObject; }
        set { lock (Sync) _synchronizingObject = value; }
      }

      /// <summary>
      /// Taken by the setters and by the manager's constructor; the getters read without it.
      /// </summary>
      internal readonly object Sync = new object();
    }

    /// <summary>
    /// Owns the form and its controls for one manager. Each member that touches controls runs
    /// through InvokeAction or InvokeFunc on the form, so the worker thread can call it while the
    /// form runs its modal loop on another thread.
    /// </summary>
    private sealed class ProgressDialog
    {
      private readonly WrapLabel _mainMessageLabel;
      private readonly Label _stepTitleLabel;
      private readonly ProgressBarEx _progressBar;
      private readonly Label _stepDetailLabel;
      private readonly ProgressBarEx _subProgressBar;
      private readonly Label _countMessageLabel;
      private readonly PictureBox _imageBox;
      private readonly TButton _cancelButton;
      /// <summary>
      /// Copied from Settings at construction, so later changes to Settings do not reach a built
      /// dialog.
      /// </summary>
      private readonly Func<int, int, string> _getCountMessage;
      private readonly Func<IWin32Window, string, bool, string, MessageBoxIcon, MessageBoxButtons, MessageBoxDefaultButton, DialogResult> _showMessageBox;
      private readonly byte[] _stepLengths;
      /// <summary>
      /// _step is the zero-based index of the current step, _subSteps is the main-bar share of that
      /// step, and _totalSubSteps is the main-bar value reached by all finished steps.
      /// </summary>
      private int _step, _subSteps, _totalSubSteps;

      internal readonly TForm Form;

      /// <summary>
      /// Builds the form from the settings: texts and bars in one column, the image left of it or
      /// above the main message, the cancel button at the bottom.
      /// </summary>
      internal ProgressDialog(Settings settings)
      {
        _getCountMessage = settings.GetCountMessage;
        _showMessageBox = settings.ShowMessageBox ?? ShowMessageBox;
        _stepLengths = settings.StepLengths;
        Form = new TForm
               {
                 Text = settings.DialogTitle,
                 FormBorderStyle = FormBorderStyle.FixedDialog,
                 ControlBox = false,
                 ShowInTaskbar = false,
                 StartPosition = FormStartPosition.CenterScreen,
                 AutoSize = true,
                 AutoSizeMode = AutoSizeMode.GrowAndShrink
               };
        // Measured on the main message as one unwrapped line and bounded by LimitTo with the max
        // and min settings. Longer labels wrap, since each label's maximum width is this value
        // plus its horizontal padding.
        var width = TextRenderer.MeasureText(settings.MainMessage.NullToEmpty(), Form.Font).Width
                                .LimitTo(settings.MaxMainProgressBarWidth, settings.MinMainProgressBarWidth);
        var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        var column = new FlowLayoutPanel { AutoSize = true, WrapContents = false, FlowDirection = FlowDirection.TopDown };
        if (settings.ImageSize != Size.Empty)
        {
          _imageBox = new PictureBox { Size = settings.ImageSize, SizeMode = PictureBoxSizeMode.Zoom, Margin = settings.ImageMargin };
          (settings.ImageAboveMainMessage ? column : row).Controls.Add(_imageBox);
        }
        row.Controls.Add(column);
        // The label exists only if MainMessage was non-null here. Its Width adds the padding, so
        // its text area lines up with the bars.
        if (settings.MainMessage != null)
          column.Controls.Add(_mainMessageLabel = new WrapLabel { Padding = settings.MainMessagePadding, Width = width + settings.MainMessagePadding.Horizontal, Text = settings.MainMessage });
        column.Controls.Add(_stepTitleLabel = NewLabel(settings.StepTitle, settings.StepTitlePadding, width));
        // Maximum is the sum of all step lengths, so finishing a step of length 3 moves the bar by
        // 3.
        column.Controls.Add(_progressBar = new ProgressBarEx { Width = width, Maximum = settings.Steps, Margin = settings.MainProgressBarMargin });
        column.Controls.Add(_stepDetailLabel = NewLabel(settings.StepDetail, settings.StepDetailPadding, width));
        // Step is 1, so each PerformSubStep adds one, and InitStep sets Maximum for each step.
        // When hidden, the bar still counts, so the main bar still advances by sub-steps.
        column.Controls.Add(_subProgressBar = new ProgressBarEx { Width = width, Step = 1, Margin = settings.SubProgressBarMargin, Visible = settings.ShowSubProgressBar });
        // Starts at step 1 of the number of steps, before any InitStep.
        if (_getCountMessage != null)
          column.Controls.Add(_countMessageLabel = NewLabel(_getCountMessage(1, _stepLengths.Length), settings.CountMessagePadding, width));
        if (settings.ShowCancelButton)
        {
          // Anchor None centres the button in the top-down column; Left and Right pin it to that
          // side.
          _cancelButton = new TButton
                          {
                            Text = settings.CancelButtonText,
                            AutoSize = true,
                            Padding = settings.CancelButtonPadding,
                            Margin = settings.CancelButtonMargin,
                            TextAlign = settings.CancelButtonTextAllign,
                            ImageAlign = settings.CancelButtonImageAllign,
                            TextImageRelation = settings.CancelButtonTextImageRelation,
                            Anchor = settings.CancelButtonAlignment == HorizontalAlignment.Left ? AnchorStyles.Left
                                     : settings.CancelButtonAlignment == HorizontalAlignment.Right ? AnchorStyles.Right : AnchorStyles.None
                          };
          _cancelButton.Click += cancelButton_Click;
          column.Controls.Add(_cancelButton);
          // Registered as the form's cancel button, it is pressed by Escape too;
          // DisableCancelButton undoes this.
          Form.CancelButton = _cancelButton;
        }
        // A form that hosts its content in a panel of its own (the client's forms) takes it there
        // and sizes itself to it; added beside that panel, the content lay beneath it, unpainted
        // and not clickable. Such a form draws its own border: with a dialog border, Mono lays it
        // out smaller than its window, which cut off the cancel button.
        var host = Form as IForm;
        if (host != null)
        {
          Form.FormBorderStyle = FormBorderStyle.None;
          Form.AutoSize = false;
          host.AddControl(row);
        }
        else
          Form.Controls.Add(row);
      }

      /// <summary>
      /// A MaximumSize height of 0 leaves the height free, so longer text wraps onto more lines
      /// within the given width.
      /// </summary>
      private static Label NewLabel(string text, Padding padding, int width)
      {
        return new Label { AutoSize = true, Padding = padding, Margin = Padding.Empty, MaximumSize = new Size(width + padding.Horizontal, 0), Text = text };
      }

      /// <summary>
      /// Calls the image factories; the manager runs this on the thread that then creates the
      /// form's handle.
      /// </summary>
      internal void SetImages(Settings settings)
      {
        var icon = settings.Icon;
        if (icon != null) Form.Icon = icon;
        if (_imageBox != null) _imageBox.Image = settings.Image;
        // ShowCancelButton is read again here, so it must still match the value used when the
        // dialog was built, or _cancelButton is null.
        if (settings.ShowCancelButton) _cancelButton.Image = settings.CancelButtonImage;
      }

      /// <summary>
      /// Runs on the form's thread with the form raised and focused, so the box opens over it and
      /// is owned by it; the caller blocks until the box closes.
      /// </summary>
      internal DialogResult ShowMessageBox(string text, bool translate, string caption,
                                           MessageBoxButtons buttons,
                                           MessageBoxIcon messageBoxIcon, MessageBoxDefaultButton messageBoxDefaultButton)
      {
        return Form.InvokeFunc(() =>
                                 {
                                   WindowUtil.BringToFront(Form.Handle);
                                   Form.Focus();
                                   return _showMessageBox(Form, text, translate, caption, messageBoxIcon,
                                                                     buttons, messageBoxDefaultButton);
                                 });
      }

      /// <summary>
      /// Works like ShowMessageBox, but for a caller's own form, shown modally with the progress
      /// form as its owner.
      /// </summary>
      internal DialogResult ShowOtherDialog(Form dialog)
      {
        return Form.InvokeFunc(() =>
                                 {
                                   WindowUtil.BringToFront(Form.Handle);
                                   Form.Focus();
                                   return dialog.ShowDialog(Form);
                                 });
      }

      /// <summary>
      /// Without a main-message label, the value is dropped.
      /// </summary>
      internal string MainMessage
      {
        set
        {
          if (_mainMessageLabel != null) Form.InvokeAction(() => { _mainMessageLabel.Text = value; });
        }
      }

      internal string StepTitle
      {
        set { Form.InvokeAction(() => { _stepTitleLabel.Text = value; }); }
      }

      internal string StepDetail
      {
        set { Form.InvokeAction(() => { _stepDetailLabel.Text = value; }); }
      }

      /// <summary>
      /// Starts the current step. _subSteps is that step's length, or 1 once every listed step is
      /// done, and a steps value of zero or less uses it as the sub bar's maximum. The main bar is
      /// reset to the finished steps' total, which drops any sub-step progress shown for this step.
      /// </summary>
      internal void InitStep(string stepTitle, string stepDetail, int steps)
      {
        _subSteps = _step >= _stepLengths.Length ? 1 : _stepLengths[_step];
        if (steps <= 0)
          steps = _subSteps;
        Form.InvokeAction(() =>
        {
          if (stepTitle != null)
            _stepTitleLabel.Text = stepTitle;
          if (stepDetail != null)
            _stepDetailLabel.Text = stepDetail;
          if (_getCountMessage != null)
            _countMessageLabel.Text = _getCountMessage(_step + 1, _stepLengths.Length);
          _progressBar.Value = _totalSubSteps;
          _subProgressBar.Value = 0;
          _subProgressBar.Maximum = steps;
        });
      }

      internal void PerformSubStep()
      {
        Form.InvokeAction(() =>
        {
          // Sub-steps past the maximum are ignored, so the main bar never runs into the next
          // step's share.
          if (_subProgressBar.Value == _subProgressBar.Maximum)
            return;
          _subProgressBar.PerformStep();
          // Adds an integer share of the current step. With a finished total of 6, a step length
          // of 4 and a sub maximum of 10, five sub-steps give 6 + 4 * 5 / 10 = 8.
          _progressBar.Value = _totalSubSteps + (_subSteps * _subProgressBar.Value / _subProgressBar.Maximum);
        });
      }

      /// <summary>
      /// Finishes the current step by adding its full length to the total, whatever sub-steps were
      /// done, and moves to the next. With lengths {2, 3}, two calls bring the bar to 2 and then 5,
      /// and a third call throws.
      /// </summary>
      internal void PerformStep()
      {
        if (_step == _stepLengths.Length)
          throw new InvalidOperationException();
        Form.InvokeAction(() =>
        {
          _totalSubSteps += _stepLengths[_step];
          _progressBar.Value = _totalSubSteps;
          ++_step;
        });
      }

      /// <summary>
      /// Disables the button and removes it as the form's cancel button, so neither a click nor
      /// Escape closes the form; later calls find CancelButton null and return.
      /// </summary>
      internal void DisableCancelButton()
      {
        Form.InvokeAction(() =>
        {
          if (Form.CancelButton == null)
            return;
          ((Control)Form.CancelButton).Enabled = false;
          Form.CancelButton = null;
        });
      }

      /// <summary>
      /// The default for the ShowMessageBox setting; translate is not used.
      /// </summary>
      private static DialogResult ShowMessageBox(IWin32Window owner, string msg, bool translate, string caption, MessageBoxIcon icon,
                                                 MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
      {
        return MessageBox.Show(owner, msg, caption, buttons, icon, defaultButton);
      }

      /// <summary>
      /// Setting DialogResult on a modal form closes it, which ends ShowDialog on the show thread;
      /// that thread then marks the manager Canceled.
      /// </summary>
      private void cancelButton_Click(object s, EventArgs e)
      {
        Form.DialogResult = DialogResult.Cancel;
      }
    }

    /// <summary>
    /// Guards _dialog, _created and Canceled between the worker's calls, the show thread and
    /// Cancel.
    /// </summary>
    private readonly object _sync;
    /// <summary>
    /// Wakes the show thread out of its delay. It resets automatically, so each Set releases one
    /// wait.
    /// </summary>
    private readonly AutoResetEvent _stop;
    /// <summary>
    /// Null once Cancel has run or the form has closed; every forwarding member checks it under
    /// _sync.
    /// </summary>
    private ProgressDialog _dialog;
    /// <summary>
    /// Set by the show thread under _sync once it commits to showing the form; before that, Cancel
    /// only signals _stop.
    /// </summary>
    private bool _created;

    [PublicAPI]
    public ProgressDialogManager(Settings settings)
    {
      _sync = new object();
      _stop = new AutoResetEvent(false);
      // Made on another thread than the UI thread's control, the dialog is made there with its
      // images and handle, so that every later change of the form is invoked there. That thread
      // never takes _sync: the callers hold it while they invoke there.
      var ui = settings.SynchronizingObject;
      // With no SynchronizingObject, or when the caller is already on its thread, the dialog is
      // built here and shown on the new thread.
      if (ui != null && !ui.InvokeRequired)
        ui = null;
      // Holding settings.Sync keeps setters on other threads from changing options while the
      // dialog reads them.
      lock (settings.Sync)
        _dialog = ui == null ? new ProgressDialog(settings) : (ProgressDialog)ui.Invoke(new Func<ProgressDialog>(() =>
        {
          var dialog = new ProgressDialog(settings);
          dialog.SetImages(settings);
          // Reading Handle creates it on the UI thread.
          GC.KeepAlive(dialog.Form.Handle);
          return dialog;
        }), null);
      var form = _dialog.Form;
      if (ui == null)
        form.Shown += (s, e) => Thread.CurrentThread.Name = "ProgressDialogManager.ShowDialog Thread";
      new Thread(() =>
      {
        // The delay ends on timeout or when Cancel or WaitForDialog sets _stop.
        if (settings.ShowDialogDelay > 0)
          _stop.WaitOne(settings.ShowDialogDelay);
        Monitor.Enter(_sync);
        // Canceled during the delay, the form is never shown. Only a form built on the UI thread
        // is disposed here, on that thread.
        if(Canceled)
        {
          Monitor.Exit(_sync);
          if (ui != null)
            ui.Invoke(new Action(form.Dispose), null);
          return;
        }
        _created = true;
        if (ui == null)
        {
          _dialog.SetImages(settings);
          // The handle is made on this thread before the lock is let go, so a Cancel from then on
          // closes the form through Invoke here (Invoke needs the handle).
          GC.KeepAlive(_dialog.Form.Handle);
        }
        Monitor.Exit(_sync);
        // ShowDialog blocks this thread until the form closes; from here on the form is owned by the
        // thread that shows it, so all updates must be marshalled through Invoke.
        if (ui == null)
          form.ShowDialog();
        else
          // A Cancel that came first has set Canceled, and the form is not shown then.
          ui.Invoke(new Action(() => { if (!Canceled) form.ShowDialog(); }), null);
        // Every way of closing the form ends here: the cancel button, Escape or Cancel. Canceled
        // becomes true and later updates are dropped.
        lock (_sync)
        {
          Canceled = true;
          _dialog = null;
        }
        // Disposed on the thread that showed it: left to the finalizer, Mono detaches the message boxes
        // it owns and relayouts it from the finalizer thread, which ends the process.
        if (ui == null)
          form.Dispose();
        else
          ui.Invoke(new Action(form.Dispose), null);
      }).Start();
    }

    /// <summary>
    /// Returns at once if already canceled or if the form has already closed, so repeat calls, and
    /// Dispose after Cancel, do nothing.
    /// </summary>
    [PublicAPI]
    public void Cancel()
    {
      lock (_sync)
      {
        if (Canceled)
          return;
        Canceled = true;
        // Before the form is shown, signalling _stop only wakes the waiting thread, which then
        // sees Canceled and returns; after it is shown, the form is closed on its own thread,
        // hence Invoke when called from another thread. It is closed by its dialog result, as its
        // cancel button does: Mono ignores a Close of a form that another modal window (a message
        // box of the UI thread, say) has disabled, and the form then stayed open.
        if (!_created)
          _stop.Set();
        else
        {
          var form = _dialog.Form;
          form.InvokeAction(() => form.DialogResult = DialogResult.Cancel);
        }
        // Cleared at once so updates arriving behind Cancel are dropped; the show thread still
        // disposes the form.
        _dialog = null;
      }
    }

    /// <summary>
    /// True after Cancel, after Dispose, and after the form closes for any reason, including the
    /// user's cancel button; it is never reset.
    /// </summary>
    [PublicAPI]
    public bool Canceled { get; private set; }

    /// <summary>
    /// Explicit, so it is reached through a using block or a cast to IDisposable.
    /// </summary>
    void IDisposable.Dispose()
    {
      Cancel();
    }

    /// <summary>
    /// Cuts the show delay short so a message box can be parented to the progress window; it polls
    /// for up to about 1000 ms in 1 ms waits and gives up early once the form is created or the
    /// dialog is gone.
    /// </summary>
    private void WaitForDialog()
    {
      // Each wait lets go of the lock, which the dialog thread needs to set _created; the checks
      // between the waits hold it.
      lock (_sync)
        if (!_created && _dialog != null)
        {
          _stop.Set();
          for (int i = 1000; i > 0; --i)
          {
            Monitor.Wait(_sync, 1);
            if (_created || _dialog == null)
              break;
          }
        }
    }

    /// <summary>
    /// Parents the box to the progress form when it is up, after waiting briefly for it. Before the
    /// form is shown or after it closes, an unowned MessageBox.Show is used instead, and neither
    /// the ShowMessageBox setting nor translate applies.
    /// </summary>
    [PublicAPI]
    public DialogResult ShowMessageBox(string text, bool translate = false,
                                       string caption = null,
                                       MessageBoxButtons buttons = MessageBoxButtons.OK,
                                       MessageBoxIcon messageBoxIcon = MessageBoxIcon.None,
                                       MessageBoxDefaultButton messageBoxDefaultButton = MessageBoxDefaultButton.Button1)
    {
      WaitForDialog();
      // _sync stays held while the box is open, so progress updates and Cancel from other threads
      // wait until it closes.
      lock (_sync)
        return _created && _dialog != null
          ? _dialog.ShowMessageBox(text, translate, caption, buttons, messageBoxIcon, messageBoxDefaultButton)
          : System.Windows.Forms.MessageBox.Show(text, caption, buttons, messageBoxIcon, messageBoxDefaultButton);
    }

    /// <summary>
    /// Owned by the progress form when it is shown; otherwise shown as a plain modal dialog. _sync
    /// is held for as long as the dialog is open.
    /// </summary>
    [PublicAPI]
    public DialogResult ShowOtherDialog(Form dialog)
    {
      WaitForDialog();
      lock (_sync)
        return _created && _dialog != null
          ? _dialog.ShowOtherDialog(dialog)
          : dialog.ShowDialog();
    }

    /// <summary>
    /// Does nothing after cancel or close, or when no main message was set at construction.
    /// </summary>
    [PublicAPI]
    public string MainMessage
    {
      set
      {
        lock (_sync)
          if (_dialog != null)
            _dialog.MainMessage = value;
      }
    }

    [PublicAPI]
    public string StepTitle
    {
      set
      {
        // Dropped after cancel or close; the label wraps within the column width.
        lock (_sync)
          if (_dialog != null)
            _dialog.StepTitle = value;
      }
    }

    [PublicAPI]
    public string StepDetail
    {
      set
      {
        // Dropped after cancel or close; the label wraps within the column width.
        lock (_sync)
          if (_dialog != null)
            _dialog.StepDetail = value;
      }
    }

    /// <param name="steps">If zero, length of the current step is used.</param>
    [PublicAPI]
    public void InitStep(string stepTitle = null, string stepDetail = null, int steps = 0)
    {
      // Call before each step's sub-steps. For example, with lengths {2, 3} and one PerformStep
      // done, InitStep() sets the sub bar's maximum to 3, while InitStep(steps: 10) splits that
      // step's share of 3 into ten sub-steps. A negative count acts like zero.
      lock (_sync)
        if (_dialog != null)
          _dialog.InitStep(stepTitle, stepDetail, steps);
    }

    [PublicAPI]
    public void PerformSubStep()
    {
      // Does nothing after cancel or close; sub-steps beyond the maximum set by InitStep are
      // ignored.
      lock (_sync)
        if (_dialog != null)
          _dialog.PerformSubStep();
    }

    [PublicAPI]
    public void PerformStep()
    {
      // Once every step in StepLengths is done, InvalidOperationException reaches the caller from
      // here.
      lock (_sync)
        if (_dialog != null)
          _dialog.PerformStep();
    }

    [PublicAPI]
    public void DisableCancelButton()
    {
      // Does nothing after cancel or close; Cancel from code still closes the form.
      lock (_sync)
        if (_dialog != null)
          _dialog.DisableCancelButton();
    }
  }
}
