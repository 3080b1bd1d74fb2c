/*
 * A single toolbox entry that also keeps a lock-guarded cache of users keyed by id, shared by the
 * whole process. GetContacts answers from the cache until a deadline ten minutes ahead passes.
 * After that it asks the service, reuses cached objects for users it already knows, rebuilds the
 * cache and puts the signed-in user back if the reply left them out. UpdateUser and
 * UpdateUserState change entries under Sync, then raise OnUserStateChanged and refresh the toolbox
 * after the lock is released. Refresh and Count use the deadline to force or skip a reload.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Resources = LorvoMex;

#endregion

namespace Torvivia.WindowsClient
{
#pragma warning disable 618
	sealed internal class Contacts : IToolboxItem
	{
		/// <summary>
		/// Ten minutes in ticks, added to DateTime.UtcNow.Ticks to set the next fetch deadline.
		/// </summary>
		private const long NextCallOfContactsSpan = 10 * TimeSpan.TicksPerMinute;

		private static readonly Guid          ContactsId           = new Guid( 0xC4BFE516, 0x72DE, 0x4B67, 0xBF, 0xD0, 0x9B, 0xD4, 0x7F, 0x95, 0xF9, 0x09 );

		[NotNull]
		internal static readonly Contacts     Instance;
		[NotNull]
		private static readonly object        Sync  = new object();
		[NotNull]
		private static readonly Dictionary<Guid, TorviviaUser> UserCache = new Dictionary<Guid, TorviviaUser>( GuidComparer.Instance );
		/// <summary>
		/// Deadline in UtcNow ticks, and before it GetContacts serves the cache; 0 is always past,
		/// so the next call fetches.
		/// </summary>
		private static          long          _nextCallOfContactsTime;

		/// <summary>
		/// Backing delegate for OnUserStateChanged, which is null while no handler is attached.
		/// </summary>
		private Action<Guid, UserState> deb;

		internal event Action<Guid, UserState> OnUserStateChanged
		{
			add
			{
				// Adds without a lock: it combines with a snapshot and stores the result only if
				// the field still holds that snapshot, otherwise it retries with the value
				// CompareExchange returned.
				Action<Guid, UserState> firstValue, comparand;
				firstValue = deb;
				do
					firstValue = Interlocked.CompareExchange( ref deb, (Action<Guid, UserState>)Delegate.Combine( comparand = firstValue, value ), comparand );
				while( !ReferenceEquals( firstValue, comparand ) );
			}
			remove
			{
				// Same retry loop as add, removing the handler instead.
				Action<Guid, UserState> firstValue, comparand;
				firstValue = deb;
				do
					firstValue = Interlocked.CompareExchange( ref deb, (Action<Guid, UserState>)Delegate.Remove( comparand = firstValue, value ), comparand );
				while( !ReferenceEquals( firstValue, comparand ) );
			}
		}

		static Contacts()
		{
			Instance = new Contacts();
		}

		private Contacts()
		{
		}

		#region IToolboxItem Members

		IToolboxItem IHasToolboxItem.ToolboxItem
		{
			get
			{
				return this;
			}
		}

		Guid IIdItem.Id
		{
			get
			{
				return ContactsId;
			}
		}

		string INamedItem.Name
		{
			get
			{
				return Resources.ResourceStrings.Get( "MainForm.TabContacts" );
			}
		}

		Images16 INamedItem.Image16()
		{
			return Images16.Contacts;
		}

		Images32 INamedItem.Image32( bool withOverlay )
		{
			return Images32.Contacts;
		}

		List<ContentMenuDef> IToolboxItem.Menus( ToolboxTab tab, [CanBeNull] IContentSource contentSource )
		{
			var menus = new List<ContentMenuDef>();
			// The invitation menu is offered only to users with a group the invitation dialog
			// lists (guest, editor or designer role).
			if( Groups.Instance.GetGroups( Role.Guest ).Length > 0 ||
				Groups.Instance.GetGroups( Role.Editor ).Length > 0 ||
				Groups.Instance.GetGroups( Role.Designer ).Length > 0 )
				menus.Add( new ContentMenuDef( "MenuItem.Invitation", MenuImage.Invitation, content =>
				{
					var dialog = new InvitationDialog();
					if( dialog.ShowDialog() != DialogResult.OK )
						return;
					// Sends one invitation: a one-entry dictionary maps the chosen role to a
					// single contact built from the dialog's name and e-mail.
					var r = ServiceClient.TorviviaServiceClient.Invite( new InviteArg()
					{
						GroupId = dialog.SelectedGroup.Id,
						Invitations = new Dictionary<Role, SimpleContact[]>(1)
						{ {
							  dialog.SelectedRole,
							  new[] {
								  new SimpleContact()
								  {
									  Name = dialog.FullName,
									  EMail = dialog.EMail
								  }
							  }
						  }
						}
					} );
					if( r.Result == InviteResult.Successfully )
						TorviviaMessageBox.ShowInfo( "Message.InvitationSended", MessageBoxIcon.Asterisk );
					else
					{
						// A failed result is logged together with this item and shown as an error;
						// no exception leaves the handler.
						new ClientExceptions.LogMessage( string.Format( "Error: sending invitation resulted '{0}' in '{1}'.", r.Result, this ) );
						TorviviaMessageBox.ShowError( "Message.ErrorSendingInvitation", true );
					}
				} ) );
			return menus;
		}

		bool IToolboxItem.EqualsForToolbox( IToolboxItem other )
		{
			// Only the one instance exists, so reference identity is enough.
			return ReferenceEquals( this, other );
		}

		public ToolBoxItemType ToolBoxItemType
		{
			get
			{
				return WindowsClient.ToolBoxItemType.Contacts;
			}
		}

		#endregion

		[CanBeNull]
		internal static TorviviaUser TryGetUser( Guid id )
		{
			TorviviaUser result;
			lock( Sync )
			{
				// Leaves result null when the id is not cached.
				UserCache.TryGetValue( id, out result );
				return result;
			}
		}

		[NotNull]
		internal static TorviviaUser GetUser( Guid id )
		{
			// The indexer throws KeyNotFoundException for an unknown id, unlike TryGetUser.
			lock( Sync )
				return UserCache[id];
		}

		[NotNull]
		internal static TorviviaUser Me
		{
			get
			{
				// Throws if the signed-in user is not cached yet, for example before any
				// GetContacts.
				lock( Sync )
					return UserCache[LogonDialog.AuthenticatedUserId];
			}
		}

		[NotNull]
		internal static TorviviaUser[] GetContacts( bool withoutSelf )
		{
			try
			{
				TorviviaUser me = null;
				TorviviaUser[] users = null;
				lock( Sync )
				{
					// Inside the deadline the cache is snapshotted; otherwise the deadline moves
					// forward before the lock is released, so concurrent callers read the cache
					// while this one fetches outside the lock.
					if( _nextCallOfContactsTime > DateTime.UtcNow.Ticks )
					{
						UserCache.TryGetValue( LogonDialog.AuthenticatedUserId, out me );
						users = UserCache.Values.ToArray( NullOrEmptyConversion.NoConversion );
					}
					else
						_nextCallOfContactsTime = DateTime.UtcNow.Ticks + NextCallOfContactsSpan;
				}
				if( users == null )
				{
					var response = ServiceClient.TorviviaServiceClient.GetContacts( new GetContactsArg() );
					// On a failed reply the current cache is returned, and the deadline stays
					// advanced.
					if( response.Result != GetContactsResult.Successfully )
					{
						lock( Sync )
						{
							UserCache.TryGetValue( LogonDialog.AuthenticatedUserId, out me );
							users = UserCache.Values.ToArray( NullOrEmptyConversion.NoConversion );
						}
					}
					else
					{
						// A null user list counts as empty; otherwise names and icons are
						// requested for the returned ids.
						if( response.Users == null )
							response.Users = Empty<TorviviaUser>.Array;
						else
							Cache.ProvideNamesAndIcons( Array.ConvertAll( response.Users, TorviviaContent.GetContentId ) );

						lock( Sync )
						{
							UserCache.TryGetValue( LogonDialog.AuthenticatedUserId, out me );

							// Merge state from actual contacts.
							TorviviaUser cached;
							// Swaps each returned user for the cached object with the same id, so
							// existing instances and the state UpdateUserState set on them
							// survive.
							for( var i = response.Users.Length; --i >= 0; )
								if( UserCache.TryGetValue( response.Users[i].Id, out cached ) )
									response.Users[i] = cached;

							// Users absent from the reply are dropped here.
							UserCache.Clear();
							foreach( var user in response.Users )
								UserCache[user.Id] = user;

							// If the reply omits the signed-in user, they are re-added. me becomes
							// null because response.Users already lacks them, so the final filter
							// must not run.
							if( me != null &&
								!UserCache.ContainsKey( me.Id ) )
							{
								UserCache[me.Id] = me;
								me = null;
								users = withoutSelf ? response.Users : UserCache.Values.ToArray( NullOrEmptyConversion.NoConversion );
							}
							else
								users = response.Users;
						}
					}
				}
				Array.Sort( users, TorviviaContent.UserNameComparer );
				// With withoutSelf, the signed-in user's entry is removed through
				// me.IsDifferentRef.
				return withoutSelf && me != null ? Array.FindAll( users, me.IsDifferentRef ) : users;
			}
			catch
			{
				// Any failure yields an empty list rather than an exception.
				return Empty<TorviviaUser>.Array;
			}
		}

		/// <summary>
		/// Does nothing if an equal user is cached. The event fires for a new user not LoggedOff or
		/// for a changed state, and the toolbox is re-shown when it displays this user.
		/// </summary>
		internal static void UpdateUser( [NotNull] TorviviaUser user )
		{
			TorviviaUser oldUser;
			lock( Sync )
			{
				UserCache.TryGetValue( user.Id, out oldUser );
				if( oldUser != null &&
					oldUser.Equals( user ) )
					return;
				UserCache[user.Id] = user;
			}
			if( ( oldUser == null && user.UserState != UserState.LoggedOff ) ||
				( oldUser != null && oldUser.UserState != user.UserState ) )
				Instance.deb.InvokeAction( user.Id, user.UserState );
			if( Program.MainForm != null &&
				Program.MainForm.Toolbox.ContentId == user.Id )
				Program.MainForm.Toolbox.Show( user, null, true, ToolboxTab.None, false, null );
		}

		/// <summary>
		/// Changes the cached object in place. Unknown ids and unchanged states are ignored.
		/// </summary>
		internal static void UpdateUserState( Guid userId, UserState state )
		{
			TorviviaUser user;
			lock( Sync )
			{
				if( !UserCache.TryGetValue( userId, out user ) ||
					user.UserState == state )
					return;
				user.UserState = state;
			}
			Instance.deb.InvokeAction( user.Id, state );
			if( Program.MainForm.Toolbox.ContentId == userId )
				Program.MainForm.Toolbox.Show( user, null, false, ToolboxTab.None, false, null );
		}

		/// <summary>
		/// Makes one GetContact service call per id; this method neither reads the replies nor
		/// touches the cache.
		/// </summary>
		internal static void UpdateUsers( [NotNull] IEnumerable<Guid> contactsToReload )
		{
			foreach( var id in contactsToReload )
				ServiceClient.TorviviaServiceClient.GetContact( new GetContactArg()
				{
					UserId = id
				} );
		}

		internal static void Refresh()
		{
			// A zero deadline makes the GetContacts below call the service.
			lock( Sync )
				_nextCallOfContactsTime = 0;
			GetContacts( false );
		}

		internal static int Count
		{
			get
			{
				// Within the deadline it returns the cached count; otherwise it reloads once
				// through GetContacts and then counts, so a failed fetch still yields the old
				// count.
				lock( Sync )
					if( _nextCallOfContactsTime > DateTime.UtcNow.Ticks )
						return UserCache.Count;
				GetContacts( false );
				lock( Sync )
					return UserCache.Count;
			}
		}
	}
#pragma warning restore 618
}
