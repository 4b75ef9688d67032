/*
 * Writes the markup for a popup that replaces a deleted source type, and builds the popup's form
 * control. The render method lists cached sources, except IDs 2, 3 and the one named by the "sid"
 * request value, as replacement choices. When ReturnList has entries, it also warns about each SLA
 * that uses the source, showing its items and an Edit link. The form builder makes a posted
 * multipart form and gives its rendering to a delegate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ASP {
    
    
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler {
        
        #pragma warning disable 1591

        /// <summary>
        /// Writes straight to the supplied writer; parameterContainer is not read. Replacement
        /// sources go in the left cell and the SLA warning in the right, followed by the hidden
        /// "repl" field.
        /// </summary>
        void __Renderdelsourcefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write(@"
    <table>
        <tr>
            <td valign=""top""> 
                ");
             // int.Parse runs inside the filter once per cached entry. If "sid" is missing
             // (ArgumentNullException) or not a number (FormatException), it throws after only the
             // opening markup is written. With an empty cache nothing is parsed. Entries keep
             // their cache keys and are sorted by Name before the dictionary is built.
             System.Collections.Generic.Dictionary<int, LS.Models.Helpdesk.HDSource> sources = LS.Controllers.Helpdesk.HDSourceController.GetClonedCachedSources().Where(x => (((x.Value.SourceID != 2) 
                                && (x.Value.SourceID != 3)) 
                                && (x.Value.SourceID != int.Parse(Request["sid"])))).OrderBy(x => x.Value.Name).ToDictionary(x => x.Key, x => x.Value);
             
__w.Write(@"
                <p style=""width: 255px;"">All tickets with the deleted source type will get the following source type instead:</p>
                <table id=""replacementSourceTbl"">
                    ");
 foreach (var source in sources) { 
__w.Write(@"
                        <tr data-sid=""");
// The int ID is written unencoded as data-sid, while the icon and name below are HTML-encoded.
__w.Write(source.Value.SourceID);
__w.Write(@""">
                            <td><img src=""");
      // The icon URL is PathPrefix() + "helpdesk/icons/" + the encoded icon file name.
      __w.Write(LS.General.PathPrefix());
__w.Write("helpdesk/icons/");
      __w.Write(HttpUtility.HtmlEncode(source.Value.Icon));
__w.Write(@""" width=""16"" height=""16""/></td>
                            <td>");
      __w.Write(HttpUtility.HtmlEncode(source.Value.Name));
__w.Write("</td>\n                        </tr>\n                    ");
 } 
__w.Write(@"
                </table>
            </td>
            <td valign=""top"">
                ");
 // With zero entries the right cell stays empty.
 if (ReturnList.Count > 0) { 
__w.Write(@"
                    <table style=""background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 0px; width: 420px;"">
                        <tr>
                            <td valign=""top""><img alt="""" src=""");
       __w.Write(LS.General.PathPrefix());
__w.Write(@"images/p2.gif"" align=""absbottom"" width=""20"" height=""20""/></td>
                            <td valign=""top"">
                                <p style=""margin-top: 0px;"">
                                    <b>Warning: </b>this source type is used in the following SLA");
      // A count of 1 prints "SLA"; 2 or more prints "SLAs".
      __w.Write(ReturnList.Count > 1 ? "s" : "");
__w.Write(@". The source will be replaced with the one selected.
                                </p>
                                <div style=""max-height: 320px; overflow-y: auto;"">
                                    <ul style=""list-style-type: none; margin: 0px 0px 20px 15px; padding: 0px;"">
                                        ");
 // Items are dynamic, so Image, Title, Link and Data are resolved at run time, and a missing
 // member throws at this point.
 foreach (dynamic i in ReturnList) { 
__w.Write(@"
                                                <li>
                                                    <table>
                                                        <tr>
                                                            <td><img alt="""" src=""");
       __w.Write(LS.General.PathPrefix());
__w.Write("images/");
      __w.Write(HttpUtility.HtmlEncode(i.Image));
__w.Write(@""" width=""16"" height=""16"" align=""absbottom""/></td>
                                                            <td style=""width: 100%;""><b>");
      __w.Write(HttpUtility.HtmlEncode(i.Title));
__w.Write(":</b></td>\n                                                            <td align=\"right\">\n                                                                <a href=\"");
      __w.Write(LS.General.PathPrefix());
      // Only the link is encoded; the prefix before it is written as is.
      __w.Write(HttpUtility.HtmlEncode(i.Link));
__w.Write(@""" target=""_blank"" style=""float: right; font-size: 12px;"">Edit</a>
                                                            </td>
                                                        </tr>
                                                    </table>
                                                    <ul style=""margin: 0px 0px 10px 40px; padding: 0px;"">
                                                        ");
 // Data must enumerate as KeyValuePair<int, string>. Each pair becomes a list item with the key as
 // data-id and the value as its label.
 foreach (KeyValuePair<int, string> j in i.Data) {
__w.Write(@"
                                                            <li data-id=""");
        // The cast to object selects the HtmlEncode(object) overload for the int key.
        __w.Write(HttpUtility.HtmlEncode((object)j.Key));
__w.Write(@""">
                                                                <label>");
        __w.Write(HttpUtility.HtmlEncode(j.Value));
__w.Write(@"</label>
                                                            </li>
                                                        ");
 } 
__w.Write(@"
                                                    </ul>
                                                </li>
                                        ");
 } 
__w.Write(@"
                                    </ul>
                                </div>
                            </td>
                        </tr>
                    </table>
                ");
 } 
// The hidden "repl" input starts empty and is posted under that name.
__w.Write(@"
            </td>
        </tr>
    </table>
    <input type=""hidden"" id=""repl"" name=""repl""/>
");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControldelticketstatefrm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // Storing the form in the delticketstatefrm field lets page code reach it after it is
            // built.
            this.delticketstatefrm = @__ctrl;
            @__ctrl.ID = "delticketstatefrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // The form's content is written by __Renderdelticketstatefrm, not by
            // __Renderdelsourcefrm above.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderdelticketstatefrm));
            return @__ctrl;
        }
    }
}
