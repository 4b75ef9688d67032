// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: turns the T-SQL that
// the callers run into SQLite's dialect, token by token (string literals and comments are never touched).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeTranslator
    {
        static readonly ConcurrentDictionary<string, string> cache = new ConcurrentDictionary<string, string>();
        static readonly Regex tokenRx = new Regex(
            @"\G(?:(?<ws>\s+)|(?<cm>--[^\n]*|/\*.*?\*/)|(?<str>N?'(?:[^']|'')*')|(?<id>\[[^\]]*\]|""[^""]*"")" +
            @"|(?<num>\d+(?:\.\d*)?(?:[eE][-+]?\d+)?)|(?<w>[A-Za-z_@#$][A-Za-z0-9_@#$]*)|(?<op><=|>=|<>|!=|\|\||.))",
            RegexOptions.Singleline | RegexOptions.Compiled);
        // Words that end an operand of '+' (everything else that is a word is a name or a function).
        static readonly HashSet<string> keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "AS", "ON", "THEN", "ELSE", "WHEN", "END", "CASE", "IS", "IN",
            "LIKE", "BETWEEN", "ORDER", "BY", "GROUP", "HAVING", "SET", "VALUES", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER",
            "CROSS", "FULL", "UNION", "ALL", "DISTINCT", "TOP", "LIMIT", "ASC", "DESC", "INTO", "UPDATE", "INSERT", "DELETE",
            "EXISTS", "COLLATE", "ESCAPE", "EXCEPT", "INTERSECT", "DEFAULT", "WITH" };
        static readonly HashSet<string> textTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "nvarchar", "varchar", "nchar", "char", "ntext", "text", "uniqueidentifier", "sysname" };
        const string Now = "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";

        public static string Translate(string sql) => cache.GetOrAdd(sql ?? "", s => new Run(s).Result());

        sealed class Run
        {
            readonly List<string> t;

            public Run(string sql) { t = Lex(sql); }

            static List<string> Lex(string sql)
            {
                var r = new List<string>();
                foreach (Match m in tokenRx.Matches(sql))
                {
                    if (m.Groups["cm"].Success) r.Add(" ");
                    else if (m.Groups["str"].Success) r.Add(m.Value.TrimStart('N', 'n'));
                    else r.Add(m.Value);
                }
                return r;
            }

            bool Is(int i, string s) => i >= 0 && i < t.Count && string.Equals(t[i], s, StringComparison.OrdinalIgnoreCase);
            bool IsWord(int i) => i >= 0 && i < t.Count && (char.IsLetter(t[i][0]) || t[i][0] == '_' || t[i][0] == '[');
            int Next(int i) { do i++; while (i < t.Count && t[i].Trim().Length == 0); return i; }
            int Prev(int i) { do i--; while (i >= 0 && t[i].Trim().Length == 0); return i; }
            // Index of the ')' closing the '(' at i.
            int Close(int i)
            {
                for (int d = 0; i < t.Count; i++)
                    if (t[i] == "(") d++;
                    else if (t[i] == ")" && --d == 0) return i;
                return t.Count - 1;
            }
            int Open(int i)
            {
                for (int d = 0; i >= 0; i--)
                    if (t[i] == ")") d++;
                    else if (t[i] == "(" && --d == 0) return i;
                return 0;
            }
            void Set(int from, int to, string text) { t.RemoveRange(from, to - from + 1); t.Insert(from, text); }
            string Text(int from, int to) => string.Concat(t.GetRange(from, to - from + 1));
            // Top-level commas of the paren group opened at i.
            List<int> Commas(int open, int close)
            {
                var r = new List<int>();
                for (int i = open + 1, d = 0; i < close; i++)
                    if (t[i] == "(") d++; else if (t[i] == ")") d--; else if (t[i] == "," && d == 0) r.Add(i);
                return r;
            }

            public string Result()
            {
                for (int i = 0; i < t.Count; i++)
                {
                    string w = t[i];
                    // @@IDENTITY and SCOPE_IDENTITY() become last_insert_rowid(), which also
                    // reports the rowid of an insert into a table without an IDENTITY column,
                    // where SQL Server's @@IDENTITY gives NULL.
                    if (w.StartsWith("@@") && !Is(i, "@@IDENTITY"))
                        throw new SqlCeException("There was an error parsing the query. [ Token = " + w + " ]");
                    if (w.StartsWith("#"))
                        throw new SqlCeException("Temporary tables are not supported. [ Token = " + w + " ]");
                    // INFORMATION_SCHEMA.TABLES gives only TABLE_NAME and TABLE_TYPE here, and it
                    // also lists SQLite's sqlite_sequence table, which an AUTOINCREMENT column
                    // creates. SET IDENTITY_INSERT is dropped, and SQLite always takes an explicit
                    // value for such a column, so an insert that SQL Server rejects without
                    // IDENTITY_INSERT ON succeeds here.
                    if ((Is(i, "dbo") || Is(i, "[dbo]")) && Is(i + 1, ".")) { t.RemoveRange(i, 2); i--; }
                    else if (Is(i, "@@IDENTITY")) t[i] = "last_insert_rowid()";
                    else if (Is(i, "INFORMATION_SCHEMA") && Is(i + 1, ".") && Is(i + 2, "TABLES"))
                        Set(i, i + 2, "(SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table')");
                    else if (Is(Next(i), "(") && Is(Next(Next(i)), ")") &&
                             (Is(i, "GETDATE") || Is(i, "SYSDATETIME") || Is(i, "GETUTCDATE") || Is(i, "SCOPE_IDENTITY")))
                        Set(i, Next(Next(i)), Is(i, "SCOPE_IDENTITY") ? "last_insert_rowid()" :
                            Is(i, "GETUTCDATE") ? Now.Replace(",'localtime'", "") : Now);
                    else if (Is(i, "CURRENT_TIMESTAMP")) t[i] = Now;
                    else if (Is(i, "ISNULL") && Is(Next(i), "(")) t[i] = "IFNULL";
                    else if ((Is(i, "DATEADD") || Is(i, "DATEDIFF")) && Is(Next(i), "(") && IsWord(Next(Next(i))))
                        t[Next(Next(i))] = "'" + t[Next(Next(i))].Trim('[', ']') + "'";
                    else if (IsWord(i) && Is(Next(i), "(") && Is(Next(Next(i)), "max") && Is(Next(Next(Next(i))), ")"))
                        t.RemoveRange(i + 1, Next(Next(Next(i))) - i);
                    else if (Is(i, "CLUSTERED") || Is(i, "NONCLUSTERED")) t[i] = "";
                    else if (Is(i, "WITH") && Is(Next(i), "(")) Set(i, Close(Next(i)), "");  // index options, table hints
                    else if (Is(i, "TEXTIMAGE_ON") || Is(i, "ON") && (Is(Next(i), "[PRIMARY]") || Is(Next(i), "PRIMARY") && !Is(Next(Next(i)), "KEY")))
                        Set(i, Next(i), "");
                    else if (Is(i, "SET") && Is(Next(i), "IDENTITY_INSERT"))
                        Set(i, Next(Next(Next(i))), "");
                    else if (Is(i, "DEFAULT") && IsWord(Next(i)) && Is(Next(Next(i)), "("))
                    { t.Insert(Close(Next(Next(i))) + 1, ")"); t.Insert(Next(i), "("); }
                }
                for (int i = 0; i < t.Count; i++) if (Is(i, "CONVERT") && Is(Next(i), "(")) Convert(i);
                for (int i = t.Count - 1; i >= 0; i--) if (Is(i, "CAST") && Is(Next(i), "(")) Cast(i);
                for (int i = 0; i < t.Count; i++)
                    if (Is(i, "TOP") && (Is(Prev(i), "SELECT") || Is(Prev(i), "DISTINCT")) && Next(i) < t.Count && "(@0123456789".IndexOf(t[Next(i)][0]) >= 0) Top(i);
                for (int i = 0; i < t.Count; i++)
                    if (Is(i, "CREATE") && Is(Next(i), "TABLE")) CreateTable(i);
                    else if (Is(i, "ALTER") && Is(Next(i), "TABLE")) { int a = i; while (a < t.Count && !Is(a, "ADD")) a++; if (a < t.Count && !Is(Next(a), "CONSTRAINT")) Collate(Next(a)); }
                for (int i = 0; i < t.Count; i++) if (t[i] == "+" || t[i] == "-") Arith(i);
                NestedJoins();
                return string.Concat(t);
            }

            // "A JOIN B JOIN C ON c1 ON c2": each ON belongs to the latest join still without one, so B JOIN C nests;
            // SQLite needs that nesting in parentheses: "A JOIN (B JOIN C ON c1) ON c2".
            void NestedJoins()
            {
                var waiting = new Stack<List<int>>();  // per parenthesis level: the first token of each join's table without its ON yet
                waiting.Push(new List<int>());
                for (int i = 0; i < t.Count; i++)
                {
                    if (t[i] == "(") waiting.Push(new List<int>());
                    else if (t[i] == ")") { if (waiting.Count > 1) waiting.Pop(); }
                    else if (Is(i, "JOIN") && !Is(Prev(i), "CROSS")) waiting.Peek().Add(Next(i));
                    else if (Is(i, "ON") && waiting.Peek().Count > 0)
                    {
                        List<int> joins = waiting.Peek();
                        int table = joins[joins.Count - 1];
                        joins.RemoveAt(joins.Count - 1);
                        bool nested = false;
                        for (int j = table, d = 0; j < i; j++)
                            if (t[j] == "(") d++; else if (t[j] == ")") d--; else if (d == 0 && Is(j, "JOIN")) nested = true;
                        if (!nested) continue;
                        t.Insert(i, ")");
                        t.Insert(table, "(");
                        i += 2;
                        nestedJoins = true;
                    }
                }
                if (nestedJoins) NameColumns();
            }

            bool nestedJoins;

            // SQLite names a result column taken from a parenthesized join by its place there ("IfIndex:2") where two of its
            // tables have the column: a plain "table.column" of a select list gets its own name as alias, as SQL Server names it.
            void NameColumns()
            {
                for (int i = 0; i < t.Count; i++)
                {
                    if (!Is(i, "SELECT")) continue;
                    int item = Next(i);
                    for (int j = item, d = 0; j < t.Count; j++)
                    {
                        if (t[j] == "(") d++;
                        else if (t[j] == ")" && --d < 0) break;
                        if (d != 0 || t[j] != "," && !Is(j, "FROM")) continue;
                        int last = Prev(j);
                        if (last == Next(Next(item)) && Is(Next(item), ".") && IsWord(item) && IsWord(last))
                        { t.Insert(last + 1, " AS " + t[last]); j++; }
                        if (Is(j, "FROM")) break;
                        item = Next(j);
                    }
                }
            }

            // CONVERT(type, expr[, style]) -> CAST(expr AS type); the style is dropped.
            void Convert(int i)
            {
                int open = Next(i), close = Close(open);
                var c = Commas(open, close);
                if (c.Count == 0) return;
                var type = t.GetRange(open + 1, c[0] - open - 1);
                // The style argument is dropped, so CONVERT(nvarchar(10), d, 103) gives the date's
                // text unchanged, where SQL Server formats the date by that style.
                if (c.Count > 1) { t.RemoveRange(c[1], close - c[1]); close = c[1]; }
                t.InsertRange(close, type);
                t.InsertRange(close, Lex(" AS "));
                t.RemoveRange(open + 1, c[0] - open);
                t[i] = "CAST";
            }

            // CAST(x AS type): SQLite takes the affinity from the type name; date types keep the text as it is.
            void Cast(int i)
            {
                int open = Next(i), close = Close(open), a = -1;
                for (int j = open + 1, d = 0; j < close; j++)
                    if (t[j] == "(") d++; else if (t[j] == ")") d--; else if (d == 0 && Is(j, "AS")) a = j;
                if (a < 0) return;
                string type = t[Next(a)].Trim('[', ']').ToLowerInvariant();
                int n = Is(Next(Next(a)), "(") && int.TryParse(t[Next(Next(Next(a)))], out int len) ? len : 0;
                t.RemoveRange(a, close - a);
                // Date types other than date leave x as it is, so a number cast to datetime stays
                // a number instead of counting days from 1900-01-01 as in SQL Server. A decimal(p,
                // s) or numeric type becomes NUMERIC with no scale, so CAST(1.2345 AS
                // decimal(10,2)) keeps 1.2345 where SQL Server gives 1.23.
                if (type == "date") t[i] = "date";
                else if (type.Contains("date") || type == "time") t[i] = "";
                else if (textTypes.Contains(type) && n > 0) { t[i] = "substr"; t.InsertRange(open + 1, new[] { "CAST", "(" }); t.InsertRange(a + 2, Lex(" AS TEXT), 1, " + n)); }
                else t.InsertRange(a, Lex(textTypes.Contains(type) ? " AS TEXT" : type.Contains("int") || type == "bit" ? " AS INTEGER" :
                    type == "float" || type == "real" ? " AS REAL" : " AS NUMERIC"));
            }

            // SELECT [DISTINCT] TOP n|(n) ... -> SELECT ... LIMIT n, at the end of that SELECT.
            void Top(int i)
            {
                int n = Next(i), last = Is(n, "(") ? Close(n) : n;
                var count = t.GetRange(n, last - n + 1);
                // TOP n PERCENT becomes LIMIT -1, which SQLite reads as no limit, so every row
                // comes back where SQL Server returns n percent of them.
                if (Is(Next(last), "PERCENT")) { last = Next(last); count = new List<string> { "-1" }; }
                int e = last + 1;
                for (int d = 0; e < t.Count; e++)
                {
                    if (t[e] == "(") d++;
                    else if (t[e] == ")" && --d < 0) break;
                    else if (d == 0 && (t[e] == ";" || Is(e, "UNION") || Is(e, "EXCEPT") || Is(e, "INTERSECT"))) break;
                }
                count.InsertRange(0, Lex(" LIMIT "));
                count.Add(" ");
                t.InsertRange(e, count);
                t.RemoveRange(i, last - i + 1);
            }

            // The END of the CASE at i (step 1), or the CASE of the END at i (step -1).
            int Case(int i, int step)
            {
                for (int d = 0; i >= 0 && i < t.Count; i += step)
                    if (Is(i, step > 0 ? "CASE" : "END")) d++;
                    else if (Is(i, step > 0 ? "END" : "CASE") && --d == 0) return i;
                return i - step;
            }

            bool Boundary(int i) => i < 0 || i >= t.Count || t[i] == "," || t[i] == ";" || t[i] == "=" || t[i] == "<" || t[i] == ">" ||
                t[i] == "<=" || t[i] == ">=" || t[i] == "<>" || t[i] == "!=" || t[i] == "||" || t[i] == "&" || t[i] == "|" ||
                (char.IsLetter(t[i][0]) && keywords.Contains(t[i]));

            bool Unary(int op) { int l = Prev(op); return l < 0 || t[l] == "(" || Boundary(l) && !Is(l, "END") || "+-*/%".Contains(t[l]); }

            // a + b -> tsql_add(a, b), a - b -> tsql_sub(a, b): SQL Server decides by the operands' types whether
            // strings are joined, numbers added or days added to a date (SqlCeFunctions).
            void Arith(int p)
            {
                if (Unary(p)) return;
                int s = Prev(p);
                for (int i = s; i >= 0; i = Prev(i))
                {
                    if (t[i] == ")") i = Open(i);
                    else if (Is(i, "END")) i = Case(i, -1);
                    else if (t[i] == "+" || t[i] == "-") { if (Unary(i)) s = i; break; }
                    else if (t[i] == "(" || Boundary(i)) break;
                    s = i;
                }
                int e = Next(p);
                for (int i = e; i < t.Count; i = Next(i))
                {
                    if (t[i] == "(") i = Close(i);
                    else if (Is(i, "CASE")) i = Case(i, 1);
                    else if (t[i] == ")" || Boundary(i) || (t[i] == "+" || t[i] == "-") && !Unary(i)) break;
                    e = i;
                }
                if (e < Next(p)) return;
                t.Insert(e + 1, ")");
                t.InsertRange(s, new[] { t[p] == "+" ? "tsql_add" : "tsql_sub", "(" });
                t[p + 2] = ",";
            }

            // CREATE TABLE: an IDENTITY column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT (a table-level
            // primary key on it is dropped, one on other columns becomes UNIQUE); text columns compare case-insensitively.
            void CreateTable(int i)
            {
                int open = i; while (open < t.Count && t[open] != "(") open++;
                if (open >= t.Count) return;
                int close = Close(open);
                string identity = null;
                var starts = new List<int> { open };
                starts.AddRange(Commas(open, close));
                starts.Add(close);
                for (int k = starts.Count - 2; k >= 0; k--)
                {
                    int from = Next(starts[k]), to = starts[k + 1];
                    if (Is(from, "CONSTRAINT") || Is(from, "PRIMARY") || Is(from, "UNIQUE") || Is(from, "FOREIGN") || Is(from, "CHECK")) continue;
                    int id = from; while (id < to && !Is(id, "IDENTITY")) id++;
                    if (id < to)
                    {
                        identity = t[from].Trim('[', ']', '"');
                        int idEnd = Is(Next(id), "(") ? Close(Next(id)) : id;
                        for (int j = idEnd + 1; j < to; j++)
                            if (Is(j, "PRIMARY") && Is(Next(j), "KEY")) { t[j] = ""; t[Next(j)] = ""; }
                        // The seed and increment of IDENTITY(seed, increment) are dropped and
                        // SQLite numbers from 1 up by one, so IDENTITY(100, 10) gives 1, 2, 3 here
                        // and 100, 110, 120 in SQL Server.
                        Set(id, idEnd, "PRIMARY KEY AUTOINCREMENT");
                        int ty = Next(from);
                        Set(ty, Is(Next(ty), "(") ? Close(Next(ty)) : ty, "INTEGER");
                    }
                    else Collate(from);
                    close = Close(open);
                }
                if (identity == null) return;
                var c = Commas(open, close);
                c.Add(close);
                for (int k = c.Count - 2; k >= 0; k--)
                {
                    int from = Next(c[k]), pk = from;
                    if (Is(from, "CONSTRAINT")) pk = Next(Next(from));
                    if (!(Is(pk, "PRIMARY") && Is(Next(pk), "KEY"))) continue;
                    int cols = Next(Next(pk));
                    while (cols < c[k + 1] && t[cols] != "(") cols++;
                    var inner = Text(cols + 1, Close(cols) - 1).Replace("[", "").Replace("]", "").Replace("\"", "").Trim();
                    // A primary key turned into UNIQUE lets its columns hold NULL in SQLite, which
                    // a SQL Server primary key never allows.
                    if (inner.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)[0].Equals(identity, StringComparison.OrdinalIgnoreCase) && !inner.Contains(","))
                        t.RemoveRange(c[k], c[k + 1] - c[k]);
                    else { t[pk] = "UNIQUE"; t[Next(pk)] = ""; }
                }
            }

            // After "name type[(n)]" of a text column: COLLATE NOCASE (SQL Server compares text case-insensitively).
            void Collate(int name)
            {
                int ty = Next(name);
                if (ty >= t.Count || !textTypes.Contains(t[ty].Trim('[', ']'))) return;
                int end = Is(Next(ty), "(") ? Close(Next(ty)) : ty;
                // SQLite's NOCASE folds only ASCII letters, so 'É' = 'é' is false here, while a
                // case-insensitive SQL Server collation treats the two as equal.
                t.Insert(end + 1, " COLLATE NOCASE");
            }
        }
    }
}
