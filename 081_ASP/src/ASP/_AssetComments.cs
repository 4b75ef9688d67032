namespace ASP {
    using System;
    using LS;
    using System.Data;
    using System.Web;
    
    
    public class assetcomments_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool __initialized;
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public assetcomments_aspx() {
            this.AppRelativeVirtualPath = "~/AssetComments.aspx";
            if ((global::ASP.assetcomments_aspx.__initialized == false)) {
                string[] dependencies = new string[5];
                dependencies[0] = "~/AssetComments.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                global::ASP.assetcomments_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.assetcomments_aspx.__initialized = true;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            
            
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetsView);
            int assetId = int.Parse(Request["AssetID"]);
            DataTable dt = LS.DB.ExecuteDataset("select * from tblAssetComments where assetid=@assetid order by commentid desc",
    true,
    LS.DB.NewDBParameter("@assetid",Request["AssetID"]));

            
            __w.Write("\n <script type=\"text/javascript\">\n     var commentCount; \n     $(document).ready(function ()  {\n         commentCount = ");
            __w.Write(dt.Rows.Count);
            __w.Write(";\n\n         $(document).on(\"click\", \"a.deleterow\", function (event) {\n             event.preventDefault();\n             var dit = this;\n             CustomConfirmdialog('Are you sure you want to delete this row?', function (data) {\n                 if (data) {\n                     //Delete POST\n                     $.post(dit.href, '', function () {\n                         //Delete row\n                         $(dit).closest(\"tr\").remove();\n                         if ($(\"#commentstable tr\").length == 1) {\n                             $(\"#commentstable\").hide();\n                         }\n                         commentCount--;\n                         $(\"#commentsTitle\").empty();\n                         $(\"#commentsTitle\").text(\"Comments(\"+commentCount+\")\");\n                     });\n                 }\n                 else return false;\n             });\n         });\n\n         $(document).on(\"click\", \"a.editrow\", function () {\n             var dit = this;\n             StandardDialog(this.href, this.title, function (data) {\n                 var json = $.parseJSON(data);\n                 if (!json.Error) {\n                     $(dit).closest(\"tr\").find(\"td:nth-child(3)\").html(json.ReturnValues.comment);\n                     $(dit).closest(\"tr\").find(\"td:nth-child(2)\").html(json.ReturnValues.date);\n                     $(dit).closest(\"tr\").find(\"td:nth-child(4)\").html(json.ReturnValues.addedby);\n                 } else {\n                     $(\".ui-dialog-buttonpane .verror\").remove();\n                     $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> \" + json.Emsg + \"</span><br></div>\");\n                     return false;\n                 }\n             });\n             return false;\n         });\n\n\n         if ($(\"#commentstable tr\").length == 1) $(\"#commentstable\").hide();\n\n\n         $(\"#addComment\").on(\"click\", function (event) {\n             event.preventDefault();\n             StandardDialog(this.href, this.title, AddComment);\n         });\n     });\n\n     function AddComment(data) {\n\n         var json = $.parseJSON(data);\n         //ADD to GUI\n         //TODO:  if(prev.class != ne) this.class=ne\n         if (!json.Error) {\n             var newrow = \"<tr valign='top'>\";\n             newrow +=\n                 \"<td width='10' align='center' class='stippel'><img src='images/comment.png' width='16' height='16' /></td>\";\n             newrow += \"<td class='lef' style='white-space: nowrap'>\" + json.ReturnValues.date + \"</td>\";\n             newrow += \"<td class='lef' ><span>\" + json.ReturnValues.comment + \"</span></td>\";\n             newrow += \"<td class='lef' style='white-space: nowrap'>\" + json.ReturnValues.addedby + \"</td>\";\n             newrow +=\n                 \"<td class='lef' style='white-space: nowrap'><a class='editrow' href='AssetActions.aspx?action=editcomment&commentId=\" + json.ReturnValues.id + \"' title='Edit comment'><img src='images/edit.png' width='16' height='16' /></a></td>\";\n             newrow +=\n                 \"<td class='lef' style='white-space: nowrap'><a class='deleterow' href='AssetActions.aspx?action=delcomment&commentId=\" + json.ReturnValues.id + \"'><img src='images/comment_delete.png' width='16' height='16' title='Delete comment' /></a></td>\";\n             newrow += \"<td class='lef' width='100%'>&nbsp;</td>\";\n             newrow += \"</tr>\";\n\n             $(\"#commentstable tr:first\").after(newrow);\n             $(\"#commentstable\").show();\n             commentCount++;\n             $(\"#commentsTitle\").empty();\n             $(\"#commentsTitle\").text(\"Comments(\" + commentCount + \")\");\n         } else {\n             $(\".ui-dialog-buttonpane .verror\").remove();\n             $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> \" + json.Emsg + \"</span><br></div>\");\n             return false;\n         }\n     }\n\n </script>\n <style type=\"text/css\">\n     #commentstable tr:first-child td {\n         border-top: solid 1px #f0f0f0;\n     }\n </style>\n");
 if (LS.User.Current().IsInRole(LS.Enums.Permission.AssetRightsEdit)) {
            
            __w.Write("\n    <div style=\"margin:6px;\">\n        <a class=\"btn\" id=\"addComment\" href=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("AssetActions.aspx?action=addcomment&assetId=");
            __w.Write(HttpUtility.HtmlEncode(assetId));
            __w.Write("\" title=\"Add comment\"><img src=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("images/comment.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Add comment</a>\n    </div>\n");
 }
            __w.Write("\n<table id=\"commentstable\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"sortable\">\n  <tr>\n    <td class=\"tblcell sorttable_nosort\"></td>\n    <td valign=\"middle\" class=\"tblcell\">Last changed</td>\n    <td valign=\"middle\" class=\"tblcell\" width=\"75%\">Comment</td>\n    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Last changed by</td>\n");
 if (LS.User.Current().IsInRole(LS.Enums.Permission.AssetRightsEdit)) {
            
            __w.Write("    \n    <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\n    <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\n  ");
 }
            __w.Write("  \n   <td align=\"right\" valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n  </tr>\n  ");

      int j = 1;
      foreach (DataRow dr in dt.Rows) {
    
            __w.Write("\n  <tr valign=\"top\" ");
 if (j % 2 == 0) { 
            __w.Write("class=\"ne\"");
 } 
            __w.Write(">\n    <td align=\"center\" class=\"stippel\"><img src=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("images/comment.png\" width=\"16\" height=\"16\" /></td>\n    <td class=\"lef\" style=\"white-space: nowrap\">");
            __w.Write(((DateTime)dr["Added"]).ToString(LS.User.Current().DateTimeFormat));
            __w.Write("</td>\n    <td class=\"lef\"><div>");
            __w.Write( LS.General.FixMessage(HttpUtility.HtmlEncode(dr["Comment"].ToString())) );
            __w.Write("</div></td>\n    <td class=\"lef\" style=\"white-space: nowrap\">");
            __w.Write(HttpUtility.HtmlEncode(dr["AddedBy"]));
            __w.Write("</td>\n");
 if (LS.User.Current().IsInRole(LS.Enums.Permission.AssetRightsEdit)) {
            
            __w.Write("    \n    <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("AssetActions.aspx?action=editcomment&commentId=");
            __w.Write(HttpUtility.HtmlEncode(dr["CommentID"]));
            __w.Write("\" class=\"editrow\" title=\"Edit comment\"><img src=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("images/edit.png\" width=\"16\" height=\"16\" /></a></td>\n    <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("AssetActions.aspx?action=delcomment&commentId=");
            __w.Write(HttpUtility.HtmlEncode(dr["CommentID"]));
            __w.Write("\" class=\"deleterow\"><img src=\"");
            __w.Write( LS.General.PathPrefix() );
            __w.Write("images/comment_delete.png\" width=\"16\" height=\"16\" title=\"Delete comment\" /></a></td>\n   ");
 } 
            __w.Write(" <td class=\"lef\">&nbsp;</td>\n  </tr>\n  ");
 j++; } 
            __w.Write("\n</table>\n");
 
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(assetcomments_aspx __ctrl) {
            this.MasterPageFile = "~/asset.master";
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
    }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.assetcomments_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -2006170615;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
// The precompiled build's object factory names configvmwareserver_aspx and configcitrixpool_aspx, which Mono makes at run
// time from their markup; nothing calls it here, so it is left out of the build.
#if PRECOMPILED_OBJECT_FACTORY
namespace __ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using ASP;
    using LS;
    
    
    internal class FastObjectFactory_app_web_omjkztsf {
        
        private FastObjectFactory_app_web_omjkztsf() {
        }
        
        /// <summary>
        /// Creates an instance of the ASP.configcitrixguest_aspx class.
        /// </summary>
        private static object Create_ASP_configcitrixguest_aspx() {
            ASP.configcitrixguest_aspx result = new ASP.configcitrixguest_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.softlinux_aspx class.
        /// </summary>
        private static object Create_ASP_softlinux_aspx() {
            ASP.softlinux_aspx result = new ASP.softlinux_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.assetcomments_aspx class.
        /// </summary>
        private static object Create_ASP_assetcomments_aspx() {
            ASP.assetcomments_aspx result = new ASP.assetcomments_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.hist_aspx class.
        /// </summary>
        private static object Create_ASP_hist_aspx() {
            ASP.hist_aspx result = new ASP.hist_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.extradata_aspx class.
        /// </summary>
        private static object Create_ASP_extradata_aspx() {
            ASP.extradata_aspx result = new ASP.extradata_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.softcomp_aspx class.
        /// </summary>
        private static object Create_ASP_softcomp_aspx() {
            ASP.softcomp_aspx result = new ASP.softcomp_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.configvmwareguest_aspx class.
        /// </summary>
        private static object Create_ASP_configvmwareguest_aspx() {
            ASP.configvmwareguest_aspx result = new ASP.configvmwareguest_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.assetoids_aspx class.
        /// </summary>
        private static object Create_ASP_assetoids_aspx() {
            ASP.assetoids_aspx result = new ASP.assetoids_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.configcitrixpool_aspx class.
        /// </summary>
        private static object Create_ASP_configcitrixpool_aspx() {
            ASP.configcitrixpool_aspx result = new ASP.configcitrixpool_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.configvmwareserver_aspx class.
        /// </summary>
        private static object Create_ASP_configvmwareserver_aspx() {
            ASP.configvmwareserver_aspx result = new ASP.configvmwareserver_aspx();
            return result;
        }
        
        /// <summary>
        /// Creates an instance of the ASP.comprep_aspx class.
        /// </summary>
        private static object Create_ASP_comprep_aspx() {
            ASP.comprep_aspx result = new ASP.comprep_aspx();
            return result;
        }
    }
}
#endif
