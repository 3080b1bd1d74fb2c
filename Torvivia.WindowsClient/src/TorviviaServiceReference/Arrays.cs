namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;
    using ZALVITRO.Utilities;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StampAction", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UrlStampAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExportStampAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailStampAction))]
    public abstract class StampAction : DataContractObject, System.IEquatable<StampAction>, System.ICloneable {
        
        private string DescriptionField;
        
        private System.Guid StampActionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StampActionId {
            get {
                return this.StampActionIdField;
            }
            set {
                this.StampActionIdField = value;
            }
        }

        public override int GetHashCode()
        {
            int hash = DescriptionField != null ? DescriptionField.GetHashCode() : 0;
            unchecked
            {
                hash = (hash * 397) ^ StampActionIdField.GetHashCode();
            }
            return hash;
        }

        public virtual bool Equals(StampAction other)
        {
            return other != null && DescriptionField == other.DescriptionField && StampActionIdField == other.StampActionIdField;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StampAction);
        }

        public abstract object Clone();

        public abstract GarleVia.StampActionType ActionType { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name = "EmailStampAction", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class EmailStampAction : StampAction, IEquatable<EmailStampAction>
    {
        private GarleVia.ContentFileType AttachmentsField;

        private string BodyField;

        private GarleVia.PointOfMessageEventType PointOfMessageEventTypeField;

        private MessageRecipient[] RecipientsField;

        private string SubjectField;

        public override GarleVia.StampActionType ActionType
        {
            get
            {
                return GarleVia.StampActionType.Email;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.ContentFileType Attachments {
            get {
                return this.AttachmentsField;
            }
            set {
                this.AttachmentsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Body {
            get {
                return this.BodyField;
            }
            set {
                this.BodyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.PointOfMessageEventType PointOfMessageEventType {
            get {
                return this.PointOfMessageEventTypeField;
            }
            set {
                this.PointOfMessageEventTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MessageRecipient[] Recipients {
            get {
                return this.RecipientsField;
            }
            set {
                this.RecipientsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Subject {
            get {
                return this.SubjectField;
            }
            set {
                this.SubjectField = value;
            }
        }

        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            unchecked
            {
                hash = (hash * 397) ^ (int)AttachmentsField;
                hash = (hash * 397) ^ (BodyField != null ? BodyField.GetHashCode() : 0);
                hash = (hash * 397) ^ (RecipientsField != null ? RecipientsField.Length : 0);
                hash = (hash * 397) ^ (int)PointOfMessageEventTypeField;
                hash = (hash * 397) ^ (SubjectField != null ? SubjectField.GetHashCode() : 0);
            }
            return hash;
        }
        
        public override object Clone()
        {
            EmailStampAction clone = (EmailStampAction)this.MemberwiseClone();
            clone.RecipientsField = RecipientsField.CloneAll();
            return clone;
        }

        public bool Equals(EmailStampAction other)
        {
            return base.Equals(other) && AttachmentsField == other.AttachmentsField && BodyField == other.BodyField && PointOfMessageEventTypeField == other.PointOfMessageEventTypeField && RecipientsField.EqRefListEquals(other.RecipientsField) && SubjectField == other.SubjectField;
        }

        public override bool Equals(StampAction other)
        {
            return Equals(other as EmailStampAction);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EmailStampAction);
        }
    }
}
