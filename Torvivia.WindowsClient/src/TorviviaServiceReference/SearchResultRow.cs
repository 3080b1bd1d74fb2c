namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchResultRow", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.SerializableAttribute()]
    public sealed class SearchResultRow : TorviviaContentBase, ITorviviaContent, IContentBase {
        
        private ContentType TypeField;

[global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ContentType Type {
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
        
        public override System.Drawing.Image Image16(bool withOverlay) {
            if ((this.TypeField != ContentType.Content)) {
                return Cache.Icons.Get16(((ContentId)(this.Id)), GlobalImageLists.ToImageKey(TypeField), GlobalImageLists.ToImage16(TypeField));
            }
            return base.Image16(false);
        }
        #region ITorviviaContent
        public override System.Drawing.Image Image32(bool withOverlay) {
            if ((this.TypeField != ContentType.Content)) {
                return Cache.Icons.Get32(((ContentId)(this.Id)), GlobalImageLists.ToImageKey(TypeField), GlobalImageLists.ToImage32(TypeField));
            }
            return base.Image32(false);
        }
        
        public System.Drawing.Image PreviewIcon(bool dontLoadFromserver=false) {
            return PreviewIcon(false, dontLoadFromserver);
        }
        #endregion
    }
}
