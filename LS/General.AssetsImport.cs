using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LS
{
    public static partial class General
    {
        /// <summary>
        /// The lines of a CSV file (AssetsImport.aspx), each its fields: separated by commas, a field in double quotes may hold
        /// commas, line breaks and doubled quotes. Empty where the file has more than <paramref name="maxLines"/> lines.
        /// </summary>
        public static List<string[]> ParseCSV(Stream stream, int maxLines)
        {
            var rows = new List<string[]>();
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            string text = new StreamReader(stream, Encoding.UTF8, true).ReadToEnd();
            for (int i = 0; i <= text.Length; i++)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { fields.Add(field.ToString()); field.Clear(); }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    if (fields.Count > 0 || field.Length > 0)
                    {
                        fields.Add(field.ToString());
                        rows.Add(fields.ToArray());
                        if (rows.Count > maxLines) return new List<string[]>();
                    }
                    fields.Clear();
                    field.Clear();
                }
                else field.Append(c);
            }
            return rows;
        }
    }
}
