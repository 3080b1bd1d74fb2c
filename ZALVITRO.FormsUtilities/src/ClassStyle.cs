namespace ZALVITRO.FormsUtilities {
  /// <summary>
  /// Window class style bits for CreateParams.ClassStyle.
  /// </summary>
  // ReSharper disable once InconsistentNaming
  public enum ClassStyle {
    DropShadow = 0x00020000
  }
}
