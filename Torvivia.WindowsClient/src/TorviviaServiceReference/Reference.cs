namespace Torvivia.WindowsClient.TorviviaServiceReference {

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaAnnotation", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
[System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaHighlightAnnotation))]
[System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaMarklineAnnotation))]
[System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaNoteAnnotation))]
[System.Runtime.Serialization.KnownTypeAttribute(typeof(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStampAnnotation))]
public abstract partial class TorviviaAnnotation : object, System.Runtime.Serialization.IExtensibleDataObject, System.IEquatable<Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation> {
    
    private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    private Torvivia.WindowsClient.TorviviaServiceReference.AnnotationAppearance AppearanceField;
    
    public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public Torvivia.WindowsClient.TorviviaServiceReference.AnnotationAppearance Appearance {
        get {
            return this.AppearanceField;
        }
        set {
            this.AppearanceField = value;
        }
    }
    
    public abstract GarleVia.AnnotationType Type {
        get;
    }
    
    public virtual bool Equals(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation other)
    {
        return other.Type == this.Type &&
               other.Appearance.PageNo == this.Appearance.PageNo &&
               ApproximatelyEquals(other.Appearance.RelWidth, this.Appearance.RelWidth) &&
               ApproximatelyEquals(other.Appearance.RelHeight, this.Appearance.RelHeight) &&
               ApproximatelyEquals(other.Appearance.RelX, this.Appearance.RelX) &&
               ApproximatelyEquals(other.Appearance.RelY, this.Appearance.RelY);
    }

    private static readonly double Epsilon = System.Math.Pow(2, -16);

