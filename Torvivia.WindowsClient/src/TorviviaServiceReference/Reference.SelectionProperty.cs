using System;
using System.Linq;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SelectionPropDef", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class SelectionPropDef : Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition {
        
        private System.Guid[] DefaultSelectedIdsField;
        
        private bool InnerNodeSelectableField;
        
        private System.Guid MainPropDefIdField;
        
        private int MaxSelectField;
        
        private int MinSelectField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SelectionDefinitionType SelectionDefTypeField;

        private Torvivia.WindowsClient.TorviviaServiceReference.SelectionNotation SelectionNotationField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SelectionValueNode[] SelectionValueNodesField;
        
        public SelectionPropDef() {
            this.PropType = PropertyDefinitionType.SelectionPropDef;
            this.PropSourceType = PropertyDefinitionSourceType.UserDefined;
            this.DefaultAddOption = AddType.IfNotExists;
            this.DefaultSelectedIds = new System.Guid[0];
            this.SelectionNotation = Torvivia.WindowsClient.TorviviaServiceReference.SelectionNotation.Value;
            this.InnerNodeSelectable = true;
            this.MaxSelect = 1;
            this.MinSelect = 0;
        }

        public static Torvivia.WindowsClient.TorviviaServiceReference.SelectionValueNode[] GetSelectionValues(Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition propertyDefinition, System.Nullable<System.Guid> groupId = null)
        {
            SelectionPropDef selectionPropDef = propertyDefinition as SelectionPropDef;
            if (selectionPropDef == null)
                return null;
            if (selectionPropDef.MainPropDefId.IsEmpty() && ((int)SelectionDefinitionType.Private) == ((int)selectionPropDef.SelectionDefType))
                return selectionPropDef.SelectionValueNodesField;
            switch (((int)selectionPropDef.SelectionDefType))
            {
                case (int)SelectionDefinitionType.GroupMembers:
                    if (!groupId.HasValue && propertyDefinition.GroupId.IsEmpty())
                        return Groups.Instance.GetMemberIds().Select(userId => new SelectionValueNode(userId)).OrderBy(n => n.Value, StringComparer.CurrentCultureIgnoreCase).ToArray();
                    TorviviaGroup group = Groups.Instance.TryGetGroup(groupId ?? propertyDefinition.GroupId);
                    if (group != null)
                        return group.Members.SelectMany(role => role.Value, (role, userId) => new SelectionValueNode(userId)).OrderBy(n => n.Value, StringComparer.CurrentCultureIgnoreCase).ToArray();
                    return null;
                case (int)SelectionDefinitionType.SelectionDefinition:
                    SelectionPropDef mainSelectionPropDef;
                    GetPropertyDefinitionResponse response = ServiceClient.TorviviaServiceClient.GetPropertyDefinition(new GetPropertyDefinitionArg(selectionPropDef.MainPropDefId));
                    return response.Result == GetPropertyDefinitionResult.Successfully && response.Definition != null && (mainSelectionPropDef = response.Definition as SelectionPropDef) != null ? mainSelectionPropDef.SelectionValueNodesField : null;
                default:
                    throw new ZALVITRO.Utilities.NotSupportedValueException<SelectionDefinitionType>(selectionPropDef.SelectionDefType);
            }
        }
        
        public static SelectionValueNode FindSelectionValue(SelectionValueNode[] nodes, System.Guid selectionValueId) {
            if (nodes == null)
                return null;
            foreach (var node in nodes)
            {
                if (node.Id == selectionValueId)
                    return node;
                var value = FindSelectionValue(node.Nodes, selectionValueId);
                if (value != null)
                    return value;
            }
            return null;
        }

        public static string FindSelectionValuePath(SelectionValueNode[] nodes, string path, System.Guid selectionValueId) {
            if (nodes == null)
                return null;
            foreach (var node in nodes)
            {
                if (node.Id == selectionValueId)
                    return path + node.Value;
                var value = FindSelectionValuePath(node.Nodes, path + node.Value + '/', selectionValueId);
                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            return string.Empty;
        }

        public System.Collections.Generic.SortedList<System.Guid, string> ToStrings()
        {
            return GetSelectionValues(this).ToStrings((int) SelectionDefTypeField == (int) SelectionDefinitionType.Private && SelectionNotationField == SelectionNotation.Path);
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] DefaultSelectedIds {
            get {
                return this.DefaultSelectedIdsField;
            }
            set {
                this.DefaultSelectedIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool InnerNodeSelectable {
            get {
                return this.InnerNodeSelectableField;
            }
            set {
                this.InnerNodeSelectableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid MainPropDefId {
            get {
                return this.MainPropDefIdField;
            }
            set {
                this.MainPropDefIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int MaxSelect {
            get {
                return this.MaxSelectField;
            }
            set {
                this.MaxSelectField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int MinSelect {
            get {
                return this.MinSelectField;
            }
            set {
                this.MinSelectField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SelectionDefinitionType SelectionDefType {
            get {
                return this.SelectionDefTypeField;
            }
            set {
                this.SelectionDefTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SelectionNotation SelectionNotation {
            get {
                return this.SelectionNotationField;
            }
            set {
                this.SelectionNotationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.SelectionValueNode[] SelectionValueNodes {
            get {
                return this.SelectionValueNodesField;
            }
            set {
                this.SelectionValueNodesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SelectionProperty", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class SelectionProperty : Torvivia.WindowsClient.TorviviaServiceReference.TorviviaProperty {
        
        private System.Guid[] SelectedIdsField;

        protected override void Validate()
        {
            SelectedIdsField = SelectedIdsField.ToDistinctSortedArray();
        }

        public override bool Equals(TorviviaProperty other)
        {
            SelectionProperty that = other as SelectionProperty;
            return base.Equals(that) && ZALVITRO.Utilities.ArrayTool.EquatableStructsArrayEquals(that.SelectedIdsField, SelectedIdsField, false);
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] SelectedIds {
            get {
                return this.SelectedIdsField;
            }
            set {
                this.SelectedIdsField = value;
            }
        }

        public override string DisplayValue
        {
            get {
                var values = ((SelectionPropDef)this.PropertyDefinition).ToStrings();
                return string.Join(", ", Array.ConvertAll(Array.FindAll(SelectedIdsField, values.ContainsKey), id => values[id]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SelectionValueNode", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SelectionValueNode : GarleVia.INamedNode, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool ActiveField;
        
        private System.Guid IdField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.SelectionValueNode[] NodesField;
        
        private string ValueField;

        public SelectionValueNode() { }

        public SelectionValueNode(System.Guid userId)
        {
            IdField = userId;
            ValueField = Cache.Names.GetUsername(userId);
        }

        string GarleVia.INamedNode.Name
        {
            get
            {
                return ValueField;
            }
        }

        System.Collections.Generic.IEnumerable<GarleVia.INamedNode> GarleVia.INamedNode.Nodes
        {
            get
            {
                return NodesField;
            }
        }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Active {
            get {
                return this.ActiveField;
            }
            set {
                this.ActiveField = value;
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
        public Torvivia.WindowsClient.TorviviaServiceReference.SelectionValueNode[] Nodes {
            get {
                return this.NodesField;
            }
            set {
                this.NodesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RestoreContentsResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public struct RestoreContentsResponse : IResponse<RestoreContentsResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid[] RestoredContentIdsField;

        private Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentsResult ResultField;

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (RestoredContentIdsField.HasValues())
                Tools.StartTask(RecycleBin.Refresh, false);
        }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid[] RestoredContentIds {
            get {
                return this.RestoredContentIdsField;
            }
            set {
                this.RestoredContentIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.RestoreContentsResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateNewStampResponse", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public struct CreateNewStampResponse : IResponse<CreateNewStampResult>, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private Torvivia.WindowsClient.TorviviaServiceReference.CreateNewStampResult ResultField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStamp StampField;
        
        private Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFieldsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.CreateNewStampResult Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.TorviviaStamp Stamp {
            get {
                return this.StampField;
            }
            set {
                this.StampField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Torvivia.WindowsClient.TorviviaServiceReference.StampField[] StampFields {
            get {
                return this.StampFieldsField;
            }
            set {
                this.StampFieldsField = value;
            }
        }
    }
}
