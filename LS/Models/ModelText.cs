using System.Collections;
using System.Linq;
using System.Reflection;

namespace LS.Models
{
    /// <summary>A cached item as text, as the cache pages (~/Cache/) show it: each public property and field on a line of its own.</summary>
    public static class ModelText
    {
        public static string Of(object item)
        {
            var members = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0)
                .Select(p => new { p.Name, Value = p.GetValue(item) })
                .Concat(item.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => new { f.Name, Value = f.GetValue(item) }));
            return string.Join("\n", members.Select(m => m.Name + ": " + (m.Value is IEnumerable && !(m.Value is string)
                ? string.Join(", ", ((IEnumerable)m.Value).Cast<object>()) : m.Value)));
        }
    }
}
