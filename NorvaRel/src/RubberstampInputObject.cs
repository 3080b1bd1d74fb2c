/*
 * Holds one input field of a stamp: which stamp and field it belongs to, the value entered, and
 * whether the input is named and completed.
 */
using System;

namespace NorvaRel
{
  // ReSharper disable once InconsistentNaming
  public class RubberstampInputObject
  {
    public RubberstampInputObject() {}
    /// <summary>
    /// InputFieldValue stays null and IsCompleted stays false until they are set after
    /// construction.
    /// </summary>
    public RubberstampInputObject(int inputFieldIndex, Guid stampId, string stampName, string fieldCaption, bool isNamedUserInput = false)
    {
      InputFieldIndex = inputFieldIndex;
      StampId = stampId;
      StampName = stampName;
      FieldCaption = fieldCaption;
      IsNamedUserInput = isNamedUserInput;
    }

    /// <summary>
    /// Each instance gets its own new Guid here, whichever constructor runs, and it is separate
    /// from StampId.
    /// </summary>
    public readonly Guid Id = Guid.NewGuid();
    public Guid StampId { get; set; }
    public string StampName { get; set; }
    public string FieldCaption { get; set; }
    public int InputFieldIndex { get; set; }
    public string InputFieldValue { get; set; }
    public bool IsNamedUserInput { get; set; }
    public bool IsCompleted { get; set; }
  }
}
