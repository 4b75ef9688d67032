using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

namespace PrineMex.Utilities.Xml
{
    public static class XmlUtils
    {
        private static readonly Regex InvalidXmlChars = new Regex(@"[^\x09\x0A\x0D\x20-\uD7FF\uE000-\uFFFD]", RegexOptions.Compiled);

        /// <summary>
        /// The text without the characters that XML 1.0 does not allow.
        /// </summary>
        public static string CleanInvalidXmlChars(string xml)
        {
            return xml == null ? null : InvalidXmlChars.Replace(xml, string.Empty);
        }

        /// <summary>
        /// A value as the agent writes it, with its character references and entities decoded.
        /// </summary>
        public static string XMLDecode(this string value)
        {
            return value == null ? null : WebUtility.HtmlDecode(value);
        }

        /// <summary>
        /// A T whose properties are set from the node's attributes and from its child elements of the
        /// same name (any case), each child holding its value in its first attribute. Values that do
        /// not convert to the property's type leave it as it is.
        /// </summary>
        public static T DeserializeXml<T>(XmlNode node) where T : new()
        {
            var item = new T();
            var properties = typeof(T).GetProperties().Where(p => p.CanWrite).ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);
            foreach (XmlAttribute attribute in node.Attributes?.OfType<XmlAttribute>() ?? Enumerable.Empty<XmlAttribute>())
            {
                SetValue(item, properties, attribute.Name, attribute.Value);
            }

            foreach (XmlNode child in node.ChildNodes.OfType<XmlElement>())
            {
                if (child.Attributes.Count > 0)
                {
                    SetValue(item, properties, child.Name, child.Attributes[0].Value.XMLDecode().Trim());
                }
            }

            return item;
        }

        private static void SetValue(object item, System.Collections.Generic.Dictionary<string, PropertyInfo> properties, string name, string value)
        {
            if (!properties.TryGetValue(name, out var property) || value == null)
            {
                return;
            }

            try
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (value == string.Empty && type != typeof(string))
                {
                    return;
                }

                object converted = type == typeof(DateTime) && value.Length >= 14 && value.Take(14).All(char.IsDigit)
                    ? DateTime.ParseExact(value.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture)
                    : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
                property.SetValue(item, converted);
            }
            catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex is ArgumentException || ex is OverflowException)
            {
            }
        }
    }
}
