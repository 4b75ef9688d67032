/*
 * Builds and renders a popup page for configuring e-mail alerts, and its output depends on the
 * request's action value. The constructor records the page's file dependencies once per type.
 * FrameworkInitialize then builds a fixed tree of seven top-level controls in a set order. The
 * page's render delegate writes inline script, styles and only the child controls that the current
 * action needs, and it reaches those children by their index. List rows come from ListView
 * templates whose literal controls interleave static HTML with evaluated fields, while the event
 * log table is written row by row from a DataTable.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// configuration_emailalerts_emailactions_aspx 的类定义
    /// </summary>
    public class configuration_emailalerts_emailactions_aspx : global::Configuration_Emailalerts_Emailactions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true once the shared dependency list has been built. Because it is static, every
        /// instance of the page shares it, so only the first constructor that sees false builds the
        /// list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built by the first constructor. FrameworkInitialize
        /// adds this same object to every instance, so the constructor must have run before it.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// Sets the app-relative virtual path on each instance. On first construction only, it also
        /// builds a two-entry dependency list: the page markup and its code file. Later instances
        /// see __initialized as true and reuse the static value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_emailalerts_emailactions_aspx() {
            this.AppRelativeVirtualPath = "~/configuration/Emailalerts/Emailactions.aspx";
            if ((global::ASP.configuration_emailalerts_emailactions_aspx.__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/configuration/Emailalerts/Emailactions.aspx";
                dependencies[1] = "~/configuration/Emailalerts/Emailactions.aspx.cs";
                // The wrapped form is what AddWrappedFileDependencies takes in
                // FrameworkInitialize, so these two calls have to stay paired.
                global::ASP.configuration_emailalerts_emailactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is raised only after __fileDependencies has been assigned.
                global::ASP.configuration_emailalerts_emailactions_aspx.__initialized = true;
            }
        }

        /// <summary>
        /// Creates the group-name text box and stores it in the Mailgroup field, so page code can
        /// read the posted value through that field. The skin is applied before the explicit
        /// CssClass, ID and style, so those settings override any skin values for the same
        /// properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlMailgroup() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.Mailgroup = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "required nosinglequotes";
            @__ctrl.ID = "Mailgroup";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:350px;");
            return @__ctrl;
        }

        /// <summary>
        /// Creates the Members text box the same way and stores it in the Members field. The help
        /// text written for the addmailgroup action tells users to separate several addresses in
        /// this box with ";".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlMembers() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.Members = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "required emailgroup";
            @__ctrl.ID = "Members";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:350px;");
            return @__ctrl;
        }

        /// <summary>
        /// Builds the unnamed form used by the addmailgroup action. It holds a label and the
        /// Mailgroup box, a line break, then a label and the Members box, and the literals are
        /// added in this order so they render in sequence. The form has no ID and no field. The
        /// page reaches it only as child 0 of the tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <label style=\"width:90px;\">Group name:</label>\n    "));
            global::System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControlMailgroup();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <br class=\"clear\"/>\n    <label style=\"width:90px;\">Members:</label>\n    "));
            global::System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.__BuildControlMembers();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            return @__ctrl;
        }

        /// <summary>
        /// Builds frmaddmailreport, which holds two hidden inputs. When the user clicks a row, the
        /// script written for addmailreport copies that report row's id into Reportquery and its
        /// title into Reporttitle. The selected report therefore travels with this form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmaddmailreport() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmaddmailreport = @__ctrl;
            @__ctrl.ID = "frmaddmailreport";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <div>\n    <input type=\"hidden\" name=\"Reportquery\" id=\"Reportquery\"/>\n    <input type=\"hidden\" name=\"Reporttitle\" id=\"Reporttitle\"/>\n</div>\n"));
            return @__ctrl;
        }

        /// <summary>
        /// The lstreports ListView replaces this placeholder with its rendered items, so the item
        /// rows land inside the tbody written around it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder __BuildControl__control4() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "Itemplaceholder";
            return @__ctrl;
        }

        /// <summary>
        /// Layout template for lstreports. It opens the reportstable table and its tbody, places
        /// the item placeholder, and then closes both. The reportstable id is what the
        /// addmailreport script binds its row clicks to.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control3(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n            <table id=\"reportstable\" class=\"selecttable configtable\">\n                <tbody>\n                     "));
            global::System.Web.UI.WebControls.PlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControl__control4();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n                </tbody>\n               \n            </table>\n        "));
        }

        /// <summary>
        /// Creates the literal for one report row, with 4 static and 3 bound strings rendered
        /// alternately: static 0, bound 0, static 1, bound 1, static 2, bound 2, static 3. For a
        /// row with Reportquery q and Reporttitle T, the output is &lt;tr id="q" title="T" &gt;, an
        /// icon cell, &lt;td&gt;T&lt;/td&gt;, and then an anchor cut off inside its href.
        /// __Render__control5 completes that anchor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control6() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(4, 3);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\n            <tr id=\"");
            @__ctrl.SetStaticString(1, "\" title=\"");
            @__ctrl.SetStaticString(2, "\" >\n                <td><img src=\"../../images/rep.png\" /></td>\n                <td>");
            @__ctrl.SetStaticString(3, "</td>\n                <td style=\"text-align: center;\"><a href=\"");
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control6);
            return @__ctrl;
        }

        /// <summary>
        /// Runs on DataBinding and fills the three bound slots. The query becomes the row id, and
        /// the title becomes both the row title and the cell text. Each value is converted with the
        /// current culture and HTML-encoded. The cast of BindingContainer throws
        /// InvalidCastException if this literal is bound anywhere other than a ListView item.
        /// </summary>
        public void __DataBind__control6(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.ListViewDataItem Container;
            Container = ((System.Web.UI.WebControls.ListViewDataItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("Reportquery"), global::System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(1, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("Reporttitle"), global::System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(2, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("Reporttitle"), global::System.Globalization.CultureInfo.CurrentCulture)));
        }

        /// <summary>
        /// Item template for lstreports. It adds the bound literal as the only child and replaces
        /// normal child rendering with __Render__control5, which depends on that literal being
        /// child 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control5(System.Web.UI.Control __ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.__BuildControl__control6();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control5));
        }

        /// <summary>
        /// Renders the row literal first. It then finishes the open href with the PathPrefix result
        /// plus the page path, and adds an add icon whose src also starts with PathPrefix before
        /// closing the cell and row. Both PathPrefix results are written without encoding.
        /// </summary>
        private void __Render__control5(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("configuration/Emailalerts/Emailactions.aspx\" rel=\"edittsysreports\" class=\"table-action-push\"><img src=\"");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("images/add.png\" /></a></td>\n            </tr>\n        ");
        }

        /// <summary>
        /// Creates lstreports and stores it in its field. It uses __BuildControl__control3 as the
        /// layout and __BuildControl__control5 as the item template. The null extraction method
        /// means the item template supplies no values for two-way binding.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListView __BuildControllstreports() {
            global::System.Web.UI.WebControls.ListView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListView();
            this.lstreports = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.LayoutTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control3));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control5), null);
            @__ctrl.ID = "lstreports";
            return @__ctrl;
        }

        /// <summary>
        /// Builds frmAddeventlogalert with three text inputs that are placed off-screen at a fixed
        /// left of -9999px, so they are part of the form but not visible. The addeventalert script
        /// fills them when a row is clicked: EventID gets the row id, Sourcename gets the row
        /// title, and SourcenameID gets the row's last cell text. The edit boxes above the table
        /// keep EventID and Sourcename in step on keyup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddeventlogalert() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmAddeventlogalert = @__ctrl;
            @__ctrl.ID = "frmAddeventlogalert";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        <input id=\"EventID\"  name=\"EventID\" style=\"position: fixed; left: -9999px;\" class=\"nospecialsigns\"/>\n        <input id=\"Sourcename\" name=\"Sourcename\" style=\"position: fixed; left: -9999px;\" class=\"nospecialsigns verror\"/>\n        <input id=\"SourcenameID\" name=\"SourcenameID\" style=\"position: fixed; left: -9999px;\" class=\"nospecialsigns\"/>\n    "));
            return @__ctrl;
        }

        /// <summary>
        /// Item placeholder for lstAlertDetails. Bound filter rows render at this point, between
        /// the table head and the dummy row that follows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.PlaceHolder __BuildControl__control8() {
            global::System.Web.UI.WebControls.PlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.PlaceHolder();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "Itemplaceholder";
            return @__ctrl;
        }

        /// <summary>
        /// Builds the tail of the lstAlertDetails layout. After the items it writes one row with
        /// class dummy, which holds fixed Compare and Operator selects, an empty FilterID cell, the
        /// bound Comparevalue and a delete link. It then closes the tbody and the table. The slot
        /// order is static 0, Comparevalue, static 1, PathPrefix, static 2, PathPrefix, static 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control9() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(4, 3);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\n               <tr class=\"dummy\">\n               \n                <td>\n                    <select title=\"Compare\">\n                        <option value=\"1\" >computer</option>\n                        <option value=\"2\">EventID</option>\n                        <option value=\"3\">Eventtype</option>\n                        <option value=\"4\">Logfile</option>\n                        <option value=\"5\">Source</option>\n                        <option value=\"6\" >User</option>\n                        <option value=\"7\" >Domain</option>\n                        <option value=\"8\">Message</option>\n                    </select>\n                </td>\n                <td><select title=\"Operator\">\n                        <option value=\"1\" >Equal</option>\n                        <option value=\"2\">Not Equal</option>\n                        <option value=\"3\">Like</option>\n                        <option value=\"4\">Not Like</option>\n                    </select>\n                </td>\n                    <td axis=\"FilterID\" class=\"dummy\"></td>\n\n                <td >");
            @__ctrl.SetStaticString(1, "</td>\n                <td style=\"text-align: center;\"><a href=\"");
            @__ctrl.SetStaticString(2, "configuration/Emailalerts/Emailactions.aspx\" rel=\"delalertdetails\" class=\"table-action-deletelink\"><img src=\"");
            @__ctrl.SetStaticString(3, "images/delete16.png\" /></a></td>\n            </tr>\n                </tbody>\n               \n            </table>\n        ");
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control9);
            return @__ctrl;
        }

        /// <summary>
        /// Container is cast to ListView, not to ListViewDataItem, because this literal sits in the
        /// layout template rather than in an item. Comparevalue is HTML-encoded, while both
        /// PathPrefix values are written as they are, to form the delete link href and the icon
        /// src.
        /// </summary>
        public void __DataBind__control9(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.ListView Container;
            Container = ((System.Web.UI.WebControls.ListView)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("Comparevalue"), global::System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(this.Eval("PathPrefix"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("PathPrefix"), global::System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Layout template for lstAlertDetails. It writes the table head with five columns (a
        /// hidden FilterID, Compare, Operator, Filter and an action column) and opens the tbody. It
        /// then adds the placeholder and the closing literal, in that order, so the items appear
        /// before the dummy row and the table is closed only by that literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control7(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n            <table  id=\"tblAlertDetails\" class=\"configtable\"> \n                <thead>\n                    <tr>\n                        <th class=\"dummy\">FilterID</th>\n                        <th>Compare</th>\n                        <th>Operator</th>\n                        <th>Filter</th>\n                        <th></th>\n                    </tr>\n                </thead>\n                <tbody>\n                     "));
            global::System.Web.UI.WebControls.PlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControl__control8();
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.DataBoundLiteralControl __ctrl2;
            __ctrl2 = this.__BuildControl__control9();
            @__parser.AddParsedSubObject(__ctrl2);
        }

        /// <summary>
        /// Creates the literal for one alert filter row, with 17 static and 16 bound strings. Each
        /// option tag is left open after value="n", so the bound slot that follows is written
        /// inside that tag. For example, a row with Compare "2" gets CompareSelected("2", "2")
        /// placed right after &lt;option value="2" . The Compare options run 1 to 8 and the
        /// Operator options 1 to 4, matching the values used in frmAddfilter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control11() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(17, 16);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\n            <tr>\n              \n                <td>\n                    <select title=\"Compare\">\n                        <option value=\"1\" ");
            @__ctrl.SetStaticString(1, ">Computer</option>\n                        <option value=\"2\" ");
            @__ctrl.SetStaticString(2, ">EventID</option>\n                        <option value=\"3\" ");
            @__ctrl.SetStaticString(3, ">Eventtype</option>\n                        <option value=\"4\" ");
            @__ctrl.SetStaticString(4, ">Logfile</option>\n                        <option value=\"5\" ");
            @__ctrl.SetStaticString(5, ">Source</option>\n                        <option value=\"6\" ");
            @__ctrl.SetStaticString(6, ">User</option>\n                        <option value=\"7\" ");
            @__ctrl.SetStaticString(7, ">Domain</option>\n                        <option value=\"8\" ");
            @__ctrl.SetStaticString(8, ">Message</option>\n                    </select>\n                </td>\n                <td>\n                    <select title=\"Operator\">\n                        <option value=\"1\" ");
            @__ctrl.SetStaticString(9, ">Equal</option>\n                        <option value=\"2\" ");
            @__ctrl.SetStaticString(10, ">Not Equal</option>\n                        <option value=\"3\" ");
            @__ctrl.SetStaticString(11, ">Like</option>\n                        <option value=\"4\" ");
            @__ctrl.SetStaticString(12, ">Not Like</option>\n                    </select>\n                </td>\n                  <td axis=\"FilterID\" class=\"dummy\">");
            @__ctrl.SetStaticString(13, "</td>\n                <td>");
            @__ctrl.SetStaticString(14, "</td>\n               \n                <td style=\"text-align: center;\"><a href=\"");
            @__ctrl.SetStaticString(15, "configuration/Emailalerts/Emailactions.aspx\" rel=\"delalertdetails\" class=\"table-action-deletelink\"><img src=\"");
            @__ctrl.SetStaticString(16, "images/delete16.png\" /></a></td>\n            </tr>\n        ");
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control11);
            return @__ctrl;
        }

        /// <summary>
        /// Fills the 16 slots on DataBinding. Slots 0 to 7 compare Compare with "1" to "8", and
        /// slots 8 to 11 compare Operator with "1" to "4". Slot 12 is the HTML-encoded FilterID,
        /// slot 13 the HTML-encoded Selectortext result, and slots 14 and 15 the PathPrefix values.
        /// ToString is called on each evaluated Compare, Operator and Comparevalue, so those values
        /// must be non-null in every item. The CompareSelected results are not encoded.
        /// </summary>
        public void __DataBind__control11(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.ListViewDataItem Container;
            Container = ((System.Web.UI.WebControls.ListViewDataItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "1"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "2"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "3"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(3, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "4"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(4, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "5"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(5, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "6"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(6, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "7"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(7, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Compare").ToString(), "8"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(8, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Operator").ToString(), "1"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(9, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Operator").ToString(), "2"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(10, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Operator").ToString(), "3"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(11, System.Convert.ToString(global::LS.CF.Emailactions.CompareSelected(this.Eval("Operator").ToString(), "4"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(12, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("FilterID"), global::System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(13, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(global::LS.CF.Emailactions.Selectortext(this.Eval("Comparevalue").ToString(), this.Eval("Compare").ToString()), global::System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(14, System.Convert.ToString(this.Eval("PathPrefix"), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(15, System.Convert.ToString(this.Eval("PathPrefix"), global::System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Item template for lstAlertDetails. No render delegate is set here, so the single bound
        /// literal renders through normal child rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control10(System.Web.UI.Control __ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.__BuildControl__control11();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }

        /// <summary>
        /// Creates lstAlertDetails and stores it in its field. It uses __BuildControl__control7 as
        /// the layout and __BuildControl__control10 as the item template, with no two-way value
        /// extraction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListView __BuildControllstAlertDetails() {
            global::System.Web.UI.WebControls.ListView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListView();
            this.lstAlertDetails = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.LayoutTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control7));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control10), null);
            @__ctrl.ID = "lstAlertDetails";
            return @__ctrl;
        }

        /// <summary>
        /// Creates the Filter text box and stores it in its field. The skin is applied first, so
        /// the explicit class and inline border and width override it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlFilter() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.Filter = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "required";
            @__ctrl.ID = "Filter";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:1px solid #CCCCCC;width:120;");
            return @__ctrl;
        }

        /// <summary>
        /// Builds frmAddfilter for the addFilter action. It holds a Compare select with values 1 to
        /// 8, an Operator select with values 1 to 4, and the Filter text box. The Compare select
        /// has id Compare but name compare, so its posted field is named in lower case, while the
        /// Operator select posts as Operator.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddfilter() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmAddfilter = @__ctrl;
            @__ctrl.ID = "frmAddfilter";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <label>Compare:</label>\n                 <select id=\"Compare\" name=\"compare\" title=\"Compare\" style=\"width:120px;\">\n                        <option value=\"1\">Computer</option>\n                        <option value=\"2\">EventID</option>\n                        <option value=\"3\">Eventtype</option>\n                        <option value=\"4\">Logfile</option>\n                        <option value=\"5\">Source</option>\n                        <option value=\"6\">User</option>\n                        <option value=\"7\">Domain</option>\n                        <option value=\"8\">Message</option>\n                    </select>\n    \n    \n\n    <br class=\"clear\"/>\n    <label>Operator:</label>\n    <select title=\"Operator\" id=\"Operator\" name=\"Operator\" style=\"width:120px;\">\n        <option value=\"1\">Equal</option>\n        <option value=\"2\">Not Equal</option>\n        <option value=\"3\">Like</option>\n        <option value=\"4\">Not Like</option>\n    </select>\n\n    <br class=\"clear\"/>\n    <label>Filter:</label>\n    "));
            global::System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControlFilter();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    \n\n"));
            return @__ctrl;
        }

        /// <summary>
        /// Builds Form1, the time schedule picker. It holds a fixed-size wrapper, the hidden
        /// tempSelectedTimeSchedules input, and a table with an empty tbody that the
        /// addtimeschedules script fills from the server through DataTables. The search_1 input
        /// sits in the second header row, and the script filters by the index of the header cell
        /// that contains it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <div id=\"tblTimeSchedulewrap\" style=\"height: 376px; width: 370px;max-width: 390px; overflow-x:hidden;\">\n        <input type=\"hidden\" id=\"tempSelectedTimeSchedules\"/>\n        <table id=\"addTimeScheduletable\" class=\"selecttable\" style=\"width: 320px;\">\n            <thead>\n                <tr>\n                    <th class=\"focusedElement\"></th>\n                    <th>Time schedules</th>\n                </tr>\n                <tr>\n                    <th></th>\n                    <th style=\"padding-right: 4px\"><input type=\"text\" id=\"search_1\" class=\"colsearch\" data-testid=\"input-colsearch-search_1\" style=\"width: 320px\" /></th>\n                </tr>\n                \n            </thead>\n            <tbody></tbody>\n       </table>\n        \n    </div>\n\n      "));
            return @__ctrl;
        }

        /// <summary>
        /// Applies page settings, calls InitializeCulture and then adds seven children. With view
        /// state off, control values are not carried across postbacks through view state. With
        /// event validation off, posted values are not checked against the values that were
        /// rendered.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.configuration_emailalerts_emailactions_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The order of the following additions fixes the indices used by __Render__control1: 0
            // is the mail group form, 1 frmaddmailreport, 2 lstreports, 3 frmAddeventlogalert, 4
            // lstAlertDetails, 5 frmAddfilter and 6 Form1. Reordering or inserting a child changes
            // which control each action renders.
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControlfrmaddmailreport();
            @__parser.AddParsedSubObject(__ctrl2);
            global::System.Web.UI.WebControls.ListView __ctrl3;
            __ctrl3 = this.__BuildControllstreports();
            @__parser.AddParsedSubObject(__ctrl3);
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl4;
            __ctrl4 = this.__BuildControlfrmAddeventlogalert();
            @__parser.AddParsedSubObject(__ctrl4);
            global::System.Web.UI.WebControls.ListView __ctrl5;
            __ctrl5 = this.__BuildControllstAlertDetails();
            @__parser.AddParsedSubObject(__ctrl5);
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl6;
            __ctrl6 = this.__BuildControlfrmAddfilter();
            @__parser.AddParsedSubObject(__ctrl6);
            global::System.Web.UI.HtmlControls.HtmlForm __ctrl7;
            __ctrl7 = this.__BuildControlForm1();
            @__parser.AddParsedSubObject(__ctrl7);
            // Setting a render delegate replaces the default rendering of the children. None of
            // the seven controls appears unless __Render__control1 renders it explicitly.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Writes the page body. The no-cache headers are set on every request. After that, at most
        /// one action branch writes content. The first chain needs an exact, case-sensitive action
        /// match, and the later time schedule check lower-cases the value. No action in the first
        /// chain lower-cases to addtimeschedules, so the two parts never both run. On postbacks, or
        /// for any other action, only the headers are produced.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // Action addmailgroup renders child 0 followed by help text about the ";" separator.
            // Comparing with == is safe when action is absent, because string equality with null
            // is false.
            if (!IsPostBack && Request["action"] == "addmailgroup") {
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\n\n<br class=\"clear\"/><br />\nIf you need to assign multiple e-mail addresses to a group use \";\" as a separator.<br />\n<strong>Example:</strong>\nmail@domain.com;mail2@domain.com\n");
            } else if (!IsPostBack && Request["action"] == "addmailreport") {
                __w.Write("\n\n<script type=\"text/javascript\">\n    var prev;\n    $(document).ready(function () {\n        $(\"#reportstable tr\").click(function (sender) {\n            //add class\n            if (!$(this).hasClass(\"selected\")) {\n                $(this).addClass(\"selected\");\n                if (prev != undefined) prev.removeClass(\"selected\");\n                prev = $(this);\n                $(\"#Reportquery\").val(this.id);\n                $(\"#Reporttitle\").val(this.title);\n\n            } else {\n                //$(this).removeClass(\"selected\");\n\n            }\n        });\n    });\n</script>\n");
                parameterContainer.Controls[1].RenderControl(__w);
                __w.Write("\n ");
                parameterContainer.Controls[2].RenderControl(__w);
                __w.Write("\n    <div id=\"reportdetails\"></div>\n\n");
            } else if (!IsPostBack && Request["action"] == "addeventalert") {
                __w.Write("\n  <script type=\"text/javascript\">\n     \n      var prev;\n      $(document).ready(function () {\n\n          sorttable.makeSortable($(\"#tbleventlogalert\")[0]);\n\n          $(\"#tbleventlogalert tr:not(:has(th))\").click(function (sender) {\n\n              //fix width\n              //  $(\"#dialogpart\").css(\"width\", $(\"#dialogpart\").width());\n\n              //add class\n              if (!$(this).hasClass(\"selected\")) {\n                  $(this).addClass(\"selected\");\n                  if (prev != undefined) prev.removeClass(\"selected\");\n                  prev = $(this);\n                  $(\"#eventsourceEdit\").val(this.title);\n                  $(\"#eventidEdit\").val(this.id);\n                  \n                  $(\"#EventID\").val(this.id);\n                  $(\"#Sourcename\").val(this.title);\n                  $(\"#SourcenameID\").val($(\"td:last-child\", this).text());\n\n                  var src = \"");
                // The details request targets this page with action=geteventdetails plus the
                // clicked row's EventID and SourcenameID, and the reply is placed as text into
                // dialogpart. No branch of this render method writes anything for that action.
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("Configuration/Emailalerts/Emailactions.aspx?action=geteventdetails\";\n                  src += \"&EventID=\" + this.id;\n                  src += \"&SourcenameID=\" + $(\"td:last-child\", this).text();\n\n                  $.get(src, function (data) {\n                      $(\"#dialogpart\").text(data);\n                  });\n\n\n                  // $(\"#dialogpart\").load(src); \n              } else {\n                  //$(this).removeClass(\"selected\");\n              }\n          });\n          \n\n          $(\"#DialogLoader\").after($(\"#dialogpart\"));\n          $(\"#DialogLoader\").before($(\"#tblheader\"));\n          $(\"#dialogpart\").before($(\"#editevent\"));\n\n          $(document).on('keyup', '#eventsourceEdit', function () {\n              $(\"#Sourcename\").val($(\"#eventsourceEdit\").val());\n              if(/&gt|&lt|&#x3C;|&#x3E;|[<>]/.test($(\"#eventsourceEdit\").val())) {\n                  $(\"#eventsourceEdit\").addClass(\"verror\");\n              } else {\n                  $(\"#eventsourceEdit\").removeClass(\"verror\");\n              }\n          });\n\n          $(document).on('keyup', '#eventidEdit', function () {\n              $(\"#EventID\").val($(\"#eventidEdit\").val());\n          });\n\n          $(\"#tbleventlogalert tr:not(:has(th)):first\").trigger(\"click\");\n\n\n          //catch and redirect th clicks\n\n          $(\"#sortevent\").on(\"click\", function (event) {\n              event.preventDefault();\n              $(\"#tbleventlogalert thead tr th:nth-child(2)\").trigger(\"click\");\n          });\n          $(\"#sorteventid\").on(\"click\", function (event) {\n              event.preventDefault();\n              $(\"#tbleventlogalert thead tr th:nth-child(3)\").trigger(\"click\");\n          });\n          $(\"#sorteventtotal\").on(\"click\", function (event) {\n              event.preventDefault();\n              $(\"#tbleventlogalert thead tr th:nth-child(4)\").trigger(\"click\");\n          });\n          $(\"#tbleventlogalert thead\").hide();\n\n          $('#DialogLoader').css('max-height', parseInt($(window).height()) - 250 + 'px');\n      });\n\n\n    \n  </script>\n  <style type=\"text/css\">\n      #dialogpart {\n        background-color: white;\n        padding: 5px;\n        height: 90px;\n        overflow-y: auto;\n        width: 610px;\n      }\n      #lsteventlogalertslist {\n          width: 500px;\n          float: left;\n      }\n      #eventalertdetail {\n          width: 100%;\n          float: left;\n          height: 60px;\n      }\n      #tbleventlogalert {\n        \n          padding: 0px;\n          margin: 0px;\n          table-layout: fixed;\n          width: 600px;\n         \n          \n      }#tbleventlogalert td \n      {\n           overflow: hidden;\n           text-overflow: ellipsis;\n           white-space: nowrap;\n           \n       }\n       #tbleventlogalert th {\n           text-align: right;\n       }\n        #tbleventlogalert td:nth-child(3),#tbleventlogalert td:nth-child(4) \n        {\n             text-align: right;\n        }\n      #DialogLoader {\n          padding: 0;\n          overflow-x: hidden;\n          border-bottom: 1px solid grey;\n          \n      }\n      #tblheader span {\n          cursor: pointer;\n          -webkit-touch-callout: none;\n          user-select: none;\n      }\n      #editevent{\n         padding-top:10px;\n         background-color: white;\n      }\n  </style>\n  <div id=\"editevent\"><input type=\"text\" style=\"width:390px;margin-left:20px;\" id=\"eventsourceEdit\" class=\"required\" name=\"sourceEdit\"/> <input type=\"text\" id=\"eventidEdit\" style=\"width:82px;margin-left:45px;\" name=\"eventEdit\"/></div>     \n  <div id='dialogpart'></div>\n\n    ");
                parameterContainer.Controls[3].RenderControl(__w);
                __w.Write("\n     \n    \n    <div id=\"tblheader\" style=\"border-bottom: 1px solid grey; background-color: white; text-align: right;width: 100%\">\n        <span id=\"sortevent\" style=\"width: 350px; float: left; text-align: left; padding-left: 30px;\">Event</span>\n        <span id=\"sorteventid\" style=\"width: 100px; height: 25px;padding-right: 30px;\">EventID</span>\n        <span id=\"sorteventtotal\" style=\"width: 100px; height: 25px; padding-right: 20px;\">Total</span>\n\n    </div>\n    <div id=\"lsteventlogalertslist\">\n      \n       <table class=\"selecttable sortable\" id=\"tbleventlogalert\">\n                          <colgroup>\n                        <col width=\"16\"/>\n                        <col width=\"250\"/>\n                        <col width=\"50\"/>\n                        \n                        <col width=\"50\"/>\n                    </colgroup>\n           <thead>\n \n                    <tr>\n                        <th></th>\n                        <th style=\"text-align: left;\">Event</th>\n                        <th>EventID</th>\n                        <th>Total</th>\n                          <th>SourcenameID</th>\n                    </tr>\n\n            </thead>\n                <tbody>\n                    \n    ");
                // Writes one table row for each row in Result. Each row must have the Sourcename,
                // Eventcode, Eventtype, total and SourcenameID columns, because the DataRow
                // indexer throws on an unknown column name. Sourcename becomes the row title and
                // Eventcode the row id, which the click script reads. SourcenameID goes into the
                // hidden last cell.
                foreach (System.Data.DataRow row in Result.Rows) {
                    __w.Write("\n    \n        <tr title=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Sourcename"]));
                    __w.Write("\" id=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Eventcode"]));
                    __w.Write("\">\n            <td><img src=\"../../images/");
                    // The getEventIcon result is placed into the image path without encoding,
                    // after the fixed ../../images/ prefix.
                    __w.Write(global::LS.General.getEventIcon(row["Eventtype"]));
                    __w.Write("\" /></td>\n            <td>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Sourcename"]));
                    __w.Write("</td>\n            <td>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Eventcode"]));
                    __w.Write("</td>\n            <td style=\"text-align:right\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["total"]));
                    __w.Write("</td>\n              <td class=\"dummy\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["SourcenameID"]));
                    __w.Write("</td>\n        </tr>\n  ");
                }
                __w.Write("\n         </tbody>\n            </table>\n            \n    </div>\n    \n   \n    \n    \n  ");
            } else if (!IsPostBack && Request["action"] == "getalertdetails") {
                __w.Write("  \n    \n    <script type=\"text/javascript\">\n        \n\n        $(document).ready(function () {\n            //remove cancel button\n            $(\".ui-dialog-buttonset button:last-child span\").html(\"OK\");\n            $(\".ui-dialog-buttonset button:first-child\").hide();\n            \n            \n\n\n\n            window.tables[\"tblAlertDetails\"] = MakeConfigtablesArray(\"#tblAlertDetails\", \"Emailactions.aspx\")[\"tblAlertDetails\"];\n            $(\"#Addfilter\").off(\"click\");\n            $(\"#Addfilter\").on(\"click\", function (event) {\n                event.preventDefault();\n                var src = this.href;\n                var title = this.title;\n                var tableid = this.rel;\n                //Add to table\n\n                //Save new ROW with POST\n                $.post(\"");
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("Configuration/Emailalerts/Emailactions.aspx?action=addneweventfilter&alertid=");
                // Parsing AlertID from the request makes the value written into the post URL an
                // integer. A missing value throws ArgumentNullException, and a value that is not
                // an integer throws FormatException, so rendering stops for such requests.
                __w.Write(System.Web.HttpUtility.HtmlEncode(int.Parse(Request["AlertID"])));
                __w.Write("\",\"\", function(data) {\n                    //add to gui\n                    AddtoTable(window.tables[\"tblAlertDetails\"], $.parseJSON(data), function () {\n                        $('#tblAlertDetails .table-action-deletelink img').attr('src', '");
                __w.Write(global::LS.General.PathPrefix());
                // Changing a row's Compare select to 3 (Eventtype) swaps the fourth cell for a
                // fixed select of five event types. Any other value empties the cell and makes it
                // editable again.
                __w.Write("images/delete16.png');\n                    });\n                });\n                \n            });\n            \n\n            //if select eventype -> change textbox by dropdown\n\n            $(document).on(\"change\", \"#tblAlertDetails select[title='Compare']\", function(event) {\n                event.preventDefault();\n                \n                var td = $(this).closest(\"tr\").find(\"td:nth-child(4)\");\n                \n\n                if(this.value != 3) {\n                    td.html(\"\");\n                    MakeEditable(td, \"Emailactions.aspx\");\n                    return;\n                }\n                //change txtbx -> sel\n                \n                var sel = \"<select name=\\\"filter\\\" title=\\\"filter\\\" class=\\\"filter\\\" style=\\\"width:135px;\\\">\" +\n                    \"<option value=\\\"1\\\">Error</option>\" +\n                    \"<option value=\\\"2\\\">Warning</option>\" +\n                    \"<option value=\\\"3\\\">Information</option>\" +\n                    \"<option value=\\\"4\\\">FailureAudit</option>\" +\n                    \"<option value=\\\"5\\\">SuccessAudit</option>\" +\n                    \"</select>\";\n                \n                //remove editable\n                td.unbind(\"click\");\n                //append\n                td.html(sel);\n            });\n        });\n    </script>\n       \n       <style type=\"text/css\">\n           \n           \n          A:link {\n               color: #0084B4;\n               text-decoration: none;\n           }\n           \n           #tblAlertDetails td:nth-child(4) \n           {\n\n               background-color: white;\n               border: 1px solid grey;\n               min-width: 100px;\n               text-wrap: none;\n               white-space: nowrap;\n               \n           }\n           #tblAlertDetails td:nth-child(4):hover \n           {\n               cursor: text;\n           }\n           \n           \n       </style>\n       <a rel=\"tblAlertDetails\" id=\"Addfilter\" title=\"add Filter\" href=\"");
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("configuration/Emailalerts/Emailactions.aspx?action=addFilter&AlertID=");
                // This link takes its id from the AlertID member, not from the request, and passes
                // it through ToString and int.Parse. A value whose text is not an integer throws
                // FormatException.
                __w.Write(System.Web.HttpUtility.HtmlEncode(int.Parse(AlertID.ToString())));
                __w.Write("\" class=\"btn\"><img src=\"");
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("images/plus.png\" width=\"11\" height=\"11\" style=\"padding-top:2px\"/>&nbsp;Add Filter</a>\n     \n     <br class=\"clear\"/> <br/>\n     ");
                parameterContainer.Controls[4].RenderControl(__w);
                __w.Write("\n    \n    <br class=\"clear\"/> <br />\n\n");
            } else if (!IsPostBack && Request["action"] == "addFilter") {
                parameterContainer.Controls[5].RenderControl(__w);
                __w.Write("\n");
            }

            // The null check comes before ToLower, so a request without an action skips this
            // branch instead of throwing. Here the match ignores case, so ADDTIMESCHEDULES matches
            // too, unlike the branches above.
            if (Request["action"] != null && Request["action"].ToLower() == "addtimeschedules" && !IsPostBack) {
                __w.Write("\n    <script type=\"text/javascript\">\n\n        var table = $('#addTimeScheduletable').dataTable({\n            \"bSortCellsTop\": true,\n            \"bProcessing\": true,\n            \"bServerSide\": true,\n            \"sAjaxSource\": \"Emailactions.aspx?action=gettimeschedules&reportquery=");
                // The reportquery value is HTML-encoded before it is placed into the DataTables
                // ajax source, which calls this page with action=gettimeschedules.
                __w.Write(System.Web.HttpUtility.HtmlEncode(Request["reportquery"]));
                // Selected schedules are kept as a JSON object of row id to name in
                // tempSelectedTimeSchedules. The draw and init callbacks re-check the stored rows,
                // and each row click adds or removes its entry. This keeps choices across
                // server-side paging.
                __w.Write("\",\n            \"bScrollInfinite\": true,\n            \"bScrollCollapse\": true,\n            \"width\": 720,\n            \"bAutoWidth\": false, //speed boost\n            \"bDeferRender\": true, //speed boost\n            \"sScrollY\": $(\"#tblTimeSchedulewrap\").height() - 55,\n            \"iDisplayLength\": 80,\n            \"fnDrawCallback\": function (oSettings) {\n                var addTimeScheduleTable = $(\"#addTimescheduletable\");\n                var selectedTimeSchedulesStr = $(\"#tempSelectedTimeSchedules\").val();\n                var selectedTimeSchedules = selectedTimeSchedulesStr != \"\" ? JSON.parse(selectedTimeSchedulesStr) : new Object();\n                if (Object.keys(selectedTimeSchedules).length != 0) {\n                    $.each(Object.keys(selectedTimeSchedules), function () {\n                        var TimeScheduleRow = addTimeScheduleTable.find(\"#\" + this);\n                        TimeScheduleRow.children().first().find(\"input\").prop(\"checked\", true);\n                        TimeScheduleRow.addClass(\"selectedrow\");\n                    });\n                }\n            },\n            \"fnInfoCallback\": function (oSettings, iStart, iEnd, iMax, iTotal, sPre) {\n                window.itotal = iTotal;\n                $(\"#ui-dialog-title-DialogLoader\").html(\"Add Time Schedules (\" + iTotal + \")\");\n\n                return \"Results: \" + iTotal;\n            },\n            \"fnInitComplete\": function (oSettings, json) {\n                $(\"#search_1\").focus();\n                var selectedTimeSchedulesStr = $(\"#tempSelectedTimeSchedules\").val();\n                var selectedTimeSchedules = selectedTimeSchedulesStr != \"\" ? JSON.parse(selectedTimeSchedulesStr) : new Object();\n                var addTimeScheduletable = $(\"#addTimeScheduletable\");\n                if (Object.keys(selectedTimeSchedules).length != 0) {\n                    $.each(Object.keys(selectedTimeSchedules), function () {\n                        var TimeScheduleRow = addTimeScheduletable.find(\"#\" + this);\n                        TimeScheduleRow.children().first().find(\"input\").prop(\"checked\", true);\n                        TimeScheduleRow.addClass(\"selectedrow\");\n                    });\n                }\n                \n                $.each($(addTimeScheduletable).find('.chksoft'), function() {\n                    if ($(this).prop('checked')) {\n                        $(this).closest('tr').addClass(\"selectedrow\");\n                        selectedTimeSchedules[$(this).closest('tr').attr(\"id\")] = $(this).closest('tr').find(\"td:nth-child(2)\").html();\n \n                    }\n                });\n\n                $(\"#tempSelectedTimeSchedules\").val(JSON.stringify(selectedTimeSchedules));\n                $(document).off(\"click\", \"#addTimeScheduletable.selecttable tbody tr\");\n                $(document).on(\"click\", \"#addTimeScheduletable.selecttable tbody tr\", function (event) {\n                    if ($(this).children(\":first\").hasClass(\"dataTables_empty\")) return false;\n                    var clickedid = $(this).attr(\"id\");\n                    if (!$(this).hasClass(\"selectedrow\")) {\n                        var clickedname = $(this).find(\"td:nth-child(2)\").html();\n                        $(this).addClass(\"selectedrow\");\n                        $(this).find('.chksoft').prop('checked', true);\n                        selectedTimeSchedules[clickedid] = clickedname;\n                    }\n                    else {\n                        $(this).removeClass(\"selectedrow\");\n                        $(this).find('.chksoft').prop('checked', false);\n                        delete selectedTimeSchedules[clickedid];\n                    }\n                    var assetHidden = $(\"#tempSelectedTimeSchedules\");\n                    assetHidden.val(JSON.stringify(selectedTimeSchedules));\n                });\n            },\n            \"aoColumns\": [\n                { \"sWidth\": \"20px\" },\n                { \"sWidth\": \"300px\" }\n            ]\n        });\n\n        $(\".colsearch\").on(\"keyup\", function (parameters) {\n            table.fnFilter(this.value, $(this).parent().index());\n        });\n\n        $(\"#addTimeScheduletable, dataTables_scrollBody\").css('max-height', '315px');\n\n        $(\".ui-dialog-buttonpane\").prepend('<div style=\"position:absolute; bottom:18px; \"> <a id=\"addschedule\" rel=\"scheduleTbl\" class=\"AddForm btn\" title=\"");
                // The button title comes from LS.Tr.Do, and the link target and icon src each
                // start with the PathPrefix result. The markup is prepended to the dialog's button
                // pane.
                __w.Write(global::LS.Tr.Do("Add Event"));
                __w.Write("\" href=\"");
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("deployment/deploymentSchedules.aspx\"> <img class=\"icon\" src=\"");
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("images/evinformation.png\" /> &nbsp; Adjust schedules </a></div>');\n        $('.dataTables_scrollBody').height('100%');\n\n\n    </script>\n  <style type=\"text/css\">\n      \n      .dataTables_filter {\n          display: none;\n      }\n      \n      #DialogLoader {\n          padding: 0px;\n        \n      }\n      #addTimeScheduletable td {\n          overflow: hidden;\n          white-space: nowrap;\n          text-overflow: ellipsis;\n      }\n      #addTimeScheduletable {\n          table-layout: fixed;\n          overflow-x: hidden !important;\n      }\n      .alignRight {\n           text-align: right;\n      }\n      .focusedElement:focus {\n          outline: none;\n      }\n      #addTimeScheduletable .dataTables_scrollBody {\n        overflow-x:hidden !important;\n        \n      }\n  </style>\n  ");
                // Renders Form1 (child 6) after the script and styles, so the table and the
                // search_1 input the script uses are written out with them.
                parameterContainer.Controls[6].RenderControl(__w);
                __w.Write("\n");
            }
        }
        
        /// <summary>
        /// Runs the base initialization first, then builds the control tree, so the fields and
        /// child indices exist before any later page stage. It then attaches the shared dependency
        /// list prepared by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_emailalerts_emailactions_aspx.__fileDependencies);
            // Turns on request validation, so reading the request collections later, such as
            // Request["action"] during rendering, is checked by ASP.NET's input validation.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant, so every instance of this page reports the same type hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 622121697;
        }

        /// <summary>
        /// Hands the request to the base page pipeline, which runs initialization, loading and
        /// finally the render delegate set in __BuildControlTree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
