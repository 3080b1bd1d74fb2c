/*
 * Keeps the client's messages in step with the server using three threads started by
 * StartMessageHandling, each of which first waits for the form to be created. The first polls the
 * server for event messages, user states and system messages, and queues messages through
 * HandleMessage. The second loads the existing message history once. The third drains the shared
 * _messages queue in batches. HandleMessage and the handler thread share _messagesSync, _messages
 * and _nextMessageHandling: a batch is due at most every ten seconds unless an incoming message
 * pulls that time forward to now. Message predicates are registered before a service call and
 * dropped when the call fails, so that HasPredicates can match and consume them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarleVia;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.ClientExceptions;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient {
	internal sealed partial class MainForm {
		#region Foreach messages

		private void MessagesConstruct() {
			messagesButton.Image = Images32.Messages.Image;
			messagesButton.Click += (s, e) => SelectLeftTab(LeftPanel.Messages);
			MessageGroup.NewMessageCountChanged += InvokeNewMessageCountChanged;
		}

		private void StartMessageHandling() {
			EventServiceClient.SubscribeEvents();

			new Thread(() => {
				try {
					new LogMessage("poll messages thread started");
					// Created is the form's own property; spinning on it keeps the loop from
					// starting before the form exists.
					while (!Created) {
						Thread.Sleep(20);
					}

					new LogMessage("poll messages thread initialized");

					var errorShown = false;
					// Each pass sleeps 500 ms before the work and 500 ms after it, checking
					// _endApp between steps, so shutdown is noticed after about half a second plus
					// at most one service round trip.
					while (!_endApp) {
						Thread.Sleep(500);

						// if no more waiting needed, exit
						if (_endApp) {
							break;
						}

						try {
							// While the event-service subscription is active, a pass only clears
							// errorShown; polling runs only when that subscription is missing.
							if (EventServiceClient.IsSubscribedToEventService) {
								errorShown = false;
							} else {
								var response = ServiceClient.TorviviaServiceClient.SubscribeEvents(new EventSubscriptionArg {
									EventTypes = TorviviaEventType.All, Password = LogonDialog.Password
								});
								if (response.Result == SubscriptionResult.Successfully) {
									errorShown = false;
								} else {
									// errorShown limits a failing subscription to one report until
									// a later success resets the flag.
									if (!errorShown) {
										new TorviviaClientException("Error subscribing events", true);
										errorShown = true;
									}
								}

								var messResp = ServiceClient.TorviviaServiceClient.GetEventMessages(new GetEventMessagesArg());
								// A failed fetch triggers a resubscribe and skips message handling
								// for this pass.
								if (messResp.Result != GetEventMessagesResult.Successfully) {
									ServiceClient.TorviviaServiceClient.SubscribeEvents(new EventSubscriptionArg {
										EventTypes = TorviviaEventType.All, Password = LogonDialog.Password
									});
								} else {
									if (messResp.LogOffRequest) {
										// A server log-off request closes the form and ends
										// polling.
										DoClose();
										break;
									}

									foreach (var pair in messResp.UserStates) {
										Contacts.UpdateUserState(pair.Key, pair.Value);
									}

									if (messResp.SystemMessages.HasValues()) {
										// Sorting by CreateDate, oldest first, shows system
										// messages in creation order.
										Array.Sort(messResp.SystemMessages, (m, m2) => {
											return m.CreateDate.CompareTo(m2.CreateDate);
										});

										foreach (var m in messResp.SystemMessages) {
											ShowSystemMessage(m.Id, m.Text, m.CreateDate);
										}
									}

									foreach (var m in messResp.Messages) {
										// HandleMessage only queues the message; the handler
										// thread does the processing.
										HandleMessage(m);
									}
								}
							}
						} catch (Exception e) {
							// An abort is logged without the exception. The runtime re-raises
							// ThreadAbortException after the catch, and the outer catch then skips
							// reporting it.
							if (e is ThreadAbortException) {
								new TorviviaClientException("poll messages thread aborted", true);
							} else {
								new TorviviaClientException("Error in poll messages thread", e, true);
							}
						}

						if (_endApp) {
							break;
						}

						Thread.Sleep(500);
						if (_endApp) {
							break;
						}
					}
				} catch (Exception e) {
					if (!(e is ThreadAbortException)) {
						new TorviviaClientException("Error in poll messages thread at the beginning", e, true);
					}
				}
				finally {
					new LogMessage("poll messages thread finished");
				}
			}) { IsBackground = true }.Start();

			// Runs once, not in a loop, and is not marked as a background thread.
			new Thread(() => {
				new LogMessage("get messages thread started");
				while (!Created) {
					Thread.Sleep(20);
				}

				try {
					GetMessagesResponse response = ServiceClient.TorviviaServiceClient.GetMessages(new GetMessagesArg {
							Date = DateTime.Now, No = -1
					});

					if (response.Result == GetMessagesResult.Successfully) {
						if (response.Messages.HasValues()) {
							// The first RefreshOldMessages continues before the oldest message loaded here.
							_reloadNo = response.Messages.Min(m => m.No);
							foreach (var msg in response.Messages) {
								var userMsg = msg as ItemMessage;
								// Item messages whose Ignore() returns true are left out; every
								// other message is added.
								if (userMsg == null || !userMsg.Ignore()) {
									MessageGroup.Add(msg);
								}
							}

							mainMessageGroupControl.InvokeUpdate();
							InvokeNewMessageCountChanged();
						} else {
							mainMessageGroupControl.InvokeUpdate();
							Toolbox.RefreshMessages();
						}
					}
				} catch (Exception e) {
					if (e is ThreadAbortException) {
						new TorviviaClientException("get messages thread aborted", true);
					} else {
						new TorviviaClientException("Error in get messages thread", e, true);
					}
				}

				new LogMessage("get messages thread finished");
			}).Start();

			new Thread(() => {
				try {
					new LogMessage("message handling thread started");
					while (!Created) {
						Thread.Sleep(20);
					}

					new LogMessage("message handling thread initialized");

					while (!_endApp) {
						Thread.Sleep(100);

						// if no more waiting needed, exit
						if (_endApp) {
							break;
						}

						try {
							List<TorviviaMessage> messagesToHandle;
							lock (_messagesSync) {
								// continue leaves the lock and waits for the next 100 ms tick
								// until the scheduled time is reached.
								if (_nextMessageHandling > DateTime.Now) {
									continue;
								}

								// Schedules the next batch ten seconds out. A batch at time t
								// leaves ordinary messages waiting until t+10 s unless
								// HandleMessage resets the time to now.
								_nextMessageHandling = DateTime.Now.AddSeconds(10);
								// The batch is taken inside the same lock HandleMessage uses when
								// adding, so a concurrently arriving message falls either into
								// this batch or into a later one.
								messagesToHandle = _messages.ExtractAll();
							}

							if (messagesToHandle.Count > 0) {
								HandleMessages(messagesToHandle);
							}
						} catch (Exception e) {
							if (e is ThreadAbortException) {
								new TorviviaClientException("message handling thread aborted", true);
							} else {
								new TorviviaClientException("Error in message handling thread", e, true);
							}
						}

						if (_endApp) {
							break;
						}
					}
				} catch (Exception e) {
					if (!(e is ThreadAbortException)) {
						new TorviviaClientException("Error in message handling thread at the beginning", e, true);
					}
				}
				finally {
					new LogMessage("message handling thread finished");
				}
			}) { IsBackground = true }.Start();
		}

		private void SetMessagesResources() {
			messagesButton.Text = ResourceStrings.Get("MainForm.MessagesTabCaption");
			mainMessageGroupControl.ResetResources();
		}

		#endregion

		internal void UpdateMessages() {
			mainMessageGroupControl.InvokeUpdate();
			Toolbox.RefreshMessages();
		}

		/// <summary>
		/// Pages backwards through history. It requests messages relative to _reloadNo and lowers
		/// _reloadNo to the smallest number actually added: with _reloadNo at 50 and messages 40–49
		/// added, it becomes 40 for the next call.
		/// </summary>
		internal void RefreshOldMessages() {
			var response = ServiceClient.TorviviaServiceClient.GetMessages(new GetMessagesArg {
				Date = DateTime.Now, No = _reloadNo
			});
			if (response.Result != GetMessagesResult.Successfully) {
				return;
			}

			foreach (var msg in response.Messages) {
				var userMsg = msg as ItemMessage;
				if (userMsg == null || !userMsg.Ignore()) {
					// Only messages reported as Added move the marker, so messages already in the
					// group leave it unchanged.
					if (MessageGroup.Add(msg) == AddMessageResult.Added) {
						if (_reloadNo > msg.No) _reloadNo = msg.No;
					}
				}
			}
			Program.MainForm.UpdateMessages();
			InvokeNewMessageCountChanged();
		}

		#region Predicates

		#region Add

		/// <summary>
		/// Registers a predicate without calling the service; the returned id lets the caller
		/// remove it later.
		/// </summary>
		public Guid AddMessagePredicate(ItemMessageType type, Guid groupId, Guid? targetId = null) {
			var predicate = new MessagePredicate(type, groupId, targetId);
			_messagePredicates.Add(predicate);

			return predicate.Id;
		}

		/// <summary>
		/// With threading set, the predicate is registered and the service is called on a new
		/// thread, and exceptions there are only reported. Without it, everything runs inline on
		/// the caller's thread.
		/// </summary>
		public void AddMessagePredicate<TResponse, TResult>(ItemMessageType type, Guid groupId, Guid? targetId, Func<TResponse> func, TResult result, bool threading) where TResponse : IResponse<TResult> where TResult : struct, IComparable, IFormattable, IConvertible {
			var arg = new MessagePredicateArg<TResponse, TResult>(new MessagePredicate(type, groupId, targetId), func, result);
			ParameterizedThreadStart predicateThread = delegate (object o) {
				var predicateArg= (MessagePredicateArg<TResponse, TResult>) o;
				_messagePredicates.Add(predicateArg.Predicate);

				var response = predicateArg.ServiceFunction();
				if (!response.Result.Equals(predicateArg.ExpectedResult)) {
					RemoveMessagePredicate(predicateArg.Predicate.Id);
				}
			};

			if (threading) {
				new Thread(o => {
					try {
						predicateThread(o);
					} catch (Exception e) {
						new TorviviaClientException("Error in message predicate thread", e, true);
					}
				}).Start(arg);
			} else {
				predicateThread(arg);
			}
		}

		/// <summary>
		/// The predicate is registered before func runs, so a message arriving during the call can
		/// already match it. It is removed if func throws (the exception is rethrown) or if the
		/// result differs from the expected one.
		/// </summary>
		public TResponse AddMessagePredicate<TResponse, TResult>(ItemMessageType type, Guid groupId, Guid? targetId, Func<TResponse> func, TResult result) where TResponse : IResponse<TResult> where TResult : struct, IComparable, IFormattable, IConvertible {
			var predicate = new MessagePredicate(type, groupId, targetId);
			_messagePredicates.Add(predicate);

			TResponse response;
			try {
				response = func();
			} catch {
				RemoveMessagePredicate(predicate.Id);
				throw;
			}
			if (!response.Result.Equals(result)) {
				RemoveMessagePredicate(predicate.Id);
			}
			return response;
		}

		#endregion

		public void RemoveMessagePredicate(Guid id) {
			// Removes only the first predicate with this id.
			_messagePredicates.RemoveFirst(mp => mp.Id == id);
		}

		private bool HasPredicates(ItemMessage itemMessage) {
			var targetId = itemMessage.GetTargetId();
			// RemoveAll consumes every matching predicate, so each one matches once. A predicate
			// without TargetId matches any target.
			return _messagePredicates.RemoveAll(mp => mp.MessageType == itemMessage.ItemMessageType
				&& mp.GroupId == itemMessage.GroupId
				&& (mp.TargetId.HasValue ? (mp.TargetId.Value == targetId) : true)) > 0;
		}

		#endregion

		#region Handling

		public void HandleMessage(TorviviaMessage msg) {
			var itemMessage = msg as ItemMessage;
			lock (_messagesSync) {
				_messages.Add(msg);
				// Non-item messages, user messages, messages needing an instant reaction, expected
				// (predicated) messages and important messages make the next batch due
				// immediately; all others wait for the ten-second schedule.
				if (itemMessage == null || itemMessage is UserMessage || itemMessage.InstantReactionNeeded() || HasPredicates(itemMessage) || itemMessage.IsImportant) {
					_nextMessageHandling = DateTime.Now;
				}
			}
		}

		#endregion
	}
}
