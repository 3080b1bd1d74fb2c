/*
 * View contract for an export action. It receives a controller and a NamedString data source, and
 * exchanges description, path, current-version flag and format before LoadView.
 */
using System;
using System.Collections.Generic;
using GarleVia;
using ZALVITRO.FormsUtilities.Controls;

namespace Torvivia.WindowsClient
{
    public interface IExportActionView
    {
        String Description { get; set; }

        String ExportPath { get; set; }

        Boolean CurrentVersion { get; set; }

        ContentFileType Format { get; set; }

        void LoadView();

        void SetDatasource(IEnumerable<NamedString> datasource);

        void SetController(ExportActionController controller);
    }
}
