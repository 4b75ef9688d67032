// Stand-in for System.Data.SqlServerCe, which hands the work on to SQLite: the T-SQL functions SQLite lacks,
// registered with Mono.Data.Sqlite for every connection. Dates travel as text 'yyyy-MM-dd HH:mm:ss.fff'.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeFunctions
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        internal static void Register()
        {
            foreach (var type in typeof(SqlCeFunctions).GetNestedTypes(Reflection.BindingFlags.NonPublic))
                if (!type.IsAbstract) SqliteFunction.RegisterFunction(type);
        }

        static DateTime? Date(object o) =>
            o is string s ? DateTime.Parse(s, inv) : o is long || o is double ? new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(o)) : (DateTime?)null;

        static string Part(object o)
        {
            switch (o.ToString().ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                // Any other datepart, dy, dw and mcs among them, is taken as millisecond here, so
                // DATEADD(dy, 1, d) adds one millisecond; SQL Server adds a day for dy and dw and
                // raises an error for a datepart it does not know.
                default: return "millisecond";
            }
        }

        static readonly Regex dateRx = new Regex(@"^\d{4}-\d\d-\d\d( \d\d:\d\d(:\d\d(\.\d+)?)?)?$");
        static DateTime? AsDate(object o) => o is string s && dateRx.IsMatch(s) ? DateTime.Parse(s, inv) : (DateTime?)null;

        // a + b and a - b as SQL Server does them: two strings are joined, a number of days is added to or taken
        // from a date, two dates give their difference from 1900-01-01, otherwise the values are numbers.
        static object Arith(object x, object y, int sign)
        {
            if (x is DBNull || y is DBNull) return DBNull.Value;
            if (sign > 0 && x is string && y is string) return (string)x + (string)y;
            DateTime? dx = AsDate(x), dy = AsDate(y);
            if (dx != null && dy != null && sign < 0) return new DateTime(1900, 1, 1).Add(dx.Value - dy.Value).ToString(DateFormat, inv);
            if (dx != null && !(y is string)) return dx.Value.AddDays(sign * System.Convert.ToDouble(y, inv)).ToString(DateFormat, inv);
            if (dy != null && !(x is string) && sign > 0) return dy.Value.AddDays(System.Convert.ToDouble(x, inv)).ToString(DateFormat, inv);
            if (x is double || y is double || x is string s0 && s0.Contains(".") || y is string s1 && s1.Contains("."))
                return System.Convert.ToDouble(x, inv) + sign * System.Convert.ToDouble(y, inv);
            return System.Convert.ToInt64(x, inv) + sign * System.Convert.ToInt64(y, inv);
        }

        // A failing T-SQL function gives NULL: an exception must not cross SQLite's native callback.
        abstract class Fn : SqliteFunction
        {
            /// <summary>
            /// Where this returns NULL, SQL Server raises an error instead, as it does for a string
            /// that is neither a date nor a number.
            /// </summary>
            public override object Invoke(object[] a)
            {
                try { return Run(a); }
                catch (Exception) { return DBNull.Value; }
            }

            protected abstract object Run(object[] a);
        }

        [SqliteFunction(Name = "tsql_add", Arguments = 2, FuncType = FunctionType.Scalar)]
        class Add : Fn { protected override object Run(object[] a) => Arith(a[0], a[1], 1); }

        [SqliteFunction(Name = "tsql_sub", Arguments = 2, FuncType = FunctionType.Scalar)]
        class Sub : Fn { protected override object Run(object[] a) => Arith(a[0], a[1], -1); }

        [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Len : Fn
        {
            protected override object Run(object[] a) => a[0] is DBNull ? (object)DBNull.Value : (long)System.Convert.ToString(a[0], inv).TrimEnd(' ').Length;
        }

        [SqliteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
        class CharIndex : Fn
        {
            protected override object Run(object[] a) => a[0] is DBNull || a[1] is DBNull ? (object)DBNull.Value :
                (long)System.Convert.ToString(a[1], inv).IndexOf(System.Convert.ToString(a[0], inv), StringComparison.OrdinalIgnoreCase) + 1;
        }

        [SqliteFunction(Name = "NEWID", Arguments = 0, FuncType = FunctionType.Scalar)]
        class NewId : Fn
        {
            /// <summary>
            /// The id comes back as upper-case text, where SQL Server's NEWID gives a
            /// uniqueidentifier value.
            /// </summary>
            protected override object Run(object[] a) => Guid.NewGuid().ToString().ToUpperInvariant();
        }

        [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        class DateAdd : Fn
        {
            protected override object Run(object[] a)
            {
                var d = Date(a[2]);
                if (d == null || a[1] is DBNull) return DBNull.Value;
                // Convert.ToInt32 rounds a fraction half to even, so DATEADD(day, 1.5, d) adds two
                // days here, while SQL Server drops the fraction and adds one.
                int n = System.Convert.ToInt32(a[1], inv);
                DateTime r;
                switch (Part(a[0]))
                {
                    case "year": r = d.Value.AddYears(n); break;
                    case "quarter": r = d.Value.AddMonths(3 * n); break;
                    case "month": r = d.Value.AddMonths(n); break;
                    case "week": r = d.Value.AddDays(7 * n); break;
                    case "hour": r = d.Value.AddHours(n); break;
                    case "minute": r = d.Value.AddMinutes(n); break;
                    case "second": r = d.Value.AddSeconds(n); break;
                    case "millisecond": r = d.Value.AddMilliseconds(n); break;
                    default: r = d.Value.AddDays(n); break;
                }
                return r.ToString(DateFormat, inv);
            }
        }

        // Counts the boundaries crossed between the two dates, as SQL Server does.
        [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        class DateDiff : Fn
        {
            protected override object Run(object[] a)
            {
                DateTime? x = Date(a[1]), y = Date(a[2]);
                if (x == null || y == null) return DBNull.Value;
                DateTime f = x.Value, t = y.Value;
                switch (Part(a[0]))
                {
                    case "year": return (long)(t.Year - f.Year);
                    case "quarter": return (long)(t.Year * 4 + (t.Month - 1) / 3 - f.Year * 4 - (f.Month - 1) / 3);
                    case "month": return (long)(t.Year * 12 + t.Month - f.Year * 12 - f.Month);
                    case "week": return (long)((t.Date.AddDays(-(int)t.DayOfWeek) - f.Date.AddDays(-(int)f.DayOfWeek)).TotalDays / 7);
                    case "hour": return (long)(t.Date.AddHours(t.Hour) - f.Date.AddHours(f.Hour)).TotalHours;
                    case "minute": return (long)(Trunc(t, TimeSpan.TicksPerMinute) - Trunc(f, TimeSpan.TicksPerMinute)).TotalMinutes;
                    case "second": return (long)(Trunc(t, TimeSpan.TicksPerSecond) - Trunc(f, TimeSpan.TicksPerSecond)).TotalSeconds;
                    case "millisecond": return (long)(Trunc(t, TimeSpan.TicksPerMillisecond) - Trunc(f, TimeSpan.TicksPerMillisecond)).TotalMilliseconds;
                    default: return (long)(t.Date - f.Date).TotalDays;
                }
            }

            static DateTime Trunc(DateTime d, long ticks) => new DateTime(d.Ticks - d.Ticks % ticks);
        }
    }
}
