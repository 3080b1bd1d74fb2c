using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public static class ClipboardItemTypeExtensions
    {
        public static bool? NeedsGroupId(this ClipboardItemType itemType)
        {
            return _needsGroupId[itemType];
        }

        private static readonly System.Collections.Generic.Dictionary<ClipboardItemType, bool?> _needsGroupId = new System.Collections.Generic.Dictionary<ClipboardItemType, bool?> 
        {
            { ClipboardItemType.Content, true },
            { ClipboardItemType.CheckedOutContent, true },
            { ClipboardItemType.User, false },
            { ClipboardItemType.Group, false },
            { ClipboardItemType.Magnet, true },
            { ClipboardItemType.Stamp, true }
        };
    
    }

    internal static class NodeAreaExtensions
    {
        internal static VisibilityStatus ToVisibilityStatus(this NodeArea nodeArea)
        {
            switch (nodeArea)
            {
                case NodeArea.Desktop:
                case NodeArea.Content:
                    return VisibilityStatus.Normal;
                default:
                    return VisibilityStatus.None;
            }
        }
    }

    /// <summary>
    ///     Types of additions that can be made to a stamp field.
    /// </summary>
    public static class StampFieldAddTypeExtensions
    {
        /// <summary>
        ///     Convert the type of addition to the stamp field to an AddType object.
        /// </summary>
        /// <param name="stampFieldAddType">The type of addition that can be made to the stamp field.</param>
        public static AddType? ToAddType(this StampFieldAddType stampFieldAddType)
        {
            if (stampFieldAddType == StampFieldAddType.Inherited)
                return null;
            return (AddType) stampFieldAddType;
        }

        /// <summary>
        ///     Convert the type of addition to the stamp field to a StampFieldAddType object.
        /// </summary>
        /// <param name="addType">The type of addition that can be made to the stamp field.</param>
        public static StampFieldAddType ToStampFieldAddType(this AddType? addType)
        {
            if (addType != null)
                return (StampFieldAddType) addType;
            return StampFieldAddType.Inherited;
        }
    }

    /// <summary>
    ///     Types of overwrites that can be made to a stamp field.
    /// </summary>
    public static class StampFieldOverwriteTypeExtensions
    {
        /// <summary>
        ///     Convert the type of overwrites to the stamp field to an OverwriteType object.
        /// </summary>
        /// <param name="stampFieldOverwriteType">The type of overwrites that can be made to the stamp field.</param>
        public static OverwriteType? ToOverwriteType(this StampFieldOverwriteType stampFieldOverwriteType)
        {
            if (stampFieldOverwriteType == StampFieldOverwriteType.Inherited)
                return null;
            return (OverwriteType) stampFieldOverwriteType;
        }

        /// <summary>
        ///     Convert the type of overwrites to the stamp field to a StampFieldOverwriteType object.
        /// </summary>
        /// <param name="addType">The type of overwrites that can be made to the stamp field.</param>
        public static StampFieldOverwriteType ToStampFieldOverwriteType(this OverwriteType? addType)
        {
            if (addType != null)
                return (StampFieldOverwriteType) addType;
            return StampFieldOverwriteType.Inherited;
        }
    }

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class DefaultIcons
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal DefaultIcons()
        {
        }

        /// <summary>
        ///     Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager(
                        "Torvivia.WindowsClient.DefaultIcons", typeof (DefaultIcons).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///     Overrides the current thread's CurrentUICulture property for all
        ///     resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon Torvivia
        {
            get
            {
                var obj = ResourceManager.GetObject("Torvivia", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon0
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon0", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon1
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon1", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon2
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon2", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon3
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon3", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon4
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon4", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon5
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon5", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon6
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon6", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon BusyIcon7
        {
            get
            {
                var obj = ResourceManager.GetObject("BusyIcon7", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon GreenNotifyIcon0
        {
            get
            {
                var obj = ResourceManager.GetObject("GreenNotifyIcon0", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon GreenNotifyIcon1
        {
            get
            {
                var obj = ResourceManager.GetObject("GreenNotifyIcon1", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon GreenNotifyIcon2
        {
            get
            {
                var obj = ResourceManager.GetObject("GreenNotifyIcon2", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon GreenNotifyIcon3
        {
            get
            {
                var obj = ResourceManager.GetObject("GreenNotifyIcon3", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon GreenNotifyIcon4
        {
            get
            {
                var obj = ResourceManager.GetObject("GreenNotifyIcon4", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon GreenNotifyIcon5
        {
            get
            {
                var obj = ResourceManager.GetObject("GreenNotifyIcon5", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount1
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount1", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount10
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount10", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount11
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount11", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount12
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount12", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount13
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount13", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount14
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount14", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount15
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount15", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount16
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount16", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount17
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount17", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount18
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount18", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount19
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount19", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount2
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount2", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount20
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount20", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount21
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount21", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount22
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount22", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount23
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount23", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount24
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount24", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount25
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount25", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount26
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount26", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount27
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount27", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount28
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount28", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount29
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount29", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount3
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount3", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount30
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount30", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount31
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount31", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount32
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount32", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount33
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount33", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount34
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount34", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount35
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount35", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount36
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount36", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount37
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount37", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount38
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount38", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount39
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount39", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount4
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount4", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount40
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount40", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount41
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount41", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount42
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount42", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount43
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount43", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount44
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount44", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount45
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount45", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount46
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount46", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount47
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount47", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount48
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount48", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount49
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount49", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount5
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount5", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount50
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount50", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount51
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount51", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount52
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount52", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount53
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount53", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount54
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount54", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount55
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount55", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount56
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount56", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount57
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount57", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount58
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount58", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount59
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount59", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount6
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount6", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount60
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount60", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount61
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount61", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount62
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount62", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount63
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount63", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount64
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount64", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount65
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount65", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount66
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount66", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount67
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount67", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount68
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount68", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount69
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount69", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount7
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount7", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount70
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount70", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount71
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount71", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount72
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount72", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount73
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount73", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount74
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount74", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount75
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount75", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount76
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount76", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount77
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount77", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount78
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount78", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount79
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount79", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount8
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount8", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount80
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount80", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount81
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount81", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount82
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount82", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount83
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount83", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount84
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount84", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount85
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount85", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount86
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount86", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount87
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount87", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount88
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount88", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount89
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount89", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount9
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount9", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount90
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount90", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount91
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount91", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount92
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount92", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount93
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount93", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount94
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount94", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount95
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount95", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount96
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount96", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount97
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount97", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount98
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount98", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount99
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount99", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon TaskCount99Plus
        {
            get
            {
                var obj = ResourceManager.GetObject("TaskCount99Plus", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon YellowNotifyIcon0
        {
            get
            {
                var obj = ResourceManager.GetObject("YellowNotifyIcon0", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon YellowNotifyIcon1
        {
            get
            {
                var obj = ResourceManager.GetObject("YellowNotifyIcon1", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon YellowNotifyIcon2
        {
            get
            {
                var obj = ResourceManager.GetObject("YellowNotifyIcon2", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon YellowNotifyIcon3
        {
            get
            {
                var obj = ResourceManager.GetObject("YellowNotifyIcon3", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon YellowNotifyIcon4
        {
            get
            {
                var obj = ResourceManager.GetObject("YellowNotifyIcon4", resourceCulture);
                return ((Icon) (obj));
            }
        }

        /// <summary>
        ///     Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static Icon YellowNotifyIcon5
        {
            get
            {
                var obj = ResourceManager.GetObject("YellowNotifyIcon5", resourceCulture);
                return ((Icon) (obj));
            }
        }
    }
}
