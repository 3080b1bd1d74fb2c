/*
 * Keeps an ordered, duplicate-free list of keywords together with a "; "-joined text form, which
 * is rebuilt on Sort and Clear and otherwise appended in step with the list. Input arrives as
 * single keywords or as separator-delimited strings. Control characters are stripped, then the
 * text is trimmed, cut to 100 characters and recased to a capital first letter and a lower-case
 * rest before the duplicate check. All access to the list and the text goes through one lock per
 * instance. A read-only wrapper shares the live instance, and the static ConvertKeyword applies
 * the same normalisation without storing anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using JetBrains.Annotations;

namespace ZALVITRO.Utilities.Collections
{
  public sealed class KeywordsCollection : IKeywordsCollection, ICloneable
  {
    private static readonly char[] SplitChars = new[]{';', ','};
    private static readonly Regex InvalidCharsRegex = new Regex(@"[\x00-\x1F]+", RegexOptions.Compiled);
    private const string SplitString = "; ";

    private readonly object _keywordsListSync = new object();
    private readonly List<string> _keywordsList = new List<string>();
    /// <summary>
    /// Mirrors _keywordsList as "Red; Green; " with a trailing separator, so ToString needs no
    /// joining; every change to the list has to be matched here.
    /// </summary>
    private readonly StringBuilder _keywordsBuilder = new StringBuilder();

    public KeywordsCollection()
    {
    }

    public KeywordsCollection(string keywords)
    {
      AddRange(keywords);
    }

    public KeywordsCollection([NotNull] IEnumerable<string> keywords)
    {
      AddRange(keywords);
    }

    public KeywordsCollection([NotNull] IKeywordsCollection keywordsCollection)
    {
      AddRange(keywordsCollection);
    }

    /// <summary>
    /// Recasing happens before the duplicate check, so "rED" and "Red" collide; List.Contains
    /// compares ordinally and scans linearly.
    /// </summary>
    private void DoAdd(string keyword)
    {
      if(keyword.Length == 1)
        keyword = keyword.ToUpper();
      else
        keyword = keyword.Substring(0, 1).ToUpper() + keyword.Substring(1).ToLower();

      lock(_keywordsListSync)
      {
        if(!_keywordsList.Contains(keyword))
        {
          _keywordsList.Add(keyword);
          _keywordsBuilder.Append(keyword).Append(SplitString);
        }
      }
    }

    public void Add(string keyword)
    {
      // A keyword that contains ';' or ',' is rejected outright rather than split; delimited input
      // has to go through AddRange(string).
      if(string.IsNullOrEmpty(keyword) || keyword.IndexOfAny(SplitChars) >= 0)
        return;

      // Keyword suspicion
      for(var i = keyword.Length; --i >= 0;)
      {
        // The regex runs only when the backward scan finds a character below space, so clean input
        // skips it.
        if(keyword[i] < ' ')
        {
          // Malformed keyword - remove invalid characters
          keyword = InvalidCharsRegex.Replace(keyword, string.Empty);
          break;
        }
      }

      keyword = keyword.Trim();
      var length = keyword.Length;
      if(length <= 0)
        return;
      if(length > 100)
        keyword = keyword.Substring(0, 100);

      DoAdd(keyword);
    }

    /// <summary>
    /// Stores the text as given, with no stripping, trimming, length cap or recasing, so the caller
    /// must supply an already normalised keyword. Returns false only for a duplicate.
    /// </summary>
    public bool AddValidKeyword(string keyword)
    {
      lock(_keywordsListSync)
      {
        if(_keywordsList.Contains(keyword))
          return false;
        _keywordsList.Add(keyword);
        _keywordsBuilder.Append(keyword).Append(SplitString);
        return true;
      }
    }

    public void AddRange(string keywords)
    {
      if(string.IsNullOrEmpty(keywords))
        return;

      // Keywords string suspicion
      for(var i = keywords.Length; --i >= 0;)
      {
        if(keywords[i] < ' ')
        {
          // Malformed keywords string - remove invalid characters
          keywords = InvalidCharsRegex.Replace(keywords, string.Empty);
          break;
        }
      }

      // Example: "red, GREEN;;blue" yields Red, Green and Blue; empty pieces between separators
      // are dropped, and pieces that are blank after trimming are skipped.
      foreach(var keyword in keywords.Split(SplitChars, StringSplitOptions.RemoveEmptyEntries))
      {
        var keywordTrimmed = keyword.Trim();
        if(keywordTrimmed.Length > 0)
        {
          if(keywordTrimmed.Length > 100)
            keywordTrimmed = keywordTrimmed.Substring(0, 100);
          DoAdd(keywordTrimmed);
        }
      }
    }

    public void AddRange(IEnumerable<string> keywords)
    {
      if(keywords != null)
      {
        foreach(var keyword in keywords)
          Add(keyword);
      }
    }

    // optimized
    public void AddRange(KeywordsCollection keywordsCollection)
    {
      if(keywordsCollection != null)
      {
        // Keywords from another KeywordsCollection are already normalised, so they are copied
        // without recasing. ToArray takes the snapshot under the source's lock and releases it
        // before this instance's lock is taken, so the two locks are never held together.
        foreach (var keyword in keywordsCollection.ToArray())
        {
          lock(_keywordsListSync)
          {
            if(!_keywordsList.Contains(keyword))
            {
              _keywordsList.Add(keyword);
              _keywordsBuilder.Append(keyword).Append(SplitString);
            }
          }
        }
      }
    }

    public void AddRange(IKeywordsCollection keywordsCollection)
    {
      if(keywordsCollection == null)
        return;
      var kwd = keywordsCollection as KeywordsCollection;
      // A read-only wrapper is unwrapped to its inner collection so it takes the direct path; any
      // other implementation is copied through Add, one keyword at a time.
      if(kwd == null)
      {
        var rkwd = keywordsCollection as ReadonlyKeywordsCollection;
        if(!object.ReferenceEquals(rkwd, null))  // workaround for Resharper error
          kwd = rkwd.KeywordsCollection;
      }
      if(kwd != null)
        AddRange(kwd);
      else
        AddRange(keywordsCollection.ToArray());
    }

    public override string ToString()
    {
      return ToString(false);
    }

    public string ToString(bool returnNullIfEmpty)
    {
      lock(_keywordsListSync)
      {
        // An empty collection gives an empty string, or null when asked; otherwise the text ends
        // with the "; " separator.
        if(_keywordsBuilder.Length != 0)
          return _keywordsBuilder.ToString();
        return returnNullIfEmpty ? null : string.Empty;
      }
    }

    public string[] ToArray()
    {
      lock(_keywordsListSync)
        return _keywordsList.ToArray();
    }

    public void Sort()
    {
      lock(_keywordsListSync)
      {
        // The list is sorted with the default string comparer, and the text form is then rebuilt
        // so it follows the new order.
        if(_keywordsList.Count > 1)
          _keywordsList.Sort();

        _keywordsBuilder.Length = 0;
        foreach(var keyword in _keywordsList)
          _keywordsBuilder.Append(keyword).Append(SplitString);
      }
    }

    public void Clear()
    {
      lock(_keywordsListSync)
      {
        _keywordsList.Clear();
        _keywordsBuilder.Length = 0;
      }
    }

    public int Count
    {
      get
      {
        lock(_keywordsListSync)
          return _keywordsList.Count;
      }
    }

    public IKeywordsCollection AsReadonly()
    {
      return new ReadonlyKeywordsCollection(this);
    }

    /// <summary>
    /// Forwards to the live collection, so it shows changes made later through the owner while
    /// offering no way to add.
    /// </summary>
    public sealed class ReadonlyKeywordsCollection : IKeywordsCollection
    {
      // ReSharper disable once InconsistentNaming
      internal readonly KeywordsCollection KeywordsCollection;

      internal ReadonlyKeywordsCollection(KeywordsCollection keywordsCollection)
      {
        this.KeywordsCollection = keywordsCollection;
      }

      public override string ToString()
      {
        return KeywordsCollection.ToString();
      }

      public string[] ToArray()
      {
        return KeywordsCollection.ToArray();
      }

      public int Count
      {
        get{return KeywordsCollection.Count;}
      }
    }

    /// <summary>
    /// Normalises like Add, but removes control characters unconditionally, does not reject
    /// separators, and returns null when nothing is left. Example: "  hELLO" followed by a tab
    /// becomes Hello.
    /// </summary>
    public static string ConvertKeyword([CanBeNull] string keyword)
    {
      if(string.IsNullOrEmpty(keyword))
        return null;

      keyword = InvalidCharsRegex.Replace(keyword, string.Empty).Trim();

      switch(keyword.Length)
      {
        case 0:
          return null;

        case 1:
          keyword = keyword.ToUpper();
          break;

        default:
          if(keyword.Length > 100)
            keyword = keyword.Substring(0, 100);
          keyword = keyword.Substring(0, 1).ToUpper() + keyword.Substring(1).ToLower();
          break;
      }
      return keyword;
    }

    /// <summary>
    /// The copy is independent: a new list and text filled through the KeywordsCollection overload
    /// of AddRange.
    /// </summary>
    public object Clone()
    {
      var result = new KeywordsCollection();
      result.AddRange(this);
      return result;
    }
  }
}
