using System;
using System.ComponentModel;
using System.Reflection;

namespace PrineMex.Domain.Enums
{
    public static class EnumHelper
    {
        /// <summary>
        /// The [Description] of an enum value, else its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}
