/*
 * Encrypts and decrypts strings with Triple DES in ECB mode under a caller key. Text and cipher
 * bytes pass through one fixed single-byte code page so the cipher text survives as a string.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NorvaRel
{
	public static class PasswordTool
	{
		private static readonly SymmetricAlgorithm CryptoService = new TripleDESCryptoServiceProvider { Mode = CipherMode.ECB };
		// Western Windows' ANSI code page, fixed: it keeps every byte of the cipher text, where
		// Encoding.Default under Mono is UTF-8 and loses them.
		private static readonly Encoding TextEncoding = Encoding.GetEncoding(1252);

		public static String Encrypt(String text, Byte[] key)
		{
			// The key must be a valid Triple DES key length, otherwise creating the transform
			// throws.
			return Transform(text, CryptoService.CreateEncryptor(key, CryptoService.IV));
		}

		public static String Decrypt(String text, Byte[] key)
		{
			return Transform(text, CryptoService.CreateDecryptor(key, CryptoService.IV));
		}

		private static String Transform(String text, ICryptoTransform cryptoTransform)
		{
			var contentBytes = TextEncoding.GetBytes(text);
			using (var ms = new MemoryStream(contentBytes.Length))
			{
				using (var stream = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write))
				{
					stream.Write(contentBytes, 0, contentBytes.Length);
					// FlushFinalBlock writes the padded last block before the buffer is read back.
					stream.FlushFinalBlock();

					return TextEncoding.GetString(ms.ToArray());
				}
			}
		}
	}
}
