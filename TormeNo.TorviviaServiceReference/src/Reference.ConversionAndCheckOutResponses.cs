namespace TormeNo.TorviviaServiceReference {
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPDFStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct LoadPDFStreamResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private byte[] BufferField;

        private LoadPDFStreamResult ResultField;

        private System.Guid StreamIdField;

        private int TotalPackagesField;

        private bool WithAnnotationsField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LoadPDFStreamResult Result {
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TotalPackages {
            get {
                return this.TotalPackagesField;
            }
            set {
                if ((this.TotalPackagesField.Equals(value) != true)) {
                    this.TotalPackagesField = value;
                    this.RaisePropertyChanged("TotalPackages");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool WithAnnotations {
            get {
                return this.WithAnnotationsField;
            }
            set {
                if ((this.WithAnnotationsField.Equals(value) != true)) {
                    this.WithAnnotationsField = value;
                    this.RaisePropertyChanged("WithAnnotations");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct GetImageConversionsResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private ImageConversion[] ConversionsField;

        private GetImageConversionsResult ResultField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ImageConversion[] Conversions {
            get {
                return this.ConversionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ConversionsField, value) != true)) {
                    this.ConversionsField = value;
                    this.RaisePropertyChanged("Conversions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GetImageConversionsResult Result {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageConversion", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public class ImageConversion : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid ContentIdField;

        private ImageConversionStatus ExistenceField;

        private PageInfo[] PageInfosField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                if ((this.ContentIdField.Equals(value) != true)) {
                    this.ContentIdField = value;
                    this.RaisePropertyChanged("ContentId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ImageConversionStatus Existence {
            get {
                return this.ExistenceField;
            }
            set {
                if ((this.ExistenceField.Equals(value) != true)) {
                    this.ExistenceField = value;
                    this.RaisePropertyChanged("Existence");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PageInfo[] PageInfos {
            get {
                return this.PageInfosField;
            }
            set {
                if ((object.ReferenceEquals(this.PageInfosField, value) != true)) {
                    this.PageInfosField = value;
                    this.RaisePropertyChanged("PageInfos");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetImageConversionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct GetImageConversionResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private ImageConversion ImageConversionField;

        private GetImageConversionResult ResultField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ImageConversion ImageConversion {
            get {
                return this.ImageConversionField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageConversionField, value) != true)) {
                    this.ImageConversionField = value;
                    this.RaisePropertyChanged("ImageConversion");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GetImageConversionResult Result {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PageInfo", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct PageInfo : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool HasAnnotationLayerField;

        private int PageNoField;

        private double RelativeWidthField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HasAnnotationLayer {
            get {
                return this.HasAnnotationLayerField;
            }
            set {
                if ((this.HasAnnotationLayerField.Equals(value) != true)) {
                    this.HasAnnotationLayerField = value;
                    this.RaisePropertyChanged("HasAnnotationLayer");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PageNo {
            get {
                return this.PageNoField;
            }
            set {
                if ((this.PageNoField.Equals(value) != true)) {
                    this.PageNoField = value;
                    this.RaisePropertyChanged("PageNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double RelativeWidth {
            get {
                return this.RelativeWidthField;
            }
            set {
                if ((this.RelativeWidthField.Equals(value) != true)) {
                    this.RelativeWidthField = value;
                    this.RaisePropertyChanged("RelativeWidth");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadPreviewImageStreamResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct LoadPreviewImageStreamResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private byte[] BufferField;

        private LoadPreviewImageStreamResult ResultField;

        private System.Guid StreamIdField;

        private int TotalPackagesField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LoadPreviewImageStreamResult Result {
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int TotalPackages {
            get {
                return this.TotalPackagesField;
            }
            set {
                if ((this.TotalPackagesField.Equals(value) != true)) {
                    this.TotalPackagesField = value;
                    this.RaisePropertyChanged("TotalPackages");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddPropertyDefinitionResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct AddPropertyDefinitionResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private PropertyDefinition PropertyDefinitionField;

        private AddPropertyDefinitionResult ResultField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public PropertyDefinition PropertyDefinition {
            get {
                return this.PropertyDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertyDefinitionField, value) != true)) {
                    this.PropertyDefinitionField = value;
                    this.RaisePropertyChanged("PropertyDefinition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AddPropertyDefinitionResult Result {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckOutContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct CheckOutContentsResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid[] NotCheckedOutContentIdsField;

        private CheckOutContentsResult ResultField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotCheckedOutContentIds {
            get {
                return this.NotCheckedOutContentIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.NotCheckedOutContentIdsField, value) != true)) {
                    this.NotCheckedOutContentIdsField = value;
                    this.RaisePropertyChanged("NotCheckedOutContentIds");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CheckOutContentsResult Result {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ApplyNewVersionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct ApplyNewVersionsResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid[] NotAppliedContentIdsField;

        private ApplyNewVersionsResult ResultField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NotAppliedContentIds {
            get {
                return this.NotAppliedContentIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.NotAppliedContentIdsField, value) != true)) {
                    this.NotAppliedContentIdsField = value;
                    this.RaisePropertyChanged("NotAppliedContentIds");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ApplyNewVersionsResult Result {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler expected;
                do {
                    expected = observed;
                    System.ComponentModel.PropertyChangedEventHandler updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    observed = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, expected);
                } 
                while ((object.ReferenceEquals(observed, expected) != true));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
