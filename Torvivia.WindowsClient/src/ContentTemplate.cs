/*
 * Builds menu entries for a group's content templates and creates new content from the chosen
 * template. GetMenus reads the cached templates for the group. When another template shares the
 * same name, it appends the owning group's name in parentheses, and it orders entries by title.
 * Each entry's action builds a ContentTemplate and calls Create. Create asks for a file name,
 * repeating until the service reports success or the user cancels. On success it saves the
 * template's file into the group folder, uploads changes, selects the new checked-out content and
 * opens it for editing.
 */
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    public class ContentTemplate
    {
        private readonly Guid _groupId;
        private readonly TorviviaContent _templateContent;

        private ContentTemplate(Guid groupId, TorviviaContent templateContent)
        {
            _groupId = groupId;
            _templateContent = templateContent;
        }

        private void Create()
        {
            var dialog = new InputDialog(InputDialogBase.InputType.SingleLineText) {
                DialogTitle = string.Format(ResourceStrings.Get("ContentTemplateDialog.Title"), _templateContent.NameWithoutFileExt),
                Description = ResourceStrings.Get("ContentTemplateDialog.Description"),
                DialogHelpText = ResourceStrings.Get("ContentTemplateDialog.HelpText"),
                TextBoxLabel = ResourceStrings.Get("ContentTemplateDialog.Filename"),
                TextBoxValue = _templateContent.NameWithoutFileExt + " " + DateTime.Now.ToString("yyyyMMdd") + " " + Contacts.Me.Name
            };

            using (dialog)
            {
                // The dialog reopens after every failure, so the user can retry with another name.
                // Cancel leaves the loop without creating anything.
                while (dialog.ShowDialog() == DialogResult.OK) {
                    // The text box holds a name without extension, so the name is made
                    // filename-safe and the template's extension is appended.
                    var filename = dialog.TextBoxValue.ToValidFilename() + _templateContent.FileExt;
                    var response = ServiceClient.TorviviaServiceClient.CreateContentWithTemplate(
                        new CreateContentWithTemplateArg {
                            GroupId = _groupId,
                            Name = filename,
                            TemplateContentId = _templateContent.Id
                        });

                    if (response.Result == CreateContentWithTemplateResult.Successfully)
                    {
                        var path = Path.Combine(PersonalDesktop.AllContents.GetGroup(_groupId).FolderPath, filename);
                        // Writes the template's file version to the local group folder path under
                        // the new file name.
                        TorviviaContent.SaveAsFile(_templateContent.Id, path, _templateContent.FileVersion);
                        PersonalDesktop.AllContents.UploadChanges(false);
                        GroupControl.SelectCheckedOutContent(response.ContentId, _groupId);
                        FileOpener.EditFile(path);
                        break;
                    }
                    // A specific creation failure is shown through a resource key built from its
                    // enum name. Any other failure shows a generic saving error.
                    if (response.CreateNewContentResult != CreateNewContentResult.Successfully) {
                        TorviviaMessageBox.ShowError(ResourceStrings.Get("HandleDefferedImport.DeferReason.Text." + response.CreateNewContentResult), true);
                    }
                    else {
                        TorviviaMessageBox.ShowFormatedError("Error.ErrorSavingContent", filename);
                    }
                }
            }
        }

        public static IEnumerable<ContentMenuDef> GetMenus(Guid groupId)
        {
            var templates = Cache.ContentTemplate.Get(groupId);
            // Two templates with equal names but different ids get their group names appended, so
            // their entries can be told apart.
            return from t in templates
                   select new ContentMenuDef(
                       t.NameWithoutFileExt + (templates.Any(c => c.Id != t.Id && c.NameWithoutFileExt == t.NameWithoutFileExt) ? " (" + Cache.Names.GetGroupName(t.GroupId, null) + ")" : String.Empty),
                       MenuImage.GetMenuImage(t.FileExt) ?? MenuImage.Preview,
                       item => new ContentTemplate(groupId, t).Create()) into m
                   orderby m.Title
                   select m;
        }
    }
}
