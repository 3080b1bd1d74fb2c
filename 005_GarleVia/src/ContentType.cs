using System;

namespace GarleVia
{
    /// <summary>
    /// Value 2 and 4 are unused; All equals 121, not 255.
    /// </summary>
    [Flags]
    public enum ContentType : byte
    {
        None = 0,

        User = 1,
        Group = 8,
        Magnet = 16,
        Stamp = 32,
        Content = 64,

        All = User | Group | Magnet | Stamp | Content
    }
}
