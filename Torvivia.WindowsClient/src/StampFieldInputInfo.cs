/*
 * Describes one user-input field of a stamp: an abstract base holds all possible settings, and
 * each sealed subclass fixes the UserInputType and fills only the values that matter for its kind
 * of property definition. Callers can pick the relevant default from UserInputType.
 */
using System;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;


namespace Torvivia.WindowsClient
{
  /// <summary>
  /// Properties a subclass leaves unset keep their type defaults: null strings, arrays and longs,
  /// false, zero and DateTime.MinValue.
  /// </summary>
  public abstract class StampFieldInputInfo
  {
    public abstract UserInputType UserInputType { get; }
    public PropertyDefinition PropDef { get; protected set; }
    public string Description { get; protected set; }
    /// <summary>
    /// Set only by NamedTextFieldInputInfo; null for all other kinds.
    /// </summary>
    public string NamedIndex { get; protected set; }
    public int FieldIndex { get; protected set; }
    public bool AutoComplete { get; protected set; }
    public string DefaultValue { get; protected set; }
    public DateTime DefaultDateValue { get; protected set; }
    public long? DefaultLongValue { get; protected set; }
    public Guid[] DefaultSelectedIds { get; protected set; }
  }


  public sealed class TextFieldInputInfo : StampFieldInputInfo
  {
    /// <summary>
    /// The description shown is the property definition's name.
    /// </summary>
    public TextFieldInputInfo([NotNull] SingleLineTextPropDef propDef, int fieldIndex, bool autoComplete, string defaultValue)
    {
      PropDef = propDef;
      Description = propDef.Name;
      FieldIndex = fieldIndex;
      AutoComplete = autoComplete;
      DefaultValue = defaultValue;
    }


    public override UserInputType UserInputType
    {
      get { return UserInputType.FieldUserInput; }
    }
  }


  public sealed class NamedTextFieldInputInfo : StampFieldInputInfo
  {
    public NamedTextFieldInputInfo([NotNull] SingleLineTextPropDef propDef, int fieldIndex, string namedIndex, bool autoComplete, string defaultValue)
    {
      PropDef = propDef;
      // Unlike the plain text field, the description is the named index rather than the property
      // name.
      Description = namedIndex;
      FieldIndex = fieldIndex;
      NamedIndex = namedIndex;
      AutoComplete = autoComplete;
      DefaultValue = defaultValue;
    }


    public override UserInputType UserInputType
    {
      get { return UserInputType.NamedUserInput; }
    }
  }


  public sealed class DateFieldInputInfo : StampFieldInputInfo
  {
    public DateFieldInputInfo([NotNull] DateTimePropDef propDef, int fieldIndex, DateTime defaultValue)
    {
      PropDef = propDef;
      Description = propDef.Name;
      FieldIndex = fieldIndex;
      // A DateTime cannot be null, so a missing default shows up as whatever value the caller
      // passes.
      DefaultDateValue = defaultValue;
    }

    public override UserInputType UserInputType
    {
      get { return UserInputType.DateFieldUserInput; }
    }
  }

  public sealed class LongFieldInputInfo : StampFieldInputInfo
  {
    public LongFieldInputInfo([NotNull] LongPropDef propDef, int fieldIndex, long? defaultValue)
    {
      PropDef = propDef;
      Description = propDef.Name;
      FieldIndex = fieldIndex;
      // Null means the field has no default number.
      DefaultLongValue = defaultValue;
    }

    public override UserInputType UserInputType
    {
      get { return UserInputType.LongFieldUserInput; }
    }
  }

  public sealed class SelectionFieldInputInfo : StampFieldInputInfo
  {
    /// <summary>
    /// No NotNull annotation here, but a null propDef still throws at propDef.Name.
    /// </summary>
    public SelectionFieldInputInfo(SelectionPropDef propDef, int fieldIndex, Guid[] defaultSelectedIds)
    {
      PropDef = propDef;
      Description = propDef.Name;
      FieldIndex = fieldIndex;
      DefaultSelectedIds = defaultSelectedIds;
    }

    public override UserInputType UserInputType
    {
      get { return UserInputType.SelectionUserInput; }
    }
  }
}