    private static bool ApproximatelyEquals(double value, double other, double absEps = 0.5)
    {
        if (value == other)
            return true;
        if (value >= 0 && other >= 0)
        {
            return other > value ? (other - value) / other < Epsilon : (value - other) / value < Epsilon; //-V3022                
        }
        if (value < 0 && other < 0)
        {
            return value > other ? (other - value)/other < Epsilon : (value - other)/value < Epsilon; //-V3022                
        }
        return System.Math.Abs(value - other) < absEps;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaNoteAnnotation", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
public sealed partial class TorviviaNoteAnnotation : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation {
    
    private GarleVia.ColorValue ColorField;
    
    private System.DateTime CreateDateField;
    
    private System.Guid CreatorIdField;
    
    private string FontField;
    
    private System.Guid MessageIdField;
    
    private bool MessageWithCommentsField;
    
    private string TextField;
    
    private bool UseColorAsForeColorField;
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public GarleVia.ColorValue Color {
        get {
            return this.ColorField;
        }
        set {
            this.ColorField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.DateTime CreateDate {
        get {
            return this.CreateDateField;
        }
        set {
            this.CreateDateField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public System.Guid CreatorId {
        get {
            return this.CreatorIdField;
        }
        set {
            this.CreatorIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string Font {
        get {
            return this.FontField;
        }
        set {
            this.FontField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public System.Guid MessageId {
        get {
            return this.MessageIdField;
        }
        set {
            this.MessageIdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute()]
    public bool MessageWithComments {
        get {
            return this.MessageWithCommentsField;
        }
        set {
            this.MessageWithCommentsField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string Text {
        get {
            return this.TextField;
        }
        set {
            this.TextField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public bool UseColorAsForeColor {
        get {
            return this.UseColorAsForeColorField;
        }
        set {
            this.UseColorAsForeColorField = value;
        }
    }
    
    public override GarleVia.AnnotationType Type {
        get {
            return GarleVia.AnnotationType.Note;
        }
    }
    
    public override bool Equals(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation other)
    {
        if (!base.Equals(other))
            return false;
        var otherNote = other as TorviviaNoteAnnotation;
        return otherNote != null &&
               otherNote.UseColorAsForeColor == this.UseColorAsForeColor &&
               otherNote.Color == this.Color &&
               otherNote.Font == this.Font &&
               otherNote.MessageId == this.MessageId &&
               otherNote.Text == this.Text;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaStampAnnotation", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
public sealed partial class TorviviaStampAnnotation : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation {
    
    private byte[] ImageField;
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public byte[] Image {
        get {
            return this.ImageField;
        }
        set {
            this.ImageField = value;
        }
    }
    
    public override GarleVia.AnnotationType Type {
        get {
            return GarleVia.AnnotationType.TorviviaStamp;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaMarklineAnnotation", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
public sealed partial class TorviviaMarklineAnnotation : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation {
    
    private GarleVia.ColorValue ColorField;
    
    private byte LineWidthField;
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public GarleVia.ColorValue Color {
        get {
            return this.ColorField;
        }
        set {
            this.ColorField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public byte LineWidth {
        get {
            return this.LineWidthField;
        }
        set {
            this.LineWidthField = value;
        }
    }
    
    public override GarleVia.AnnotationType Type {
        get {
            return GarleVia.AnnotationType.Markline;
        }
    }
    
    public override bool Equals(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation other)
    {
        if (!base.Equals(other))
            return false;
        var otherNote = (TorviviaMarklineAnnotation)other;
        return this.LineWidth == otherNote.LineWidth &&
               this.Color.Equals(otherNote.Color);
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaHighlightAnnotation", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
public sealed partial class TorviviaHighlightAnnotation : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation {
    
    private GarleVia.ColorValue ColorField;
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public GarleVia.ColorValue Color {
        get {
            return this.ColorField;
        }
        set {
            this.ColorField = value;
        }
    }
    
    public override GarleVia.AnnotationType Type {
        get {
            return GarleVia.AnnotationType.Highlight;
        }
    }
    
    public override bool Equals(Torvivia.WindowsClient.TorviviaServiceReference.TorviviaAnnotation other)
    {
        if(!base.Equals(other))
            return false;
        var otherNote = (TorviviaHighlightAnnotation)other;
        return this.Color.Equals(otherNote.Color);
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaSearchQuery", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
public sealed partial class TorviviaSearchQuery : object, System.Runtime.Serialization.IExtensibleDataObject {
    
    private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    private bool ForGroupMembersField;
    
    private System.Guid GroupIdField;
    
    private System.Guid IdField;
    
    private string NameField;
    
    private System.Guid UserIdField;
    
    public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public bool ForGroupMembers {
        get {
            return this.ForGroupMembersField;
        }
        set {
            this.ForGroupMembersField = value;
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
    public System.Guid Id {
        get {
            return this.IdField;
        }
        set {
            this.IdField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public System.Guid UserId {
        get {
            return this.UserIdField;
        }
        set {
            this.UserIdField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.Runtime.Serialization.DataContractAttribute(Name="TorviviaWebLink", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
public sealed partial class TorviviaWebLink {
    
    private int CounterField;
    
    private GarleVia.TorviviaFileType FileTypeField;
    
    private System.Nullable<int> FileVersionField;
    
    private bool InlineField;
    
    private string LinkField;
    
    private string PasswordField;
    
    private bool ReportField;
    
    private System.Nullable<long> ValidUntilField;
    
    private System.Nullable<int> VersionField;
    
    private bool WithChildrenField;
    
    private bool ZippedField;
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public int Counter {
        get {
            return this.CounterField;
        }
        set {
            this.CounterField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public GarleVia.TorviviaFileType FileType {
        get {
            return this.FileTypeField;
        }
        set {
            this.FileTypeField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public System.Nullable<int> FileVersion {
        get {
            return this.FileVersionField;
        }
        set {
            this.FileVersionField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public bool Inline {
        get {
            return this.InlineField;
        }
        set {
            this.InlineField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string Link {
        get {
            return this.LinkField;
        }
        set {
            this.LinkField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string Password {
        get {
            return this.PasswordField;
        }
        set {
            this.PasswordField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public bool Report {
        get {
            return this.ReportField;
        }
        set {
            this.ReportField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public System.Nullable<long> ValidUntil {
        get {
            return this.ValidUntilField;
        }
        set {
            this.ValidUntilField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public System.Nullable<int> Version {
        get {
            return this.VersionField;
        }
        set {
            this.VersionField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public bool WithChildren {
        get {
            return this.WithChildrenField;
        }
        set {
            this.WithChildrenField = value;
        }
    }
    
    [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public bool Zipped {
        get {
            return this.ZippedField;
        }
        set {
            this.ZippedField = value;
        }
    }
}
}
