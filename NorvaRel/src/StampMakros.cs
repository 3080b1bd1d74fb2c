using System;

namespace NorvaRel
{
  public sealed class StampFieldMakro
  {
    public static class MakroName
    {
      public const string Username = "username";
      public const string PreviousValue = "previousvalue";
      /// <summary>
      /// CurrentDate and FormattedCurrentDate share this name; a format parameter is what selects
      /// FormattedCurrentDate.
      /// </summary>
      public const string CurrentDate = "currentdate";
      /// <summary>
      /// UserInput and NamedUserInput share this name; an alias after a colon, as in
      /// inputbox:ALIAS, selects NamedUserInput.
      /// </summary>
      public const string UserInput = "inputbox";
    }

    public enum Type
    {
      /// <summary>
      /// Ersetzt den Wert der das Makro enthaltenden Eigenschaft durch die weiteren Parameter. Falls das Makro nicht als solches erkannt wird, gilt
      /// das ganze Makro als StaticValue.
      /// </summary>
      /// <item>Parameter: static value. not mandatory, comes from makro string splitting.</item>
      StaticValue,
      /// <summary>
      /// Ersetzt den Wert der das Makro enthaltenden Eigenschaft mit dem Benutzernamen.
      /// </summary>
      /// <item>Makroname must be this. Aliases are not supported.</item>
      Username,
      /// <summary>
      /// Ersetzt den Wert der das Makro enthaltenden Eigenschaft mit dem zuletzt in ihr vorgefundenen Wert.
      /// </summary>
      /// <item>Makroname must be this. Aliases are not supported.</item>
      PreviousValue,
      /// <summary>
      /// Ersetzt den Wert der das Makro enthaltenden Eigenschaft mit dem aktuellen Datum.
      /// </summary>
      /// <item>Makroname must be this. Aliases are not supported.</item>
      /// <item>Parameter1: Hard default value if makro cannot be processed. MANDATORY.</item>
      CurrentDate,
      /// <summary>
      /// Ersetzt den Wert der das Makro enthaltenden Eigenschaft mit dem aktuellen Datum. Übergibt einen Formatstring an das Datum.
      /// </summary>
      /// <item>Makroname (no alias(es)): currentdate</item>
      /// <item>Parameter1: Format string (e.g. YYMMDD).</item>
      /// <item>Parameter2: Hard default value if makro cannot be processed. MANDATORY.</item>
      FormattedCurrentDate,
      /// <summary>
      /// Ersetzt den Wert der das Makro enthaltenden Eigenschaft mit einem von einer User-Box eingegebenen Text.
      /// </summary>
      /// <item>Makroname must be this. Aliases are not supported.</item>
      /// <item>Parameter1: Hard default value if makro cannot be processed. MANDATORY.</item>
      UserInput,
      /// <summary>
      /// Ersetzt den Wert der das Makro enthaltenden Eigenschaft mit einem von einer User-Box eingegebenen Text. 
      /// <para>Dieser Wert kann auch in Folgemakros mit einem Alias-Namen referenziert werden.</para>
      /// </summary>
      /// <item>Makroalias: inputbox:ALIAS</item>
      /// <item>Parameter1: Alias-Name (case-INsensitive).</item>
      /// <item>Parameter2: Default value if makro cannot be processed. OPTIONAL.</item>
      NamedUserInput,
    }

    /// <summary>
    /// Parameter holds the literal text and DefaultValue stays null.
    /// </summary>
    internal StampFieldMakro(string staticValue)
    {
      MakroType = Type.StaticValue;
      Parameter = staticValue;
    }

    /// <summary>
    /// Parameter and DefaultValue default to null, so the types without parameters can be built
    /// from the type alone. Which values a type requires is listed on its enum member.
    /// </summary>
    internal StampFieldMakro(Type type, string parameter = null, string defaultValue = null)
    {
      MakroType = type;
      Parameter = parameter;
      DefaultValue = defaultValue;
    }

    public readonly Type MakroType;
    public readonly string Parameter;
    public readonly string DefaultValue;
  }

  public sealed class StampActionParamMakro
  {
    public static class MakroName
    {
      public const string ContentId = "Id";
    }

    public enum Type
    {
      /// <summary>
      /// Steht kein Parameter zur Verfügung, kann ein statischer Wert nicht durch eine andere Replacement-Funktion belegt
      /// werden, da es in Stamps nicht den Typ string gibt.
      /// </summary>
      StaticValue,
      /// <summary>
      /// Ein Inhaltsfeld deren Containereigenschaft übereinstimmt mit dieser Definition wird für die Belegung gesucht.
      /// </summary>
      PropDefId,
      /// <summary>
      /// Der Parameter muss die ContentId des Inhalts erhalten.
      /// </summary>
      ContentId
    }

    internal StampActionParamMakro(string staticValue)
    {
      MakroType = Type.StaticValue;
      String = staticValue;
    }

    /// <summary>
    /// Only Id is set here; String stays null.
    /// </summary>
    internal StampActionParamMakro(Guid id)
    {
      MakroType = Type.PropDefId;
      Id = id;
    }

    /// <summary>
    /// ContentId carries no value, so String and Id keep their defaults.
    /// </summary>
    internal StampActionParamMakro()
    {
      MakroType = Type.ContentId;
    }

    /// <summary>
    /// Each constructor sets only the field its MakroType uses. The other field must not be read
    /// for that type.
    /// </summary>
    public readonly Type MakroType;
    public readonly string String;
    public readonly Guid Id;
  }
}
