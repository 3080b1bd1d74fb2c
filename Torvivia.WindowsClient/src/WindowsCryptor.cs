/*
 * Encrypts strings with Windows data protection for the current user, adding a fixed entropy, and
 * returns Base64 text. DecryptString reverses both steps and returns an empty string on any
 * failure, such as bad Base64 or data protected by another user.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Torvivia.WindowsClient
{
    public static class WindowsCryptor
    {
        /// <summary>
        /// Decryption needs these same bytes that encryption used, or Unprotect fails.
        /// </summary>
        private static readonly byte[] Entropy =
            Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");

        internal static string EncryptString(string input)
        {
            var result = ProtectedData.Protect(
                Encoding.Unicode.GetBytes(input),
                Entropy,
                DataProtectionScope.CurrentUser
                );

            return Convert.ToBase64String(result);
        }

        internal static string DecryptString(string encryptedData)
        {
            try
            {
                var result = ProtectedData.Unprotect(
                    Convert.FromBase64String(encryptedData),
                    Entropy,
                    DataProtectionScope.CurrentUser
                    );

                return Encoding.Unicode.GetString(result);
            }

            catch
            {
                // An empty result is indistinguishable from decrypting an empty string.
                return string.Empty;
            }
        }
    }
}
