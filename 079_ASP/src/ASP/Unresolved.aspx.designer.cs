namespace ASP
{


    /// <summary>
    /// widgets_unresolved_aspx class
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageCorePreCompileWorker", "17.0.0.0")]
    public class widgets_unresolved_aspx : Widgets_Unresolved, global::System.Web.IHttpHandler
    {
        private static bool @__initialized = false;

        private static object @__fileDependencies = null;

        public widgets_unresolved_aspx() 
        {
            AppRelativeVirtualPath = "~/Widgets/Unresolved.aspx";
            if ((widgets_unresolved_aspx.@__initialized == false)) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/Widgets/Unresolved.aspx";
                dependencies[1] = "~/Widgets/Unresolved.aspx.cs";
                widgets_unresolved_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_unresolved_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Build Control Tree
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputCheckBox __BuildControlinitial() {
            global::System.Web.UI.HtmlControls.HtmlInputCheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputCheckBox();
            this.@initial = @__ctrl;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "checkbox");
            @__ctrl.ID = "initial";
            @__ctrl.Name = "initial";
            return @__ctrl;
        }
        
        /// <summary>
        /// Build Control Tree
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputCheckBox __BuildControlresolved() {
            global::System.Web.UI.HtmlControls.HtmlInputCheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputCheckBox();
            this.@resolved = @__ctrl;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "checkbox");
            @__ctrl.ID = "resolved";
            @__ctrl.Name = "resolved";
            return @__ctrl;
        }
        
        /// <summary>
        /// Build Control Tree
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText __BuildControlslawidgetheight() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.@slawidgetheight = @__ctrl;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "slawidgetheight";
            @__ctrl.Name = "slawidgetheight";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "number");
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 50px;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Build Control Tree
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button __BuildControlsave() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.@save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            return @__ctrl;
        }

        /// <summary>
        /// Build Control Tree
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.@WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            @__ctrl.Target = "frmwidget";
            global::System.Web.UI.HtmlControls.HtmlInputCheckBox __ctrl1;
            __ctrl1 = this.__BuildControlinitial();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlInputCheckBox __ctrl2;
            __ctrl2 = this.__BuildControlresolved();
            @__parser.AddParsedSubObject(__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl3;
            __ctrl3 = this.__BuildControlslawidgetheight();
            @__parser.AddParsedSubObject(__ctrl3);
            global::System.Web.UI.WebControls.Button __ctrl4;
            __ctrl4 = this.__BuildControlsave();
            @__parser.AddParsedSubObject(__ctrl4);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// RenderWidgetForm method
        /// </summary>
        private void __RenderWidgetForm(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write(@"
    <div class=""dragbox-content""  style=""padding: 0;"">

        <div class=""editpanel"" style=""display: none"">
            <table id=""slawidgettbl");
            @__w.Write(TabControlID);
            @__w.Write(@""">
                <tr>
                    <td>");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("</td>\n                    <td><label>");
            @__w.Write(LS.Tr.Do("Show initial response needed"));
            @__w.Write("</label></td>\n                </tr>\n                <tr>\n                    <td>");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td>\n                    <td><label>");
            @__w.Write(LS.Tr.Do("Show resolution needed"));
            @__w.Write("</label></td>\n                </tr>\n            </table>\n            <table border=\"0" +
                    "\" cellspacing=\"2\" cellpadding=\"2\">\n                <tr>\n                 " +
                    "   <td><label>");
            @__w.Write(LS.Tr.Do("Height"));
            @__w.Write(":</label></td>\n                    <td>");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write(@"&nbsp;px</td>
                </tr>
                <tr>
                    <td>&nbsp;</td>
                    <td>
                        ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write(@"      
                    </td>
                </tr>
            </table>
        </div>

        <div style=""float: left; overflow-y: auto; overflow-x: hidden; height: ");
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(slawidgetheight.Value));
            @__w.Write(@"px; width: 100%;"">
            <table id=""unresolvedtbl");
            @__w.Write(TabControlID);
            @__w.Write("\" style=\"width: 100%; margin-top:5px;\">\n                <tbody>\n                    " +
                    "");
            foreach (System.Data.DataRow row in tickets.Rows)
            {
                @__w.Write("\n                        <tr class=\"popup\" rel=\"hdi||");
                @__w.Write(row["ticketid"]);
                @__w.Write("\" data-tid=\"");
                @__w.Write(row["ticketid"]);
                @__w.Write("\">\n                            <td width=\"100%\" style=\"border-bottom: 1px solid" +
                        " #D3D3D3;\">\n                                <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("helpdesk/ticket.aspx?tid=");
                @__w.Write(row["ticketid"]);
                @__w.Write("\" style=\"color: black;\">\n                                    <table>\n    " +
                        "                                    <tr>\n                                     " +
                        "       <td valign=\"top\"><img style=\"margin-top: 1px;\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/layout.png\" alt=\"\"></td>\n                                       " +
                        "     <td>\n                                                <b>#");
                @__w.Write(row["ticketid"]);
                @__w.Write(": ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["subject"]));
                @__w.Write("</b>\n                                                <br/>\n          " +
                        "                                          ");

                var exceededTime = (System.DateTime) row["slatime"] - (System.DateTime) row["datenow"];
                var exceededMultiplier = exceededTime.Ticks < 0 ? -1 : 1;
                string timeColor = ((exceededTime.Days * exceededMultiplier) == 0 && (exceededTime.Hours * exceededMultiplier) == 0 && (exceededTime.Minutes * exceededMultiplier) < 31) || exceededMultiplier == -1 ? "#ff0000" : "#000000";

                @__w.Write("\n                                                <span title=\"");
                @__w.Write(!bool.Parse(row["resolvecalc"].ToString()) ? LS.Tr.Do("Initial response time") : LS.Tr.Do("Resolve time"));
                @__w.Write("\" style=\"color: ");
                @__w.Write(timeColor);
                @__w.Write(";\"><img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/");
                @__w.Write(!bool.Parse(row["resolvecalc"].ToString()) ? "clock_green" : "alarm-clock-select-remain");
                @__w.Write(".png\"/><b style=\"margin-right: 2px;\">");
                @__w.Write((exceededMultiplier < 0 ? "- " : "") + (exceededTime.Days * exceededMultiplier) + (" " + LS.Tr.Do("days")) + ", " + (exceededTime.Hours * exceededMultiplier) + (" " + LS.Tr.Do("hours") ) + ", " + (exceededTime.Minutes * exceededMultiplier) + LS.Tr.Do("minutes"));
                @__w.Write("</b><b style=\"font-weight: normal; font-size: 10px;\">(");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["slaname"]));
                @__w.Write(@")</b></span>
                                            </td>
                                        </tr>
                                    </table>
                                </a>
                            </td>
                        </tr>
                    ");
            }
            @__w.Write("\n                </tbody>\n            </table>\n        </div>\n    </div>\n");
        }

        /// <summary>
        /// BuildControlTree method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.widgets_unresolved_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlWidgetForm();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Render__control1 method
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n      " +
                    "  $(document).off(\'click\', \'#slawidgettbl");
            @__w.Write(TabControlID);
            @__w.Write(" label\');\n        $(document).on(\'click\', \'#slawidgettbl");
            @__w.Write(TabControlID);
            @__w.Write(" label\', function () {\n            $(this).parent().parent().find(\'input\')" +
                    ".trigger(\'click\');\n        });\n\n        $(\'#WTitle");
            @__w.Write(TabControlID);
            @__w.Write("\').html(\"");
            @__w.Write(title);
            @__w.Write(" (");
            @__w.Write(tickets.Rows.Count);
            @__w.Write(")\");\n\n        $(document).off(\'change\', \'#slawidgettbl");
            @__w.Write(TabControlID);
            @__w.Write(" input\');\n        $(document).on(\'change\', \'#slawidgettbl");
            @__w.Write(TabControlID);
            @__w.Write(" input\', function () {\n            if (!$(\'#slawidgettbl");
            @__w.Write(TabControlID);
            @__w.Write(" #resolved\').prop(\'checked\') && !$(\'#slawidgettbl");
            @__w.Write(TabControlID);
            @__w.Write(" #initial\').prop(\'checked\')) $(this).prop(\'checked\', true);\n        });\n  " +
                    "  });\n        \n</script>\n<style type=\"text/css\">\n    #unresolvedtbl");
            @__w.Write(TabControlID);
            @__w.Write(@" p
    {
        border-bottom: 1px solid #D3D3D3;
        font-size: 13px;
        font-weight: bold;
        margin: 0;
        padding: 5px;
    }

    #unresolvedtbl");
            @__w.Write(TabControlID);
            @__w.Write(@" 
    {
        width: 100%;
    }
    #unresolvedtbl");
            @__w.Write(TabControlID);
            @__w.Write(@"  a > span:first-child
    {
        padding-top: 5px;
        padding-bottom: 10px;
        width: 140px;
    }
    #unresolvedtbl");
            @__w.Write(TabControlID);
            @__w.Write(@"  tbody tr td:first-child img
    {
        margin-left: 3px;
    }
    #unresolvedtbl");
            @__w.Write(TabControlID);
            @__w.Write(@"  a:hover
    {
        text-decoration: none;
        user-select: none;
    }
    #unresolvedtbl");
            @__w.Write(TabControlID);
            @__w.Write(@"  tr:hover
    {
        background-color: #f5f5f5;
    }
</style>
");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n"); 
        }
        
        /// <summary>
        /// FrameworkInitialize method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(widgets_unresolved_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1519918468;
        }
        
        /// <summary>
        /// ProcessRequest method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
