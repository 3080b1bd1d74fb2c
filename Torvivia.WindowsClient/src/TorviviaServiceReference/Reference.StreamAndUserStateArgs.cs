namespace Torvivia.WindowsClient.TorviviaServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSplittedStreamIdsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetSplittedStreamIdsArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid TaskIdField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid TaskId {
            get {
                return this.TaskIdField;
            }
            set {
                if ((this.TaskIdField.Equals(value) != true)) {
                    this.TaskIdField = value;
                    this.RaisePropertyChanged("TaskId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentCountArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetContentCountArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Nullable<System.Guid> MagnetIdField;

        private Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatusField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((this.GroupIdField.Equals(value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<System.Guid> MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                if ((this.MagnetIdField.Equals(value) != true)) {
                    this.MagnetIdField = value;
                    this.RaisePropertyChanged("MagnetId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatus {
            get {
                return this.VisibilityStatusField;
            }
            set {
                if ((this.VisibilityStatusField.Equals(value) != true)) {
                    this.VisibilityStatusField = value;
                    this.RaisePropertyChanged("VisibilityStatus");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveMultiDocumentStreamArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class SaveMultiDocumentStreamArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private byte[] BufferField;
        
        private bool FinishField;
        
        private System.Guid StreamIdField;

        private Torvivia.WindowsClient.TorviviaServiceReference.MultiDocumentStreamType StreamTypeField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Buffer {
            get {
                return this.BufferField;
            }
            set {
                if ((object.ReferenceEquals(this.BufferField, value) != true)) {
                    this.BufferField = value;
                    this.RaisePropertyChanged("Buffer");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Finish {
            get {
                return this.FinishField;
            }
            set {
                if ((this.FinishField.Equals(value) != true)) {
                    this.FinishField = value;
                    this.RaisePropertyChanged("Finish");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                if ((this.StreamIdField.Equals(value) != true)) {
                    this.StreamIdField = value;
                    this.RaisePropertyChanged("StreamId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.MultiDocumentStreamType StreamType {
            get {
                return this.StreamTypeField;
            }
            set {
                if ((this.StreamTypeField.Equals(value) != true)) {
                    this.StreamTypeField = value;
                    this.RaisePropertyChanged("StreamType");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUserStateChangesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetUserStateChangesArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private System.DateTime AfterField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime After {
            get {
                return this.AfterField;
            }
            set {
                if ((this.AfterField.Equals(value) != true)) {
                    this.AfterField = value;
                    this.RaisePropertyChanged("After");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class GetContentArg : Torvivia.WindowsClient.TorviviaServiceReference.AuthenticatedArg {
        
        private ushort CountField;

        private bool DescendingField;
        
        private System.Guid GroupIdField;
        
        private System.Nullable<System.Guid> MagnetIdField;

        private Torvivia.WindowsClient.TorviviaServiceReference.SortCriteria SortCriteriumField;
        
        private int StartRowField;

        private Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatusField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ushort Count {
            get {
                return this.CountField;
            }
            set {
                if ((this.CountField.Equals(value) != true)) {
                    this.CountField = value;
                    this.RaisePropertyChanged("Count");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Descending {
            get {
                return this.DescendingField;
            }
            set {
                if ((this.DescendingField.Equals(value) != true)) {
                    this.DescendingField = value;
                    this.RaisePropertyChanged("Descending");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((this.GroupIdField.Equals(value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<System.Guid> MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                if ((this.MagnetIdField.Equals(value) != true)) {
                    this.MagnetIdField = value;
                    this.RaisePropertyChanged("MagnetId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SortCriteria SortCriterium {
            get {
                return this.SortCriteriumField;
            }
            set {
                if ((this.SortCriteriumField.Equals(value) != true)) {
                    this.SortCriteriumField = value;
                    this.RaisePropertyChanged("SortCriterium");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int StartRow {
            get {
                return this.StartRowField;
            }
            set {
                if ((this.StartRowField.Equals(value) != true)) {
                    this.StartRowField = value;
                    this.RaisePropertyChanged("StartRow");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.VisibilityStatus VisibilityStatus {
            get {
                return this.VisibilityStatusField;
            }
            set {
                if ((this.VisibilityStatusField.Equals(value) != true)) {
                    this.VisibilityStatusField = value;
                    this.RaisePropertyChanged("VisibilityStatus");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSplittedStreamIdsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct GetSplittedStreamIdsResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.GetSplittedStreamIdsResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StreamInfo[] SavedStreamIdsField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.GetSplittedStreamIdsResult Result {
            get {
                return this.ResultField;
            }
            set {
                if ((this.ResultField.Equals(value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StreamInfo[] SavedStreamIds {
            get {
                return this.SavedStreamIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.SavedStreamIdsField, value) != true)) {
                    this.SavedStreamIdsField = value;
                    this.RaisePropertyChanged("SavedStreamIds");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StreamInfo", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct StreamInfo : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string IdField;
        
        private long LengthField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long Length {
            get {
                return this.LengthField;
            }
            set {
                if ((this.LengthField.Equals(value) != true)) {
                    this.LengthField = value;
                    this.RaisePropertyChanged("Length");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
