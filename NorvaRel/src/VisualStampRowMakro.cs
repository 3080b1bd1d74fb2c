/*
 * Holds one stamp-row macro as either a static string or a Guid id; MakroType tells which field is
 * set, and the other keeps its default.
 */
using System;

namespace NorvaRel
{
  public sealed class VisualStampRowMakro
  {
    public enum Type
    {
      StaticValue,
      PropDefId,
    }

    public readonly Type MakroType;
    public readonly string String;
    public readonly Guid Id;

    internal VisualStampRowMakro(string staticValue)
    {
      this.MakroType = Type.StaticValue;
      this.String = staticValue;
    }

    internal VisualStampRowMakro(Guid id)
    {
      this.MakroType = Type.PropDefId;
      this.Id = id;
    }
  }
}
