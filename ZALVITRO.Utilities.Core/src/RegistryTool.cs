using Microsoft.Win32;

namespace ZALVITRO.Utilities
{
    public static class RegistryTool
    {
        /// <summary>
        /// The type (class) name a file extension key names in its default value, following the
        /// type's CurVer key to the current version when root has one.
        /// </summary>
        [PublicAPI, CanBeNull]
        public static string GetTypeName([NotNull] RegistryKey root, [NotNull] RegistryKey extensionKey)
        {
            var type = extensionKey.GetValue(null) as string;
            if (string.IsNullOrEmpty(type))
                return type;

            using (var curVer = root.OpenSubKey(type + @"\CurVer"))
            {
                var current = curVer == null ? null : curVer.GetValue(null) as string;
                return string.IsNullOrEmpty(current) ? type : current;
            }
        }
    }
}
