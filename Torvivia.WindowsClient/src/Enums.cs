/*
 * Declares small value sets used across the client: outcomes for adding messages, fetching the
 * next content and logging in, plus kinds of clipboard items, menu entries, dates, annotation
 * colour uses, list views, message bases, filter groups and navigator areas. ClipboardItemType,
 * DateType and ImageAnnotationColorUsage are byte-sized. The others use the default int. None
 * assigns explicit values, so members count from zero in declared order.
 */
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public enum AddMessageResult
    {
        Added,
        MissingParent,
        WrongMessageType,
        MessageAlreadyExists
    }

    public enum ClipboardItemType : byte
    {
        Content,
        CheckedOutContent,
        User,
        Group,
        Magnet,
        Stamp
    }

    internal enum ContentMenuType
    {
        /// <summary>
        /// WinformsTools.CreateContextMenu adds Separator entries as a plain ToolStripSeparator.
        /// Simple and Group entries without submenus fall to its default branch, which only runs
        /// the action.
        /// </summary>
        [UsedImplicitly]
        Simple,
        Separator,
        Group,
        CheckBox,
        RadioCheckBox
    }

    public enum DateType : byte
    {
        Day,
        Month,
        Year
    }

    public enum GetNextContentResult
    {
        Successfully,
        InvalidArgument,
        ErrorGettingNextContent
    }

    public enum ImageAnnotationColorUsage : byte
    {
        Markline,
        Highlight,
        Note
    }

    public enum ListViewViewType
    {
        Icons,
        List,
        Details,
        Preview
    }

    public enum LoginStatus
    {
        Success,
        AnotherInstance,
        AuthenticationError,
        UnexpectedFailure
    }

    public enum MessageBaseType
    {
        MessageGroup,
        Message,
        Comment
    }

    internal enum MessageFiltersGroup
    {
        All,
        Important,
        UserMessages
    }
    
    internal enum NodeArea
    {
        Desktop,
        Content,
        Clipboard,
        ClickFinder,
        StampsManagement,
        Stamps,
        Fields
    }
}
