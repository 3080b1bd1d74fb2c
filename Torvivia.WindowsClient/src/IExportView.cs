/*
 * Export view contract: an ExportController is set, then path and ExportDialog version, property,
 * folder-structure and format settings are exchanged before LoadView.
 */
namespace Torvivia.WindowsClient
{
    public interface IExportView
    {
        void SetController(ExportController controller);

        string ExportPath { get; set; }

        ExportDialog.SettingVersion Version { get; set; }

        ExportDialog.SettingProperties Properties { get; set; }

        ExportDialog.SettingFolderStructure FolderStructure { get; set; }

        ExportDialog.SettingFormat Format { get; set; }

        void LoadView();
    }
}
