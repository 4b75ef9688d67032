using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using LS.WS.Exclude;

namespace LS.CF
{
    public static partial class LicenseActions
    {
        /// <summary>The fields that each information tab's Save posts back (form field, column, kind: text, price, number,
        /// check or date), the table it saves to and its key. A field that the tab leaves disabled isn't posted and keeps its value.</summary>
        private static readonly Dictionary<string, string[]> InfoTabs = new Dictionary<string, string[]>
        {
            { "getinfo", new[] { "tblSqlLicenses", "LicenseID", "Priceperlicense:Priceperlicense:price", "LicenseType:LicenseType:number", "LicenseTypeComments:LicenseTypeComments:text",
                "LicenseContract:LicenseContract:check", "LicenseExpiration:LicenseExpiration:date", "LicenseContact:LicenseContact:text", "LicenseOwner:LicenseOwner:text", "Comments:Comments:text" } },
            { "getosinfo", new[] { "tblOsLicenses", "OSLicenseID", "Priceperlicense:Priceperlicense:price", "LicenseContact:LicenseContact:text", "LicenseOwner:LicenseOwner:text", "Comments:Comments:text" } },
            { "getsqlinfo", new[] { "tblSqlLicenses", "LicenseID", "PriceperlicenseSQL:PricePerServer:price", "LicenseTypeSQL:LicenseType:number", "LicenseTypeComments:LicenseTypeComments:text",
                "SharedCALs:SharedCAL:check", "NrOfTerms:NrOfTerms:number", "PricePerTerm:PricePerTerm:price", "LicenseExpirationSQL:LicenseExpiration:date",
                "LicenseContact:LicenseContact:text", "LicenseOwner:LicenseOwner:text", "Comments:Comments:text" } }
        };

        /// <summary>Saves an information tab posted back to its action (the answer is the JSON that the tab's script reads);
        /// false for the actions that post nothing to save.</summary>
        private static bool Save(HttpContext context, string action, string id)
        {
            string[] tab;
            if (action == null || !InfoTabs.TryGetValue(action, out tab)) return false;
            var result = new JsReturnObject { Action = action };
            HttpRequest request = context.Request;
            var sets = new List<string>();
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@id", int.Parse(id)) };
            foreach (string[] field in tab.Skip(2).Select(x => x.Split(':')))
            {
                string value = request.Form[field[0]];
                if (value == null && field[2] != "check") continue;
                object parsed = Parse(value, field[2]);
                if (parsed == null)
                {
                    result.Error = true;
                    result.Emsg = "'" + value + "' is not a valid " + (field[2] == "date" ? "date" : "number") + ".";
                    break;
                }
                sets.Add(field[1] + " = @p" + sets.Count);
                parameters.Add(DB.NewDBParameter("@p" + (sets.Count - 1), parsed));
            }
            if (!result.Error) DB.ExecuteNonQuery("UPDATE " + tab[0] + " SET " + string.Join(", ", sets) + " WHERE " + tab[1] + " = @id", parameters.ToArray());
            context.Response.Write(result.GetJson());
            context.Response.End();
            return true;
        }

        /// <summary>A posted value as its column keeps it (an empty date is none), or null when it can't be read.</summary>
        private static object Parse(string value, string kind)
        {
            decimal number;
            DateTime date;
            switch (kind)
            {
                case "check":
                    return value == "on";
                case "price":
                case "number":
                    if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number)) return null;
                    return kind == "price" ? (object)number : decimal.ToInt32(number);
                case "date":
                    if (value.Trim() == "") return DBNull.Value;
                    return DateTime.TryParseExact(value.Trim(), User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (object)date : null;
                default:
                    return value;
            }
        }
    }
}
