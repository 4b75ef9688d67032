namespace ASP
{


    /// <summary>
    /// widgets_ralvorixnews_aspx class
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.PageCorePreCompileWorker", "17.0.0.0")]
    public class widgets_ralvorixnews_aspx : global::Controls_ralvorixnews, global::System.Web.IHttpHandler
    {
        private static bool @__initialized = false;

        private static object @__fileDependencies = null;

        public widgets_ralvorixnews_aspx() 
        {
            AppRelativeVirtualPath = "~/Widgets/Ralvorixnews.aspx";
            if ((widgets_ralvorixnews_aspx.@__initialized == false)) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/Widgets/Ralvorixnews.aspx";
                dependencies[1] = "~/Widgets/ralvorixnews.aspx.cs";
                widgets_ralvorixnews_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                widgets_ralvorixnews_aspx.@__initialized = true;
            }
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
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderWidgetForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// RenderWidgetForm method
        /// </summary>
        private void __RenderWidgetForm(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write(@"
    <div id=""dragbox-content"">
        <div id=""RSSfeed");
            @__w.Write(TabControlID);
            @__w.Write("\"></div>\n        <table border=\"0\" cellspacing=\"2\" cellpadding=\"4\">\n    " +
                    "          <tr>    <td width=\"4\">&nbsp;</td>\n                <td><a href=\"ht" +
                    "tps://www.ralvorix.com\" target=\"_blank\" title=\"");
            @__w.Write(LS.Tr.Do("Ralvorix Homepage"));
            @__w.Write("\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/homepage.gif\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\n          " +
                    "      <td><a href=\"https://www.ralvorix.com/download.aspx\" target=\"_blank\"" +
                    " title=\"");
            @__w.Write(LS.Tr.Do("Ralvorix Download"));
            @__w.Write("\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/Download-icon.png\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\n  " +
                    "              <td><a href=\"https://www.facebook.com/ralvorix.network.invento" +
                    "ry\" target=\"_blank\" title=\"");
            @__w.Write(LS.Tr.Do("Visit Ralvorix on Facebook"));
            @__w.Write("\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/facebook.png\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\n       " +
                    "         <td><a href=\"https://twitter.com/Ralvorix\" target=\"_blank\" title=\"");
            @__w.Write(LS.Tr.Do("Follow Ralvorix on Twitter"));
            @__w.Write("\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/twitter.png"" width=""16"" height=""16"" border=""0"" /></a></td>
              </tr>
        </table>
    </div>

    <style type=""text/css"">
        .secrsstable td{  
            overflow: hidden;
            padding: 2px 2px;
            text-overflow: ellipsis;
        }

        .secrsstable{
            table-layout:fixed;
" + "\t" + @"        border-collapse: collapse;
        }

        .secrsstable>table{
            table-layout:fixed;
        }
        
        .secfeeddate {
            color: grey;
            font-size: 10px;
            float: right;
        }  
        
        .tableSetup {
            border: 0;
            width:100%;
            white-space: nowrap;
            display: block;
        }
    </style>

  <script type=""text/javascript"">

      var content = document.getElementById('dragbox-content');

      var itemsContainer = document.createElement('DIV');

      var table = document.createElement('table');
      $(table).addClass('secrsstable tableSetup');
      $(table).css({
          'cellspacing': '0',
          'cellpadding': '1',
      });

     
      ");
            if (Exception != null)
            {
                @__w.Write("\n        $(\"#RSSfeed");
                @__w.Write(TabControlID);
                @__w.Write("\").append(\'<span style=\"color:Red;\">");
                @__w.Write(LS.Tr.Do(Exception.Message, LS.Tr.TranslationEncoding.JavaScript));
                @__w.Write(" <br/><br/>The error may be caused by one of the following:<br/>- No Internet access.<br/>- Internet access through a proxy server.<br/>- TLS 1.2 not enabled.</span>\');\n      ");
            }
            else
            {
                @__w.Write("\n\n          var feed = JSON.parse(\"");
                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(items));
                @__w.Write(@""");

          for (var i = 0, t = feed.Items.length; i < t; ++i) {

              var item = feed.Items[i];
              divv = document.createElement(""div"");
              divv.innerHTML = item.Description;

              var tableRow = document.createElement('tr');
              $(tableRow).addClass('stippel');

              var tableDataIcon = document.createElement('td');
              $(tableDataIcon).css({
                  'width': '10px',
                  'vertical-align': 'top'
              });

              var iconSource = '");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/lsicon10.jpg';
              var dataImage = document.createElement('img');
              $(dataImage).attr('src', iconSource);
              $(dataImage).css({
                  'width': '10px',
                  'height': '10px',
                  'vspace': '4px'
              });

              var tableDataHyperlink = document.createElement('td');

              var hyperlink = document.createElement('a');
              $(hyperlink).attr('href', item.Url);
              $(hyperlink).html(item.Title);

              var span = document.createElement('span');
              $(span).addClass('sm1');
              $(span).html(item.PublishDate);

              var breakHtml = document.createElement('br');

              tableDataIcon.appendChild(dataImage);

              tableDataHyperlink.appendChild(hyperlink);
              tableDataHyperlink.appendChild(breakHtml);
              tableDataHyperlink.appendChild(span);

              tableRow.appendChild(tableDataIcon);
              tableRow.appendChild(tableDataHyperlink);

              table.appendChild(tableRow);

          }
          content.appendChild(table);
      ");
            }
            @__w.Write(@"


  </script>  
");
        }
        
        /// <summary>
        /// BuildControlTree method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.widgets_ralvorixnews_aspx @__ctrl) {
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
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = 3600;
            LS.General.CheckWebsiteAccess();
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
            this.AddWrappedFileDependencies(widgets_ralvorixnews_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1725522786;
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
