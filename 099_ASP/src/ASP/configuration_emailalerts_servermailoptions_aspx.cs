/*
 * Builds and renders the mail server settings form for email alerts. The protocol choice is SMTP,
 * EWS or Microsoft Graph, and the form has rows for the Graph endpoint, server and port, sender,
 * security, credentials and Graph app registration. The constructor records file dependencies once
 * per type. FrameworkInitialize then builds the control tree, and each container that mixes
 * literal HTML with controls gets a render delegate that writes the HTML and renders its children
 * by their position in Controls. The page-level render writes the client script, styles and form
 * only on a first display whose action is not one of three listed values. In the browser the
 * script shows and hides rows per protocol, validates on the Test/Save button, posts the settings
 * for saving, and then polls a test action every five seconds while its testing flag stays set.
 */
namespace ASP {
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.Handlers;
    using System.Web.Hosting;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    using LS;
    
    #line default
    #line hidden
    
    
    
    /// <summary>
    /// Page type for ServerMailOptions.aspx. The fields it assigns (protocol, SMTPserver, forall
    /// and the rest) and the members ViewModel and GraphTooltipContent are not declared in this
    /// class, so they come from Configuration_Emailalerts_ServerMailOptions. Implementing
    /// IHttpHandler lets the runtime dispatch requests straight to an instance through
    /// ProcessRequest.
    /// </summary>
    public class configuration_emailalerts_servermailoptions_aspx : Configuration_Emailalerts_ServerMailOptions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the type. It turns true once the first constructor has
        /// filled __fileDependencies, so later constructions skip rebuilding the list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list produced by GetWrappedFileDependencies. It is kept as object
        /// because it is only handed back to AddWrappedFileDependencies in FrameworkInitialize,
        /// once for each instance.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_emailalerts_servermailoptions_aspx() {
            string[] dependencies;
            // Every instance sets its own app-relative path. Only the dependency list below is
            // computed once and shared through the static fields.
            this.AppRelativeVirtualPath = "~/configuration/Emailalerts/ServerMailOptions.aspx";
            // Only the first construction builds the list. Both entries are virtual paths: the
            // markup file and the code file paired with it.
            if ((global::ASP.configuration_emailalerts_servermailoptions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/configuration/Emailalerts/ServerMailOptions.aspx";
                dependencies[1] = "~/configuration/Emailalerts/ServerMailOptions.aspx.cs";
                // GetWrappedFileDependencies converts the virtual paths into the form
                // AddWrappedFileDependencies accepts. The flag is set only after the field holds
                // that result, so a true flag always comes with a filled list.
                global::ASP.configuration_emailalerts_servermailoptions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_emailalerts_servermailoptions_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// First option of the protocol select. Its value is 1, its text is SMTP, and it is
        /// Selected, so a fresh form starts on SMTP. The client protocol handler uses the same
        /// numbers: 1 SMTP, 2 EWS, 3 Graph.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control2() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 162 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "1";
            
            #line default
            #line hidden
            
            #line 162 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Selected = true;
            
            #line default
            #line hidden
            
            #line 162 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "SMTP";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Protocol option 2, Exchange (EWS). The preset item with data-id 5 selects it, and the
        /// protocol handler hides the port box and the security row for it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 163 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "2";
            
            #line default
            #line hidden
            
            #line 163 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Exchange (EWS)";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Protocol option 3, Graph. Choosing it shows the endpoint row, the Graph credentials row
        /// and the tooltip icon, and hides the SMTP server, security, authenticate and basic
        /// credentials rows. The preset with data-id 6 selects it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 164 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "3";
            
            #line default
            #line hidden
            
            #line 164 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Microsoft Graph (REST)";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        /// <summary>
        /// Builds the protocol select, stores it in the inherited protocol field so server code can
        /// read the choice, and attaches the three options in display order. The id protocol is the
        /// one the client change handler listens on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlprotocol() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            
            #line 161 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.protocol = @__ctrl;
            
            #line default
            #line hidden
            
            #line 161 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "stylish");
            
            #line default
            #line hidden
            
            #line 161 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "protocol";
            
            #line default
            #line hidden
            
            #line 161 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Name = "Protocol";
            
            #line default
            #line hidden
            System.Web.UI.WebControls.ListItem __ctrl2;
            __ctrl2 = this.@__BuildControl__control2();
            // IParserAccessor.AddParsedSubObject is the path markup parsing uses to attach
            // children. HtmlSelect adds each ListItem child to its Items, so the option order is
            // the order of these calls.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3;
            __ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4;
            __ctrl4 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(__ctrl4);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the div beside the protocol select that holds the Graph help icon. It has no
        /// child controls, so all of its content comes from the render delegate. The protocol
        /// handler shows it only for protocol 3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlgraphTooltipContainer() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            
            #line 169 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.graphTooltipContainer = @__ctrl;
            
            #line default
            #line hidden
            
            #line 169 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "graphTooltipContainer";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "inline-block");
            
            #line default
            #line hidden
            // The delegate replaces default child rendering for this div;
            // __RendergraphTooltipContainer writes its inner markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RendergraphTooltipContainer));
            return @__ctrl;
        }

        /// <summary>
        /// Writes one 16-pixel help image. Its title attribute carries GraphTooltipContent. The
        /// jQuery UI tooltip set up in the page script returns that title from its content
        /// function, so the text appears as markup inside the balloon rather than as the browser's
        /// plain title.
        /// </summary>
        private void @__RendergraphTooltipContainer(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n                        <img width=\"16\" height=\"16\" align=\"absmiddle\" class=\"graphTooltip\" title=\"");
            
            #line 172 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(GraphTooltipContent);
            
            #line default
            #line hidden
            @__w.Write("\" src=\"");
            
            #line 172 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" style=\"cursor: help;\" />\n                    ");
        }

        /// <summary>
        /// First cell of the Graph endpoint row. It holds only a literal label and carries a for
        /// attribute on the td itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("for", "GraphEndpoint");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<label>Graph endpoint:</label>"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Endpoint option 1 and the only one marked Selected, so an untouched endpoint select
        /// submits 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 182 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "1";
            
            #line default
            #line hidden
            
            #line 182 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Selected = true;
            
            #line default
            #line hidden
            
            #line 182 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Default and Government Community Cloud (GCC)";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Endpoint option 2. Values 1 to 5 follow the list order, and each is submitted as a plain
        /// string under the name GraphEndpoint.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 183 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "2";
            
            #line default
            #line hidden
            
            #line 183 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Department of Defense (DoD)";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Endpoint option 3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 184 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "3";
            
            #line default
            #line hidden
            
            #line 184 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Government Community Cloud High (GCC High)";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Endpoint option 4.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 185 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "4";
            
            #line default
            #line hidden
            
            #line 185 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Germany";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Endpoint option 5, the last entry of the endpoint list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 186 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "5";
            
            #line default
            #line hidden
            
            #line 186 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "China";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        /// <summary>
        /// Builds the endpoint select, stores it in graphEndpoint and attaches the five options in
        /// display order. Only option 1 is preselected, and nothing else on this page sets the
        /// selection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlgraphEndpoint() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            
            #line 181 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.graphEndpoint = @__ctrl;
            
            #line default
            #line hidden
            
            #line 181 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "stylish");
            
            #line default
            #line hidden
            
            #line 181 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "graphEndpoint";
            
            #line default
            #line hidden
            
            #line 181 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Name = "GraphEndpoint";
            
