using System;
using System.ComponentModel;
using System.Reflection;

namespace LS.Extensions
{
    public static class EnumExtension
    {
        /// <summary>The text of the value's [Description], else its name (of a value with more names, the first declared).</summary>
        public static string GetDescription<T>(this T value) where T : struct
        {
            FieldInfo field = Array.Find(typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static), f => f.GetValue(null).Equals(value));
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : field != null ? field.Name : value.ToString();
        }
    }
}
