namespace GarleVia
{
    /// <summary>
    /// 0x40 is 64; Normal is the default 0.
    /// </summary>
    public enum UserType : byte
    {
        /// <summary>
        ///     User can write and read.
        /// </summary>
        Normal = 0,

        /// <summary>
        ///     User can only read.
        /// </summary>
        ReadOnly = 0x40,
    }
}
