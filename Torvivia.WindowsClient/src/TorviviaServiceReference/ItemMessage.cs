using System;
using System.Linq;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="ItemMessage", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserMessage))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ItemMessage : TorviviaMessage {
        
        private string DetailField;
        
        private System.Guid GroupIdField;
        
        private GarleVia.ItemMessageType ItemMessageTypeField;
        
        private System.Guid TargetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Detail {
            get {
                return this.DetailField;
            }
            set {
                this.DetailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.ItemMessageType ItemMessageType {
            get {
                return this.ItemMessageTypeField;
            }
            set {
                this.ItemMessageTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid TargetId {
            get {
                return this.TargetIdField;
            }
            set {
                this.TargetIdField = value;
            }
        }

        private System.Nullable<TargetType> _targetType;

        internal enum TargetType : byte {
            Unknown = 121,
            User = 1,
            Group = 8,
            Magnet = 16,
            Stamp = 32,
            Content = 64,
        }

        public System.Guid GetTargetId() {
            if (!this.IsDeletedMessage)
                return this.TargetIdField;
            return new System.Guid(this.DetailField.Substring(0, 32));
        }

        public override IMessageBase GetResemblingItem(Guid targetId, Guid groupId) {
            if (this.GroupIdField != groupId || this.TargetIdField != targetId)
                return null;
            return this;
        }
        public override string Title {
            get {
                switch (ItemMessageTypeField) {
                    case GarleVia.ItemMessageType.NameChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.NameChanged"), this.DetailField, Cache.Names.Get(this.TargetIdField.IsEmpty() ? this.GroupIdField.ToGroupId() : this.TargetIdField, null, "Name.System"));
                    case GarleVia.ItemMessageType.IconChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.IconChanged"), Cache.Names.Get(this.TargetIdField.IsEmpty() ? this.GroupIdField.ToGroupId() : this.TargetIdField, null, "Name.System"));
                    case GarleVia.ItemMessageType.StreamChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.StreamChanged"), Cache.Names.GetContentName(this.TargetIdField));
                    case GarleVia.ItemMessageType.AdditionalPropertiesChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.AdditionalPropertiesChanged"), Cache.Names.Get(this.TargetIdField.IsEmpty() ? this.GroupIdField.ToGroupId() : this.TargetIdField, null, "Name.System"));
                    case GarleVia.ItemMessageType.AnnotationChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.AnnotationChanged"), Cache.Names.GetContentName(this.TargetIdField));
                    case GarleVia.ItemMessageType.TemplateTypeChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.TemplateTypeChanged"), Cache.Names.GetContentName(this.TargetIdField));
                    case GarleVia.ItemMessageType.Trashed:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.Trashed"), Cache.Names.GetContentName(this.TargetIdField));
                    case GarleVia.ItemMessageType.Restored:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.Restored"), Cache.Names.GetContentName(this.TargetIdField));
                    case GarleVia.ItemMessageType.ExtractionUpdated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.ExtractionUpdated"), Cache.Names.GetContentName(this.TargetIdField));
                    case GarleVia.ItemMessageType.VersioningTypeChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.VersioningTypeChanged"), Cache.Names.Get(this.TargetIdField.IsEmpty() ? this.GroupIdField.ToGroupId() : this.TargetIdField, null, "Name.System"));
                    case GarleVia.ItemMessageType.EmailImportChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.EmailImportChanged"), Cache.Names.GetGroupName(this.GroupIdField));
                    case GarleVia.ItemMessageType.Stamped:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.Stamped"), Cache.Names.GetContentName(this.TargetIdField), Cache.Names.GetStampName(new Guid(this.DetailField)));
                    case GarleVia.ItemMessageType.ImportBehaviourChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.ImportBehaviourChanged"), Cache.Names.GetGroupName(this.GroupIdField));
                    case GarleVia.ItemMessageType.IndexUpdated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.IndexUpdated"), Cache.Names.GetContentName(this.TargetIdField));
                    case GarleVia.ItemMessageType.Archived: {
                        long ticks;
                        long.TryParse(DetailField, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out ticks);
                        if (ticks == 0 || ticks == DateTime.MaxValue.Ticks)
                            return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.Archived"), Cache.Names.GetContentName(this.TargetIdField));
                        else
                            return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.ArchivedUntil"), Cache.Names.GetContentName(this.TargetIdField), new DateTime(ticks).ToShortDateString());
                    }

                    case GarleVia.ItemMessageType.ChangedUserRole:
                    case GarleVia.ItemMessageType.AddedUserToGroup: {
                        var role = (Role)Enum.Parse(typeof (Role), DetailField);
                        var roleItem = new InvitationDialog.RoleItem {Role = role};
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.ChangedUserRole"),
                            Cache.Names.GetUsername(this.TargetIdField), roleItem.Text, Cache.Names.GetGroupName(GroupIdField));
                    }

                    case GarleVia.ItemMessageType.RemovedUserFromGroup: {
                        string[] details = DetailField.Split('\u001F');
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.RemovedUserFromGroup"), Cache.Names.GetUsername(this.TargetIdField, details[0]), Cache.Names.GetGroupName(this.GroupIdField, details[1]));
                    }

                    case GarleVia.ItemMessageType.UserCreated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.UserCreated"), Cache.Names.GetUsername(this.TargetIdField));
                    case GarleVia.ItemMessageType.PropDefRemoved: {
                        string[] details = DetailField.Split('\u001F');
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.RemovedPropertyDefinition"), details[1]);
                    }

                    case GarleVia.ItemMessageType.ContentCreated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.ContentCreated"), Cache.Names.GetContentName(TargetIdField), Cache.Names.GetGroupName(GroupIdField));
                    case GarleVia.ItemMessageType.AttachedContentToMagnet:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.AttachedContentToMagnet"), Cache.Names.GetContentName(TargetIdField), Cache.Names.GetMagnetName(new Guid(DetailField)));
                    case GarleVia.ItemMessageType.UnattachedContentFromMagnet:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.UnattachedContentFromMagnet"), Cache.Names.GetContentName(TargetIdField), Cache.Names.GetMagnetName(new Guid(DetailField)));
                    case GarleVia.ItemMessageType.CheckedOutContent:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.CheckedOutContent"), Cache.Names.GetContentName(TargetIdField));
                    case GarleVia.ItemMessageType.CheckedInContent:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.CheckedInContent"), Cache.Names.GetContentName(TargetIdField));
                    case GarleVia.ItemMessageType.NewVersionApplied:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.NewVersionApplied"), Cache.Names.GetContentName(TargetIdField));
                    case GarleVia.ItemMessageType.RevertedCheckOut:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.RevertedCheckOut"), Cache.Names.GetContentName(TargetIdField));
                    case GarleVia.ItemMessageType.OldVersionRestored:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.OldVersionRestored"), Cache.Names.GetContentName(TargetIdField));
                    case GarleVia.ItemMessageType.AnchoredContentToMagnet:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.AnchoredContentToMagnet"), Cache.Names.GetContentName(TargetIdField), Cache.Names.GetMagnetName(new Guid(DetailField)));
                    case GarleVia.ItemMessageType.UnanchoredContentFromMagnet:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.UnanchoredContentFromMagnet"), Cache.Names.GetContentName(TargetIdField), Cache.Names.GetMagnetName(new Guid(DetailField)));
                    case ItemMessageType.ContentDeleted:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.ContentDeleted"), DetailField.Substring(33));
                    case ItemMessageType.UserTaskCreated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.UserTaskCreated"), Cache.Names.GetContentName(TargetIdField), Cache.Names.GetGroupName(new Guid(DetailField.Split(", ".WrapInArray(), StringSplitOptions.None).First())));
                    case ItemMessageType.MagnetCreated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.MagnetCreated"), Cache.Names.GetMagnetName(TargetIdField), Cache.Names.GetGroupName(GroupIdField));
                    case ItemMessageType.MagnetConditionChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.MagnetConditionChanged"), Cache.Names.GetMagnetName(TargetIdField));
                    case ItemMessageType.StampCreated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.StampCreated"), Cache.Names.GetStampName(TargetIdField), Cache.Names.GetGroupName(GroupIdField));
                    case ItemMessageType.StampChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.StampChanged"), Cache.Names.GetStampName(TargetIdField));
                    case ItemMessageType.VisualStampDefChanged:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.VisualStampDefChanged"), Cache.Names.GetStampName(TargetIdField));
                    case ItemMessageType.VisualStampDefRemoved:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.VisualStampDefRemoved"), Cache.Names.GetStampName(TargetIdField));
                    case ItemMessageType.WebLinkCreated:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.WebLinkCreated"), Cache.Names.GetContentName(TargetIdField));
                    case ItemMessageType.WebLinkUsed:
                        return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.WebLinkUsed"), Cache.Names.GetContentName(TargetIdField), DetailField);
                    default:
                        if (this.IsDeletedMessage)
                            return string.Format(LorvoMex.ResourceStrings.Get("Message.Caption.Deleted"), DetailField.Substring(33));
                        return LorvoMex.ResourceStrings.Get("Message.Caption." + this.ItemMessageTypeField);
                }
            }
        }

        public override Images16 ItemImage16(Images16 parentImage = null) {
            Guid targetId = GetTargetId();
            TorviviaUser user;
            TorviviaGroup group;
            switch (GetTargetType(targetId, out user, out group)) {
                case TargetType.User:
                    return (user ?? (user = Contacts.TryGetUser(targetId))) != null ? user.Image16() : Images16.User;
                case TargetType.Group:
                    return (group ?? (group = Groups.Instance.TryGetGroup(this.GroupIdField))) != null ? group.Image16() : Images16.Group;
                case TargetType.Magnet:
                    return Cache.Icons.Get16(targetId.ToMagnetId(), Images16.Magnet);
                case TargetType.Stamp:
                    return Cache.Icons.Get16(targetId.ToStampId(), Images16.Rubberstamp);
                case TargetType.Content:
                    return SystemIcon16.Get(((this.TargetIdField.IsEmpty() ? DetailField.Substring(33) : Cache.Names.GetContentName(targetId, string.Empty)).FileExtension()), Images16.Document);
                case TargetType.Unknown:
                    if (parentImage != null)
                        return parentImage;
                        
                    try {
                        var ext = (this.TargetIdField.IsEmpty() ? DetailField.Substring(33) : Cache.Names.Get(targetId, string.Empty)).FileExtension();
                        return ext.IsNullOrEmpty() ? Images16.Magnet : SystemIcon16.Get(ext, Images16.Document);
                    } catch (Exception ex) {
                        if ((ex as System.Threading.ThreadAbortException) != null)
                            throw;
                    }

                    return Images16.Document;

                default:
                    throw new InvalidOperationException();
            }
        }

        public override Images16 ActionImage16 {
            get {
                if (!HasElements)
                    return ImagesExtensions.ToImage16(ItemMessageTypeField);
                return Images16.Commenting;
            }
        }

        public bool IsDeletedMessage {
            get { return ItemMessageTypeField == ItemMessageType.Deleted || ItemMessageTypeField == ItemMessageType.ContentDeleted || ItemMessageTypeField == ItemMessageType.MagnetDeleted || ItemMessageTypeField == ItemMessageType.StampDeleted; }
        }

        public override void ShowTargetInToolbox() {
            if (this.TargetIdField.IsEmpty()) {
                if (this.IsDeletedMessage)
                    return;
                var group = Groups.Instance.TryGetGroup(GroupIdField);
                if (group == null)
                    return;
                Program.MainForm.Toolbox.Show(group);
                GroupControl.ShowGroup(GroupIdField);
                return;
            }
            var content = Contacts.TryGetUser(this.TargetIdField) ?? GroupControl.GetContentById(GroupIdField, TargetIdField) ?? ServiceClient.TorviviaServiceClient.GetTorviviaContentById(new GetTorviviaContentByIdArg {Id = TargetIdField}).Content;
            if (content != null)
                Program.MainForm.Toolbox.Show(content);
        }

        public override bool Resembles(IMessageBase item) {
            var grouped = item as MessageGroup;
            if (grouped != null)
                return grouped.TargetId == GetTargetId() && grouped.GroupId == this.GroupIdField;
            var itemMessage = (ItemMessage) item;
            return itemMessage.GetTargetId() == GetTargetId() && itemMessage.GroupId == this.GroupIdField;
        }

        /// <summary>
        /// Gets whether the message is not hidden by filters.
        /// </summary>
        public override bool Visible {
            get { return CountRecursive > 1 || UserSettings.MessageAppliesFilter(ItemMessageTypeField, MessageFilter.ListMessage, GroupIdField); }
        }

        public bool IsImportant {
            get {
                switch (ItemMessageType) {
                    case (ItemMessageType.UserTaskCreated):
                    case (ItemMessageType.UserTaskDeleted):
                        return true;
                }

                return false;
            }
        }

        internal TargetType GetTargetType(Guid targetId) {
            TorviviaUser user;
            TorviviaGroup group;
            return GetTargetType(targetId, out user, out group);
        }

        private TargetType GetTargetType (Guid targetId, out TorviviaUser user, out TorviviaGroup group) {
            user = null;
            group = null;
            if (_targetType.HasValue)
                return _targetType.Value;

            switch (ItemMessageTypeField) {
                case ItemMessageType.MagnetCreated:
                case GarleVia.ItemMessageType.MagnetConditionChanged:
                case ItemMessageType.MagnetDeleted:
                    return (_targetType = TargetType.Magnet).Value;
                case GarleVia.ItemMessageType.StreamChanged:
                case GarleVia.ItemMessageType.Trashed:
                case GarleVia.ItemMessageType.Restored:
                case GarleVia.ItemMessageType.ExtractionUpdated:
                case GarleVia.ItemMessageType.Stamped:
                case GarleVia.ItemMessageType.Archived:
                case GarleVia.ItemMessageType.TemplateTypeChanged:
                case GarleVia.ItemMessageType.ContentCreated:
                case GarleVia.ItemMessageType.AttachedContentToMagnet:
                case GarleVia.ItemMessageType.AnchoredContentToMagnet:
                case GarleVia.ItemMessageType.UnanchoredContentFromMagnet:
                case ItemMessageType.WebLinkCreated:
                case ItemMessageType.WebLinkUsed:
                    return (_targetType = TargetType.Content).Value;
                case ItemMessageType.UnattachedContentFromMagnet:
                case ItemMessageType.CheckedOutContent:
                case ItemMessageType.CheckedInContent:
                case ItemMessageType.NewVersionApplied:
                case ItemMessageType.RevertedCheckOut:
                case ItemMessageType.OldVersionRestored:
                case ItemMessageType.ContentDeleted:
                    return (_targetType = TargetType.Content).Value;
                case GarleVia.ItemMessageType.StampCreated:
                case GarleVia.ItemMessageType.StampChanged:
                case GarleVia.ItemMessageType.VisualStampDefChanged:
                case GarleVia.ItemMessageType.VisualStampDefRemoved:
                case GarleVia.ItemMessageType.StampDeleted:
                    return (_targetType = TargetType.Stamp).Value;
                case GarleVia.ItemMessageType.VersioningTypeChanged:
                    return (_targetType = targetId.IsEmpty() ? TargetType.Group : TargetType.Content).Value;
                case GarleVia.ItemMessageType.ChangedUserRole:
                case GarleVia.ItemMessageType.RemovedUserFromGroup:
                case GarleVia.ItemMessageType.AddedUserToGroup:
                case GarleVia.ItemMessageType.UserCreated:
                    return (_targetType = TargetType.User).Value;
                case GarleVia.ItemMessageType.ImportBehaviourChanged:
                case GarleVia.ItemMessageType.PropDefRemoved:
                    return (_targetType = TargetType.Group).Value;
                default:
                    if (targetId.IsEmpty() && (group = Groups.Instance.TryGetGroup(GroupIdField)) != null || (group = Groups.Instance.TryGetGroup(targetId)) != null)
                        return (_targetType = TargetType.Group).Value;
                    return ((GroupIdField.IsEmpty() && (user = Contacts.TryGetUser(targetId)) != null)) ? (_targetType = TargetType.User).Value : (_targetType = TargetType.Unknown).Value;
            }
        }

        internal bool InstantReactionNeeded() {
            switch (ItemMessageTypeField) {
                case ItemMessageType.ChangedUserRole:
                case ItemMessageType.RemovedUserFromGroup:
                    return true;
            }
            return false;
        }

        internal bool Ignore() {
            switch (ItemMessageTypeField) {
                case ItemMessageType.UserTaskDeleted:
                case ItemMessageType.WebLinkDeleted:
                    return true;
            }
            return false;
        }
    }
}
