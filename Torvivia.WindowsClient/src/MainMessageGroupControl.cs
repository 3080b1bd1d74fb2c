/*
 * Shows one message group or message with its visible child items stacked as rows, lets the user
 * step back up a chain of parent groups, and sends a new message or comment to the current item.
 * Show sets the current item and its parent chain, then UpdateGroups rebuilds the rows inside
 * elementsPanel. Load, a change of the panel's width, and InvokeUpdate also rebuild the rows.
 * While the text box has focus, the form's AcceptButton is swapped for the send button and put
 * back on leave. ShowMessage goes one level down using ParentGroupsNextLevel, and LeftButtonClick
 * goes one level up.
 */
namespace Torvivia.WindowsClient
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  using JetBrains.ReSharper.Annotations;

  using ZALVITRO.FormsUtilities;
  using ZALVITRO.Utilities;

  using Torvivia.WindowsClient.TorviviaServiceReference;
  using LanbeVo;
  using LorvoMex;

  /// <summary>
  /// UserControl to display a message group in the main form
  /// </summary>
  public sealed partial class MainMessageGroupControl
      : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="MainMessageGroupControl"/> class.
    /// </summary>
    public MainMessageGroupControl(IContainer container)
    {
      // Adding the control to the container ties its disposal to the container's disposal.
      container.Add(this);

      this.InitializeComponent();

      this.newMessageTextBox.Enter += delegate
      {
        var parentForm = this.FindForm();

        // When the control is not on a form there is no AcceptButton to swap, so both handlers do
        // nothing.
        if (parentForm == null)
          return;

        // setting this message control's send button as the form's accept button
        this._acceptButton = parentForm.AcceptButton;

        // The previous button is stored first so Leave can restore it; while the box has focus,
        // pressing Enter clicks send.
        parentForm.AcceptButton = this.sendMessageButton;
      };
      this.newMessageTextBox.Leave += delegate
      {
        var parentForm = this.FindForm();

        if (parentForm == null)
          return;

        // resetting the semi-standard accept button.
        parentForm.AcceptButton = this._acceptButton;
      };

      this.Load += delegate
      {
        this.sendMessageButton.Image = Images16.Messages.Image;
        this.leftButton.Image = Images16.ArrowLeft.Image;

        // Setting _loaded lets InvokeUpdate rebuild the rows from now on; the rows are then built
        // once here.
        this._loaded = true;

        this.UpdateGroups();
      };
      // A message row is as high as its text at the row's width: a wider or narrower panel makes its rows again.
      this.elementsPanel.SizeChanged += delegate
      {
        if (this.elementsPanel.Width != this._width)
          this.UpdateGroups();
      };
    }

    /// <summary>
    /// Gives the parent chain that a child item opened from here receives: the current parents with
    /// the current item appended last. For example, parents [A, B] and current C give [A, B, C];
    /// null or empty parents give [C].
    /// </summary>
    internal IMessageBase[] ParentGroupsNextLevel
    {
      get
      {
        if (this._parentGroups.IsNullOrEmpty())
          return this._group.WrapInArray();

        var nextLevel = new IMessageBase[this._parentGroups.Length + 1];
        Array.Copy(this._parentGroups, nextLevel, this._parentGroups.Length);
        nextLevel[this._parentGroups.Length] = this._group;

        return nextLevel;
      }
    }

    #region resources

    /// <summary>
    /// Sets all the ui elements teh the current culture.
    /// </summary>
    private void SetResources()
    {
      // The prompt text matches the branch taken by SendMessageButtonClick: a MessageGroup gets a
      // new message with its title filled in, and any other item gets a comment.
      if (this._group is MessageGroup)
        this.newMessageTextBox.CommentText = string.Format(ResourceStrings.Get("Messages.MessageTo"), this._group.ItemTitle);
      else
        this.newMessageTextBox.CommentText = ResourceStrings.Get("Messages.CommentTo");

      this.toolTip.SetToolTip(this.leftButton, ResourceStrings.Get("Messages.ToolTipBackButton"));
      this.toolTip.SetToolTip(this.sendMessageButton, ResourceStrings.Get("Messages.ToolTipSend"));
    }

    #endregion

    #region initializing

    private IButtonControl _acceptButton;

    IMessageBase[] _parentGroups;
    bool _loaded;
    int _width;
    IMessageBase _group;

    internal void SetFocus()
      => this.newMessageTextBox.Focus();

    internal void Show(
      [NotNull] IMessageBase group,
      IMessageBase[] parentGroups = null)
    {
      this._group = group;
      this._parentGroups = parentGroups;

      this.headerLabel.Text = group.Title;
      this.BackColor = Color.White;

      // The back button is visible only when HasValues reports parent groups; LeftButtonClick
      // removes the last of them.
      this.leftButton.Visible = parentGroups.HasValues();

      this.SetResources();

      this.UpdateGroups();
    }

    internal void ResetResources()
      => this.SetResources();

    /// <summary>
    /// Indicates that this <see cref="MainMessageGroupControl"/> might have older <see cref="TorviviaMessage">TorviviaMessages</see> to load.
    /// </summary>
    internal bool CouldHaveOlderMessages
      => this._group != null && !this._group.OldestMessageLoaded;

    /// <summary>
    /// Reloads a bunch of older messages in the current group; if <paramref name="onlyIfShould"/> is set, only when <see cref="IMessageBase.ShouldReload"/> is true.
    /// </summary>
    internal void ReloadOlderMessages(bool onlyIfShould = false)
    {
      // Because && binds tighter than ||, this returns when there is no group, or when
      // onlyIfShould is set and the group reports ShouldReload as false.
      if (this._group == null || onlyIfShould && !this._group.ShouldReload)
        return;

      // The toolbox is refreshed only when at least one older message was actually loaded.
      if (this._group.ReloadOlderMessages() > 0)
        Program.MainForm.Toolbox.RefreshMessages(false);
    }

    #endregion

    #region updating

    internal void InvokeUpdate()
    {
      if (!this._loaded)
        return;

      // Calls that arrive before Load are ignored, because Load builds the rows itself.
      this.InvokeAction(this.UpdateGroups, false);
    }

    private void UpdateGroups()
    {
      if (this._group == null)
        return;

      using (this.GetLayoutSuspender())
      {
        this.headerLabel.Text = this._group.Title;

        // delete old contents
        foreach (Control ctrl in this.elementsPanel.Controls.OfType<Control>().ToArray())
          ctrl.Dispose();

        this.elementsPanel.Controls.Clear();
        // Taken before the height below changes the panel's size (see the panel's SizeChanged).
        var width = this._width = this.elementsPanel.Width;
        // The panel starts at height 0, and each row is placed at the current bottom. For example,
        // rows 20 and 35 high are placed at y 0 and y 20, and the panel ends 55 high.
        this.elementsPanel.Height = 0;

        var elements = new List<IMessageBase>();

        // When the current item is itself a message, it is shown as the first row, followed by its
        // visible elements.
        if (this._group is TorviviaMessage && this._group.Visible)
          elements.Add(this._group);

        elements.AddRange(this._group.Elements.Where(mb => mb.Visible));

        foreach (var element in elements)
        {
          Control nextControl;

          switch (element.BaseType)
          {
          case MessageBaseType.MessageGroup:
            nextControl = new MessageGroupControl(element, this) { Width = width, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, };
            break;

          case MessageBaseType.Message:
            // A message with elements that is not the current item is shown as a nested group. The
            // current message is shown as a plain MessageControl, so it is never nested inside
            // itself.
            if (!ReferenceEquals(element, this._group) && element.HasElements)
              nextControl = new MessageGroupControl(element, this) { Width = width, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, };
            else
              nextControl = new MessageControl(element as TorviviaMessage, this._group) { Width = width, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, };
            break;

          case MessageBaseType.Comment:
            nextControl = new MessageControl(element as TorviviaMessage, this._group) { Width = width, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, };
            break;

          default:
            // Any base type other than group, message or comment stops the rebuild with an
            // exception.
            throw new InvalidOperationException();
          }

          var start = this.elementsPanel.Height;
          nextControl.Location = new System.Drawing.Point(0, start);
          this.elementsPanel.Height = start + nextControl.Height;

          this.elementsPanel.Controls.Add(nextControl);
        }
      } // resetting layout and SuspendLayout/EndLayout to the original values
    }

    private void LeftButtonClick(object sender, EventArgs e)
    {
      // With parents [A, B], this shows B with parents [A]. With an empty array, parentCount is -1
      // and nothing happens.
      var parentCount = this._parentGroups.Length - 1;
      if (parentCount < 0)
        return;

      var newGroup = this._parentGroups[parentCount];
      var newParentGroups = new IMessageBase[parentCount];
      Array.Copy(this._parentGroups, newParentGroups, parentCount);

      this.Show(newGroup, newParentGroups);
    }

    public void ShowMessage(Guid messageId)
    {
      if (!this._group.HasElements)
        return;

      // SingleOrDefault throws if two elements share the id. If no element matches, nothing is
      // shown.
      var messageToShow = this._group.Elements.OfType<TorviviaMessage>().SingleOrDefault(m => m.Id == messageId);
      if (messageToShow != null)
        this.Show(messageToShow, this.ParentGroupsNextLevel);
    }

    #endregion

    #region sending

    private void SendMessageButtonClick(object sender, EventArgs e)
    {
      var newText = this.newMessageTextBox.GetText().TrimToNull();
      // Nothing is sent when TrimToNull returns null.
      if (newText == null)
        return;

      // Anything that is not a MessageGroup is cast to TorviviaMessage below and receives a
      // comment. Any other type throws at that cast.
      var mg = this._group as MessageGroup;

      bool success;
      if (mg != null)
      {
        // sending a new message
        var sendMessageArg = new SendNewMessageArg {
          Message = newText,
          TargetId = mg.TargetOrGroupId,
        };

        success = ServiceClient.TorviviaServiceClient.SendNewMessage(sendMessageArg).Result ==
            SendNewMessageResult.Successfully;
      }
      else
      {
        // creating a new comment
        var newCommentArg = new CreateNewCommentArg {
          Comment = newText,
          CommentedMessageId = ((TorviviaMessage)this._group).Id,
        };

        success = ServiceClient.TorviviaServiceClient.CreateNewComment(newCommentArg).Result ==
                  CreateNewCommentResult.Successfully;
      }

      // After a successful send, the box is reset to its prompt text. After a failure, the typed
      // text is kept, a log message is created and an error box is shown.
      if (success)
        this.newMessageTextBox.ClearToComment();
      else
      {
        new ClientExceptions.LogMessage($"Error: {(this._group is MessageGroup ? "sending new message" : "creating new comment")} did not succeed in '{this.Name}'.");
        TorviviaMessageBox.ShowError("Error.MessageNotSend", true);
      }
    }

    /// <summary>
    /// Double-clicking the header asks the current item to show its target in the toolbox.
    /// </summary>
    private void HeaderLabelDoubleClick(object sender, EventArgs e)
        => this._group.ShowTargetInToolbox();

    #endregion
  }
}
