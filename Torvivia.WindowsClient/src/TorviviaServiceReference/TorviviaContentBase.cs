#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using ZALVITRO.Utilities;
using System.Diagnostics;

#endregion

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    /// <summary>
    /// Describes a Torvivia content item.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    [KnownType(typeof(TorviviaGroup))]
    [KnownType(typeof(TorviviaUser))]
    [DataContract(Name = "TorviviaContentBase", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts")]
    [KnownType(typeof(TorviviaContent))]
    [KnownType(typeof(TorviviaMagnet))]
    [KnownType(typeof(TorviviaStamp))]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public abstract class TorviviaContentBase : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        private Guid CheckedOutByIdField;

        private DateTime FileChangeDateField;

        private long FileLengthField;

        private Guid GroupIdField;

        private Guid IdField;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public virtual string Name
        {
            get { return Cache.Names.Get(Id); }
        }

        /// <summary>
        /// Gets the 32 pixels Image of content.
        /// </summary>
        private Image GetImage32()
        {
            try
            {
                string ext = Path.GetExtension(Name);

                if (ext != null)
                    return Torvivia.WindowsClient.SystemIcon32.Get(ext).Image;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch
            {
            }

            return GlobalImageLists.GetImage32("document", Images32.Document);
        }

        /// <summary>
        /// Gets the 32 pixels preview Image of content.
        /// </summary>
        public virtual Image Image32(bool withOverlay)
        {
            Image returnValue = GetImage32();

            if (!withOverlay || CheckedOutByIdField == Guid.Empty)
                return returnValue;

            return returnValue.OverlayImage(CheckedOutByIdField == LogonDialog.AuthenticatedUserId
                                                                                         ? GlobalImageLists.GetImage16("item_checkout_myself", Images16.ItemCheckOutMyself)
                                                                                         : GlobalImageLists.GetImage16("item_checkout_other", Images16.ItemCheckOutOther),
                                            ContentAlignment.BottomLeft);
        }

        /// <summary>
        /// Gets the 16 pixels preview Image of content.
        /// </summary>
        public virtual Image Image16(bool withOverlay)
        {
            try
            {
                string ext = Path.GetExtension(Name);

                if (ext != null)
                    return Torvivia.WindowsClient.SystemIcon16.Get(ext).Image;
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch
            {
            }

            return GlobalImageLists.GetImage16("document", Images16.Document);
        }

        /// <summary>
        /// Gets the preview icon.
        /// </summary>
        private Image GetPreviewIcon(bool dontLoadFromServer = false)
        {
            Image retVal = Torvivia.WindowsClient.PreviewIconCache.Get(this.Id, dontLoadFromServer);
            if (retVal != null)
                return retVal;

            try
            {
                string ext = Path.GetExtension(this.Name);

                if (!ext.IsNullOrEmpty())
                {
                    Icon i = ext.GetIconForExtension(null);
                    if (i != null)
                        return Images.CommonFile.OverlayImage(i.ToBitmap(), ContentAlignment.MiddleCenter);
                }
            }
            catch
            {
                return Images.CommonFile;
            }

            return Images.CommonFile;
        }

        /// <summary>
        /// Gets the preview icon.
        /// </summary>
        public Image PreviewIcon(bool withOverlay = true, bool dontLoadFromServer = false)
        {
            Image returnValue = GetPreviewIcon(dontLoadFromServer);

            if (CheckedOutById == Guid.Empty || !withOverlay)
                return returnValue;

            return returnValue.OverlayImage(CheckedOutByIdField == LogonDialog.AuthenticatedUserId
                                                                                         ? GlobalImageLists.GetImage16("item_checkout_myself", Images16.ItemCheckOutMyself)
                                                                                         : GlobalImageLists.GetImage16("item_checkout_other", Images16.ItemCheckOutOther),
                                            ContentAlignment.BottomLeft);
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember(IsRequired = true)]
        public Guid CheckedOutById
        {
            get { return CheckedOutByIdField; }
            set
            {
                if (!CheckedOutByIdField.Equals(value))
                {
                    CheckedOutByIdField = value;
                    RaisePropertyChanged("CheckedOutById");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public DateTime FileChangeDate
        {
            get { return FileChangeDateField; }
            set
            {
                if (!FileChangeDateField.Equals(value))
                {
                    FileChangeDateField = value;
                    RaisePropertyChanged("FileChangeDate");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public long FileLength
        {
            get { return FileLengthField; }
            set
            {
                if (!FileLengthField.Equals(value))
                {
                    FileLengthField = value;
                    RaisePropertyChanged("FileLength");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public Guid GroupId
        {
            get { return GroupIdField; }
            set
            {
                if (!GroupIdField.Equals(value))
                {
                    GroupIdField = value;
                    RaisePropertyChanged("GroupId");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public Guid Id
        {
            get { return IdField; }
            set
            {
                if (!IdField.Equals(value))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected TorviviaContentBase()
        {
        }
    }
}
