/*
 * Binds an email stamp action to its dialog view. The constructor registers itself with the view
 * and hands it the group id. LoadView fetches the group's property definitions from the service
 * and then fills the view, either with defaults when the action has no description or with the
 * action's own values. SaveEmailStampAction validates the view and writes its values back into the
 * same action object. Subject and body pass through PropertyDefinition.ReplaceIdMakros on load and
 * through ReplaceNamedMakros on save, using the definitions fetched by LoadView, so LoadView must
 * run before saving.
 */
namespace Torvivia.WindowsClient
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using TorviviaServiceReference;
    using GarleVia;
    using LanbeVo;
    using LorvoMex;
    using ZALVITRO.Utilities;
    using static Tools;

    public class EmailActionController
    {
        readonly IEmailActionView _view;
        /// <summary>
        /// Set only by LoadView; SaveEmailStampAction uses it for macro replacement, so it is null
        /// until LoadView has run.
        /// </summary>
        PropertyDefinition[] _propertyDefinitions;
        private Guid _groupId;

        EmailStampAction EmailStampAction { get; set; }

        public EmailActionController(IEmailActionView view, EmailStampAction emailStampAction, Guid groupId)
        {
            _view = view;
            _view.SetController(this);
            _groupId = groupId;
            _view.SetGroupId(groupId);
            EmailStampAction = emailStampAction;
        }

        public bool LoadView()
        {
            // Asks only for content definitions of this one group, across all sources and types,
            // limited to those that stamp actions may reference.
            var result = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(
                new GetPropertyDefinitionsArg()
                {
                    Filter = new GetPropertyDefinitionsFilter()
                    {
                        GroupIds = _groupId.WrapInArray(),
                        ContentTypeFilter = ContentType.Content,
                        SourceFilter = PropDefSourceType.All,
                        TypeFilter = PropDefType.All,
                        ReferencableFromStampActionsAndVisualStampRowsFilter = true
                    }
                });

            _propertyDefinitions = result.Definitions;

            _view.SetPropertyDefinition(_propertyDefinitions);

            // An empty description marks the action as new, so the view gets defaults instead of
            // the action's values.
            if (string.IsNullOrEmpty(EmailStampAction.Description))
            {
                _view.Description = ResourceStrings.Get("EmailActionDialog.SendEmail");
                _view.PointOfMessageEvent = PointOfMessageEventType.ContentIsStamped;

                // The template is requested in the current thread's culture; on any result other
                // than Successfully the subject is left untouched in the view.
                var subjectResult = ServiceClient.TorviviaServiceClient.GetTemplateText(
                    new GetTemplateTextArg()
                    {
                        TextType = TemplateTextType.EmailSubject,
                        Language = Thread.CurrentThread.CurrentCulture.Name
                    });
                if (subjectResult.Result == GetTemplateTextResult.Successfully)
                {
                    _view.Subject = GetText(subjectResult);
                }

                var bodyResult = ServiceClient.TorviviaServiceClient.GetTemplateText(
                    new GetTemplateTextArg()
                    {
                        TextType = TemplateTextType.EmailBody,
                        Language = Thread.CurrentThread.CurrentCulture.Name
                    });
                if (bodyResult.Result == GetTemplateTextResult.Successfully)
                {
                    _view.Body = GetText(bodyResult);
                }

                // New actions start with a single recipient, the author of the stamped content.
                _view.Recipients = new MessageRecipient[]
                {
                    new MessageRecipient.DynamicUser() {RecipientType = RecipientType.Author}
                };
            }
            else
            {
                _view.Description = EmailStampAction.Description;
                _view.PointOfMessageEvent = EmailStampAction.PointOfMessageEventType;
                // Stored texts are turned back into view form with the same definitions the view
                // received above; attachments and recipients are passed through unchanged.
                _view.Subject = PropertyDefinition.ReplaceIdMakros(EmailStampAction.Subject, _propertyDefinitions);
                _view.Body = PropertyDefinition.ReplaceIdMakros(EmailStampAction.Body, _propertyDefinitions);
                _view.Attachement = EmailStampAction.Attachments;
                _view.Recipients = EmailStampAction.Recipients;
            }

            // Runs last, after every view property is set, so the view loads the complete state.
            _view.LoadView();

            // The result is true even when template requests fail.
            return true;
        }

        public bool SaveEmailStampAction()
        {
            // Checks run in the order description, recipients, subject, body; the first failure
            // shows its message and returns false before the action is modified.
            if (string.IsNullOrEmpty(_view.Description))
            {
                TorviviaMessageBox.ShowInfo("EmailActionDialog.NoDescription", MessageBoxIcon.Information);
                return false;
            }

            if (_view.Recipients == null || _view.Recipients.Length == 0)
            {
                TorviviaMessageBox.ShowInfo("EmailActionDialog.NoRecipients", MessageBoxIcon.Information);
                return false;
            }

            if (string.IsNullOrEmpty(_view.Subject))
            {
                TorviviaMessageBox.ShowInfo("EmailActionDialog.NoSubject", MessageBoxIcon.Information);
                return false;
            }

            if (string.IsNullOrEmpty(_view.Body))
            {
                TorviviaMessageBox.ShowInfo("EmailActionDialog.NoBody", MessageBoxIcon.Information);
                return false;
            }

            // Reached only when all four checks pass, so a failed save never leaves the action
            // partly updated.
            EmailStampAction.Description = _view.Description;
            EmailStampAction.Recipients = _view.Recipients;
            EmailStampAction.PointOfMessageEventType = _view.PointOfMessageEvent;
            EmailStampAction.Subject = PropertyDefinition.ReplaceNamedMakros(_view.Subject, _propertyDefinitions);
            EmailStampAction.Body = PropertyDefinition.ReplaceNamedMakros(_view.Body, _propertyDefinitions);
            EmailStampAction.Attachments = _view.Attachement;

            return true;
        }

        /// <summary>
        /// A null compressed text yields an empty string; otherwise the bytes are decompressed in
        /// memory and the result is decoded as UTF-8.
        /// </summary>
        private static string GetText(GetTemplateTextResponse response)
        {
            var text = String.Empty;
            if (response.CompressedTemplateText != null)
            {
                using (var inputStream = new MemoryStream(response.CompressedTemplateText))
                using (var outputStream = new MemoryStream())
                {
                    StreamTool.Decompress(inputStream, outputStream, false, 131072);
                    text = Encoding.UTF8.GetString(outputStream.ToArray());
                }
            }
            return text;
        }
    }
}
