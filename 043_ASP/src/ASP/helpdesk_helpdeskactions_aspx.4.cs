/*
 * Builds and renders three post forms for the helpdesk actions page: a knowledge base picker, a
 * note editor and a ticket client editor. Each builder creates an HtmlForm, stores it in the
 * matching page field, sets its ID, post method, multipart encoding and popup class, then attaches
 * a render method that writes the form's inner markup straight to the writer. The picker's render
 * method first collects the ids of offered categories while writing the select options. It then
 * reuses that same id list to write one article list per category, so the options and the lists
 * come out in one shared order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ASP {
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Creates the knowledge base picker form. The frmConfigPopup class and the fixed 550px
        /// width are set as raw attributes and rendered exactly as given.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlselectknowledgefrm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // Storing the instance in the page field lets the rest of the page reach this form by
            // name.
            this.selectknowledgefrm = @__ctrl;
            @__ctrl.ID = "selectknowledgefrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 550px;");
            // Once a render delegate is set, the form's inner content comes from
            // __Renderselectknowledgefrm, so changes to the picker's markup belong in that method.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Renderselectknowledgefrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the category select, the search box, one article list per offered category and
        /// the hidden kbid field, in that order. The parameterContainer argument is not read.
        /// </summary>
        private void @__Renderselectknowledgefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 16 ""
            
            
            __w.Write("\n<table>\n    ");
            
            #line default
            #line hidden
            

            
            #line 17 ""
            
            
            // Holds the key of every category that gets an option. The article lists below are
            // written for exactly these categories, in the order they were added.
            List<int> ids = new List<int>();
            
            
            #line default
            #line hidden
            
            #line 17 ""
            
            
            __w.Write("\n    <tr>\n        <td><label>");
            
            #line default
            #line hidden
            
            #line 19 ""
            
            
            // LS.Tr.Do is asked for HtmlEncoded output, so the translated label is written without
            // a second encoding step.
            __w.Write(LS.Tr.Do("Category", LS.Tr.TranslationEncoding.HtmlEncoded));
            
            #line default
            #line hidden
            
            #line 19 ""
            
            
            __w.Write(":</label></td>\n        <td>\n            <select id=\"selectkbcat\">\n                ");
            
            #line default
            #line hidden
            

            
            #line 22 ""
            
            
            // Categories come from KBCategoryController's cached lookup, keyed by category id.
            Dictionary<int, LS.Models.Helpdesk.KBCategory> dbCategories = LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories();

                foreach (KeyValuePair<int, LS.Models.Helpdesk.KBCategory> kbcatkp in dbCategories)
                {
                    // A category is offered only when UserAccess is true and ArticleCount is above
                    // zero. For example, an accessible category with ArticleCount 0 gets neither
                    // an option nor an article list.
                    if (kbcatkp.Value.UserAccess && kbcatkp.Value.ArticleCount > 0)
                    {
                        ids.Add(kbcatkp.Key);
                    
            
            #line default
            #line hidden
            
            #line 29 ""
            
            
            __w.Write("\n                    <option value=\"");
            
            #line default
            #line hidden
            
            #line 30 ""
            
            
            // Key, color and name are encoded separately because each lands in a different spot:
            // the value attribute, the inline color style and the option text.
            __w.Write(System.Web.HttpUtility.HtmlEncode(kbcatkp.Key));
            
            #line default
            #line hidden
            
            #line 30 ""
            
            
            __w.Write("\" style=\"color: ");
            
            #line default
            #line hidden
            
            #line 30 ""
            
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(kbcatkp.Value.Color));
            
            #line default
            #line hidden
            
            #line 30 ""
            
            
            __w.Write("\">");
            
            #line default
            #line hidden
            
            #line 30 ""
            
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(kbcatkp.Value.Name));
            
            #line default
            #line hidden
            
            #line 30 ""
            
            
            __w.Write("</option>\n                ");
            
            #line default
            #line hidden
            

            
            #line 31 ""
            
            
                    }
                }
            
            
            #line default
            #line hidden
            
            #line 33 ""
            
            
            // Closes the select, so every offered category has been added to ids before any
            // article list is written.
            __w.Write("\n\n            </select>\n        </td>\n    </tr>\n    <tr>\n        <td><label>");
            
            #line default
            #line hidden
            
            #line 38 ""
            
            
            __w.Write(LS.Tr.Do("Search", LS.Tr.TranslationEncoding.HtmlEncoded));
            
            #line default
            #line hidden
            
            #line 38 ""
            
            
            __w.Write(":</label></td>\n        <td><input id=\"kbfilter\" type=\"text\" style=\"width: 252px; margin-bottom: 7px; float: left;\" /></td>\n    </tr>\n</table>\n<br />\n<div style=\"max-height: 350px; overflow-x: hidden; overflow-y: auto;\" id=\"allcatslist\">\n    ");
            
            #line default
            #line hidden
            

            
            #line 44 ""
            
            
            // Articles come from KBArticleController's cached lookup, keyed by article id.
            Dictionary<int, LS.Models.Helpdesk.KBArticle> dbArticles = LS.Controllers.Helpdesk.KBArticleController.GetClonedCachedArticles();

                foreach (int id in ids)
                { 
                    // Each pass scans all cached articles and keeps those whose
                    // Category.KBCatergoryID equals the current id. With 5 offered categories and
                    // 200 articles, that is 1000 comparisons per render.
                    Dictionary<int, LS.Models.Helpdesk.KBArticle> catarticles = (from row in dbArticles
                                                                                 where row.Value.Category.KBCatergoryID == id
                                                                                 select row).ToDictionary(row => row.Key, row => row.Value);
            
            
            #line default
            #line hidden
            
            #line 50 ""
            
            
            __w.Write("\n        <ul style=\"float: left; width: 90%; max-width: 500px; ");
            
            #line default
            #line hidden
            
            #line 51 ""
            
            
            // Only the first category's list stays visible, and every later list gets display:
            // none. ids[0] is read only inside the loop over ids, so the list has at least one
            // entry here. For ids [3, 7, 9], list 3 shows and lists 7 and 9 start hidden.
            if (id != ids[0]) { 
            
            
            #line default
            #line hidden
            
            #line 51 ""
            
            
            __w.Write("display: none;");
            
            #line default
            #line hidden
            
            #line 51 ""
            
            
            }
            
            
            #line default
            #line hidden
            
            #line 51 ""
            
            
            __w.Write("\" data-catlistid=\"");
            
            #line default
            #line hidden
            
            #line 51 ""
            
            
            // The int id goes into data-catlistid and matches the option value written for the
            // same category, which ties each list to its option.
            __w.Write(id);
            
            #line default
            #line hidden
            
            #line 51 ""
            
            
            __w.Write("\">\n            ");
            
            #line default
            #line hidden
            

            
            #line 52 ""
            
            
                    // Writes one item per article in this category. A category that passed the
                    // ArticleCount check but matches no cached article gets an empty list.
                    foreach (KeyValuePair<int,LS.Models.Helpdesk.KBArticle> kvp in catarticles)
                    {
                    
            
            #line default
            #line hidden
            
            #line 54 ""
            
            
            __w.Write("\n                <li data-kbid=\"");
            
            #line default
            #line hidden
            
            #line 55 ""
            
            
            // data-kbid carries the article key, and the article name is encoded as the item text.
            __w.Write(System.Web.HttpUtility.HtmlEncode(kvp.Key));
            
            #line default
            #line hidden
            
            #line 55 ""
            
            
            __w.Write("\">");
            
            #line default
            #line hidden
            
            #line 55 ""
            
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(kvp.Value.Name));
            
            #line default
            #line hidden
            
            #line 55 ""
            
            
            __w.Write("</li>\n            ");
            
            #line default
            #line hidden
            

            
            #line 56 ""
            
            
                    }
            
            
            #line default
            #line hidden
            
            #line 56 ""
            
            
            __w.Write("\n        </ul>\n    ");
            
            #line default
            #line hidden
            

            
            #line 58 ""
            
            
                }
            
            
            #line default
            #line hidden
            
            #line 58 ""
            
            
            // The hidden kbid field is posted with the form and starts at 0. This method never
            // sets it to an article key.
            __w.Write("\n</div>\n\n<input type=\"hidden\" name=\"kbid\" id=\"kbid\" value=\"0\" />\n");
            
            #line default
            #line hidden
            
        }

        /// <summary>
        /// Creates the note editor form with the same post method, multipart encoding and popup
        /// class as the picker, but no fixed width style.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControleditnotefrm() {
            
            #line 279 ""
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line 279 ""
            this.editnotefrm = @__ctrl;
            
            #line 279 ""
            @__ctrl.ID = "editnotefrm";
            
            #line 279 ""
            @__ctrl.Method = "post";
            
            #line 280 ""
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line 280 ""
            @__ctrl.Enctype = "multipart/form-data";
            
            #line 280 ""
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Rendereditnotefrm));
            
            #line 279 ""
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a textarea that holds the current note text and a hidden field that carries the
        /// requested id back on post.
        /// </summary>
        private void @__Rendereditnotefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 282 ""
            
            
            __w.Write("\n<table>\n    <tr>\n        <td valign=\"top\">\n            <label for=\"text\">\n                ");
            
            #line default
            #line hidden
            
            #line 286 ""
            
            
            // The label's for attribute and the textarea's id both use "text", which links the
            // label to the field.
            __w.Write(LS.Tr.Do("Text", LS.Tr.TranslationEncoding.HtmlEncoded));
            
            #line default
            #line hidden
            
            #line 286 ""
            
            
            __w.Write(":</label>\n        </td>\n        <td>\n            <textarea id=\"text\" data-testid=\"input-text\" name=\"text\" cols=\"110\" rows=\"10\">");
            
            #line default
            #line hidden
            
            #line 289 ""
            
            
            // strdata is encoded as the textarea's content, so any markup in the note shows up as
            // literal text instead of being parsed.
            __w.Write(System.Web.HttpUtility.HtmlEncode(strdata));
            
            #line default
            #line hidden
            
            #line 289 ""
            
            
            __w.Write("</textarea>\n        </td>\n    </tr>\n</table>\n<input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            
            #line default
            #line hidden
            
            #line 292 ""
            
            
            // Request["id"] uses HttpRequest's combined lookup across the query string, form,
            // cookies and server variables. The value is encoded into the hidden id field, so
            // posting this form sends back the same id the page was opened with.
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 292 ""
            
            
            __w.Write("\" />\n");
            
            #line default
            #line hidden
            
        }

        /// <summary>
        /// Creates the ticket client editor form with the same post method, multipart encoding and
        /// popup class. Its inner markup comes from __Renderfrmedittickclient.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmedittickclient() {
            
            #line 1223 ""
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line 1223 ""
            // As with the other builders, this assignment lets the page refer to the form through
            // the frmedittickclient field.
            this.frmedittickclient = @__ctrl;
            
            #line 1223 ""
            @__ctrl.ID = "frmedittickclient";
            
            #line 1223 ""
            @__ctrl.Method = "post";
            
            #line 1223 ""
            @__ctrl.Enctype = "multipart/form-data";
            
            #line 1224 ""
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line 1224 ""
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Renderfrmedittickclient));
            
            #line 1223 ""
            return @__ctrl;
        }
    }
}
