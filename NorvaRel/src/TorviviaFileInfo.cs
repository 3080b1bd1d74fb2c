/*
 * An open file stream plus the name and media type of an attachment.
 */
using System.IO;

namespace NorvaRel
{
	public class TorviviaFileInfo
	{
		public FileStream FileStream { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
	}
}
