namespace TormeNo.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPrinterDriverResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct GetPrinterDriverResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] PrinterDriverPackageField;
        
        private TormeNo.TorviviaServiceReference.GetPrinterDriverResult ResultField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] PrinterDriverPackage {
            get {
                return this.PrinterDriverPackageField;
            }
            set {
                if ((object.ReferenceEquals(this.PrinterDriverPackageField, value) != true)) {
                    this.PrinterDriverPackageField = value;
                    this.RaisePropertyChanged("PrinterDriverPackage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.GetPrinterDriverResult Result {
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
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAutoUpdaterGuiResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct GetAutoUpdaterGuiResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] AutoUpdaterGuiPackageField;
        
        private TormeNo.TorviviaServiceReference.GetAutoUpdaterGuiResult ResultField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] AutoUpdaterGuiPackage {
            get {
                return this.AutoUpdaterGuiPackageField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoUpdaterGuiPackageField, value) != true)) {
                    this.AutoUpdaterGuiPackageField = value;
                    this.RaisePropertyChanged("AutoUpdaterGuiPackage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.GetAutoUpdaterGuiResult Result {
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
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentToWebLinkResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct GetContentToWebLinkResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AnonymousField;
        
        private bool CompressedField;
        
        private System.Guid DownloadIdField;
        
        private string FilenameField;
        
        private bool InlineField;
        
        private TormeNo.TorviviaServiceReference.GetContentToWebLinkResult ResultField;
        
        private string StreamIdField;
        
        private bool ZippedField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Anonymous {
            get {
                return this.AnonymousField;
            }
            set {
                if ((this.AnonymousField.Equals(value) != true)) {
                    this.AnonymousField = value;
                    this.RaisePropertyChanged("Anonymous");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Compressed {
            get {
                return this.CompressedField;
            }
            set {
                if ((this.CompressedField.Equals(value) != true)) {
                    this.CompressedField = value;
                    this.RaisePropertyChanged("Compressed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid DownloadId {
            get {
                return this.DownloadIdField;
            }
            set {
                if ((this.DownloadIdField.Equals(value) != true)) {
                    this.DownloadIdField = value;
                    this.RaisePropertyChanged("DownloadId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Filename {
            get {
                return this.FilenameField;
            }
            set {
                if ((object.ReferenceEquals(this.FilenameField, value) != true)) {
                    this.FilenameField = value;
                    this.RaisePropertyChanged("Filename");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Inline {
            get {
                return this.InlineField;
            }
            set {
                if ((this.InlineField.Equals(value) != true)) {
                    this.InlineField = value;
                    this.RaisePropertyChanged("Inline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.GetContentToWebLinkResult Result {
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
        public string StreamId {
            get {
                return this.StreamIdField;
            }
            set {
                if ((object.ReferenceEquals(this.StreamIdField, value) != true)) {
                    this.StreamIdField = value;
                    this.RaisePropertyChanged("StreamId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Zipped {
            get {
                return this.ZippedField;
            }
            set {
                if ((this.ZippedField.Equals(value) != true)) {
                    this.ZippedField = value;
                    this.RaisePropertyChanged("Zipped");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoadStreamToDownloadTicketResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public struct LoadStreamToDownloadTicketResponse : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] BufferField;
        
        private TormeNo.TorviviaServiceReference.LoadStreamToDownloadTicketResult ResultField;
        
        private System.Guid StreamIdField;
        
        private int TotalPackagesField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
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
        public TormeNo.TorviviaServiceReference.LoadStreamToDownloadTicketResult Result {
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
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler value2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(propertyChanged2, value);
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedField, value2, propertyChanged2);
                } while ((object)propertyChanged != (object)propertyChanged2);
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TorviviaBasicServiceClient : System.ServiceModel.ClientBase<TormeNo.TorviviaServiceReference.ITorviviaBasicService>, TormeNo.TorviviaServiceReference.ITorviviaBasicService {
        
        public TorviviaBasicServiceClient() {
        }
        
        public TorviviaBasicServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TorviviaBasicServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaBasicServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TorviviaBasicServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TormeNo.TorviviaServiceReference.TorviviaServiceInfoResponse TorviviaServiceInfo() {
            return base.Channel.TorviviaServiceInfo();
        }
        
        public TormeNo.TorviviaServiceReference.TorviviaCaptcha GetCaptcha() {
            return base.Channel.GetCaptcha();
        }
        
        public TormeNo.TorviviaServiceReference.CreateNewUserResponse CreateNewUser(TormeNo.TorviviaServiceReference.CreateNewUserArg arg) {
            return base.Channel.CreateNewUser(arg);
        }
        
        public TormeNo.TorviviaServiceReference.ResetPasswordResponse ResetPassword(TormeNo.TorviviaServiceReference.ResetPasswordArg arg) {
            return base.Channel.ResetPassword(arg);
        }
        
        public TormeNo.TorviviaServiceReference.GetProductChangesResponse GetProductChanges(TormeNo.TorviviaServiceReference.GetProductChangesArg arg) {
            return base.Channel.GetProductChanges(arg);
        }
        
        public TormeNo.TorviviaServiceReference.GetAutoUpdaterResponse GetAutoUpdater(TormeNo.TorviviaServiceReference.GetAutoUpdaterArg arg) {
            return base.Channel.GetAutoUpdater(arg);
        }
        
        public TormeNo.TorviviaServiceReference.GetWindowsClientResponse GetWindowsClient(TormeNo.TorviviaServiceReference.GetWindowsClientArg arg) {
            return base.Channel.GetWindowsClient(arg);
        }
        
        public TormeNo.TorviviaServiceReference.SetClientInstanceResponse SetClientInstance(TormeNo.TorviviaServiceReference.SetClientInstanceArg arg) {
            return base.Channel.SetClientInstance(arg);
        }
        
        public TormeNo.TorviviaServiceReference.GetPrinterDriverResponse GetPrinterDriver(TormeNo.TorviviaServiceReference.GetPrinterDriverArg arg) {
            return base.Channel.GetPrinterDriver(arg);
        }
        
        public TormeNo.TorviviaServiceReference.GetAutoUpdaterGuiResponse GetAutoUpdaterGui(TormeNo.TorviviaServiceReference.GetAutoUpdaterGuiArg arg) {
            return base.Channel.GetAutoUpdaterGui(arg);
        }
        
        public TormeNo.TorviviaServiceReference.GetContentToWebLinkResponse GetContentToWebLink(TormeNo.TorviviaServiceReference.GetContentToWebLinkArg arg) {
            return base.Channel.GetContentToWebLink(arg);
        }
        
        public TormeNo.TorviviaServiceReference.LoadStreamToDownloadTicketResponse LoadStreamToDownloadTicket(TormeNo.TorviviaServiceReference.LoadStreamToDownloadTicketArg arg) {
            return base.Channel.LoadStreamToDownloadTicket(arg);
        }
    }
}
