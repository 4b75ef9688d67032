/*
 * Builds the server controls for several popup forms on a scanning-server actions page and writes
 * their HTML by hand. Each __BuildControl method creates a control, or a form with its children,
 * stores it in a page field and returns it. Form builders also attach a render delegate. That
 * delegate writes literal markup and calls RenderControl on those same fields at fixed spots, so a
 * builder has to run before its render method or the field is still null. Render methods also read
 * page fields holding data tables, query the database for scan servers and event log sources, and
 * put request values such as error and Servername into the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Scanning_ScanningMethods_ScanningServerActions : System.Web.UI.Page
{

    /// <summary>
    /// Shared factory for the plain text inputs: applies the skin, then sets the ID, the CSS class
    /// tokens and an inline style string that is written verbatim to the style attribute. Callers
    /// keep the returned box in a page field and add test attributes afterwards.
    /// </summary>
    private TextBox CreateTextBox(string id, string cssClass, string style)
    {
        TextBox textBox = new TextBox();
        // The page's stylesheet skin is applied before the assignments below, so the explicit ID,
        // CssClass and style win over any skin values for the same properties.
        textBox.ApplyStyleSheetSkin(this);
        textBox.ID = id;
        textBox.CssClass = cssClass;
        textBox.Attributes["style"] = style;
        return textBox;
    }

    /// <summary>
    /// Builds the file-upload popup form: a FileUpload and an Upload button as children, rendered
    /// through RenderUploadScanningText instead of the form's default child rendering.
    /// </summary>
    protected HtmlForm __BuildControlfrmUploadScanningText()
    {
        // FileText and btnOK are kept in page fields because RenderUploadScanningText renders them
        // from those fields, not from the form's Controls collection.
        FileText = new FileUpload();
        FileText.ApplyStyleSheetSkin(this);
        FileText.ID = "FileText";
        FileText.Attributes["size"] = "35";
        FileText.Attributes["name"] = "FileText";

        btnOK = new Button();
        btnOK.ApplyStyleSheetSkin(this);
        btnOK.ID = "btnOK";
        btnOK.Text = "Upload";
        btnOK.Attributes["class"] = "btn";

        frmUploadScanningText = new HtmlForm();
        frmUploadScanningText.ID = "frmUploadScanningText";
        frmUploadScanningText.Method = "post";
        frmUploadScanningText.Name = "frmUploadScanningText";
        frmUploadScanningText.Attributes["class"] = "frmConfigPopup";
        // With multipart/form-data the browser sends the chosen file's bytes; the default
        // url-encoded type would post only the file name.
        frmUploadScanningText.Enctype = "multipart/form-data";
        frmUploadScanningText.Controls.Add(FileText);
        frmUploadScanningText.Controls.Add(btnOK);
        // The delegate takes over child rendering, so FileText and btnOK appear only where
        // RenderUploadScanningText calls RenderControl on them, not in Controls order.
        frmUploadScanningText.SetRenderMethodDelegate((output, container) => RenderUploadScanningText(output));
        return frmUploadScanningText;
    }

    /// <summary>
    /// Form for a single netbios exclusion. Only the exclude box is a server control; the comment
    /// and isGlobal inputs are raw markup in RenderForm4.
    /// </summary>
    protected HtmlForm __BuildControlForm4()
    {
        exclude = CreateTextBox("exclude", "required netbios", "width: 200px");
        exclude.Attributes["name"] = "exclude";

        Form4 = new HtmlForm();
        Form4.ID = "Form4";
        Form4.Controls.Add(exclude);
        Form4.SetRenderMethodDelegate((output, container) => RenderForm4(output));
        return Form4;
    }

    /// <summary>
    /// CSV import form. A post with multipart enctype carries the file, and Target names the iframe
    /// written by importCSV, so the post's response loads into that iframe instead of replacing the
    /// page.
    /// </summary>
    protected HtmlForm __BuildControlimportForm()
    {
        FileUpload = new FileUpload();
        FileUpload.ApplyStyleSheetSkin(this);
        FileUpload.ID = "FileUpload";
        FileUpload.Attributes["size"] = "35";
        // accept only filters the browser's file picker to .csv; the browser can still post other
        // files.
        FileUpload.Attributes["accept"] = ".csv";

        importForm = new HtmlForm();
        importForm.ID = "importForm";
        importForm.Method = "post";
        importForm.Enctype = "multipart/form-data";
        importForm.Target = "upload_target";
        importForm.Controls.Add(FileUpload);
        importForm.SetRenderMethodDelegate((output, container) => importCSV(output));
        return importForm;
    }

    /// <summary>
    /// Exclusion popup form. The Windows computer name box is its only server control; everything
    /// else, including the database-driven lists, comes from RenderScanningExclusionForm.
    /// </summary>
    protected HtmlForm __BuildControladdscanningexclusionfrm()
    {
        excludewindows = CreateTextBox("excludewindows", "required targetadd netbios", "width: 250px");
        excludewindows.Attributes["name"] = "excludewindows";

        addscanningexclusionfrm = new HtmlForm();
        addscanningexclusionfrm.Attributes["class"] = "frmConfigPopup";
        addscanningexclusionfrm.ID = "addscanningexclusionfrm";
        // min-height keeps the popup at least 320px tall, whichever exclusion rows are shown.
        addscanningexclusionfrm.Attributes["style"] = "min-height: 320px;";
        addscanningexclusionfrm.Controls.Add(excludewindows);
        addscanningexclusionfrm.SetRenderMethodDelegate((output, container) => RenderScanningExclusionForm(output));
        return addscanningexclusionfrm;
    }

    /// <summary>
    /// This builder and the ones below each create one text box that addscanningserverfrm1 renders,
    /// store it in its field and return it. The data-testid and data-cy values are emitted
    /// unchanged as HTML attributes.
    /// </summary>
    protected TextBox __BuildControlDomDNS()
    {
        DomDNS = CreateTextBox("DomDNS", "required dns", "width: 250px;");
        return DomDNS;
    }

    protected TextBox __BuildControlAdsi()
    {
        Adsi = CreateTextBox("Adsi", "required adsi", "width: 250px;");
        Adsi.Attributes["data-testid"] = "text-adsi";
        return Adsi;
    }

    protected TextBox __BuildControlDomNetbios()
    {
        DomNetbios = CreateTextBox("DomNetbios", "required netbios", "width: 250px;");
        DomNetbios.Attributes["data-testid"] = "text-domain-netbios";
        return DomNetbios;
    }

    protected TextBox __BuildControlWorkgroupTxt()
    {
        WorkgroupTxt = CreateTextBox("WorkgroupTxt", "required", "width: 250px;");
        WorkgroupTxt.Attributes["data-testid"] = "text-workgroup";
        return WorkgroupTxt;
    }

    protected TextBox __BuildControlTarget()
    {
        Target = CreateTextBox("Target", "required", "width: 250px;");
        Target.Attributes["data-cy"] = "txt-target-name";
        return Target;
    }

    /// <summary>
    /// The three cloud credential boxes share the microsoftCloudServiceCredRequiredField class,
    /// which is also the class of the table that holds them in addscanningserverfrm1.
    /// </summary>
    protected TextBox __BuildControlmicrosoftcloudservicecredentialname()
    {
        microsoftcloudservicecredentialname = CreateTextBox("microsoftcloudservicecredentialname", "microsoftCloudServiceCredRequiredField", "width: 250px;");
        microsoftcloudservicecredentialname.Attributes["data-cy"] = "input-cred-name";
        return microsoftcloudservicecredentialname;
    }

    protected TextBox __BuildControlmicrosoftcloudserviceapplicationid()
    {
        microsoftcloudserviceapplicationid = CreateTextBox("microsoftcloudserviceapplicationid", "microsoftCloudServiceCredRequiredField", "width: 250px;");
        microsoftcloudserviceapplicationid.Attributes["data-cy"] = "input-cred-application-id";
        return microsoftcloudserviceapplicationid;
    }

    protected TextBox __BuildControlmicrosoftcloudservicedirectoryid()
    {
        microsoftcloudservicedirectoryid = CreateTextBox("microsoftcloudservicedirectoryid", "microsoftCloudServiceCredRequiredField", "width: 250px;");
        microsoftcloudservicedirectoryid.Attributes["data-cy"] = "input-cred-login";
        return microsoftcloudservicedirectoryid;
    }

    protected TextBox __BuildControlSccmServer()
    {
        SccmServer = CreateTextBox("SccmServer", "required", "width: 250px;");
        SccmServer.Attributes["data-cy"] = "input-sccm-server";
        return SccmServer;
    }

    /// <summary>
    /// Both ends of the IP range carry the ipv4 class token, and startip or endip tells them apart
    /// in the class attribute.
    /// </summary>
    protected TextBox __BuildControltxtIpStart()
    {
        txtIpStart = CreateTextBox("txtIpStart", "required ipv4 startip", "width: 250px;");
        txtIpStart.Attributes["data-cy"] = "txt-ip-start";
        return txtIpStart;
    }

    protected TextBox __BuildControltxtIpend()
    {
        txtIpend = CreateTextBox("txtIpend", "required ipv4 endip", "width: 250px;");
        txtIpend.Attributes["data-cy"] = "txt-ip-end";
        return txtIpend;
    }

    /// <summary>
    /// Writes the upload popup body. The error request value is HTML-encoded before it goes into
    /// the red span, so a missing or empty value yields an empty span. btnOK sits inside a
    /// visibility:hidden div and is not visible, and the loading block also starts hidden.
    /// </summary>
    protected void RenderUploadScanningText(HtmlTextWriter w)
    {
        w.Write(@"
        <table>
            <tr>
                <td>Accepted file extensions: .csv and .txt</td>
            </tr>
        </table>
        <table width=""100%"">
             <tr>
                 <td>File location: </td>
                 <td style=""text-align: right"">");FileText.RenderControl(w);w.Write(@"</td>
           
             </tr>
        </table>
        
        <span style=""color: red;"">" + HttpUtility.HtmlEncode(Server.HtmlEncode(Request["error"]))+@"</span>
   
        <div style=""visibility: hidden"">
            ");btnOK.RenderControl(w);w.Write(@"
        </div>

        <div style=""visibility:hidden; text-align: center; vertical-align: central"" id=""loading"" >
            <img src=""" + HttpUtility.HtmlEncode(LS.General.PathPrefix()) + @"images/loading.gif"" />
            <br class=""clear""/>
            <span>Processing File ...</span>
        </div>
    ");
    }

    /// <summary>
    /// Writes the netbios exclusion table around the exclude box. The isGlobal checkbox starts
    /// checked and posts the value true; if the user clears it, the browser sends no isGlobal field
    /// at all.
    /// </summary>
    protected void RenderForm4(HtmlTextWriter w)
    {
        w.Write(@"
      
    <table>
        <tr>
            <td><label for=""exclude"">Computer Netbios Name :</label></td>
            <td>");exclude.RenderControl(w);w.Write("</td>");w.Write(@"
        </tr>
        <tr>
            <td><label for=""comment"">Comment :</label></td>
            <td><textarea id=""comment"" name=""comment"" rows=""3"" cols=""17"" style=""width: 200px""></textarea></td>
        </tr>
        <tr>
            <td><label for=""comment"">Add to all scanservers</label></td>
            <td><input type=""checkbox"" name=""isGlobal"" value=""true"" checked></td>
        </tr>
    </table>
  ");
    }



    /// <summary>
    /// Writes the import table and the zero-size upload_target iframe that importForm posts into,
    /// then appends the markup returned by LS.General.GetCsrfHtml.
    /// </summary>
    protected void importCSV(HtmlTextWriter w)
    {
        w.Write(@"
       <div>
           <table>
               <tr>
                   <td style=""padding-right:10px;""><label>Import File (CSV) </label></td>
                   <td>");FileUpload.RenderControl(w);w.Write(@"</td>
               </tr>
               <iframe id=""upload_target"" name=""upload_target"" style=""width:0;height:0;border:0px solid #fff;""></iframe>
           </table>
       </div>
       " + LS.General.GetCsrfHtml() + @"
   ");

    }




    /// <summary>
    /// Writes the whole exclusion popup: an exclusion-type selector, one row per exclusion kind,
    /// the asset type checklist, the event source list and a scan server picker. It queries the
    /// database twice while rendering, once for server names and once for event totals. It also
    /// reads the rows of the AssetExclusionReason and AssetTypes tables, so those must be filled
    /// before the form renders.
    /// </summary>
    protected void RenderScanningExclusionForm(HtmlTextWriter w)
    {
        w.Write(@"
    ");
       // This is fetched before the main table because its row count decides both the divider
       // border on that table and, at the end, whether a server checklist or a single hidden field
       // is written.
       DataTable ScanningServerAvailable = LS.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
       // With two or more servers the table gets a right border that separates it from the
       // checklist floated beside it; with zero or one server no border is drawn. Option values
       // are not in display order. Asset Type is 3 and listed first, so it is the default
       // selection, and this matches AssetExclusionReasons and TypeExclusions starting visible
       // while the other kind-specific rows carry display:none.
       w.Write(@"    
    <table style=""margin-top: 10px; margin-left: 10px; float: left; margin-right: 15px; padding-right: 10px; " + ((ScanningServerAvailable.Rows.Count > 1) ? "border-right: solid 1px #dddddd;" : "") + @""" id=""ExclusionTypesTable"">
        <tr>
            <td style=""vertical-align: top;""><label>Exclusion type</label></td>
            <td>
                <select name=""ExclusionType"" id=""ExclusionType"" style=""width: 250px;"">
                    <option value=""3"" style=""background-image: url(" + LS.General.PathPrefix() + @"images/mapping.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">Asset Type</option>
                    <option value=""4"" style=""background-image: url(" + LS.General.PathPrefix() + @"images/network.gif); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">IP Address or Range</option>
                    <option value=""1"" style=""background-image: url(" + LS.General.PathPrefix() + @"images/cok.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">Windows Computer</option>
                    <option value=""5"" style=""background-image: url(" + LS.General.PathPrefix() + @"images/event.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">Windows Event</option>
                    <option value=""2"" style=""background-image: url(" + LS.General.PathPrefix() + @"images/domain.gif); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">Workgroup or Domain</option> 
                </select>                
            </td>
        </tr>
            <tr><td></td></tr>
        
            <tr id=""AssetExclusionReasons"">
                <td><label for=""AssetExclusionReason"">Exclusion reason</label></td>
                <td>
                    <select name=""AssetExclusionReason"" id=""AssetExclusionReason"" style=""width: 250px;"" class=""required assetexclusionreason"" >
                        <option value=""0"" >(None selected)</option>
                        ");
                        // Each reason row becomes an option between the fixed (None selected)
                        // entry, value 0, and the Other entry, value -1. The id and text are
                        // HTML-encoded, so characters like < or & show as text.
                        foreach (DataRow reason in AssetExclusionReason.Rows)
                        {
                            w.Write(@"
                        <option value=""" + HttpUtility.HtmlEncode(reason["AssetExclusionReasonId"]) + @""" >" + HttpUtility.HtmlEncode(Server.HtmlEncode(reason["AssetExclusionReasonText"].ToString())) + @"
                        </option>
                        ");
                        }
                        // The Comment row that follows starts hidden, and its textarea carries the
                        // required and nospecialsigns classes.
                        w.Write(@" 
                        <option value=""-1"">Other</option>
                    </select>   
                </td>
            </tr>
            <tr id=""AssetExclusionReasonComment"" style=""display:none"">
                <td valign=""top""><label id=""AssetExclusionReasonCommentLabel"">Comment</label></td>
                <td><textarea id=""comment"" name=""comment"" rows=""3"" cols=""17"" style=""width: 250px"" class=""nospecialsigns required""></textarea></td>
            </tr>

        <tr id=""DomainExclusions"" style=""display:none"">
            <td>Domain Name</td>
            <td colspan=""4"">
                <input type=""text"" class=""netbios required"" name=""domainName"" id=""domainNameTxt"" style=""width: 250px""/>
            </td>
        </tr>
        

        <tr id=""IpAddressExclusions"" style=""display:none"">
            <td>Ip Address / Range <img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""" + HttpUtility.HtmlEncode(LS.General.PathPrefix()) + @"images/unknown16.png"" width=""16"" height=""16"" rel=""1&lt;b&gt;Possible input values are IP addresses &amp; IP ranges.&lt;/b&gt;&lt;br/&gt;&lt;b&gt;Example:&lt;/b&gt;&lt;br/&gt; 192.168.1.1-192.168.1.25&lt;br/&gt;192.168.1.30""/></td>
            <td colspan=""4"">
                <input type=""text"" name=""IpAddress"" id=""IPaddress"" style=""width: 250px"" class=""required ipv4orrange"" />
            </td>
        </tr>
        

        <tr id=""WindowsExclusions"" style=""display:none"">
            <td><label for=""excludewindows"">Computer Netbios Name </label></td>
            <td>");excludewindows.RenderControl(w);w.Write("</td>");w.Write(@"
        </tr>
        
        <tr id=""TypeExclusions"">
            <td style=""vertical-align: top;""><label>Asset Types</label></td>
            <td style=""vertical-align: top;"">
                <div style=""height: 210px; width:249px;overflow-y: scroll; border:1px solid #DFDFDF;"">
                    <table id=""tblTypeExclusion"">
                        ");foreach (DataRow row in AssetTypes.Rows)
                        {
                            // Rows whose AssetType is -1 are left out of the checklist. Every kept
                            // row also writes a hidden input with the id and name excludedTypes
                            // and an empty value.
                            if (!row["AssetType"].ToString().Equals("-1"))
                            {
                                w.Write(@"
                                <tr>
                                    <td style=""background: #ffffff;"">
                                        <label><input type=""checkbox"" class=""chkbxTypeExclusion"" value=""" + (HttpUtility.HtmlEncode(row["AssetType"])) + @""">
                                        <img alt="""" width=""16"" height=""16"" align=""absbottom"" src=""" + HttpUtility.HtmlEncode(LS.General.PathPrefix()) + @"images/" + (HttpUtility.HtmlEncode(row["AssetTypeIcon16"])) + @"""/>&nbsp;" + (HttpUtility.HtmlEncode(row["AssetTypename"])) + @"</label>
                                    </td>
                                    <td><input type=""hidden"" id=""excludedTypes"" name=""excludedTypes"" value=""""></td>
                                </tr>
                            ");
                            }
                        }

                        // Closes the type checklist and opens the event table. Its fifth column
                        // uses the dummy class and a zero-width col, so each row carries its
                        // SourcenameID cell without taking width.
                        w.Write(@"
                    </table>
                </div>
            </td>
        </tr>
        <tr>
            <td colspan=""2"">
                
                  <div id=""eventignoreExclusions"">
      
                <div id=""lsteventlogalertslist"" style=""position: relative;"">
                  <div id=""tblheader"" style=""border-bottom: 1px solid grey; background-color: white; text-align: right;width: 100%"">
                    <span id=""sortevent"" style=""width: 300px; float: left; text-align: left; padding-left: 30px;"">Event</span>
                    <span id=""sorteventid"" style=""width: 100px; height: 25px;padding-right: 30px;"">EventID</span>
                    <span id=""sorteventtotal"" style=""width: 100px; height: 25px; padding-right: 20px;"">Total</span>
                </div>
                <div style=""max-height: 166px; overflow-y: auto; width: 510px;"">
                   <table class=""selecttable sortable"" id=""tbleventlogalert"">
                                      <colgroup>
                                    <col width=""16""/>
                                    <col width=""250""/>
                                    <col width=""50""/>
                                    <col width=""50""/>
                                    <col class=""dummy"" width=""0""/>
                                </colgroup>
                       <thead>
 
                                <tr>
                                    <th></th>
                                    <th style=""text-align: left;"">Event</th>
                                    <th>EventID</th>
                                    <th>Total</th>
                                    <th class=""dummy sorttable_nosort""></th>
                                </tr>

                        </thead>
                            <tbody>
                    
                ");
            
                // Groups log entries by source, type and event code, counts them and lists the
                // highest count first. For example, three entries with source A, code 7 and type 1
                // become one row with total 3.
                DataTable eventlog = LS.DB.ExecuteDataset("SELECT DISTINCT tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename, tblNtlog.Eventcode,tblNtlog.Eventtype, COUNT(tblNtlog.EventlogID) AS total FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID GROUP BY tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename,tblNtlog.Eventtype, tblNtlog.Eventcode ORDER BY total DESC");
                foreach (DataRow source in eventlog.Rows)
                {
                    // Each row's title is the source name and its id is the event code. The icon
                    // file name comes from LS.General.getEventIcon for the row's Eventtype, and
                    // every value is HTML-encoded before it is written.
                    w.Write(@"
    
                    <tr title=""" + HttpUtility.HtmlEncode(source["Sourcename"]) + @""" id=""" + HttpUtility.HtmlEncode(source["Eventcode"]) + @""">
                        <td><img src=""" + HttpUtility.HtmlEncode(LS.General.PathPrefix()) + @"images/" + HttpUtility.HtmlEncode(LS.General.getEventIcon(source["Eventtype"])) + @""" /></td>
                        <td>" + HttpUtility.HtmlEncode(source["Sourcename"]) + @"</td>
                        <td>" + HttpUtility.HtmlEncode(source["Eventcode"]) + @"</td>
                        <td style=""text-align:right"">" + HttpUtility.HtmlEncode(source["total"]) + @"</td>
                        <td class=""dummy"">" + HttpUtility.HtmlEncode(source["SourcenameID"]) + @"</td>
                    </tr>
    

  
                ");
                }
                // Below the list, the Sourcename and EventID inputs are required. EventID has the
                // number class and a maxlength of 9, so at most nine characters can be typed.
                w.Write(@"
    

                     </tbody>     
                    </table>
                </div>
                </div>
                      </div>
                <br class=""clear""/>
                <br/>   
                <div id=""editevents"">
                    <label for=""sourceEdit""></label><input type=""text"" style=""width:300px;margin-left:20px;"" id=""Sourcename"" name=""Sourcename"" class=""nospecialsigns required""/><input type=""text"" id=""EventID"" style=""width:65px;margin-left:45px;"" name=""EventID"" class=""number required"" maxlength=""9""/>
                </div>
                <div id=""dialogpart""></div>
            </td>
        </tr>
    </table>

    
    ");
    // This uses the same count test as the border above. For example, with servers A and B and
    // Servername=B in the request, both get checkboxes named serverA and serverB, and only B's row
    // is highlighted and pre-checked.
    if (ScanningServerAvailable.Rows.Count > 1)
    {
        w.Write(@"
        <table style=""float: left; margin-top: 10px; margin-right: 15px; border-collapse: collapse;"" id=""chooseScanningServers"">
            <tr>
                <td style=""vertical-align: top;""><label>Scanservers</label></td>
                <td style=""vertical-align: top;"">
                    <table>
                        <tr>
                            <td style=""vertical-align: top;""><input type=""checkbox"" name=""isGlobal"" id=""isGlobal"" style=""margin-top: 2px;""></td>
                            <td style=""vertical-align: top;""><label for=""isGlobal"">All</label></td>
                        </tr>
                    </table>
                    <div style=""max-height: 220px; overflow-y: auto; overflow-x: hidden; width: 210px; border:1px solid #DFDFDF;"">
                        <table style=""margin-left: 10px; border-collapse: collapse;"">
                            "); foreach (DataRow dr in ScanningServerAvailable.Rows) { w.Write(@" 
                                <tr "+((dr["Servername"].ToString() == Request["Servername"].ToString()) ? "style=\"background: lightblue;\"" : "") + @">
                                    <td style=""vertical-align: top;"">
                                        <input type=""checkbox"" name=""server" + HttpUtility.HtmlEncode(dr["Servername"]) + @""" id=""server" + HttpUtility.HtmlEncode(dr["Servername"]) + @""" style=""margin-top: 2px;"" "+((dr["Servername"].ToString() == Request["Servername"].ToString()) ? "checked=\"checked\"" : "")+@"/>
                                    </td>
                                    <td style=""vertical-align: top;""><label for=""server" + HttpUtility.HtmlEncode(dr["Servername"]) + @""">" + HttpUtility.HtmlEncode(dr["Servername"]) + @"</label></td>
                                </tr>
                            "); } w.Write(@"
                        </table>
                    </div>
                </td>
            </tr>
        </table>
    ");
    }
    else
    { 
        // With zero or one server no checklist is shown. A hidden field named server plus the
        // requested Servername, with value on, is posted instead, matching what a checked checkbox
        // without a value attribute sends.
        w.Write(@"
        <input type=""hidden"" value=""on"" name=""server"+ HttpUtility.HtmlEncode(Request["Servername"]) +@""" id=""server"+ HttpUtility.HtmlEncode(Request["Servername"]) +@"""/>
    ");
    }
    }




    /// <summary>
    /// Writes the field tables for adding a scanning target: domain, workgroup, target name, cloud
    /// credential, SCCM server and IP range. It renders eleven text boxes created by the
    /// __BuildControl methods above, so all of those must have run first. Every table except the
    /// cloud credential one starts with an inline display:none.
    /// </summary>
    protected void addscanningserverfrm1(HtmlTextWriter w)
    {
        // The info icons' rel attributes hold escaped HTML examples that are written through
        // unchanged, while the path prefix in their src is HTML-encoded.
        w.Write(@"</table>
    <table id=""lsadtable"" style=""display: none;"">
        <tr style=""border: 0px;"">
            <td class=""USER"">Domain DNS name <img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""" + (HttpUtility.HtmlEncode(LS.General.PathPrefix())) + @"images/info.png"" width=""16"" height=""16"" rel=""<b>Example :</b>&lt;br/&gt; exampledomain.com""/></td>
            <td nowrap colspan=""4"">");DomDNS.RenderControl(w);w.Write(@"</td>
        </tr>
        <tr style=""border: 0px;"">
            <td class=""USER"">ADSI LDAP, GC or LDAPS path</td>
            <td nowrap colspan=""4"">");Adsi.RenderControl(w);w.Write(@"</td>
        </tr>
        <tr style=""border: 0px;"">
            <td class=""USER"">Domain Netbios name <img align=""absmiddle"" class=""infoImageBalloon"" style=""cursor: help;"" src=""" + (HttpUtility.HtmlEncode(LS.General.PathPrefix())) + @"images/info.png"" width=""16"" height=""16"" rel=""<b>Example :</b>&lt;br/&gt;EXOL""/></td>
            <td nowrap colspan=""4"">");DomNetbios.RenderControl(w);w.Write(@" </td>
        </tr>
    </table>
    <table id=""workgrouptable"" style=""display: none;"">
        <tr style=""border: 0px;"">
            <td nowrap class=""locationleft"">Workgroup Name :</td>
            <td nowrap colspan=""4"">");WorkgroupTxt.RenderControl(w);w.Write(@" <span style=""color: #0068CA; font-size: 11px;""></span></td>
        </tr>
    </table>
    <table id=""targetnametable1"" style=""display: none;"">
        <tr style=""border: 0px;"">
            <td>Target name</td>
            <td nowrap colspan=""4"">
                ");
        // Target is rendered in its own statement between two Write calls; the output is the same
        // as the inline RenderControl calls used for the other boxes.
        Target.RenderControl(w);
        w.Write(@"
            </td>
        </tr>
    </table>
    <table class=""microsoftCloudServiceCredRequiredField"">
        <tr>");w.Write(@"
        <td>Credential name</td>
        <td>");microsoftcloudservicecredentialname.RenderControl(w);w.Write(@"</td>
    </tr>
    <tr>");w.Write(@"
        <td>Directory (tenant) ID</td>
        <td>");microsoftcloudservicedirectoryid.RenderControl(w);w.Write(@"</td>
    </tr>
    <tr>");w.Write(@"
        <td>Application (client) ID</td>
        <td>");microsoftcloudserviceapplicationid.RenderControl(w);w.Write(@"</td>
    </tr>
    </table>
    <table id=""sccmserverstable"" style=""display: none;"">
        <tr>");w.Write(@"
            <td>SCCM server name</td>
            <td>");SccmServer.RenderControl(w);w.Write(@"</td>
        </tr>
    </table>
    <table id=""iprangetable1"" style=""display: none;height: 60px;"">
        <tr>
            <td nowrap class=""locationleft"" style=""height: 15px"">From IP : </td>
            <td nowrap colspan=""4"">");txtIpStart.RenderControl(w);w.Write(@"</td>");w.Write(@"
        </tr>
        <tr>
            <td nowrap class=""locationleft"" style=""height: 15px"">To IP : </td>
            <td nowrap colspan=""4"">");txtIpend.RenderControl(w);w.Write(@"</td>");w.Write(@"
        </tr>
    </table>
    </table>
  ");
    }
}