            #line default
            #line hidden
            System.Web.UI.WebControls.ListItem __ctrl2;
            __ctrl2 = this.@__BuildControl__control8();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3;
            __ctrl3 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4;
            __ctrl4 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.ListItem __ctrl5;
            __ctrl5 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.ListItem __ctrl6;
            __ctrl6 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(__ctrl6);
            return @__ctrl;
        }
        
        /// <summary>
        /// Second cell of the endpoint row: a whitespace literal, the endpoint select, and another
        /// whitespace literal. With no render delegate, the cell renders these children in the
        /// order they are added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                    "));
            
            #line 180 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlSelect __ctrl2;
            __ctrl2 = this.@__BuildControlgraphEndpoint();
            @__parser.AddParsedSubObject(__ctrl2);
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the endpoint row's Cells collection: label cell first, select cell second. The add
        /// order is the column order the browser shows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl2;
            __ctrl2 = this.@__BuildControl__control6();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl3;
            __ctrl3 = this.@__BuildControl__control7();
            @__ctrl.Add(__ctrl3);
        }
        /// <summary>
        /// Builds the tr with id msGraphEndpointRow. The client protocol handler shows it only for
        /// protocol 3, and the form's render delegate writes it as Controls[2].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlmsGraphEndpointRow() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            
            #line 177 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.msGraphEndpointRow = @__ctrl;
            
            #line default
            #line hidden
            
            #line 177 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "msGraphEndpointRow";
            
            #line default
            #line hidden
            this.@__BuildControl__control5(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label cell of the SMTP server row, holding literal text only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control14() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<label>SMTP server:</label>"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Server name box, stored in SMTPserver. Its value also drives the client Gmail checks:
        /// any value containing gmail shows the gmaillesssecure icon, and exactly smtp.gmail.com
        /// triggers the port-587 prompt when the port box loses focus.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPserver() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 199 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPserver = @__ctrl;
            
            #line default
            #line hidden
            
            #line 199 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Applies the page theme's stylesheet skin first. The assignments after it therefore
            // override whatever the skin set for the same properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 199 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPserver";
            
            #line default
            #line hidden
            
            #line 199 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish nospecialsigns";
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px");
            
            #line 199 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Caps typing at 250 characters. The Test handler checks the same 250 limit on the
            // value itself, showing smtpServerErrorLabel and adding verror when the value is
            // longer.
            @__ctrl.MaxLength = 250;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Port box with no length cap. The Test handler adds the digits class only for the
        /// duration of a click to check it. The protocol handler writes 25 for SMTP and 0 for EWS,
        /// and the Gmail and Yahoo presets then write 587.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPport() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 200 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPport = @__ctrl;
            
            #line default
            #line hidden
            
            #line 200 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 200 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPport";
            
            #line default
            #line hidden
            
            #line 200 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish nospecialsigns";
            
            #line default
            #line hidden
            
            #line 200 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(60);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Cell holding the server and port boxes, added with no literal controls between them.
        /// That makes Controls[0] SMTPserver and Controls[1] SMTPport, which are the indices
        /// __Render__control15 renders by.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control15() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.@__BuildControlSMTPserver();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.@__BuildControlSMTPport();
            @__parser.AddParsedSubObject(__ctrl3);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control15));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the server box and port box, then a hidden help icon with id exchange and a
        /// hidden length error label. The EWS preset shows the icon, every other preset hides it,
        /// and the Test handler shows or hides the label.
        /// </summary>
        private void @__Render__control15(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n                    ");
            
            #line 201 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Children are rendered by index. Adding another child ahead of the two boxes in
            // __BuildControl__control15 would shift the indices and make this line render the
            // wrong control.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n                    ");
            
            #line 202 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n                    <img align=\"absmiddle\" class=\"infoImageBalloon\" id=\"exchange\" style=\"cursor: help; display: none\" src=\"");
            
            #line 203 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This field requires one of these values:<ul><li>Server name</li><li>Server IP</li></ul>\"/>\n                    <span id=\"smtpServerErrorLabel\" style=\"display: none; color: tomato;\">Maximum 250 characters allowed!</span>\n                ");
        }

        /// <summary>
        /// Fills the SMTP server row: label cell first, then the cell with the server and port
        /// boxes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl2;
            __ctrl2 = this.@__BuildControl__control14();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl3;
            __ctrl3 = this.@__BuildControl__control15();
            @__ctrl.Add(__ctrl3);
        }
        /// <summary>
        /// Builds the tr with id smtpServerRow. The protocol handler shows it for protocols 1 and 2
        /// and hides it for 3, and the form's render delegate writes it as Controls[3].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlsmtpServerRow() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            
            #line 196 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.smtpServerRow = @__ctrl;
            
            #line default
            #line hidden
            
            #line 196 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "smtpServerRow";
            
            #line default
            #line hidden
            this.@__BuildControl__control13(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// From address box, capped at 250 characters. It is a direct child of the form wrapped in
        /// a literal table row, not inside an HtmlTableRow, so it stays visible for every protocol,
        /// Graph included. The Test handler adds required and email to validate it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPFROM() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 212 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPFROM = @__ctrl;
            
            #line default
            #line hidden
            
            #line 212 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 212 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPFROM";
            
            #line default
            #line hidden
            
            #line 212 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish";
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px");
            
            #line 212 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.MaxLength = 250;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Display name box for the sender, also capped at 250 characters and also a direct form
        /// child. It is therefore always visible and always validated as required on Test.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPFROMDISPLAY() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 213 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPFROMDISPLAY = @__ctrl;
            
            #line default
            #line hidden
            
            #line 213 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 213 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPFROMDISPLAY";
            
            #line default
            #line hidden
            
            #line 213 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish nospecialsigns";
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px");
            
            #line 213 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.MaxLength = 250;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Label cell of the security row. Its label points at the SMTPSSL select.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control17() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<label for=\"SMTPSSL\">Security:</label>"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Security option 0. No security option is marked Selected, so the browser starts on this
        /// first item unless something else sets a value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control19() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 223 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "0";
            
            #line default
            #line hidden
            
            #line 223 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "No security";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Security option 1. The Gmail and both Yahoo presets choose it together with port 587.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control20() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 224 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "1";
            
            #line default
            #line hidden
            
            #line 224 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Explicit TLS/SSl";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Security option 2, the third and last security choice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control21() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            #line 225 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Value = "2";
            
            #line default
            #line hidden
            
            #line 225 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Implicit TLS/SSL";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        /// <summary>
        /// Builds the security select with values 0, 1 and 2 and stores it in SMTPSSL. Presets set
        /// it by the id SMTPSSL, and the EWS preset hides its whole row through it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlSMTPSSL() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            
            #line 222 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPSSL = @__ctrl;
            
            #line default
            #line hidden
            
            #line 222 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "stylish");
            
            #line default
            #line hidden
            
            #line 222 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPSSL";
            
            #line default
            #line hidden
            
            #line 222 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Name = "SMTPSSL";
            
            #line default
            #line hidden
            System.Web.UI.WebControls.ListItem __ctrl2;
            __ctrl2 = this.@__BuildControl__control19();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3;
            __ctrl3 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4;
            __ctrl4 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(__ctrl4);
            return @__ctrl;
        }
        
        /// <summary>
        /// Second cell of the security row: whitespace, the SMTPSSL select, whitespace, rendered in
        /// that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control18() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                    "));
            
            #line 221 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlSelect __ctrl2;
            __ctrl2 = this.@__BuildControlSMTPSSL();
            @__parser.AddParsedSubObject(__ctrl2);
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the security row: label cell, then select cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl2;
            __ctrl2 = this.@__BuildControl__control17();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl3;
            __ctrl3 = this.@__BuildControl__control18();
            @__ctrl.Add(__ctrl3);
        }
        /// <summary>
        /// Builds the tr with id securityRow, written as Controls[6] of the form. The protocol
        /// handler shows it only for protocol 1. Presets reach it as SMTPSSL's parent's parent
        /// (select, then td, then tr), so moving the select deeper would make those calls hide the
        /// wrong element.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlsecurityRow() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            
            #line 218 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.securityRow = @__ctrl;
            
            #line default
            #line hidden
            
            #line 218 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "securityRow";
            
            #line default
            #line hidden
            this.@__BuildControl__control16(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Empty first cell, so the checkbox sits in the same column as the inputs of the other
        /// rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control23() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            return @__ctrl;
        }
        
        /// <summary>
        /// Authentication checkbox. Its client change handler enables or disables every input under
        /// tblauth and adds or removes required on the username and password. Protocols 1 and 2
        /// check it and fire that handler; protocol 3 clears it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlSMTPAuthenticate() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            
            #line 234 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPAuthenticate = @__ctrl;
            
            #line default
            #line hidden
            
            #line 234 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 234 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPAuthenticate";
            
            #line default
            #line hidden
            
            #line 234 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Text = "Server requires authentication";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Cell holding only the SMTPAuthenticate checkbox.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control24() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.WebControls.CheckBox __ctrl2;
            __ctrl2 = this.@__BuildControlSMTPAuthenticate();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the authenticate row: empty cell, then checkbox cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl2;
            __ctrl2 = this.@__BuildControl__control23();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl3;
            __ctrl3 = this.@__BuildControl__control24();
            @__ctrl.Add(__ctrl3);
        }
        /// <summary>
        /// Builds the tr with id SMTPAuthenticateRow, written as Controls[7]. It is hidden for
        /// protocol 3 and shown for 1 and 2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlSMTPAuthenticateRow() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            
            #line 232 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPAuthenticateRow = @__ctrl;
            
            #line default
            #line hidden
            
            #line 232 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPAuthenticateRow";
            
            #line default
            #line hidden
            this.@__BuildControl__control22(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label cell for the username and password. The authenticationCell class gets extra top
        /// padding and top alignment from the page style block, so the label lines up with the
        /// nested table's first row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control26() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "authenticationCell");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Authentication:&nbsp;"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Username box capped at 255 characters, with browser autocomplete off. When
        /// SMTPAuthenticate is unchecked the box is disabled, and jQuery's serialize skips disabled
        /// inputs, so no username is posted in that state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPUsername() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 241 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPUsername = @__ctrl;
            
            #line default
            #line hidden
            
            #line 241 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 241 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPUsername";
            
            #line default
            #line hidden
            
            #line 241 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish nospecialsigns";
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            
            #line 241 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.MaxLength = 255;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Password box. A TextBox in Password mode does not write its Text back into the value
        /// attribute, so a rendered page never carries a stored password in its markup. The client
        /// script treats the literal value ***** as a placeholder and clears it on focus and when
        /// revealing the password.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPPassword() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 242 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.SMTPPassword = @__ctrl;
            
            #line default
            #line hidden
            
            #line 242 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 242 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            
            #line default
            #line hidden
            
            #line 242 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "SMTPPassword";
            
            #line default
            #line hidden
            
            #line 242 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish";
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            
            #line 242 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.MaxLength = 255;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a td, not a tr, holding a plain HTML checkbox with class togglePasswordMode2. The
        /// SMTPAuthenticate handler shows or hides this td as that checkbox's parent. The
        /// checkbox's own change handler swaps the password input between the password and text
        /// types.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControlpasswordCheckboxRow() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            
            #line 246 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.passwordCheckboxRow = @__ctrl;
            
            #line default
            #line hidden
            
            #line 246 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "passwordCheckboxRow";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                        <input type=\"checkbox\" class=\"togglePasswordMode2\" id=\"togglepassword2\"/>\n                        <label for=\"togglepassword2\">Show password</label>\n                    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the credentials cell as a nested table with id tblauth, made from literal
        /// fragments interleaved with the username box, the password box and the toggle cell. Each
        /// fragment closes tags opened by an earlier one. With no render delegate, the children
        /// render in the order added, so any reordering breaks the HTML.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control27() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.@__BuildControlSMTPUsername();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<table border=\"0\" cellspacing=\"2\" cellpadding=\"0\" id=\"tblauth\">\n                  <tr>\n                    <td>User:</td>\n                    <td>"));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.@__BuildControlSMTPPassword();
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\n                  </tr>\n                  <tr>\n                    <td>Password:&nbsp;</td>\n                    <td>"));
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl4;
            __ctrl4 = this.@__BuildControlpasswordCheckboxRow();
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\n                    "));
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                  </tr>\n\n              </table>"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the basic credentials row: label cell, then the tblauth cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control25(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl2;
            __ctrl2 = this.@__BuildControl__control26();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl3;
            __ctrl3 = this.@__BuildControl__control27();
            @__ctrl.Add(__ctrl3);
        }
        /// <summary>
        /// Builds the tr with id basicAuthenticationRow, written as Controls[8]. It is visible for
        /// protocols 1 and 2 and hidden for 3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlbasicAuthenticationRow() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            
            #line 239 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.basicAuthenticationRow = @__ctrl;
            
            #line default
            #line hidden
            
            #line 239 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "basicAuthenticationRow";
            
            #line default
            #line hidden
            this.@__BuildControl__control25(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label cell for the Graph credentials, styled the same way as the basic credentials
        /// label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control29() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "authenticationCell");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Authentication:&nbsp;"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Graph application (client) ID box. The msGraphInput class sets its width in the page
        /// style. It has no length cap; the only check is required, which the Test handler applies
        /// while the box is visible.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlclientId() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 255 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.clientId = @__ctrl;
            
            #line default
            #line hidden
            
            #line 255 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 255 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "clientId";
            
            #line default
            #line hidden
            
            #line 255 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish msGraphInput";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Graph directory (tenant) ID box, built and validated like clientId.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltenantId() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 257 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.tenantId = @__ctrl;
            
            #line default
            #line hidden
            
            #line 257 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 257 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "tenantId";
            
            #line default
            #line hidden
            
            #line 257 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish msGraphInput";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Graph client secret box in Password mode. Like SMTPPassword, its Text is not rendered
        /// into the page, so the field starts empty on every display.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlclientSecret() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line 259 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.clientSecret = @__ctrl;
            
            #line default
            #line hidden
            
            #line 259 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 259 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            
            #line default
            #line hidden
            
            #line 259 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "clientSecret";
            
            #line default
            #line hidden
            
            #line 259 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.CssClass = "stylish msGraphInput";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a nested three-row table of label and input pairs for client ID, tenant ID and
        /// secret. As in the basic credentials cell, literals open and close the tags around each
        /// box, so the add order must stay as written.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control30() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.@__BuildControlclientId();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                    <table>\n                        <tr>\n                            <td>Application (client) ID:&nbsp;</td>\n                            <td>\n                                "));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.@__BuildControltenantId();
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                            </td>\n                        </tr>\n                        <tr>\n                            <td>Directory (tenant) ID:&nbsp;</td>\n                            <td>"));
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.TextBox __ctrl4;
            __ctrl4 = this.@__BuildControlclientSecret();
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                            </td>\n                            <td></td>\n                        </tr>\n                        <tr>\n                            <td>Client secret:&nbsp;</td>\n                            <td>"));
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                            </td>\n                            <td></td>\n                        </tr>\n                    </table>\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the Graph credentials row: label cell, then the nested-table cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control28(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl2;
            __ctrl2 = this.@__BuildControl__control29();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl3;
            __ctrl3 = this.@__BuildControl__control30();
            @__ctrl.Add(__ctrl3);
        }
        /// <summary>
        /// Builds the tr with id msGraphAuthenticationRow, written as Controls[9]. It is shown only
        /// for protocol 3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlmsGraphAuthenticationRow() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            
            #line 253 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.msGraphAuthenticationRow = @__ctrl;
            
            #line default
            #line hidden
            
            #line 253 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "msGraphAuthenticationRow";
            
            #line default
            #line hidden
            this.@__BuildControl__control28(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Server-side checkbox stored in forall. The literal label that follows it in useforall
        /// refers to it by the id forall.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputCheckBox @__BuildControlforall() {
            System.Web.UI.HtmlControls.HtmlInputCheckBox @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
            
            #line 296 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.forall = @__ctrl;
            
            #line default
            #line hidden
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "checkbox");
            
            #line 296 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "forall";
            
            #line default
            #line hidden
            
            #line 296 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.Name = "forall";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// PlaceHolder wrapping the one-row table with the forall checkbox and its label. If the
        /// placeholder is hidden on the server, the whole table and the checkbox disappear from the
        /// output. It is written as Controls[10], after the main table closes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.PlaceHolder @__BuildControluseforall() {
            System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.PlaceHolder();
            
            #line 294 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.useforall = @__ctrl;
            
            #line default
            #line hidden
            
            #line 294 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "useforall";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n            <table cellspacing=\"0\" cellpadding=\"1\">\n                <tr>\n                    <td>"));
            System.Web.UI.HtmlControls.HtmlInputCheckBox __ctrl2;
            __ctrl2 = this.@__BuildControlforall();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\n                    <td><label for=\"forall\">Use this configuration for all scanservers.</label></td>\n                </tr>\n            </table>\n            <br/>\n        "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and attaches eleven children in a fixed order. The render delegate
        /// reaches them as Controls[0] to [10]: protocol, tooltip div, endpoint row, server row,
        /// from, display name, security row, authenticate row, basic credentials row, Graph
        /// credentials row, useforall. Any insertion, removal or reordering here must be mirrored
        /// there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmEmailServeroptions() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 160 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            this.frmEmailServeroptions = @__ctrl;
            
            #line default
            #line hidden
            
            #line 160 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__ctrl.ID = "frmEmailServeroptions";
            
            #line default
            #line hidden
            
            #line 161 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlSelect __ctrl2;
            __ctrl2 = this.@__BuildControlprotocol();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            
            #line 169 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl3;
            __ctrl3 = this.@__BuildControlgraphTooltipContainer();
            @__parser.AddParsedSubObject(__ctrl3);
            
            #line default
            #line hidden
            
            #line 177 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlTableRow __ctrl4;
            __ctrl4 = this.@__BuildControlmsGraphEndpointRow();
            @__parser.AddParsedSubObject(__ctrl4);
            
            #line default
            #line hidden
            
            #line 196 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlTableRow __ctrl5;
            __ctrl5 = this.@__BuildControlsmtpServerRow();
            @__parser.AddParsedSubObject(__ctrl5);
            
            #line default
            #line hidden
            
            #line 212 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.WebControls.TextBox __ctrl6;
            __ctrl6 = this.@__BuildControlSMTPFROM();
            @__parser.AddParsedSubObject(__ctrl6);
            
            #line default
            #line hidden
            
            #line 213 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.WebControls.TextBox __ctrl7;
            __ctrl7 = this.@__BuildControlSMTPFROMDISPLAY();
            @__parser.AddParsedSubObject(__ctrl7);
            
            #line default
            #line hidden
            
            #line 218 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlTableRow __ctrl8;
            __ctrl8 = this.@__BuildControlsecurityRow();
            @__parser.AddParsedSubObject(__ctrl8);
            
            #line default
            #line hidden
            
            #line 232 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlTableRow __ctrl9;
            __ctrl9 = this.@__BuildControlSMTPAuthenticateRow();
            @__parser.AddParsedSubObject(__ctrl9);
            
            #line default
            #line hidden
            
            #line 239 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlTableRow __ctrl10;
            __ctrl10 = this.@__BuildControlbasicAuthenticationRow();
            @__parser.AddParsedSubObject(__ctrl10);
            
            #line default
            #line hidden
            
            #line 253 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.HtmlControls.HtmlTableRow __ctrl11;
            __ctrl11 = this.@__BuildControlmsGraphAuthenticationRow();
            @__parser.AddParsedSubObject(__ctrl11);
            
            #line default
            #line hidden
            
            #line 294 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            System.Web.UI.WebControls.PlaceHolder __ctrl12;
            __ctrl12 = this.@__BuildControluseforall();
            @__parser.AddParsedSubObject(__ctrl12);
            
            #line default
            #line hidden
            // All of the form's literal layout (the div, preset menu, table, status area and
            // hidden fields) exists only in this delegate. Children are never rendered through the
            // default path.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmEmailServeroptions));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the whole form body. It opens with a mailSettings div and a hidden servername
        /// field. It then writes the preset button and menu, a table whose literal rows wrap each
        /// child rendered by index, the useforall block, the Test button with the last saved
        /// status, hidden values for the script, and the InfoBlock output.
        /// </summary>
        private void @__RenderfrmEmailServeroptions(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <div id=\"mailSettings\">\n        <input type=\"hidden\" id=\"servername\" name=\"servername\" value=\"");
            
            #line 1 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // The ASP.NET Request indexer looks in the query string, form, cookies and server
            // variables in turn. A missing servername gives null, which encodes and writes as
            // nothing, leaving an empty value attribute.
            @__w.Write(HttpUtility.HtmlEncode(Request["servername"]));
            
            #line default
            #line hidden
            @__w.Write("\"/>\n        <a href=\"#\" id=\"standardconfigparent\" class=\"btn\"><img alt=\"\" src=\"");
            
            #line 153 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The gmaillesssecure icon starts hidden. The script shows it on load and on every
            // SMTPserver change when the server value contains gmail, and hides it otherwise.
            @__w.Write("images/spanner_email.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Select standard configuration</a>\n        &nbsp;\n        <img id=\"gmaillesssecure\" align=\"absmiddle\" class=\"infoImageBalloon2\" style=\"cursor: help; margin-top: 2px; margin-left: 5px; display: none;\" src=\"");
            
            #line 155 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Access for less secure apps needs to be turned on when using Gmail.<br/>Please follow this link to make sure access is enabled:<br/> <a href=\'https://www.google.com/settings/security/lesssecureapps\'>https://www.google.com/settings/security/lesssecureapps</a><br/><img width=\'90%\' height=\'90%\' alt=\'\' src=\'");
            
            #line 155 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Preset menu, hidden until the button is clicked. Each li carries a data-id that the
            // click handler switches on. In display order the ids are 1, 5, 6, 3 and 4, so they do
            // not follow menu position.
            @__w.Write("images/gmailLessSecure.jpg\'/>\"/>\n        <br/>\n        <br class=\"clear\"/>\n        <div style=\"position: relative;\">\n            <div id=\"standardconfig\" style=\"display: none; position: absolute; left: 0px; top: -15px; background-color: #ffffff; box-shadow: 1px 5px 5px #aaa; padding: 5px;  border: 1px solid rgb(223, 223, 223);\">\n                <ul style=\"list-style: none; padding: 0px; margin: 0px;\">\n                    <li data-id=\"1\"><img alt=\"\" src=\"");
            
            #line 159 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Gmail</li>\n                    <li data-id=\"5\"><img alt=\"\" src=\"");
            
            #line 160 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/Exchange.jpg\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Local Exchange (EWS)</li>\n                    <li data-id=\"6\"><img alt=\"\" src=\"");
            
            #line 161 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/office365.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            
            #line 161 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(HttpUtility.HtmlEncode("Microsoft 365"));
            
            #line default
            #line hidden
            @__w.Write(" / Outlook</li>\n                    <li data-id=\"3\"><img alt=\"\" src=\"");
            
            #line 162 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail</li>\n                    <li data-id=\"4\"><img alt=\"\" src=\"");
            
            #line 163 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The protocol row is literal markup with no id, unlike the other rows, so the script
            // cannot hide it and it is visible for every protocol.
            @__w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail Plus</li>\n                </ul>\n            </div>\n        </div>\n        <table cellspacing=\"0\" cellpadding=\"1\">\n            <tr>\n                <td for=\"Protocol\"><label>Protocol:</label></td>\n                <td>\n                    ");
            
            #line 170 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Controls[0] is the protocol select and Controls[1] the tooltip div, written into the
            // same cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n                    ");
            
            #line 171 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n                </td>\n            </tr>\n            ");
            
            #line 178 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Controls[2] and [3] are complete tr elements, written straight into the table
            // between the literal rows.
            parameterContainer.Controls[2].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n            ");
            
            #line 197 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[3].RenderControl(@__w);
            
            #line default
            #line hidden
            // The From address row is literal, so it cannot be toggled by id like the rows built
            // as HtmlTableRow controls.
            @__w.Write("\n            <tr>\n                <td><label>From address:</label></td>\n                <td>\n                    ");
            
            #line 210 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[4].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n                    <span id=\"smtpFromErrorLabel\" style=\"display: none; color: tomato;\">Maximum 250 characters allowed!</span>\n                </td>\n                \n            </tr>\n            <tr>\n                <td><label>From display name:&nbsp;</label></td>\n                <td>\n                    ");
            
            #line 217 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[5].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n                    <span id=\"smtpFromDisplayErrorLabel\" style=\"display: none; color: tomato;\">Maximum 250 characters allowed!</span>\n                </td>\n            </tr>\n            ");
            
            #line 220 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Controls[6] to [9] are the security, authenticate, basic credentials and Graph
            // credentials rows. The protocol handler toggles each of them by id.
            parameterContainer.Controls[6].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n            ");
            
            #line 233 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[7].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n            ");
            
            #line 240 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[8].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n            ");
            
            #line 254 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            parameterContainer.Controls[9].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n        </table>\n\n        ");
            
            #line 293 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Controls[10], the useforall placeholder, renders after the closing table tag.
            parameterContainer.Controls[10].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n        <table cellspacing=\"0\" cellpadding=\"1\">\n            <tr>\n                <td>\n                    <a href=\"#\" id=\"testemailsettings\" class=\"btn\"><img alt=\"\" src=\"");
            
            #line 298 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Test</a>\n                </td>\n                <td>\n                    <p id=\"emailinfo\" style=\"margin: 10px; width: 500px;\">\n                        ");
            
            #line 301 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
 // The status text is written only when MailConfig.Error is non-zero. With Error equal to 0 the
 // emailinfo paragraph starts empty, and the script fills it after a save.
 if(ViewModel.MailConfig.Error != 0) { 
            
            #line default
            #line hidden
            @__w.Write("\n                            <span style=\"color: #ff0000;\">");
            
            #line 302 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // An error with a null or empty ErrorText shows Not verified; otherwise ErrorText is
            // shown, HTML-encoded.
            @__w.Write(HttpUtility.HtmlEncode(string.IsNullOrEmpty(ViewModel.MailConfig.ErrorText) ? "Not verified" : ViewModel.MailConfig.ErrorText));
            
            #line default
            #line hidden
            @__w.Write("&nbsp;");
            
            #line 302 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // When LastTried has a value, this appends (Last tried: …) using the current user's
            // DateTimeFormat; otherwise it appends an empty string. The whole piece is
            // HTML-encoded.
            @__w.Write(HttpUtility.HtmlEncode((ViewModel.MailConfig.LastTried != null ? "(Last tried: " + ViewModel.MailConfig.LastTried.Value.ToString(LS.User.Current().DateTimeFormat) + ")" : "")));
            
            #line default
            #line hidden
            @__w.Write("</span>\n                        ");
            
            #line 303 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
 } 
            
            #line default
            #line hidden
            // chkr and chksm start with a fixed value. setChksm in the script overwrites both just
            // before the settings are serialized and posted.
            @__w.Write("\n                    </p>\n                </td>\n            </tr>\n        </table>\n        <input type=\"hidden\" id=\"chkr\" name=\"chkr\" value=\"101010\"/>\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"101010\"/>\n        <input type=\"hidden\" id=\"ualertReports\" name=\"ualertReports\" value=\"");
            
            #line 309 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // AlertReports and EventAlerts become the strings 1 or 0 in hidden inputs that the
            // page script can read.
            @__w.Write((ViewModel.AlertReports? "1" : "0"));
            
            #line default
            #line hidden
            @__w.Write("\"/>\n        <input type=\"hidden\" id=\"ueventAlerts\" name=\"ueventAlerts\" value=\"");
            
            #line 310 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write((ViewModel.EventAlerts? "1" : "0"));
            
            #line default
            #line hidden
            @__w.Write("\"/>\n        <input type=\"hidden\" id=\"uscanserver\" name=\"uscanserver\" value=\"");
            
            #line 311 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // uscanserver carries ViewModel.ScanServer as written by the default string conversion
            // of Write.
            @__w.Write(ViewModel.ScanServer);
            
            #line default
            #line hidden
            @__w.Write("\"/>\n\n        ");
            
            #line 313 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
    // Runs InfoBlock.aspx within this request, passing display=1 when
    // BasicAuthenticationConfigured is true and 0 otherwise, together with the id
    // basicMailAuthentication and the static block's id. checkBasicEmailAuthentication in the
    // script later shows or hides the element with that id after each save.
    this.Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=" + (ViewModel.BasicAuthenticationConfigured? "1":"0") + "&id=basicMailAuthentication&type=" + (int)LS.Models.InfoBlocks.StaticInfoBlock.Type.StaticText + "&static=" + LS.Models.InfoBlocks.StaticInfoBlock.BasicMailAuthentication.InfoBlockId);
            
            #line default
            #line hidden
            @__w.Write("\n    </div>\n");
        }

        /// <summary>
        /// Page-level setup. It sets UTF-8 response encoding, turns off view state and event
        /// validation, runs InitializeCulture before any control exists, adds the form as the
        /// page's only child and installs the page render delegate. With event validation off,
        /// ASP.NET does not compare posted values with the values recorded at render time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_emailalerts_servermailoptions_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.@__BuildControlfrmEmailServeroptions();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            // The page renders through __Render__control1, which decides whether anything beyond
            // the cache headers is written.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Sets the cache headers on every request, then writes the script, style block and form
        /// only when all four conditions of the check below hold. Otherwise the page body stays
        /// empty. For example, a request with action=savereportsetting gets the headers and no
        /// markup.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 316 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
