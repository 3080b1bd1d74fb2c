using System;
using System.ComponentModel;
using System.Globalization;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Shows the values of an enum property in a property grid under the resource string
    /// "EnumTypeName.Value" (e.g. "Transparency.High") and reads the chosen text back.
    /// </summary>
    public sealed class LocalizableEnumConverter : EnumConverter
    {
        public LocalizableEnumConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
                return ResourceStrings.Get(EnumType.Name + "." + value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null)
                foreach (var enumValue in Enum.GetValues(EnumType))
                    if (ResourceStrings.Get(EnumType.Name + "." + enumValue) == text)
                        return enumValue;
            return base.ConvertFrom(context, culture, value);
        }
    }
}
