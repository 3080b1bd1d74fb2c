namespace TormeNo.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductVersion", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TormeNo.TorviviaServiceReference.ProductChange))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TormeNo.TorviviaServiceReference.TorviviaServiceInfoResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TormeNo.TorviviaServiceReference.GetProductChangesArg))]
    public partial class ProductVersion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int BuildField;
        
        private int MajorField;
        
        private int MinorField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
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
        public int Build {
            get {
                return this.BuildField;
            }
            set {
                if ((this.BuildField.Equals(value) != true)) {
                    this.BuildField = value;
                    this.RaisePropertyChanged("Build");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Major {
            get {
                return this.MajorField;
            }
            set {
                if ((this.MajorField.Equals(value) != true)) {
                    this.MajorField = value;
                    this.RaisePropertyChanged("Major");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Minor {
            get {
                return this.MinorField;
            }
            set {
                if ((this.MinorField.Equals(value) != true)) {
                    this.MinorField = value;
                    this.RaisePropertyChanged("Minor");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaServiceInfoResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial class TorviviaServiceInfoResponse : TormeNo.TorviviaServiceReference.ProductVersion {
        
        private int AutoUpdaterVersionField;
        
        private TormeNo.TorviviaServiceReference.ProductVersion AvailableAutoUpdaterGuiVersionField;
        
        private TormeNo.TorviviaServiceReference.ProductVersion AvailableClientVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] EMailAttachmentBlackListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] EMailAttachmentWhiteListField;
        
        private bool EmailRegistrationEnabledField;
        
        private bool PromotionCodesExistsField;
        
        private TormeNo.TorviviaServiceReference.TorviviaServerType ServerTypeField;
        
        private TormeNo.TorviviaServiceReference.TorviviaServiceVersion ServiceVersionField;
        
        private string SystemMessageField;
        
        private bool WebLinksEnabledField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int AutoUpdaterVersion {
            get {
                return this.AutoUpdaterVersionField;
            }
            set {
                if ((this.AutoUpdaterVersionField.Equals(value) != true)) {
                    this.AutoUpdaterVersionField = value;
                    this.RaisePropertyChanged("AutoUpdaterVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.ProductVersion AvailableAutoUpdaterGuiVersion {
            get {
                return this.AvailableAutoUpdaterGuiVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.AvailableAutoUpdaterGuiVersionField, value) != true)) {
                    this.AvailableAutoUpdaterGuiVersionField = value;
                    this.RaisePropertyChanged("AvailableAutoUpdaterGuiVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.ProductVersion AvailableClientVersion {
            get {
                return this.AvailableClientVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.AvailableClientVersionField, value) != true)) {
                    this.AvailableClientVersionField = value;
                    this.RaisePropertyChanged("AvailableClientVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] EMailAttachmentBlackList {
            get {
                return this.EMailAttachmentBlackListField;
            }
            set {
                if ((object.ReferenceEquals(this.EMailAttachmentBlackListField, value) != true)) {
                    this.EMailAttachmentBlackListField = value;
                    this.RaisePropertyChanged("EMailAttachmentBlackList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] EMailAttachmentWhiteList {
            get {
                return this.EMailAttachmentWhiteListField;
            }
            set {
                if ((object.ReferenceEquals(this.EMailAttachmentWhiteListField, value) != true)) {
                    this.EMailAttachmentWhiteListField = value;
                    this.RaisePropertyChanged("EMailAttachmentWhiteList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool EmailRegistrationEnabled {
            get {
                return this.EmailRegistrationEnabledField;
            }
            set {
                if ((this.EmailRegistrationEnabledField.Equals(value) != true)) {
                    this.EmailRegistrationEnabledField = value;
                    this.RaisePropertyChanged("EmailRegistrationEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool PromotionCodesExists {
            get {
                return this.PromotionCodesExistsField;
            }
            set {
                if ((this.PromotionCodesExistsField.Equals(value) != true)) {
                    this.PromotionCodesExistsField = value;
                    this.RaisePropertyChanged("PromotionCodesExists");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.TorviviaServerType ServerType {
            get {
                return this.ServerTypeField;
            }
            set {
                if ((this.ServerTypeField.Equals(value) != true)) {
                    this.ServerTypeField = value;
                    this.RaisePropertyChanged("ServerType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.TorviviaServiceVersion ServiceVersion {
            get {
                return this.ServiceVersionField;
            }
            set {
                if ((this.ServiceVersionField.Equals(value) != true)) {
                    this.ServiceVersionField = value;
                    this.RaisePropertyChanged("ServiceVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SystemMessage {
            get {
                return this.SystemMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemMessageField, value) != true)) {
                    this.SystemMessageField = value;
                    this.RaisePropertyChanged("SystemMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool WebLinksEnabled {
            get {
                return this.WebLinksEnabledField;
            }
            set {
                if ((this.WebLinksEnabledField.Equals(value) != true)) {
                    this.WebLinksEnabledField = value;
                    this.RaisePropertyChanged("WebLinksEnabled");
                }
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProductChangesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial class GetProductChangesArg : TormeNo.TorviviaServiceReference.ProductVersion {
        
        private string LanguageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageField, value) != true)) {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductChange", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial class ProductChange : TormeNo.TorviviaServiceReference.ProductVersion {
        
        private string ChangesField;
        
        private string LanguageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Changes {
            get {
                return this.ChangesField;
            }
            set {
                if ((object.ReferenceEquals(this.ChangesField, value) != true)) {
                    this.ChangesField = value;
                    this.RaisePropertyChanged("Changes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageField, value) != true)) {
                    this.LanguageField = value;
                    this.RaisePropertyChanged("Language");
                }
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaServiceVersion", Namespace="http://schemas.datacontract.org/2004/07/GarleVia")]
    public partial struct TorviviaServiceVersion : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DataVersionField;
        
        private int MethodsVersionField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int DataVersion {
            get {
                return this.DataVersionField;
            }
            set {
                if ((this.DataVersionField.Equals(value) != true)) {
                    this.DataVersionField = value;
                    this.RaisePropertyChanged("DataVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int MethodsVersion {
            get {
                return this.MethodsVersionField;
            }
            set {
                if ((this.MethodsVersionField.Equals(value) != true)) {
                    this.MethodsVersionField = value;
                    this.RaisePropertyChanged("MethodsVersion");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
        }

        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArchiveSettings", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial struct ArchiveSettings : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private TormeNo.TorviviaServiceReference.ArchiveType ArchiveTypeField;
        
        private TormeNo.TorviviaServiceReference.DynamicDateSettings DateSettingsField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.ArchiveType ArchiveType {
            get {
                return this.ArchiveTypeField;
            }
            set {
                if ((this.ArchiveTypeField.Equals(value) != true)) {
                    this.ArchiveTypeField = value;
                    this.RaisePropertyChanged("ArchiveType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.DynamicDateSettings DateSettings {
            get {
                return this.DateSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.DateSettingsField, value) != true)) {
                    this.DateSettingsField = value;
                    this.RaisePropertyChanged("DateSettings");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
        }

        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleContact", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial struct SimpleContact : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string EMailField;
        
        private string NameField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EMail {
            get {
                return this.EMailField;
            }
            set {
                if ((object.ReferenceEquals(this.EMailField, value) != true)) {
                    this.EMailField = value;
                    this.RaisePropertyChanged("EMail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
        }

        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContentDetailRequest", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial struct ContentDetailRequest : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ContentIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TormeNo.TorviviaServiceReference.ContentType ContentTypeField;

        private TormeNo.TorviviaServiceReference.ContentDetailType TypeField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TormeNo.TorviviaServiceReference.ContentType ContentType {
            get {
                return this.ContentTypeField;
            }
            set {
                if ((this.ContentTypeField.Equals(value) != true)) {
                    this.ContentTypeField = value;
                    this.RaisePropertyChanged("ContentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.ContentDetailType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
        }

        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TorviviaIcon", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial class TorviviaIcon : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private byte[] Icon16Field;
        
        private byte[] Icon32Field;
        
        private byte[] Icon48Field;
        
        private string OriginalFilenameField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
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
        public byte[] Icon16 {
            get {
                return this.Icon16Field;
            }
            set {
                if ((object.ReferenceEquals(this.Icon16Field, value) != true)) {
                    this.Icon16Field = value;
                    this.RaisePropertyChanged("Icon16");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Icon32 {
            get {
                return this.Icon32Field;
            }
            set {
                if ((object.ReferenceEquals(this.Icon32Field, value) != true)) {
                    this.Icon32Field = value;
                    this.RaisePropertyChanged("Icon32");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] Icon48 {
            get {
                return this.Icon48Field;
            }
            set {
                if ((object.ReferenceEquals(this.Icon48Field, value) != true)) {
                    this.Icon48Field = value;
                    this.RaisePropertyChanged("Icon48");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OriginalFilename {
            get {
                return this.OriginalFilenameField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalFilenameField, value) != true)) {
                    this.OriginalFilenameField = value;
                    this.RaisePropertyChanged("OriginalFilename");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPropertyDefinitionsFilter", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContract" +
        "s")]
    public partial class GetPropertyDefinitionsFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private TormeNo.TorviviaServiceReference.ContentType ContentTypeFilterField;

        private System.Guid[] GroupIdsField;

        private System.Nullable<bool> ReadOnlyFilterField;

        private System.Nullable<bool> SearchableFilterField;

        private TormeNo.TorviviaServiceReference.PropDefSourceType SourceFilterField;

        private System.Nullable<bool> StampableFilterField;

        private TormeNo.TorviviaServiceReference.PropDefType TypeFilterField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;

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
        public TormeNo.TorviviaServiceReference.ContentType ContentTypeFilter {
            get {
                return this.ContentTypeFilterField;
            }
            set {
                if ((this.ContentTypeFilterField.Equals(value) != true)) {
                    this.ContentTypeFilterField = value;
                    this.RaisePropertyChanged("ContentTypeFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] GroupIds {
            get {
                return this.GroupIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupIdsField, value) != true)) {
                    this.GroupIdsField = value;
                    this.RaisePropertyChanged("GroupIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> ReadOnlyFilter {
            get {
                return this.ReadOnlyFilterField;
            }
            set {
                if ((this.ReadOnlyFilterField.Equals(value) != true)) {
                    this.ReadOnlyFilterField = value;
                    this.RaisePropertyChanged("ReadOnlyFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> SearchableFilter {
            get {
                return this.SearchableFilterField;
            }
            set {
                if ((this.SearchableFilterField.Equals(value) != true)) {
                    this.SearchableFilterField = value;
                    this.RaisePropertyChanged("SearchableFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.PropDefSourceType SourceFilter {
            get {
                return this.SourceFilterField;
            }
            set {
                if ((this.SourceFilterField.Equals(value) != true)) {
                    this.SourceFilterField = value;
                    this.RaisePropertyChanged("SourceFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> StampableFilter {
            get {
                return this.StampableFilterField;
            }
            set {
                if ((this.StampableFilterField.Equals(value) != true)) {
                    this.StampableFilterField = value;
                    this.RaisePropertyChanged("StampableFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TormeNo.TorviviaServiceReference.PropDefType TypeFilter {
            get {
                return this.TypeFilterField;
            }
            set {
                if ((this.TypeFilterField.Equals(value) != true)) {
                    this.TypeFilterField = value;
                    this.RaisePropertyChanged("TypeFilter");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler previous;
                do {
                    previous = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler forthValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, forthValue, previous);
                } while (((object)propertyChanged != (object)previous));
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
