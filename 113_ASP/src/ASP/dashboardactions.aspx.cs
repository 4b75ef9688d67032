/*
 * Serves a dashboard configuration popup whose markup depends on the action query value.
 * Construction records the page's path and, once per type, its file dependencies.
 * FrameworkInitialize then builds two forms as the page's children, in a fixed order that the
 * render methods rely on by index. At render time __Render__control1 turns off caching and, only
 * on a first request, writes one of three things: a searchable multi-select list of reports, a
 * page name and image form, or three sortable report lists grouped by priority and built from the
 * Results table.
 */
namespace ASP
{
    using LS;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Configuration;
    using System.Web.Hosting;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Page handler whose two children are fixed when the tree is built: index 0 is the form
    /// holding the hidden selected field, and index 1 is the page name and image form.
    /// </summary>
    public class configuration_reports_dashboardactions_aspx : configuration_Dashboard_Dashboardactions, IHttpHandler
    {
        /// <summary>
        /// Static, so the dependency lookup in the constructor runs once for the type rather than
        /// once per instance.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Wrapped dependency set shared by all instances and handed to AddWrappedFileDependencies
        /// in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;

     
        [DebuggerNonUserCode]
        public configuration_reports_dashboardactions_aspx()
        {
            base.AppRelativeVirtualPath = "~/configuration/Reports/Dashboardactions.aspx";
            if (!__initialized)
            {
                // Both the markup file and its code file are listed, so a change to either one
                // counts as a dependency change.
                __fileDependencies = base.GetWrappedFileDependencies(new string[] { "~/configuration/Reports/Dashboardactions.aspx", "~/configuration/Reports/Dashboardactions.aspx.cs" });
                __initialized = true;
            }
        }

        [DebuggerNonUserCode]
        private HtmlForm __BuildControl__control2()
        {
            // Builds the form placed at page index 0. Its only content is the hidden input named
            // selected, which the addreport script fills with a JSON array of chosen report ids.
            HtmlForm form1 = new HtmlForm();
            IParserAccessor accessor1 = form1;
            accessor1.AddParsedSubObject(new LiteralControl("\n      <input type=\"hidden\" name=\"selected\" id=\"selected\"/>\n  "));
            return form1;
        }

        [DebuggerNonUserCode]
        private TextBox __BuildControlpagename()
        {
            TextBox box1 = new TextBox();
            // Stores the box in the pagename field as well as returning it, so code using the
            // field reaches the same control that ends up inside the form.
            this.pagename = box1;
            box1.ApplyStyleSheetSkin(this);
            box1.ID = "pagename";
            box1.Attributes.Add("style", "width:200px;");
            box1.CssClass = "required";
            return box1;
        }
        [DebuggerNonUserCode]
        private TextBox __BuildControlpageimage()
        {
            TextBox box1 = new TextBox();
            // Stored in the pageimage field before styling, for the same reason as pagename.
            this.pageimage = box1;
            box1.ApplyStyleSheetSkin(this);
            box1.CssClass = "jqimgchange nospecialsigns";
            box1.ID = "pageimage";
            // Defaults to dashboardsm.gif, the same file the preview image in __Render__control3
            // starts with, so the text and the preview agree on first display.
            box1.Text = "dashboardsm.gif";
            box1.Attributes.Add("style", "width:200px;");
            return box1;
        }

        [DebuggerNonUserCode]
        private HtmlForm __BuildControl__control3()
        {
            HtmlForm form1 = new HtmlForm();
            form1.Attributes.Add("class", "frmConfigPopup");
            // Adding pagename before pageimage fixes them at Controls[0] and Controls[1], the
            // indices __Render__control3 uses. Swapping the two calls would swap the fields in the
            // table.
            TextBox box1 = this.__BuildControlpagename();
            IParserAccessor accessor1 = form1;
            accessor1.AddParsedSubObject(box1);
            TextBox box2 = this.__BuildControlpageimage();
            accessor1.AddParsedSubObject(box2);
            // The form no longer renders its children in plain order; __Render__control3 places
            // each child inside table markup instead.
            form1.SetRenderMethodDelegate(new RenderMethod(this.__Render__control3));
            return form1;
        }

