/*
 * Splits a distinguished name character by character in the constructor, tracking quote state and
 * backslash escapes, and hands each finished piece to Add, which trims it, drops it if empty and
 * checks it before appending it to RdnList.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PrineMex.Utilities.X500
{
    /// <summary>
    /// An X.500 distinguished name ("CN=a, O=b") split into its relative names, each trimmed.
    /// A comma inside quotes or after a backslash does not split.
    /// </summary>
    public class DistinguishedName
    {
        public DistinguishedName(string dn)
        {
            if (dn == null)
            {
                throw new ArgumentNullException(nameof(dn));
            }

            var current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < dn.Length; i++)
            {
                char c = dn[i];
                // An escaped character such as \, or \" is copied with its backslash and skipped,
                // so it neither splits nor toggles the quote state.
                if (c == '\\' && i + 1 < dn.Length)
                {
                    current.Append(c).Append(dn[++i]);
                    continue;
                }

                if (c == '"')
                {
                    quoted = !quoted;
                }

                // Outside quotes both comma and semicolon end an RDN; "CN=a;O=b" gives two.
                if ((c == ',' || c == ';') && !quoted)
                {
                    this.Add(current);
                    continue;
                }

                current.Append(c);
            }

            if (quoted)
            {
                throw new FormatException("Unterminated quote in distinguished name: " + dn);
            }

            this.Add(current);
        }

        public List<string> RdnList { get; } = new List<string>();

        private void Add(StringBuilder current)
        {
            string rdn = current.ToString().Trim();
            current.Clear();
            if (rdn.Length == 0)
            {
                return;
            }

            // An RDN needs an '=' after at least one character; "=x" and "x" both throw.
            if (rdn.IndexOf('=') < 1)
            {
                throw new FormatException("Not a relative distinguished name: " + rdn);
            }

            this.RdnList.Add(rdn);
        }
    }
}
