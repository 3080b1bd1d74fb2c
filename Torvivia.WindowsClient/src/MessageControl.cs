/*
 * Shows one message as a row: its title in a read-only rich text box whose height follows the
 * wrapped lines, the initiator's name (or the system label) with the creation date, and icons for
 * the item and the action. For an unread message a new-message icon shows and clicks on the row
 * call the message's MarkAsRead; the message's MarkedAsRead event then hides the icon and removes
 * those click handlers. Hovering any part turns the row gray, and leaving restores _backColor,
 * which Load also applies. The comment icon, hidden for comments, asks for text and sends it to
 * the service as a comment on this message.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using LanbeVo;
using Torvivia.ClientExceptions;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using static Torvivia.WindowsClient.Cache;

namespace Torvivia.WindowsClient
{
	public sealed partial class MessageControl : UserControl
	{
		private readonly TorviviaMessage _message;
		private readonly System.Drawing.Color _backColor;
		/// <summary>
		/// Height of the control not taken by the text box, fixed once at construction; SizeToText
		/// adds the text height to it.
		/// </summary>
		private readonly int _heightDelta;
		/// <summary>
		/// Text box width at the last sizing; it stays zero until the constructor's SizeToText, so
		/// OnSizeChanged ignores resizes made before then.
		/// </summary>
		private int _measuredWidth;

		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		public MessageControl(TorviviaMessage message, IMessageBase parent)
		{
			_message = message;
			InitializeComponent();

			using (this.GetLayoutSuspender())
			{
                newMessagePictureBox.Image = Images16.NewMessage.Image;
                commentPictureBox.Image = Images16.Comment.Image;

                toolTip.SetToolTip(commentPictureBox, ResourceStrings.Get("Messages.ToolTipSend"));
                toolTip.SetToolTip(newMessagePictureBox, ResourceStrings.Get("Messages.ToolTipMarkAsRead"));

                // Must be read before SizeToText changes any height; with the designer sizes this
                // is 44 - 16 = 28.
                _heightDelta = Height - richTextBox.Height;
                // Under Mono the text box wraps its text, and counts its wrapped lines, only once it has a
                // handle; it wraps it again as its width changes.
                _ = richTextBox.Handle;
                SizeToText();

	            dateAndInitiatorLabel.Text = (message.InitiatorId.IsEmpty()
	                                              ? ResourceStrings.Get("Messages.System") + ", "
	                                              : Names.GetUsername(message.InitiatorId) + ", ") +
	                                         message.CreationDate.ToStringEx();

				if (!_message.Perceived)
				{
					message.MarkedAsRead += OnMarkedAsRead;
				    // Unsubscribes on dispose, so a later MarkedAsRead no longer reaches this
				    // control.
				    Disposed += (s, e) => message.MarkedAsRead -= OnMarkedAsRead;
					
					newMessagePictureBox.Visible = true;
					newMessagePictureBox.Click += MessageClick;
					tableLayoutPanel.Click += MessageClick;
					dateAndInitiatorLabel.Click += MessageClick;
					richTextBox.Click += MessageClick;
				}

                bool commentMessage = message is MessageComment;
                // WhiteSmoke marks a comment and White any other message; hover and Load both rely
                // on this value.
                _backColor = commentMessage ? System.Drawing.Color.WhiteSmoke : System.Drawing.Color.White;
                commentPictureBox.Visible = !commentMessage;
				
				var messageGroup = parent as MessageGroup;
				var itemMessage = message as ItemMessage;
				// The group's item image is passed only when the parent is a MessageGroup, the
				// message is an ItemMessage with the same TargetId, and the group has a TargetId
				// or GroupId; otherwise ItemImage16 gets null.
				itemIconPictureBox.Image =
				    (message.ItemImage16(messageGroup != null && itemMessage != null && messageGroup.TargetId == itemMessage.TargetId
				                         && (messageGroup.TargetId.IsNotEmpty()
				                             || messageGroup.GroupId.IsNotEmpty())
				                             ? messageGroup.ItemImage16()
				                             : null)).ToImage();

			    itemActionPictureBox.Image = message.ActionImage16.ToImage();
			}
		}

		/// <summary>
		/// Sizes the control to the lines its text is wrapped to at the text box's width, or to those of a copy with a
		/// space at every tenth index (10, 20, ...), "abcdefghijklmnop" as "abcdefghij lmnop", if that has more.
		/// </summary>
		private void SizeToText()
		{
			_measuredWidth = richTextBox.Width;
			// Установить размер контрола в соответствии с размером текста
			var text = new StringBuilder(_message.Title);
			for (int i = 10; i < text.Length; i += 10)
				text[i] = ' ';
			richTextBox.Rtf = @"{\rtf " + text + "}";
			// GetLineFromCharIndex at TextLength gives the zero-based index of the last line,
			// hence the + 1 below.
			int lines = richTextBox.GetLineFromCharIndex(richTextBox.TextLength);
			richTextBox.Rtf = @"{\rtf " + _message.Title + "}";
			int textHeight = (Math.Max(lines, richTextBox.GetLineFromCharIndex(richTextBox.TextLength)) + 1) * richTextBox.Font.Height;

			Height = _heightDelta + textHeight;
			tableLayoutPanel.Height = _heightDelta + textHeight - 2;
			richTextBox.Height = textHeight;
		}

		/// <summary>
		/// The control is given its width after it is made: its height follows the text box's width.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// Setting Height inside SizeToText raises this again; since the text box width is then
			// unchanged, it does not measure twice.
			if (_measuredWidth != 0 && richTextBox.Width != _measuredWidth)
				SizeToText();
		}

		private void OnMarkedAsRead(IMessageBase message)
		{
			newMessagePictureBox.Visible = false;
			newMessagePictureBox.Click -= MessageClick;
			tableLayoutPanel.Click -= MessageClick;
			dateAndInitiatorLabel.Click -= MessageClick;
			richTextBox.Click -= MessageClick;
		}

		private void MessageClick(object sender, EventArgs e)
		{
			_message.MarkAsRead(true, false);
		}

		private void MessageMouseEnter(object sender, EventArgs e)
		{
			tableLayoutPanel.BackColor = System.Drawing.Color.Gray;
			richTextBox.BackColor = System.Drawing.Color.Gray;
			richTextBox.ForeColor = System.Drawing.Color.White;
		}

		private void MessageMouseLeave(object sender, EventArgs e)
		{
			// Restores black text rather than the color the text had before hovering.
			tableLayoutPanel.BackColor = _backColor;
			richTextBox.BackColor = _backColor;
			richTextBox.ForeColor = System.Drawing.Color.Black;
		}

		private void CommentPictureBoxClick(object sender, EventArgs e)
		{
			string commentText;
			using (var commentInputDialog = new InputDialog(InputDialogBase.InputType.SingleLineText)
			{
				DialogTitle = ResourceStrings.Get("CreateCommentDialog.Title"),
				Description = ResourceStrings.Get("CreateCommentDialog.Description"),
				DialogHelpText = ResourceStrings.Get("CreateCommentDialog.HelpText"),
				Image = Images32.Comment,
				TextBoxMaxLength = 255,
				OkAction = dlg =>
					{
						// Returning false keeps the dialog open and returns focus to the box, so
						// empty or whitespace-only comments are refused.
						if (!String.IsNullOrWhiteSpace(dlg.TextBoxValue))
							return true;

						dlg.FocusTextBox();
						return false;
					}
			})
			{
				// On cancel nothing is sent.
				if (commentInputDialog.ShowDialog() != DialogResult.OK)
					return;

				commentText = commentInputDialog.TextBoxValue;
			}

			CreateNewCommentResponse createNewCommentResponse = ServiceClient.TorviviaServiceClient.CreateNewComment(
				new CreateNewCommentArg
				{
					Comment = commentText,
					CommentedMessageId = _message.Id
				});

			// Any result other than Successfully is logged with the control's Name and reported to
			// the user; nothing is retried.
			if (createNewCommentResponse.Result != CreateNewCommentResult.Successfully)
			{
				new LogMessage(String.Format("Error: creating comment resulted '{0}' in '{1}'.", createNewCommentResponse.Result, Name));
				TorviviaMessageBox.ShowError("ErrorMessage.ErrorCreateNewComment");
			}
		}

		private void MessageControlLoad(object sender, EventArgs e)
		{
			// The designer sets White for both, so comments only get WhiteSmoke once loaded.
			tableLayoutPanel.BackColor = _backColor;
			richTextBox.BackColor = _backColor;
		}

		private void ItemIconPictureBoxDoubleClick(object sender, EventArgs e)
		{
			_message.ShowTargetInToolbox();
		}
	}
}
