/*
 * Main window of the Windows client. The constructor maps each left tab to its panel and button,
 * builds the sub-panels and forces the window handle. MainFormLoad hides the form while it
 * restores the saved bounds and queues list loading. It then wires user and power events and waits
 * for the personal desktop. Finally it starts several worker threads and checks the password state
 * and the license. Those threads loop until _endApp is set. They share the notify-icon flags under
 * _notifyIconSync and the balloon queue under _notificationsSync, and they reach controls only
 * through Invoke or InvokeAction.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LanbeVo;
using Torvivia.ClientExceptions;
using LorvoMex;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.TSCollections.Generic;
using JetBrains.ReSharper.Annotations;
using Microsoft.Win32;
using ZALVITRO.Utilities;
using Torvivia.WindowsClient.TorviviaServiceReference;
using System.ServiceProcess;

#endregion Using directives

namespace Torvivia.WindowsClient
{
	sealed internal partial class MainForm: TorviviaClientForm
	{
		#region Private variables

		#region Application state
		/// <summary>
		/// Registry path and value name of the Windows Run key entry, where Windows lists programs
		/// to start at user logon.
		/// </summary>
		const string RegAutoRunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
		const string RegAutoRunValueName = "torvivia Client";

		bool _inHotKeyPressedHandler;

		bool _endApp;
		bool _minimized;
		bool _showMessageOnClose = true;
		bool _newPersonalMessage;
		bool _newItemMessage;
		/// <summary>
		/// Frame index for the tray icon animation. The animation thread steps it from 0 to 5 and
		/// wraps it back to 0; the green and yellow frame arrays share it.
		/// </summary>
		int _iconNo;
		FormWindowState _windowState;

		/// <summary>
		/// Virtual printer jobs, keyed by an integer job id.
		/// </summary>
		readonly Dictionary<int, VirtualPrinterJob> _printerJobs = new Dictionary<int, VirtualPrinterJob>();

		// UI synchronization
		readonly Dictionary<LeftPanel, Panel> _leftPanels;
		/// <summary>
		/// Toolbar button for each left tab. It is filled in the constructor alongside _leftPanels,
		/// with the same five keys.
		/// </summary>
		readonly Dictionary<LeftPanel, ToolStripButton> _leftPanelButtons;
		/// <summary>
		/// Guards _minimized, _newPersonalMessage, _newItemMessage and _iconNo, which the tray icon
		/// animation thread reads.
		/// </summary>
		readonly object _notifyIconSync = new object();

		// Notifications (balloon tips)
		readonly object _notificationsSync = new object();
		/// <summary>
		/// Pending balloon tips. The notification thread dequeues them one at a time under
		/// _notificationsSync.
		/// </summary>
		readonly Queue<Notification> _notifications = new Queue<Notification>();
		/// <summary>
		/// Signalled when a balloon closes. It lets the notification thread show the next balloon
		/// before its 30 second wait runs out.
		/// </summary>
		readonly AutoResetEvent _notificationClosed = new AutoResetEvent(false);

		// context menu
		readonly object _contextMenuItemSync = new object();
		/// <summary>
		/// Context menu items whose image can change, keyed by Guid through GuidComparer.Instance.
		/// </summary>
		readonly Dictionary<Guid, ToolStripItem> _listViewContexMenuItemsWithChangeableImage =
			new Dictionary<Guid, ToolStripItem>(GuidComparer.Instance);
		#endregion Application state

		#region View
		LeftPanel _selectedLeftPanel;

		// Groups
		TorviviaGroup[] _torviviaGroups = Empty<TorviviaGroup>.Array;
		long _reloadNo = long.MaxValue;

		// Messages
		/// <summary>
		/// Guards _messages and _nextMessageHandling between the poller, HandleMessage and the
		/// handling thread.
		/// </summary>
		readonly object _messagesSync = new object();
		/// <summary>
		/// Messages waiting to be handled, guarded by _messagesSync.
		/// </summary>
		readonly SimpleList<TorviviaMessage> _messages = new SimpleList<TorviviaMessage>();
		DateTime _nextMessageHandling;
		/// <summary>
		/// Predicates kept beside the message list.
		/// </summary>
		readonly SimpleList<MessagePredicate> _messagePredicates = new SimpleList<MessagePredicate>();

		// Search
		SearchControl _searchControl;

		// Right panel
		ITorviviaDataRowProvider _selectedRowProvider;

		[PublicAPI]
		DataViewController _tasksController;

		// Toolbox
		ToolboxWindow _toolboxWindow;
		bool _toolboxDockedBeforeFullsize;
		#endregion View

		// user menu item dispayed when user is disabled
		ToolStripMenuItem _disabledUserMenuItem;
		// tray menu item for disabled users
		ToolStripMenuItem _disabledTrayMenuItem;

		readonly Dictionary<UserState, ToolStripMenuItem> _userStateMenu = new Dictionary<UserState, ToolStripMenuItem>();
		readonly Dictionary<UserState, ToolStripMenuItem> _userStateTrayMenu = new Dictionary<UserState, ToolStripMenuItem>();

		#region Designer fields
		/// <summary>
		/// Fields created and laid out by InitializeComponent; the constructor reads them only
		/// after that call.
		/// </summary>
		IContainer components;
		ToolTip toolTip;
		Panel headerPanel;
		ToolStripEx topMenu;
		DataView groupDataView;
		DataView contactsDataView;
		ToolStripDropDownButton userMenuBtn;
		ToolStripMenuItem userProfileMenuItem;
		ToolStripMenuItem userLogoffMenuItem;
		ContextMenuStrip generalCtxMenu;
		ToolStripMenuItem userOnlineMenuItem;
		ToolStripMenuItem userBusyMenuItem;
		NotifyIcon notifyIcon;
		Splitter leftSplitter;
		MainMessageGroupControl mainMessageGroupControl;
		FlatButton searchButton;
		Splitter rightSplitter;
		ToolboxControl toolboxControl;
		Panel rightPanel;
		ToolStripMenuItem settingsMenuItem;
		ToolStripSeparator toolStripSeparator3;
		TableLayoutPanel bottomPanel;
		PictureBox syncStatePictureBox;
		FlexLabel syncStateLabel;
		ContextMenuStrip notifyIconCtxMenu;
		ToolStripMenuItem openTrayMenuItem;
		ToolStripSeparator toolStripSeparator2;
		ToolStripMenuItem onlineTrayMenuItem;
		ToolStripMenuItem logOffTrayMenuItem;
		ToolStripMenuItem busyTrayMenuItem;
		ToolStripMenuItem helpMenuItem;
		ToolStripMenuItem firstHelpMenuItem;
		ToolStripMenuItem videosMenuItem;
		ToolStripMenuItem faqMenuItem;
		ToolStripMenuItem supportMenuItem;
		ToolStripMenuItem activatePrinterInstallMessage;
		ToolStripMenuItem restartPrinterService;
		Panel middlePanel;
		Panel tasksPanel;
		Panel searchPanel;
		Panel messagesPanel;
		Panel contactsPanel;
		Panel groupsPanel;
		Panel leftButtonsPanel;
		ToolStripEx leftPanelButtons;
		ToolStripButton groupsButton;
		ToolStripButton contactsButton;
		ToolStripButton messagesButton;
		ToolStripButton tasksButton;
		ToolStripButton searchTabButton;
		Panel leftPanel;
		ToolStripMenuItem mainSupportMenuItem;
		ToolStripMenuItem toolStripMenuItem1;
		ToolStripSeparator toolStripSeparator4;
		ToolStripSeparator toolStripSeparator5;
		ToolStripMenuItem openLogFolderMenuItem;
		ToolStripMenuItem smartGuideItem;
		ToolStripSeparator toolStripSeparator6;
		ToolStripMenuItem autoLoginMenuItem;
		ToolStripMenuItem autoStartMenuItem;
		ToolStripSeparator toolStripSeparator7;
		ToolStripSeparator toolStripSeparator8;
		ToolStripMenuItem supportToolsMenuItem;
		ToolStripMenuItem repairToolMenuItem;
		FlatButton dashboardButton;
		DashboardControl dashboard;
		Panel groupControlPanel;
		TorviviaLinkLabel premiumLinkLabel;
		ToolStripMenuItem devModeMenuItem;
		ToolTip serverStateToolTip;
		MainContentControl mainContentControl;
		DataView tasksDataView;
		#endregion Designer fields

		#region Import functions
		/// <summary>
		/// Win32 import that reads one value from an INI file section. It copies at most size
		/// characters into retVal and returns the number copied; def is used when the key is
		/// missing.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
		static extern int GetPrivateProfileString(
			string section,
			string key,
			string def,
			StringBuilder retVal,
			int size,
			string filePath);
		#endregion Import functions
		#endregion Private variables

		#region Constructors

		/// <summary>
		/// The handler is attached before InitializeComponent and before CreateHandle, so it is
		/// already in place when the handle is first created.
		/// </summary>
		public MainForm()
			: base(false)
		{
			#region Construct
			HandleCreated += InstallSearchHotKey;

			// initialize default variables and display components with default
			InitializeComponent();
			#region Define panel name -> display mapping
			// Maps each left tab to the panel it shows. SelectLeftTab relies on all five entries
			// being present.
			_leftPanels = new Dictionary<LeftPanel, Panel>
			{
				{ LeftPanel.Groups, groupsPanel },
				{ LeftPanel.Contacts, contactsPanel },
				{ LeftPanel.Messages, messagesPanel },
				{ LeftPanel.Tasks, tasksPanel },
				{ LeftPanel.Search, searchPanel }
			};

			_leftPanelButtons = new Dictionary<LeftPanel, ToolStripButton>
			{
				{ LeftPanel.Groups, groupsButton },
				{ LeftPanel.Contacts, contactsButton },
				{ LeftPanel.Messages, messagesButton },
				{ LeftPanel.Tasks, tasksButton },
				{ LeftPanel.Search, searchTabButton }
			};
			#endregion Define panel name -> display mapping

			notifyIcon.Icon = TorviviaIcons.Torvivia;
			headerPanel.MouseMove += TitlePanelMouseMove;
			headerPanel.MouseDoubleClick += TitlePanelMouseDoubleClick;
			// Tray icon, title bar dragging, double click and background are set once; the title
			// bar handlers are attached to headerPanel by hand.
			middlePanel.BackgroundImage = CommonImage.TorviviaBackground.Image;

			// Layout stays suspended until the using block ends. The panel constructors below then
			// add controls without a relayout each time.
			using (this.GetLayoutSuspender())
			{
				// increase start speed by suspending layout

				if (TorviviaClientSettings.LeftPanelWidth > leftPanel.MinimumSize.Width)
					leftPanel.Width = TorviviaClientSettings.LeftPanelWidth;

				#region Construct panels
				// Each Construct call prepares one area: the five left tabs, the toolbox and the
				// dashboard. They run before the handle is created.
				GroupsConstruct();
				ContactsConstruct();
				MessagesConstruct();
				TasksConstruct();
				SearchConstruct();
				ToolboxConstruct();
				DashboardConstruct();
				#endregion Construct panels

				// Forcing the handle inside the constructor lets InstallSearchHotKey run and
				// lets Invoke work before the form is shown.
				this.CreateHandle();
				// Caps the form at the working area of the screen it is on, so maximizing never
				// covers the taskbar.
				this.MaximumSize = Screen.FromControl(this).WorkingArea.Size;
			}
			#endregion Construct
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// True until _endApp is set, which also ends the worker threads started in MainFormLoad.
		/// </summary>
		internal bool IsRunning
		{
			// ReSharper disable InconsistentlySynchronizedField
			get => !_endApp;
			// ReSharper restore InconsistentlySynchronizedField
		}
		#endregion Properties

        #region Event handlers

        void MainFormLoad ( object sender, EventArgs e )
		{
			// The form stays hidden until setup finishes and is shown again further down.
			Visible = false;
			try
			{
				SetResources();

				// An empty saved rectangle means no bounds were stored. A rectangle off every
				// screen keeps only its size, capped by the primary screen and raised to
				// MinimumSize.
				Rectangle bounds = TorviviaClientSettings.MainFormBounds;
				if ( bounds.IsEmpty == false )
				{
					if ( WindowUtil.IsVisibleOnAnyScreen(bounds) == true )
					{
						// position is OK: let size be, and position
						StartPosition = FormStartPosition.Manual;
						DesktopBounds = bounds;
					}
					else
					{
						// position is out-of-screen: let default position be, but limit size
						Size = bounds.Size.LimitTo(Screen.PrimaryScreen.Bounds.Size, MinimumSize);
					}
				}
				else
				{
					// With no saved bounds the form starts at one tenth of the primary screen,
					// sized to four fifths of it. On 1920x1080 that gives x=192, y=108, width
					// 1536, height 864, unless MinimumSize is larger.
					Rectangle screenRect = Screen.PrimaryScreen.Bounds;
					StartPosition = FormStartPosition.Manual;
					SetDesktopBounds(
						screenRect.Width / 10,
						screenRect.Height / 10,
						Math.Max(screenRect.Width * 4 / 5, MinimumSize.Width),
						Math.Max(screenRect.Height * 4 / 5, MinimumSize.Height));
				}

				// Fill in lists
				Tools.StartTask(FillGroups);

				// These loads are handed to Tools.StartTask so the load handler goes on without
				// waiting for them.
				Tools.StartTask(UpdateContacts);

				Tools.StartTask(TorviviaTasksCounts.Refresh);

				Tools.StartTask(RecycleBin.Refresh);

				// update tasks related to TorviviaTasksCounts
				UpdateTasksVisibility();

				// Clears DesktopDialog's synchronizing flag once the first tasks are queued.
				DesktopDialog.Synchronizing = false;

				// Handlers for the logged-on user's own name and icon changes. They update the
				// menu through Invoke on the UI thread. The & is doubled because a single & in
				// menu text marks a mnemonic.
				ContentEventHolder.Get(LogonDialog.AuthenticatedUserId).NameChanged += id => Invoke(new Action(() =>
				{
					string name = Contacts.GetUser(id).Name.Replace("&", "&&");
					userMenuBtn.Text = name;
					userProfileMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemProfile") + ' ' + name;
				}));

				ContentEventHolder.Get(LogonDialog.AuthenticatedUserId).IconChanged += id => Invoke(new Action(() => {
					var user = Contacts.GetUser(id);
					userProfileMenuItem.Image = user.Image16().Image;
					userMenuBtn.Image = user.Image48(true).Image;
				}));

				#region Initialize checkboxes
				autoLoginMenuItem.Checked = TorviviaClientSettings.AutoLogin;
				// Both checkboxes start from the stored state: the auto-login setting and the
				// registry autostart entry.
				autoStartMenuItem.Checked = GetAutostartIsActivce();
				#endregion Initialize checkboxes

				SelectLeftTab(LeftPanel.Groups);

				// refill the groups if the groups change
				Groups.Instance.OnGroupsChanged += () => Tools.StartTask(FillGroups);

				// The main message group is shown in the center once the Groups tab is selected.
				mainMessageGroupControl.Show(MessageGroup.Main, null);

				SetToolboxState(TorviviaClientSettings.ToolboxState);

				#region Set current user online on startup
				// Marks the logged-on user online as soon as the form loads.
				Contacts.UpdateUserState(LogonDialog.AuthenticatedUserId, UserState.Online);
				#endregion Set current user online on startup

				#region Wait for personal desktop initialization on load
				try
				{
					// Polls the personal desktop every 25 ms. The byte counter wraps to 0 after
					// 255 steps, which caps the wait at about 255 × 25 = 6375 ms.
					for ( byte b = 0; unchecked(++b) != 0 && PersonalDesktop.AllContents.IsInitialized() == false; )
						Thread.Sleep(25);
				}
				catch ( TypeInitializationException ex )
				{
					// A failing static constructor surfaces as TypeInitializationException. Its
					// inner exception is rethrown so the outer catch can match the real error
					// code.
					throw ex.InnerException ?? new TorviviaClientException(
						"Error constructing personal desktop", ex, true);
				}

				// After the wait times out, a still uninitialized desktop ends startup through the
				// outer catch.
				if ( PersonalDesktop.AllContents.IsInitialized() == false )
					throw new TorviviaClientException("Error initializing personal desktop", true);
				#endregion Wait for personal desktop initialization on load

				Program.GetScanPath(false);

				#region User state handling
				// connect the Suspend event to the handler.
				SystemEvents.PowerModeChanged += ( s, ea ) =>
				{
					// Only Suspend is handled: the form closes through DoClose when the system
					// goes to sleep.
					switch ( ea.Mode )
					{
						case PowerModes.Suspend:
							DoClose();
							break;
					}
				};
				#endregion User state handling

				// start cleaning thread for old removed groups
				Tools.StartTask(PersonalDesktop.RemoveDeletedGroups);

				// initialize dashboard
				Tools.StartTask(Dashboard.Instance.Initialize);

				// The premium link is shown only when email settings exist with type None and the
				// service host is one of the two fixed names.
				Uri serviceUri = new Uri(TorviviaClientSettings.ServiceBaseUrl);

				if(Contacts.Me.EmailSettings != null && Contacts.Me.EmailSettings.EmailSettingsType == EmailSettingsType.None && (serviceUri.Host == "www.cloud.example" || serviceUri.Host == "cloud.example"))
				{
					premiumLinkLabel.Visible = true;
					premiumLinkLabel.LinkClicked += delegate(object o, LinkLabelLinkClickedEventArgs args) { System.Diagnostics.Process.Start(ResourceStrings.Get("MainForm.PremiumLink")); };
					premiumLinkLabel.Text = ResourceStrings.Get("MainForm.PremiumLinkDescription");
				}

				// The intro form is closed only after the heavy setup, just before the main window
				// becomes visible.
				Program.CloseIntroForm();

				Toolbox.Show(Contacts.Me, null, true);

				if ( TorviviaClientSettings.MainFormMaximized )
					WindowState = FormWindowState.Maximized;

				Visible = true;
				// CheckLicense and the welcome dialog run after Visible is set to true, so they
				// appear over a shown main window.
				CheckLicense();
				if (!TorviviaClientSettings.SupressFirstHelp)
					new WelcomeDialog(true).Show(this);
				Tools.StartTask(StartMessageHandling);
				#region Get email group emails

				// One-off thread: it gathers, per group id, the group emails whose UserState is
				// None. If any exist, it opens GroupEmailDialog on the UI thread through Invoke.
				// No dialog appears when every email has a state.
				new Thread(() =>
						   {
							   new LogMessage("get emailgroups started");
							   try
							   {
								   Dictionary<Guid, List<GroupEmail>> temp = new Dictionary<Guid, List<GroupEmail>>(GuidComparer.Instance);

								   Dictionary<Guid, List<GroupEmail>> emails = Cache.GroupEmails.GetAll(true);
								   foreach(KeyValuePair<Guid, List<GroupEmail>> pair in emails)
								   {
									   foreach(GroupEmail email in pair.Value)
									   {
										   if ( email.UserState == GroupEmailState.None )
										   {
											   List<GroupEmail> unreadGroups = null;
											   if(!temp.TryGetValue(pair.Key, out unreadGroups))
												   temp[pair.Key] = unreadGroups = new List<GroupEmail>();

											   unreadGroups.Add(email);
										   }
									   }
								   }

								   if ( temp.Count > 0 )
								   {
									   Invoke(new Action(()=>new GroupEmailDialog(temp).ShowDialog()));
								   }
								   
							   }
							   catch ( Exception ex )
							   {
								   if ( ex is ThreadAbortException )
									   // ignore thread abort without stack trace 
									   new TorviviaClientException("get emailgroups aborted", true);
								   else
									   new TorviviaClientException("Error in get emailgroups thread", ex, true);
								   // The error is logged and the thread ends without
								   // rethrowing.
								   return;
							   }
							   new LogMessage("get emailgroups thread finished");
						   }).Start();
				#endregion

				#region Start notifyIcon animation
				// Tray icon animation thread. Every 166 ms, and only while _minimized is set, it
				// shows the next frame. Green frames for personal messages take precedence over
				// yellow ones for item messages. With six frames a full cycle takes about one
				// second. A continue inside the lock releases it before the next sleep.
				new Thread(() =>
						   {
							   new LogMessage("notify icon thread started");
							   // wait for form initialization
							   while ( Created == false )
								   Thread.Sleep(20);

							   while ( _endApp == false )
							   {
								   Thread.Sleep(166);
								   if ( _endApp == true )
									   break;
								   try
								   {
									   lock(_notifyIconSync)
									   {
										   if ( !_minimized )
											   continue;
										   if ( _newPersonalMessage )
											   notifyIcon.Icon = TorviviaIcons.GreenNotifyIcons[_iconNo++];
										   else if ( _newItemMessage )
											   notifyIcon.Icon = TorviviaIcons.YellowNotifyIcons[_iconNo++];
										   else
											   continue;
										   if ( _iconNo == 6 ) _iconNo = 0;
									   }
								   }
								   catch ( Exception ex )
								   {
									   if ( ex is ThreadAbortException )
										   new TorviviaClientException("notify icon thread aborted", true);
									   else
										   new TorviviaClientException("Error in notify icon thread", ex, true);
								   }
							   }
							   new LogMessage("notify icon thread finished");
						   })
					{
						IsBackground = true
					}.Start();
				#endregion Start notifyIcon animation

				#region Server state coloring
				// Polls the server state every 10 seconds. The three values are read on this
				// thread; only the label, tooltip and icon updates run on the UI thread. States
				// other than Ok and Busy show the very-busy image.
				new Thread(() =>
						   {
							   new LogMessage("server state thread started");
							   // wait for form initialization
							   while ( Created == false )
								   Thread.Sleep(1);

							   while ( _endApp == false )
							   {
								   if ( _endApp == true )
									   break;
								   try
								   {
									   string statusText = ServerState.ServerStateText;
									   ServerState.ServerStateType status = ServerState.CurrentServerStateType;
									   string statusToolTip = ServerState.ServerStateToolTip;
									   this.InvokeAction(() =>
														 {
															 syncStateLabel.Text = statusText;
															 serverStateToolTip.SetToolTip(syncStateLabel, statusToolTip);
															 syncStatePictureBox.Image =
																 (status == ServerState.ServerStateType.Ok ? Images16.ConnectionOk :
																  status == ServerState.ServerStateType.Busy ? Images16.ConnectionBusy :
																  Images16.ConnectionVeryBusy).Image;
														 }, false);
								   }
								   catch ( Exception ex )
								   {
									   if ( ex is ThreadAbortException )
										   new TorviviaClientException("server state thread aborted", true);
									   else
										   new TorviviaClientException("Error in server state thread", ex, true);
								   }
								   Thread.Sleep(10000);
							   }
							   new LogMessage("server state thread finished");
						   })
					{
						IsBackground = true
					}.Start();
				#endregion Server state coloring

				#region Notification handling
				// Shows queued notifications one at a time. After each balloon the thread waits
				// for _notificationClosed or 30 seconds. The Reset clears a signal that came in
				// after a timeout, so it cannot release the next balloon early. With an empty
				// queue the thread sleeps 500 ms.
				new Thread(() =>
						   {
							   new LogMessage("notification thread started");
							   // wait for form initialization
							   while ( Created == false )
								   Thread.Sleep(20);

							   while ( _endApp == false )
							   {
								   try
								   {
									   Notification notification = null;
									   lock(_notificationsSync)
										   if ( _notifications.Count > 0 ) notification = _notifications.Dequeue();

									   if ( notification != null )
									   {
										   // Shown on the UI thread (its text read here): under Mono the balloon is a window
										   // of the thread that shows it, and only a thread with a message loop hides it.
										   var text = notification.ToString();
										   this.InvokeAction(() => notifyIcon.ShowBalloonTip(2000, "torvivia", text, ToolTipIcon.Info), false);
										   _notificationClosed.WaitOne(30000);
										   _notificationClosed.Reset();
									   }
									   else
										   Thread.Sleep(500);
								   }
								   catch ( Exception ex )
								   {
									   if ( ex is ThreadAbortException )
										   new TorviviaClientException("notification thread aborted", true);
									   else
										   new TorviviaClientException("Error in notification thread", ex, true);
								   }
							   }
							   new LogMessage("notification thread finished");
						   })
					{
						IsBackground = true
					}.Start();
				#endregion Notification handling

				#region Auto saving of settings
				// Saves the settings about once a minute (120 × 500 ms). _endApp is checked every
				// half second, so the thread returns within 0.5 s of shutdown.
				new Thread(() =>
						   {
							   // wait for form initialization
							   while ( Created == false )
								   Thread.Sleep(20);
							   while ( _endApp == false )
							   {
								   TorviviaClientSettings.Save();
								   for ( int i = 0; i < 120; ++i )
								   {
									   Thread.Sleep(500);
									   if ( _endApp == true ) return;
								   }
							   }
						   }).Start();
				#endregion Auto saving of settings

				// handle possible argument lists
				Program.HandleArgs(Handle);

				// use this control to handle key presses
				groupDataView.Select();
				// Focus goes to the groups list, so its key handling receives the first key
				// presses.
				groupDataView.Focus();


				// Check if password expired in the moment and have to be changed before use
				var response =
					ServiceClient.TorviviaServiceClient.IsPasswordChangeNecessary(
						new IsPasswordChangeNecessaryArg() { Password = LogonDialog.Password });
				// Only the three listed results force a password change; any other result leaves
				// passwordsOk true. If the user does not complete the change, the application
				// exits.
				var passwordsOk = true;
				switch ( response.Result )
				{
					case IsPasswordChangeNecessaryResult.PasswordAge:
						TorviviaMessageBox.ShowError("ErrorMessage.PasswordAge", true);
						passwordsOk = TorviviaUser.ChangePassword(false);
						break;
					case IsPasswordChangeNecessaryResult.PasswordGenerated:
						TorviviaMessageBox.ShowError("ErrorMessage.PasswordGenerated", true);
						passwordsOk = TorviviaUser.ChangePassword(false);
						break;
					case IsPasswordChangeNecessaryResult.PasswordPolicy:
						TorviviaMessageBox.ShowError("ErrorMessage.PasswordNotMatchingPolicy", true);
						passwordsOk = TorviviaUser.ChangePassword(false);
						break;
				}

				if ( !passwordsOk)
				{
					Application.Exit();
				}

			}
			catch ( Exception ex )
			{
				#region Process exception
				// Any startup failure ends here. The two desktop error codes get their own
				// messages; any other error shows the generic start message with ex.Message. The
				// application exits after the box is closed.
				new TorviviaClientException(ex, "Error at start", true);
				string mes = null;
				if ( ex is TorviviaClientException )
				{
					switch ( ((TorviviaClientException)ex).ErrorCode )
					{
						case ClientErrorCode.ErrorReadingPersonalDesktopSettings:
							mes = ResourceStrings.Get("ErrorMessage.ErrorReadingPersonalDesktopSettings");
							break;
						case ClientErrorCode.ErrorPreparingDesktopFolder:
							mes = ResourceStrings.Get("ErrorMessage.ErrorPreparingDesktopFolder");
							break;
					}
				}
				if ( mes == null )
					mes = String.Format(ResourceStrings.Get("ErrorMessage.ErrorOnStart"), ex.Message);
				TorviviaMessageBox.Show(this, mes, MessageBoxIcon.Error, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, false, ResourceStrings.Get("MessageBoxTitle.ServerSystemMessage"));
				Application.Exit();
				#endregion
			}
			
		}


		/// <summary>
		/// Warns about the license. Expiry is stored as DateTime ticks.
		/// </summary>
		static void CheckLicense ()
		{
			DateTime endOfLicense = new DateTime(Program.ServerInfo.LicenseExpiresAt);
			// Within 7 days of expiry the remaining days are shown. The "#" format rounds, so 2.6
			// gives "3", and it renders zero as an empty string, hence the "0" fallback. The
			// method then returns and skips the document check.
			if ( endOfLicense.AddDays(-7) <= DateTime.Now )
			{
				var remDays = (endOfLicense - DateTime.Now).TotalDays.ToString("#");
				if ( remDays.IsNullOrEmpty() ) 
					remDays = "0";
				TorviviaMessageBox.ShowFormatedWarning("Message.License.ReminderRemainingLicensedDays", remDays);
				return;
			}


			// -1 remaining documents skips the check. The warning threshold is 50 for Standard
			// servers and 500 otherwise. Zero or fewer shows the limit-reached warning; otherwise
			// the remaining count is shown, for example 30 on a Standard server.
			if ( Program.ServerInfo.RemainingDocuments != -1 )
			{
				if ( Program.ServerInfo.RemainingDocuments < (Program.ServerInfo.ServerType == ServerType.Standard
					? 50 
					: 500) )
				{
					if ( Program.ServerInfo.RemainingDocuments <= 0 )
					{
						TorviviaMessageBox.ShowFormatedWarning("Message.License.MaxDocumentsReached");
					}
					else
					{
									TorviviaMessageBox.ShowFormatedWarning("Message.License.ReminderRemainingDocuments", Program.ServerInfo.RemainingDocuments);
					}
				}
			}
		}

		#endregion Event handlers
	}
}