this.Response.CacheControl = "no-cache";

Response.AddHeader("Pragma", "no-cache"); 

Response.Expires = -1;

// The page renders only when the request is not a postback, its action is none of
// savealertsetting, savereportsetting or basicemailauthentication, and no SaveServerInfoExecuted
// header equal to true has been set on this response. A request with no action parameter passes
// the action tests, because null differs from each listed string.
if(!IsPostBack && Request["action"] != "savealertsetting" && Request["action"] != "savereportsetting" && Request["action"] != "basicemailauthentication" && Response.Headers.Get("SaveServerInfoExecuted") != "true") { 
            
            #line default
            #line hidden
            // The handler on #testConnection posts to Emailactions.aspx with action=testconnection
            // and writes the reply into #responseMessage. This page renders neither id, so the
            // handler acts only if elements with those ids exist elsewhere in the document.
            @__w.Write("\n<script type=\"text/javascript\">\n    var testing = false;\n    $(document).ready(function() {\n        $(\"#testConnection\").on(\"click\", function(event) {\n            event.preventDefault();\n            $(\"#responseMessage\").removeClass(\"hide\");\n            $.post(\"Emailactions.aspx?servername=");
            
            #line 334 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(HttpUtility.HtmlEncode(Request["servername"]));
            
            #line default
            #line hidden
            // The change and keyup handler covers inputs under #ServerEmailoptions. It keeps the
            // username and password enabled only while SMTPAuthenticate is checked. Any edit other
            // than the password-reveal checkbox sets testing to false, which ends the polling loop
            // at its next check, and relabels the button Save. Calling off first keeps repeated
            // loads of this markup from stacking handlers.
            @__w.Write("&action=testconnection\",\"\", function(data) {\n                $(\"#responseMessage\").text(data);\n            }).fail(function() {\n                $(\"#responseMessage\").text(data);\n            });\n        });\n\n        $(\"#ServerEmailoptions input, #ServerEmailoptions select\").off(\"change keyup\");\n        $(\"#ServerEmailoptions input, #ServerEmailoptions select\").on(\"change keyup\", function (event) {\n            if(!$(\"#SMTPAuthenticate\").prop(\"checked\") ) {\n                $(\"#SMTPUsername\").prop(\"disabled\", true);\n                $(\"#SMTPPassword\").prop(\"disabled\", true);\n                $(\'#SMTPUsername\').removeClass(\'verror\');\n                $(\'#SMTPPassword\').removeClass(\'verror\');\n            }else {\n                $(\"#SMTPUsername\").prop(\"disabled\", false);\n                $(\"#SMTPPassword\").prop(\"disabled\", false);\n            }\n            \n            if((event.type === \'change\' || event.type === \'keyup\') && $(this).attr(\'id\') != \'togglepassword2\') {\n                testing = false;\n                $(\'#testemailsettings\').html(\'<img alt=\"\" src=\"");
            
            #line 364 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Save\');\n                $(\'#emailinfo\').html(\'<span style=\"color: #ff0000;\">Click the save button to test these settings.</span>\');\n            }\n        });\n\n        $(document).off(\'click\', \'#standardconfig ul li\');\n        $(document).on(\'click\', \'#standardconfig ul li\', function () {\n            $(\'#SMTPport\').show();\n            $(\'#SMTPSSL\').parent().parent().show();\n            $(\'#exchange\').hide();\n\n\n            switch ($(this).attr(\'data-id\')) {\n            case \'1\':\n                $(\'#protocol\').val(\'1\').trigger(\"change\");\n                $(\'#SMTPserver\').val(\'smtp.gmail.com\');\n                $(\'#SMTPport\').val(\'587\');\n                $(\'#SMTPSSL\').val(\'1\');\n                // show popup (less secure apps for gmail) only when test/save button is clicked, instead of on #SMTPserver input field change/keyup event\n                    CustomAlert(\"When using Gmail, 2-Step Verification needs to be enabled and you need to use an app password.<br/>Please follow <a href=\'https://docs.vendor.example/knowledgebase/gmail-configuration\'  target=\'_blank\'>this link</a> to learn more.<br/><img width=\'600\' alt=\'\' src=\'");
            
            #line 371 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // The Gmail preset also opens a CustomAlert explaining that an app password is needed.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Each preset click first shows the port and security row and hides the exchange icon,
            // then applies its case. Cases 1, 3 and 4 trigger the protocol change, which writes
            // port 25, and then overwrite it. Gmail, for example, ends on protocol 1,
            // smtp.gmail.com, port 587, security 1. Case 5 selects EWS, clears server and port,
            // and hides port and security. Case 6 only selects Graph.
            @__w.Write("images/google-app-password.png\'/>\", \"Info\", \"\");\n                break;\n            case \'3\':\n                $(\'#protocol\').val(\'1\').trigger(\"change\");\n                $(\'#SMTPserver\').val(\'smtp.mail.yahoo.com\');\n                $(\'#SMTPport\').val(\'587\');\n                $(\'#SMTPSSL\').val(\'1\');\n                break;\n            case \'4\':\n                $(\'#protocol\').val(\'1\').trigger(\"change\");\n                $(\'#SMTPserver\').val(\'plus.smtp.mail.yahoo.com\');\n                $(\'#SMTPport\').val(\'587\');\n                $(\'#SMTPSSL\').val(\'1\');\n                break;\n            case \'5\':\n                $(\'#protocol\').val(\'2\').trigger(\"change\");\n                $(\'#SMTPserver\').val(\'\');\n                $(\'#SMTPport\').val(\'\');\n                $(\'#SMTPport\').hide();\n                $(\'#SMTPSSL\').parent().parent().hide();\n                $(\'#exchange\').show();\n                break;\n            case \'6\':\n                $(\'#protocol\').val(\'3\').trigger(\"change\");\n                break;\n            }\n\n            $(\'#standardconfig\').hide();\n            $(\'#testemailsettings\').html(\'<img alt=\"\" src=\"");
            
            #line 400 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // After a preset, required and verror are stripped, #serverform is validated, and
            // required is restored. The gmail icon is checked once on load. The Graph tooltip
            // cancels programmatic opens (those with no originalEvent), removes every other open
            // tooltip, and on close stays while hovered before fading out and being removed.
            @__w.Write("images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Save\');\n            $(\'#emailinfo\').html(\'<span style=\"color: #ff0000;\">Click the save button to test these settings.</span>\');\n\n            $(\'#SMTPserver\').removeClass(\'required\').removeClass(\'verror\');     //\n            $(\'#SMTPFROM\').removeClass(\'required\').removeClass(\'verror\');       //---> temporarily disable the validation on these fields to remove\n            $(\'#SMTPUsername\').removeClass(\'required\').removeClass(\'verror\');   //---> inproper validation errors. Validation will happen on save/test button click\n            $(\'#SMTPPassword\').removeClass(\'required\').removeClass(\'verror\');   //\n            $(\'#SMTPport\').removeClass(\'required\').removeClass(\'verror\');       //\n            $(\'#clientId\').removeClass(\'required\').removeClass(\'verror\');       //\n            $(\'#tenantId\').removeClass(\'required\').removeClass(\'verror\');       //\n            $(\'#clientSecret\').removeClass(\'required\').removeClass(\'verror\');   //\n\n            $(\"#serverform\").valid(); // triggers the form validation/validation messages (which are shown in the interface)\n\n            $(\'#SMTPserver\').addClass(\'required\');      //\n            $(\'#SMTPFROM\').addClass(\'required\');        //---> re-enable the validation on these fields so\n            $(\'#SMTPUsername\').addClass(\'required\');    //---> the validation can happen on save/test button click\n            $(\'#SMTPPassword\').addClass(\'required\');    //\n            $(\'#SMTPport\').addClass(\'required\');        //\n            $(\'#clientId\').addClass(\'required\');        //\n            $(\'#tenantId\').addClass(\'required\');        //\n            $(\'#clientSecret\').addClass(\'required\');        //\n        });\n\n        if ($(\'#SMTPserver\').val().indexOf(\"gmail\") != -1)\n            $(\'#gmaillesssecure\').show();\n\n        $(\".graphTooltip\").tooltip({\n                content: function () {\n                    return $(this).prop(\'title\');\n                },\n                position: { my: \"left+15 center\", at: \"right center\" },\n                open: function (event, ui) {\n                    if (typeof (event.originalEvent) === \'undefined\') {\n                        return false;\n                    }\n                    var $id = $(ui.tooltip).attr(\'id\');\n                    $(\'div.ui-tooltip\').not(\'#\' + $id).remove();\n                },\n                close: function (event, ui) {\n                    ui.tooltip.hover(function () {\n                            $(this).stop(true).fadeTo(400, 1);\n                        },\n                        function () {\n                            $(this).fadeOut(\'400\', function () {\n                                $(this).remove();\n                            });\n                        });\n                }\n            }\n        );\n    });\n\n    function changeMailConfig() {\n        setChksm();\n        $(\'#emailinfo\').html(\'<img alt=\"\" width=\"16\" height=\"16\" src=\"");
            
            #line 458 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // changeMailConfig refreshes chkr and chksm, shows a spinner, serializes the
            // #mailSettings inputs and selects, and only then disables them. jQuery's serialize
            // skips disabled fields, so reversing the order would post empty data. The preset
            // button is disabled too, and the post goes to savemailconfig for this servername.
            @__w.Write("img/spinner.gif\"/>\');\n        var formData = $(\"#mailSettings input, #mailSettings select\").serialize();\n        $(\'#mailSettings input, #mailSettings select\').prop(\'disabled\', true);\n        $(\'#standardconfigparent\').attr(\'disabled\', \'disabled\');\n        $.post(\'");
            
            #line 461 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("configuration/Emailalerts/ServerMailOptions.aspx?action=savemailconfig&servername=");
            
            #line 461 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // servername is URL-encoded for the query string; for example, srv 1 becomes srv+1.
            @__w.Write(HttpUtility.UrlEncode(Request["servername"]));
            
            #line default
            #line hidden
            // The save reply is parsed as JSON. When its Error flag is set, Emsg is shown in red
            // and the inputs are re-enabled. Otherwise testing turns on and both the polling test
            // and the basic-authentication check start.
            @__w.Write("\',\n            formData,\n            function (data) {\n                data = JSON.parse(data);\n                if (data.Error) {\n                    $(\'#emailinfo\').html(\'<span style=\"color: #ff0000;\">\' + data.Emsg +\'</span>\');\n                    $(\'#mailSettings input, #mailSettings select\').removeAttr(\'disabled\');\n                } else {\n                    testing = true;\n                    testReportEmailSettings();\n                    checkBasicEmailAuthentication();\n                }\n            });\n        ready=true;\n    }\n\n    function checkBasicEmailAuthentication() {\n        $.get(\'");
            
            #line 474 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("configuration/Emailalerts/ServerMailOptions.aspx?action=basicemailauthentication&servername=");
            
            #line 474 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // The basic-authentication check uses a GET to this same page with
            // action=basicemailauthentication, which is one of the actions for which the page body
            // is not rendered.
            @__w.Write(HttpUtility.UrlEncode(Request["servername"]));
            
            #line default
            #line hidden
            // #basicMailAuthentication is shown only when the reply's Emsg is exactly the string
            // 1, and hidden for any other value.
            @__w.Write("\', function (data) {\n            data = JSON.parse(data);\n            if (data.Emsg === \'1\') $(\'#basicMailAuthentication\').show();\n            else $(\'#basicMailAuthentication\').hide();\n        });\n    }\n    \n    function setChksm() {\n        $(\'#chkr\').val(\'");
            
            #line 476 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // The random name is fixed into the script text when the page renders, so every
            // setChksm call during one page view writes the same chkr value.
            @__w.Write(Path.GetRandomFileName());
            
            #line default
            #line hidden
            // chksm is built from chkr: the character codes are concatenated into a digit string,
            // divided by 15, stripped of the first dot and comma, and cut to 10 characters. For
            // example, ab gives 9798, and 9798 / 15 = 653.2 becomes 6532. A 12-character random
            // name gives 24 to 35 digits, so the quotient prints in exponent form and the 10
            // characters include its mantissa and e+.
            @__w.Write("\');\n        var chksm = $(\'#chkr\').val();\n        var chksm2 = \'\';\n        for (var j = 0; j < chksm.length; j++) {\n            chksm2 += chksm.charCodeAt(j);\n        }\n        $(\'#chksm\').val(((chksm2 / 15) + \"\").replace(\'.\', \'\').replace(\',\', \'\').substring(0, 10));\n    }\n    \n    $(document).off(\'click\', \'#standardconfigparent\');\n    $(document).on(\'click\', \'#standardconfigparent\', function (e) {\n        e.preventDefault();\n        $(\'#standardconfig\').toggle(\'fast\');\n    });\n\n    $(document).on(\'click\', function (e) {\n        if (e.target.id != \'standardconfigparent\') $(\'#standardconfig\').hide();\n    });\n\n    $(document).off(\'change\', \'#protocol\');\n    $(document).on(\'change\', \'#protocol\', function () {\n        switch (parseInt($(this).val())) {\n        case 1:\n            $(\'#basicAuthenticationRow\').show();\n            $(\'#smtpServerRow\').show();\n            $(\'#securityRow\').show();\n            $(\'#SMTPport\').show();\n            $(\'#graphTooltipContainer\').hide();\n            $(\'#msGraphEndpointRow\').hide();\n            $(\'#msGraphAuthenticationRow\').hide();\n            $(\'#SMTPAuthenticateRow\').show();\n            $(\'#SMTPport\').val(\'25\');\n            $(\'#SMTPAuthenticate\').prop(\'checked\', true).trigger(\'change\');\n            break;\n        case 2:\n            $(\'#basicAuthenticationRow\').show();\n            $(\'#smtpServerRow\').show();\n            $(\'#graphTooltipContainer\').hide();\n            $(\'#msGraphAuthenticationRow\').hide();\n            $(\'#msGraphEndpointRow\').hide();\n            $(\'#securityRow\').hide();\n            $(\'#SMTPport\').hide();\n            $(\'#SMTPAuthenticateRow\').show();\n            $(\'#SMTPport\').val(\'0\');\n            $(\'#SMTPAuthenticate\').prop(\'checked\', true).trigger(\'change\');\n            break;\n            case 3:\n            $(\'#msGraphEndpointRow\').show();\n            $(\'#msGraphAuthenticationRow\').show();\n            $(\'#graphTooltipContainer\').show();\n            $(\'#securityRow\').hide();\n            $(\'#SMTPport\').hide();\n            $(\'#basicAuthenticationRow\').hide();\n            $(\'#smtpServerRow\').hide();\n            $(\'#SMTPAuthenticateRow\').hide();\n            $(\'#SMTPAuthenticate\').prop(\'checked\', false).trigger(\'change\');\n            break;\n        }\n    });\n\n    $(document).on(\'change\', \'#SMTPAuthenticate\', function (ev) {\n        if ($(this).prop(\'checked\')) {\n            $(\'#tblauth input\').prop(\'disabled\', false);\n            $(\'#SMTPUsername\').addClass(\'required\');\n            $(\'#SMTPPassword\').addClass(\'required\');\n            $(\'#mailSettings .togglePasswordMode2\').parent().show();\n        }\n        else {\n            $(\'#tblauth input\').prop(\'disabled\', true);\n            $(\'#SMTPUsername\').removeClass(\'required\');\n            $(\'#SMTPPassword\').removeClass(\'required\');\n            $(\'#mailSettings .togglePasswordMode2\').parent().hide();\n            $(\'#SMTPUsername\').valid();\n            $(\'#SMTPPassword\').valid();\n        }\n    });\n\n    $(document).on(\'change\', \'#mailSettings .togglePasswordMode2\', function (event) {\n        var id = \"SMTPPassword\";\n        var text = $(\"#\" + id).val().replace(/\\\'/g, \'&#39;\');\n\n        if ($(\"#\" + id).prop(\"type\") == \"password\") {\n            if (text == \"*****\") text = \"\";\n            $(\"#\" + id).after(\'<input type=\"text\" id=\"\' + id + \'\" name=\"\' + id + \'\" value=\"\' + text + \'\" class=\"stylish\" spellcheck=\"false\" autocomplete=\"off\" MaxLength=\"255\"/>\');\n            $(\"#\" + id).remove();\n        } else if ($(\"#\" + id).prop(\"type\") == \"text\") {\n            $(\"#\" + id).after(\'<input type=\"password\" id=\"\' + id + \'\" name=\"\' + id + \'\" value=\"\' + text + \'\" class=\"stylish\" spellcheck=\"false\" autocomplete=\"off\" MaxLength=\"255\"/>\');\n            $(\"#\" + id).remove();\n        } else {\n            CustomAlert(\"error showing/hiding password\", \"Error\", \"error\");\n        }\n    });\n\n    $(document).off(\'click\', \'#testemailsettings\');\n    $(document).on(\'click\', \'#testemailsettings\', function (e) {\n        e.preventDefault();\n\n        $(\'#SMTPserver\').val($(\'#SMTPserver\').val().trim());\n        $(\'#SMTPFROM\').val($(\'#SMTPFROM\').val().trim());\n        $(\'#SMTPFROMDISPLAY\').val($(\'#SMTPFROMDISPLAY\').val().trim());\n\n        // manually add validation attributes to the elements that need validation, so the validation only happens when the test/save button is clicked\n        $(\'#SMTPserver\').addClass(\'required\');\n        $(\'#SMTPport\').addClass(\'required\').addClass(\'digits\');\n        $(\'#SMTPFROM\').addClass(\'required\').addClass(\'email\');\n        $(\'#SMTPFROMDISPLAY\').addClass(\'required\');\n        $(\'#SMTPUsername\').addClass(\'required\');\n        $(\'#SMTPPassword\').addClass(\'required\');\n        $(\'#clientId\').addClass(\'required\');\n        $(\'#tenantId\').addClass(\'required\');\n        $(\'#clientSecret\').addClass(\'required\');\n\n        var valid = true;\n        if (!$(\'#SMTPserver:visible\').length == 0) { // only validate the SMTPserver field when it is visible on screen\n            if (!$(\'#SMTPserver\').valid()) valid = false;\n        }\n        \n        if (!$(\'#SMTPport:visible\').length == 0) { // only validate the SMTPport field when it is visible on screen\n            if (!$(\'#SMTPport\').valid()) valid = false;\n        }\n        if(!$(\'#SMTPFROM\').valid()) valid = false;\n        if (!$(\'#SMTPFROMDISPLAY\').valid()) valid = false;\n        if (!$(\'#SMTPAuthenticate\').prop(\'checked\')) {\n            $(\'#SMTPUsername\').removeClass(\'verror\');\n            $(\'#SMTPPassword\').removeClass(\'verror\');\n        } else {\n            if (!$(\'#SMTPUsername\').valid()) {\n                $(\'#SMTPUsername\').addClass(\'verror\');\n                valid = false; \n            }\n            if (!$(\'#SMTPPassword\').valid()) {\n                $(\'#SMTPPassword\').addClass(\'verror\');\n                valid = false; \n            }\n        }\n\n        if (!$(\'#clientId:visible\').length == 0) { // only validate the clientId field when it is visible on screen\n            if (!$(\'#clientId\').valid()) valid = false;\n        }\n        if (!$(\'#tenantId:visible\').length == 0) { // only validate the tenantId field when it is visible on screen\n            if (!$(\'#tenantId\').valid()) valid = false;\n        }\n        if (!$(\'#clientSecret:visible\').length == 0) { // only validate the clientSecret field when it is visible on screen\n            if (!$(\'#clientSecret\').valid()) valid = false;\n        }\n        \n        \n        \n\n        //length validation fields\n        var smtpserver = $(\'#SMTPserver\').val();\n        var smtpfrom = $(\'#SMTPFROM\').val();\n        var smtpfromdisplay = $(\'#SMTPFROMDISPLAY\').val();\n\n        if (smtpserver.length > 250) {\n            valid = false;\n            $(\'#smtpServerErrorLabel\').show();\n            $(\'#SMTPserver\').addClass(\'verror\');\n\n        } else {\n            $(\'#smtpServerErrorLabel\').hide();\n        }\n\n        if (smtpfrom.length > 250) {\n            valid = false;\n            $(\'#smtpFromErrorLabel\').show();\n            $(\'#SMTPFROM\').addClass(\'verror\');\n        } else {\n            $(\'#smtpFromErrorLabel\').hide();\n        }\n\n        if (smtpfromdisplay.length > 250) {\n            valid = false;\n            $(\'#smtpFromDisplayErrorLabel\').show();\n            $(\'#SMTPFROMDISPLAY\').addClass(\'verror\');\n        } else {\n            $(\'#smtpFromDisplayErrorLabel\').hide();\n        }\n\n        if(valid)\n        {\n            changeMailConfig();\n            $(\'#testemailsettings\').html(\'<img alt=\"\" src=\"");
            
            #line 630 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // In the protocol handler, case 1 shows the SMTP rows and port, hides the Graph parts,
            // sets port 25 and checks authentication. Case 2 does the same but hides security and
            // port and sets port 0. Case 3 shows the Graph rows and icon, hides every SMTP row and
            // clears authentication. Each case fires the SMTPAuthenticate change handler so the
            // credential fields follow.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The Test click trims the server, from and display name values, adds the validation
            // classes, and validates each field. The server, port and Graph fields are validated
            // only while visible: (!n) == 0 is true exactly when n is non-zero. Fields over 250
            // characters fail with a label. If every check passes, it saves and relabels the
            // button Test. It then runs checkSendRequirements on every #edittsysreports row and
            // removes the classes again.
            @__w.Write("images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Test\');\n        }\n        $(\"#edittsysreports tr\").each(function () {\n            var row = $(this);\n            checkSendRequirements(row);\n        });\n\n        // manually remove validation attributes from the elements that need validation, so the validation only happens when the test/save button is clicked\n        $(\'#SMTPserver\').removeClass(\'required\');\n        $(\'#SMTPport\').removeClass(\'required\').removeClass(\'digits\');\n        $(\'#SMTPFROM\').removeClass(\'required\').removeClass(\'email\');\n        $(\'#SMTPFROMDISPLAY\').removeClass(\'required\');\n        $(\'#SMTPUsername\').removeClass(\'required\');\n        $(\'#SMTPPassword\').removeClass(\'required\');\n        $(\'#clientId\').removeClass(\'required\');\n        $(\'#tenantId\').removeClass(\'required\');\n        $(\'#clientSecret\').removeClass(\'required\');\n\n    });\n\n    $(document).off(\'blur\');\n    $(document).on(\'blur\', \'#SMTPport\', function () {\n        if ($(\'#SMTPserver\').val() == \'smtp.gmail.com\' && $(\'#SMTPport\').val() != \'587\') {\n            CustomConfirmdialog(\'Gmail \\\'s SMTP server is supposed to be configured with port 587, do you want to revert back to this default port number?\', function (data) {\n                if (data) {\n                    $(\'#SMTPport\').val(\'587\');\n                    $(\'#SMTPport\').trigger(\'change\');\n                }\n            });\n        }\n    });\n    \n    function testReportEmailSettings() {\n        if(testing) $.post(\'");
            
            #line 684 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // off('blur') with no selector removes every delegated blur handler on the document,
            // not only the port one. The port handler asks to restore 587 when the server is
            // exactly smtp.gmail.com and the port differs, and then fires change.
            @__w.Write("configuration/Emailalerts/Emailactions.aspx?action=testmailconfig&servername=");
            
            #line 684 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // The polling URL takes servername with HTML encoding. The password toggle rebuilds
            // #SMTPPassword as a new input of the opposite type, carrying the value with single
            // quotes turned into &#39;; the ***** placeholder is dropped when revealing.
            @__w.Write(HttpUtility.HtmlEncode(Request["servername"]));
            
            #line default
            #line hidden
            // A poll reply with Error set shows an alert and re-enables everything. Otherwise
            // AddedRows[0][0] is a status string, with the last-tried time in [1], the message in
            // [2] and the Gmail flag in [3].
            @__w.Write("\', function (data) {\n            data = JSON.parse(data);\n            if(data.Error) {\n                CustomAlert(data.Emsg, \'Error\', \'error\');\n                $(\'#mailSettings input, #mailSettings select\').removeAttr(\'disabled\');\n                $(\'#standardconfigparent\').removeAttr(\'disabled\');\n            }\n            else {\n                if(data.AddedRows[0][0] === \'0\') {\n                    $(\'#emailinfo\').html(\'<span style=\"color: #5BA753;\"><img align=\"absbottom\" alt=\"\" src=\"");
            
            #line 690 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // A status of 0 shows Success with the time and sets mailConfigSuccess to 1.
            // requiresAuthenticationCheck runs after the blanket re-enable so that the username
            // and password go back to disabled when authentication is off.
            @__w.Write("images/tick.png\"/>&nbsp;Success!&nbsp;(Last tried: \' + data.AddedRows[0][1] + \')</span>\');\n                    $(\'#mailSettings input, #mailSettings select\').removeAttr(\'disabled\');\n                    requiresAuthenticationCheck();\n                    $(\'#standardconfigparent\').removeAttr(\'disabled\');\n                    window.mailConfigSuccess = 1;\n                }\n                else if(data.AddedRows[0][0] === \'-1\') {\n                    $(\'#emailinfo\').html(\'<img alt=\"\" width=\"16\" height=\"16\" src=\"");
            
            #line 695 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // A status of -1 keeps the spinner, keeps inputs disabled and sets mailConfigSuccess
            // to -1. Any other status shows the message, preceded by the Gmail note when [3] is
            // true. After either, checkSendRequirementsForAll runs and the poll repeats after 5000
            // ms while testing stays true.
            @__w.Write("img/spinner.gif\"/>\');\n                    $(\'#standardconfigparent\').removeAttr(\'disabled\');\n                    requiresAuthenticationCheck();\n                    window.mailConfigSuccess = -1;\n                }\n                else {\n                    var gmailError = \'<span class=\"error\">When using Gmail, 2-Step Verification needs to be enabled and you need to use an app password. Please follow <a href=\"https://docs.vendor.example/knowledgebase/gmail-configuration\" target=\"_blank\">this link</a> to learn more.</span><br/>\';\n                    var isGmailError = data.AddedRows[0][3] == \"true\";\n                    $(\'#emailinfo\').html((isGmailError ? gmailError : \"\") + \'<span style=\"color: #ff0000;\">\' + data.AddedRows[0][2] + \'&nbsp;(Last tried: \' + data.AddedRows[0][1] + \')</span>\');\n                    $(\'#mailSettings input, #mailSettings select\').removeAttr(\'disabled\');\n                    requiresAuthenticationCheck();\n                    $(\'#standardconfigparent\').removeAttr(\'disabled\');\n                    window.mailConfigSuccess = -1;\n                }\n                checkSendRequirementsForAll();\n                if(testing) setTimeout(testReportEmailSettings, 5000);\n            }\n        });\n    }\n\n    function requiresAuthenticationCheck() {\n        if (!$(\'#SMTPAuthenticate\').prop(\'checked\')) {\n            $(\'#SMTPUsername\').prop(\'disabled\', true);\n            $(\'#SMTPPassword\').prop(\'disabled\', true);\n        }\n    }\n\n    $(document).off(\'change\', \'#SMTPserver\');\n    $(document).on(\'change\', \'#SMTPserver\', function() {\n        if ($(\'#SMTPserver\').val().indexOf(\"gmail\") != -1) {\n            $(\'#gmaillesssecure\').show();\n        }\n        else $(\'#gmaillesssecure\').hide();\n    });\n\n    $(document).on(\'focus\', \'#SMTPPassword\', function() {\n        if ($(this).val() == \'*****\')\n            $(this).val(\'\');\n    });\n</script>\n<style type=\"text/css\">\n    #ServerEmailoptions table tr td input {\n        margin-right: 10px;\n        \n    }\n    #ServerEmailoptions table tr td{\n        padding-top: 2px;\n    }\n    #standardconfig ul li\n    {\n        padding: 5px;\n        cursor: pointer;\n    }\n    #standardconfig ul li:hover\n    {\n        background-color: whitesmoke;\n    }\n\n    .msGraphInput {\n        width: 240px;\n    }\n\n    #graphTooltip {\n        margin: 3px 5px;\n    }\n\n    #ServerEmailoptions table tr td.authenticationCell {\n        padding-top: 8px;\n        vertical-align: top;\n    }\n</style>\n\n");
            
            #line 751 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
            // Controls[0] is the page's only child, the form. It renders after the script and
            // style block, and only inside the same condition.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\n");
            
            #line 752 "Server\configuration\configuration\Emailalerts\ServerMailOptions.aspx"
}
            
            #line default
            #line hidden
        }

        /// <summary>
        /// Runs base initialization, builds the whole control tree onto this instance, and then
        /// registers the dependency list the constructor cached in the static field. That field is
        /// filled during the first construction, which precedes any call on an instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_emailalerts_servermailoptions_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns the same fixed constant for every instance of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 886017983;
        }
        
        /// <summary>
        /// Passes straight to the base Page.ProcessRequest, which drives the page lifecycle,
        /// including FrameworkInitialize and the render delegates above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
