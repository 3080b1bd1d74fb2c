using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference {
  [DataContract(Name="ArchiveSettings", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  public struct ArchiveSettings : IEquatable<ArchiveSettings>, IExtensibleDataObject {
    private ExtensionDataObject extensionDataField;
    private ArchiveType ArchiveTypeField;
    private DynamicDateSettings DateSettingsField;

    public bool Equals(ArchiveSettings other) {
      return other.ArchiveType == ArchiveType && DynamicDateSettings.Equals(other.DateSettings, DateSettings);
    }
    public override bool Equals(object obj) {
      return obj is ArchiveSettings && Equals((ArchiveSettings)obj);
    }
    public override int GetHashCode() {
      return ArchiveTypeField.GetHashCode() ^ (DateSettingsField == null ? 0 : DateSettingsField.GetHashCode());
    }

    public ExtensionDataObject ExtensionData {
      get { return extensionDataField; }
      set { extensionDataField = value; }
    }

    [DataMember(IsRequired = true)]
    public ArchiveType ArchiveType {
      get { return ArchiveTypeField; }
      set { ArchiveTypeField = value; }
    }

    [DataMember(IsRequired = true)]
    public DynamicDateSettings DateSettings {
      get { return DateSettingsField; }
      set { DateSettingsField = value; }
    }
  }


  [DataContract(Name="ContentInfo", Namespace="http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
  [KnownType(typeof(MagnetInfo))]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  public class ContentInfo : INamedItem, IIdItem, IComparable<ContentInfo>, IEquatable<ContentInfo>, IExtensibleDataObject {
    public bool CheckedOutByMe;
    public long MessageNo;
    private ExtensionDataObject extensionDataField;
    private Guid GroupIdField;
    private ContentId IdField;

    Guid IIdItem.Id { get { return (Guid)Id; } }

    public string Name { get { return Cache.Names.Get(Id, null, "Name.System"); } }

    public int CompareTo(ContentInfo other) {
      return other == null ? 1 : Id.CompareTo(other.Id);
    }


    public bool Equals(ContentInfo other) {
      return (other != null) && (other.Id.Id == Id.Id);
    }

    public override bool Equals(object obj) {
      return Equals(obj as ContentInfo);
    }

    public override int GetHashCode() {
      return Id.Id.GetHashCode();
    }

    public static implicit operator Guid(ContentInfo contentInfo) {
      return (Guid)contentInfo.Id;
    }

    public static implicit operator ContentInfo(Guid id) {
      return new ContentInfo { Id = (ContentId)id };
    }

    public virtual Images16 Image16() {
      var icon = Cache.Icons.Get16(Id);
      if (icon == null) {
        icon = Id.ContentType == ContentType.Content ? SystemIcon16.Get(this.Name.FileExtension()) : null;
        if (icon == null)
          icon = Id.ContentType.ToImage16();
      }
      return icon;
    }

    public virtual Images32 Image32(bool withOverlay = false) {
      var icon = Cache.Icons.Get32(Id);
      if (icon == null) {
        icon = Id.ContentType == ContentType.Content ? SystemIcon32.Get(this.Name.FileExtension()) : null;
        if (icon == null)
          icon = Id.ContentType.ToImage32();
      }
      return icon;
    }

    public ExtensionDataObject ExtensionData {
      get { return extensionDataField; }
      set { extensionDataField = value; }
    }

    [DataMember(IsRequired = true)]
    public Guid GroupId {
      get { return GroupIdField; }
      set { GroupIdField = value; }
    }

    [DataMember(IsRequired = true)]
    public ContentId Id {
      get { return IdField; }
      set { IdField = value; }
    }
  }
}
