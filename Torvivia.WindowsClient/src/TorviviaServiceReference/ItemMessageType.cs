namespace Torvivia.WindowsClient.TorviviaServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ItemMessageType", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    public enum ItemMessageType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StateChanged = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NameChanged = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IconChanged = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StreamChanged = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AdditionalPropertiesChanged = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trashed = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Restored = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExtractionUpdated = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VersioningTypeChanged = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stamped = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImportBehaviourChanged = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddedUserToGroup = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemovedUserFromGroup = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangedUserRole = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentCreated = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttachedContentToMagnet = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnattachedContentFromMagnet = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckedOutContent = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckedInContent = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVersionApplied = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RevertedCheckOut = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldVersionRestored = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MagnetCreated = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MagnetConditionChanged = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampCreated = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StampChanged = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserTaskCreated = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserTaskDeleted = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserMessage = 255,
    }
}
