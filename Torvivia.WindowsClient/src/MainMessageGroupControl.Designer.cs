namespace Torvivia.WindowsClient
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using ZALVITRO.FormsUtilities.Controls;

  using LanbeVo;

  partial class MainMessageGroupControl
  {
    private IContainer components;
    private Panel headerPanel;
    private SolidLabel headerLabel;
    private TransparentButton leftButton;
    private Panel newMessagePanel;
    private TransparentButton sendMessageButton;
    private CommentedTextBox newMessageTextBox;
    private Panel elementsPanel;
    private ToolTip toolTip;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.headerPanel = new Panel();
      this.headerLabel = new SolidLabel();
      this.leftButton = new TransparentButton();
      this.newMessagePanel = new Panel();
      this.newMessageTextBox = new CommentedTextBox();
      this.sendMessageButton = new TransparentButton();
      this.elementsPanel = new Panel();
      this.toolTip = new ToolTip(this.components);
      this.headerPanel.SuspendLayout();
      this.newMessagePanel.SuspendLayout();
      this.SuspendLayout();
      //
      // headerPanel
      //
      this.headerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.headerPanel.BackColor = Color.LightSlateGray;
      this.headerPanel.Controls.Add(this.headerLabel);
      this.headerPanel.Controls.Add(this.leftButton);
      this.headerPanel.Location = new Point(0, 0);
      this.headerPanel.Margin = new Padding(0);
      this.headerPanel.Name = "headerPanel";
      this.headerPanel.Size = new Size(272, 26);
      this.headerPanel.TabIndex = 0;
      //
      // headerLabel
      //
      this.headerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.headerLabel.BackColor = Color.Transparent;
      this.headerLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.headerLabel.ForeColor = Color.White;
      this.headerLabel.Location = new Point(30, 3);
      this.headerLabel.Margin = new Padding(0);
      this.headerLabel.Name = "headerLabel";
      this.headerLabel.Size = new Size(208, 20);
      this.headerLabel.TabIndex = 1;
      this.headerLabel.Text = "Group";
      this.headerLabel.TextAlign = ContentAlignment.MiddleCenter;
      this.headerLabel.DoubleClick += this.HeaderLabelDoubleClick;
      //
      // leftButton
      //
      this.leftButton.Image = DefaultImage16.ArrowLeft;
      this.leftButton.Location = new Point(6, 2);
      this.leftButton.Name = "leftButton";
      this.leftButton.TabIndex = 0;
      this.leftButton.Click += this.LeftButtonClick;
      //
      // newMessagePanel
      //
      this.newMessagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.newMessagePanel.BackColor = Color.White;
      this.newMessagePanel.Controls.Add(this.newMessageTextBox);
      this.newMessagePanel.Controls.Add(this.sendMessageButton);
      this.newMessagePanel.Location = new Point(0, 26);
      this.newMessagePanel.Margin = new Padding(0);
      this.newMessagePanel.Name = "newMessagePanel";
      this.newMessagePanel.Size = new Size(272, 32);
      this.newMessagePanel.TabIndex = 2;
      //
      // newMessageTextBox
      //
      this.newMessageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.newMessageTextBox.BackColor = Color.White;
      this.newMessageTextBox.CommentColor = Color.DarkGray;
      this.newMessageTextBox.CommentText = "(Neue Nachricht an)";
      this.newMessageTextBox.Location = new Point(6, 6);
      this.newMessageTextBox.MaxLength = 255;
      this.newMessageTextBox.Name = "newMessageTextBox";
      this.newMessageTextBox.Size = new Size(232, 21);
      this.newMessageTextBox.TabIndex = 1;
      this.newMessageTextBox.Text = "(Neue Nachricht an)";
      //
      // sendMessageButton
      //
      this.sendMessageButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.sendMessageButton.BackColor = Color.White;
      this.sendMessageButton.Image = DefaultImage16.Messages;
      this.sendMessageButton.Location = new Point(243, 4);
      this.sendMessageButton.Name = "sendMessageButton";
      this.sendMessageButton.TabIndex = 2;
      this.sendMessageButton.Click += this.SendMessageButtonClick;
      //
      // elementsPanel
      //
      this.elementsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.elementsPanel.Location = new Point(0, 60);
      this.elementsPanel.Margin = new Padding(0);
      this.elementsPanel.Name = "elementsPanel";
      this.elementsPanel.Size = new Size(272, 0);
      this.elementsPanel.TabIndex = 3;
      //
      // MainMessageGroupControl
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.BackColor = Color.White;
      this.Controls.Add(this.elementsPanel);
      this.Controls.Add(this.headerPanel);
      this.Controls.Add(this.newMessagePanel);
      this.Font = new Font("Tahoma", 8.25F);
      this.Margin = new Padding(0);
      this.MinimumSize = new Size(262, 58);
      this.Name = "MainMessageGroupControl";
      this.Size = new Size(272, 60);
      this.headerPanel.ResumeLayout(false);
      this.headerPanel.PerformLayout();
      this.newMessagePanel.ResumeLayout(false);
      this.newMessagePanel.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