        /// <summary>
        /// Writes a two-row table: the name box, then the image box beside a preview img. The
        /// addpage script updates that preview through its id, examplepageimg.
        /// </summary>
        private void __Render__control3(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\n      <table>\n        <tr>\n            <td><label style=\"width:80px;\">Page Name: </label></td>\n            <td>");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("</td>\n            <td>&nbsp;</td>\n        </tr>\n        <tr>\n            <td><label style=\"width:80px;\">Image: </label></td>\n            <td>");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("</td>\n            <td><img id=\"examplepageimg\" alt=\"\" src=\"");
            // General.PathPrefix() comes before every image and post path on this page, so all of
            // them share one root.
            __w.Write(General.PathPrefix());
            __w.Write("images/dashboardsm.gif\"/></td>\n        </tr>\n      </table>\n  ");
        }

        [DebuggerNonUserCode]
        private void __BuildControlTree(configuration_reports_dashboardactions_aspx __ctrl)
        {
            // Sets page options first, then attaches both forms. The order of the two
            // AddParsedSubObject calls sets the indices that __Render__control1 reads.
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            HtmlForm form1 = this.__BuildControl__control2();
            IParserAccessor accessor1 = __ctrl;
            accessor1.AddParsedSubObject(form1);
            HtmlForm form2 = this.__BuildControl__control3();
            accessor1.AddParsedSubObject(form2);
            // Page output goes through __Render__control1 rather than rendering the children in
            // order, so a form appears only when a branch renders it.
            __ctrl.SetRenderMethodDelegate(new RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Picks the output from the action value after lowercasing it, so AddReport and addreport
        /// both match. The action parameter must be present, because ToLower is called on it
        /// directly. An unknown action, or any postback, writes nothing after the headers.
        /// </summary>
        private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
        {
            // These three settings together keep browsers and proxies from reusing an earlier
            // dialog body when the popup is opened again.
            base.Response.CacheControl = "no-cache";
            base.Response.AddHeader("Pragma", "no-cache");
            base.Response.Expires = -1;
            if ((base.Request["action"].ToLower() == "addreport") && !base.IsPostBack)
            {
                // The dialog's first button starts disabled and labelled Add. Clicking an item
                // toggles its selected class; the ids of all selected items then go into the
                // hidden selected field as JSON, and the button reads Add (n). For example,
                // choosing two reports gives Add (2), and unchoosing both disables the button
                // again. The search box hides every item and shows again those whose lowercased
                // text contains the typed text.
                __w.Write("\n  \n  <script type=\"text/javascript\">\n     \n      $(\".ui-dialog-buttonset\").children().first().addClass(\"ui-state-disabled\");\n      $(\".ui-dialog-buttonset\").children().first(\"button\").prop(\"disabled\", true);\n\n      \n\n      $(\".ui-dialog-buttonset\").children().first().find(\".ui-button-text\").html(\"Add\");\n\n      $(\".popupselect li\").off(\"click\");\n      $(\".popupselect li\").on(\"click\", function (event) {\n          event.preventDefault();\n          if ($(this).hasClass(\"selected\")) $(this).removeClass(\"selected\");\n          else $(this).addClass(\"selected\");\n\n          var selectedrows = new Array();\n          $(\".popupselect li.selected\").each(function (key, value) {\n              selectedrows.push($(this).prop(\"id\"));\n          });\n          $(\"#selected\").prop(\"value\", JSON.stringify(selectedrows));//add to form\n          $(\".ui-dialog-buttonset\").children().first().find(\".ui-button-text\").html(\"Add (\" + selectedrows.length + \")\");\n          if (selectedrows.length > 0) {\n              $(\".ui-dialog-buttonset\").children().first().removeClass(\"ui-state-disabled\");\n              $(\".ui-dialog-buttonset\").children().first(\"button\").prop(\"disabled\", false);\n          } \n          else {\n              $(\".ui-dialog-buttonset\").children().first().addClass(\"ui-state-disabled\");\n              $(\".ui-dialog-buttonset\").children().first(\"button\").prop(\"disabled\", true);\n          }\n      });\n\n     \n\n      //Searchbar start\n      var searchbar = \"<div id='searchbar' style='background-color: #ffffff; border-bottom: 1px solid #999999; padding: 3px;'><label>Search: </label><input id='dialogsearch' type='text'/></div>\";\n      $(\"#DialogLoader\").before(searchbar);\n      var abbrs = {};//cache\n      $('ul.popupselect li').each(function (i,value) {\n          if (this.firstChild != null) {\n              abbrs[this.firstChild.nodeValue.toLowerCase()] = i;\n          }\n         \n          \n      });\n\n\n\n      $('#dialogsearch').focus().keyup(function (e) {\n          if (this.value.length >= 1) {\n              $('ul.popupselect li').hide();\n              var filterBy = this.value.toLowerCase();\n              for (var abbr in abbrs) {\n                  if (abbr.indexOf(filterBy) !== -1) {\n                      var li = abbrs[abbr];\n                      $('ul.popupselect li:eq(' + li + ')').show();\n                  }\n              }\n          } else {\n              $('ul.popupselect li').show();\n          }\n          /*\n          if (e.keyCode == 13) {\n              $(this).val('');\n              $('ul.popupselect li').show();\n          }\n          */\n      });\n\n   \n\n  </script>\n  <style type=\"text/css\">\n      \n      #DialogLoader {\n          overflow-x: hidden;         \n          \n      }\n      .popupselect {\n        width: 610px;\n        list-style: none;\n        padding: 0px;\n        margin: 0px;\n        cursor: pointer;\n        -webkit-touch-callout: none;\n        user-select: none;\n      }\n      .popupselect span {\n\n      }\n      .popupselect li\n      {\n        padding-left: 5px;  \n        display: block;\n        float: left;\n        width: 100%;\n        height: 18px;\n        text-overflow:ellipsis; \n        overflow:hidden;\n      }\n      \n      .selected {\n          color: HighlightText;\n          background-color: Highlight;\n      }\n      #DialogLoader {\n          padding: 0px;\n      }\n      #popupcont {\n          min-height: 400px;          \n      }\n  </style>\n  ");
                // Renders the form with the hidden selected field, which the script above writes
                // into.
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\n\n  <div id=\"popupcont\">\n  <ul class=\"popupselect\">\n  ");
                // Writes one list item per Results row. The item id carries Reportquery and the
                // text carries Reporttitle, both HTML-encoded, so the JSON in selected holds
                // Reportquery values.
                foreach (DataRow row1 in base.Results.Rows)
                {
                    __w.Write("\n  \n       <li id=\"");
                    __w.Write(HttpUtility.HtmlEncode(row1["Reportquery"]));
                    __w.Write("\">");
                    __w.Write(HttpUtility.HtmlEncode(row1["Reporttitle"]));
                    __w.Write("</li>\n  \n  \n  ");
                }
                __w.Write("\n  </ul>\n  </div>\n");
            }
            else if ((base.Request["action"].ToLower() == "addpage") && !base.IsPostBack)
            {
                // When focus leaves the image box, the preview src becomes the prefix plus images/
                // plus the typed name. For example, typing chart.gif points it at images/chart.gif
                // under the prefix.
                __w.Write("\n    <script type=\"text/javascript\">\n        $(document).on('focusout', '.jqimgchange', function () {\n            $('#examplepageimg').attr('src', '");
                __w.Write(General.PathPrefix());
                __w.Write("images/' + $(this).val());\n        });\n    </script>\n  ");
                // Renders the name and image form at index 1; the form with the hidden selected
                // field is not rendered in this branch.
                parameterContainer.Controls[1].RenderControl(__w);
                __w.Write("\n  \n  \n  ");
            }
            else if ((base.Request["action"].ToLower() == "showdashboarddetails") && !base.IsPostBack)
            {
                // Every write of the id goes through int.Parse, so a missing or non-numeric id
                // throws. The parsed number keys the pagedetails_ container, the sortable selector
                // and the three list ids, so all of these agree.
                __w.Write("\n  \n  <script type=\"text/javascript\">\n      $(\"#pagedetails_");
                __w.Write(int.Parse(base.Request["id"]));
                // Items carrying ui-state-disabled, such as dummyli below, are left out of
                // sorting.
                __w.Write(" .connectedSortable\").sortable({\n      //connectWith: \".connectedSortable\",\n          placeholder: \"ui-state-highlight\",\n          items: \"li:not(.ui-state-disabled)\",\n          zIndex: 5,\n          beforeStop: function (event, ui) {\n              $(ui.item).effect(\"highlight\", 2000);\n          } //animation\n      }).disableSelection();\n\n      //Save to DB after sortupdate\n      $(\"#pagedetails_");
                __w.Write(int.Parse(base.Request["id"]));
                // Unbinding before binding keeps repeated loads of these details from stacking
                // handlers, which would post the same order change more than once.
                __w.Write(" .connectedSortable\").unbind(\"sortupdate\");\n      $(\"#pagedetails_");
                __w.Write(int.Parse(base.Request["id"]));
                // After a reorder, the list's own id (for example sort2_5) goes to saveprior in
                // the query string, and the serialized order goes in the body.
                __w.Write(" .connectedSortable\").bind(\"sortupdate\", function (event, ui) {\n          var order = $(this).sortable(\"serialize\");\n          var id = $(this).prop(\"id\");\n          //save to DB\n          $.post(\"");
                __w.Write(General.PathPrefix());
                __w.Write("Configuration/Reports/Dashboardactions.aspx?action=saveprior&id=\" + id, order, 'json').fail(function (data) {\n              // CustomAlert(\"save: \" + order.toString());\n          });\n      });\n       \n       //hide for toggle\n      $(\"#pagedetails_");
                __w.Write(int.Parse(base.Request["id"]));
                __w.Write("\").show();\n\n  </script>\n  \n  \n  \n     <a href=\"#\" class=\"showdetails\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/collapse.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px\"/>&nbsp;Hide details</a>\n            <div class=\"pagedetails\" id=\"pagedetails_");
                __w.Write(int.Parse(base.Request["id"]));
                __w.Write("\">\n                           <div class=\"lijntje\">\n                <span class=\"grr\"> High priority </span>\n                <span>Color</span>\n                <a href=\"#\" class=\"addrep btn\"><img src=\"");
                __w.Write(General.PathPrefix());
                // Three lists follow, for Priority 1, 2 and 3 under the headings High priority,
                // Important and Informational. Rows with any other Priority value appear in none
                // of them.
                __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add report</a>\n            </div>\n\n            <ul id=\"sort1_");
                __w.Write(int.Parse(base.Request["id"]));
                __w.Write("\" class=\"connectedSortable\">\n \n            ");
                // Priority is matched on its string form, and rows within the group are ordered by
                // Sortorder.
                foreach (DataRow row2 in (
                    from o in
                        (from id in base.Results.AsEnumerable()
                         where id["Priority"].ToString() == "1"
                         select id)
                    orderby o["Sortorder"]
                    select o))
                {
                    __w.Write("\n                <li id=\"");
                    // The item id repeats HomepageID around an underscore, giving for example
                    // 12_12. sortable('serialize') splits ids at that underscore, so this item
                    // adds 12[]=12 to the posted order.
                    __w.Write(row2["HomepageID"]);
                    __w.Write("_");
                    __w.Write(row2["HomepageID"]);
                    __w.Write("\">\n                    <span class=\"sorttext\">");
                    __w.Write(HttpUtility.HtmlEncode(row2["Reporttitle"]));
                    __w.Write("</span>\n                    <div><input id=\"");
                    // The checkbox id is the bare HomepageID, unlike the doubled id on its list
                    // item.
                    __w.Write(row2["HomepageID"]);
                    __w.Write("\" title=\"showcolor\" class=\"showcolor\" ");
                    // Showcolor is cast straight to bool, so a null value in that column throws
                    // instead of rendering an unchecked box.
                    if ((bool)row2["Showcolor"])
                    {
                        __w.Write(" checked=\"checked\" ");
                    }
                    __w.Write(" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=\"up\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class=\"removerep\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/delete16.png\" /></a>\n                </li>\n            ");
                }
                // dummyli is empty and carries ui-state-disabled, so sortable skips it. It is
                // written only at the end of the first list.
                __w.Write("\n                <li id=\"dummyli\" class=\"dummy ui-state-disabled\">\n                    <span class=\"sorttext\"></span>\n                    <div><input id=\"\" class=\"showcolor\" checked=\"checked\" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=\"up\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class=\"removerep\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/delete16.png\" /></a>\n                </li>\n\n            </ul>\n            \n            <div class=\"lijntje\">\n                <span class=\"grr\"> Important </span>\n                <span>Color</span>\n                <a href=\"#\" class=\"addrep btn\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add report</a>\n            </div>\n              <ul id=\"sort2_");
                __w.Write(int.Parse(base.Request["id"]));
                __w.Write("\" class=\"connectedSortable\">\n\n            ");
                // Same item markup as the first group, for Priority 2.
                foreach (DataRow row3 in (
                    from o in
                        (from id in base.Results.AsEnumerable()
                         where id["Priority"].ToString() == "2"
                         select id)
                    orderby o["Sortorder"]
                    select o))
                {
                    __w.Write("\n                <li id=\"");
                    __w.Write(row3["HomepageID"]);
                    __w.Write("_");
                    __w.Write(row3["HomepageID"]);
                    __w.Write("\">\n                    <span class=\"sorttext\">");
                    __w.Write(HttpUtility.HtmlEncode(row3["Reporttitle"]));
                    __w.Write("</span>\n                     <div><input id=\"");
                    __w.Write(row3["HomepageID"]);
                    __w.Write("\" class=\"showcolor\" ");
                    if ((bool)row3["Showcolor"])
                    {
                        __w.Write(" checked=\"checked\" ");
                    }
                    __w.Write(" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=\"up\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class=\"removerep\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/delete16.png\" /></a>\n                </li>\n            ");
                }
                __w.Write("\n\n            </ul>\n                        <div class=\"lijntje\">\n                <span class=\"grr\"> Informational </span>\n                <span>Color</span>\n                <a href=\"#\" class=\"addrep btn\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add report</a>\n            </div>\n            <ul id=\"sort3_");
                __w.Write(int.Parse(base.Request["id"]));
                __w.Write("\" class=\"connectedSortable\">\n\n            ");
                // Priority 3, rendered the same way, with no dummy item after it.
                foreach (DataRow row4 in (
                    from o in
                        (from id in base.Results.AsEnumerable()
                         where id["Priority"].ToString() == "3"
                         select id)
                    orderby o["Sortorder"]
                    select o))
                {
                    __w.Write("\n                <li id=\"");
                    __w.Write(row4["HomepageID"]);
                    __w.Write("_");
                    __w.Write(row4["HomepageID"]);
                    __w.Write("\">\n                    <span class=\"sorttext\">");
                    __w.Write(HttpUtility.HtmlEncode(row4["Reporttitle"]));
                    __w.Write("</span>\n                    <div><input id=\"");
                    __w.Write(row4["HomepageID"]);
                    __w.Write("\" class=\"showcolor\" ");
                    if ((bool)row4["Showcolor"])
                    {
                        __w.Write(" checked=\"checked\" ");
                    }
                    __w.Write(" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=\"up\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class=\"removerep\"><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/delete16.png\" /></a>\n                </li>\n            ");
                }
                // Closes the third list and the pagedetails container opened after the Hide
                // details link.
                __w.Write("\n\n            </ul>\n            </div>\n  \n\n\n  ");
            }
        }

        [DebuggerNonUserCode]
        protected override void FrameworkInitialize()
        {
            // Builds the control tree before registering dependencies, so both forms exist before
            // any later page stage runs.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            base.AddWrappedFileDependencies(__fileDependencies);
            // Turns on request validation, so later reads of form, query string and cookie values
            // are checked when accessed.
            base.Request.ValidateInput();
        }

        [DebuggerNonUserCode]
        public override int GetTypeHashCode()
        {
            // Returns the same constant on every call, so all instances of this page type report
            // one hash.
            return -2070344909;
        }

        [DebuggerNonUserCode]
        public override void ProcessRequest(HttpContext context)
        {
            // Passes the request straight to the base page pipeline, which then reaches
            // FrameworkInitialize and the render delegates.
            base.ProcessRequest(context);
        }
    }
}
