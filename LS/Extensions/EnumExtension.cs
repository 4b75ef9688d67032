using System;
using System.ComponentModel;
using System.Reflection;

namespace LS.Extensions
{
    public static class EnumExtension
    {
        /// <summary>The text of the value's [Description], else its name.</summary>
        public static string GetDescription<T>(this T value) where T : struct
        {
            FieldInfo field = typeof(T).GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
