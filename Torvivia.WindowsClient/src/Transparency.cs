namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Toolbox transparency.
    /// </summary>
    public enum Transparency : byte
    {
        /// <summary>
        /// Full.
        /// </summary>
        Full = 0,
        /// <summary>
        /// High.
        /// </summary>
        High = 63,
        /// <summary>
        /// Half.
        /// </summary>
        Half = 127,
        /// <summary>
        /// Low.
        /// </summary>
        Low = 191,
        /// <summary>
        /// None.
        /// </summary>
        None = 255
    }
}
