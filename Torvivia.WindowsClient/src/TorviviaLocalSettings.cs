/*
 * Keeps one process-wide settings instance that holds saved logon entries, and persists it as XML
 * with DataContractSerializer to localsettings.xml under the user's local application data folder.
 * Load replaces the instance from disk and Save writes it back. Between those calls, SetPassword,
 * RemovePassword and GetPassword edit and read the in-memory list, keyed on URL plus username.
 * Passwords are kept in their WindowsCryptor-encrypted form and decrypted only when read.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Path = System.IO.Path;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Class which contains application settings.
	/// </summary>
	[DataContract]
	public class TorviviaLocalSettings
	{
		#region CONSTANTS

		internal static readonly string LocalApplicationPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "torvivia");

		/// <summary>
		/// The name of the local settings file.
		/// </summary>
		private const string LocalSettings = "localsettings.xml";

		#endregion

		#region FIELDS

		/// <summary>
		/// Starts as an empty instance, so the password methods work before Load has succeeded or
		/// when it never does; Load swaps in the deserialized object.
		/// </summary>
		private static TorviviaLocalSettings _instance = new TorviviaLocalSettings();
		private static readonly object Sync = new object();
		private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(TorviviaLocalSettings));

		[DataMember(IsRequired = false, EmitDefaultValue = false, Order = 0, Name = "LogonData")]
		private List<LogonData> _logonData;

		#endregion

		#region PROPERTIES

		#endregion

		#region CONSTRUCTORS

		private TorviviaLocalSettings() { }

		#endregion

		#region METHODS

		#region Private STATIC

		/// <summary>
		/// Creates the folder on every read if it is missing, so Save can open the file without a
		/// missing-directory error.
		/// </summary>
		private static string LocalSettingsFile
		{
			get
			{
				if (!Directory.Exists(LocalApplicationPath))
				{
					Directory.CreateDirectory(LocalApplicationPath);
				}
				return Path.Combine(LocalApplicationPath, LocalSettings);
			}
		}

		#endregion

		#region Internal STATIC

		internal static bool Load()
		{
			lock (Sync)
			{
				try
				{
					if (!File.Exists(LocalSettingsFile))
					{
						return false;
					}
					using (FileStream stream = FileTool.GetReadFileStream(LocalSettingsFile))
					{
						_instance = (TorviviaLocalSettings)Serializer.ReadObject(stream);
					}
					return true;
				}
				catch
				{
					// Any read or deserialization error returns false and leaves _instance as it
					// was, because the assignment runs only after ReadObject succeeds.
					return false;
				}
			}
		}

		internal static bool Save()
		{
			lock (Sync)
			{
				try
				{
					// FileMode.Create truncates an existing file, so the write replaces all of the
					// previous content.
					using (FileStream stream = FileTool.GetFileStream(LocalSettingsFile, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						Serializer.WriteObject(stream, _instance);
					}
					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		internal static void RemovePassword(string url, string username)
		{
			List<LogonData> logs = _instance._logonData;
			if (logs != null)
			{
				// Removes only the first entry that matches both URL and username.
				LogonData ld = logs.Find(item => (item.Url == url) && (item.Username == username));
				if (ld != null)
				{
					logs.Remove(ld);
				}
			}
		}

		internal static void SetPassword(string url, string username, string password)
		{
			// Encrypted before the lookup, so both a new entry and an updated one hold the
			// encrypted text.
			password = WindowsCryptor.EncryptString(password);
			List<LogonData> logs = _instance._logonData;
			if (logs == null)
			{
				_instance._logonData = logs = new List<LogonData>();
			}
			// An existing URL and username pair is updated in place, so this method keeps one
			// entry per pair.
			LogonData ld = logs.Find(item => (item.Url == url) && (item.Username == username));
			if (ld != null)
			{
				ld.Password = password;
				return;
			}
			logs.Add(new LogonData(url, username, password));
		}

		internal static string GetPassword(string url, string username)
		{
			lock (Sync)
			{
				List<LogonData> logs = _instance._logonData;
				if (logs != null)
				{
					foreach (var ld in logs)
					{
						if ((ld.Url == url) && (ld.Username == username))
						{
							return WindowsCryptor.DecryptString(ld.Password);
						}
					}
				}
				// No list or no match yields an empty string, not null.
				return string.Empty;
			}
		}

		#endregion

		#endregion

		[DataContract]
		private sealed class LogonData
		{
			[DataMember(IsRequired = true)]
			public readonly string Url;

			[DataMember(IsRequired = true)]
			public readonly string Username;

			[DataMember(IsRequired = false)]
			public string Password;

			internal LogonData(string url, string username, string password)
			{
				Url = url;
				Username = username;
				Password = password;
			}
		}
	}
}
