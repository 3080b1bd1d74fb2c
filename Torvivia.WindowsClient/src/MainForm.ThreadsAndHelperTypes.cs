/*
 * Handles a global search hotkey and runs the main window's background loops, along with small
 * helper types used by the rest of the form. The hotkey takes the text selected in the foreground
 * window. That text can open content by id, search by document number, or start a plain text
 * search. Each loop method first waits until the form is Created, then repeats until the shared
 * _endApp flag is set. The loops blink the tray icon, refresh the server-state label, show queued
 * notifications one at a time, and save settings. ToolboxWrapper forwards calls to a
 * ToolboxControl that can be replaced, mostly through InvokeAction/InvokeFunc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using JetBrains.ReSharper.Annotations;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using ZALVITRO.WpfUtils;

namespace Torvivia.WindowsClient
{
	internal sealed partial class MainForm : TorviviaClientForm
	{
		/// <summary>
		/// A single static instance, so taskbar counts set from any MainForm end up in one overlay.
		/// </summary>
		private static readonly TaskbarIconHandler TaskbarIconHandler = new TaskbarIconHandler();

		//************************************************************************************
		/// <summary>
		/// Handler for hotkey press
		/// </summary>
		//************************************************************************************
		private void ExHotKeyPressed(object sender, HotKeyPressedEventArgs hkpea)
		{
			// Any other hotkey id is ignored.
			if (hkpea.HotKeyId == "TorviviaSearch")
				this.InvokeAction(
					() =>
					{
						// A press that arrives while an earlier one is still being handled is
						// dropped. The finally block clears the flag on every exit, including the
						// early returns below.
						if (_inHotKeyPressedHandler)
							return;

						try
						{
							_inHotKeyPressedHandler = true;

							// The search field is filled with the text selected in the current window
							// first checks whether Ctrl+C put it on the clipboard, else checks with GetForegroundWindowSelectedText, which does not always work
							// then checks whether there is text under the mouse pointer; this only works for text that can just barely be clicked, e.g. URLs
							string text = WindowUtil.GetForegroundWindowSelectedTextClipboard().TrimToNull() ??
								WindowUtilEx.GetForegroundWindowSelectedText().TrimToNull() ??
								WindowUtil.GetTextAtMousePosition().TrimToNull();
							// With no text found, control skips to the plain search below, where
							// text is null and the last argument is false.
							if (text != null)
							{
								try
								{
									string s = text;
									if (s.StartsWith(@"torvivia://"))
										s = s.Substring(@"torvivia://".Length);
									Guid contentId;
									if (Guid.TryParse(s, out contentId))
									{
										GetContentByIdsResponse response = ServiceClient.TorviviaServiceClient.GetContentByIds(new GetContentByIdsArg(new[] { contentId }));
										// Only a successful lookup with at least one content opens
										// the dialog, which uses the first content and ends
										// handling. Any other outcome falls through to the number
										// and text checks.
										if (response.Result == GetContentByIdsResult.Successfully && response.Contents.HasValues())
										{
											new OpenWithDialog(response.Contents[0]).ShowDialog();
											return;
										}
									}
								}
								catch (ThreadAbortException)
								{
									// ThreadAbortException is rethrown. Every other failure of the
									// id lookup is swallowed, so the text still gets the '#' and
									// plain-search handling.
									throw;
								}
								catch
								{
								}

								// TrimStart removes all leading '#', so "#42" and "##42" both
								// search for document number 42 in the DocumentNo field. "#abc"
								// falls through to a plain text search.
								if (text.StartsWith('#'))
								{
									string s = text.TrimStart('#');
									int n;
									if (int.TryParse(s, out n))
									{
										ShowSearchTab(default(Guid), null, new ComparingLongCondition
										{
											Value = new TorviviaDocumentNo(n).Value,
											FieldIds = new[]
											{
												new SearchFieldId
												{
													ContentType = ContentType.Content,
													FieldId = PropertyDefinitionInfo.DocumentNo.Id
												}
											}
										}, true);
										GoToFront();
										return;
									}
								}
							}

							ShowSearchTab(default(Guid), text, null, text != null);
							GoToFront();
						}
						finally
						{
							_inHotKeyPressedHandler = false;
						}
					});
		}

		private void UserNameChanged(Guid id)
		{
			// Invoke blocks the caller until the UI update runs. '&' is doubled so the menu shows
			// a literal ampersand instead of treating it as a mnemonic marker.
			Invoke(new Action(() =>
			{
				string s = Contacts.GetUser(id).Name.Replace("&", "&&");
				userMenuBtn.Text = s;
				userProfileMenuItem.Text = ResourceStrings.Get("MainForm.MenuItemProfile") + ' ' + s;
			}));
		}

		private void UserPictureChanged(Guid id)
		{
			Invoke(new Action(() =>
			{
				TorviviaUser user = Contacts.GetUser(id);
				userProfileMenuItem.Image = user.Image16().Image;
				userMenuBtn.Image = user.Image48(true).Image;
			}));
		}

		private void GroupEmailsChanged()
		{
			// FillGroups runs on a separate task, not on the thread that raised the change.
			Tools.StartTask(FillGroups);
		}

		private void OnPowerModeChange(object s, PowerModeChangedEventArgs ea)
		{
			// Only Suspend is handled; it closes the application through DoClose. Every other
			// power mode is ignored.
			switch (ea.Mode)
			{
				case PowerModes.Suspend:
					DoClose();
					break;
			}
		}

		private static void PremiumInfoLabelLinkClicked(object o, LinkLabelLinkClickedEventArgs args)
		{
			Process.Start(ResourceStrings.Get("MainForm.PremiumLink"));
		}

		private void GetEmailGroups()
		{
			new LogMessage("get emailgroups started");
			try
			{
				// Regroups the cached group emails under the same keys, keeping only emails whose
				// UserState is None. Keys left with no such email are not added.
				Dictionary<Guid, List<GroupEmail>> dict = new Dictionary<Guid, List<GroupEmail>>(GuidComparer.Instance);
				Dictionary<Guid, List<GroupEmail>> gms = Cache.GroupEmails.GetAll(true);
				foreach (KeyValuePair<Guid, List<GroupEmail>> ge in gms)
				{
					foreach (GroupEmail email in ge.Value)
					{
						if (email.UserState == GroupEmailState.None)
						{
							List<GroupEmail> temp;
							if (!dict.TryGetValue(ge.Key, out temp))
							{
								dict[ge.Key] = temp = new List<GroupEmail>();
							}
							temp.Add(email);
						}
					}
				}
				// The dialog appears only when at least one email qualifies. Invoke keeps this
				// thread waiting until the dialog's ShowDialog returns.
				if (dict.Count > 0)
				{
					Invoke(new Action(
						() =>
						{
							new GroupEmailDialog(dict).ShowDialog();
						}));
				}
			}
			catch (Exception ex)
			{
				if (ex is ThreadAbortException)
				{
					new TorviviaClientException("get emailgroups aborted", true);
				}
				else
				{
					new TorviviaClientException("Error in get emailgroups thread", ex, true);
				}
				// Because the exception is rethrown after logging, the "finished" message below is
				// written only when the method succeeds.
				throw;
			}
			new LogMessage("get emailgroups thread finished");
		}

		/// <summary>
		/// Queued item whose ToString builds the balloon text. ContentId holds a user id for
		/// UserOnline and NewUserMessage and a content id for ContentCheckedIn. Tip ignores it, and
		/// an unknown type yields an empty string.
		/// </summary>
		private sealed class Notification
		{
			internal Guid ContentId;
			internal NotificationType Type;

			public override string ToString()
			{
				switch (Type)
				{
					case NotificationType.Tip:
						return ResourceStrings.Get("Notification.Tip");
					case NotificationType.UserOnline:
						return String.Format(ResourceStrings.Get("Notification.UserOnline"), Cache.Names.GetUsername(ContentId, null, "Name.System"));
					case NotificationType.NewUserMessage:
						return String.Format(ResourceStrings.Get("Notification.NewUserMessage"), Cache.Names.GetUsername(ContentId, null, "Name.System"));
					case NotificationType.ContentCheckedIn:
						return String.Format(ResourceStrings.Get("Notification.ContentCheckedIn"), Cache.Names.GetContentName(ContentId, null, "Name.System"));
					default:
						return String.Empty;
				}
			}
		}

		/// <summary>
		/// Every 166 ms, while the form is minimized, advances the tray icon one frame. Green
		/// frames are used when a personal message is pending, yellow when only an item message is
		/// pending, and no frame change happens otherwise.
		/// </summary>
		private void NotifyIconThreadStart()
		{
			new LogMessage("notify icon thread started");
			while (!Created)
				Thread.Sleep(20);

			while (!_endApp)
			{
				Thread.Sleep(166);
				// Checked again after the sleep so the icon is not changed once shutdown has
				// begun.
				if (_endApp)
					break;
				try
				{
					lock (_notifyIconSync)
					{
						// _iconNo runs 0..5 and wraps back to 0 after frame 5. The continue skips
						// the wrap check when nothing is pending, so the frame index stays where
						// it stopped.
						if (_minimized)
						{
							if (_newPersonalMessage)
								notifyIcon.Icon = TorviviaIcons.GreenNotifyIcons[_iconNo++];
							else if (_newItemMessage)
								notifyIcon.Icon = TorviviaIcons.YellowNotifyIcons[_iconNo++];
							else
								continue;
							if (_iconNo == 6)
								_iconNo = 0;
						}
					}
				}
				catch (Exception ex)
				{
					if (ex is ThreadAbortException)
						new TorviviaClientException("notify icon thread aborted", true);
					else
						new TorviviaClientException("Error in notify icon thread", ex, true);
				}
			}

			new LogMessage("notify icon thread finished");
		}

		/// <summary>
		/// Reads the server state on this thread and pushes only the finished values to the UI
		/// thread. Because the loop sleeps 10 seconds after each pass, including after an error,
		/// _endApp can take up to 10 seconds to be noticed.
		/// </summary>
		private void ServerStateThreadStart()
		{
			new LogMessage("server state thread started");
			while (!Created)
				Thread.Sleep(1);

			while (!_endApp)
			{
				if (_endApp)
					break;
				try
				{
					var statusText = ServerState.ServerStateText;
					var status = ServerState.CurrentServerStateType;
					var statusToolTip = ServerState.ServerStateToolTip;

					this.InvokeAction(
						() =>
						{
							syncStateLabel.Text = statusText;
							serverStateToolTip.SetToolTip(syncStateLabel, statusToolTip);
							// Ok maps to ConnectionOk and Busy to ConnectionBusy; any other state
							// type shows ConnectionVeryBusy.
							syncStatePictureBox.Image = (status == ServerState.ServerStateType.Ok ? Images16.ConnectionOk : status == ServerState.ServerStateType.Busy ? Images16.ConnectionBusy : Images16.ConnectionVeryBusy).Image;
						});
				}
				catch (Exception ex)
				{
					if (ex is ThreadAbortException)
						new TorviviaClientException("server state thread aborted", true);
					else
						new TorviviaClientException("Error in server state thread", ex, true);
				}
				Thread.Sleep(10000);
			}

			new LogMessage("server state thread finished");
		}

		/// <summary>
		/// Shows one queued notification at a time. The queue is dequeued under _notificationsSync,
		/// and when it is empty the thread polls every 500 ms.
		/// </summary>
		private void NotificationThreadStart()
		{
			new LogMessage("notification thread started");
			while (!Created)
				Thread.Sleep(20);

			while (!_endApp)
			{
				try
				{
					Notification n = null;
					lock (_notificationsSync)
					{
						if (_notifications.Count > 0)
							n = _notifications.Dequeue();
					}
					if (n != null)
					{
						notifyIcon.ShowBalloonTip(2000, "torvivia", n.ToString(), ToolTipIcon.Info);
						// Waits up to 30 seconds for the balloon-closed signal, then resets it.
						// Without the reset, a signal left over from this balloon would end the
						// next wait early.
						_notificationClosed.WaitOne(30000);
						_notificationClosed.Reset();
					}
					else
						Thread.Sleep(500);
				}
				catch (Exception ex)
				{
					if (ex is ThreadAbortException)
						new TorviviaClientException("notification thread aborted", true);
					else
						new TorviviaClientException("Error in notification thread", ex, true);
				}
			}

			new LogMessage("notification thread finished");
		}

		/// <summary>
		/// Saves once at start and then every 120 × 500 ms = 60 seconds. The short sleeps let
		/// _endApp be noticed within about half a second, and no save happens after it is set.
		/// </summary>
		private void SettingsSaveThreadStart()
		{
			while (!Created)
				Thread.Sleep(20);

			while (!_endApp)
			{
				TorviviaClientSettings.Save();

				for (int i = 0; i < 120; i++)
				{
					Thread.Sleep(500);
					if (_endApp)
						break;
				}
			}
		}

		private sealed class VirtualPrinterJob
		{
			public Guid GroupId;
			public String Filename;
			public Boolean PersonalDesktop;
			public Boolean Email;
			public Boolean Pdf;
		}

		private struct MessagePredicate
		{
			internal readonly Guid Id;
			internal readonly ItemMessageType MessageType;
			internal readonly Guid GroupId;
			internal readonly Guid? TargetId;

			internal MessagePredicate(ItemMessageType messageType, Guid groupId, Guid? targetId)
			{
				// Each constructed predicate gets a fresh Id, so two predicates with equal type,
				// group and target still differ by Id.
				Id = Guid.NewGuid();
				MessageType = messageType;
				GroupId = groupId;
				TargetId = targetId;
			}
		}

		/// <summary>
		/// Bundles a predicate with the service call to run and the result that call is expected to
		/// return.
		/// </summary>
		private struct MessagePredicateArg<TResponse, TResult>
		{
			public readonly MessagePredicate Predicate;
			public readonly Func<TResponse> ServiceFunction;
			public readonly TResult ExpectedResult;

			public MessagePredicateArg(MessagePredicate predicate, Func<TResponse> serviceFunc, TResult expectedResult)
			{
				Predicate = predicate;
				ServiceFunction = serviceFunc;
				ExpectedResult = expectedResult;
			}
		}

		#region GroupMagnetId

		private struct GroupMagnetId
		{
			public readonly Guid GroupId;
			public readonly Guid MagnetId;

			public GroupMagnetId(Guid groupId, Guid magId)
			{
				GroupId = groupId;
				MagnetId = magId;
			}
		}

		#endregion

		/// <summary>
		/// Holds the current ToolboxControl. Switch replaces it, so callers keep the same wrapper
		/// while the underlying control changes.
		/// </summary>
		internal sealed class ToolboxWrapper
		{
			private ToolboxControl _toolboxControl;

			internal ToolboxWrapper(ToolboxControl toolboxControl)
			{
				_toolboxControl = toolboxControl;
			}

			internal void ShowTab(ToolboxTab toolboxTab)
			{
				_toolboxControl.InvokeAction(_toolboxControl.ShowTab, toolboxTab);
			}

			/// <summary>
			/// Does nothing during shutdown or for null content. Off the control's thread it uses
			/// Invoke, which waits, or BeginInvoke, which queues and returns, depending on
			/// asyncIfInvokeRequired. On the control's thread it calls ShowContent directly.
			/// </summary>
			internal void Show(IToolboxItem content, Condition searchCondition = null, bool ignoreEqualContent = true, ToolboxTab selectedTab = ToolboxTab.None, bool asyncIfInvokeRequired = false, IContentSource contentSource = null)
			{
				if (Program.MainForm._endApp || content == null)
					return;

				if (_toolboxControl.InvokeRequired)
				{
					if (asyncIfInvokeRequired)
						_toolboxControl.BeginInvoke(new Action<IToolboxItem, Condition, bool, ToolboxTab, IContentSource>(_toolboxControl.ShowContent), new object[] { content, searchCondition, ignoreEqualContent, selectedTab, contentSource });
					else
						_toolboxControl.Invoke(new Action<IToolboxItem, Condition, bool, ToolboxTab, IContentSource>(_toolboxControl.ShowContent), new object[] { content, searchCondition, ignoreEqualContent, selectedTab, contentSource });
				}
				else
					_toolboxControl.ShowContent(content, searchCondition, ignoreEqualContent, selectedTab, contentSource);
			}

			internal void Show(ContentInfo contentInfo, ToolboxTab selectedTab = ToolboxTab.None, bool desktopVersion = false)
			{
				if (contentInfo != null)
					_toolboxControl.InvokeAction<ContentInfo, ToolboxTab, bool>(_toolboxControl.ShowContent, contentInfo, selectedTab, desktopVersion);
			}

			internal void FocusMessageControl()
			{
				// running this with InvokeAction here gives a segmentation fault
				// and the tray icon then also does a double click.
				Tools.StartTask(() => _toolboxControl.InvokeAction(_toolboxControl.FocusMessageControl));
			}

			internal void RefreshMessages(bool timeRefresh = false)
			{
				_toolboxControl.InvokeAction(_toolboxControl.RefreshMessages, timeRefresh);
			}

			internal void ShowMessage(IToolboxItem item, Guid messageId)
			{
				_toolboxControl.InvokeAction(_toolboxControl.ShowMessage, item, messageId);
			}

			internal bool ReloadContent(Guid? contentId = null, bool ignoreEqualContent = true)
			{
				// With no id given, the control's current ContentId is reloaded.
				return _toolboxControl.InvokeFunc(_toolboxControl.ReloadContent, contentId ?? ContentId, ignoreEqualContent);
			}

			internal void UpdateWebLinks(Guid contentId)
			{
				_toolboxControl.InvokeAction(_toolboxControl.UpdateWebLinks, contentId);
			}

			internal void UpdateReferences(Guid contentId)
			{
				_toolboxControl.InvokeAction(_toolboxControl.UpdateReferences, contentId);
			}

			internal void Update(IToolboxItem item)
			{
				_toolboxControl.InvokeAction(_toolboxControl.Update, item);
			}

			internal void AddUrlActionToActionTab([NotNull]UrlStampAction urlStampAction)
			{
				_toolboxControl.InvokeAction(_toolboxControl.AddUrlActionToActionTab, urlStampAction);
			}

			internal void AddExportActionToActionTab([NotNull] ExportStampAction action)
			{
				_toolboxControl.InvokeAction(_toolboxControl.AddExportActionToActionTab, action);
			}

			internal void AddEmailActionToActionTab([NotNull] EmailStampAction emailStampAction)
			{
				_toolboxControl.InvokeAction(_toolboxControl.AddEmailActionToActionTab, emailStampAction);
			}

			internal void UpdateMenu()
			{
				_toolboxControl.InvokeAction(_toolboxControl.UpdateMenu);
			}

			internal Condition GetNewCondition(Guid magnetId, bool showError = true)
			{
				return _toolboxControl.InvokeFunc(_toolboxControl.GetNewCondition, magnetId, showError);
			}

			internal Condition GetOriginalCondition(Guid magnetId)
			{
				return _toolboxControl.InvokeFunc(_toolboxControl.GetOriginalCondition, magnetId);
			}

			internal UpdateStampArg GetUpdateableStampProperties()
			{
				return _toolboxControl.InvokeFunc(_toolboxControl.GetUpdateableStampProperties);
			}

			internal TorviviaStamp GetCurrentStamp()
			{
				return _toolboxControl.InvokeFunc(_toolboxControl.GetCurrentStamp);
			}

			internal Guid ContentId
			{
				// ContentId and Content are read straight from the control, without Invoke.
				get { return _toolboxControl.ContentId; }
			}

			internal IToolboxItem Content
			{
				get { return _toolboxControl.Content; }
			}

			internal void Switch(ToolboxControl toolboxControl)
			{
				// The new control first shows the old control's content, search condition and
				// selected tab, with ignoreEqualContent false; only then is the reference
				// replaced. This call is made directly, not through Invoke.
				toolboxControl.ShowContent(_toolboxControl.Content, _toolboxControl.SearchCondition, false, _toolboxControl.SelectedTab);
				_toolboxControl = toolboxControl;
			}

			internal bool ShowsMembersTab
			{
				get { return _toolboxControl.ShowsMembersTab; }
			}

			internal int PreviewBoxHeight
			{
				set
				{
					// Size is a struct, so the current width is kept and only the height changes,
					// by assigning a whole new Size.
					_toolboxControl.DiffAndPreviewPanelSize = new Size(
						_toolboxControl.DiffAndPreviewPanelSize.Width,
						value);
				}
			}

			internal void PreviewBoxMaxSize()
			{
				_toolboxControl.SetPreviewMaximumHeight();
			}

			internal TorviviaVisualStampDef GetVisualStampDef(Guid stampId)
			{
				// This method and the next three call the control directly, not through Invoke.
				return _toolboxControl.GetVisualStampDef(stampId);
			}

			internal PropertyGroup GetPropertyGroup(Guid propertyGroup)
			{
				return _toolboxControl.GetPropertyGroup(propertyGroup);
			}

			internal void RebuildVisualStampDefTab()
			{
				_toolboxControl.RebuildVisualStampDefTab();
			}

			internal void RebuildActionTab()
			{
				_toolboxControl.InvokeAction(_toolboxControl.RebuildActionTab);
			}

			internal void SetErrorPanelVisible(bool value, [Localizable(false)]string messageId = "Toolbox.CheckEmailSettingsError")
			{
				_toolboxControl.SetErrorPanelVisible(value, messageId);
			}
		}

		private enum LeftPanel
		{
			None = 0,
			Groups = 1,
			Contacts = 2,
			Messages = 3,
			Tasks = 4,
			Search = 5
		}

		private enum NotificationType
		{
			Tip = 0,
			UserOnline = 1,
			NewUserMessage = 2,
			ContentCheckedIn = 3
		}
	}
}
