/*
 * Sends a list of paths into a chosen group. The list is read from a file named by a number in the
 * local application folder. The constructor fixes that file's path, and the Load handler fills the
 * group combo with icons and preselects the remembered group. OK stores the chosen group, expands
 * every listed directory into all files beneath it, and passes the flat list either to the
 * personal desktop or to the file importer. OK and Cancel both delete the list file and set
 * DialogResult.Cancel, and SetResources replaces the designer texts with localized strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using FileTool = ZALVITRO.Utilities.FileTool;

namespace Torvivia.WindowsClient
{
    public class SendToDialog : TorviviaClientForm
    {
        /// <summary>
        /// Full path of the list file, read on OK and deleted by both buttons.
        /// </summary>
        private readonly string _file;
        private IContainer components;
        private Panel buttonPanel;
        private TableLayoutPanel buttonTabel;
        private TorviviaButton okButton;
        private TorviviaButton cancelButton;
        private Panel itemPanel;
        protected SolidLabel itemLabel;
        private PictureBox itemPictureBox;
        private CheckBox desktopCheckBox;
        private ZALVITRO.FormsUtilities.Controls.LabelBase groupLabel;
        private ImageComboBox groupComboBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendToDialog" /> class.
        /// </summary>
        /// <param name="fileNo">The file no.</param>
        public SendToDialog( int fileNo )
        {
            this.InitializeComponent();
            // Invariant culture keeps the file name plain digits whatever the user's locale, so
            // fileNo 42 always maps to a file named "42".
            this._file = Path.Combine( TorviviaClientSettings.LocalApplicationPath, fileNo.ToString( CultureInfo.InvariantCulture ) );
        }

        /// <summary>
        /// Handles the Load event of the SendToDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SendToDialogLoad( object sender, EventArgs e )
        {
            this.okButton.Image = Images16.NewImport.Image;
            this.cancelButton.Image = Images16.Cancel.Image;

            this.itemPictureBox.Image = Images32.NewImport.Image;

            // Each combo item's image index must match its position in this list, so images are
            // added in the same loop as the items, using a running index.
            var imageList = new ImageList();

            var index = 0;

            foreach ( var group in Groups.Instance.GetGroups( false ) )
            {
                imageList.Images.Add( group.Image16().Image );
                // The combo is sorted, so the position Add returns can differ from index; itemNo
                // picks the selection, while index only ties the item to its icon.
                var itemNo = this.groupComboBox.Items.Add( new ImageComboItem( group.Name, index++ ) { Tag = group } );

                if ( group.Id == TorviviaClientSettings.SendToGroup )
                {
                    this.groupComboBox.SelectedIndex = itemNo;
                }
            }

            this.groupComboBox.ImageList = imageList;

            // Falls back to the first item when the remembered group is not among the listed
            // groups; with no groups, nothing is selected.
            if ( this.groupComboBox.SelectedIndex == -1 &&
                 this.groupComboBox.Items.HasValues() )
            {
                this.groupComboBox.SelectedIndex = 0;
            }

            WindowUtil.BringToFront( this.Handle );
        }

        protected override void SetResources()
        {
            this.itemLabel.Text = this.Text = ResourceStrings.Get( "SendToDialog.Title" );
            this.groupLabel.Text = ResourceStrings.Get( "SendToDialog.Group" );
            this.desktopCheckBox.Text = ResourceStrings.Get( "SendToDialog.Desktop" );
            this.okButton.Text = ResourceStrings.Get( "SendToDialog.Start" );
            this.cancelButton.Text = ResourceStrings.Get( "ButtonText.Cancel" );
        }

        /// <summary>
        /// Handles the Click event of the okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OkButtonClick( object sender, EventArgs e )
        {
            try
            {
                // Storing the id lets the next dialog preselect this group in the Load handler.
                TorviviaClientSettings.SendToGroup = ( (TorviviaGroup)( (ImageComboItem)this.groupComboBox.SelectedItem ).Tag ).Id;

                var items = new List<string>();
                var dirs = new List<string>();
                var allFiles = new List<string>();

                // The file holds one path per line, separated by Environment.NewLine; blank lines
                // are dropped.
                items.AddRange( File.ReadAllText( this._file ).Split( BaseExtensions.WrapInArray( Environment.NewLine ), StringSplitOptions.RemoveEmptyEntries ) );

                // Each existing directory is replaced by every file under it, recursively. For
                // example, [a.txt, D] with D holding x and sub\y becomes [a.txt, D\x, D\sub\y].
                foreach ( var path in items.Where( Directory.Exists ) )
                {
                    allFiles.AddRange( Directory.GetFiles( path, "*.*", SearchOption.AllDirectories ) );
                    dirs.Add( path );
                }

                // Removal waits for this second loop because Where enumerates items lazily, and
                // changing the list during that enumeration throws InvalidOperationException.
                foreach ( var dir in dirs )
                {
                    items.Remove( dir );
                }

                items.AddRange( allFiles );

                // The checkbox chooses between placing the files on the personal desktop group and
                // importing them into the group directly.
                if ( this.desktopCheckBox.Checked )
                {
                    TorviviaGroup.DragFilesOnDesktop( PersonalDesktop.AllContents.GetGroup( ( (TorviviaGroup)( (ImageComboItem)this.groupComboBox.SelectedItem ).Tag ).Id ), items.ToArray() );
                }
                else
                {
                    FileImporter.ImportFiles( items, ( (TorviviaGroup)( (ImageComboItem)this.groupComboBox.SelectedItem ).Tag ).Id, default( Guid ), true );
                }
            }
            catch ( Exception ex )
            {
                new Torvivia.ClientExceptions.TorviviaClientException( "Error sending content to torvivia (SENDTO) ", ex );
            }
            // Runs after the try/catch, so the list file is deleted whether or not sending
            // succeeded.
            FileTool.DeleteFile( this._file );
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void CancelButtonClick( object sender, EventArgs e )
        {
            // Cancel also discards the list file, so it is not left in the application folder.
            FileTool.DeleteFile( this._file );
            this.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released when disposing; the base class handles the
            // rest.
            if ( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPanel = new Panel();
            this.buttonTabel = new TableLayoutPanel();
            this.okButton = new TorviviaButton();
            this.cancelButton = new TorviviaButton();
            this.itemPanel = new Panel();
            this.itemLabel = new SolidLabel();
            this.itemPictureBox = new PictureBox();
            this.desktopCheckBox = new CheckBox();
            this.groupLabel = new ZALVITRO.FormsUtilities.Controls.LabelBase();
            this.groupComboBox = new ImageComboBox();
            this.controlsPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.buttonTabel.SuspendLayout();
            this.itemPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.itemPictureBox ) ).BeginInit();
            this.SuspendLayout();
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add( this.desktopCheckBox );
            this.controlsPanel.Controls.Add( this.groupLabel );
            this.controlsPanel.Controls.Add( this.groupComboBox );
            this.controlsPanel.Controls.Add( this.itemPanel );
            this.controlsPanel.Controls.Add( this.buttonPanel );
            this.controlsPanel.Size = new System.Drawing.Size( 382, 227 );
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPanel.Controls.Add( this.buttonTabel );
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point( 0, 167 );
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size( 382, 60 );
            this.buttonPanel.TabIndex = 12;
            // 
            // buttonTabel
            // 
            this.buttonTabel.AutoSize = true;
            this.buttonTabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonTabel.ColumnCount = 3;
            this.buttonTabel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.buttonTabel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.buttonTabel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.buttonTabel.Controls.Add( this.okButton, 1, 0 );
            this.buttonTabel.Controls.Add( this.cancelButton, 2, 0 );
            this.buttonTabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTabel.Location = new System.Drawing.Point( 0, 0 );
            this.buttonTabel.Name = "buttonTabel";
            this.buttonTabel.RowCount = 1;
            this.buttonTabel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.buttonTabel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 60F ) );
            this.buttonTabel.Size = new System.Drawing.Size( 382, 60 );
            this.buttonTabel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Image = (System.Drawing.Image)DefaultImage16.NewImport;
            this.okButton.Location = new System.Drawing.Point( 127, 5 );
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 0;
            this.okButton.Text = "  Starten";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Width = 97;
            this.okButton.Click += new System.EventHandler( this.OkButtonClick );
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Image = (System.Drawing.Image)DefaultImage16.Cancel;
            this.cancelButton.Location = new System.Drawing.Point( 249, 5 );
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "  Abbrechen";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Width = 113;
            this.cancelButton.Click += new System.EventHandler( this.CancelButtonClick );
            // 
            // itemPanel
            // 
            this.itemPanel.Controls.Add( this.itemLabel );
            this.itemPanel.Controls.Add( this.itemPictureBox );
            this.itemPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemPanel.Location = new System.Drawing.Point( 0, 0 );
            this.itemPanel.Name = "itemPanel";
            this.itemPanel.Size = new System.Drawing.Size( 382, 53 );
            this.itemPanel.TabIndex = 11;
            // 
            // itemLabel
            // 
            this.itemLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.itemLabel.Font = new System.Drawing.Font( "Tahoma", 15.75F );
            this.itemLabel.Location = new System.Drawing.Point( 46, 14 );
            this.itemLabel.Name = "itemLabel";
            this.itemLabel.Size = new System.Drawing.Size( 316, 25 );
            this.itemLabel.TabIndex = 0;
            this.itemLabel.Text = "Senden an torvivia";
            // 
            // itemPictureBox
            // 
            this.itemPictureBox.Image = (System.Drawing.Image)DefaultImage32.NewImport;
            this.itemPictureBox.Location = new System.Drawing.Point( 12, 10 );
            this.itemPictureBox.Name = "itemPictureBox";
            this.itemPictureBox.Size = new System.Drawing.Size( 32, 32 );
            this.itemPictureBox.TabIndex = 0;
            this.itemPictureBox.TabStop = false;
            // 
            // desktopCheckBox
            // 
            this.desktopCheckBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.desktopCheckBox.AutoEllipsis = true;
            this.desktopCheckBox.Location = new System.Drawing.Point( 33, 122 );
            this.desktopCheckBox.Name = "desktopCheckBox";
            this.desktopCheckBox.Size = new System.Drawing.Size( 245, 17 );
            this.desktopCheckBox.TabIndex = 14;
            this.desktopCheckBox.Text = "Auf den torvivia Schreibtisch legen";
            this.desktopCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupLabel
            // 
            this.groupLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupLabel.AutoEllipsis = true;
            this.groupLabel.Location = new System.Drawing.Point( 25, 78 );
            this.groupLabel.Name = "groupLabel";
            this.groupLabel.Size = new System.Drawing.Size( 250, 13 );
            this.groupLabel.TabIndex = 15;
            this.groupLabel.Text = "Ablage in Gruppe";
            // 
            // groupComboBox
            // 
            this.groupComboBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.groupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupComboBox.FormattingEnabled = true;
            this.groupComboBox.ImageList = null;
            this.groupComboBox.Location = new System.Drawing.Point( 26, 94 );
            this.groupComboBox.Name = "groupComboBox";
            this.groupComboBox.Size = new System.Drawing.Size( 315, 22 );
            this.groupComboBox.Sorted = true;
            this.groupComboBox.TabIndex = 13;
            // 
            // SendToDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.ClientSize = new System.Drawing.Size( 392, 262 );
            this.Name = "SendToDialog";
            this.Text = "Senden an torvivia";
            this.Load += new System.EventHandler( this.SendToDialogLoad );
            this.controlsPanel.ResumeLayout( false );
            this.controlsPanel.PerformLayout();
            this.buttonPanel.ResumeLayout( false );
            this.buttonPanel.PerformLayout();
            this.buttonTabel.ResumeLayout( false );
            this.buttonTabel.PerformLayout();
            this.itemPanel.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.itemPictureBox ) ).EndInit();
            this.ResumeLayout( false );
        }
    }
}
