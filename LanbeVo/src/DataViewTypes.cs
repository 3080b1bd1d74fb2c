namespace LanbeVo
{
  /// <summary>
  /// Helpers for DataViewType values.
  /// </summary>
  public static class DataViewTypes
  {
    /// <summary>
    /// The largest view type that shows no preview.
    /// </summary>
    public const DataViewType LargestNonPreview = DataViewType.LargeIcon;

    /// <summary>
    /// Converts a given view type into the nearest non-preview view type, e.g. returns DataViewType.LargeIcon for SmallPreview.
    /// </summary>
    /// <param name="viewType">e.g. SmallPreview/MediumPreview/LargePreview.</param>
    public static DataViewType LimitToLargestNonPreview( this DataViewType viewType )
    {
      // Relies on the enum order: every value above LargeIcon is treated as a preview type.
      // Example: MediumPreview maps to LargeIcon, Details stays Details.
      return viewType <= LargestNonPreview ? viewType : LargestNonPreview;
    }

    /// <summary>
    /// Contains all DataViewType values that are used by the UI.
    /// </summary>
    public static readonly DataViewType[] UsedValues = new[]
    {
      DataViewType.Details,
      DataViewType.LargeIcon,
      DataViewType.SmallPreview,
      DataViewType.MediumPreview,
      DataViewType.LargePreview
    };
  }
}
