/*
 * Renders a printable location view of one asset when the query has type=location. The output is a
 * head with the asset name as its title, styles for map pins and a jQuery startup script, then a
 * body with the asset's floor picture and the pins from a nested page. The PrintPreview base
 * page's Page_Load fills assetdata under the same type test, and the render delegate reads its
 * first row. Any other type value yields only the doctype and an empty html element.
 * AssetPictureExists chooses between the uploaded picture and a default floor map.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
namespace ASP
{
    /// <summary>
    /// Derives from PrintPreview, whose fields assetdata and relationoffset are read during
    /// rendering. IRequiresSessionState gives each request session state.
    /// </summary>
    public class printpreview_aspx : global::PrintPreview, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        private static bool @__initialized;
        private static object @__fileDependencies;
        [System.Diagnostics.DebuggerNonUserCode()]
        public printpreview_aspx()
        {
            this.AppRelativeVirtualPath = "~/PrintPreview.aspx";
            if ((ASP.printpreview_aspx.@__initialized == false))
            {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/PrintPreview.aspx";
                dependencies[1] = "~/PrintPreview.aspx.cs";
                ASP.printpreview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.printpreview_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// No child controls are built; all output comes from the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.printpreview_aspx @__ctrl)
        {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the whole document. The location branch uses the same type=location test as
        /// Page_Load, so assetdata has been queried whenever its first row is read here.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            @__w.Write(@"

<!DOCTYPE html>

<html>

    ");


            if (Request["type"] == "location")
            {
                
            #line default
            #line hidden
            @__w.Write("\n        <head>\n            <title>Location - ");

            
            #line 19 "..\..\PrintPreview.aspx"
            // Needs at least one row in assetdata. The asset name is HTML-encoded before it goes
            // into the title.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(assetdata.Rows[0]["AssetName"]));

            
            #line default
            #line hidden
            @__w.Write("</title>\n            <link rel=\"stylesheet\" type=\"text/css\" href=\"");

            
            #line 20 "..\..\PrintPreview.aspx"
            @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/style.aspx?");

            
            #line 20 "..\..\PrintPreview.aspx"
            // The web version string is appended as the stylesheet URL's query string.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));

            
            #line default
            #line hidden
            @__w.Write("\" />\n            <script src=\"");

            
            #line 21 "..\..\PrintPreview.aspx"
            @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write(@"js/jquery-3.6.0.min.js"" type=""text/javascript"" language=""javascript""></script>
            <style type=""text/css"">
                #map 
                {
                    float: left;
                    position: relative;
                    width: 100%;
                }
                #map > div
                { 
                    height: auto;
                    margin: 2px;
                    padding: 3px;
                    z-index: 10;
                    background:#121212;
	                background:linear-gradient(#666666, #121212);
	                border: 1px solid #555555;
                }
                #map div span, #map div img 
                {
                    float: left;
                    margin-right: 2px;   
                }
                #map a
                {
                    color: #ffffff;
                }
                .draggable 
                {
                    box-shadow: 7px 6px 8px #777777;
                    border-radius: 5px;
                }
                .draggable img 
                {
                    cursor: pointer;
                }
                div.assetpin:after {
	                content:"""";
	                position:absolute;
	                bottom:-15px; /* value = - border-top-width - border-bottom-width */
	                left:2px; /* controls horizontal position */
	                border-width:15px 10px 0; /* vary these values to change the angle of the vertex */
	                border-style:solid;
	                border-color: #121212 transparent;
                    display:block; 
                    width:0;
                }
                #userRelationsTable thead td 
                {
                    color: #333333;   
                }
                div.positionedasset:after
                {
                    content:"""";
	                position:absolute;
	                bottom:-14px; /* value = - border-top-width - border-bottom-width */
	                left:2px; /* controls horizontal position */
	                border-width:15px 10px 0; /* vary these values to change the angle of the vertex */
	                border-style:solid;
	                border-color: #00333E transparent;
                    display:block; 
                    width:0;
                }
                #map div.positionedasset
                { 
                    height: auto;
                    margin: 2px;
                    padding: 3px;
                    z-index: 10;
                    background:#00333E;
	                background:linear-gradient(#0077ff, #00333E);
	                border: none;
                }
            </style>
            <script type=""text/javascript"">
                var mapscrolling = false;
                var keypressed = false;
                var locationfill = false;
     
                 $(document).ready(function () {
             
                    ");


                // With print=1 the startup script clones the #map element and replaces the whole
                // body with it, so the page then holds only the map.
                if (Request["print"] != null && Request["print"] == "1")
                {

            #line default
            #line hidden
            @__w.Write("\n                        var temp = $(\'#map\').clone();\n                        $(\'body\'" +
                    ").html(temp);\n                    ");


                }

            #line default
            #line hidden
            // For columns 1 through 5, each header cell in relationsNewHeader is sized to the
            // width of the matching cell in the second row of userRelationsTable. The same sizing
            // runs on every window resize, and the resize trigger at the end of the ready handler
            // runs it once more.
            @__w.Write("\n\n                    for(var i = 1; i < 6; i++) {\n                        $(\'#" +
                    "relationsNewHeader td:nth-child(\' + i + \')\').css(\'width\', $(\'#userRelationsT" +
                    "able tr:nth-child(2) td:nth-child(\' + i + \')\').width() + \'px\');\n           " +
                    "         }\n         \n                    $(window).resize(function() {\n" +
                    "                        for(var i = 1; i < 6; i++) {\n                           " +
                    " $(\'#relationsNewHeader td:nth-child(\' + i + \')\').css(\'width\', $(\'#userRelat" +
                    "ionsTable tr:nth-child(2) td:nth-child(\' + i + \')\').width() + \'px\');\n       " +
                    "                 }\n                    });\n         \n                    ");


                // Emitted only when relationoffset differs from its initial value "0;0". Each div
                // in the map is placed from its data-left and data-top values in pixels. It is
                // sized to 18px when its span is hidden, or to the span width plus 40px otherwise;
                // for example, a 60px span gives 100px.
                if (relationoffset != "0;0")
                {

            #line default
            #line hidden
            @__w.Write("\n                        $(\'#map div\').each(function() {\n                            " +
                    "$(this).css({ \'left\': $(this).data(\'left\') + \'px\', \'top\': $(this).data(\'top\') + \'px\' });\n" +
                    "                            $(this).css(\'width\', $(this).find(\'span\').css(\'display\') == \'none\' ? " +
                    "\'18px\' : $(this).find(\'span\').width() + 40 + \'px\');\n                        });\n                    ");


                }

            #line default
            #line hidden
            @__w.Write("\n                     \n                 $(window).trigger(\'resize\');\n                " +
                    "});\n            </script>\n        </head>\n        <body> \n          " +
                    "  <div id=\"map\" style=\"width: 100%; height: 100%; position: relative; transform" +
                    "-origin: 0 0 0; -webkit-transform-origin: 0 0;\" data-zoom=\"1\">\n               " +
                    " <img style=\"background-color: rgba(255,255,255,0);\" id=\"headimg\" src=\"\n                    ");


                // Reading Request can throw once ValidateInput is on. On failure assetid keeps its
                // initial value and rendering continues.
                string assetid = "";
                try
                {
                    assetid = Request["AssetID"];
                }
                catch (Exception)
                {

                }

                // Uses the uploaded picture when a matching file resolves inside assetpictures,
                // otherwise the default floor map image.
                if (AssetPictureExists(assetid))
                {
                    
            #line default
            #line hidden


            #line 180 "..\..\PrintPreview.aspx"
                    @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("assetpictures/");

            
            #line 180 "..\..\PrintPreview.aspx"
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(assetid));

            
            #line default
            #line hidden
            @__w.Write(".jpg?ddd=");

            
            #line 180 "..\..\PrintPreview.aspx"
                    // A new random number from 0 to 9999 changes the image URL between renders, so
                    // a browser cache keyed on the full URL will usually fetch the current
                    // picture.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(new Random().Next(0, 10000)));

            
            #line default
            #line hidden
            
            #line 180 "..\..\PrintPreview.aspx"
                }
                else
                {

            #line default
            #line hidden


            #line 182 "..\..\PrintPreview.aspx"
                    @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("images/floormap.png");

            
            #line default
            #line hidden
            
            #line 182 "..\..\PrintPreview.aspx"
                }
                
            #line default
            #line hidden
            @__w.Write("\n                \"/>\n                    \n            </div>\n    " +
                        "        ");


            #line 186 "..\..\PrintPreview.aspx"
                    // Runs the LocationPins page for the same asset and adds its output to this
                    // response. Both query values are URL-encoded before being joined into the
                    // path, and here they are read outside the try block above.
                    Server.Execute(LS.General.PathPrefix() + "Asset/Location/LocationPins.aspx?basic=" + System.Web.HttpUtility.UrlEncode(Request["basic"]) + "&AssetID=" + System.Web.HttpUtility.UrlEncode(Request["AssetID"]));
                
            #line default
            #line hidden
            @__w.Write("\n        </body>\n    ");


            #line 188 "..\..\PrintPreview.aspx"
            }
            
            #line default
            #line hidden
            // Written for every request type; for a type other than location the whole output is
            // the doctype and an empty html element.
            @__w.Write("\n</html>\n");

        }

        /// <summary>
        /// Returns true only if the asset's .jpg file resolves to a path under the assetpictures
        /// folder and that file exists. GetFullPath collapses segments such as .., so a value that
        /// climbs out of the folder yields a path that fails the prefix test. Any exception,
        /// including one for invalid path characters, gives false.
        /// </summary>
        private bool AssetPictureExists(string assetid)
        {
            try
            {
                string folder = Path.GetFullPath(Server.MapPath("~/ ") + "assetpictures/");
                // Ending the folder with a separator makes the prefix test match only paths inside
                // it, not a sibling folder whose name merely starts with assetpictures.
                if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    folder += Path.DirectorySeparatorChar;
                }
                string file = Path.GetFullPath(folder + assetid + ".jpg");
                // The prefix comparison ignores case, and the file must also exist on disk.
                return file.StartsWith(folder, StringComparison.OrdinalIgnoreCase) && File.Exists(file);
            }
            catch (Exception)
            {
                return false;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.printpreview_aspx.@__fileDependencies);
            // Turns on request validation after the tree is built, so later reads of Request
            // values in Page_Load and in rendering are checked.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return -2139407452;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
