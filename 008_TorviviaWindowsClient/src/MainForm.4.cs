using System;
using System.Windows;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using LanbeVo;
using ZALVITRO.FormsUtilities;
using LorvoMex;
using Vintasoft.Twain;
using Vintasoft.Twain.TwainUI;
using System.Linq.Expressions;
using GarleVia;
using Torvivia.ClientExceptions;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Control = System.Windows.Forms.Control;

namespace Torvivia.WindowsClient {
	internal sealed partial class MainForm : TorviviaClientForm {
		/// <summary>
		/// Set on shutdown; the background loops check it between sleeps and exit.
		/// </summary>
		private bool _endApp;

		#region Left panel

		private enum LeftPanel {
			Managing,
			Groups,
			Contacts,
			Messages
		}
		private LeftPanel _selectedLeftPanel = LeftPanel.Managing;

		#region Groups tab

		private DataView groupDataView;
		private ContextMenuStrip generalCtxMenu;
		private MainMessageGroupControl mainMessageGroupControl;

		#region Design fields

		private ToolStripButton groupsButton;

		private ToolStripButton messagesButton;

		#endregion

		#region Construction
		#endregion
		#endregion

		#region Messages tab

		#region Construction

		#endregion
		#endregion
		#endregion

		#region Data fields

		private DashboardControl dashboard;

		private Panel groupControlPanel;
		private MainContentControl mainContentControl;

		private TorviviaGroup[] _torviviaGroups;
		/// <summary>
		/// Lowest message number loaded so far; starts at long.MaxValue so the first loaded message
		/// lowers it.
		/// </summary>
		private long _reloadNo = long.MaxValue;

		#endregion

		#region Constructor

		#endregion

		/// <summary>
		/// Guards _messages and _nextMessageHandling between the poller, HandleMessage and the
		/// handling thread.
		/// </summary>
		private readonly object _messagesSync = new object();
		private readonly ZALVITRO.TSCollections.Generic.SimpleList<TorviviaMessage> _messages = new SimpleList<TorviviaMessage>();
		/// <summary>
		/// The default value lies in the past, so the first tick of the handling thread runs a
		/// batch at once.
		/// </summary>
		private DateTime _nextMessageHandling;
		private readonly SimpleList<MessagePredicate> _messagePredicates = new SimpleList<MessagePredicate>();
	}
}
