/*
 * Finds file names that are free. GetTempFile fits the name into a 252-character path in the
 * internet cache or TempPath.Folder, then frees the spot either by one delete or by a '(n)'
 * suffix, and creates the file; it returns null on any failure. NextName steps a hex suffix.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using ZALVITRO.TempPathTool;
using ZALVITRO.Utilities;

namespace NorvaRel
{
	public static class TorviviaFileTool
	{
		public static String GetTempFile(String name, Boolean overwriteExisting = false)
		{
			try
			{
				String path;
				try
				{
					// Falls back to TempPath.Folder when the cache folder is empty, missing or
					// cannot be read.
					path = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache, Environment.SpecialFolderOption.Create);
					if (path.IsNullOrEmpty() || !Directory.Exists(path))
						path = TempPath.Folder;
				}
				catch
				{
					path = TempPath.Folder;
				}
				if (!Directory.Exists(path))
					return null;

				const Int32 maxLength = 252;
				var filename = name.ToValidFilename(maxLength);
				if (filename == null)
					return null;
				var sameFolderLength = maxLength - path.Length;
				var nameDiff = filename.Length - sameFolderLength;
				if (nameDiff > 0)
				{
					var sep = filename.LastIndexOf('.');
					// Too-long names lose characters before the last dot. For example, a folder
					// 200 long leaves 52, so a 60-character name ending '.txt' becomes its first
					// 48 characters plus '.txt'; with no dot or a too-long extension, the name is
					// simply cut.
					filename = filename.Length - sep >= sameFolderLength ?	// rather preserve extension
									filename.Substring(0, sameFolderLength)
									:
									filename.Substring(0, sep - nameDiff) + filename.Substring(sep);
				}

				var result = Path.Combine(path, filename);
				var retryCounter = 0;
				var hasRemoved = false;
				while (File.Exists(result) || Directory.Exists(result))
				{
					if (!hasRemoved && overwriteExisting && !Directory.Exists(result))
					{
						if (!FileTool.DeleteFile(result, true, 2, 20))
							FileTool.DeleteFilesAsync(result);
						hasRemoved = true;
					}
					else
					{
						var fn = Path.GetFileNameWithoutExtension(filename);
						var ext = Path.GetExtension(filename);
						result = Path.Combine(path, fn + "(" + retryCounter + ")" + ext);
						// The counter wraps as a byte, so names (0) through (254) are tried before
						// giving up.
						if ((retryCounter = unchecked((Byte)(retryCounter + 1))) == 0)
							return null;
					}
				}
				using (FileTool.CreateNewWriteFileStream(result, 8, 2, 10))
					return result;
			}
			catch
			{
				return null;
			}
		}

		public static String NextName(String filename)
		{
			const Int32 maxNameLength = 252;
			var validName = filename.ToValidFilename(maxNameLength);
			if (validName == null)
				return null;
			var name = Path.GetFileNameWithoutExtension(validName);
			var ext = Path.GetExtension(validName);
			UInt16 index = 0;
			if (!String.IsNullOrEmpty(name))
			{
				var i = name.Length - 5;
				// A trailing underscore and four hex digits are incremented, so report_000A.txt
				// becomes report_000B.txt, while report.txt becomes report_0000.txt.
				if ((i >= 0) && (name[i] == '_') && UInt16.TryParse(name.Substring(i + 1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out index) &&
					(index < 65535))
				{
					index++;
					name = name.Substring(0, i);
				}
				else
				{
					// A name too long to take another suffix is shortened by five characters so
					// '_XXXX' still fits.
					if (validName.Length > (maxNameLength - 5))
					{
						if ((index == 65535) && (validName.Length == maxNameLength))
							return null;
						validName = filename.ToValidFilename(maxNameLength - 5);	//-5 is [_ffff]
						name = Path.GetFileNameWithoutExtension(validName);
						ext = Path.GetExtension(validName);
					}
					index = 0;
				}
			}
			return name + '_' + index.ToString("X4", CultureInfo.InvariantCulture) + ext;
		}
	}
}
