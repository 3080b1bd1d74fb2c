/*
 * Keeps a process-wide table of localized strings keyed by id and language, held in two static
 * instances guarded by one lock: a base table and an optional user table, each loaded from its own
 * file. Get asks the user table first, then the base table. On a miss, the base table can insert
 * the id and store the caller's default under its new-entries language, so the table grows as code
 * requests strings. Load replaces both instances and then sets that language; Save writes the
 * whole base table and SaveChanges writes only its changed entries. Entries stay sorted by id so
 * binary search and ordered insertion work.
 */
namespace LorvoMex
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Runtime.Serialization;
  using System.Threading;
  using System.Xml;
  using JetBrains.ReSharper.Annotations;
  using ZALVITRO.Utilities;



  [DataContract]
  public sealed class ResourceStrings
  {



    #region actions

    /// <summary>
    /// Lookups below binary-search _entries, so the deserialized list is rebuilt through
    /// ToDistinctSortedList, whose predicate accepts only non-null entries that have an id.
    /// </summary>
    [OnDeserialized]
    [UsedImplicitly]
    private void OnDeserialized(StreamingContext context)
    {
      _entries = _entries.ToDistinctSortedList(entry => entry != null && entry.Id != null);
    }

    #endregion



    #region construction

    /// <summary>
    /// Used only by SaveChanges, which sets _entries itself through an object initializer.
    /// </summary>
    private ResourceStrings()
    {}

    /// <summary>
    /// A null language makes the instance lookup-only. A non-null one, even String.Empty, lets
    /// GetValue add missing ids.
    /// </summary>
    private ResourceStrings(string newEntriesLanguage)
    {
      _newEntriesLanguage = newEntriesLanguage;
      _entries = new List<ResourceStringEntry>();
    }

    #endregion



    #region member data and properties

    [DataMember(IsRequired = true)]
    private List<ResourceStringEntry> _entries;
    /// <summary>
    /// Not a data member, so a deserialized instance has null here until Load sets it on the base
    /// table.
    /// </summary>
    private string _newEntriesLanguage;

    /// <summary>
    /// Builds a fresh sorted list of every language used by any entry on each call, so callers may
    /// modify it, as Languages does.
    /// </summary>
    private List<string> ContainingLanguages
    {
      get
      {
        List<string> langs = new List<string>();
        foreach (ResourceStringEntry entry in _entries)
        {
          foreach (string lang in entry.Languages)
            langs.InsertBinaryIfNotExists(lang);
        }
        return langs;
      }
    }

    #endregion



    #region member functions

    /// <summary>
    /// Example: id "Ok" is missing, the new-entries language is "en", the default is "OK" and the
    /// table already holds "de" and "en". The new entry gets en = "OK" and de = "", is inserted in
    /// order, and "OK" is returned. With no default, the entry is inserted with no values and the
    /// id itself is returned.
    /// </summary>
    private string GetValue(string id, string lang = null, string defaultValue = null, bool multiline = false)
    {
      if (id == null)
        return defaultValue.NullToEmpty();

      ResourceStringEntry entry = new ResourceStringEntry(id);
      // A negative result is the bitwise complement of the insertion point, so Insert(~index)
      // below keeps the list sorted.
      int index = _entries.BinarySearch(entry);
      if (index < 0)
      {
        // A lookup-only table returns null, which lets Get fall through to the base table.
        if (_newEntriesLanguage == null)
          return null;

        if (defaultValue != null)
        {
          entry.SetValue(_newEntriesLanguage, defaultValue, multiline);
          foreach (string lg in ContainingLanguages)
          {
            if (lg != _newEntriesLanguage)
              entry.SetValue(lg, String.Empty, multiline);
          }
        }

        _entries.Insert(~index, entry);
        return defaultValue ?? id;
      }

      entry = _entries[index];

      // When no language is given, CurrentCulture is used, which may be the thread's UI culture.
      string value = entry.GetValue(lang ?? CurrentCulture);
      if (value != null)
        return value;

      if (_newEntriesLanguage == null)
        return null;

      // A default given for an entry that lacks the requested language is stored under the
      // new-entries language, not under the requested one.
      if (defaultValue != null)
        entry.SetValue(_newEntriesLanguage, defaultValue, multiline);

      return defaultValue ?? id;
    }

    /// <summary>
    /// Returns null for a null or already present id; otherwise returns the new, empty entry placed
    /// in sorted position.
    /// </summary>
    private ResourceStringEntry Add(string id)
    {
      if (id == null)
        return null;

      ResourceStringEntry entry = new ResourceStringEntry(id);
      int index = _entries.BinarySearch(entry);
      if (index >= 0)
        return null;

      _entries.Insert(~index, entry);
      return entry;
    }

    /// <summary>
    /// True after an entry was removed, or when any remaining entry reports its own change.
    /// </summary>
    private bool HasChanged
    {
      get
      {
        return _hasChanged || _entries.Exists(rse => rse.Changed);
      }
    }

    #endregion



    #region static data

    /// <summary>
    /// Guards both static instances; every static member that reads or replaces them takes this
    /// lock.
    /// </summary>
    private static readonly object Sync = new object();
    private static readonly DataContractSerializer Serializer =
      new DataContractSerializer(typeof(ResourceStrings), new[] {typeof(ResourceStringEntry), typeof(ResourceString)});

    /// <summary>
    /// Before Load runs, the base table adds unknown ids under the String.Empty language, while the
    /// user table only answers lookups.
    /// </summary>
    private static ResourceStrings _instance = new ResourceStrings(String.Empty);
    private static ResourceStrings _userInstance = new ResourceStrings(null);

    #endregion



    #region properties

    public static bool Changed
    {
      get
      {
        lock (Sync)
          return _instance.HasChanged;
      }
    }

    private bool _hasChanged;

    #endregion



    #region static functions

    /// <summary>
    /// Each file is read separately. A failed read leaves the previous instance in place and is
    /// reported in the result rather than thrown. Without userPath, the existing user table is
    /// kept.
    /// </summary>
    public static LoadResult Load([NotNull] string path, string userPath = null, CultureInfo newEntriesCulture = null)
    {
      lock (Sync)
      {
        Exception exOriginal = null;
        Exception exUser = null;

        try
        {
          using (FileStream fs = FileTool.GetReadFileStream(path))
            _instance = (ResourceStrings)Serializer.ReadObject(fs);
        }
        catch (Exception ex)
        {
          exOriginal = ex;
        }

        if (userPath != null)
        {
          try
          {
            using (FileStream fs = FileTool.GetReadFileStream(userPath))
              _userInstance = (ResourceStrings)Serializer.ReadObject(fs);
          }
          catch (Exception ex)
          {
            exUser = ex;
          }
        }

        _instance._newEntriesLanguage = newEntriesCulture == null ? String.Empty : newEntriesCulture.Name;
        return new LoadResult(exOriginal, exUser);
      }
    }

    /// <summary>
    /// Newlines are written as entities so multiline values round-trip. CloseOutput is false
    /// because the outer using disposes the stream.
    /// </summary>
    public static void Save([NotNull] string path)
    {
      lock (Sync)
      {
        using (FileStream fs = FileTool.CreateWriteFileStream(path))
        {
          using (
            XmlWriter writer = XmlWriter.Create(fs,
              new XmlWriterSettings
              {
                Indent = true,
                NewLineHandling = NewLineHandling.Entitize,
                NewLineChars = Environment.NewLine,
                CloseOutput = false,
                OmitXmlDeclaration = true
              }))
            Serializer.WriteObject(writer, _instance);
        }
      }
    }

    /// <summary>
    /// Serializes a temporary table holding only changed entries, each reduced to its ChangedItems.
    /// The base table and its change flags are left as they are.
    /// </summary>
    internal static void SaveChanges([NotNull] string path)
    {
      lock (Sync)
      {
        using (FileStream fs = FileTool.CreateWriteFileStream(path))
        {
          Serializer.WriteObject(fs,
            new ResourceStrings
            {
              _entries = _instance._entries.FindAll(rse => rse.Changed).ConvertAll(rse => rse.ChangedItems)
            });
        }
      }
    }

    internal static bool HasChangedEntries()
    {
      lock (Sync)
        return _instance._entries.Exists(rse => rse.Changed);
    }

    public static string Get(
      [LocalizationRequired(false)] string id)
    {
      return Get(id, null, false, null);
    }

    public static string Get(
      [LocalizationRequired(false)] string id,
      [LocalizationRequired(false)] string defaultValue,
      bool multiline = false,
      string lang = null)
    {
      // Only an empty id short-circuits; a null id still reaches GetValue.
      if (id != null && id.Length == 0)
        return String.Empty;

      // Example: a default of "A\nB" turns multiline on even when the caller passed false.
      if (
        defaultValue != null
        && !multiline
        && defaultValue.Any(ch => ch == '\n' || ch == '\r' || ch == '\f'))
        multiline = true;

      lock (Sync)
        return _userInstance.GetValue(id, lang) ?? _instance.GetValue(id, lang, defaultValue, multiline);
    }

    /// <summary>
    /// Returns the sorted union of the base and user table languages.
    /// </summary>
    public static string[] Languages
    {
      get
      {
        lock (Sync)
        {
          List<string> langs = _instance.ContainingLanguages;
          foreach (string lg in _userInstance.ContainingLanguages)
            langs.InsertBinaryIfNotExists(lg);
          return langs.ToArray();
        }
      }
    }

    /// <summary>
    /// Copies the array, but the entry objects are shared with the live table.
    /// </summary>
    internal static ResourceStringEntry[] Entries
    {
      get
      {
        lock (Sync)
          return _instance._entries.ToArray();
      }
    }

    internal static int Count
    {
      get
      {
        lock (Sync)
          return _instance._entries.Count;
      }
    }

    internal static ResourceStringEntry AddNewEntry(string id)
    {
      lock (Sync)
        return _instance.Add(id);
    }

    /// <summary>
    /// The replacement has no new-entries language, so lookups stop adding entries until Load runs
    /// again.
    /// </summary>
    internal static void Clear()
    {
      lock (Sync)
        _instance = new ResourceStrings(null);
    }

    internal static void Remove(string id)
    {
      lock (Sync)
      {
        int index = _instance._entries.FindIndex(rse => rse.Id == id);
        if (index < 0)
          return;

        _instance._entries.RemoveAt(index);
        // Set explicitly because the removed entry can no longer report its own Changed state.
        _instance._hasChanged = true;
      }
    }

    internal static void Remove(string id, string lang)
    {
      lock (Sync)
      {
        ResourceStringEntry entry = _instance._entries.Find(rse => rse.Id == id);
        if (entry != null)
          entry.Remove(lang);
      }
    }

    internal static bool Rename(string id, string newId)
    {
      lock (Sync)
      {
        // Fails for an empty target, a target id already taken, or a source id that doesn't exist.
        if (newId.IsNullOrEmpty())
          return false;

        int index = _instance._entries.FindIndex(rse => rse.Id == newId);
        if (index >= 0)
          return false;

        index = _instance._entries.FindIndex(rse => rse.Id == id);
        if (index < 0)
          return false;

        // Rename returns a replacement entry, so the list slot is overwritten; the new id may sort
        // elsewhere, so the list is re-sorted afterwards.
        _instance._entries[index] = _instance._entries[index].Rename(newId);
        _instance._entries.Sort();
        return true;
      }
    }

    private static string _currentCulture;

    [NotNull]
    public static string CurrentCulture
    {
      // Not locked. A null override is re-read from the calling thread's UI culture on each
      // access.
      get { return _currentCulture ?? Thread.CurrentThread.CurrentUICulture.Name; }
      set { _currentCulture = value; }
    }

    /// <summary>
    /// Example with languages {"de","en"}: "de-AT" misses exactly, then its neutral part "de"
    /// matches. An unmatched culture falls back to its specific culture name, and then to the first
    /// sorted language if that name also misses.
    /// </summary>
    public static string UsedCulture
    {
      get
      {
        string[] langs = Languages;
        string uCulture = CurrentCulture;
        if (Array.IndexOf(langs, uCulture) >= 0)
          return uCulture;

        int pos = uCulture.IndexOf('-');
        if (pos > 0)
        {
          uCulture = uCulture.Substring(0, pos);
          if (Array.IndexOf(langs, uCulture) >= 0)
            return uCulture;
        }

        uCulture = CultureInfo.CreateSpecificCulture(uCulture).Name;
        return Array.IndexOf(langs, uCulture) < 0 && langs.Length > 0
          ? langs[0] // first language is default
          : uCulture;
      }
    }

    #endregion



    #region load result

    /// <summary>
    /// A null field means that file loaded; for the user file it can also mean no path was given.
    /// </summary>
    public struct LoadResult
    {
      public readonly Exception LoadResourcesException;
      public readonly Exception LoadUserResourcesException;

      internal LoadResult(Exception ex1, Exception ex2)
      {
        LoadResourcesException = ex1;
        LoadUserResourcesException = ex2;
      }
    }

    #endregion
  }
}
