namespace NorvaRel
{
  public static class TorviviaConstants
  {
    /// <summary>
    /// 128k = this is a common value of operating system
    /// </summary>
    public const int DefaultBufferSize = 131072;
    /// <summary>
    /// Same 131072 bytes (128 × 1024) as a long, for 64-bit arithmetic.
    /// </summary>
    public const long DefaultBufferSizeL = 131072;

    /// <summary>
    /// The max length of a vStore value (string with char[4000])
    /// </summary>
    public const int MaxSingleLineTextLength = 4000;
  }
}
