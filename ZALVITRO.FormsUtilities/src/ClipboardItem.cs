/*
 * Captures the clipboard's current content into one object and can put it back later. The
 * constructor asks ClipboardEx which single kind of content is present and reads only that kind
 * into its matching property. Set then writes back through the setter chosen by the same
 * ClipboardItemType, so the type and the filled property must agree before Set is called.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
  public class ClipboardItem
  {
    [PublicAPI]public ClipboardItemType ClipboardItemType { get; set; }
    [PublicAPI]public Image Image { get; set; }
    [PublicAPI]public string Text { get; set; }
    [PublicAPI]public StringCollection FileDropList { get; set; }
    [PublicAPI]public Stream Audio { get; set; }
    [PublicAPI]public IDataObject DataObject { get; set; }

    /// <summary>initializes the instance with the current content of the clipboard</summary>
    public ClipboardItem()
    {
      // Only one kind is kept. The type check tries text, then file drop list, then image, then
      // audio, so a clipboard holding both text and files is stored as Text alone.
      ClipboardItemType = ClipboardEx.GetClipboardItemType();
      switch( ClipboardItemType )
      {
        case ClipboardItemType.AudioStream:
          Audio = ClipboardEx.GetAudioStream();
          break;

        case ClipboardItemType.FileDropList:
          FileDropList = ClipboardEx.GetFileDropList();
          break;

        case ClipboardItemType.Image:
          Image = ClipboardEx.GetImage();
          break;

        case ClipboardItemType.Text:
          Text = ClipboardEx.GetText();
          break;

        // Unknown lands here, and the whole IDataObject is kept instead.
        default:
          DataObject = ClipboardEx.GetDataObject();
          break;
      }
    }

    /// <summary>Sets the content to the clipboard</summary>
    [PublicAPI]
    public void Set(bool async = false)
    {
      switch( ClipboardItemType )
      {
        case ClipboardItemType.AudioStream:
          ClipboardEx.SetAudio(Audio, async);
          break;

        case ClipboardItemType.FileDropList:
          ClipboardEx.SetFileDropList(FileDropList, async);
          break;

        case ClipboardItemType.Image:
          ClipboardEx.SetImage(Image, async);
          break;

        case ClipboardItemType.Text:
          ClipboardEx.SetText(Text, async);
          break;

        default:
          ClipboardEx.SetDataObject(DataObject, async);
          break;
      }
    }
  }
}
