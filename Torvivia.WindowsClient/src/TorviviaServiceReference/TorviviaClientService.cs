using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    [DataContract(Name = "GetPropertyDefinitionsFilter", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetPropertyDefinitionsFilter : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private GarleVia.ContentType ContentTypeFilterField;
        
        private System.Guid[] GroupIdsField;
        
        private System.Nullable<bool> ReadOnlyFilterField;
        
        private System.Nullable<bool> ReferencableFromStampActionsAndVisualStampRowsFilterField;
        
        private System.Nullable<bool> SearchableFilterField;
        
        private System.Nullable<bool> SortableFilterField;
        
        private PropDefSourceType SourceFilterField;
        
        private System.Nullable<bool> StampableFilterField;
        
        private PropDefType TypeFilterField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.ContentType ContentTypeFilter
        {
            get
            {
                return this.ContentTypeFilterField;
            }
            set
            {
                this.ContentTypeFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] GroupIds
        {
            get
            {
                return this.GroupIdsField;
            }
            set
            {
                this.GroupIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Nullable<bool> ReadOnlyFilter
        {
            get
            {
                return this.ReadOnlyFilterField;
            }
            set
            {
                this.ReadOnlyFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Nullable<bool> ReferencableFromStampActionsAndVisualStampRowsFilter
        {
            get
            {
                return this.ReferencableFromStampActionsAndVisualStampRowsFilterField;
            }
            set
            {
                this.ReferencableFromStampActionsAndVisualStampRowsFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Nullable<bool> SearchableFilter
        {
            get
            {
                return this.SearchableFilterField;
            }
            set
            {
                this.SearchableFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Nullable<bool> SortableFilter
        {
            get
            {
                return this.SortableFilterField;
            }
            set
            {
                this.SortableFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PropDefSourceType SourceFilter
        {
            get
            {
                return this.SourceFilterField;
            }
            set
            {
                this.SourceFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Nullable<bool> StampableFilter
        {
            get
            {
                return this.StampableFilterField;
            }
            set
            {
                this.StampableFilterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PropDefType TypeFilter
        {
            get
            {
                return this.TypeFilterField;
            }
            set
            {
                this.TypeFilterField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnnotationAppearance", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct AnnotationAppearance : System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int PageNoField;
        
        private double RelHeightField;
        
        private double RelWidthField;
        
        private double RelXField;
        
        private double RelYField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PageNo
        {
            get
            {
                return this.PageNoField;
            }
            set
            {
                this.PageNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double RelHeight
        {
            get
            {
                return this.RelHeightField;
            }
            set
            {
                this.RelHeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double RelWidth
        {
            get
            {
                return this.RelWidthField;
            }
            set
            {
                this.RelWidthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double RelX
        {
            get
            {
                return this.RelXField;
            }
            set
            {
                this.RelXField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double RelY
        {
            get
            {
                return this.RelYField;
            }
            set
            {
                this.RelYField = value;
            }
        }
    }
    
    [DataContract(Name = "UnsubscriptionResponse", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public struct UnsubscriptionResponse : System.Runtime.Serialization.IExtensibleDataObject
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private GarleVia.TorviviaEventType EventTypesField;
        
        private UnsubscriptionResult ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.TorviviaEventType EventTypes
        {
            get
            {
                return this.EventTypesField;
            }
            set
            {
                this.EventTypesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public UnsubscriptionResult Result
        {
            get
            {
                return this.ResultField;
            }
            set
            {
                this.ResultField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemMessage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserMessage))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaMessage", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MessageComment))]
    public abstract class TorviviaMessage : object, System.Runtime.Serialization.IExtensibleDataObject, IMessageBase, IIdItem
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime CreationDateField;
        
        private System.Guid IdField;
        
        private System.Guid InitiatorIdField;
        
        private long NoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime CreationDate
        {
            get
            {
                return this.CreationDateField;
            }
            set
            {
                this.CreationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid InitiatorId
        {
            get
            {
                return this.InitiatorIdField;
            }
            set
            {
                this.InitiatorIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long No
        {
            get
            {
                return this.NoField;
            }
            set
            {
                this.NoField = value;
            }
        }
        
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            _commentsSync = new object();
            _comments = new System.Collections.Generic.List<MessageComment>();
        }

        private object _commentsSync = new object();

        public string ItemTitle
        {
            get { return Title; }
        }

        public abstract string Title { get; }

        public virtual MessageBaseType BaseType
        {
            get
            {
                return MessageBaseType.Message;
            }
        }

        public bool HasElements
        {
            get
            {
                lock (_commentsSync)
                {
                    return _comments.Count > 0;
                }
            }
        }

        public System.Collections.Generic.IEnumerable<IMessageBase> Elements
        {
            get
            {
                lock (_commentsSync)
                {
                    // Sorted collection seems to be better way how to present comments tha sorted collection insertion
                    // Also, we cannot use SortedSet class, comparer must not identify items as the same if they have the same comparison values
                    // and sorted collections can have maximum same items as previous item version has
                    _comments.Sort((mc1, mc2) => mc2.Date.CompareTo(mc1.Date));
                    return _comments.Select(c => (IMessageBase)c).ToArray();
                }
            }
        }

        public MessageGroup Parent { get; set; }

        public DateTime Date
        {
            get
            {
                return _latestCommentDate > CreationDateField ? _latestCommentDate : CreationDateField;
            }
        }

        public System.Collections.Generic.List<TorviviaMessage> NewMessages
        {
            get
            {
                System.Collections.Generic.List<TorviviaMessage> commentList;
                lock (_commentsSync)
                {
                    commentList = _comments.FindAll(c => !c.Perceived)
                                          .ConvertAll(c => (TorviviaMessage)c);
                }
                if (!Perceived)
                    commentList.Add(this);
                return commentList;
            }
        }

        public void MarkAsRead(bool save, bool recursive)
        {
            Perceived = true;
            MarkedAsRead.InvokeAction((IMessageBase)this);
            if (recursive)
                lock (_commentsSync)
                    _comments.ForEach(c =>
                                          {
                                              c.Perceived = true;
                                              c.MarkedAsRead.InvokeAction((IMessageBase)c);
                                          });
            if (save)
                TorviviaClientSettings.Save();
        }

        #region Public methods
        public abstract IMessageBase GetResemblingItem(Guid targetId, Guid groupId);

        public virtual void ShowItemInToolbox()
        {
            ShowTargetInToolbox();
        }

        #region Image getters
        public abstract Images16 ItemImage16(Images16 parentImage = null);
        public abstract Images16 ActionImage16 { get; }
        #endregion Image getters
        #endregion Public methods

        #region Public events & Delegates

        public event Action<IMessageBase> MarkedAsRead;
        #endregion Public events & Delegates

        #region IMessageBase members implementation
        Guid IMessageBase.GroupId
        {
            get
            {
                var item = this as ItemMessage;
                return item == null ? Guid.Empty : item.GroupId;
            }
        }

        public bool OldestMessageLoaded { get { return false; } }

        public int ReloadOlderMessages()
        {
            return 0;
        }

        public long OldestMessageNo
        {
            get
            {
                return _comments.Count > 0 ? _comments.Min(c => c.NoField) : NoField;
            }
        }

        public bool ShouldReload { get { return false; }}
        #endregion IMessageBase members implementation

        public int CountRecursive
        {
            get
            {
                return _comments.Count + 1;
            }
        }


        #region ICommentable members implementation

        public abstract void ShowTargetInToolbox();

        public abstract bool Resembles(IMessageBase item);

        #endregion ICommentable members implementation

        public virtual int CountVisibleNotPerceivedRecursive
        {
            get
            {
                if (!Visible)
                {
                    _comments.ForEach(c => c._countedAsNew = false);
                    _countedAsNew = false;
                    return 0;
                }
                var count = _comments.Sum(c => c.CountVisibleNotPerceivedRecursive);
                if (Perceived)
                    _countedAsNew = false;
                else
                {
                    count++;
                    _countedAsNew = true;
                }
                return count;
            }
        }

        internal bool CountAsNew
        {
            get
            {
                return _countedAsNew = !Perceived && Visible;
            }
        }

        internal AddMessageResult Add(MessageComment comment)
        {
            lock (_commentsSync)
            {
                if (_comments.Exists(c => c.Id == comment.Id))
                    return AddMessageResult.MessageAlreadyExists;
                if (comment.CreationDateField > _latestCommentDate)
                    _latestCommentDate = comment.CreationDateField;
                _comments.Add(comment);
            }
            return AddMessageResult.Added;
        }

        internal bool Perceived
        {
            get
            {
                return (bool)(_perceived == null ? (_perceived = (InitiatorIdField == LogonDialog.AuthenticatedUserId || TorviviaClientSettings.MessageIsRead(IdField))) : _perceived);
            }
            private set
            {
                if (!value || _perceived == true)
                    return;

                TorviviaClientSettings.AddReadMessage(Id);
                _perceived = true;
                if (_countedAsNew)
                    MessageGroup.OnMessagePerceived();
            }
        }

        public abstract bool Visible { get; }

        private DateTime _latestCommentDate;
        private System.Collections.Generic.List<MessageComment> _comments;
        private bool? _perceived;
        private bool _countedAsNew;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageComment", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class MessageComment : TorviviaMessage
    {
        
        private System.Guid CommentedMessageIdField;
        
        private string MessageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid CommentedMessageId
        {
            get
            {
                return this.CommentedMessageIdField;
            }
            set
            {
                this.CommentedMessageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Message
        {
            get
            {
                return this.MessageField;
            }
            set
            {
                this.MessageField = value;
            }
        }

        public override string Title { get { return MessageField; } }

        public override MessageBaseType BaseType { get { return MessageBaseType.Comment; } }

        #region Public methods

        public override IMessageBase GetResemblingItem(Guid targetId, Guid groupId)
        {
            return null;
        }

        #region Image getters

        public override Images16 ItemImage16(Images16 parentImage = null)
        {
            var actor = Contacts.TryGetUser(InitiatorId);
            return actor != null ? actor.Image16() : Images16.User;
        }

        public override Images16 ActionImage16
        {
            get { return Images16.Commenting; }
        }
        #endregion Image getters
        #endregion Public methods

        public override void ShowTargetInToolbox()
        {
            var user = Contacts.TryGetUser(InitiatorId);
            if (user != null)
                Program.MainForm.Toolbox.Show(user);
        }

        public override bool Resembles(IMessageBase item)
        {
            throw new InvalidOperationException();
        }

        public override bool Visible
        {
            get { return true; }
        }

        public override int CountVisibleNotPerceivedRecursive
        {
            get { return CountAsNew ? 1 : 0; }
        }
    }
}
