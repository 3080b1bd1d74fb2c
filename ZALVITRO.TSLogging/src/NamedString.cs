/*
 * Holds an immutable caption and value pair used as extra exception details.
 */
namespace ZALVITRO.TSLogging {
  public struct NamedString {
    public readonly string Caption;
    public readonly string Value;

    public NamedString(string caption, string value) {
      Caption = caption;
      Value   = value;
    }
  }
}
