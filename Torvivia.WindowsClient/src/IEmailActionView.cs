/*
 * View contract for an email action. It receives a controller, a group id and property
 * definitions, and exchanges description, message event point, recipients, subject, body and
 * attachment type as properties before LoadView.
 */
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public interface IEmailActionView
    {
        void SetController(EmailActionController controller);

        void SetGroupId(System.Guid groupId);

        void SetPropertyDefinition(PropertyDefinition[] propertyDefinitions);

        string Description { get; set; }

        PointOfMessageEventType PointOfMessageEvent { get; set; }

        MessageRecipient[] Recipients { get; set; }

        string Subject { get; set; }

        string Body { get; set; }

        ContentFileType Attachement { get; set; }

        void LoadView();
    }
}
