/*
 * Holds build constants and the contracts shared by the data view controls. These are the action
 * button and highlight interfaces that HighlightingLongTextBox implements, the row, provider and
 * repository interfaces that hand out rows by index range, and the view and item interfaces that
 * show and select them. Apart from the constants, these are declarations only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace Torvivia
{
    internal static class AssemblyInfo_2
    {
        internal const string Configuration = "RELEASE";
        internal const string Company = "torvivia";
        internal const string Produkt = "torvivia® social document management";
        internal const string Copyright = "Copyright © torvivia 2016";
        internal const string Trademark = "torvivia®";
        internal const string InvariantCulture = "";
        internal const int Major = 4;
        // ReSharper disable once UnusedMember.Local
        private const string MajorVersion = "4" + ".";
        internal const int Minor = 8;
        // ReSharper disable once UnusedMember.Local
        private const string MinorVersion = "8" + ".";
        internal const int Build = 19;
        // ReSharper disable once UnusedMember.Local
        private const string BuildVersion = "19" + ".";
        /// <summary>
        /// Version and FileVersion repeat the digits as literals rather than using Major, Minor and
        /// Build, so changing those ints leaves these strings as they are.
        /// </summary>
        internal const string Version = "4" + "." + "8" + "." + "19" + ".0";
        internal const string FileVersion = "4" + "." + "8" + "." + "19" + ".0";
        // ReSharper disable once UnusedMember.Local
        private const string AutoUpdaterMinorVersion = "1" + ".";
        internal const int AutoUpdaterBuild = 10;
        // ReSharper disable once UnusedMember.Local
        private const string AutoUpdaterBuildVersion = "10" + ".";
        /// <summary>
        /// Built the same way, with the 10 written out again rather than taken from
        /// AutoUpdaterBuild.
        /// </summary>
        internal const string AutoUpdaterVersion = "4" + "." + "1" + "." + "10" + ".0";
        internal const string AutoUpdaterFileVersion = "4" + "." + "1" + "." + "10" + ".0";
    }
}

#pragma warning disable 1591

namespace LanbeVo
{
    /// <summary>
    /// In HighlightingLongTextBox, ButtonClick subscribes straight to the image button's Click, and
    /// SetButtonImage is what makes that button visible.
    /// </summary>
    [PublicAPI]
    public interface IActionButton
    {
        event EventHandler ButtonClick;

        void SetButtonImage(Image img);
        void SetActionButtonToolTip(string toolTip);

        string GetActionText();
    }

}

namespace LanbeVo
{
    /// <summary>
    /// Backed by a byte and has a single member, Text, whose value is 0.
    /// </summary>
    [PublicAPI]
    public enum DataViewColumnType : byte
    {
        Text
    }

}

namespace LanbeVo
{
    /// <summary>
    /// Members carry explicit, non-consecutive values, so an int cast to this type matches a named
    /// member only for these six numbers.
    /// </summary>
    [PublicAPI]
    public enum DataViewType : int
    {
        Details = 16,
        Icon = 32,
        LargeIcon = 48,
        SmallPreview = 140,
        MediumPreview = 315,
        LargePreview = 630
    }

}

namespace LanbeVo
{
    /// <summary>
    /// By annotation, RowId and RowName are never null, formatProvider may be null, and GetImage
    /// and GetColumnText may return null; GetImage defaults to the Details view and page 0.
    /// </summary>
    [PublicAPI]
    public interface IDataRow
    {
        [NotNull]
        IRowId RowId { get; }
        int NumberOfPages { get; }

        [CanBeNull]
        Image GetImage([CanBeNull] DataViewFormatProvider formatProvider, DataViewType viewType = DataViewType.Details,
            int pageIndex = 0);

        [NotNull]
        string RowName { get; }

        [CanBeNull]
        string GetColumnText([CanBeNull] DataViewFormatProvider formatProvider, [NotNull] DataViewColumn column);

        RowEventsContainer RowEvents { [CanBeNull] get; }
    }

}

namespace LanbeVo
{
    [PublicAPI]
    public interface IDataRowInfo
    {
        Control InfoControl { get; }
    }

}

namespace LanbeVo
{
    /// <summary>
    /// AcquireRows takes a start index and an item count and, by its annotation, never returns
    /// null.
    /// </summary>
    [PublicAPI]
    public interface IDataRowProvider
    {
        int Count { get; }
        event EventHandler CountChanged;

        [NotNull]
        IDataRow[] AcquireRows(int startIndex, int itemCount);

        event EventHandler SourceChanged;

        void SetSortSettings(DataViewColumn sortColumn, SortOrder sortOrder);
    }

}

namespace LanbeVo
{
    /// <summary>
    /// Offers the same index-range access as AcquireRows, but Get carries no NotNull annotation, so
    /// its contract does not exclude null.
    /// </summary>
    [PublicAPI]
    public interface IDataRowRepository
    {
        event EventHandler MaxItemCountChanged;

        IDataRow[] Get(int startIndex, int itemCount);
        int MaxItemCount { get; }
        void Refresh();
    }

}

namespace LanbeVo
{
    [PublicAPI]
    public interface IDataRowToolTip
    {
        string ToolTipText { get; }
    }

}

namespace LanbeVo
{
    /// <summary>
    /// AllowVerticalScroll and Visible are set-only, so implementers need no getters; SelectRow's
    /// add defaults to false, and SelectedRows must not return null.
    /// </summary>
    [PublicAPI]
    public interface IDataView
    {
        DataViewFormatProvider FormatProvider { get; set; }

        void AddItem([NotNull] IDataRow item, DataViewType viewType);
        void UpdateItem([NotNull] IDataRow item);

        [NotNull]
        T[] SelectedRows<T>() where T : IDataRow;

        int MaxVisibleItemCount { get; }
        int VisibleItemCount { get; }

        [CanBeNull]
        IDataRow GetRowAt(Point location);

        void SelectFirst();
        void SelectLast();

        void SelectRow([NotNull] IRowId row, bool add = false);

        void ClearRows();

        bool AllowVerticalScroll { set; }
        bool Visible { set; }

        [PublicAPI]
        bool Focus();

        bool ContainsFocus { get; }

        int ItemsPerRow { get; }
        bool FirstRowSelected { get; }
        bool LastRowSelected { get; }

        bool MultiSelect { get; set; }
    }

}

namespace LanbeVo
{
    /// <summary>
    /// NameColor and SortValueColor are write-only, while BackColor can also be read back.
    /// </summary>
    [PublicAPI]
    public interface IDataViewItem
    {
        Color BackColor { get; set; }
        Color NameColor { set; }
        Color SortValueColor { set; }

        bool Focused { get; }

        void SetSelected(bool selected);
        void Update([NotNull] IDataRow item);
        IDataRow Row { get; set; }
    }

}

namespace LanbeVo
{
    /// <summary>
    /// HighlightingLongTextBox toggles the border on focus only when ShowHighlightBorder is true
    /// and ExternalFocusControl is false; SetShowHighlightBorder sets it directly in every case.
    /// </summary>
    [PublicAPI]
    public interface IHighlightable
    {
        bool ShowHighlightBorder { get; set; }
        bool ExternalFocusControl { get; set; }
        void SetShowHighlightBorder(bool value);
    }
}

namespace LanbeVo
{
    [PublicAPI]
    public interface ILocalizable
    {
		void SetResourceStrings();
    }
}
#pragma warning restore 1591
