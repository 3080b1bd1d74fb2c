#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;

#endregion

namespace LanbeVo
{
    partial class DataViewItem
    {
        #region Fields

        private IContainer components;
        private PictureBox itemPicture;
        private LabelBase itemLabel;
        private Panel infoPanel;
        private ToolTip itemToolTip;
        
        #endregion
        
        #region Methods
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            itemPicture = new PictureBox();
            itemLabel = new LabelBase();
            infoPanel = new Panel();
            itemToolTip = new ToolTip(components);
            (itemPicture as ISupportInitialize).BeginInit();
            SuspendLayout();
            // 
            // itemPicture
            // 
            itemPicture.Dock = DockStyle.Left;
            itemPicture.Location = new System.Drawing.Point(0, 0);
            itemPicture.Name = "itemPicture";
            itemPicture.Size = new System.Drawing.Size(32, 32);
            itemPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            itemPicture.TabIndex = 0;
            itemPicture.TabStop = false;
            itemPicture.DragDrop += OnChildDragDrop;
            itemPicture.DragEnter += OnChildDragEnter;
            itemPicture.DragOver += OnChildDragOver;
            itemPicture.DragLeave += OnChildDragLeave;
            itemPicture.MouseClick += OnChildMouseClick;
            itemPicture.MouseDoubleClick += OnChildMouseDoubleClick;
            itemPicture.MouseDown += OnChildMouseDown;
            itemPicture.MouseEnter += OnChildMouseEnter;
            itemPicture.MouseLeave += OnChildMouseLeave;
            itemPicture.MouseMove += OnChildMouseMove;
            itemPicture.MouseUp += OnChildMouseUp;
            itemPicture.PreviewKeyDown += OnChildPreviewKeyDown;
            // 
            // itemLabel
            // 
            itemLabel.AutoEllipsis = true;
            itemLabel.Dock = DockStyle.Fill;
            itemLabel.Location = new System.Drawing.Point(32, 0);
            itemLabel.Margin = new Padding(0);
            itemLabel.Name = "itemLabel";
            itemLabel.Size = new System.Drawing.Size(32, 32);
            itemLabel.TabIndex = 1;
            itemLabel.Text = "label1";
            itemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            itemLabel.DragDrop += OnChildDragDrop;
            itemLabel.DragEnter += OnChildDragEnter;
            itemLabel.DragOver += OnChildDragOver;
            itemLabel.DragLeave += OnChildDragLeave;
            itemLabel.MouseClick += OnChildMouseClick;
            itemLabel.MouseDoubleClick += OnChildMouseDoubleClick;
            itemLabel.MouseDown += OnChildMouseDown;
            itemLabel.MouseEnter += OnChildMouseEnter;
            itemLabel.MouseLeave += OnChildMouseLeave;
            itemLabel.MouseMove += OnChildMouseMove;
            itemLabel.MouseUp += OnChildMouseUp;
            itemLabel.PreviewKeyDown += OnChildPreviewKeyDown;
            // 
            // infoPanel
            // 
            infoPanel.Dock = DockStyle.Right;
            infoPanel.Location = new System.Drawing.Point(64, 0);
            infoPanel.Margin = new Padding(0);
            infoPanel.Name = "infoPanel";
            infoPanel.Size = new System.Drawing.Size(44, 32);
            infoPanel.TabIndex = 0;
            infoPanel.DragDrop += OnChildDragDrop;
            infoPanel.DragEnter += OnChildDragEnter;
            infoPanel.DragOver += OnChildDragOver;
            infoPanel.DragLeave += OnChildDragLeave;
            infoPanel.MouseClick += OnChildMouseClick;
            infoPanel.MouseDoubleClick += OnChildMouseDoubleClick;
            infoPanel.MouseDown += OnChildMouseDown;
            infoPanel.MouseEnter += OnChildMouseEnter;
            infoPanel.MouseLeave += OnChildMouseLeave;
            infoPanel.MouseMove += OnChildMouseMove;
            infoPanel.MouseUp += OnChildMouseUp;
            infoPanel.PreviewKeyDown += OnChildPreviewKeyDown;
            // 
            // DataViewItem
            // 
            Controls.Add(itemLabel);
            Controls.Add(itemPicture);
            Controls.Add(infoPanel);
            Margin = new Padding(0);
            Padding = new Padding(1);
            Size = new System.Drawing.Size(100, 32);
            (itemPicture as ISupportInitialize).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
