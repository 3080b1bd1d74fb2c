namespace Torvivia.WindowsClient.TorviviaServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResetPasswordArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class ResetPasswordArg : DataContractObject {
        
        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetClientInstanceArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class SetClientInstanceArg : DataContractObject {
        
        private ClientInstance ClientInstanceField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientInstance ClientInstance {
            get {
                return this.ClientInstanceField;
            }
            set {
                this.ClientInstanceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetPrinterDriverArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetPrinterDriverArg : DataContractObject {
        
        private ProductVersion DriverVersionField;
        
        private bool X64Field;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ProductVersion DriverVersion {
            get {
                return this.DriverVersionField;
            }
            set {
                this.DriverVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool X64 {
            get {
                return this.X64Field;
            }
            set {
                this.X64Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetContentToWebLinkArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetContentToWebLinkArg : DataContractObject {
        
        private System.Guid AuthIdField;
        
        private string CallerIPField;
        
        private string LinkField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid AuthId {
            get {
                return this.AuthIdField;
            }
            set {
                this.AuthIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CallerIP {
            get {
                return this.CallerIPField;
            }
            set {
                this.CallerIPField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="IsUserSubscribedArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class IsUserSubscribedArg : AuthenticatedArg {
        
        private System.Guid UserIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SetClickFinderFieldArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class SetClickFinderFieldArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Guid PropDefIdField;
        
        private bool UseFieldForClickFindersField;
        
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
        public System.Guid PropDefId {
            get {
                return this.PropDefIdField;
            }
            set {
                this.PropDefIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool UseFieldForClickFinders {
            get {
                return this.UseFieldForClickFindersField;
            }
            set {
                this.UseFieldForClickFindersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetClickFinderConditionsByIdArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetClickFinderConditionsByIdArg : AuthenticatedArg {
        
        private System.Guid[] ConditionIdsField;
        
        private System.Guid GroupIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ConditionIds {
            get {
                return this.ConditionIdsField;
            }
            set {
                this.ConditionIdsField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetChildConditionsWithResultArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetChildConditionsWithResultArg : AuthenticatedArg {
        
        private System.Guid[] ChildConditionsField;
        
        private System.Guid[] ParentConditionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ChildConditions {
            get {
                return this.ChildConditionsField;
            }
            set {
                this.ChildConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] ParentConditions {
            get {
                return this.ParentConditionsField;
            }
            set {
                this.ParentConditionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSelectionValueNodeArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetSelectionValueNodeArg : AuthenticatedArg {
        
        private System.Guid SelectionValueIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid SelectionValueId {
            get {
                return this.SelectionValueIdField;
            }
            set {
                this.SelectionValueIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateSelectionPropertyArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class UpdateSelectionPropertyArg : AuthenticatedArg {
        
        private System.Guid ContentIdField;
        
        private System.Guid[] NewSelectedIdsField;
        
        private double PositionField;
        
        private System.Guid PropDefIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContentId {
            get {
                return this.ContentIdField;
            }
            set {
                this.ContentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] NewSelectedIds {
            get {
                return this.NewSelectedIdsField;
            }
            set {
                this.NewSelectedIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public double Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropDefId {
            get {
                return this.PropDefIdField;
            }
            set {
                this.PropDefIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetConditionsWithResultArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetConditionsWithResultArg : AuthenticatedArg {
        
        private Condition[] ConditionsField;
        
        private System.Guid[] GroupIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Condition[] Conditions {
            get {
                return this.ConditionsField;
            }
            set {
                this.ConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] GroupIds {
            get {
                return this.GroupIdsField;
            }
            set {
                this.GroupIdsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTextPropertyValuesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetTextPropertyValuesArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Guid[] PropIdsField;
        
        private string SearchTermField;
        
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
        public System.Guid[] PropIds {
            get {
                return this.PropIdsField;
            }
            set {
                this.PropIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SearchTerm {
            get {
                return this.SearchTermField;
            }
            set {
                this.SearchTermField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddPropertyGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class AddPropertyGroupArg : AuthenticatedArg {
        
        private string CaptionField;
        
        private System.Guid GroupIdField;
        
        private bool OpenField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool Open {
            get {
                return this.OpenField;
            }
            set {
                this.OpenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdatePropertyGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class UpdatePropertyGroupArg : AuthenticatedArg {
        
        private string CaptionField;
        
        private System.Guid IdField;
        
        private System.Nullable<bool> OpenField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Caption {
            get {
                return this.CaptionField;
            }
            set {
                this.CaptionField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<bool> Open {
            get {
                return this.OpenField;
            }
            set {
                this.OpenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemovePropertyGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class RemovePropertyGroupArg : AuthenticatedArg {
        
        private System.Guid PropGroupIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropGroupId {
            get {
                return this.PropGroupIdField;
            }
            set {
                this.PropGroupIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MovePropDefsToPropGroupArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class MovePropDefsToPropGroupArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private System.Guid[] PropDefIdsField;
        
        private System.Guid PropGroupIdField;
        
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
        public System.Guid[] PropDefIds {
            get {
                return this.PropDefIdsField;
            }
            set {
                this.PropDefIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropGroupId {
            get {
                return this.PropGroupIdField;
            }
            set {
                this.PropGroupIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInputSupportSettingsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class UpdateInputSupportSettingsArg : AuthenticatedArg {
        
        private InputSupportType InputSupportTypeField;
        
        private System.Collections.Generic.Dictionary<System.Guid, PropDefInputSupportSetting> PropDefSettingsField;
        
        private System.Guid PropGroupIdField;
        
        private string SQLConnectionStringField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public InputSupportType InputSupportType {
            get {
                return this.InputSupportTypeField;
            }
            set {
                this.InputSupportTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.Dictionary<System.Guid, PropDefInputSupportSetting> PropDefSettings {
            get {
                return this.PropDefSettingsField;
            }
            set {
                this.PropDefSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid PropGroupId {
            get {
                return this.PropGroupIdField;
            }
            set {
                this.PropGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SQLConnectionString {
            get {
                return this.SQLConnectionStringField;
            }
            set {
                this.SQLConnectionStringField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetInputSetsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetInputSetsArg : AuthenticatedArg {
        
        private GarleVia.InputSet InputSetField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.InputSet InputSet {
            get {
                return this.InputSetField;
            }
            set {
                this.InputSetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLastEditedContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetLastEditedContentsArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private int MaxCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int MaxCount {
            get {
                return this.MaxCountField;
            }
            set {
                this.MaxCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetNewestContentsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetNewestContentsArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private int MaxCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int MaxCount {
            get {
                return this.MaxCountField;
            }
            set {
                this.MaxCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetFavoritesArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class SetFavoritesArg : AuthenticatedArg {
        
        private System.Guid[] IdsField;
        
        private bool RemoveField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] Ids {
            get {
                return this.IdsField;
            }
            set {
                this.IdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool Remove {
            get {
                return this.RemoveField;
            }
            set {
                this.RemoveField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMagnetContentCountArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetMagnetContentCountArg : AuthenticatedArg {
        
        private MagnetAffinity AffinityTypeField;
        
        private GarleVia.CheckedOutStateFilter CheckedOutStateFilterField;
        
        private System.Guid GroupIdField;
        
        private bool IgnoreDynContWithDynChildAffinityField;
        
        private System.Guid MagnetIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MagnetAffinity AffinityType {
            get {
                return this.AffinityTypeField;
            }
            set {
                this.AffinityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public GarleVia.CheckedOutStateFilter CheckedOutStateFilter {
            get {
                return this.CheckedOutStateFilterField;
            }
            set {
                this.CheckedOutStateFilterField = value;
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
        public bool IgnoreDynContWithDynChildAffinity {
            get {
                return this.IgnoreDynContWithDynChildAffinityField;
            }
            set {
                this.IgnoreDynContWithDynChildAffinityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MagnetId {
            get {
                return this.MagnetIdField;
            }
            set {
                this.MagnetIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupColumnsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetGroupColumnsArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteBranchColumnsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class DeleteBranchColumnsArg : AuthenticatedArg {
        
        private GarleVia.BranchId BranchIdField;
        
        private bool PersonalField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public GarleVia.BranchId BranchId {
            get {
                return this.BranchIdField;
            }
            set {
                this.BranchIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Personal {
            get {
                return this.PersonalField;
            }
            set {
                this.PersonalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetGroupContentAggregationsArg", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" +
        "")]
    public class GetGroupContentAggregationsArg : AuthenticatedArg {
        
        private System.Guid GroupIdField;
        
        private MagnetAffinity IgnoreMagnetAffinityField;
        
        private System.Guid[] PropDefIdsField;
        
        private VisibilityStatus VisibilityStatusField;
        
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
        public MagnetAffinity IgnoreMagnetAffinity {
            get {
                return this.IgnoreMagnetAffinityField;
            }
            set {
                this.IgnoreMagnetAffinityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] PropDefIds {
            get {
                return this.PropDefIdsField;
            }
            set {
                this.PropDefIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public VisibilityStatus VisibilityStatus {
            get {
                return this.VisibilityStatusField;
            }
            set {
                this.VisibilityStatusField = value;
            }
        }
    }
}
