/*
 * Text property with separate editable and display values, set per content and optional group.
 */
using System;

namespace Torvivia.WindowsClient
{
    internal interface ISingleLineTextProperty
    {
        String EditableValue { get; }

        String DisplayValue { get; }

        void SetValue(Guid contentId, Guid? groupId, String newValue);
    }
}
