using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using NorvaRel;
using Torvivia.WindowsClient;
using ZALVITRO.DataExchangeUtilities;
using ZALVITRO.FormsUtilities;
using ZALVITRO.TempPathTool;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Images24 = Torvivia.WindowsClient.Images24;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    [DataContract(Name = "TorviviaContent", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [KnownType(typeof(TorviviaStamp))]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [KnownType(typeof(TorviviaGroup))]
    [DebuggerStepThrough]
    [KnownType(typeof(TorviviaMagnet))]
    [KnownType(typeof(TorviviaUser))]
    public class TorviviaContent : IExtensibleDataObject, ITorviviaContent, IGroupItem, IDataRow, IClipboardItem, IToolboxItem, INamedItem, IIdItem, IHasToolboxItem
    {
        #region Fields

        private ExtensionDataObject extensionDataField;
        private MagnetAffinity AffinityTypeField;
        private bool AnnotatedPDFExistsField;
        private long? ArchiveEndDateField;
        private DateTime ChangeDateField;
        private Guid CheckedOutByIdField;
        private DateTime CheckedOutDateField;
        private float CompressedToField;
        private bool? ContentIsManipulatedField;
        private DateTime CreateDateField;
        private Guid CreatorIdField;
        private int DocumentNoField;
        private Guid EditorIdField;
        private DateTime FileChangeDateField;
        private DateTime FileCreateDateField;
        private string FileIdField;
        private string FileImportPathField;
        private long FileLengthField;
        private int FileVersionField;
        private Guid GroupIdField;
        private Guid IdField;
        private bool? InitVersionExistsField;
        private bool? IsVisualStampedField;
        private PlaceholderBehavior PlaceholderBehaviorField;
        private TorviviaProperty[] PropertiesField;
        private StampedInfo[] StampedInfosField;
        private ContentState StateField;
        private TemplateType TemplateTypeField;
        private int VersionField;
        private string VersionCommentField;
        private VersionInfo[] VersionInfosField;
        private bool? VersionIsManipulatedField;
        private VersioningType VersioningField;
        private VisibilityStatus VisibilityStatusField;
        private TorviviaWebLink[] WebLinksField;

        private ContentId? _contentId;
        private string _oldVersionName;
        private DataViewRowId? _rowId;
        private RowEventsContainer _rowEvents;
        private Guid[] _dynamicAttachingMagnetIds;
        private MagnetAttachment[] _magnets;
        private ContentAssignment[] _contentReferences;

        private object _rowEventsSync = new object();

        #endregion

        #region Constructor

        public TorviviaContent()
        {
        }

        #endregion

        #region Public fields and types

        /// <summary>
        /// The (content only) cache holding a preview image with annotations for
        /// a specific content, page no and version.
        /// </summary>
        public static readonly StreamCache<ImageCacheKey> PreviewImageCache = new StreamCache<ImageCacheKey>(60 * 1024 * 1024, 5 * 1024 * 1024);

        /// <summary>
        /// The (content only) cache holding a preview image without annotations for
        /// a specific content, page no and version.
        /// </summary>
        public static readonly StreamCache<ImageCacheKey> LayerImageCache = new StreamCache<ImageCacheKey>(40 * 1024 * 1024, 5 * 1024 * 1024);

        #endregion

        #region Static methods

        internal static readonly IComparer<TorviviaContent> ContentIdComparer = new ComparisonComparer<TorviviaContent>((x, y) =>
        {
            if (x != null)
            {
                return y != null ? x.Id.CompareTo(y.Id) : 1;
            }
            return y != null ? -1 : 0;
        });

        internal static readonly IComparer<TorviviaStamp> StampNameComparer = new ComparisonComparer<TorviviaStamp>(CompareRowNames);

        internal static readonly IComparer<TorviviaUser> UserNameComparer = new ComparisonComparer<TorviviaUser>(CompareRowNames);

        private static int CompareRowNames<T>(T x, T y)
            where T : TorviviaContent
        {
            if (x != null)
            {
                return y != null ? string.Compare(x.RowName, y.RowName, StringComparison.CurrentCultureIgnoreCase) : 1;
            }
            return y != null ? -1 : 0;
        }

        #endregion

        #region Data members

        /// <summary>
        /// Gets the content extension data.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Runtime.Serialization.ExtensionDataObject"/> that contains data that is not recognized as belonging to the data contract.
        /// </returns>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public MagnetAffinity AffinityType
        {
            get
            {
                return this.AffinityTypeField;
            }
            set
            {
                this.AffinityTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AnnotatedPDFExists
        {
            get
            {
                return this.AnnotatedPDFExistsField;
            }
            set
            {
                this.AnnotatedPDFExistsField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<long> ArchiveEndDate
        {
            get
            {
                return this.ArchiveEndDateField;
            }
            set
            {
                this.ArchiveEndDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime ChangeDate
        {
            get
            {
                return this.ChangeDateField;
            }
            set
            {
                this.ChangeDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid CheckedOutById
        {
            get
            {
                return this.CheckedOutByIdField;
            }
            set
            {
                this.CheckedOutByIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime CheckedOutDate
        {
            get
            {
                return this.CheckedOutDateField;
            }
            set
            {
                this.CheckedOutDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public float CompressedTo
        {
            get
            {
                return this.CompressedToField;
            }
            set
            {
                this.CompressedToField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public System.Nullable<bool> ContentIsManipulated
        {
            get
            {
                return this.ContentIsManipulatedField;
            }
            set
            {
                this.ContentIsManipulatedField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
            set
            {
                this.CreateDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid CreatorId
        {
            get
            {
                return this.CreatorIdField;
            }
            set
            {
                this.CreatorIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DocumentNo
        {
            get
            {
                return this.DocumentNoField;
            }
            set
            {
                this.DocumentNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid EditorId
        {
            get
            {
                return this.EditorIdField;
            }
            set
            {
                this.EditorIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime FileChangeDate
        {
            get
            {
                return this.FileChangeDateField;
            }
            set
            {
                this.FileChangeDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime FileCreateDate
        {
            get
            {
                return this.FileCreateDateField;
            }
            set
            {
                this.FileCreateDateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FileId
        {
            get
            {
                return this.FileIdField;
            }
            set
            {
                this.FileIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FileImportPath
        {
            get
            {
                return this.FileImportPathField;
            }
            set
            {
                this.FileImportPathField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long FileLength
        {
            get
            {
                return this.FileLengthField;
            }
            set
            {
                this.FileLengthField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int FileVersion
        {
            get
            {
                return this.FileVersionField;
            }
            set
            {
                this.FileVersionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid GroupId
        {
            get
            {
                return this.GroupIdField;
            }
            set
            {
                this.GroupIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> InitVersionExists
        {
            get
            {
                return this.InitVersionExistsField;
            }
            set
            {
                this.InitVersionExistsField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> IsVisualStamped
        {
            get
            {
                return this.IsVisualStampedField;
            }
            set
            {
                this.IsVisualStampedField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public PlaceholderBehavior PlaceholderBehavior
        {
            get
            {
                return this.PlaceholderBehaviorField;
            }
            set
            {
                this.PlaceholderBehaviorField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TorviviaProperty[] Properties
        {
            get
            {
                return this.PropertiesField;
            }
            set
            {
                this.PropertiesField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public StampedInfo[] StampedInfos
        {
            get
            {
                return this.StampedInfosField;
            }
            set
            {
                this.StampedInfosField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ContentState State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public TemplateType TemplateType
        {
            get
            {
                return this.TemplateTypeField;
            }
            set
            {
                this.TemplateTypeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string VersionComment
        {
            get
            {
                return this.VersionCommentField;
            }
            set
            {
                this.VersionCommentField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public VersionInfo[] VersionInfos
        {
            get
            {
                return this.VersionInfosField;
            }
            set
            {
                this.VersionInfosField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> VersionIsManipulated
        {
            get
            {
                return this.VersionIsManipulatedField;
            }
            set
            {
                this.VersionIsManipulatedField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public VersioningType Versioning
        {
            get
            {
                return this.VersioningField;
            }
            set
            {
                this.VersioningField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public VisibilityStatus VisibilityStatus
        {
            get
            {
                return this.VisibilityStatusField;
            }
            set
            {
                this.VisibilityStatusField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public TorviviaWebLink[] WebLinks
        {
            get
            {
                return this.WebLinksField;
            }
            set
            {
                this.WebLinksField = value;
            }
        }

        #endregion

        #region State

        public bool FileTypeHasPlaceholderBehavior
        {
            get
            {
                var ext = FileExt;
                if (string.IsNullOrEmpty(ext))
                {
                    return false;
                }
                ext = ext.ToUpper();
                return ext == ".DOCX" || ext == ".ODT";
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            _rowEventsSync = new object();
            OnDeserialized();
        }

        protected virtual void OnDeserialized()
        {
            PropertiesCache.SetProperties(this);
            if (IsContent && !CheckedOutByOther)
            {
                Dashboard.Instance.UpdateOnDesktop(ToContentInfo().WrapInArray());
            }
            if (StampedInfosField != null)
            {
                Array.Sort(StampedInfosField);
            }
        }

        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get { return this; }
        }

        public bool CurrentVersion
        {
            get { return _oldVersionName == null; }
        }

        public bool CheckedOut
        {
            get { return CheckedOutByIdField.IsNotEmpty(); }
        }

        public bool CheckedOutByMe
        {
            get { return CheckedOutByIdField.IsNotEmpty() && CheckedOutByIdField == LogonDialog.AuthenticatedUserId; }
        }

        public bool CheckedOutByOther
        {
            get { return CheckedOutByIdField.IsNotEmpty() && CheckedOutByIdField != LogonDialog.AuthenticatedUserId; }
        }

        internal virtual ContentType ContentType
        {
            get { return ContentType.Content; }
        }

        public virtual ClipboardItemType ClipboardItemType
        {
            get { return ClipboardItemType.Content; }
        }

        public Guid ClipboardGroupId
        {
            get { return GroupIdField; }
        }

        public bool HasPreview
        {
            get { return GetPageInfos().Count > 0; }
        }

        public bool IsContent
        {
            get { return ContentType == ContentType.Content; }
        }

        internal bool Changeable
        {
            get { return StateField == ContentState.Ready && !CheckedOutByOther; }
        }

        [NotNull]
        public string Name
        {
            get { return _oldVersionName ?? Cache.Names.Get(GetContentId(), null, "Name.System"); }
        }

        private string ValidFilename
        {
            get { return (_oldVersionName ?? Cache.Names.Get(GetContentId(), string.Empty, "Name.System")).ToValidFilename(252); }
        }

        public string NameWithoutFileExt
        {
            get { return Path.GetFileNameWithoutExtension(GetName()); }
        }

        public string FileExt
        {
            get { return GetName().FileExtension(); }
        }

        private string GetName()
        {
            var name = _oldVersionName ?? Cache.Names.Get(GetContentId(), string.Empty, "Name.System");
            if (name.Length == 0 && FileImportPathField != null)
            {
                name = Path.GetFileName(FileImportPathField);
            }
            return name;
        }

        internal void MarkAsVersion(string name)
        {
            _oldVersionName = name;
        }

        #endregion

        #region Assignments

        public void Merge(Guid sourceContentId)
        {
            var resp = Program.MainForm.AddMessagePredicate(ItemMessageType.ContentDeleted, GroupId, sourceContentId, () => ServiceClient.TorviviaServiceClient.MergeContents(new MergeContentsArg
                                                                                                                                                                       {
                                                                                                                                                                           SourceContentId = sourceContentId,
                                                                                                                                                                           TargetContentId = Id
                                                                                                                                                                       }), MergeContentsResult.Successfully);
            if (resp.Result == MergeContentsResult.Successfully)
            {
                return;
            }
            if (resp.Result == MergeContentsResult.ReadonlyUserDocCountExceeded)
            {
                TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                return;
            }
            TorviviaMessageBox.ShowWarning("MergeContentsResult." + resp.Result);
        }

        public void ContentAssign(TorviviaContent[] contents)
        {
            var resp = ServiceClient.TorviviaServiceClient.SetContentAssignment(new SetContentAssignmentArg
                                                                              {
                                                                                  ParentId = Id,
                                                                                  ChildIds = contents.ToIds()
                                                                              });
            if (resp.Result == SetContentAssignmentResult.Successfully)
            {
                ResetReferences();
                Program.MainForm.Toolbox.UpdateReferences(Id);
                foreach (var c in contents)
                {
                    c.ResetReferences();
                    Program.MainForm.Toolbox.UpdateReferences(c.Id);
                }
                return;
            }
            TorviviaMessageBox.ShowError(Program.MainForm, "Error.ErrorSettingContentAssignment");
        }

        public virtual ContentInfo ToContentInfo()
        {
            return new ContentInfo
                   {
                       Id = GetContentId(),
                       GroupId = GroupId,
                       CheckedOutByMe = CheckedOutByMe
                   };
        }

        #endregion

        #region Implementation of IDataRow

        /// <summary>
        /// Gets the <see cref="T:LanbeVo.IRowId"/> that can uniquely identifies this <see cref="IDataRow"/>.
        /// </summary>
        /// <value>The <see cref="T:LanbeVo.IRowId"/> that can uniquely identifies this <see cref="IDataRow"/>.</value>
        public IRowId RowId
        {
            get { return _rowId ?? (_rowId = new DataViewRowId(IdField)).Value; }
        }

        /// <summary>
        /// Returns the row Id for the specified content Id.
        /// </summary>
        /// <param name="contentId">The content id the row Id to return is requested for.</param>
        /// <returns>The row Id for the specified content Id.</returns>
        public static IRowId GetRowId(Guid contentId)
        {
            return new DataViewRowId(contentId);
        }

        /// <summary>
        /// Gets the default image with 16x16.
        /// </summary>
        protected virtual Images16 GetDefaultImage16()
        {
            return Images16.Document;
        }
        /// <summary>
        /// Gets the default image with 32x32.
        /// </summary>
        protected virtual Images32 GetDefaultImage32()
        {
            return Images32.Document;
        }
        /// <summary>
        /// Gets the default image 48x48.
        /// </summary>
        protected virtual Images48 GetDefaultImage48()
        {
            return Images48.Document;
        }

        /// <summary>
        /// Gets the table icon with 16x16.
        /// </summary>
        /// <returns>The table icon with size 16x16.</returns>
        public Images16 Image16()
        {
            var image = IsContent
                ? SystemIcon16.Get(FileExt)
                : Cache.Icons.Get16(GetContentId());
            return image ?? GetDefaultImage16();
        }

        /// <summary>
        /// Gets the table icon with 32x32.
        /// </summary>
        /// <returns>The table icon with size 32x32.</returns>
        public Images32 Image32(bool withOverlay = false)
        {
            var image = IsContent ? SystemIcon32.Get(FileExt) : Cache.Icons.Get32(GetContentId());
            if (image == null)
            {
                image = GetDefaultImage32();
            }
            var result = image;
            if (withOverlay)
            {
                var overlays = GetOverlays(OverlaySize.Small);
                if (overlays.HasValues())
                {
                    result = overlays.Aggregate(result, (current, overlay) => new Images32(current, overlay.Image, overlay.Position));
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the table icon with 48x48.
        /// </summary>
        /// <returns>The table icon with size 48x48.</returns>
        public Images48 Image48(bool withOverlay = true)
        {
            var image = IsContent ? SystemIcon48.Get(FileExt) : Cache.Icons.Get48(GetContentId());
            if (image == null)
            {
                image = GetDefaultImage48();
            }
            var result = image;
            if (withOverlay)
            {
                var overlays = GetOverlays(OverlaySize.Small, ContentAlignment.BottomCenter);
                if (overlays.HasValues())
                {
                    result = overlays.Aggregate(result, (current, overlay) => new Images48(current, overlay.Image, overlay.Position));
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the overlay size for the specified data view type.
        /// </summary>
        /// <param name="viewType">The data view type to get overlay size for.</param>
        /// <returns>Overlay size for the specified data view type.</returns>
        private static OverlaySize GetOverlaySize(DataViewType viewType)
        {
            switch (viewType)
            {
                case DataViewType.MediumPreview:
                    {
                        return OverlaySize.Medium;
                    }
                case DataViewType.LargePreview:
                    {
                        return OverlaySize.Large;
                    }
                default:
                    {
                        return OverlaySize.Small;
                    }
            }
        }

        private ImageBase GetOverlayImage(OverlayType type, OverlaySize size)
        {
            switch (type)
            {
                case OverlayType.Anchor:
                    {
                        switch (size)
                        {
                            case OverlaySize.Small:
                                return Images16.Anchor;
                            case OverlaySize.Medium:
                                return Images24.Anchor;
                            case OverlaySize.Large:
                                return Images32.Anchor;
                            default:
                                throw new NotSupportedValueException<OverlaySize>(size);
                        }
                    }
                case OverlayType.Archived:
                    {
                        switch (size)
                        {
                            case OverlaySize.Small:
                                return Images16.Archived;
                            case OverlaySize.Medium:
                                return Images24.Archived;
                            case OverlaySize.Large:
                                return Images32.Archived;
                            default:
                                throw new NotSupportedValueException<OverlaySize>(size);
                        }
                    }
                case OverlayType.ArchivedEnd:
                    {
                        switch (size)
                        {
                            case OverlaySize.Small:
                                return Images16.ArchivedEnd;
                            case OverlaySize.Medium:
                                return Images24.ArchivedEnd;
                            case OverlaySize.Large:
                                return Images32.ArchivedEnd;
                            default:
                                throw new NotSupportedValueException<OverlaySize>(size);
                        }
                    }
                case OverlayType.ItemCheckOutMyself:
                    {
                        switch (size)
                        {
                            case OverlaySize.Small:
                                return Images16.ItemCheckOutMyself;
                            case OverlaySize.Medium:
                                return Images24.ItemCheckOutMyself;
                            case OverlaySize.Large:
                                return Images32.ItemCheckOutMyself;
                            default:
                                throw new NotSupportedValueException<OverlaySize>(size);
                        }
                    }
                case OverlayType.ItemCheckOutOther:
                    {
                        switch (size)
                        {
                            case OverlaySize.Small:
                                return Images16.ItemCheckOutOther;
                            case OverlaySize.Medium:
                                return Images24.ItemCheckOutOther;
                            case OverlaySize.Large:
                                return Images32.ItemCheckOutOther;
                            default:
                                throw new NotSupportedValueException<OverlaySize>(size);
                        }
                    }
                default:
                    throw new NotSupportedValueException<OverlayType>(type);
            }
        }

        protected virtual ImageOverlay[] GetOverlays(OverlaySize size, ContentAlignment? contentAlignment = null)
        {
            if (!IsContent)
            {
                return null;
            }
            var overlays = new List<ImageOverlay>();
            if (CheckedOutByIdField.IsNotEmpty())
            {
                overlays.Add(new ImageOverlay(GetOverlayImage(CheckedOutByIdField == LogonDialog.AuthenticatedUserId
                                                                  ? OverlayType.ItemCheckOutMyself
                                                                  : OverlayType.ItemCheckOutOther, size), contentAlignment ?? ContentAlignment.BottomLeft));
            }
            if (ArchiveEndDateField.HasValue)
            {
                overlays.Add(new ImageOverlay(GetOverlayImage(ArchiveEndDateField.Value > DateTime.Now.Ticks
                                                                  ? OverlayType.Archived
                                                                  : OverlayType.ArchivedEnd, size), contentAlignment ?? ContentAlignment.BottomRight));
            }
            if ((AffinityTypeField & MagnetAffinity.Static) != 0)
            {
                overlays.Add(new ImageOverlay(GetOverlayImage(OverlayType.Anchor, size), contentAlignment ?? ContentAlignment.TopRight));
            }
            return contentAlignment != null && overlays.Count > 1
                       ? new[]
                       {
                           new ImageOverlay(CombinedImage.Concat(overlays.ConvertAll(io => io.Image), (int) size), contentAlignment.Value)
                       }
                       : overlays.ToArray();
        }

        /// <summary>
        /// Gets the count of pages.
        /// </summary>
        public int NumberOfPages
        {
            get
            {
                return GetPageInfos().Count;
            }
        }

        [NotNull]
        public Image GetImage(DataViewFormatProvider formatProvider, DataViewType viewType = DataViewType.Details, int pageIndex = 0)
        {
            var acFormatProvider = formatProvider as TorviviaContentFormatProvider;
            switch (viewType)
            {
                case DataViewType.Details:
                case DataViewType.Icon:
                    {
                        return Image16().Image;
                    }
                case DataViewType.LargeIcon:
                    {
                        return Image48(acFormatProvider.IconWithOverlay()).Image;
                    }
                case DataViewType.SmallPreview:
                case DataViewType.MediumPreview:
                case DataViewType.LargePreview:
                    {
                        var size = (int)viewType;
                        var newSize = new Size(size, size);
                        var result = default(Image);
                        if (IsContent)
                        {
                            var pageInfos = GetPageInfos();
                            var maxPageIndex = pageInfos.Count - 1;
                            var callQueue = false;
                            PageInfo pageInfo;
                            if (maxPageIndex >= 0)
                            {
                                pageInfo = pageInfos[pageIndex.LimitTo(maxPageIndex, 0)];
                                using (var tempImage = GetPreviewImage(pageInfo.PageNo, size))
                                {
                                    if (tempImage != null)
                                    {
                                        using (var temp = new Bitmap(size, size))
                                        {
                                            using (var g = Graphics.FromImage(temp))
                                            {
                                                var imgRect = newSize.Center(tempImage.Size);
                                                g.DrawImage(tempImage, imgRect);
                                                if (pageInfo.HasAnnotationLayer && acFormatProvider.PreviewImageWithAnnotations())
                                                {
                                                    using (var layerImage = GetPreviewLayerImage(pageInfo.PageNo, size))
                                                    {
                                                        if (layerImage != null)
                                                        {
                                                            g.DrawImage(layerImage, imgRect);
                                                        }
                                                    }
                                                }
                                                g.DrawFrameAroundRect(imgRect, Color.FromArgb(200, 200, 200));
                                            }
                                            result = temp.Copy(ImageFormat.Png, 64 * 1024, 2, 20);
                                        }
                                    }
                                    else
                                    {
                                        callQueue = true;
                                    }
                                }
                            }
                            else
                            {
                                pageInfo = new PageInfo
                                {
                                    RelativeWidth = Math.Sqrt(2) / 2,
                                };
                                callQueue = true;
                            }
                            if (callQueue && ContentAnalyzed)
                            {
                                ImageTaskManager.Add(new ImageConversionKey(IdField, pageIndex));
                            }
                            if (result == null)
                            {
                                using (var temp = Color.White.ToImage(newSize))
                                {
                                    using (var g = Graphics.FromImage(temp))
                                    {
                                        g.DrawFrameAroundRect(newSize.Center(pageInfo.RelativeWidth > 1 ? new Size(size, (int)Math.Round(size / pageInfo.RelativeWidth)) : new Size((int)Math.Round(size * pageInfo.RelativeWidth), size)), Color.FromArgb(200, 200, 200));
                                    }
                                    result = temp.Copy(ImageFormat.Png, 64 * 1024, 2, 20);
                                }
                                var image48 = SystemIcon48.Get(this.FileExt);
                                if (image48 != null)
                                {
                                    result = ZALVITRO.Utilities.ImageTool.OverlayImage(result, image48.Image, ContentAlignment.MiddleCenter);
                                }
                            }
                        }
                        else
                        {
                            var sysImage = Image48(false).Image;
                            using (var bgImage = ZALVITRO.Utilities.ImageTool.GetBrightColor(ZALVITRO.Utilities.ImageTool.GetDominantColor(sysImage, Color.WhiteSmoke), 150).ToImage(newSize))
                            {
                                result = ZALVITRO.Utilities.ImageTool.OverlayImage(bgImage, sysImage, ContentAlignment.MiddleCenter);
                            }
                        }
                        if (acFormatProvider.PreviewImageWithOverlay())
                        {
                            result = ZALVITRO.Utilities.ImageTool.OverlayImage(result, Array.ConvertAll<ImageOverlay, OverlayImage>(GetOverlays(GetOverlaySize(viewType), ContentAlignment.BottomCenter).NullToEmpty(), ImageOverlay.ToOverlayImage));
                        }
                        return result;
                    }
                default:
                    throw new NotSupportedValueException<DataViewType>(viewType);
            }
        }

        /// <summary>
        /// Gets the <see cref="IDataRow"/> name.
        /// </summary>
        /// <value>The <see cref="IDataRow"/> name.</value>
        public virtual string RowName
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// Gets the <see cref="RowEventsContainer"/> that provides the events for the <see cref="IDataRow"/>.
        /// </summary>
        public RowEventsContainer RowEvents
        {
            get
            {
                lock (_rowEventsSync)
                {
                    return _rowEvents ?? (_rowEvents = new TorviviaContentRowEventsContainer(this));
                }
            }
        }

        private sealed class TorviviaContentRowEventsContainer : RowEventsContainer
        {
            private readonly TorviviaContent _content;

            public TorviviaContentRowEventsContainer(TorviviaContent content)
            {
                _content = content;
            }

            /// <summary>
            /// Called when the enabled state of the container is changing.
            /// </summary>
            /// <param name="e">The event data holding the new enabled state.</param>
            protected override void OnChangingEnabled(CancelValueChangingEventArgs<bool> e)
            {
                var contentEvents = ContentEventHolder.Get(_content.Id);
                if (e.NewValue)
                {
                    contentEvents.NameChanged += OnNameChanged;
                    contentEvents.IconChanged += OnImageChanged;
                    contentEvents.InfoChanged += OnInfoChanged;
                    contentEvents.TasksCountChanged += OnInfoChanged;
                    contentEvents.PreviewImageChanged += OnImageChanged;
                    contentEvents.LayerImageChanged += OnImageChanged;
                }
                else
                {
                    contentEvents.NameChanged -= OnNameChanged;
                    contentEvents.IconChanged -= OnImageChanged;
                    contentEvents.InfoChanged -= OnInfoChanged;
                    contentEvents.TasksCountChanged -= OnInfoChanged;
                    contentEvents.PreviewImageChanged -= OnImageChanged;
                    contentEvents.LayerImageChanged -= OnImageChanged;
                }
            }

            private void OnNameChanged(Guid id)
            {
                if (id == _content.Id)
                {
                    InvokeNameChanged(_content, null);
                }
            }

            private void OnImageChanged(Guid id)
            {
                if (id == _content.Id)
                {
                    InvokeImageChanged(_content, null);
                }
            }

            private void OnInfoChanged(Guid id)
            {
                if (id == _content.Id)
                {
                    InvokeInfoChanged(_content, null);
                }
            }
        }

        #endregion

        #region Types

        protected struct ImageOverlay
        {
            public readonly ImageBase Image;

            public readonly ContentAlignment Position;

            public ImageOverlay(ImageBase image, ContentAlignment position)
            {
                Image = image;
                Position = position;
            }

            public static OverlayImage ToOverlayImage(ImageOverlay overlay)
            {
                return new OverlayImage(overlay.Image.Image, overlay.Position);
            }
        }

        /// <summary>
        /// Returned by <see cref="ExportFile"/>.
        /// </summary>
        internal struct ExportFileResult
        {
            internal readonly string TooLongPath;

            internal ExportFileResult(string tooLongPath)
            {
                TooLongPath = tooLongPath;
            }

            internal static readonly ExportFileResult Empty = new ExportFileResult();
        }

        private static readonly TaskManager ImageTaskManager = new TaskManager(0, ThreadPriority.Normal, true);

        [Serializable]
        public struct ImageCacheKey : IEquatable<ImageCacheKey>, ITask, ITaskId, IEquatable<ITaskId>, ISerializable
        {
            internal readonly Guid ContentId;

            internal readonly int PageNo;

            internal readonly int Version;

            internal readonly int Size;

            private readonly bool _layerImage;

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
            private ImageCacheKey(SerializationInfo info, StreamingContext context)
            {
                ContentId = (Guid)info.GetValue("contentId", typeof(Guid));
                PageNo = info.GetInt32("pageno");
                Version = info.GetInt32("version");
                Size = info.GetInt32("size");
                _layerImage = info.GetBoolean("layerimage");
            }

            internal ImageCacheKey(Guid contentId, int pageNo, int version, int size, bool layerImage = false)
            {
                ContentId = contentId;
                PageNo = pageNo;
                Version = version;
                Size = size;
                _layerImage = layerImage;
            }

            public bool Equals(ImageCacheKey other)
            {
                return ContentId == other.ContentId && PageNo == other.PageNo && Version == other.Version && Size == other.Size && _layerImage == other._layerImage;
            }

            public ITaskId Id
            {
                get
                {
                    return this;
                }
            }

            public bool Equals(ITaskId other)
            {
                return Equals((ImageCacheKey)other);
            }

            public bool Run()
            {
                var cache = _layerImage ? LayerImageCache : PreviewImageCache;
                Func<ImageCacheKey, Stream> fetch = _layerImage ? new Func<ImageCacheKey, Stream>(key => GetPreviewLayerImageStream(key.ContentId, key.PageNo, key.Size, key.Version)) : key => GetPreviewImageStream(key.ContentId, key.PageNo, key.Size, key.Version);
                if (cache.HasStream(this))
                {
                    return true;
                }
                cache.GetStream(this, fetch);
                if (!cache.HasStream(this))
                {
                    return false;
                }
                if (_layerImage)
                {
                    ContentEventHolder.InvokeLayerImageChanged(ContentId);
                }
                else
                {
                    ContentEventHolder.InvokePreviewImageChanged(ContentId);
                    ContentEventHolder.InvokeIconChanged(ContentId);
                }
                return true;
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("contentId", ContentId);
                info.AddValue("pageno", PageNo);
                info.AddValue("version", Version);
                info.AddValue("size", Size);
                info.AddValue("layerimage", _layerImage);
            }
        }

        private struct ImageConversionKey : IEquatable<ImageConversionKey>, ITask, ITaskId, IEquatable<ITaskId>
        {
            private readonly Guid _contentId;

            private readonly int _pageIndex;

            public ImageConversionKey(Guid contentId, int pageIndex)
            {
                _contentId = contentId;
                _pageIndex = pageIndex;
            }

            public bool Equals(ImageConversionKey other)
            {
                return other._contentId == _contentId && other._pageIndex == _pageIndex;
            }

            public ITaskId Id
            {
                get
                {
                    return this;
                }
            }

            public bool Equals(ITaskId other)
            {
                return Equals((ImageConversionKey)other);
            }

            public bool Run()
            {
                switch (ImagePreviews.HasPreview(_contentId))
                {
                    case ImageConversionStatus.Existent:
                        ContentEventHolder.InvokeIconChanged(_contentId);
                        break;
                    case ImageConversionStatus.InProgress:
                        return false;
                }
                return true;
            }
        }

        internal enum LoadFileResult
        {
            Ok,
            PathTooLong,
            OtherError,
        }

        protected enum OverlaySize
        {
            Small = 16,
            Medium = 24,
            Large = 32,
        }

        private enum OverlayType
        {
            Anchor,
            Archived,
            ArchivedEnd,
            ItemCheckOutMyself,
            ItemCheckOutOther,
        }

        private enum ValidUntil
        {
            [UsedImplicitly]
            OneTime,
            OneDay,
            OneWeek,
            OneMonth,
            Permanent,
        }

        private enum ViewType
        {
            Download,
            View,
        }

        #endregion

        #region Pages and references

        /// <summary>
        /// Gets all <see cref="PageInfo"/> of the content.
        /// </summary>
        /// <returns><see cref="PageInfo"/> of the content. It's empty if the content is not analyzed yet.</returns>
        [NotNull]
        public List<PageInfo> GetPageInfos()
        {
            var result = new List<PageInfo>();
            if (IsContent)
            {
                var pageInfos = CurrentVersion
                                ? ImagePreviews.PageInfos(Id)
                                : ImagePreviews.PageInfos(Id.ToVersionId(Version));
                if (pageInfos != null)
                {
                    result.AddRange(pageInfos);
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the content id of this item.
        /// </summary>
        public ContentId GetContentId()
        {
            return _contentId ?? (_contentId = new ContentId(Id, ContentType)).Value;
        }

        /// <summary>
        /// Gets the content id of the specified item.
        /// </summary>
        public static ContentId GetContentId([NotNull] TorviviaContent c)
        {
            return c.GetContentId();
        }

        /// <summary>
        /// Gets all references of the content.
        /// </summary>
        private void GetReferences()
        {
            if (!IsContent)
            {
                return;
            }
            var result = ServiceClient.TorviviaServiceClient.GetReferences(new GetReferencesArg(Id));
            if (result.Result != GetReferencesResult.Successfully)
            {
                return;
            }
            _magnets = result.AttachingMagnets.NullToEmpty();
            _dynamicAttachingMagnetIds = Array.ConvertAll(Array.FindAll(_magnets, m => (m.Affinity & MagnetAffinity.Dynamic) != 0), m => m.MagnetId);
            _contentReferences = result.ContentReferences.NullToEmpty();
        }

        /// <summary>
        /// Resets the cached references.
        /// </summary>
        internal void ResetReferences()
        {
            _dynamicAttachingMagnetIds = null;
            _magnets = null;
            _contentReferences = null;
        }

        /// <summary>
        /// Gets the magnet attachments of the content.
        /// </summary>
        internal MagnetAttachment[] MagnetAttachments
        {
            get
            {
                if (_magnets == null)
                {
                    GetReferences();
                }
                return _magnets;
            }
        }

        /// <summary>
        /// Gets the references of the content.
        /// </summary>
        internal ContentAssignment[] ContentReferences
        {
            get
            {
                if (_contentReferences == null)
                {
                    GetReferences();
                }
                return _contentReferences;
            }
        }

        /// <summary>
        /// Gets all stamps that are accessable for the authenticated user.
        /// </summary>
        /// <param name="stamps">The stamps the content is currently attached to it's dynamic attaching magnets.</param>
        /// <returns>All stamps that are accessable for the current user.</returns>
        public TorviviaStamp[] GetAccessableStamps(TorviviaStamp[] stamps)
        {
            if (_dynamicAttachingMagnetIds == null)
            {
                GetReferences();
            }
            if (_dynamicAttachingMagnetIds == null)
            {
                return Empty<TorviviaStamp>.Array;
            }
            return Array.FindAll(stamps,
                                 stamp => stamp.UserIdsIsWhiteList == Array.IndexOf(stamp.UserIds, LogonDialog.AuthenticatedUserId) >= 0 &&
                                          (stamp.MagnetIdsIsWhiteList
                                               ? _dynamicAttachingMagnetIds.ContainsAny(stamp.MagnetIds)
                                               : _dynamicAttachingMagnetIds.Length <= 0 || !stamp.MagnetIds.ContainsAll(_dynamicAttachingMagnetIds)));
        }

        #endregion

        #region Stamps

        /// <summary>
        /// Open the annotation-window to add new annotations or change existing annotations.
        /// </summary>
        /// <param name="content">The content to add the annotations to.</param>
        /// <param name="contentSource">The Source of the content.</param>
        private static void Annotations([NotNull] TorviviaContent content, [CanBeNull] IContentSource contentSource)
        {
            using (var ied = new ImageEditDialog(content, contentSource, ImageEditDialog.State.Annotation))
            {
                ied.ShowDialog();
            }
        }

        /// <summary>
        /// Stamps the content.
        /// </summary>
        /// <param name="stamp">The stamp that has to be used to stamp the content.</param>
        /// <param name="contentSource">The Source of the content.</param>
        /// <param name="contents">The content that has to be stamped.</param>
        internal static void SetStamp([NotNull] TorviviaStamp stamp, IContentSource contentSource, params TorviviaContent[] contents)
        {
            var visibleUserInput = false;
            foreach (var stampField in stamp.StampFields)
            {
                var propDefId = stampField.PropDefId;
                if (stampField.AddOption.GetValueOrDefault(stampField.PropertyDefinition.DefaultAddOption) != AddType.Never ||
                    propDefId == PropertyDefinitionInfo.Name.Id ||
                    Array.Exists(contents, c => c.PropertyExists(prop => prop.PropertyDefId == propDefId)))
                {
                    visibleUserInput = stampField.EffectiveUserInput;
                    if (visibleUserInput)
                    {
                        break;
                    }
                    var firldSingleLineText = stampField.PropertyDefinition as SingleLineTextPropDef;
                    if (firldSingleLineText != null)
                    {
                        visibleUserInput = stampField.EffectiveStringValue.SplitStampFieldMakros().Any(part => part.MakroType == StampFieldMakro.Type.UserInput || part.MakroType == StampFieldMakro.Type.NamedUserInput);
                        if (visibleUserInput)
                        {
                            break;
                        }
                    }
                }
            }
            var contentIds = contents.ToIds();
            if (visibleUserInput && contents[0].HasPreview)
            {
                if (contentIds.Length > 1 && stamp.VisualStampDefExists)
                {
                    TorviviaMessageBox.ShowError("ErrorMessage.CantStampMoreThanOneContent", true);
                    return;
                }
                if (contentIds.Length == 1)
                {
                    using (var ied = new ImageEditDialog(contents[0], contentSource, ImageEditDialog.State.Stamp, stamp))
                    {
                        ied.ShowDialog();
                    }
                    return;
                }
            }
            Dictionary<int, string> stringValues;
            Dictionary<int, Guid[]> selectionValues;
            StringDictionary namedUserInput;
            Dictionary<int, long?> longUserInput;
            Dictionary<int, DateTime> dateTimeUserInput;
            if (!PreContentStamp(stamp, contents, out namedUserInput, out dateTimeUserInput, out stringValues, out selectionValues, out longUserInput))
            {
                return;
            }
            if (stamp.VisualStampDefExists && contents[0].HasPreview)
            {
                var resp = ServiceClient.TorviviaServiceClient.GetStampImage(new GetStampImageArg
                                                                           {
                                                                               ContentId = contents[0].Id,
                                                                               StampId = stamp.Id,
                                                                               TextFieldUserInput = stringValues,
                                                                               DateTimeFieldUserInput = dateTimeUserInput,
                                                                               NamedTextUserInput = namedUserInput,
                                                                               SelectionFieldUserInput = selectionValues,
                                                                               LongFieldUserInput = longUserInput,
                                                                           });
                if (resp.Result != GetStampImageResult.Successfully)
                {
                    TorviviaStamp.ShowStampContentMessage(resp.NotStampedContentIds);
                    return;
                }
                if (resp.StampImage.HasValues())
                {
                    using (var ied = new ImageEditDialog(contents[0], contentSource, ImageEditDialog.State.Stamp, stamp))
                    {
                        ied.ShowDialog();
                    }
                    return;
                }
            }
            var reqMsgs = new SortedList<Guid, Guid>(contentIds.Length, GuidComparer.Instance);
            foreach (var id in contentIds)
            {
                reqMsgs[id] = Program.MainForm.AddMessagePredicate(ItemMessageType.Stamped, stamp.GroupId, id);
            }
            var result = ServiceClient.StampContents(new StampContentsArg
                                                     {
                                                         ContentIds = contentIds,
                                                         StampId = stamp.Id,
                                                         TextFieldUserInput = stringValues,
                                                         NamedTextUserInput = namedUserInput,
                                                         DateTimeFieldUserInput = dateTimeUserInput,
                                                         SelectionFieldUserInput = selectionValues,
                                                         LongFieldUserInput = longUserInput
                                                     });
            switch (result.Result)
            {
                case StampContentsResult.NotAuthorized:
                case StampContentsResult.ErrorStampingContents:
                    foreach (var id in reqMsgs.Values)
                    {
                        Program.MainForm.RemoveMessagePredicate(id);
                    }
                    break;
                case StampContentsResult.PartialSuccessfully:
                    foreach (var c in result.NotStampedContentIds)
                    {
                        Program.MainForm.RemoveMessagePredicate(c.ContentId);
                    }
                    break;
            }
            if (result.Result == StampContentsResult.Successfully ||
                result.Result == StampContentsResult.PartialSuccessfully)
            {
                var contentId = Program.MainForm.Toolbox.ContentId;
                if (contents.IdExists(contentId) &&
                    (result.NotStampedContentIds == null ||
                     !Array.Exists(result.NotStampedContentIds, n => n.ContentId == contentId)))
                {
                    Program.MainForm.Toolbox.ReloadContent(contentId);
                }
            }
        }

        /// <summary>
        /// Asks the user for the input values of the stamp fields.
        /// </summary> 
        /// <param name="stamp">The stamp that has to be used to stamp the content.</param>
        /// <param name="contents">The content that has to be stamped.</param>
        /// <param name="namedUserInput">The <see cref="StringDictionary"/> that maps named field parameters to user values.</param>
        /// <param name="dateFieldUserInput">The <see cref="Dictionary{TKey,TValue}"/> that maps date field indices to user values.</param>
        /// <param name="fieldUserInput">The <see cref="Dictionary{TKey,TValue}"/> that maps text field indices to user values.</param>
        /// <param name="selectionUserInput">The <see cref="Dictionary{TKey,TValue}"/> that maps selection field indices to selected ids.</param>
        /// <param name="longUserInput">The <see cref="Dictionary{TKey,TValue}"/> that maps long field indices to user values.</param>
        /// <returns><c>true</c> if all input was given; <c>false</c> if the user canceled or the stamp can't be used.</returns>
        private static bool PreContentStamp(TorviviaStamp stamp, TorviviaContent[] contents, out StringDictionary namedUserInput, out Dictionary<int, DateTime> dateFieldUserInput, out Dictionary<int, string> fieldUserInput, out Dictionary<int, Guid[]> selectionUserInput, out Dictionary<int, long?> longUserInput)
        {
            fieldUserInput = new Dictionary<int, string>();
            dateFieldUserInput = new Dictionary<int, DateTime>();
            namedUserInput = new StringDictionary();
            selectionUserInput = new Dictionary<int, Guid[]>();
            longUserInput = new Dictionary<int, long?>();
            var index = -1;
            var content = contents.Length == 1 ? contents[0] : null;
            if (stamp.VisualStampDefExists && contents.Length > 1)
            {
                return false;
            }
            foreach (var stampField in stamp.StampFields)
            {
                index++;
                var propDefId = stampField.PropDefId;
                switch (stampField.EffectiveAddOption)
                {
                    case AddType.Never:
                        if (!(propDefId == PropertyDefinitionInfo.Name.Id || Array.Exists(contents, c => c.PropertyExists(prop => prop.PropertyDefId == propDefId))))
                        {
                            continue;
                        }
                        break;
                    case AddType.IfNotExistsElseIgnore:
                        if (Array.TrueForAll(contents, c => c.PropertyExists(prop => prop.PropertyDefId == propDefId)))
                        {
                            continue;
                        }
                        break;
                }
                if (stampField.PropertyDefinition is SingleLineTextPropDef)
                {
                    if (stampField.EffectiveUserInput)
                    {
                        var properties = content.GetProperties(p => p.PropertyDefId == propDefId);
                        var preValue = (propDefId == PropertyDefinitionInfo.Name.Id)
                                           ? (content == null ? string.Empty : content.NameWithoutFileExt)
                                           : (properties.Length > 0
                                                  ? (((SingleLineTextProperty)properties[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : properties.Length - 1]).Value ?? string.Empty)
                                                  : string.Empty);
                        using (var prop = new InputDialog(InputDialogBase.InputType.SingleLineText)
                        {
                            Image = Images32.CubeGreen,
                            DialogTitle = string.Format(ResourceStrings.Get("StampInputDialog.Title"), stamp.Name),
                            Description = stampField.PropDefCaption,
                            DialogHelpText = string.Empty,
                            TextBoxValue =
                                (stampField.StringValue == null && stampField.EffectiveAddOption != AddType.Always)
                                && properties.Length > 0
                                ? preValue
                                : ReplaceMakros(stampField.EffectiveStringValue, preValue)
                        })
                        {
                            if (prop.ShowDialog() != DialogResult.OK)
                            {
                                return false;
                            }
                            fieldUserInput[index] = prop.TextBoxValue;
                        }
                    }
                    else
                    {
                        foreach (var stampFieldMakro in stampField.EffectiveStringValue.SplitStampFieldMakros())
                        {
                            switch (stampFieldMakro.MakroType)
                            {
                                case StampFieldMakro.Type.UserInput:
                                    if (!fieldUserInput.ContainsKey(index))
                                    {
                                        using (var prop = new InputDialog(InputDialogBase.InputType.SingleLineText)
                                        {
                                            Image = Images32.CubeGreen,
                                            DialogTitle = string.Format(ResourceStrings.Get("StampInputDialog.Title"), stamp.Name),
                                            Description = stampField.PropDefCaption,
                                            DialogHelpText = string.Empty,
                                            TextBoxValue = stampFieldMakro.DefaultValue.NullToEmpty()
                                        })
                                        {
                                            if (prop.ShowDialog() != DialogResult.OK)
                                            {
                                                return false;
                                            }
                                            fieldUserInput[index] = prop.TextBoxValue;
                                        }
                                    }
                                    break;
                                case StampFieldMakro.Type.NamedUserInput:
                                    if (!namedUserInput.ContainsKey(stampFieldMakro.Parameter))
                                    {
                                        using (var prop = new InputDialog(InputDialogBase.InputType.SingleLineText)
                                        {
                                            Image = Images32.CubeGreen,
                                            DialogTitle = string.Format(ResourceStrings.Get("StampInputDialog.Title"), stamp.Name),
                                            Description = stampFieldMakro.Parameter,
                                            DialogHelpText = string.Empty,
                                            TextBoxValue = stampFieldMakro.DefaultValue.NullToEmpty()
                                        })
                                        {
                                            if (prop.ShowDialog() != DialogResult.OK)
                                            {
                                                return false;
                                            }
                                            namedUserInput[stampFieldMakro.Parameter] = prop.TextBoxValue;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                else if (stampField.EffectiveUserInput)
                {
                    var dtProp = stampField.PropertyDefinition as DateTimePropDef;
                    if (dtProp != null)
                    {
                        var maxValue = 0L;
                        if (dtProp.IncreaseOnly)
                        {
                            maxValue = propDefId == PropertyDefinitionInfo.ArchiveEndDate.Id
                                           ? contents.Select(c => c.ArchiveEndDate.GetValueOrDefault()).Max()
                                           : contents.Aggregate(maxValue, (current, cont) => cont.GetProperties(p => p.PropertyDefId == propDefId).Cast<DateTimeProperty>().Select(dtp => dtp.Value.Ticks).Concat(current.WrapInArray()).Max());
                        }
                        var dynamicDateSettings = content == null ? new DynamicDateSettings() : stampField.DynamicDateSettings;
                        if (dynamicDateSettings == null)
                        {
                            var datesProp = content.GetProperties(p => p.PropertyDefId == propDefId);
                            if (datesProp.Length > 0)
                            {
                                var firstDateP = datesProp[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : datesProp.Length - 1] as DateTimeProperty;
                                if (firstDateP != null)
                                {
                                    dynamicDateSettings = new DynamicDateSettings
                                    {
                                        DateTimeValue = firstDateP.Value
                                    };
                                }
                            }
                            dynamicDateSettings = dynamicDateSettings ?? dtProp.DefaultValue ?? new DynamicDateSettings();
                        }
                        using (var idd = new DateTimeDialog(content, dynamicDateSettings, maxValue, string.Format(ResourceStrings.Get("StampInputDialog.Title"), dtProp.Name)))
                        {
                            if (idd.ShowDialog() != DialogResult.OK)
                            {
                                return false;
                            }
                            dateFieldUserInput[index] = idd.CalculatedDate;
                        }
                    }
                    else
                    {
                        var longProp = stampField.PropertyDefinition as LongPropDef;
                        if (longProp != null)
                        {
                            var properties = content.GetProperties(p => p.PropertyDefId == propDefId);
                            var prefValue = properties.Length > 0
                                                ? ((LongProperty)properties[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : properties.Length - 1]).Value
                                                : (long?)null;
                            using (var prop = new InputDialog(longProp.DecimalPlaces, longProp.Format)
                            {
                                DialogTitle = string.Format(ResourceStrings.Get("StampInputDialog.Title"), longProp.Name),
                                Description = longProp.Name,
                                LongValue = prefValue ?? longProp.DefaultValue
                            })
                            {
                                if (prop.ShowDialog() != DialogResult.OK)
                                {
                                    return false;
                                }
                                longUserInput[index] = prop.LongValue;
                            }
                        }
                        else
                        {
                            var selProp = stampField.PropertyDefinition as SelectionPropDef;
                            if (selProp != null)
                            {
                                var selectedIds = stampField.DefaultSelectedIds;
                                if (selectedIds == null && content != null)
                                {
                                    var properties = content.GetProperties(p => p.PropertyDefId == propDefId);
                                    if (properties.Length > 0)
                                    {
                                        var selectionProperty = properties[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : properties.Length - 1] as SelectionProperty;
                                        if (selectionProperty != null)
                                        {
                                            selectedIds = selectionProperty.SelectedIds ?? Empty<Guid>.Array;
                                        }
                                    }
                                }
                                if (selectedIds == null)
                                {
                                    selectedIds = selProp.DefaultSelectedIds;
                                }
                                var input = new SelectionValue(selProp, true, selectedIds) { SelectionStyle = selProp.InnerNodeSelectable ? SelectionStyle.All : SelectionStyle.Endpoints, SelectionAmount = selProp.MaxSelect == 1 ? SelectionAmount.Single : SelectionAmount.Multi };
                                using (var prop = new InputDialog(input.Control)
                                {
                                    DialogTitle = string.Format(ResourceStrings.Get("StampInputDialog.Title"), stamp.Name),
                                    Description = selProp.Name,
                                })
                                {
                                    if (prop.ShowDialog() != DialogResult.OK)
                                    {
                                        return false;
                                    }
                                    selectionUserInput[index] = input.CheckedItemsChildNodes.Keys.ToArray(NullOrEmptyConversion.ToEmpty);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the input infos of the stamp fields for a stamp preview.
        /// </summary> 
        /// <param name="stamp">The stamp that has to be used to stamp the content.</param>
        /// <param name="content">The content that has to be stamped.</param>
        /// <returns>The input infos of the stamp fields that need a value.</returns>
        [NotNull]
        public static List<StampFieldInputInfo> PreContentStampPreview([NotNull] TorviviaStamp stamp, [NotNull] TorviviaContent content)
        {
            var result = new List<StampFieldInputInfo>();
            var index = -1;
            var namedFields = new List<string>();
            foreach (var stampField in stamp.StampFields)
            {
                index++;
                var propDefId = stampField.PropDefId;
                switch (stampField.EffectiveAddOption)
                {
                    case AddType.Never:
                        if (!(propDefId == PropertyDefinitionInfo.Name.Id || content.PropertyExists(prop => prop.PropertyDefId == propDefId)))
                        {
                            continue;
                        }
                        break;
                    case AddType.IfNotExistsElseIgnore:
                        if (content.PropertyExists(prop => prop.PropertyDefId == propDefId))
                        {
                            continue;
                        }
                        break;
                }
                var firldSingleLineText = stampField.PropertyDefinition as SingleLineTextPropDef;
                if (firldSingleLineText != null)
                {
                    if (stampField.EffectiveUserInput)
                    {
                        var properties = content.GetProperties(p => p.PropertyDefId == propDefId);
                        var preValue = (propDefId == PropertyDefinitionInfo.Name.Id)
                                           ? content.NameWithoutFileExt
                                           : (properties.Length > 0
                                                  ? (((SingleLineTextProperty)properties[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : properties.Length - 1]).Value ?? string.Empty)
                                                  : string.Empty);
                        result.Add(new TextFieldInputInfo(firldSingleLineText, index, true, (stampField.StringValue == null && stampField.EffectiveAddOption != AddType.Always) && properties.Length > 0 ? preValue : ReplaceMakros(stampField.EffectiveStringValue, preValue)));
                    }
                    else
                    {
                        var has = false;
                        var parts = stampField.EffectiveStringValue.SplitStampFieldMakros();
                        var single = parts.Length == 1;
                        foreach (var part in parts)
                        {
                            switch (part.MakroType)
                            {
                                case StampFieldMakro.Type.UserInput:
                                    if (!has)
                                    {
                                        result.Add(new TextFieldInputInfo(firldSingleLineText, index, single, part.DefaultValue.NullToEmpty()));
                                        has = true;
                                    }
                                    break;
                                case StampFieldMakro.Type.NamedUserInput:
                                    if (namedFields.InsertBinaryIfNotExists(part.Parameter))
                                    {
                                        result.Add(new NamedTextFieldInputInfo(firldSingleLineText, index, part.Parameter, single, part.DefaultValue.NullToEmpty()));
                                    }
                                    break;
                            }
                        }
                    }
                }
                else if (stampField.EffectiveUserInput)
                {
                    var dateFieldProps = stampField.PropertyDefinition as DateTimePropDef;
                    if (dateFieldProps != null)
                    {
                        var dateProps = content.GetProperties().OfType<DateTimeProperty>().ToList();
                        var settings = stampField.DynamicDateSettings;
                        if (settings == null)
                        {
                            var settingsDates = dateProps.FindAll(p => p.PropertyDefId == propDefId).ToArray();
                            settings = settingsDates.Length > 0 ? new DynamicDateSettings { DateTimeValue = settingsDates[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : settingsDates.Length - 1].Value } : dateFieldProps.DefaultValue;
                        }
                        if (content.ArchiveEndDate != null && content.ArchiveEndDate.Value < DateTime.MaxValue.Ticks &&
                            content.ArchiveEndDate.Value > DateTime.MinValue.Ticks)
                        {
                            dateProps.Add(new DateTimeProperty { PropertyDefId = PropertyDefinitionInfo.ArchiveEndDate.Id, Value = new DateTime(content.ArchiveEndDate.Value) });
                        }
                        dateProps.Add(new DateTimeProperty { PropertyDefId = PropertyDefinitionInfo.CreateDate.Id, Value = content.CreateDateField });
                        dateProps.Add(new DateTimeProperty { PropertyDefId = PropertyDefinitionInfo.ChangeDate.Id, Value = content.ChangeDateField });
                        dateProps.Add(new DateTimeProperty { PropertyDefId = PropertyDefinitionInfo.FileCreatedAt.Id, Value = content.FileCreateDateField });
                        dateProps.Add(new DateTimeProperty { PropertyDefId = PropertyDefinitionInfo.FileEditedAt.Id, Value = content.FileChangeDateField });
                        result.Add(new DateFieldInputInfo(dateFieldProps, index, settings == null ? DateTime.Now : settings.CalculateDate(dateProps)));
                    }
                    else
                    {
                        var longFielProps = stampField.PropertyDefinition as LongPropDef;
                        if (longFielProps != null)
                        {
                            var prefValue = (long?)stampField.LongValue;
                            if (!stampField.OverwritesDefaultLongValue)
                            {
                                var properties = content.GetProperties(p => p.PropertyDefId == propDefId);
                                prefValue = properties.Length > 0
                                                ? ((LongProperty)properties[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : properties.Length - 1]).Value
                                                : longFielProps.DefaultValue;
                            }
                            result.Add(new LongFieldInputInfo(longFielProps, index, prefValue));
                        }
                        else
                        {
                            var selectionProps = stampField.PropertyDefinition as SelectionPropDef;
                            if (selectionProps != null)
                            {
                                var selectedIds = stampField.DefaultSelectedIds;
                                if (selectedIds == null)
                                {
                                    var properties = content.GetProperties(p => p.PropertyDefId == propDefId);
                                    selectedIds = properties.Length > 0
                                                      ? ((SelectionProperty)properties[stampField.EffectiveOverwriteOption == OverwriteType.First ? 0 : properties.Length - 1]).SelectedIds
                                                      : selectionProps.DefaultSelectedIds;
                                }
                                result.Add(new SelectionFieldInputInfo(selectionProps, index, selectedIds));
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// parse the makros for the text.
        /// </summary>
        /// <param name="value">The value, the makros will be removed from.</param>
        /// <param name="preValue">The value that was found in the properties before.</param>
        /// <returns>The prepaired value. Makros are removed.</returns>
        private static string ReplaceMakros(string value, string preValue = null)
        {
            var builder = new StringBuilder(1024);
            foreach (var part in value.SplitStampFieldMakros())
            {
                switch (part.MakroType)
                {
                    case StampFieldMakro.Type.StaticValue:
                        builder.Append(part.Parameter);
                        break;
                    case StampFieldMakro.Type.Username:
                        builder.Append(Contacts.Me.Name);
                        break;
                    case StampFieldMakro.Type.CurrentDate:
                        builder.Append(DateTime.Now.ToString("g"));
                        break;
                    case StampFieldMakro.Type.FormattedCurrentDate:
                        var dtf = string.IsNullOrEmpty(part.Parameter) ? "g" : part.Parameter;
                        try
                        {
                            dtf = DateTime.Now.ToString(dtf);
                        }
                        catch (FormatException)
                        {
                            dtf = DateTime.Now.ToString("g");
                        }
                        builder.Append(dtf);
                        break;
                    case StampFieldMakro.Type.PreviousValue:
                        builder.Append(preValue ?? string.Empty);
                        break;
                    case StampFieldMakro.Type.UserInput:
                    case StampFieldMakro.Type.NamedUserInput:
                        builder.Append(part.DefaultValue ?? " ");
                        break;
                    default:
                        throw new NotSupportedValueException<StampFieldMakro.Type>(part.MakroType);
                }
            }
            return builder.ToString().Trim();
        }

        #endregion

        #region Properties

        public string GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
        {
            var dtf = "g";
            var col = column as PropDefColumn;
            return col == null ? null : GetPropertyString(col.PropDefId, dtf);
        }

        /// <summary>
        /// Returns all <see cref="TorviviaProperty">properties</see>of a given property definition id, when the propertydefinition is a selectionproperty.
        /// </summary>
        /// <param name="propDefId">The guid of the propertydefinition.</param>
        /// <returns>
        /// All selectionproperties to the given propertydefinition id.
        /// </returns>
        [NotNull]
        public IEnumerable<SelectionProperty> GetPropSelectionIds(Guid propDefId)
        {
            if (propDefId == PropertyDefinitionInfo.Author.Id)
            {
                return new SelectionProperty
                           {
                               PropertyDefId = propDefId,
                               PropertyDefinition = Cache.PropertyDefinitions.Get(propDefId),
                               SelectedIds = new[] { CreatorIdField }
                           }.WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.Editor.Id)
            {
                return new SelectionProperty
                {
                    PropertyDefId = propDefId,
                    PropertyDefinition = Cache.PropertyDefinitions.Get(propDefId),
                    SelectedIds = new[] { EditorIdField }
                }.WrapInList();
            }
            return this.GetProperties<SelectionProperty>(propDefId);
        }

        /// <summary>
        /// Returns all <see cref="TorviviaProperty">properties</see>of a given property definition id, when the propertydefinition is a datetimeproperty.
        /// </summary>
        /// <param name="propDefId">The guid of the propertydefinition.</param>
        /// <returns>
        /// All datetimeproperties to the given propertydefinition id.
        /// </returns>
        [NotNull]
        public IEnumerable<DateTimeProperty> GetPropertyDateTime(Guid propDefId)
        {
            if (propDefId == PropertyDefinitionInfo.CreateDate.Id)
            {
                return new DateTimeProperty
                       {
                           PropertyDefId = propDefId,
                           PropertyDefinition = Cache.PropertyDefinitions.Get(propDefId),
                           Value = CreateDateField
                       }.WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.ChangeDate.Id)
            {
                return new DateTimeProperty
                {
                    PropertyDefId = propDefId,
                    PropertyDefinition = Cache.PropertyDefinitions.Get(propDefId),
                    Value = ChangeDateField
                }.WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.FileCreatedAt.Id)
            {
                return new DateTimeProperty
                {
                    PropertyDefId = propDefId,
                    PropertyDefinition = Cache.PropertyDefinitions.Get(propDefId),
                    Value = FileCreateDateField
                }.WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.FileEditedAt.Id)
            {
                return new DateTimeProperty
                {
                    PropertyDefId = propDefId,
                    PropertyDefinition = Cache.PropertyDefinitions.Get(propDefId),
                    Value = FileChangeDateField
                }.WrapInList();
            }
            return this.GetProperties<DateTimeProperty>(propDefId);
        }

        /// <summary>
        /// Returns all <see cref="TorviviaProperty">properties</see>of a given property definition id, when the propertydefinition is a long.
        /// </summary>
        /// <param name="propDefId">The guid of the propertydefinition.</param>
        /// <returns>
        /// All longproperties to the given propertydefinition id.
        /// </returns>
        [NotNull]
        public IEnumerable<LongProperty> GetPropertyLong(Guid propDefId)
        {
            return propDefId == PropertyDefinitionInfo.DocumentNo.Id
                       ? new LongProperty { Value = new TorviviaDocumentNo(DocumentNoField).Value }.WrapInList()
                       : this.GetProperties<LongProperty>(propDefId);
        }

        /// <summary>
        /// Gets a string representation of a given property definition id.
        /// </summary>
        /// <param name="propDefId">The guid of the propertydefinition.</param>
        /// <param name="dateTimeFormat">The datetime format</param>
        /// <returns>
        /// The first string representation of the property, or <c>null</c>.
        /// </returns>
        [CanBeNull]
        private string GetPropertyString(Guid propDefId, string dateTimeFormat = "g")
        {
            return GetPropertyStrings(propDefId, dateTimeFormat).FirstOrDefault();
        }

        /// <summary>
        /// Gets all string representation of a given property definition id.
        /// </summary>
        /// <param name="propDefId">The guid of the propertydefinition.</param>
        /// <param name="dateTimeFormat">The datetime format</param>
        /// <returns>
        /// All string representations of the property.
        /// </returns>
        [NotNull]
        public List<string> GetPropertyStrings(Guid propDefId, string dateTimeFormat = "g")
        {
            if (propDefId == PropertyDefinitionInfo.Name.Id)
            {
                return Name.WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.NameWithoutExt.Id)
            {
                return NameWithoutFileExt.WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.Group.Id)
            {
                return Cache.Names.GetGroupName(GroupIdField, null, string.Empty).WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.Author.Id)
            {
                return Cache.Names.GetUsername(CreatorIdField, null, "Name.System").WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.Editor.Id)
            {
                return Cache.Names.GetUsername(EditorIdField, null, "Name.System").WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.CreateDate.Id)
            {
                return CreateDateField.ToString(dateTimeFormat).WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.ChangeDate.Id)
            {
                return ChangeDateField.ToString(dateTimeFormat).WrapInList();
            }
            if (propDefId == PropertyDefinitionInfo.DocumentNo.Id)
            {
                return DocumentNoField.ToString(CultureInfo.InvariantCulture).WrapInList();
            }
            if (IsContent)
            {
                if (propDefId == PropertyDefinitionInfo.CheckedOutBy.Id)
                {
                    return Cache.Names.GetUsername(CheckedOutByIdField, null, string.Empty).WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.FileCreatedAt.Id)
                {
                    return FileCreateDateField.ToString(dateTimeFormat).WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.FileEditedAt.Id)
                {
                    return FileChangeDateField.ToString(dateTimeFormat).WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.FileVersion.Id)
                {
                    return FileVersionField.ToString(CultureInfo.InvariantCulture).WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.ArchiveEndDate.Id)
                {
                    return (ArchiveEndDateField.HasValue ? new DateTime(ArchiveEndDateField.Value).ToString(dateTimeFormat) : string.Empty).WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.OriginalFileDirectory.Id)
                {
                    return Path.GetDirectoryName(FileImportPathField).WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.OriginalFilename.Id)
                {
                    return Path.GetFileName(FileImportPathField).WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.Ext.Id)
                {
                    return FileExt.NullToEmpty().WrapInList();
                }
                if (propDefId == PropertyDefinitionInfo.Fulltext.Id)
                {
                    return Cache.Fulltext.Get(Id, FileVersion).WrapInList();
                }
            }
            return this.GetProperties<TorviviaProperty>(propDefId).Select(p => p.DisplayValue).ToList();
        }

        public CsvRow GetCsvRow(Guid[] propIds)
        {
            return propIds.IsNullOrEmpty() ? null : new CsvRow(propIds.Select(propId => GetPropertyString(propId)).ToArray());
        }

        #endregion

        #region Check out and archive

        private void CheckOut()
        {
            var msgr = Program.MainForm.AddMessagePredicate(ItemMessageType.CheckedOutContent, this.GroupId, this.Id);
            var result = ServiceClient.TorviviaServiceClient.CheckOutContents(new CheckOutContentsArg(this.Id));
            if (result.Result != CheckOutContentsResult.Successfully)
            {
                Program.MainForm.RemoveMessagePredicate(msgr);
            }
            switch (result.Result)
            {
                case CheckOutContentsResult.Successfully:
                case CheckOutContentsResult.NotNecessary:
                    {
                        new CheckedOutContent(this).View();
                        // Once the menu whose entry ran this has closed: the selection rebuilds its items.
                        Program.MainForm.BeginInvoke(new Action(() => GroupControl.SelectCheckedOutContent(Id, this.GroupId)));
                        break;
                    }
                case CheckOutContentsResult.ReadonlyUserDocCountExceeded:
                    {
                        TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                        break;
                    }
            }
        }

        public void Archive()
        {
            if (!Groups.Instance.IsEditor(GroupId))
            {
                return;
            }
            var group = Groups.Instance.TryGetGroup(GroupId);
            if (group == null)
            {
                return;
            }
            if (ArchiveEndDateField.HasValue && ArchiveEndDateField.Value == DateTime.MaxValue.Ticks && group.ArchiveSettings.ArchiveType == ArchiveType.Automatic)
            {
                return;
            }
            var dlg = new DateTimeDialog(this, ArchiveEndDate.HasValue ? new DynamicDateSettings { FieldRefId = PropertyDefinitionInfo.ArchiveEndDate.Id } : group.ArchiveSettings.DateSettings, ArchiveEndDate ?? 0, ResourceStrings.Get("ArchiveEndDate.Title"));
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Program.MainForm.AddMessagePredicate(ItemMessageType.Archived, GroupId, Id);
            Tools.StartTask(() =>
                            {
                                var result = ServiceClient.TorviviaServiceClient.UpdateContentArchive(new UpdateContentArchiveArg
                                                                                                    {
                                                                                                        ContentIds = this.Id.WrapInArray(),
                                                                                                        ArchiveSettings = new ArchiveSettings
                                                                                                                          {
                                                                                                                              ArchiveType = ArchiveType.Manual,
                                                                                                                              DateSettings = dlg.DateSettings
                                                                                                                          }
                                                                                                    });
                                switch (result.Result)
                                {
                                    case UpdateContentArchiveResult.Successfully:
                                        break;
                                    case UpdateContentArchiveResult.ReadonlyUserDocCountExceeded:
                                        TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                                        break;
                                    default:
                                        TorviviaMessageBox.ShowError("EditArchiveDialog.Error." + result.Result, true);
                                        break;
                                }
                            }, false, null);
        }

        internal static T[] CheckOut<T>(IEnumerable<T> contents)
            where T : ITorviviaContent
        {
            var notCheckedOut = new List<T>();
            var remove = new List<T>();
            foreach (var c in contents)
            {
                (c.CanCheckOut() ? remove : notCheckedOut).Add(c);
            }
            var ids = new Guid[remove.Count];
            var order = new SortedList<Guid, Guid>(ids.Length, GuidComparer.Instance);
            var i = 0;
            foreach (var c in remove)
            {
                ids[i++] = c.Id;
                order[c.Id] = Program.MainForm.AddMessagePredicate(ItemMessageType.CheckedOutContent, c.GroupId, c.Id);
            }
            var resp = ServiceClient.TorviviaServiceClient.CheckOutContents(new CheckOutContentsArg(ids));
            switch (resp.Result)
            {
                case CheckOutContentsResult.NotNecessary:
                    {
                        foreach (var value in order.Values)
                        {
                            Program.MainForm.RemoveMessagePredicate(value);
                        }
                        break;
                    }
                case CheckOutContentsResult.ReadonlyUserDocCountExceeded:
                    {
                        TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                        break;
                    }
                case CheckOutContentsResult.ErrorCheckingOutContents:
                    {
                        foreach (var value in order.Values)
                        {
                            Program.MainForm.RemoveMessagePredicate(value);
                        }
                        notCheckedOut.AddRange(remove);
                        break;
                    }
                case CheckOutContentsResult.PartiallySuccessfull:
                    {
                        foreach (var c in resp.NotCheckedOutContentIds)
                        {
                            Program.MainForm.RemoveMessagePredicate(order[c]);
                        }
                        notCheckedOut.AddRange(remove.FindAll(c => Array.IndexOf(resp.NotCheckedOutContentIds, c.Id) >= 0));
                        break;
                    }
            }
            return notCheckedOut.ToArray();
        }

        bool ITorviviaContent.CanCheckOut()
        {
            return IsContent
                   && !IsVisualStampedField.GetValueOrDefault()
                   && VisibilityStatusField == VisibilityStatus.Normal
                   && CheckedOutByIdField.IsEmpty()
                   && Groups.Instance.IsEditor(GroupId);
        }

        public bool UpdateStream(bool delete, ProgressDialog progress = null, bool lowPriority = false)
        {
            if (CheckedOutByIdField != LogonDialog.AuthenticatedUserId)
            {
                return false;
            }
            try
            {
                DesktopDialog.Synchronizing = true;
                var localPath = CheckedOutFilePath;
                if (localPath == null)
                {
                    return false;
                }
                if (!File.Exists(localPath))
                {
                    PersonalDesktop.AllContents.SetSynchronized(Id);
                    return FileIdField != null;
                }
                var fileInfo = new FileInfo(localPath);
                if (fileInfo.Length == FileLength && fileInfo.CreationTime == FileCreateDateField && fileInfo.LastWriteTime == FileChangeDate)
                {
                    PersonalDesktop.AllContents.SetSynchronized(Id);
                    if (delete)
                    {
                        FileTool.DeleteFile(localPath);
                    }
                    return FileIdField != null;
                }
                Guid streamId;
                using (var stream = FileTool.GetReadFileStream(localPath, 128 * 1024, 2, 10, FileShare.None, FileOptions.None))
                {
                    streamId = ServiceClient.UploadStream(stream, Id, progress);
                }
                if (streamId.IsEmpty() || (progress != null && progress.Canceled))
                {
                    return false;
                }
                var resp = ServiceClient.TorviviaServiceClient.UpdateContentStream(new UpdateContentStreamArg
                                                                                 {
                                                                                     ContentId = Id,
                                                                                     UploadedStreamId = streamId,
                                                                                     FileChangeDate = fileInfo.LastWriteTime,
                                                                                     FileCreateDate = fileInfo.CreationTime,
                                                                                     FileImportPath = FileImportPathField,
                                                                                     FileLength = fileInfo.Length,
                                                                                     LowPriority = lowPriority
                                                                                 });
                if (resp.Result != UpdateContentStreamResult.Successfully)
                {
                    throw new TorviviaClientException("Error updating content stream: " + resp.Result, true);
                }
                PersonalDesktop.AllContents.SetSynchronized(Id);
                if (delete)
                {
                    FileTool.DeleteFile(localPath);
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                DesktopDialog.Synchronizing = false;
            }
        }

        public DateTime TimeOfLastFileChange()
        {
            if (FileImportPathField == null || FileIdField == null)
            {
                return DateTime.MinValue;
            }
            try
            {
                var path = CheckedOutFilePath;
                if (!File.Exists(path))
                {
                    return DateTime.MinValue;
                }
                var fileInfo = new FileInfo(path);
                return fileInfo.LastWriteTime;
            }
            catch
            {
                return DateTime.MaxValue;
            }
        }

        public bool RemoveCachedFileIfOutOfDate(bool isSynchronized)
        {
            try
            {
                var path = CheckedOutFilePath;
                if (File.Exists(path))
                {
                    var fileInfo = new FileInfo(path);
                    if (fileInfo.LastWriteTime < ChangeDateField && fileInfo.LastWriteTime != FileChangeDate)
                    {	// not synchronized and file was changed
                        while (!FileTool.DeleteFile(path) && TorviviaMessageBox.ShowFormatedQuestion("Desktop.RetrySync", path) == DialogResult.Yes)
                        {
                        }
                    }
                }
                return !File.Exists(path) && !isSynchronized;
            }
            catch
            {
                return false;
            }
        }

        public string CheckedOutFilePath
        {
            get
            {
                var group = PersonalDesktop.AllContents.GetGroup(GroupId);
                if (group == null)
                {
                    return null;
                }
                try
                {
                    return Path.Combine(group.FolderPath, Name);
                }
                catch (Exception ex)
                {
                    new TorviviaClientException("Unable to get CheckedOutFilePath for " + group.FolderPath + " and " + Name, ex, true);
                    return null;
                }
            }
        }

        internal int DownloadSteps
        {
            get
            {
                return FileLength <= 0 ? 1 : 2 + (int)(FileLength * CompressedToField / (128 * 1024));
            }
        }

        internal void ApplyNewVersion(bool checkin)
        {
            using (var progress = new ProgressDialog(new ProgressSettings
                                                     {
                                                         StepLengths = new[]
                                                                       {
                                                                           DownloadSteps.LimitToByte()
                                                                       },
                                                         StepTitle = string.Format(ResourceStrings.Get("ProgressMessage.UploadFile"), Name),
                                                         ShowCancelButton = true
                                                     }))
            {
                if (!UpdateStream(checkin, progress))
                {
                    return;
                }
            }
            var resp = ServiceClient.TorviviaServiceClient.ApplyNewVersions(new ApplyNewVersionsArg
                                                                          {
                                                                              CheckIn = checkin,
                                                                              ContentIds = Id.WrapInArray()
                                                                          });
            switch (resp.Result)
            {
                case ApplyNewVersionsResult.Successfully:
                    {
                        PersonalDesktop.AllContents.Refresh();
                        GroupControl.UpdateContentListInstant(GroupId);
                        Program.MainForm.Toolbox.ReloadContent(Id);
                        return;
                    }
                default:
                    {
                        if (resp.DuplicatedContents.HasValues())
                        {
                            using (var ird = new ImportResultDialog(resp.DuplicatedContents))
                            {
                                ird.ShowDialog();
                            }
                        }
                        return;
                    }
            }
        }

        internal static T[] ApplyNewVersions<T>(T[] contents, bool checkIn)
            where T : ITorviviaContent
        {
            var errors = new List<T>();
            var realCheckedOut = new List<T>();
            using (var progress = new ProgressDialog(new ProgressSettings
                                                     {
                                                         StepLengths = Array.ConvertAll(contents, f => (byte) 2),
                                                         StepTitle = ResourceStrings.Get("ProgressMessage.UploadFiles"),
                                                         ShowSubProgressBar = true,
                                                         SubProgressBarMargin = new Padding(10, 5, 10, 15),
                                                         GetCountMessage = (step, total) => string.Format(ResourceStrings.Get("ProgressDialog.FileProgress"), step, total),
                                                         ShowCancelButton = true
                                                     }))
            {
                var showSubSteps = contents.Length > 3;
                foreach (var c in contents)
                {
                    ((c is CheckedOutContent && c.UpdateStream(checkIn, progress, showSubSteps)) ? realCheckedOut : errors).Add(c);
                }
            }
            var resp = ServiceClient.TorviviaServiceClient.ApplyNewVersions(new ApplyNewVersionsArg
                                                                          {
                                                                              CheckIn = checkIn,
                                                                              ContentIds = realCheckedOut.ToIds()
                                                                          });
            if (resp.DuplicatedContents.HasValues())
            {
                using (var ird = new ImportResultDialog(resp.DuplicatedContents))
                {
                    ird.ShowDialog();
                }
            }
            switch (resp.Result)
            {
                case ApplyNewVersionsResult.ErrorApplyingNewVersions:
                    {
                        errors.AddRange(realCheckedOut);
                        break;
                    }
                default:
                    {
                        if (resp.Result == ApplyNewVersionsResult.PartiallySuccessfull && resp.NotAppliedContentIds.HasValues())
                        {
                            errors.AddRange(realCheckedOut.FindAll(c => Array.IndexOf(resp.NotAppliedContentIds, c.Id) >= 0));
                        }
                        PersonalDesktop.AllContents.Refresh();
                        var groupIds = new List<Guid>();
                        realCheckedOut.ForEach(c => groupIds.InsertBinaryIfNotExists(c.GroupId));
                        GroupControl.UpdateContentListInstant(groupIds.ToArray());
                        foreach (var groupId in groupIds)
                        {
                            GroupControl.UpdateDesktop(groupId);
                        }
                        break;
                    }
            }
            return errors.ToArray();
        }

        /// <returns><c>true</c>, if checkout could be reverted</returns>
        internal bool RevertCheckOut()
        {
            if (CheckedOutByIdField.IsEmpty())
            {
                return true;
            }
            if (VisibilityStatusField != VisibilityStatus.Normal)
            {
                return false;
            }
            if (CheckedOutByIdField != LogonDialog.AuthenticatedUserId && !Groups.Instance.IsAdmin(GroupId))
            {
                return false;
            }
            var resp = Program.MainForm.AddMessagePredicate(ItemMessageType.RevertedCheckOut, GroupId, Id, () => ServiceClient.TorviviaServiceClient.RevertCheckOut(new RevertCheckOutArg(this.Id)), RevertCheckOutResult.Successfully);
            if (resp.Result == RevertCheckOutResult.Successfully)
            {
                var path = this.CheckedOutFilePath;
                if (path != null)
                {
                    FileTool.DeleteFile(path);
                }
                return true;
            }
            return false;
        }

        internal static T[] RevertCheckOut<T>(IEnumerable<T> contents, Guid groupId)
            where T : ITorviviaContent
        {
            var errors=new List<T>();
            var revert = new List<T>();
            foreach (var c in contents)
            {
                ((c is CheckedOutContent || c.CheckedOutById == LogonDialog.AuthenticatedUserId) ? revert : errors).Add(c);
            }
            var ids = revert.ToIds();
            var order = new SortedList<Guid, Guid>(ids.Length, GuidComparer.Instance);
            foreach (var c in ids)
            {
                order[c] = Program.MainForm.AddMessagePredicate(ItemMessageType.RevertedCheckOut, groupId, c);
            }
            var resp = ServiceClient.TorviviaServiceClient.RevertCheckOut(new RevertCheckOutArg(revert.ToIds()));
            switch (resp.Result)
            {
                case RevertCheckOutResult.ErrorRevertingCheckOut:
                    {
                        foreach (var value in order.Values)
                        {
                            Program.MainForm.RemoveMessagePredicate(value);
                        }
                        break;
                    }
                    case RevertCheckOutResult.PartiallySuccessfull:
                    {
                        foreach (var c in resp.NotRevertedContentIds)
                        {
                            Program.MainForm.RemoveMessagePredicate(order[c]);
                        }
                        break;
                    }
            }
            if (resp.Result == RevertCheckOutResult.ErrorRevertingCheckOut)
            {
                errors.AddRange(revert);
            }
            else
            {
                if (resp.Result == RevertCheckOutResult.PartiallySuccessfull && resp.NotRevertedContentIds != null)
                {
                    errors.AddRange(revert.FindAll(c => Array.IndexOf(resp.NotRevertedContentIds, c.Id) >= 0));
                    revert.RemoveAll(c => Array.IndexOf(resp.NotRevertedContentIds, c.Id) >= 0);
                }
                foreach (var path in revert.Where(c => c.CheckedOutFilePath != null).Select(c => c.CheckedOutFilePath))
                {
                    FileTool.DeleteFile(path);
                }
            }
            return errors.ToArray();
        }

        internal static TorviviaContent[] RevertOtherCheckOut(IEnumerable<TorviviaContent> contents, Guid groupId)
        {
            var errors = new List<TorviviaContent>();
            var revert = new List<TorviviaContent>();
            foreach (var c in contents)
            {
                (c.CheckedOutByOther ? revert : errors).Add(c);
            }
            var ids = revert.ToIds();
            var order = new SortedList<Guid, Guid>(ids.Length, GuidComparer.Instance);
            foreach (var c in ids)
            {
                order[c] = Program.MainForm.AddMessagePredicate(ItemMessageType.RevertedCheckOut, groupId, c);
            }
            var resp = ServiceClient.TorviviaServiceClient.RevertCheckOut(new RevertCheckOutArg(revert.ToIds()));
            switch (resp.Result)
            {
                case RevertCheckOutResult.ErrorRevertingCheckOut:
                    {
                        foreach (var value in order.Values)
                        {
                            Program.MainForm.RemoveMessagePredicate(value);
                        }
                        break;
                    }
                case RevertCheckOutResult.PartiallySuccessfull:
                    {
                        foreach (var c in resp.NotRevertedContentIds)
                        {
                            Program.MainForm.RemoveMessagePredicate(order[c]);
                        }
                        break;
                    }
            }
            if (resp.Result == RevertCheckOutResult.ErrorRevertingCheckOut)
            {
                errors.AddRange(revert);
            }
            else
            {
                if (resp.Result == RevertCheckOutResult.PartiallySuccessfull && resp.NotRevertedContentIds != null)
                {
                    errors.AddRange(revert.FindAll(c => Array.IndexOf(resp.NotRevertedContentIds, c.Id) >= 0));
                    revert.RemoveAll(c => Array.IndexOf(resp.NotRevertedContentIds, c.Id) >= 0);
                }
            }
            return errors.ToArray();
        }

        public void DeleteFromDesktop(bool refresh)
        {
            var resp = ServiceClient.TorviviaServiceClient.DeleteFromDesktop(new DeleteFromDesktopArg(Id));
            if (resp.Result == DeleteFromDesktopResult.Successfully)
            {
                var path = CheckedOutFilePath;
                if (path != null)
                {
                    FileTool.DeleteFile(path);
                }
                if (refresh)
                {
                    PersonalDesktop.AllContents.Refresh();
                    GroupControl.UpdateContentListInstant(GroupId);
                    GroupControl.UpdateDesktop(GroupId);
                }
            }
            else
            {
                new LogMessage(string.Format("Error: deleting from desktop resulted '{0}' in '{1}'.", resp.Result, Name));
                TorviviaMessageBox.ShowError("ErrorMessage.CannotDeleteFileFromDesktop", true);
            }
        }

        #endregion

        #region Files

        void ITorviviaContent.SaveFileToStream(Stream stream, bool forDesktop)
        {
            if (FileImportPathField == null || FileIdField == null)
            {
                return;
            }
            var path = CheckedOutFilePath;
            if (File.Exists(path))
            {
                using (var fs = File.OpenRead(path))
                {
                    fs.CopyTo(stream);
                }
            }
            else
            {   // no file in private desktop
                SaveFileToStream(stream, Id, Name, forDesktop);
            }
        }

        internal static void SaveFileToStream(Stream stream, Guid id, string name, bool forDesktop, ProgressDialog progress = null)
        {
            var resp1 = ServiceClient.TorviviaServiceClient.LoadStream(new LoadStreamArg
                                                                     {
                                                                         ContentId = id,
                                                                         ForDesktop = forDesktop
                                                                     });
            if (resp1.Result != LoadStreamResult.Successfully)
            {
                return;
            }
            var tempCompressed = TorviviaFileTool.GetTempFile(id.ToString("N"), false);
            if (tempCompressed == null)
            {
                return;
            }
            var tempUncompressed = TorviviaFileTool.GetTempFile(Guid.NewGuid().ToString(), false);
            if (tempUncompressed == null)
            {
                return;
            }
            ProgressDialog pd = null;
            try
            {
                pd = progress == null ? new ProgressDialog(new ProgressSettings
                                                           {
                                                               Steps = resp1.TotalPackages + resp1.TotalPackages / 8 + 3,
                                                               SubProgressBarMargin = new Padding(10, 5, 10, 15)
                                                           }) : null;
                using (var write = new FileStream(tempCompressed, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 131072, FileOptions.DeleteOnClose))
                {
                    if (pd != null)
                    {
                        pd.InitStep(string.Format(ResourceStrings.Get("SaveFile.Download"), name));
                    }
                    write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                    while (resp1.StreamId.IsNotEmpty())
                    {
                        // we get the content in little packet not in bulk, because of bottlenecks of the internal communication
                        resp1 = ServiceClient.TorviviaServiceClient.LoadStream(new LoadStreamArg
                                                                             {
                                                                                 ContentId = id,
                                                                                 ForDesktop = forDesktop,
                                                                                 StreamId = resp1.StreamId
                                                                             });
                        if (resp1.Result != LoadStreamResult.Successfully)
                        {
                            throw new TorviviaClientException(string.Format("Error: loading stream resulted '{0}' in '{1}'.", resp1.Result, "TorviviaContent/SaveFileToStream"), true);
                        }
                        write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                        if (progress != null)
                        {
                            progress.PerformSubStep();
                        }
                        else
                        {
                            pd.PerformStep();
                        }
                    }
                    if (pd != null)
                    {
                        pd.StepTitle = string.Format(ResourceStrings.Get("SaveFile.Unzip"), name);
                        pd.PerformStep();
                        pd.InitStep((string)null);
                    }
                    write.Flush();
                    write.Position = 0;
                    using (var uncompressed = new FileStream(tempUncompressed, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 131072, FileOptions.DeleteOnClose))
                    {
                        StreamTool.Decompress(write, uncompressed, true, 128 * 1024);
                        if (progress != null)
                        {
                            progress.PerformSubStep();
                        }
                        else
                        {
                            pd.StepTitle = string.Format(ResourceStrings.Get("SaveFile.Save"), name);
                            pd.PerformStep();
                            pd.InitStep((string)null);
                        }
                        var temp = new byte[uncompressed.Length.LimitTo(1048576L, 0L)];
                        int len;
                        while ((len = uncompressed.Read(temp, 0, temp.Length)) > 0)
                        {
                            stream.Write(temp, 0, len);
                            if (pd != null)
                            {
                                pd.PerformStep();
                            }
                        }
                        if (progress != null)
                        {
                            progress.PerformSubStep();
                        }
                        else
                        {
                            pd.StepTitle = ResourceStrings.Get("SaveFile.DeleteTemp");
                            pd.PerformStep();
                            pd.InitStep((string)null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is ThreadAbortException)
                {
                    throw;
                }
            }
            finally
            {
                FileTool.DeleteFile(tempCompressed);
                FileTool.DeleteFile(tempUncompressed);
                if (progress != null)
                {
                    progress.PerformSubStep();
                }
                pd.TryDispose();
            }
        }

        internal void EditOrView()
        {
            if (IsVisualStampedField.GetValueOrDefault(true))
            {
                View();
            }
            else
            {
                using (new WaitCursor(Program.MainForm))
                {
                    var path = LoadForEdit();
                    if (path != null)
                    {
                        FileOpener.EditFile(path);
                    }
                }
            }
        }

        private T WithProgressDialog<T>(Func<Func<bool>, T> f, string messageId, Func<bool> progressStep = null)
        {
            ProgressDialog pd = null;
            try
            {
                if (progressStep == null)
                {
                    pd = new ProgressDialog(new ProgressSettings
                                            {
                                                Steps = DownloadSteps,
                                                ShowCancelButton = true
                                            });
                    pd.InitStep(Name, ResourceStrings.Get(messageId));
                    progressStep = () =>
                                   {
                                       pd.PerformStep();
                                       return pd.Canceled;
                                   };
                }
                return f(progressStep);
            }
            finally
            {
                pd.TryDispose();
            }
        }

        private string LoadForEdit()
        {
            if (FileImportPathField == null || FileIdField == null)
            {
                return null;
            }
            try
            {
                var result = CheckedOutFilePath;
                return File.Exists(result) || LoadFile(result, false) ? result : null;
            }
            catch
            {
                return null;
            }
        }

        internal string LoadOriginal(Func<bool> progressStep = null)
        {
            if (FileImportPathField == null)
            {
                return null;
            }
            var result = TorviviaFileTool.GetTempFile(Name, true);
            return result == null || !LoadFile(result, true, progressStep) ? null : result;
        }

        private bool LoadFile(string path, bool readOnly, Func<bool> progressStep = null)
        {
            return WithProgressDialog(func =>
                                      {
                                          var forDesktop = CurrentVersion && !readOnly && CheckedOutByIdField == LogonDialog.AuthenticatedUserId;
                                          var version = CurrentVersion ? 0 : FileVersion;
                                          return LoadFile(Id, path, version, readOnly, forDesktop, FileCreateDateField, FileChangeDate, func) == LoadFileResult.Ok;
                                      }, "ProgressMessage.LoadFile", progressStep);
        }

        public static void SaveAsFile(Guid id, string path, int fileVersion)
        {
            LoadFile(id, path, fileVersion);
        }

        private static LoadFileResult LoadFile(Guid id, string path, int fileVersion, bool readOnly = false, bool forDesktop = false, DateTime? createDate = null, DateTime? changeDate = null, Func<bool> progressStep = null)
        {
            var resp1 = ServiceClient.TorviviaServiceClient.LoadStream(new LoadStreamArg
                                                                     {
                                                                         ContentId = id,
                                                                         FileVersion = fileVersion,
                                                                         ForDesktop = forDesktop
                                                                     });
            if (progressStep != null && progressStep())
            {
                return LoadFileResult.OtherError;
            }
            if (resp1.Result != LoadStreamResult.Successfully)
            {
                return LoadFileResult.OtherError;
            }
            var temp = TorviviaFileTool.GetTempFile(id.ToString("N"), false);
            if (temp == null)
            {
                return LoadFileResult.OtherError;
            }
            try
            {
                using (var write = new FileStream(temp, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 131072, FileOptions.DeleteOnClose))
                {
                    write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                    while (resp1.StreamId.IsNotEmpty())
                    {
                        // we get the content in little packet not in bulk, because of bottlenecks of the internal communication
                        resp1 = ServiceClient.TorviviaServiceClient.LoadStream(new LoadStreamArg
                                                                             {
                                                                                 ContentId = id,
                                                                                 FileVersion = fileVersion,
                                                                                 ForDesktop = forDesktop,
                                                                                 StreamId = resp1.StreamId
                                                                             });
                        if (progressStep != null && progressStep())
                        {	
                            return LoadFileResult.OtherError;
                        }
                        if (resp1.Result != LoadStreamResult.Successfully)
                        {
                            throw new TorviviaClientException(string.Format("Error: loading stream resulted '{0}' in '{1}'.", resp1.Result, Cache.Names.GetContentName(id, null, "Name.System")), true);
                        }
                        write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                    }
                    write.Flush();
                    write.Position = 0;
                    using (var output = FileTool.GetFileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 131072, 2, 10, FileOptions.None))
                    {
                        StreamTool.Decompress(write, output, false, 128 * 1024);
                    }
                    if (progressStep != null && progressStep())
                    {	
                        return LoadFileResult.OtherError;
                    }
                }
                if (createDate != null && changeDate != null)
                {
                    var fileInfo = new FileInfo(path);
                    fileInfo.CreationTime = createDate.Value;
                    fileInfo.LastWriteTime = changeDate.Value;
                    fileInfo.IsReadOnly = readOnly;
                }
                return LoadFileResult.Ok;
            }
            catch (Exception ex)
            {
                FileTool.DeleteFile(path);
                if (ex is PathTooLongException)
                {
                    return LoadFileResult.PathTooLong;
                }
            }
            finally
            {
                FileTool.DeleteFile(temp);
            }
            return LoadFileResult.OtherError;
        }

        private string LoadPDF(bool withAnnotations = false)
        {
            if (FileImportPathField == null)
            {
                return null;
            }
            var version = CurrentVersion ? 0 : Version;
            var filename = (Name.ToValidFilename(252) ?? Guid.NewGuid().ToString("N"));
            var result = TorviviaFileTool.GetTempFile(Path.ChangeExtension(filename, ".pdf"), true);
            return result != null && LoadPDF(Id, result, version, withAnnotations) == LoadFileResult.Ok ? result : null;
        }

        private static LoadFileResult LoadPDF(Guid id, string path, int version, bool withAnnotations = false, Func<bool> progressStep = null)
        {
            var resp1 = ServiceClient.TorviviaServiceClient.LoadPDFStream(new LoadPDFStreamArg
                                                                        {
                                                                            ContentId = id,
                                                                            Version = version,
                                                                            WithAnnotations = withAnnotations,
                                                                        });
            if (progressStep != null && progressStep())
            {
                return LoadFileResult.OtherError;
            }
            if (resp1.Result != LoadPDFStreamResult.Successfully)
            {
                return LoadFileResult.OtherError;
            }
            var temp = TorviviaFileTool.GetTempFile(id.ToString("N"), false);
            if (temp == null)
            {
                return LoadFileResult.OtherError;
            }
            try
            {
                using (var write = new FileStream(temp, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 128 * 1024, FileOptions.DeleteOnClose))
                {
                    write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                    while (resp1.StreamId.IsNotEmpty())
                    {
                        // we get the content in little packet not in bulk, because of bottlenecks of the internal communication
                        resp1 = ServiceClient.TorviviaServiceClient.LoadPDFStream(new LoadPDFStreamArg
                                                                                {
                                                                                    ContentId = id,
                                                                                    Version = version,
                                                                                    WithAnnotations = withAnnotations,
                                                                                    StreamId = resp1.StreamId
                                                                                });
                        if (progressStep != null && progressStep())
                        {
                            return LoadFileResult.OtherError;
                        }
                        if (resp1.Result != LoadPDFStreamResult.Successfully)
                        {
                            throw new TorviviaClientException(string.Format("Error: loading PDF stream resulted '{0}' in '{1}'.", resp1.Result, Cache.Names.GetContentName(id, null, "Name.System")), true);
                        }
                        write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                    }
                    write.Flush();
                    write.Position = 0;
                    using (var output = FileTool.GetFileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 128 * 1024, 2, 10, FileOptions.None))
                    {
                        if (resp1.WithAnnotations)
                        {
                            write.CopyTo(output);
                        }
                        else
                        {
                            StreamTool.Decompress(write, output, false, 128 * 1024);
                        }
                    }
                    if (progressStep != null && progressStep())
                    {
                        return LoadFileResult.OtherError;
                    }
                }
                new FileInfo(path).IsReadOnly = true;
                return LoadFileResult.Ok;
            }
            catch (Exception ex)
            {
                FileTool.DeleteFile(path);
                if (ex is PathTooLongException)
                {
                    return LoadFileResult.PathTooLong;
                }
            }
            finally
            {
                FileTool.DeleteFile(temp);
            }
            return LoadFileResult.OtherError;
        }

        /// <summary>
        /// Exports the file.
        /// </summary>
        /// <param name="c">The content.</param>
        /// <param name="path">The path to the directory to export to.</param>
        /// <param name="version">The content version.</param>
        /// <param name="fileVersion">The file version.</param>
        /// <param name="exportProperties">True to export the properties in a xml-file, otherwise false.</param>
        /// <param name="type">The file type to export.</param>
        /// <param name="addVersionToName">True to add the file version to the export file name, otherwise false.</param>
        /// <returns>The result of the file exportation. It holds the path that was too long, if any.</returns>
        internal static ExportFileResult ExportFile([NotNull] TorviviaContent c, [NotNull] string path, int version, int fileVersion, bool exportProperties = false, TorviviaFileType type = TorviviaFileType.Original, bool addVersionToName = false)
        {
            try
            {
                if (c.FileIdField == null && !exportProperties)
                {
                    return ExportFileResult.Empty;
                }
                var validExportFileName = c.ValidFilename;
                string ext;
                string originalFilename;
                if (validExportFileName == null)
                {
                    ext = null;
                    originalFilename = Guid.NewGuid().ToString("N");
                }
                else
                {
                    ext = validExportFileName.FileExtension().EmptyToNull();
                    originalFilename = ext == null ? validExportFileName : Path.GetFileNameWithoutExtension(validExportFileName);
                }
                if (addVersionToName)
                {
                    originalFilename += ".v" + fileVersion;
                }
                var file = Path.Combine(path, originalFilename + ext);
                if (c.FileIdField != null)
                {
                    LoadFileResult result;
                    var filePath = file;
                    switch (type)
                    {
                        case TorviviaFileType.Original:
                            result = LoadFile(c.Id, filePath, fileVersion, createDate: c.FileCreateDate, changeDate: c.FileChangeDate);
                            break;
                        case TorviviaFileType.PDF:
                            filePath += ".pdf";
                            result = LoadPDF(c.Id, filePath, version);
                            break;
                        case TorviviaFileType.AnnotatedPDF:
                            filePath += ".AnnotatedPDF.pdf";
                            result = LoadPDF(c.Id, filePath, version, true);
                            break;
                        default:
                            throw new NotSupportedValueException<TorviviaFileType>(type);
                    }
                    if (result == LoadFileResult.PathTooLong)
                    {
                        return new ExportFileResult(filePath);
                    }
                }
                if (exportProperties)
                {
                    try
                    {
                        using (var fileStream = FileTool.GetFileStream(file + ".xml", FileMode.CreateNew, FileAccess.Write, FileShare.None, 8192, 2, 10, FileOptions.None))
                        {
                            new DataContractSerializer(typeof(TorviviaProperty[])).WriteObject(fileStream, c.GetProperties());
                        }
                    }
                    catch (PathTooLongException)
                    {
                        return new ExportFileResult(file + ".xml");
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is ThreadAbortException)
                {
                    throw;
                }
            }
            return ExportFileResult.Empty;
        }

        #endregion

        #region Preview images

        private bool ContentAnalyzed
        {
            get
            {
                return FileVersionField > 0 && FileImportPathField != null && VersionField > 0;
            }
        }

        [CanBeNull]
        public Image GetPreviewImage(int pageNo, int size, bool loadInstantIfNotExist = false)
        {
            if (!ContentAnalyzed)
            {
                return null;
            }
            var key = new ImageCacheKey(IdField, pageNo, FileVersionField, size);
            if (PreviewImageCache.HasStream(key) || loadInstantIfNotExist)
            {
                var stream = PreviewImageCache.GetStream(key, k => GetPreviewImageStream(k.ContentId, k.PageNo, k.Size, k.Version));
                return stream == null ? null : stream.ToImage(2, 20, true);
            }
            ImageTaskManager.Add(key);
            return null;
        }

        [CanBeNull]
        public Image GetPreviewLayerImage(int pageNo, int size, bool loadInstantIfNotExist = false)
        {
            if (!ContentAnalyzed)
            {
                return null;
            }
            var key = new ImageCacheKey(IdField, pageNo, VersionField, size, true);
            if (LayerImageCache.HasStream(key) || loadInstantIfNotExist)
            {
                var stream = LayerImageCache.GetStream(key, k => GetPreviewLayerImageStream(k.ContentId, k.PageNo, size, k.Version));
                return stream == null ? null : stream.ToImage(2, 20, true);
            }
            ImageTaskManager.Add(key);
            return null;
        }

        /// <summary>
        /// Loads the preview of the newest file version straight from the service, past the preview
        /// cache; the request key names the temporary file of this request.
        /// </summary>
        [CanBeNull]
        public static Image GetPreviewImage(Guid contentId, int pageNo, int size, string requestKey)
        {
            var stream = GetPreviewImageStream(contentId, pageNo, size, 0, requestKey);
            return stream == null ? null : stream.ToImage(2, 20, true);
        }

        private static Stream GetPreviewImageStream(Guid id, int pageNo, int size, int fileVersion = 0, string requestKey = null)
        {
            var resp1 = ServiceClient.TorviviaServiceClient.LoadPreviewImageStream(new LoadPreviewImageStreamArg
                                                                                 {
                                                                                     ContentId = id,
                                                                                     FileVersion = fileVersion,
                                                                                     PageNo = pageNo,
                                                                                     Size = size
                                                                                 });
            if (resp1.Result != LoadPreviewImageStreamResult.Successfully)
            {
                return null;
            }
            var temp = requestKey == null ? TempPath.GetFilename(null) : Path.Combine(TempPath.Folder, requestKey);
            if (temp == null)
            {
                return null;
            }
            FileStream write = null;
            try
            {
                write = FileTool.GetFileStream(temp, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 128 * 1024, 2, 10, FileOptions.DeleteOnClose);
                write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                while (resp1.StreamId.IsNotEmpty())
                {
                    // we get the content in little packet not in bulk, because of bottlenecks of the internal communication
                    resp1 = ServiceClient.TorviviaServiceClient.LoadPreviewImageStream(new LoadPreviewImageStreamArg
                                                                                     {
                                                                                         ContentId = id,
                                                                                         PageNo = pageNo,
                                                                                         Size = size,
                                                                                         StreamId = resp1.StreamId
                                                                                     });
                    if (resp1.Result != LoadPreviewImageStreamResult.Successfully)
                    {
                        throw new TorviviaClientException(string.Format("Error: loading preview image stream resulted '{0}' in '{1}'.", resp1.Result, "TorviviaContent/GetPreviewImage"), true);
                    }
                    write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                }
                write.Flush();
                write.Position = 0;
                return write;
            }
            catch
            {
                if (write != null)
                {
                    write.Close();
                }
                FileTool.DeleteFile(temp);
            }
            return null;
        }

        private static Stream GetPreviewLayerImageStream(Guid id, int pageNo, int size, int version = 0)
        {
            var resp1 = ServiceClient.TorviviaServiceClient.LoadLayerImageStream(new LoadLayerImageStreamArg
                                                                               {
                                                                                   ContentId = id,
                                                                                   PageNo = pageNo,
                                                                                   Size = size,
                                                                                   Version = version
                                                                               });
            if (resp1.Result != LoadLayerImageStreamResult.Successfully)
            {
                return null;
            }
            var temp = TempPath.GetFilename(null);
            if (temp == null)
            {
                return null;
            }
            FileStream write = null;
            try
            {
                write = FileTool.GetFileStream(temp, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 131072, 2, 10, FileOptions.DeleteOnClose);
                write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                while (resp1.StreamId.IsNotEmpty())
                {
                    // we get the content in little packet not in bulk, because of bottlenecks of the internal communication
                    resp1 = ServiceClient.TorviviaServiceClient.LoadLayerImageStream(new LoadLayerImageStreamArg
                                                                                   {
                                                                                       ContentId = id,
                                                                                       PageNo = pageNo,
                                                                                       Size = size,
                                                                                       StreamId = resp1.StreamId
                                                                                   });
                    if (resp1.Result != LoadLayerImageStreamResult.Successfully)
                    {
                        throw new TorviviaClientException(string.Format("Error: loading preview layer image stream resulted '{0}' in '{1}'.", resp1.Result, "TorviviaContent/GetPreviewLayerImage"), true);
                    }
                    write.Write(resp1.Buffer, 0, resp1.Buffer.Length);
                }
                write.Flush();
                write.Position = 0;
                return write;
            }
            catch
            {
                if (write != null)
                {
                    write.Close();
                }
                FileTool.DeleteFile(temp);
            }
            return null;
        }

        public void ViewPreview(IContentSource contentSource = null)
        {
            if (GetPageInfos().Count > 0)
            {
                using (var ied = new ImageEditDialog(this, contentSource, ImageEditDialog.State.Default))
                {
                    ied.ShowDialog();
                }
            }
            else
            {
                View();
            }
        }

        #endregion

        #region Mail and web links

        private void SendMailLink()
        {
            try
            {
                new TorviviaMapiMailTool
                {
                    Body =
                        ResourceStrings.Get("SendMailLink.NeededClientInfo") + Environment.NewLine +
                        Environment.NewLine + (Cache.Names.Get(GetContentId()) ?? string.Empty) + Environment.NewLine +
                        "torvivia://" + Id.ToString("N")
                }.ShowDialog();
            }
            catch (Exception ex)
            {
                new LogMessage(String.Format("Error sending maillink: '{0}'", ex.Message));
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorSendingMaillink", true);
            }
        }

        private void SendMailWebLink()
        {
            var selectedIndex = -1;
            var weblinks = GetWebLinks();
            if (weblinks == null)
            {
                return;
            }
            if (weblinks.Length > 0)
            {
                var texts = new List<string>(weblinks.Length);
                texts.AddRange(Array.ConvertAll(weblinks, wl => wl.GetText()));
                texts.Add(ResourceStrings.Get("SendEmailWithWebLink.NewWebLink"));
                using (var id = new InputDialog(texts.ToArray(), 0)
                {
                    DialogTitle = ResourceStrings.Get("SendEmailWithWebLink.Title"),
                    Description = ResourceStrings.Get("SendEmailWithWebLink.Description"),
                    DialogHelpText = ResourceStrings.Get("SendEmailWithWebLink.HelpText"),
                    PropertiesLabel = ResourceStrings.Get("SendEmailWithWebLink.PropertiesLabel"),
                    Image = Images32.WebLink
                })
                {
                    if (id.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    selectedIndex = id.SelectedComboBoxValue;
                }
            }
            var weblink = selectedIndex == -1 || selectedIndex >= weblinks.Length ? CreateWebLink() : weblinks[selectedIndex];
            if (weblink == null)
            {
                return;
            }
            var link = weblink.GetLink();
            if (link == null)
            {
                return;
            }
            try
            {
                new TorviviaMapiMailTool
                {
                    Body =
                        Cache.Names.Get(GetContentId()) + ": " + Environment.NewLine + link
                }.ShowDialog();
            }
            catch (Exception ex)
            {
                new LogMessage(String.Format("Error sending weblink: '{0}'", ex.Message));
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorSendingWebLink", true);
            }
        }

        /// <summary>
        /// Deletes a weblink from the content.
        /// </summary>
        /// <param name="webLink">The weblink that has to be deleted.</param>
        public void DeleteWebLink(TorviviaWebLink webLink)
        {
            ServiceClient.TorviviaServiceClient.DeleteWebLink(new DeleteWebLinkArg
                                                            {
                                                                ContentId = Id,
                                                                Link = webLink.Link
                                                            });
            Cache.WebLinks.Update(Id);
            Program.MainForm.Toolbox.UpdateWebLinks(Id);
        }

        private TorviviaWebLink CreateWebLink()
        {
            var linkText = new StringValue(StringValue.Type.NullableSingleLine, 20, false)
            {
                Caption = ResourceStrings.Get("CreateWeblinkDialog.Link.Caption"),
                NullComment = ResourceStrings.Get("CreateWeblinkDialog.Link.Comment")
            };
            var t = new EnumComboBoxValue<ValidUntil>(ValidUntil.Permanent, null)
            {
                Caption = ResourceStrings.Get("CreateWeblinkDialog.ValidUntil.Caption")
            };
            var viewType = new EnumComboBoxValue<ViewType>(ViewType.Download, null)
            {
                Caption = ResourceStrings.Get("CreateWeblinkDialog.ViewType.Caption")
            };
            var fileType = new EnumComboBoxValue<TorviviaFileType>(TorviviaFileType.Original, null)
            {
                Caption = ResourceStrings.Get("CreateWeblinkDialog.FileType.Caption")
            };
            var zipped = new BoolValue(false)
            {
                Caption = ResourceStrings.Get("CreateWebLinkDialog.Zipped.Caption")
            };
            var reportSelection = new BoolValue(false)
            {
                Caption = ResourceStrings.Get("CreateWebLinkDialog.Protocol.Caption")
            };
            var password = new StringValue(StringValue.Type.Password, 100, false)
            {
                Caption = ResourceStrings.Get("CreateWebLinkDialog.Password.Caption")
            };
            var currentVersion = new BoolValue(true);
            var props = new List<InputValue>(new InputValue[]
                                             {
                                                 linkText,
                                                 t,
                                                 viewType,
                                                 fileType,
                                                 zipped,
                                                 reportSelection,
                                                 password
                                             });
            if (CurrentVersion)
            {
                currentVersion.Caption = ResourceStrings.Get("CreateWebLinkDialog.CurrentVersion.Caption");
                props.Insert(1, currentVersion);
            }
            using (var id = new InputDialog(props.ToArray(), InputDialogBase.InputType.Props)
            {
                DialogTitle = ResourceStrings.Get("CreateWeblinkDialog.Title"),
                Description = ResourceStrings.Get("CreateWeblinkDialog.Description"),
                DialogHelpText = ResourceStrings.Get("CreateWeblinkDialog.HelpText"),
                PropertiesLabel = ResourceStrings.Get("CreateWeblinkDialog.PropertiesLabel"),
                Image = Images32.WebLink
            })
            {
                while (id.ShowDialog() == DialogResult.OK)
                {
                    long? validUntil = null;
                    switch (t.SelectedValue)
                    {
                        case ValidUntil.OneDay:
                            validUntil = DateTime.Today.AddDays(2).Ticks;
                            break;
                        case ValidUntil.OneWeek:
                            validUntil = DateTime.Today.AddDays(8).Ticks;
                            break;
                        case ValidUntil.OneMonth:
                            var time = DateTime.Today.AddMonths(1);
                            validUntil = time.AddDays(1).Ticks;
                            break;
                        case ValidUntil.Permanent:
                            validUntil = long.MaxValue;
                            break;
                    }
                    var res = ServiceClient.TorviviaServiceClient.CreateWebLink(new CreateWebLinkArg
                                                                              {
                                                                                  ContentId = Id,
                                                                                  UserLink = linkText.Value.EmptyToNull(),
                                                                                  WebLink = new TorviviaWebLink
                                                                                            {
                                                                                                FileType = fileType.SelectedValue,
                                                                                                FileVersion = fileType.SelectedValue == TorviviaFileType.AnnotatedPDF || (CurrentVersion && currentVersion.Value) ? (int?)null : FileVersion,
                                                                                                Version = fileType.SelectedValue != TorviviaFileType.AnnotatedPDF || (CurrentVersion && currentVersion.Value) ? (int?)null : Version,
                                                                                                Inline = viewType.SelectedValue == ViewType.View,
                                                                                                Report = reportSelection.Value,
                                                                                                WithChildren = false,
                                                                                                ValidUntil = validUntil,
                                                                                                Password = password.Value.EmptyToNull(),
                                                                                                Zipped = zipped.Value
                                                                                            }
                                                                              });
                    switch (res.Result)
                    {
                        case CreateWebLinkResult.Successfully:
                            Clipboard.SetText(res.WebLink.GetLink());
                            Cache.WebLinks.Update(Id);
                            Program.MainForm.Toolbox.UpdateWebLinks(Id);
                            return res.WebLink;
                        case CreateWebLinkResult.ReadonlyUserDocCountExceeded:
                            TorviviaMessageBox.ShowWarning("Error.ReadonlyUserDocCountExceeded");
                            break;
                        case CreateWebLinkResult.InvalidUserLink:
                            TorviviaMessageBox.ShowError("ErrorMessage.InvalidUserLink", true);
                            break;
                        default:
                            new LogMessage(string.Format("Error: creating new weblink resulted '{0}' in '{1}'.", res.Result, Name));
                            TorviviaMessageBox.ShowError("ErrorMessage.ErrorCreatingWebLink", true);
                            break;
                    }
                }
            }
            return null;
        }

        public TorviviaWebLink[] GetWebLinks()
        {
            return WebLinksField = Cache.WebLinks.UpdateIfNeeded(Id, WebLinksField);
        }

        public VersionInfo[] GetVersionInfos()
        {
            if (VersionInfosField == null)
            {
                var res = ServiceClient.TorviviaServiceClient.GetVersionInfos(new GetVersionInfosArg(Id));
                if (res.Result == GetVersionInfosResult.Successfully)
                {
                    VersionInfosField = res.Versions;
                }
            }
            return VersionInfosField;
        }

        #endregion

        #region Toolbox

        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            return EqualsForToolbox(other as TorviviaContent);
        }

        public ToolBoxItemType ToolBoxItemType
        {
            get { return ToolBoxItemType.Content; }
        }

        public bool IsDifferentRef(object obj)
        {
            return !ReferenceEquals(this, obj);
        }

        [ContractAnnotation("null=>false")]
        protected virtual bool EqualsForToolbox(TorviviaContent other)
        {
            if (!ReferenceEquals(this, other) &&
                (other == null ||
                 Id != other.Id ||
                 Version != other.Version ||
                 VersioningField != other.VersioningField ||
                 CheckedOutByIdField != other.CheckedOutByIdField ||
                 StateField != other.StateField ||
                 VisibilityStatusField != other.VisibilityStatusField ||
                 ArchiveEndDateField != other.ArchiveEndDateField ||
                 TemplateTypeField != other.TemplateTypeField ||
                 ContentIsManipulatedField != other.ContentIsManipulatedField ||
                 VersionIsManipulatedField != other.VersionIsManipulatedField ||
                 PlaceholderBehaviorField != other.PlaceholderBehaviorField))
            {
                return false;
            }
            var properties = this.GetProperties();
            var otherProperties = other.GetProperties();
            if (properties.Length <= 0)
            {
                return otherProperties.Length <= 0;
            }
            if (properties.Length != otherProperties.Length)
            {
                return false;
            }
            for (var i = properties.Length - 1; i >= 0; i--)
            {
                var property = properties[i];
                var otherProperty = otherProperties[i];
                if (property == null)
                {
                    if (otherProperty != null)
                    {
                        return false;
                    }
                }
                else if (!property.Equals(otherProperty))
                {
                    return false;
                }
            }
            return true;
        }

        public void View()
        {
            using (new WaitCursor(Program.MainForm))
            {
                var path = LoadOriginal();
                if (path != null)
                {
                    FileOpener.ViewFile(path);
                }
            }
        }

        private void ViewPDF(bool withAnnotations = false)
        {
            using (new WaitCursor(Program.MainForm))
            {
                var path = LoadPDF(withAnnotations);
                if (path != null)
                {
                    FileOpener.ViewFile(path);
                }
            }
        }

        private void SendMailAtt(bool pdf = false, bool pdfWithAnnotations = false)
        {
            try
            {
                using (var progress = new ProgressDialog(new ProgressSettings
                                                         {
                                                             StepTitle = string.Format(ResourceStrings.Get("ProgressMessage.SendAsEmail"), Name),
                                                             StepLengths = new byte[] { DownloadSteps.LimitToByte(), 100 },
                                                             ShowSubProgressBar = true,
                                                             ShowCancelButton = true
                                                         }))
                {
                    progress.InitStep(null, ResourceStrings.Get("ProgressMessage.LoadFile"), DownloadSteps);
                    var path = pdf ? LoadPDF(pdfWithAnnotations) : LoadOriginal(() =>
                                                                                {
                                                                                    progress.PerformSubStep();
                                                                                    return progress.Canceled;
                                                                                });
                    if (path == null || progress.Canceled)
                    {
                        return;
                    }
                    progress.PerformStep();
                    progress.InitStep(null, ResourceStrings.Get("ProgressMessage.PrepareStartEMailClient"));
                    var mt = new TorviviaMapiMailTool();
                    mt.Files.Add(path);
                    if (progress.Canceled)
                    {
                        return;
                    }
                    progress.DisableCancelButton();
                    WindowUtil.ProcessActionAndWaitForNewWindows(mt.ShowDialog);
                    progress.PerformStep();
                }
            }
            catch (Exception ex)
            {
                new LogMessage(string.Format("Error sending mail: '{0}'", ex.Message));
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorSendingMail", true);
            }
        }

        private void Trash()
        {
            if (!CheckedOut)
            {
                Program.MainForm.AddMessagePredicate(ItemMessageType.Trashed, GroupId, Id, () => ServiceClient.TrashContents(new TrashContentsArg(Id)), TrashContentsResult.Successfully);
            }
            else
            {
                if (TorviviaMessageBox.ShowQuestion("Question.DeleteCheckedOutFile", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    RevertCheckOut();
                    Program.MainForm.AddMessagePredicate(ItemMessageType.Trashed, GroupId, Id, () => ServiceClient.TrashContents(new TrashContentsArg(Id)), TrashContentsResult.Successfully);
                }
            }
        }

        private void Restore()
        {
            Program.MainForm.AddMessagePredicate(ItemMessageType.Restored, GroupId, Id, () => ServiceClient.RestoreContents(new RestoreContentsArg(Id)), RestoreContentsResult.Successfully);
        }

        private void Delete()
        {
            Program.MainForm.AddMessagePredicate(ItemMessageType.ContentDeleted, GroupId, Id, () => ServiceClient.DeleteTrashedContents(new DeleteTrashedContentsArg(Id)), DeleteTrashedContentsResult.Successfully);
        }

        protected void SetAsFavorite(IToolboxItem content)
        {
            if (!Dashboard.Instance.SetFavorite(ToContentInfo(), false))
            {
                return;
            }
            Program.MainForm.Toolbox.UpdateMenu();
            Program.MainForm.UpdateContextMenus();
            if (IsContent)
            {
                GroupControl.UpdateContextMenu(GroupId);
            }
        }

        private static void Beam([NotNull] IToolboxItem toolboxItem)
        {
            Tools.StartTask(() =>
                            {
                                var resp = ServiceClient.TorviviaServiceClient.BeamDocument(new BeamDocumentArg { ContentId = toolboxItem.Id });
                                if (resp.Result == BeamDocumentResult.FoundNoDevices && TorviviaMessageBox.ShowQuestion("Beam.InfoQuestion", MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    Process.Start("https://torvivia.example/beam.html");
                                }
                            }, false, null);
        }

        private void Export(IToolboxItem content)
        {
            var torviviaContent = content as TorviviaContent;
            if (torviviaContent == null)
            {
                return;
            }
            var id = new ExportDialog();
            var exportController = new ExportController(id, GetContentId(), BranchColumns.GetPropertyDefinitions(true, new BranchId(torviviaContent.GroupId, GroupControl.GetCurrentMagnetId(torviviaContent.GroupId), null)), false);
            if (!exportController.LoadView())
            {
                return;
            }
            id.ShowDialog();
        }

        private void RestoreVersion()
        {
            var resp = Program.MainForm.AddMessagePredicate(ItemMessageType.OldVersionRestored, GroupId, Id, () => ServiceClient.TorviviaServiceClient.RestoreContentVersion(new RestoreContentVersionArg { ContentId = Id, Version = Version }), RestoreContentVersionResult.Successfully);
            if (resp.Result == RestoreContentVersionResult.NotNecessary)
            {
                TorviviaMessageBox.ShowInfo("Message.RestoreContentVersion.NotNecessary", MessageBoxIcon.Information);
            }
            else
            {
                if (resp.Result != RestoreContentVersionResult.Successfully)
                {
                    new LogMessage(String.Format("Error: restoring content version resulted '{0}' in '{1}'.", resp.Result, Name));
                    if (resp.Result == RestoreContentVersionResult.ReadonlyUserDocCountExceeded)
                    {
                        TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
                    }
                    else
                    {
                        TorviviaMessageBox.ShowError("Error.RestoreContentVersion." + resp.Result, true);
                    }
                }
                else
                {
                    if (CheckedOutByIdField.IsNotEmpty())
                    {
                        PersonalDesktop.AllContents.Refresh();
                    }
                    GroupControl.UpdateContent(Id.WrapInArray());
                    Program.MainForm.Toolbox.ReloadContent(Id);
                }
            }
        }

        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            var isAdmin = Groups.Instance.IsAdmin(GroupId);
            var contentMenus = new List<ContentMenuDef>();
            switch (tab)
            {
                case ToolboxTab.Properties:
                case ToolboxTab.SearchResult:
                    if (FileImportPathField != null)
                    {
                        var previewMenuItems = new List<ContentMenuDef>();
                        if (HasPreview)
                        {
                            previewMenuItems.Add(new ContentMenuDef("MenuItem.Preview",
                                                                    MenuImage.Preview,
                                                                    content => ViewPreview(contentSource),
                                                                    loadIconImmediatly: true));
                        }
                        previewMenuItems.Add(new ContentMenuDef("MenuItem.PreviewFileOriginal",
                                                                MenuImage.GetMenuImage(FileExt) ?? MenuImage.Preview,
                                                                content => View(),
                                                                loadIconImmediatly: true));
                        if (CurrentVersion ? PDFPreviews.HasPreview(Id) : PDFPreviews.HasPreview(Id.ToVersionId(FileVersion)))
                        {
                            previewMenuItems.Add(new ContentMenuDef("MenuItem.PreviewFilePDF",
                                                                    MenuImage.Pdf,
                                                                    content => ViewPDF(),
                                                                    loadIconImmediatly: true));
                        }
                        if (AnnotatedPDFExistsField)
                        {
                            previewMenuItems.Add(new ContentMenuDef("MenuItem.PreviewFileAnnotatedPDF",
                                                                    MenuImage.Pdf,
                                                                    content => ViewPDF(true),
                                                                    loadIconImmediatly: true));
                        }
                        contentMenus.Add(previewMenuItems.Count <= 1
                                             ? new ContentMenuDef("MenuItem.PreviewFile", MenuImage.Preview, content => View(), loadIconImmediatly: true)
                                             : new ContentMenuDef("MenuItem.PreviewFile", MenuImage.Preview, previewMenuItems.ToArray()));
                    }
                    var clipboardMenu = new List<ContentMenuDef>();
                    if (IsContent && CurrentVersion)
                    {
                        if (VisibilityStatusField == VisibilityStatus.Normal)
                        {
                            var sendTo = new List<ContentMenuDef>();
                            if (Groups.Instance.IsEditor(GroupId))
                            {
                                if (StateField == ContentState.Ready)
                                {
                                    if (CheckedOutByIdField.IsEmpty())
                                    {
                                        if (!IsVisualStamped.GetValueOrDefault())
                                        {
                                            contentMenus.Add(new ContentMenuDef("MenuItem.Edit",
                                                                                MenuImage.ItemCheckOut,
                                                                                content => CheckOut(),
                                                                                loadIconImmediatly: true));
                                        }
                                        var stamps = GetAccessableStamps(GroupControl.GetStamps(GroupId));
                                        var stampMenus = Array.ConvertAll(stamps, stamp => new ContentMenuDef(stamp, content => SetStamp(stamp, contentSource, this)));
                                        if (stampMenus.Length > 0)
                                        {
                                            contentMenus.Add(new ContentMenuDef("MenuItem.Stamp", MenuImage.Rubberstamp, stampMenus));
                                        }
                                        if (VisibilityStatus != VisibilityStatus.Trashed && !CheckedOut && HasPreview)
                                        {
                                            contentMenus.Add(new ContentMenuDef("MenuItem.Annotations",
                                                                                MenuImage.Annotations,
                                                                                content => Annotations(this, contentSource),
                                                                                loadIconImmediatly: true));
                                        }
                                    }
                                    else if (CheckedOutByIdField != LogonDialog.AuthenticatedUserId)
                                    {   // checked out by other
                                        if (isAdmin)
                                        {
                                            contentMenus.Add(new ContentMenuDef("MenuItem.RevertOtherCheckOut",
                                                                                MenuImage.ItemCancelEdit,
                                                                                content => RevertCheckOut(),
                                                                                loadIconImmediatly: true));
                                        }
                                    }
                                }
                                var gcc = GroupContentClipboard.Get(GroupId);
                                var resendable = gcc.ContainsContent(Id);
                                if (resendable)
                                {
                                    clipboardMenu.Add(new ContentMenuDef("MenuItem.RemoveFromClipboard",
                                                                         MenuImage.ClipboardRemove,
                                                                         item =>
                                                                         {
                                                                             gcc.RemoveContents(Id);
                                                                             Program.MainForm.Toolbox.UpdateMenu();
                                                                             GroupControl.UpdateContextMenu(GroupId);
                                                                         },
                                                                         "ToolTip.RemoveFromClipboard",
                                                                         loadIconImmediatly: true));
                                }
                                if (gcc.ContentCount > 0 && gcc.ContentType == ContentType.Content)
                                {
                                    if (clipboardMenu.Count > 0)
                                    {
                                        clipboardMenu.Add(new ContentMenuDef());
                                    }
                                    clipboardMenu.Add(new ContentMenuDef("MenuItem.LinkClipboardItems",
                                                                         MenuImage.ClipboardRef,
                                                                         content =>
                                                                         {
                                                                             var ids = gcc.GetContentIds().Except(Id.WrapInArray()).ToArray();
                                                                             if (ids.Length <= 0)
                                                                             {
                                                                                 return;
                                                                             }
                                                                             var resp = ServiceClient.TorviviaServiceClient.SetContentAssignment(new SetContentAssignmentArg
                                                                                                                                               {
                                                                                                                                                   ChildIds = ids,
                                                                                                                                                   ParentId = Id
                                                                                                                                               });
                                                                             if (resp.Result == SetContentAssignmentResult.Successfully)
                                                                             {
                                                                                 ResetReferences();
                                                                                 Program.MainForm.Toolbox.UpdateReferences(Id);
                                                                                 GroupControl.UpdateContent(ids);
                                                                             }
                                                                             else
                                                                             {
                                                                                 TorviviaMessageBox.ShowError("Error.ErrorSettingContentAssignment", true);
                                                                             }
                                                                         },
                                                                         "ToolTip.LinkClipboardItems",
                                                                         loadIconImmediatly: true));
                                    if (gcc.ContentCount == 1 && !gcc.ContainsContent(Id))
                                    {
                                        clipboardMenu.Add(new ContentMenuDef("MenuItem.MergeWithClipboardItem",
                                                                             MenuImage.Merge,
                                                                             content =>
                                                                             {
                                                                                 Merge(gcc.GetContentIds()[0]);
                                                                                 gcc.ClearContents();
                                                                             },
                                                                             "ToolTip.MergeWith",
                                                                             loadIconImmediatly: true));
                                    }
                                }
                                var sendToItems = new List<ContentMenuDef>();
                                sendToItems.Add(new ContentMenuDef("MenuItem.AsAttachment",
                                                                   MenuImage.SendFile,
                                                                   new[]
                                                                   {
                                                                       new ContentMenuDef("MenuItem.PreviewFileOriginal",
                                                                                          MenuImage.Preview,
                                                                                          content => SendMailAtt(),
                                                                                          loadIconImmediatly: true),
                                                                       new ContentMenuDef("MenuItem.PreviewFilePDF",
                                                                                          MenuImage.Pdf,
                                                                                          content => SendMailAtt(true),
                                                                                          loadIconImmediatly: true),
                                                                       new ContentMenuDef("MenuItem.PreviewFileAnnotatedPDF",
                                                                                          MenuImage.Pdf,
                                                                                          content => SendMailAtt(true, true),
                                                                                          loadIconImmediatly: true),
                                                                   }));
                                var emailRecMenu = sendToItems;
                                if (Program.WebLinksEnabled)
                                {
                                    emailRecMenu.Add(new ContentMenuDef("MenuItem.AsWeblink",
                                                                        MenuImage.SendWebLink,
                                                                        content => SendMailWebLink(),
                                                                        loadIconImmediatly: true));
                                }
                                emailRecMenu.Add(new ContentMenuDef("MenuItem.AsLink",
                                                                    MenuImage.SendWebLink,
                                                                    content => SendMailLink(),
                                                                    loadIconImmediatly: true));
                                sendTo.Add(new ContentMenuDef("MenuItem.EmailRecipient",
                                                              MenuImage.EmailRecipient,
                                                              emailRecMenu.ToArray()));
                                if (isAdmin)
                                {
                                    sendTo.Add(new ContentMenuDef("MenuItem.Export",
                                                                  MenuImage.FileExport,
                                                                  Export,
                                                                  loadIconImmediatly: true));
                                }
                                if (HasPreview)
                                {
                                    sendTo.Add(new ContentMenuDef("MenuItem.Beam",
                                                                  MenuImage.Beam,
                                                                  Beam,
                                                                  loadIconImmediatly: true));
                                }
                                if (!Dashboard.Instance.IsFavorite(Id))
                                {
                                    sendTo.Add(new ContentMenuDef("MenuItem.Favorites",
                                                                  MenuImage.Favorite,
                                                                  SetAsFavorite,
                                                                  loadIconImmediatly: true));
                                }
                                if (!resendable)
                                {
                                    sendTo.Add(new ContentMenuDef("MenuItem.Clipboard",
                                                                  MenuImage.ClipboardAdd,
                                                                  item =>
                                                                  {
                                                                      gcc.AddOrReplaceContents(new[] { this });
                                                                      Program.MainForm.Toolbox.UpdateMenu();
                                                                      GroupControl.UpdateContextMenu(GroupId);
                                                                  },
                                                                  "ToolTip.AddToClipboard",
                                                                  loadIconImmediatly: true));
                                }
                                contentMenus.Add(new ContentMenuDef("MenuItem.SendTo",
                                                                    MenuImage.SendTo,
                                                                    sendTo.ToArray()));
                                if (Changeable)
                                {
                                    if (ArchiveEndDate == null || ArchiveEndDate < DateTime.Now.Ticks)
                                    {
                                        var group = Groups.Instance.TryGetGroup(GroupId);
                                        if (group != null &&
                                            group.ArchiveSettings.ArchiveType != ArchiveType.NoArchive)
                                        {
                                            contentMenus.Add(new ContentMenuDef("MenuItem.Archive",
                                                                                MenuImage.Archiving,
                                                                                content => Archive(),
                                                                                loadIconImmediatly: true));
                                        }
                                    }
                                    if (ArchiveEndDateField.GetValueOrDefault() < DateTime.Now.Ticks)
                                    {
                                        contentMenus.Add(new ContentMenuDef("MenuItem.Delete",
                                                                            MenuImage.Trashing,
                                                                            content => Trash(),
                                                                            loadIconImmediatly: true));
                                    }
                                }
                                if (TorviviaClientSettings.RepairMode && Groups.Instance.IsEditor(GroupId))
                                {
                                    contentMenus.Add(new ContentMenuDef("MenuItem.RepairContent",
                                                                        MenuImage.Repair,
                                                                        content =>
                                                                        {
                                                                            Program.MainForm.AddMessagePredicate(ItemMessageType.ExtractionUpdated, GroupId, content.Id, () => ServiceClient.TorviviaServiceClient.ExtractContent(new ExtractContentArg(content.Id)), ExtractContentResult.Successfully, true);
                                                                        },
                                                                        loadIconImmediatly: true));
                                }
                            }
                            else
                            {   // no editor
                                if (!Dashboard.Instance.IsFavorite(Id))
                                {
                                    sendTo.Add(new ContentMenuDef("MenuItem.Favorites",
                                                                  MenuImage.Favorite,
                                                                  SetAsFavorite,
                                                                  loadIconImmediatly: true));
                                }
                                if (HasPreview)
                                {
                                    sendTo.Add(new ContentMenuDef("MenuItem.Beam",
                                                                  MenuImage.Beam,
                                                                  Beam,
                                                                  loadIconImmediatly: true));
                                }
                                if (sendTo.Count > 0)
                                {
                                    contentMenus.Add(new ContentMenuDef("MenuItem.SendTo",
                                                                        MenuImage.SendTo,
                                                                        sendTo.ToArray()));
                                }
                            }
                        }
                        else if (Groups.Instance.IsEditor(GroupId))
                        {
                            contentMenus.Add(new ContentMenuDef("MenuItem.Restore",
                                                                MenuImage.Restore,
                                                                content => Restore(),
                                                                loadIconImmediatly: true));
                            contentMenus.Add(new ContentMenuDef("MenuItem.DeleteFinally",
                                                                MenuImage.DeleteFinally,
                                                                content => Delete(),
                                                                loadIconImmediatly: true));
                        }
                        if (clipboardMenu.Count > 0)
                        {
                            contentMenus.Add(new ContentMenuDef("MenuItem.Clipboard",
                                                                MenuImage.Clipboard,
                                                                clipboardMenu.ToArray()));
                        }
                    }
                    break;
                case ToolboxTab.Versions:
                    if (!CurrentVersion && IsContent && VisibilityStatusField == VisibilityStatus.Normal && Changeable && Groups.Instance.IsEditor(GroupId))
                    {
                        contentMenus.Add(new ContentMenuDef("MenuItem.RestoreVersion",
                                                            MenuImage.VersionRestored,
                                                            content => RestoreVersion(),
                                                            loadIconImmediatly: true));
                    }
                    break;
                case ToolboxTab.SeeAlso:
                    if (Program.WebLinksEnabled && Groups.Instance.IsEditor(GroupId))
                    {
                        contentMenus.Add(new ContentMenuDef("MenuItem.CreateWebLink",
                                                            MenuImage.WebLink,
                                                            content => CreateWebLink(),
                                                            loadIconImmediatly: true));
                    }
                    break;
            }
            return contentMenus;
        }

        #endregion
    }
}
