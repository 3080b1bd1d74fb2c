/*
 * Exposes a file's name and path, a non-null array of FileImporter handle types, and a settable
 * chosen handle type.
 */
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public interface IDefferedFile
    {
        string Name { get; }

        string FilePath { get; }

        FileImporter.HandleDefferedFileType[] HandleTypes { [NotNull] get; }

        FileImporter.HandleDefferedFileType HandleType { get; set; }
    }
}
