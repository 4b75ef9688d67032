/*
 * Renders a vendor widget: a table of computer manufacturers with totals, three per row, each with
 * a hidden nested list of its models and counts. Vendor and model entries link to reports.
 * Page_Load writes an inline script first, then the markup. For each vendor row from
 * "web50computervendortotal" it runs "web50Getmodels" with that vendor as @manufacturer.
 * TabControlID is appended to every element id and selector, so each instance's script binds only
 * to its own table and link.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

public class widgets_compmodel : LS.BaseControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewComputer);
        // tel counts the vendors written so far and decides where table rows open and close.
        int tel = 0;
        DataTable dtbl = LS.DB.ExecuteObject("web50computervendortotal", true);
        // One table object is reused for each vendor's models.
        DataTable dtblINFO = new DataTable();

        Write("\n<script type=\"text/javascript\">\n    $(document).on('click', '#compmodelwidget");
        Write(TabControlID);
        // Clicking an expander flips its data-collapsed attribute between '0' (expanded) and '1'
        // and swaps the expand/collapse icon. It also shows or hides the table inside the cell
        // that follows the expander's own cell.
        Write(" .compmodelwidgetexpander', function () {\n        if ($(this).attr('data-collapsed') != '0') {\n            $(this).attr('data-collapsed', '0');\n            $(this).find('img:first-child').attr('src', '");
        Write(LS.General.PathPrefix());
        Write("images/collapse.gif');\n            $(this).parent().next().find('> table').show();\n        }\n        else {\n            $(this).attr('data-collapsed', '1');\n            $(this).find('img:first-child').attr('src', '");
        Write(LS.General.PathPrefix());
        // On ready, if the table is wider than its parent, the third and fourth cells of each
        // element with class compmodelwidget are copied into new two-cell rows. Those rows are
        // appended to the table body and the cells are removed from their original row, giving a
        // narrower layout.
        Write("images/expand.gif');\n            $(this).parent().next().find('> table').hide();\n        }\n    });\n\n    $(document).ready(function () {\n        if ($('#compmodelwidget");
        Write(TabControlID);
        Write("').width() > $('#compmodelwidget");
        Write(TabControlID);
        Write("').parent().width()) {\n            var rows = '';\n\n            $('#compmodelwidget");
        Write(TabControlID);
        Write(" .compmodelwidget').each(function () {\n                rows += '<tr><td width=\"35\" align=\"left\" valign=\"top\">' + $(this).find('> td:nth-child(3)').html() + '</td>';\n                rows += '<td align=\"left\" valign=\"top\">' + $(this).find('> td:nth-child(4)').html() + '</td></tr>';\n                $(this).find('> td:nth-child(4)').remove();\n                $(this).find('> td:nth-child(3)').remove();\n            });\n            $('#compmodelwidget");
        Write(TabControlID);
        Write(" > tbody').append(rows);\n        }\n    });\n\n    $(document).on('click', '#compmodelwidgetshow");
        Write(TabControlID);
        // The link text doubles as its state. When it reads Show all, every collapsed expander is
        // clicked and the text becomes Hide all; otherwise every expanded one is clicked back.
        Write("', function (e) {\n        e.preventDefault();\n        if ($(this).html() == 'Show all') {\n            $('#compmodelwidget");
        Write(TabControlID);
        Write(" .compmodelwidgetexpander').each(function () {\n                if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');\n            });\n            $(this).html('Hide all');\n        }\n        else {\n            $('#compmodelwidget");
        Write(TabControlID);
        Write(" .compmodelwidgetexpander').each(function () {\n                if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');\n            });\n            $(this).html('Show all');\n        }\n    });\n</script>\n\n<div class=\"dragbox-content\">\n    <a href=\"#\" id=\"compmodelwidgetshow");
        Write(TabControlID);
        Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"compmodelwidget");
        Write(TabControlID);
        Write("\" style=\"margin-top: 5px;\">\n      \n        ");
        foreach (DataRow mrow in dtbl.Rows)
        {
            // Opens a row before every third vendor. For example, with tel running 0 to 5, rows
            // open at 0 and 3 and close at 2 and 5, giving two rows of three.
            if (tel % 3 == 0)
            {
                Write("\n            <tr class=\"compmodelwidgetrow\">\n                ");
            }
            Write("\n                <td width=\"10\" align=\"left\" valign=\"top\">\n                    <div class=\"compmodelwidgetexpander\" style=\"width: 35px;\">\n                        <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
            Write(LS.General.PathPrefix());
            Write("images/expand.gif\" align=\"top\"> \n                        <img src=\"");
            Write(LS.General.PathPrefix());
            Write("images/vendor.png\" width=\"16\" height=\"16\" />\n                    </div> \n                </td>\n                <td align=\"left\" valign=\"top\"><span class=\"bigt\"><a href=\"");
            Write(LS.General.PathPrefix());
            // The vendor is URL-encoded both in the report title and in the @vendor parameter, so
            // spaces or ampersands in a name don't split the query string.
            Write("Report/report.aspx?det=Web50findbyvendor&amp;title=Computer Manufacturer  ");
            Write(Server.UrlEncode(mrow["Vendor"].ToString()));
            Write("&amp;@vendor=");
            Write(Server.UrlEncode(mrow["Vendor"].ToString()));
            Write("\">\n                                                                     ");
            // An empty vendor still gets a link, with an empty @vendor, labelled Blank vendor so
            // there is visible text to click.
            if (mrow["Vendor"].ToString() == "")
            {
                Write("\n                                                                         Blank vendor\n                                                                     ");
            }
            else
            {
                Write(HttpUtility.HtmlEncode(mrow["Vendor"]));
                Write("\n                                                                     ");
            }
            Write("\n                                                                 </a> <span class=\"lg\">(");
            Write(HttpUtility.HtmlEncode(mrow["Total"]));
            Write(")</span></span><br />\n                    ");
            // Clearing the table first matters if the model query throws. The empty catch then
            // leaves an empty table, so this vendor gets an empty model list instead of the
            // previous vendor's models.
            dtblINFO.Reset();
            try
            {
                dtblINFO = LS.DB.ExecuteObject("web50Getmodels", true, LS.DB.NewDBParameter("@manufacturer", mrow["Vendor"]));
            }
            catch {}
            // The model list starts hidden; the expander script shows it.
            Write("\n                    <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" style=\"display: none;\">\n                        ");
            foreach (DataRow drow in dtblINFO.Rows)
            {
                Write("\n                            <tr>\n                                <td><img src=\"");
                Write(LS.General.PathPrefix());
                Write("images/modelsm.png\" width=\"10\" height=\"10\" /></td>\n                                <td><a href=\"");
                Write(LS.General.PathPrefix());
                Write("Report/report.aspx?det=web50findbyvendorandmodel&amp;title=Computer model ");
                // The model link carries both vendor and model, so the report filters on the pair.
                Write(Server.UrlEncode(mrow["Vendor"].ToString()));
                Write(" ");
                Write(Server.UrlEncode(drow["themodel"].ToString()));
                Write("&amp;@vendor=");
                Write(Server.UrlEncode(mrow["Vendor"].ToString()));
                Write("&amp;@model=");
                Write(Server.UrlEncode(drow["themodel"].ToString()));
                Write("\">\n                                        ");
                if (drow["themodel"].ToString() == "")
                {
                    Write("\n                                            Blank model\n                                        ");
                }
                else
                {
                    Write(HttpUtility.HtmlEncode(drow["themodel"]));
                    Write("\n                                        ");
                }
                Write("\n                                    </a> <span class=\"lg\">(");
                // The model count comes from the lower-case total column of the model query,
                // unlike the vendor query's Total.
                Write(HttpUtility.HtmlEncode(drow["total"]));
                Write(")</span></td>\n                            </tr>\n                        ");
            }
            Write("\n                    </table>\n                    <br /></td>\n                ");
            // Closes the row after the third vendor of each group.
            if (tel % 3 == 2)
            {
                Write("\n                    </tr>\n                ");
            }
            tel++;
        }
        Write("\n    </table>\n</div>\n");
        dtblINFO = null;
    }

    private void Write(object value)
    {
        Response.Write(value);
    }
}
