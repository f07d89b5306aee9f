using System;
using System.ComponentModel;
using System.Reflection;

namespace SFC5xxx_GuiComponents
{
    public static class EnumHelper
    {
        /// <summary>
        /// Returns the [Description] text of an enum value, or its name where it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }
    }
}
