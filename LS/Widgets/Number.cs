/*
 * Builds the number widget's view model. It saves or loads the posted settings under the widget's
 * id, then fills the model from the state, or from defaults that count tblAssets rows. It lists
 * the reports and scanned tables and computes one number. A report query runs only when it is one
 * of the listed tsysreports queries. A table is queried only when GetTables lists it, and a column
 * is aggregated only when GetColumns lists it; otherwise the table's rows are counted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using LS.Enums;
using LS.Models.ViewModels.Widgets;

namespace LS.Widgets
{
    /// <summary>
    /// The number widget: one number with its title and icon, the row count of a report (tsysreports) or of a table, or
    /// the sum, minimum or maximum of a table's column. Its settings (numbertitle, numbericon, isreport, reportquery,
    /// tablename, columnname, columnagg, each with the widget's id) are its state.
    /// </summary>
    public static class Number
    {
        public static NumberViewModel Load(ref HtmlForm WidgetForm)
        {
            var page = (BaseControl)HttpContext.Current.CurrentHandler;
            HttpRequest request = HttpContext.Current.Request;
            // The id suffix keeps the fields of several number widgets on one page apart.
            int id = page.TabControlID;
            WidgetForm.Action = page.FormAction;
            if (page.IsSaveState())
            {
                page.State = new XElement("state",
                    new XElement("title", request["numbertitle" + id] ?? ""),
                    new XElement("icon", request["numbericon" + id] ?? ""),
                    new XElement("isreport", request["isreport" + id] == "1"),
                    new XElement("reportquery", request["reportquery" + id] ?? ""),
                    new XElement("tablename", request["tablename" + id] ?? ""),
                    new XElement("columnname", request["columnname" + id] ?? ""),
                    new XElement("columnagg", request["columnagg" + id] ?? ""));
                page.SaveState();
            }
            else
                page.LoadState();
            XElement state = page.State;
            // With no state, the model shows the row count of tblAssets under the title "Assets".
            var model = new NumberViewModel
            {
                NumberTitle = state == null ? "Assets" : (string)state.Element("title"),
                Icon = state == null ? "" : (string)state.Element("icon"),
                IsReport = state != null && (bool)state.Element("isreport"),
                ReportQuery = state == null ? "" : (string)state.Element("reportquery"),
                TableName = state == null ? "tblAssets" : (string)state.Element("tablename"),
                ColumnName = state == null ? "" : (string)state.Element("columnname"),
                Tables = GetTables()
            };
            ColumnAggregationType agg;
            // Enum.TryParse also accepts numeric text such as "7" that names no member, so
            // IsDefined rejects it. ColumnAgg otherwise keeps the model's default.
            if (state != null && Enum.TryParse((string)state.Element("columnagg"), out agg) && Enum.IsDefined(typeof(ColumnAggregationType), agg)) model.ColumnAgg = agg;
            // Reports is keyed by query, so a duplicate query keeps the last title read.
            foreach (DataRow row in DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports ORDER BY Reporttitle").Rows)
                model.Reports[row["Reportquery"].ToString()] = row["Reporttitle"].ToString();

            if (model.IsReport)
            {
                // Only a query found among the listed reports is run, and its number is the
                // returned row count.
                if (model.Reports.ContainsKey(model.ReportQuery))
                    model.NumberValue = DB.ExecuteObject(model.ReportQuery, false).Rows.Count;
            }
            else if (model.Tables.Contains(model.TableName, StringComparer.OrdinalIgnoreCase))
            {
                // An empty column name or one the table lacks falls back to COUNT(*). Table and
                // column matches ignore case.
                string sql = string.IsNullOrEmpty(model.ColumnName) || !GetColumns(model.TableName).Contains(model.ColumnName, StringComparer.OrdinalIgnoreCase)
                    ? "SELECT COUNT(*) FROM [" + model.TableName + "]"
                    : "SELECT " + model.ColumnAgg + "([" + model.ColumnName + "]) FROM [" + model.TableName + "]";
                object value = DB.ExecuteScalar(sql, false);
                double number;
                // The value is turned into invariant text and parsed back, so any numeric type
                // becomes a double. A DBNull result, such as MAX over an empty table, gives an
                // empty string that fails to parse, and NumberValue stays unset.
                if (value != null && double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number))
                    model.NumberValue = number;
            }
            return model;
        }

        /// <summary>The tables of scanned data (tbl...) that the widget counts in.</summary>
        public static List<string> GetTables()
        {
            // Only base tables whose names start with "tbl" are returned; both 'TABLE' and 'BASE
            // TABLE' are accepted as the type.
            return DB.ExecuteDataset("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE IN ('TABLE', 'BASE TABLE') AND TABLE_NAME LIKE 'tbl%' ORDER BY TABLE_NAME")
                .Rows.Cast<DataRow>().Select(row => row["TABLE_NAME"].ToString()).ToList();
        }

        /// <summary>The columns of <paramref name="table"/>, one of <see cref="GetTables"/>.</summary>
        public static List<string> GetColumns(string table)
        {
            // TOP 0 returns the schema without any rows, so the column names come without reading
            // data.
            return DB.ExecuteDataset("SELECT TOP 0 * FROM [" + table + "]").Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToList();
        }
    }
}
