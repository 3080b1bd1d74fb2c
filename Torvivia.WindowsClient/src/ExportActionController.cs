/*
 * Drives the export stamp action dialog. Load stores the property definitions, loads the view,
 * lists the definitions' named strings in it and, when an existing action is given, copies that
 * action into the view. StampAction builds the result from whatever the view currently shows, and
 * ValidateInput only requires a description.
 */
namespace Torvivia.WindowsClient
{
    using System;
    using System.Linq;
    using Controls = LanbeVo;
    using TorviviaServiceReference;
    using ZALVITRO.Utilities;
    using static Tools;
    using JetBrains.ReSharper.Annotations;

    public class ExportActionController
    {
        [NotNull] readonly IExportActionView _view;
        Guid _stampActionId;
        PropertyDefinition[] _propertyDefinitions;

        /// <summary>
        /// Each read creates a new object. The path goes through ReplaceNamedMakros, the
        /// counterpart of the ReplaceIdMakros call in LoadAction. The id stays Guid.Empty unless an
        /// existing action was loaded.
        /// </summary>
        [NotNull]
        public ExportStampAction StampAction
        {
            get
            {
                return new ExportStampAction()
                {
                    ContentFileType = _view.Format,
                    CurrentVersion = _view.CurrentVersion,
                    Description = _view.Description,
                    FilePath = PropertyDefinition.ReplaceNamedMakros(_view.ExportPath, _propertyDefinitions),
                    StampActionId = _stampActionId
                };
            }
        }

        public ExportActionController([NotNull] IExportActionView view)
        {
            _view = view;
            _view.SetController(this);
        }

        public void Load([NotNull] PropertyDefinition[] propertyDefinitions, ExportStampAction action = null)
        {
            _propertyDefinitions = propertyDefinitions;
            // The view is loaded before its datasource and fields are set, so these values are not
            // overwritten by the view's own loading.
            _view.LoadView();
            _view.SetDatasource(propertyDefinitions.Select(pd => pd.ToNamedString()));
            if (action != null)
                LoadAction(action);
        }

        private void LoadAction(ExportStampAction action)
        {
            _stampActionId = action.StampActionId;
            _view.CurrentVersion = action.CurrentVersion;
            _view.Description = action.Description;
            _view.Format = action.ContentFileType;
            _view.ExportPath = PropertyDefinition.ReplaceIdMakros(action.FilePath, _propertyDefinitions);
        }

        public bool ValidateInput()
        {
            if (_view.Description.IsNullOrEmpty())
            {
                // Reuses the email dialog's message key for a missing description.
                Controls.TorviviaMessageBox.ShowInfo("EmailActionDialog.NoDescription", System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
    }
}
