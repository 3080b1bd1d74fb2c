/*
 * Shows a small top-most progress window for an update run. It polls an integer status code from a
 * text file and turns each code into a message. On load, a background thread reads the file every
 * 100 ms through GetStatusCode and sends label changes to the UI thread with Invoke. It stops on a
 * final code (done, no update needed, or an error), then hides the waiting picture and shows the
 * finish button, which closes the form. The last code read stays in StatusCode, so Program can
 * decide afterwards whether to clean up and start the executable.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Torvivia.UpdaterGui.Properties;

namespace Torvivia.UpdaterGui
{
    internal sealed class MainForm : Form
    {
        #region internal status codes

        // only for executable, but not for updater
        private const int ServiceIsTriggered = 1; //means: running

        // only for executable, but not for updater
        private const int MissingOrInvalidTorviviaServerBaseUrl = 120;
        /// <summary>
        /// Of the codes from 120 to 200, only ServiceIsTriggered and AutoUpdaterStarted keep the
        /// polling loop going. Every other code in this range ends it, and the label then shows the
        /// number in the generic error message.
        /// </summary>
        private const int CantGetTorviviaServiceClient = 130;
        private const int CantGetTorviviaServiceInfo = 140;
        private const int CantCreateTorviviaAutoUpdaterDirectory = 150;
        private const int CantGetTorviviaAutoUpdaterPackage = 160;
        private const int InvalidTorviviaAutoUpdaterPackage = 170;
        private const int ErrorExtractingAndSavingTorviviaAutoUpdaterPackage = 180;
        private const int ErrorStartingTorviviaAutoUpdater = 190;
        private const int AutoUpdaterStarted = 200;

        // only for updater (with explicit update service code)
        private const int AutoUpdaterIsRunning = 1000;

        /// <summary>
        /// Among the updater codes, LoadingInstallationPackage, StoppingUpdateService, Installing
        /// and StartingUpdateService only change the label. Each Missing, Error and Invalid code
        /// ends the polling.
        /// </summary>
        private const int MissingServiceUri = 1010;
        private const int ErrorContactingServer = 1020;
        private const int InvalidAutoUpdaterVersion = 1030;
        private const int InvalidMajorVersion = 1040;
        private const int InvalidMinorVersion = 1050;
        /// <summary>
        /// This is internal so Program can compare the final StatusCode against it. Together with
        /// UpdateDone, it is one of the two outcomes after which Program deletes the status file
        /// and starts the executable.
        /// </summary>
        internal const int NoUpdateNeeded = 1060;
        private const int LoadingInstallationPackage = 1070;
        private const int ErrorLoadingPackage = 1080;
        private const int ErrorExtractingPackage = 1090;
        private const int StoppingUpdateService = 1094;
        private const int ErrorStoppingUpdateService = 1095;
        private const int Installing = 1100;
        private const int ErrorInstallingPackage = 1110;
        private const int StartingUpdateService = 1115;
        private const int ErrorStartingUpdateService = 1116;
        internal const int UpdateDone = 1120;
        /// <summary>
        /// This is kept apart from -1, which GetStatusCode returns when the file can't be read.
        /// Both end the loop, but -1 shows its own message instead of the numbered error text.
        /// </summary>
        private const int UnknownError = -42;

        #endregion

        /// <summary>
        /// The polling thread writes this on every pass, and Program reads it after Application.Run
        /// returns. It holds the last code read, which is also the value left when the window is
        /// closed before a final code arrives.
        /// </summary>
        internal int StatusCode;

        #region form control handling

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required designer variable.
        private System.ComponentModel.IContainer components;

        #region below: refactored controls from the designer

        private Panel progressPanel;
        private PictureBox progressPictureBox;
        private Label progressInfoLabel;
        private Button finishButton;

        #endregion

        /// <summary>
        /// Builds a panel holding the finish button, the waiting image and the label. Sizes,
        /// positions and texts come from the form's resources through ApplyResources. The finish
        /// button is also the AcceptButton and carries DialogResult OK, so Enter triggers it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.progressPanel = new Panel(); //new controll: refactored controls from the designer
            this.finishButton = new Button(); //new controll: refactored controls from the designer
            this.progressPictureBox = new PictureBox(); //new controll: refactored controls from the designer
            this.progressInfoLabel = new Label(); //new controll: refactored controls from the designer
            this.progressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressPictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // progressPanel
            //
            this.progressPanel.Controls.Add(this.finishButton);
            this.progressPanel.Controls.Add(this.progressPictureBox);
            this.progressPanel.Controls.Add(this.progressInfoLabel);
            resources.ApplyResources(this.progressPanel, "progressPanel");
            this.progressPanel.Name = "progressPanel";
            //
            // finishButton
            //
            resources.ApplyResources(this.finishButton, "finishButton");
            this.finishButton.BackColor = System.Drawing.Color.White;
            this.finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.finishButton.Image = global::Torvivia.UpdaterGui.Properties.Resources.ok;
            this.finishButton.Name = "finishButton";
            this.finishButton.UseVisualStyleBackColor = false;
            this.finishButton.Click += new System.EventHandler(this.FinishButtonClick);
            //
            // progressPictureBox
            //
            resources.ApplyResources(this.progressPictureBox, "progressPictureBox");
            this.progressPictureBox.Image = global::Torvivia.UpdaterGui.Properties.Resources.waiting;
            this.progressPictureBox.Name = "progressPictureBox";
            this.progressPictureBox.TabStop = false;
            //
            // progressInfoLabel
            //
            resources.ApplyResources(this.progressInfoLabel, "progressInfoLabel");
            this.progressInfoLabel.AutoEllipsis = true;
            this.progressInfoLabel.Name = "progressInfoLabel";
            //
            // MainForm
            //
            this.AcceptButton = this.finishButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.progressPanel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.progressPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The thread starts in Load, so the window handle already exists when the thread first
        /// calls Invoke. IsBackground keeps the thread from holding the process open once the form
        /// is gone.
        /// </summary>
        private void MainFormLoad(object sender, EventArgs e)
        {
            // run a light-weight loop inside a separate thread to sync the GUI with the back-end
            new Thread(delegate()
            {
                // inside a separate thread
                try
                {
                bool loop = true;
                // The IsDisposed check stops polling after the form is closed. A close that
                // happens between this check and an Invoke raises ObjectDisposedException or
                // InvalidOperationException, and the catch blocks below absorb these.
                while (loop && !IsDisposed)
                {
                    // Sleeping before each read means the first poll happens about 100 ms after
                    // load.
                    Thread.Sleep(100); //Update information every 100 milliseconds
                    StatusCode = GetStatusCode();

                    // Each case either only updates the label, so polling continues, or also sets
                    // loop to false. For example, 1100 shows the updating text and keeps polling,
                    // while 1110 shows the error text formatted with 1110 and stops.
                    switch (StatusCode)
                    {
                        // only for executable, but not for updater
                        case ServiceIsTriggered: //running
                        case AutoUpdaterStarted:

                        // only for updater (with explicit update service code)
                        case AutoUpdaterIsRunning: //running
                            // Running codes leave the current label text unchanged.
                            break;

                        case NoUpdateNeeded:
                            // Invoke waits until the UI thread has run the delegate, so label
                            // updates happen in the order the codes are read.
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = Resources.InfoMessageNoUpdateAvailable;
                            }));
                            loop = false;
                            break;

                        case LoadingInstallationPackage:
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = Resources.InfoMessageLoadingInstallationPackage;
                            }));
                            break;

                        // only for executable, but not for updater
                        case MissingOrInvalidTorviviaServerBaseUrl:
                        case CantGetTorviviaServiceClient:
                        case CantGetTorviviaServiceInfo:
                        case CantCreateTorviviaAutoUpdaterDirectory:
                        case CantGetTorviviaAutoUpdaterPackage:
                        case InvalidTorviviaAutoUpdaterPackage:
                        case ErrorExtractingAndSavingTorviviaAutoUpdaterPackage:
                        case ErrorStartingTorviviaAutoUpdater:

                        // only for updater (with explicit update service code)
                        case MissingServiceUri:
                        case ErrorContactingServer:
                        case InvalidAutoUpdaterVersion:
                        case InvalidMajorVersion:
                        case InvalidMinorVersion:
                        case ErrorLoadingPackage:
                        case ErrorExtractingPackage:
                        case UnknownError:
                            // couldn't possibly recover from the error
                            this.Invoke(new Action(delegate()
                            {
                                // StatusCode is read inside the delegate. Because Invoke blocks
                                // the worker thread, the field still holds the code that selected
                                // this case.
                                progressInfoLabel.Text = string.Format(Resources.ErrorMessageAnErrorOccured, StatusCode);
                            }));
                            loop = false;
                            break;

                        case StoppingUpdateService:
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = Resources.InfoMessageStoppingUpdateService;
                            }));
                            break;

                        case ErrorStoppingUpdateService:
                            // couldn't possibly recover from the error
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = string.Format(Resources.ErrorMessageAnErrorOccured, StatusCode);
                            }));
                            loop = false;
                            break;

                        case Installing:
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = Resources.InfoMessageUpdating;
                            }));
                            break;

                        case ErrorInstallingPackage:
                            // couldn't possibly recover from the error
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = string.Format(Resources.ErrorMessageAnErrorOccured, StatusCode);
                            }));
                            loop = false;
                            break;

                        case StartingUpdateService:
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = Resources.InfoMessageStartingUpdateService;
                            }));
                            break;

                        case ErrorStartingUpdateService:
                            // couldn't possibly recover from the error
                            this.Invoke(new Action(delegate()
                            {
                                // Unlike the other errors, this one shows a fixed message that
                                // does not include the code.
                                progressInfoLabel.Text = Resources.InfoMessageErrorStartingUpdateService;
                            }));
                            loop = false;
                            break;

                        case UpdateDone:
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = Resources.InfoMessageDone;
                            }));
                            loop = false;
                            break;

                        // GetStatusCode returns this value after ten failed read or parse
                        // attempts.
                        case -1:
                            // the status file couldn't be read
                            this.Invoke(new Action(delegate()
                            {
                                progressInfoLabel.Text = Resources.ErrorMessageCantGetStatus;
                            }));
                            loop = false;
                            break;

                        // Codes not listed here, such as 0, leave the label unchanged and keep the
                        // loop polling.
                        default:
                            // undetermined case; usually waiting state or not in the detectable spectrum
                            break;
                    }
                }
                // finish the form
                this.Invoke(new Action(delegate()
                {
                    // This is reached after any code that ends the loop. Making the finish button
                    // visible and enabled lets the user close the form, which ends Application.Run
                    // in Program.
                    progressPictureBox.Visible = false;
                    finishButton.Enabled = true;
                    finishButton.Visible = true;
                }));
                }
                catch (ObjectDisposedException)
                {
                    // the window was closed while polling
                }
                catch (InvalidOperationException)
                {
                    // the window handle no longer exists
                }

            }) { IsBackground = true }.Start(); //end thread

        }

        /// <summary>
        /// Reads the whole file as UTF-8 and parses it as an int. Any exception, such as a missing
        /// file, a file in use, or text that isn't a number, causes a 100 ms wait and another try.
        /// After ten failures it returns -1, which adds about one second of waiting on top of the
        /// reads.
        /// </summary>
        private static int GetStatusCode()
        {
            int attempts = 10;
            // Pre-decrementing from 10 runs the body with attempts from 9 down to 0, which gives
            // exactly ten tries.
            while (--attempts >= 0)
            {
                try
                {
                    // read content as Unicode since the content of this file may not be exclusively ASCII
                    return int.Parse(File.ReadAllText(Program.LogFilePath, Encoding.UTF8));
                }
                catch
                {
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        private void FinishButtonClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
