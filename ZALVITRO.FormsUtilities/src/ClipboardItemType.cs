namespace ZALVITRO.FormsUtilities
{
  /// <summary>
  /// The kind of data found on the clipboard; Unknown when no probed format is there.
  /// </summary>
  public enum ClipboardItemType
  {
    Unknown,
    Text,
    FileDropList,
    Image,
    AudioStream
  }
}
