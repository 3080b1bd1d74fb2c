/*
 * Hands a message to the system's Simple MAPI mail client. Recipient and RecipientCollection hold
 * addresses and turn them into MapiRecipDesc structures packed into one unmanaged block.
 * MapiMailTool packs its file list the same way, fills a MapiMessage and calls MAPISendMail on a
 * worker thread. Both unmanaged blocks must stay allocated until MAPISendMail returns; recipients
 * are freed by disposing InteropRecipientCollection and files by FreeFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ZALVITRO.Utilities;

namespace NorvaRel
{
	/// <summary>One recipient (email address, name and type).</summary>
	public sealed class Recipient
	{
		/// <summary>
		/// Recipients built without an explicit type are To recipients.
		/// </summary>
		private readonly MapiMailTool.RecipientType _recipientType = MapiMailTool.RecipientType.To;
		private readonly String _address, _displayName;

		/// <summary>Initializes a new instance, setting the email address of the recipient.</summary>
		/// <param name="address">The recipient's email address.</param>
		public Recipient(String address)
		{
			_address = address;
		}

		/// <summary>Initializes a new instance, setting the email address and the display name of the recipient.</summary>
		/// <param name="address">The recipient's email address.</param>
		/// <param name="displayName">The recipient's display name.</param>
		public Recipient(String address, String displayName)
		{
			_address = address;
			_displayName = displayName;
		}

		/// <summary>Initializes a new instance, setting the email address and the recipient type.</summary>
		/// <param name="address">The recipient's email address.</param>
		/// <param name="recipientType">The recipient type.</param>
		public Recipient(String address, MapiMailTool.RecipientType recipientType)
		{
			_address = address;
			_recipientType = recipientType;
		}

		/// <summary>Initializes a new instance, setting the email address, display name and the recipient type.</summary>
		/// <param name="address">The recipient's email address.</param>
		/// <param name="displayName">The recipient's display name.</param>
		/// <param name="recipientType">The recipient type.</param>
		public Recipient(String address, String displayName, MapiMailTool.RecipientType recipientType)
		{
			_address = address;
			_displayName = displayName;
			_recipientType = recipientType;
		}

		/// <summary>Returns an interop representation of the recipient.</summary>
		/// <returns>An interop representation of the recipient.</returns>
		internal MapiMailTool.MAPIHelperInterop.MapiRecipDesc GetInteropRepresentation()
		{
			var retValue = new MapiMailTool.MAPIHelperInterop.MapiRecipDesc();
			// Without a display name, the address itself goes into Name and Address stays null;
			// with one, both fields are filled.
			if (_displayName == null)
				retValue.Name = _address;
			else
			{
				retValue.Name = _displayName;
				retValue.Address = _address;
			}
			// The enum's numbers are written as the recipient class, so To, CC and BCC must keep
			// the values 1, 2 and 3.
			retValue.RecipientClass = (Int32)_recipientType;
			return retValue;
		}
	}

	/// <summary>A strongly typed collection of <see cref="Recipient">Recipient</see> objects.</summary>
	/// <seealso cref="Recipient">Recipient</seealso>
	/// <seealso cref="CollectionBase">CollectionBase</seealso>
	public sealed class RecipientCollection : System.Collections.CollectionBase
	{
		/// <summary>Adds a recipient object to this collection.</summary>
		/// <param name="value">The <see cref="Recipient">Recipient</see> object to add.</param>
		public void Add(Recipient value)
		{
			List.Add(value);
		}

		/// <summary>Adds a recipient object to this collection.</summary>
		/// <param name="address">The email address of the recipient.</param>
		public void Add(String address)
		{
			Add(new Recipient(address));
		}

		/// <summary>Adds a recipient object to this collection.</summary>
		/// <param name="address">The email address of the recipient.</param>
		/// <param name="displayName">The display name of the recipient.</param>
		public void Add(String address, String displayName)
		{
			Add(new Recipient(address, displayName));
		}

		/// <summary>Adds a recipient object to this collection.</summary>
		/// <param name="address">The email address of the recipient.</param>
		/// <param name="recipientType">The recipient type - To, CC or BCC.</param>
		public void Add(String address, MapiMailTool.RecipientType recipientType)
		{
			Add(new Recipient(address, recipientType));
		}

		/// <summary>Adds a recipient object to this collection.</summary>
		/// <param name="address">The email address of the recipient.</param>
		/// <param name="displayName">The display name of the recipient.</param>
		/// <param name="recipientType">The recipient type - To, CC or BCC.</param>
		public void Add(String address, String displayName, MapiMailTool.RecipientType recipientType)
		{
			Add(new Recipient(address, displayName, recipientType));
		}

		public Recipient this[Int32 index]
		{
			get
			{
				// CollectionBase stores objects, so the cast is needed; an index outside 0 to
				// Count-1 throws.
				return (Recipient)List[index];
			}
		}

		/// <summary>Returns an interop representation of the recipient collection.</summary>
		/// <returns>An interop representation of the recipient collection.</returns>
		internal InteropRecipientCollection GetInteropRepresentation()
		{
			return new InteropRecipientCollection(this);
		}

		/// <summary>
		/// Owns an unmanaged array of MapiRecipDesc that is filled at construction and freed by
		/// Dispose. Because it is a struct, copies share the same handle, so only one copy may be
		/// disposed.
		/// </summary>
		internal struct InteropRecipientCollection : IDisposable
		{
			#region Private Variables
			private IntPtr _handle;
			private Int32 _count;
			#endregion

			#region Constructor
			public InteropRecipientCollection(RecipientCollection outer)
			{
				_count = outer.Count;
				// An empty collection allocates nothing and hands MAPI a zero pointer.
				if (_count == 0)
				{
					_handle = IntPtr.Zero;
					return;
				}

				var structSize = Marshal.SizeOf(typeof(MapiMailTool.MAPIHelperInterop.MapiRecipDesc));
				// Recipients sit back to back, so three recipients take three times the struct
				// size, and the pointer advances by that size per entry.
				_handle = Marshal.AllocHGlobal(_count * structSize);
				var currentPtr = _handle.ToInt64();
				foreach (Recipient recipient in outer)
				{
					// StructureToPtr copies the strings into unmanaged ANSI memory; false is
					// passed because the fresh block has no old contents to free.
					Marshal.StructureToPtr(recipient.GetInteropRepresentation(), new IntPtr(currentPtr), false);
					currentPtr += structSize;
				}
			}
			#endregion

			#region Internal Properties
			public IntPtr Handle
			{
				get
				{
					return _handle;
				}
			}
			#endregion

			#region Public Methods
			public void Dispose()
			{
				if (_handle == IntPtr.Zero)
					return;

				var structType = typeof(MapiMailTool.MAPIHelperInterop.MapiRecipDesc);
				var structSize = Marshal.SizeOf(structType);
				Int64 currentPtr = _handle.ToInt64();
				for (var i = 0; i < _count; i++)
				{
					// DestroyStructure frees the string copies made by StructureToPtr before the
					// block itself is released.
					Marshal.DestroyStructure(new IntPtr(currentPtr), structType);
					currentPtr += structSize;
				}
				Marshal.FreeHGlobal(_handle);
				// Zeroing the handle makes a second Dispose on this instance a no-op.
				_handle = IntPtr.Zero;
				_count = 0;
			}
			#endregion
		}
	}

	/// <summary>
	/// Opens the default mail program's new-message window through Simple MAPI with the body and
	/// files given. The window is built on its own STA thread; ShowDialog returns once MAPI has the
	/// message, so errors past that point go to LogErrorMessage instead of the caller.
	/// </summary>
	public class MapiMailTool
	{
		public enum RecipientType
		{
			To = 1,
			CC = 2,
			BCC = 3
		}

		/// <summary>
		/// Flag asking MAPISendMail to show the compose window to the user.
		/// </summary>
		private const Int32 MapiDialog = 0x8;
		/// <summary>
		/// Return code 0 means success and 1 means the user cancelled; only larger codes count as
		/// errors.
		/// </summary>
		private const Int32 MapiUserAbort = 1;

		private readonly RecipientCollection _recipients = new RecipientCollection();
		/// <summary>
		/// The worker signals this once the message is filled in or has failed, which releases the
		/// caller of ShowDialog.
		/// </summary>
		private readonly ManualResetEvent _messageBuilt = new ManualResetEvent(false);
		private readonly List<String> _files = new List<String>();

		/// <summary>
		/// Paths of files to attach; each is sent under its bare file name.
		/// </summary>
		public List<String> Files
		{
			get { return _files; }
		}

		public String Body { get; set; }

		public Action<String> LogErrorMessage { get; set; }

		public void ShowDialog()
		{
			// The worker is a background thread in a single-threaded apartment, so an open mail
			// window does not keep the process alive.
			var thread = new Thread(ShowMail) { IsBackground = true };
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			_messageBuilt.WaitOne();
			_messageBuilt.Reset();
		}

		private void ShowMail()
		{
			var message = new MAPIHelperInterop.MapiMessage();
			try
			{
				// The using frees the recipient block only after MAPISendMail has returned.
				using (var recipients = _recipients.GetInteropRepresentation())
				{
					message.NoteText = Body;
					message.Recipients = recipients.Handle;
					message.RecipientCount = _recipients.Count;
					// FileCount is filled through the out parameter in the same step as the Files
					// pointer, so the two agree.
					message.Files = AllocFiles(out message.FileCount);
					// Signalling before the blocking MAPISendMail call lets ShowDialog return
					// while the mail window is still open.
					_messageBuilt.Set();
					var error = MAPIHelperInterop.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiDialog, 0);
					if (error > MapiUserAbort)
						LogError("MAPISendMail failed with error " + error);
				}
			}
			catch (Exception ex)
			{
				// Exceptions on this thread cannot reach the caller, so they are reported through
				// LogErrorMessage like MAPI error codes.
				LogError("MAPISendMail failed: " + ex.Message);
			}
			finally
			{
				// This runs on every path; the second Set releases ShowDialog even when building
				// the message threw before the first one.
				FreeFiles(message);
				_messageBuilt.Set();
			}
		}

		private void LogError(String message)
		{
			// With no handler set, errors are dropped.
			if (LogErrorMessage != null)
				LogErrorMessage(message);
		}

		private IntPtr AllocFiles(out Int32 fileCount)
		{
			fileCount = _files.Count;
			if (fileCount == 0)
				return IntPtr.Zero;

			var structSize = Marshal.SizeOf(typeof(MAPIHelperInterop.MapiFileDesc));
			var handle = Marshal.AllocHGlobal(fileCount * structSize);
			var currentPtr = handle.ToInt64();
			foreach (var file in _files)
			{
				// Position -1 leaves placement of the attachment to the mail client.
				var fileDesc = new MAPIHelperInterop.MapiFileDesc { Position = -1, Path = file, Name = Path.GetFileName(file) };
				Marshal.StructureToPtr(fileDesc, new IntPtr(currentPtr), false);
				currentPtr += structSize;
			}
			return handle;
		}

		/// <summary>
		/// MapiMessage is a class, so zeroing Files here is also seen through the caller's
		/// reference.
		/// </summary>
		private static void FreeFiles(MAPIHelperInterop.MapiMessage message)
		{
			if (message.Files == IntPtr.Zero)
				return;

			var structType = typeof(MAPIHelperInterop.MapiFileDesc);
			var structSize = Marshal.SizeOf(structType);
			var currentPtr = message.Files.ToInt64();
			for (var i = 0; i < message.FileCount; i++)
			{
				Marshal.DestroyStructure(new IntPtr(currentPtr), structType);
				currentPtr += structSize;
			}
			Marshal.FreeHGlobal(message.Files);
			message.Files = IntPtr.Zero;
		}

		/// <summary>The structures and entry point of Simple MAPI (MAPI32.DLL).</summary>
		internal static class MAPIHelperInterop
		{
			/// <summary>
			/// These layouts are the Simple MAPI structures in field order with ANSI strings;
			/// fields must not be reordered or retyped.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			public sealed class MapiMessage
			{
				public Int32 Reserved;
				public String Subject;
				public String NoteText;
				public String MessageType;
				public String DateReceived;
				public String ConversationID;
				public Int32 Flags;
				public IntPtr Originator;
				public Int32 RecipientCount;
				public IntPtr Recipients;
				public Int32 FileCount;
				public IntPtr Files;
			}

			[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			public sealed class MapiRecipDesc
			{
				public Int32 Reserved;
				public Int32 RecipientClass;
				public String Name;
				public String Address;
				public Int32 EntryIdSize;
				public IntPtr EntryId;
			}

			[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			public sealed class MapiFileDesc
			{
				public Int32 Reserved;
				public Int32 Flags;
				public Int32 Position;
				public String Path;
				public String Name;
				public IntPtr FileType;
			}

			/// <summary>
			/// A class parameter is marshaled as a pointer to the structure, which is what
			/// MAPISendMail takes.
			/// </summary>
			[DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
			public static extern Int32 MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, Int32 flags, Int32 reserved);
		}
	}
}
