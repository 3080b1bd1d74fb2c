/*
 * Keeps the client's user settings in one static instance and reads and writes it as XML with
 * DataContractSerializer in the roaming application-data folder. Load first moves a settings file
 * from the older local-data folder to the roaming folder, then replaces the instance with the
 * deserialized one. OnDeserialized then migrates obsolete list-view members into the newer
 * data-view members. Most static properties and helpers take the shared Sync lock around each
 * field access, so threads never see a half-written value. Changes stay in memory until Save
 * writes the whole instance back, including members only kept for reading older files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using SortCriteria = Torvivia.WindowsClient.TorviviaServiceReference.SortCriteria;

namespace Torvivia.WindowsClient
{
    /// <summary>
    ///  Threadsichere Verwaltung aller Einstellungen für den TorviviaClient.
    /// </summary>
    [DataContract]
    internal sealed class TorviviaClientSettings
    {
        /// <summary>
        /// Starts as a constructed instance, so callers get the constructor defaults when Load is
        /// never called, finds no file or fails; a successful Load swaps in a new object.
        /// </summary>
        private static TorviviaClientSettings _instance = new TorviviaClientSettings();
        /// <summary>
        /// Guards _instance and all its fields; Load and Save hold it for the whole file operation,
        /// so property access from other threads waits until the file is read or written.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// Built once for the type and used only inside the Sync lock by Load and Save.
        /// </summary>
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof (TorviviaClientSettings));

        /// <summary>
        /// The same file name is used in the old local folder and in the roaming folder, which lets
        /// Load move one onto the other.
        /// </summary>
        private const string UserSettings = "usersettings.xml";
        /// <summary>
        /// Earlier location of the settings file, which Load still checks, and the base of the log
        /// folder below.
        /// </summary>
        internal static readonly string LocalApplicationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "torvivia");
        internal static readonly string LogsPath = Path.Combine(LocalApplicationPath, "LogFiles");

        /// <summary>Verfügt über Informationen, wann der Benutzer sich mit welchem Benutzernamen an welchem Torvivia-Server eingeloggt hat.</summary>
        [DataContract]
        private sealed class LogonData
        {
            /// <summary>
            /// Together with Username this identifies one history entry; the LogonUserName setter
            /// never adds a second entry with the same pair.
            /// </summary>
            [DataMember(IsRequired = true)]
            public readonly string Url;

            [DataMember(IsRequired = true)]
            public readonly string Username;

            /// <summary>
            /// Compared by the LogonUserName getter to pick the most recent entry for the current
            /// server; default DateTime.MinValue on the empty sentinel.
            /// </summary>
            [DataMember(IsRequired = true)]
            public DateTime LogonDate;

            /// <summary>
            /// Gives a sentinel with null Url and Username and a LogonDate of DateTime.MinValue, so
            /// any real entry is later than it.
            /// </summary>
            internal LogonData()
            {}

            internal LogonData(string url, string username)
            {
                Url = url;
                Username = username;
                // Local time of the logon; the setter refreshes it on repeated logons instead of
                // adding entries.
                LogonDate = DateTime.Now;
            }
        }


        /// <summary>
        /// With EmitDefaultValue false, members holding null, false, zero, Guid.Empty or an empty
        /// Rectangle are left out of the file, and a missing element leaves the field at its
        /// default after reading.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 0, Name = "ServiceBaseUrl")]
        private String _serviceBaseUrl;

        /// <summary>
        /// Single user name read only as a fallback by the LogonUserName getter; the setter clears
        /// it once a per-server history entry exists.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 1, Name = "LogonUserName")]
        private String _logonUserName;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 2, Name = "SupressFirstHelp")]
        private bool _supressFirstHelp;

        /// <summary>
        /// Kept as a member so older files with this element still read into a slot; OnDeserialized
        /// sets it to null, so it is then left out when saving.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 3, Name = "HotKey")]
        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        private string _hotKey;

        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 4, Name = "HotKeyModifier")]
        private string _hotKeyModifier;


        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 5, Name = "MainFormMaximized")]
        private bool _mainFormMaximized;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 6, Name = "MainFormBounds")]
        private Rectangle _mainFormBounds;


        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 7, Name = "ToolboxState")]
        private ToolboxState _toolboxState;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 8, Name = "ToolboxBounds")]
        private Rectangle _toolboxBounds;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 9, Name = "ToolboxDockedWidth")]
        private int _toolboxDockedWidth;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 10, Name = "ToolboxHidePreview")]
        private bool _toolboxHidePreview;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 11, Name = "ToolboxPreviewHeight")]
        private int _toolboxPreviewHeight;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 12, Name = "ToolboxEmbeddedWidth")]
        private int _toolboxEmbeddedWidth;


        /// <summary>
        /// Null until first touched; several helpers create it on demand, and TorviviaServers adds
        /// a default entry when the stored list is empty.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 13, Name = "TorviviaServers")]
        private List<TorviviaServerId> _torviviaServers;


        /// <summary>
        /// Logon history per server URL and user name, used by LogonUserName in place of the single
        /// _logonUserName.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 14, Name = "LogonData")]
        private List<LogonData> _logonData;


        /// <summary>
        /// Only read during migration in OnDeserialized, which then resets it.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 15, Name = "ContentListViewType")]
        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        private ListViewViewType _contentListViewType;

        /// <summary>
        /// Empty until InstanceId is first read, which creates and stores a new Guid.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 16, Name = "InstanceId")]
        private Guid _instanceId;

        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 17, Name = "GroupsListViewType")]
        private ListViewViewType _groupsListViewType;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 18, Name = "ContactsListViewType")]
        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        private ListViewViewType _contactsListViewType;

        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 19, Name = "SearchListViewType")]
        private ListViewViewType _searchListViewType;

        /// <summary>
        /// Plain width value with no range check; zero means nothing was stored.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 20, Name = "LeftPanelWidth")]
        private int _leftPanelWidth;


        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 21, Name = "VirtualPrinterGroupId")]
        private Guid _virtualPrinterGroupId;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 22, Name = "SupressPrinterSetup")]
        private bool _suppressPrinterSetup;




        /// <summary>
        /// Guid.Empty means no default target group is set, as with the virtual-printer group
        /// above.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 23, Name = "SendToGroupId")]
        private Guid _sendToGroupId;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 24, Name = "TorviviaNetworkPK")]
        private string _torviviaNetworkPK;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 25, Name = "ImageEditFormBounds")]
        private Rectangle _imageEditFormBounds;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 26, Name = "AutoLogin")]
        private bool _autoLogin;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 27, Name = "GroupContentListViewTypes")]
        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        private Dictionary<Guid, ListViewViewType> _groupContentListViewTypes;

        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 28, Name = "GroupContentSortCriterium")]
        private Dictionary<Guid, SortCriteria> _groupContentSortCriterium;

        [Obsolete("Wird nicht mehr benötigt, ist nur da, damit das deserialisieren klappt")]
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 29, Name = "GroupContentSortAscending")]
        private Dictionary<Guid, bool> _groupContentSortAscending;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 30, Name = "OpenContentWithPreview")]
        private bool _openContentWithPreview;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 31, Name = "VirtualPrinterFormat")]
        private string _virtualPrinterFormat;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 32, Name = "WrongDpiShown")]
        private bool _wrongDpiShown;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 33, Name = "HideAnnotations")]
        private bool _hideAnnotations;


        /// <summary>
        /// Per-group view type, filled by SetGroupContentDataViewType or migrated from
        /// _groupContentListViewTypes; a missing key or the default value reads as LargeIcon.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 34, Name = "GroupContentDataViewTypes")]
        private Dictionary<Guid, DataViewType> _groupContentDataViewTypes;

        /// <summary>
        /// Only written when a group is set to Details; it holds whether Details means personal
        /// details. Order 42 places it after Order 41 in the XML, not next to Order 34.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 42, Name = "GroupContentDataViewDetailsPersonal")]
        private Dictionary<Guid, bool> _groupContentDataViewDetailsPersonal;

        /// <summary>
        /// The constructor and OnDeserialized make sure it never stays at the default value, which
        /// the SearchDataViewType getter would still map to LargeIcon.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 35, Name = "SearchDataViewType")]
        private DataViewType _searchDataViewType;

        /// <summary>
        /// Order 44 puts this element after the authentication type in the file although it is
        /// declared here.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 44, Name = "RecycleBinDataViewType")]
        private DataViewType _recycleBinDataViewType;


        /// <summary>
        /// Nullable so that null means never chosen; the StampsListViewType getter turns null into
        /// Preview and stores it.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 36, Name = "StampListViewType")]
        private ListViewViewType? _stampListViewType;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 37, Name = "ExportDialog.Path")]
        private string _exportPath;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 38, Name = "ExportDialog.Version")]
        private ExportDialog.SettingVersion _exportVersion;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 39, Name = "ExportDialog.Properties")]
        private ExportDialog.SettingProperties _exportProperties;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 40, Name = "ExportDialog.FolderStructure")]
        private ExportDialog.SettingFolderStructure _exportFolderStructure;

        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 41, Name = "ExportDialog.Format")]
        private ExportDialog.SettingFormat _exportFormat;

        /// <summary>
        /// The default enum value reads as Username through the AuthenticationType property.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = 43, Name = "LoginDialog.AuthenticationType")]
        private AuthenticationType _authenticationType;

        /// <summary>
        /// Kept sorted ascending so MessageIsRead can binary-search it; Order Int32.MaxValue writes
        /// it as the last element.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Order = Int32.MaxValue, Name = "ReadMessages")]
        private List<Guid> _readMessages;

        private TorviviaClientSettings()
        {
            // What OnDeserialized gives settings without stored view types: LanbeVo.DataViewType
            // has no member 0, which the serializer refuses to write.
            _searchDataViewType = DataViewType.LargeIcon;
            _recycleBinDataViewType = DataViewType.LargeIcon;
        }


        /// <summary>
        /// Runs after ReadObject has filled the fields from XML and before Load sorts
        /// _readMessages, so every deserialized instance is migrated before any property reads it.
        /// </summary>
        [OnDeserialized]
        [UsedImplicitly]
        private void OnDeserialized(StreamingContext context)
        {
            // nicht mehr benötigt -> default setzen, damit es nicht als veraltet erkannt wird
            _contactsListViewType = ListViewViewType.Icons;
            // Obsolete members are reset on every read, so their old values never reach the next
            // Save.
            _groupsListViewType = ListViewViewType.Icons;
            _hotKey = null;
            _hotKeyModifier = null;

            // migrieren content list to data view
            _contentListViewType = ListViewViewType.Icons; // AB V4.4.3

            // The old per-group sort dictionaries are dropped; null values are then omitted from
            // the saved file.
            _groupContentSortCriterium = null; // AB V4.4.3
            _groupContentSortAscending = null; // AB V4.4.3

            // Converts only when the old dictionary is present and the new one is absent, so a
            // file that already has the new member keeps it unchanged.
            if (_groupContentListViewTypes != null && _groupContentDataViewTypes == null)
            {
                _groupContentDataViewTypes = new Dictionary<Guid, DataViewType>(GuidComparer.Instance);
                // Old values other than Details, Icons and Preview are skipped; such groups later
                // read as LargeIcon through GetGroupContentDataViewType's fallback.
                foreach (var kvp in _groupContentListViewTypes)
                {
                    switch (kvp.Value)
                    {
                        case ListViewViewType.Details:
                            _groupContentDataViewTypes[kvp.Key] = DataViewType.Details;
                            break;
                        case ListViewViewType.Icons:
                            _groupContentDataViewTypes[kvp.Key] = DataViewType.LargeIcon;
                            break;
                        case ListViewViewType.Preview:
                            _groupContentDataViewTypes[kvp.Key] = DataViewType.SmallPreview;
                            break;
                    }
                }
            }
            // Cleared even when no conversion ran, so the old per-group view types are never
            // written again.
            _groupContentListViewTypes = null; // AB V4.4.3

            // Example: a stored entry {G: Icon} becomes {G: LargeIcon}; all other values stay as
            // they were.
            if (_groupContentDataViewTypes != null)
            {
                foreach (var kvp in _groupContentDataViewTypes.ToArray()) // ToArray da während der Iteration ein Wert ersetzt wird
                {
                    if (kvp.Value == DataViewType.Icon)
                    {
                        _groupContentDataViewTypes[kvp.Key] = DataViewType.LargeIcon; // IconsSmall wird nicht mehr unterstützt
                    }
                }
            }
            // A default value here means the file had no SearchDataViewType element. Example: an
            // old file with SearchListViewType Preview and no new member gets SmallPreview; with
            // no old value either, the default branch gives LargeIcon.
            if (_searchDataViewType == default(DataViewType))
            {
                switch (_searchListViewType)
                {
                    case ListViewViewType.Details:
                        _searchDataViewType = DataViewType.Details;
                        break;
                    case ListViewViewType.Preview:
                        _searchDataViewType = DataViewType.SmallPreview;
                        break;
                    default:
                        _searchDataViewType = DataViewType.LargeIcon;
                        break;
                }
            }
            else if (_searchDataViewType == DataViewType.Icon) // IconsSmall wird nicht mehr unterstützt
            {
                _searchDataViewType = DataViewType.LargeIcon;
            }
            // Reset after its value has been used for the search migration above.
            _searchListViewType = ListViewViewType.Icons;

            // Files without a RecycleBinDataViewType element end up with LargeIcon, as a newly
            // constructed instance does.
            if (_recycleBinDataViewType == default(DataViewType))
            {
                _recycleBinDataViewType = DataViewType.LargeIcon;
            }
        }


        /// <summary>
        /// Each read rebuilds the path and creates the roaming torvivia folder if it is missing, so
        /// callers can open the file at once.
        /// </summary>
        private static string RoamingSettingsFile 
        { 
            get 
            { 
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "torvivia");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return Path.Combine(path, UserSettings);
            } 
        }

        /// <summary>
        ///  Lädt die aktuellen Einstellungen aus der TorviviaClient-Benutzereinstellungsdatei.
        /// </summary>
        /// <returns>true wenn die Einstellungen geladen wurden, sonst false.</returns>
        internal static bool Load()
        {
            lock (Sync)
            {
                try
                {
                    // alte Dateispeicherung
                    var oldLocalFile = Path.Combine(LocalApplicationPath, UserSettings);
                    // A file in the old local folder takes precedence: any roaming file is deleted
                    // first and the local one moved into its place.
                    if (File.Exists(oldLocalFile))
                    {
                        FileTool.DeleteFile(RoamingSettingsFile);
                        FileTool.MoveFile(oldLocalFile, RoamingSettingsFile);
                    }

                    // Without a file the current instance is kept and false is returned.
                    if (!File.Exists(RoamingSettingsFile))
                    {
                        return false;
                    }

                    using (var fs = FileTool.GetReadFileStream(RoamingSettingsFile, 8192))
                    {
                        // If ReadObject throws, _instance is not replaced and the catch below
                        // returns false, so the previous settings stay in effect.
                        _instance = (TorviviaClientSettings) Serializer.ReadObject(fs);
                    }

                    // Sorted here because MessageIsRead binary-searches this list and
                    // AddReadMessage inserts into it by binary search.
                    if (_instance._readMessages != null)
                    {
                        _instance._readMessages.Sort();
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }


        /// <summary>
        ///  Speichert die aktuellen Einstellungen in die TorviviaClient-Benutzereinstellungsdatei.
        /// </summary>
        /// <returns>true wenn die Einstellungen gespeichert wurden, sonst false.</returns>
        internal static bool Save()
        {
            lock (Sync)
            {
                try
                {
                    // FileMode.Create replaces any existing file, and FileShare.None keeps other
                    // handles out while writing.
                    using (var fs = FileTool.GetFileStream(RoamingSettingsFile, FileMode.Create, FileAccess.Write, FileShare.None, 8192))
                    {
                        Serializer.WriteObject(fs, _instance);
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///  Die Basis-URL des Torvivia-Service.
        /// </summary>
        internal static String ServiceBaseUrl
        {
            get
            {
                lock (Sync)
                {
                    return _instance._serviceBaseUrl;
                }
            }
            set
            {
                lock (Sync)
                {
                    // Changing the base URL also changes which logon history entries LogonUserName
                    // reads and which server SelectedTorviviaServerName reports.
                    _instance._serviceBaseUrl = value;
                }
            }
        }


        /// <summary>
        ///  Der Name des Torvivia-Benutzers.
        /// </summary>
        internal static String LogonUserName
        {
            get
            {
                lock (Sync)
                {
                    // Sentinel with DateTime.MinValue, so the first entry matching the URL always
                    // replaces it.
                    var lastLogonUserName = new LogonData();
                    var logonData = _instance._logonData;
                    if (logonData != null)
                    {
                        // The ServiceBaseUrl getter takes Sync again; Monitor locks can be entered
                        // repeatedly by the same thread, so this nested lock does not block.
                        string url = ServiceBaseUrl;
                        foreach (var logonData_ in logonData)
                        {
                            // Keeps the entry with the latest date for the current URL; on equal
                            // dates the earlier list entry stays. Example: entries (A, x, 10:00),
                            // (A, y, 11:00), (B, z, 12:00) with ServiceBaseUrl A give y.
                            if (logonData_.Url == url && logonData_.LogonDate > lastLogonUserName.LogonDate)
                            {
                                lastLogonUserName = logonData_;
                            }
                        }
                    }

                    // When no entry matches the current URL, the sentinel's Username is null and
                    // the single legacy user name is returned, which may also be null.
                    return lastLogonUserName.Username ?? _instance._logonUserName;
                }
            }
            set
            {
                lock (Sync)
                {
                    var data = _instance._logonData;
                    if (data == null)
                    {
                        _instance._logonData = data = new List<LogonData>();
                    }

                    var url = ServiceBaseUrl;
                    // Matches both URL and user name, so each user on each server has one entry
                    // that is refreshed instead of duplicated.
                    var lastLogin = data.Find(ld => ld.Url == url && ld.Username == value);
                    if (lastLogin != null)
                    {
                        lastLogin.LogonDate = DateTime.Now;
                    }
                    else
                    {
                        data.Add(new LogonData(url, value));
                    }

                    // Clearing the legacy value means the getter only falls back to it for servers
                    // with no entry, and Save omits the element.
                    _instance._logonUserName = null;
                }
            }
        }


        /// <summary>
        ///  Legt fest ob die ersten Hilfe-Informationen beim Start des TorviviaClients nicht nochmals angezeigt werden sollen.
        /// </summary>
        internal static bool SupressFirstHelp
        {
            get
            {
                lock (Sync)
                {
                    return _instance._supressFirstHelp;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._supressFirstHelp = value;
                }
            }
        }

        /// <summary>
        ///  Legt fest, ob ein neuer Druckertreiber direkt nach der Installation konfiguriert werden soll.
        /// </summary>
        internal static bool SuppressPrinterSetup
        {
            get
            {
                lock (Sync)
                {
                    return _instance._suppressPrinterSetup;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._suppressPrinterSetup = value;
                }
            }
        }

        /// <summary>
        ///  Legt fest, ob das Hauptfenster im maximierten Zustand angezeigt wird.
        /// </summary>
        internal static bool MainFormMaximized
        {
            get
            {
                lock (Sync)
                {
                    return _instance._mainFormMaximized;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._mainFormMaximized = value;
                }
            }
        }

        /// <summary>
        ///  Legt die Bildschirmkoordinaten des Hauptfensters fest.
        /// </summary>
        internal static Rectangle MainFormBounds
        {
            get
            {
                lock (Sync)
                {
                    return _instance._mainFormBounds;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._mainFormBounds = value;
                }
            }
        }

        /// <summary>
        ///  Legt die Bildschirmkoordinaten des ImageEdit-Form-Fensters fest.
        /// </summary>
        internal static Rectangle ImageEditFormBounds
        {
            get
            {
                lock (Sync)
                {
                    return _instance._imageEditFormBounds;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._imageEditFormBounds = value;
                }
            }
        }


        /// <summary>
        ///  Legt fest, in welchem Zustand die Toolbox angezeigt wird.
        /// </summary>
        internal static ToolboxState ToolboxState
        {
            get 
            {
                lock (Sync)
                {
                    return _instance._toolboxState;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._toolboxState = value;
                }
            }
        }

        /// <summary>
        ///  Legt die Bildschirmkoordinaten des Toolboxfensters fest.
        /// </summary>
        internal static Rectangle ToolboxBounds
        {
            get 
            {
                lock (Sync)
                {
                    return _instance._toolboxBounds;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._toolboxBounds = value;
                }
            }
        }

        /// <summary>
        ///  Legt die Breite der Toolbox im angedockten Zustand fest.
        /// </summary>
        internal static int ToolboxDockedWidth
        {
            get 
            {
                lock (Sync)
                {
                    return _instance._toolboxDockedWidth;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._toolboxDockedWidth = value;
                }
            }
        }

        /// <summary>
        ///  Legt fest ob in der Toolbox eine Vorschau angezeigt werden soll.
        /// </summary>
        internal static bool ToolboxHidePreview
        {
            get 
            {
                lock (Sync)
                {
                    return _instance._toolboxHidePreview;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._toolboxHidePreview = value;
                }
            }
        }

        /// <summary>
        ///  Legt die Höhe der Vorschau in der Toolbox im angedockten Zustand fest.
        /// </summary>
        internal static int ToolboxPreviewHeight
        {
            get 
            {
                lock (Sync)
                {
                    return _instance._toolboxPreviewHeight;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._toolboxPreviewHeight = value;
                }
            }
        }

        /// <summary>
        ///  Legt die Breite der Toolbox im eingebetterten Zustand fest.
        /// </summary>
        internal static int ToolboxEmbeddedWidth
        {
            get 
            {
                lock (Sync)
                {
                    return _instance._toolboxEmbeddedWidth;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._toolboxEmbeddedWidth = value;
                }
            }
        }

        /// <summary>
        /// Legt fest ob beim öffnen des Content direkt der Vorschaudialog angezeigt wird.
        /// </summary>
        internal static bool OpenContentWithPreview
        {
            get
            {
                lock (Sync)
                {
                    return _instance._openContentWithPreview;
                }
            }
        }
        /// <summary>
        /// There is no setter; this toggle is the only way to change the value.
        /// </summary>
        internal static void ToggleOpenContentWithPreview()
        {
            lock (Sync)
            {
                _instance._openContentWithPreview = !_instance._openContentWithPreview;
            }
        }

        /// <summary>
        /// Legt fest ob alle Anmerkungen des Content angezeigt werden sollen.
        /// </summary>
        internal static bool ShowWithAnnotations
        {
            get
            {
                lock (Sync)
                {
                    // Stored inverted, so the default false means annotations are shown and only
                    // the hidden state is written to the file.
                    return !_instance._hideAnnotations;
                }
            }
        }

        internal static void ToggleShowWithAnnotations()
        {
            lock (Sync)
            {
                // Flips the stored hide flag, which flips ShowWithAnnotations.
                _instance._hideAnnotations = !_instance._hideAnnotations;
            }
        }

        /// <summary>
        /// Legt fest ob da der dialog bezüglich der falschen DPI bereits mal angezeigt wurde.
        /// </summary>
        internal static bool WrongDpiShown
        {
            get
            {
                lock (Sync)
                {
                    return _instance._wrongDpiShown;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._wrongDpiShown = value;
                }
            }
        }


        /// <summary>
        /// Die Breite des linken Bereiches im Hauptfenster.
        /// </summary>
        internal static int LeftPanelWidth
        {
            get
            {
                lock (Sync)
                {
                    return _instance._leftPanelWidth;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._leftPanelWidth = value;
                }
            }
        }

        /// <summary>
        /// Ermittelt ob mindestens ein TorviviaServer bekannt ist.
        /// </summary>
        internal static bool HasAnyTorviviaServers
        {
            get
            {
                lock (Sync)
                {
                    // Looks only at the stored list and does not count the default entry that
                    // TorviviaServers adds when the list is empty.
                    return _instance._torviviaServers.HasValues();
                }
            }
        }

        /// <summary>
        /// Ermittelt alle bekannten TorviviaServer oder fügt einen 'Torvivia NETWORK' ein falls nach keine bekannt ist.
        /// </summary>
        /// <remarks>
        /// Genau ein 'torvivia NETWORK' ist garantiert.
        /// </remarks>
        internal static TorviviaServerId[] TorviviaServers
        {
            get
            {
                lock (Sync)
                {
                    // When the stored list is null, a temporary list is used and the default entry
                    // appears only in the returned array; when a stored list exists but is empty,
                    // the entry is added to that list and is written by the next Save.
                    var servers = _instance._torviviaServers ?? new List<TorviviaServerId>();
                    if (servers.Count <= 0) // mindestens ein Eintrag für torvivia NETWORK muss vorhanden sein
                    {
                        servers.Add(new TorviviaServerId("torvivia NETWORK", new TorviviaServiceUrl("www.cloudserver.example").ServiceUrl));
                    }
                    // Returns a copy, so changes to the array do not affect the stored list.
                    return servers.ToArray();
                }
            }
        }

        /// <summary>Ermittelt die vorhandene TorviviaServerId für einen Namen.</summary>
        /// <param name="name">Der Name des TorviviaServer.</param>
        [CanBeNull]
        internal static TorviviaServerId GetTorviviaServerIdByName(string name)
        {
            lock (Sync)
            {
                // Reading by name also creates and stores an empty list when none exists; the
                // result is null when no name matches.
                var list = _instance._torviviaServers;
                if (list == null)
                {
                    _instance._torviviaServers = list = new List<TorviviaServerId>();
                }

                // Compares names with ==, which is case-sensitive. ContainsTorviviaServerName
                // ignores case.
                return list.Find(s => s.Name == name);
            }
        }


        /// <summary>
        /// Löscht den Eintrag für eine TorviviaServerId.
        /// </summary>
        internal static void DeleteTorviviaServerId(TorviviaServerId torviviaServerId)
        {
            // A null argument is ignored without taking the lock.
            if (torviviaServerId != null)
            {
                lock (Sync)
                {
                    var servers = _instance._torviviaServers;
                    if (servers == null)
                    {
                        _instance._torviviaServers = servers = new List<TorviviaServerId>();
                    }

                    // List.Remove deletes the first element equal to the argument by Equals and
                    // does nothing when none matches.
                    servers.Remove(torviviaServerId);
                }
            }
        }

        /// <summary>
        /// Fügt einen neuen TorviviaServer hinzu.
        /// </summary>
        internal static void AddTorviviaServerId(TorviviaServerId torviviaServerId)
        {
            lock (Sync)
            {
                var servers = _instance._torviviaServers;
                if (servers == null)
                {
                    _instance._torviviaServers = servers = new List<TorviviaServerId>();
                }

                // Duplicates are not checked here. Callers can use ContainsTorviviaServerName or
                // ContainsTorviviaServerUri first.
                servers.Add(torviviaServerId);
            }
            // TorviviaServer hinzufügen bewirkt nicht automatisch, dass auch Änderungen in den Settings gemacht werden (nur bei Änderung von URI -> Connect)
        }


        /// <summary>
        /// Prüft ob ein TorviviaServer mit dem Namen vorhanden ist.
        /// </summary>
        internal static bool ContainsTorviviaServerName(string name)
        {
            lock (Sync)
            {
                var list = _instance._torviviaServers;
                // Returns false when no list exists yet; names are compared ignoring case, unlike
                // GetTorviviaServerIdByName.
                return list != null && list.Exists(sid => String.Equals(sid.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Prüft ob ein TorviviaServer mit der Uri vorhanden ist.
        /// </summary>
        internal static bool ContainsTorviviaServerUri(Uri uri)
        {
            lock (Sync)
            {
                var list = _instance._torviviaServers;
                // System.Uri's == operator compares by value, so a different Uri instance with the
                // same address still matches.
                return list != null && list.Exists(sid => sid.Url == uri);
            }
        }

        /// <summary>Ermittelt den Name des aktuell ausgewählten TorviviaServer.</summary>
        internal static string SelectedTorviviaServerName
        {
            get
            {
                // Does not take Sync itself. ServiceBaseUrl and TorviviaServers each lock
                // separately, so the two values can come from different moments. It compares the
                // AbsoluteUri of each server with the stored base URL string.
                string url = ServiceBaseUrl;
                TorviviaServerId sid = Array.Find(TorviviaServers, srv => srv.Url.AbsoluteUri == url);
                if (sid != null)
                {
                    return sid.Name;
                }
                // Null when no known server matches the current base URL.
                return null;
            }
        }



        /// <summary>Ermittelt oder erzeugt die eindeutige Id zur Identifikation dieses Anwendung.</summary>
        internal static Guid InstanceId
        {
            get
            {
                lock (Sync)
                {
                    var id = _instance._instanceId;
                    // The id is created on first read and kept in the instance, so it stays stable
                    // once the next Save has written it.
                    if (id.IsEmpty())
                    {
                        _instance._instanceId = id = Guid.NewGuid();
                    }
                    return id;
                }
            }
        }

        /// <summary>
        /// Der Pfad in dem der letzte Exportvorgang statt gefunden hat.
        /// </summary>
        internal static string ExportPath
        {
            get
            {
                lock (Sync)
                {
                    return _instance._exportPath;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._exportPath = value;
                }
            }
        }

        /// <summary>
        /// Die Art der Struktur die dem letzten Exportvorgang genutzt wurde.
        /// </summary>
        internal static ExportDialog.SettingFolderStructure ExportFolderStructure
        {
            get
            {
                lock (Sync)
                {
                    return _instance._exportFolderStructure;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._exportFolderStructure = value;
                }
            }
        }

        /// <summary>
        /// Das Dateiformat welches im letzten Exportvorgang exportiert wurde.
        /// </summary>
        internal static ExportDialog.SettingFormat ExportFormat
        {
            get
            {
                lock (Sync)
                {
                    return _instance._exportFormat;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._exportFormat = value;
                }
            }
        }

        /// <summary>
        /// Die gesetzten Exporteigenschaften des letzten Exportvorgang.
        /// </summary>
        internal static ExportDialog.SettingProperties ExportProperties
        {
            get
            {
                lock (Sync)
                {
                    return _instance._exportProperties;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._exportProperties = value;
                }
            }
        }

        /// <summary>
        /// Die gewünschte Version im letzten Exportvorgang.
        /// </summary>
        internal static ExportDialog.SettingVersion ExportVersion
        {
            get
            {
                lock (Sync)
                {
                    return _instance._exportVersion;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._exportVersion = value;
                }
            }
        }


        /// <summary>
        /// Die zuletzt verwendete Anmeldemethode.
        /// </summary>
        // Standard sollte Username sein, weil nicht alle Verbindungspunkte im Service auch kerberos unterstützen
        internal static AuthenticationType AuthenticationType
        {
            get 
            { 
                lock (Sync)
                {
                    // Reading maps the default value to Username; a stored non-default value is
                    // returned as it is.
                    return _instance._authenticationType == default(AuthenticationType) ? AuthenticationType.Username : _instance._authenticationType;
                }
            }
            set 
            {
                lock (Sync)
                {
                    _instance._authenticationType = value;
                }
            }
        }


        internal static ListViewViewType StampsListViewType
        {
            get
            {
                lock (Sync)
                {
                    // On first read the null value is replaced by Preview and stored, so later
                    // reads and the next Save see Preview.
                    return _instance._stampListViewType ?? (_instance._stampListViewType = ListViewViewType.Preview).Value;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._stampListViewType = value;
                }
            }
        }

        internal static TorviviaContentDataViewType SearchDataViewType
        {
            get
            {
                DataViewType searchDataViewType;
                // Only the stored field is read under the lock; the returned value is built after
                // the lock is released.
                lock (Sync)
                {
                    searchDataViewType = _instance._searchDataViewType;
                }

                // Example: stored Details gives (Details, true); stored SmallPreview gives
                // (SmallPreview, false). Unlike group views, Details here always means the flag is
                // true.
                return new TorviviaContentDataViewType(searchDataViewType == default(DataViewType) ? DataViewType.LargeIcon : searchDataViewType, searchDataViewType == DataViewType.Details);
            }
            set
            {
                lock (Sync)
                {
                    // The explicit conversion keeps only the data-view type; any personal flag in
                    // the value is not stored for search.
                    _instance._searchDataViewType = (DataViewType)value;
                }
            }
        }

        internal static TorviviaContentDataViewType RecycleBinDataViewType
        {
            get
            {
                DataViewType recycleBinDataViewType;
                lock (Sync)
                {
                    recycleBinDataViewType = _instance._recycleBinDataViewType;
                }

                // Details maps to PersonalDetails and the three preview sizes map one to one; any
                // other stored value, including Icon or the default, reads as LargeIcon.
                switch (recycleBinDataViewType)
                {
                    case DataViewType.Details:
                        return TorviviaContentDataViewType.PersonalDetails;
                    case DataViewType.SmallPreview:
                        return TorviviaContentDataViewType.SmallPreview;
                    case DataViewType.MediumPreview:
                        return TorviviaContentDataViewType.MediumPreview;
                    case DataViewType.LargePreview:
                        return TorviviaContentDataViewType.LargePreview;
                    default:
                        return TorviviaContentDataViewType.LargeIcon;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._recycleBinDataViewType = (DataViewType)value;
                }
                // Runs after the lock is released, so the main form is updated without holding
                // Sync.
                Program.MainForm.UpdateMainContentViewType();
            }
        }


        /// <summary>
        /// Ermittelt die Id einer Gruppe in die virtuell gedruckt werden soll oder Guid.Empty.
        /// </summary>
        internal static Guid VirtualPrinterGroup
        {
            get
            {
                lock (Sync)
                {
                    return _instance._virtualPrinterGroupId;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._virtualPrinterGroupId = value;
                }
            }
        }


        /// <summary>
        /// Ermittelt das Format für VirtualPrinter
        /// </summary>
        internal static string VirtualPrinterFormat
        {
            get
            {
                lock (Sync)
                {
                    return _instance._virtualPrinterFormat;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._virtualPrinterFormat = value;
                }
            }
        }

        /// <summary>
        /// Ermittelt die Id einer Gruppe in die als default per "Senden an" gesendet werden soll oder Guid.Empty.
        /// </summary>
        internal static Guid SendToGroup
        {
            get
            {
                lock (Sync)
                {
                    return _instance._sendToGroupId;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._sendToGroupId = value;
                }
            }
        }

        internal static string TorviviaNetworkPK
        {
            get
            {
                lock (Sync)
                {
                    return _instance._torviviaNetworkPK;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._torviviaNetworkPK = value;
                }
            }
        }


        internal static void AddReadMessage(Guid messageId)
        {
            lock (Sync)
            {
                // Creates and stores the list on first use.
                var messages = _instance._readMessages ?? (_instance._readMessages = new List<Guid>());
                // Relies on the list being sorted ascending, which Load ensures after reading and
                // MessageIsRead depends on.
                messages.InsertBinaryIfNotExists(messageId);
            }
        }


        internal static bool AutoLogin
        {
            get
            {
                lock (Sync)
                {
                    return _instance._autoLogin;
                }
            }
            set
            {
                lock (Sync)
                {
                    _instance._autoLogin = value;
                }
            }
        }


        /// <summary>
        /// Static auto-properties outside the instance: not serialized, not guarded by Sync, and
        /// reset on each start of the process.
        /// </summary>
        internal static bool RepairMode { get; set; }
        internal static bool DevMode { get; set; }


        internal static TorviviaContentDataViewType GetGroupContentDataViewType(Guid groupId)
        {
            DataViewType dataViewType;
            lock (Sync)
            {
                // A missing dictionary, a missing key or a stored default value all give
                // LargeIcon. Example: an unknown group G returns (LargeIcon, false).
                dataViewType = _instance._groupContentDataViewTypes != null && _instance._groupContentDataViewTypes.TryGetValue(groupId, out dataViewType) && dataViewType != default(DataViewType) ? dataViewType : DataViewType.LargeIcon;
                bool detailedPersonal = false;
                // The personal flag is only looked up for Details; for every other view type the
                // result carries false.
                if (dataViewType == DataViewType.Details)
                {
                    // Standard ist true, weil die persönlichen Tags wichtiger sind und konsistenter: In der RecycleBin immer, in LoginGroup immer, in anderen Gruppen aber nicht!
                    if (_instance._groupContentDataViewDetailsPersonal == null || !_instance._groupContentDataViewDetailsPersonal.TryGetValue(groupId, out detailedPersonal))
                    {
                        // Also covers the case where TryGetValue failed and set detailedPersonal
                        // to false. Example: group G stored as Details with no flag entry returns
                        // (Details, true).
                        detailedPersonal = true;
                    }
                }

                return new TorviviaContentDataViewType(dataViewType, detailedPersonal);
            }
        }

        internal static void SetGroupContentDataViewType(Guid groupId, TorviviaContentDataViewType torviviaContentDataViewType)
        {
            lock (Sync)
            {
                (_instance._groupContentDataViewTypes ?? (_instance._groupContentDataViewTypes = new Dictionary<Guid, DataViewType>(GuidComparer.Instance)))[groupId] = (DataViewType)torviviaContentDataViewType;
                // The personal flag is written only for Details and is true only for
                // PersonalDetails. Other view types leave an old flag in place, which is not read
                // until the group is Details again.
                if ((DataViewType)torviviaContentDataViewType == DataViewType.Details)
                {
                    (_instance._groupContentDataViewDetailsPersonal ?? (_instance._groupContentDataViewDetailsPersonal = new Dictionary<Guid, bool>(GuidComparer.Instance)))[groupId] = torviviaContentDataViewType == TorviviaContentDataViewType.PersonalDetails;
                }
            }
        }



        /// <summary>
        /// Überprüft ob eine Nachricht bereits gelesen wurde
        /// </summary>
        /// <remarks>
        /// Diese Methode soll nur auf "IsRead" von TorviviaMessage referenziert werden.
        /// </remarks>
        internal static bool MessageIsRead(Guid messageId)
        {
            lock (Sync)
            {
                var messages = _instance._readMessages;
                // BinarySearch returns a non-negative index only when the id is present; with no
                // list, the result is false.
                return messages != null && messages.BinarySearch(messageId) >= 0;
            }
        }
    }
}
