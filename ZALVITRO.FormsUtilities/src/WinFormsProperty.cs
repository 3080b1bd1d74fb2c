namespace ZALVITRO.FormsUtilities {
  /// <summary>
  /// Windows Forms members whose localized description WinFormsDescriptionAttribute shows.
  /// </summary>
  public enum WinFormsProperty {
    CheckBoxCheckedChanged,
    ControlPadding
  }
}
