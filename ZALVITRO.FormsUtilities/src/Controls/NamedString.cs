using System.Drawing;

namespace ZALVITRO.FormsUtilities.Controls {
  /// <summary>
  /// An entry a text box with data source offers: the value it inserts, the caption shown in the
  /// menu, and a tool tip or an image.
  /// </summary>
  public struct NamedString {
    public readonly string Value;
    public readonly string Caption;
    public readonly string ToolTip;
    public readonly Image  Image;

    public NamedString(string value, string caption, string toolTip) {
      Value   = value;
      Caption = caption;
      ToolTip = toolTip;
      Image   = null;
    }

    public NamedString(string value, string caption, Image image) {
      Value   = value;
      Caption = caption;
      ToolTip = null;
      Image   = image;
    }
  }
}
