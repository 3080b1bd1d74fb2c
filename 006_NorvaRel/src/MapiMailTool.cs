using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ZALVITRO.Utilities;

namespace NorvaRel
{
	/// <summary>One recipient (email address, name and type).</summary>
	public sealed class Recipient
	{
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
			if (_displayName == null)
				retValue.Name = _address;
			else
			{
				retValue.Name = _displayName;
				retValue.Address = _address;
			}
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
				return (Recipient)List[index];
			}
		}

		/// <summary>Returns an interop representation of the recipient collection.</summary>
		/// <returns>An interop representation of the recipient collection.</returns>
		internal InteropRecipientCollection GetInteropRepresentation()
		{
			return new InteropRecipientCollection(this);
		}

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
				if (_count == 0)
				{
					_handle = IntPtr.Zero;
					return;
				}

				var structSize = Marshal.SizeOf(typeof(MapiMailTool.MAPIHelperInterop.MapiRecipDesc));
				_handle = Marshal.AllocHGlobal(_count * structSize);
				var currentPtr = _handle.ToInt64();
				foreach (Recipient recipient in outer)
				{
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
					Marshal.DestroyStructure(new IntPtr(currentPtr), structType);
					currentPtr += structSize;
				}
				Marshal.FreeHGlobal(_handle);
				_handle = IntPtr.Zero;
				_count = 0;
			}
			#endregion
		}
	}
}
