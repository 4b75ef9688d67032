using System;
using System.Collections.Generic;
using LS;
using LS.Extensions;

namespace ASP {
    
    
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        
        private void __RenderacteditscantargetFrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            __w.Write("\r\n        ");
             LS.Enums.ScanningTargetType type = (LS.Enums.ScanningTargetType)(int.Parse(Request["type"]));
                var dnsDisabledTypes = new List<int>{13, 15};
                bool isDnsDisabled = dnsDisabledTypes.Contains((int)type);

            __w.Write("\r\n        <table style=\"width:500px\">\r\n            <tr>\r\n                <td style=\"wi" +
                    "dth:175px;\">\r\n                    <span style=\"margin-bottom: 10px;\">Target type:\r\n " +
                    "                       <img class=\"unlimitedassetswarning hide\" alt=\"\" src=\"");
            
                                                                                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/Warning16.png\" width=\"16\" height=\"16\" align=\"right\"/>\r\n                   " +
                    " </span>\r\n                </td>\r\n                <td>\r\n                    <div id=\"E" +
                    "ditType\" style=\"float:left;\">\r\n                        <img alt=\"\" width=\"16\" height" +
                    "=\"16\" src=\"");
            
                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.ScanningTargetTypeMethods.GetIcon(type)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        <span>");
            
                         __w.Write(System.Web.HttpUtility.HtmlEncode(((LS.Enums.ScanningTargetType)type).GetDescription()));
            
            __w.Write("</span>\r\n                    </div>\r\n                    <input type=\"hidden\" id=\"hid" +
                    "denTarget\" name=\"ScanningTarget\" value=\"1\" />\r\n                    &nbsp;<img align=" +
                    "\"absbottom\" class=\"ActiveScanning infoImageBalloon balloonoufilter\"  style=\"cursor:" +
                    " help; margin-bottom: 6px;float:left;margin-left:10px;\" src=\"/images/unknown16.pn" +
                    "g\" width=\"12\" height=\"12\" rel=\"LRalvorix will contact your domain controller" +
                    "s every X number of minutes for a list of newly logged on computers and scan those" +
                    " computers if they haven\'t been scanned in the last X number of hours/days. <br/>P" +
                    "reviously scanned computers that do not report to a domain controller again will a" +
                    "lso be rescanned every X number of hours/days.<br/><br/>This scanning type will not" +
                    " scan Active Directory users or groups.\">\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr><td> &nbsp;</td><td></td></tr>\r\n            <tr class=\"ActiveScanning" +
                    "\">\r\n            <tr class=\"ActiveScanning\"><td> &nbsp;</td><td></td></tr>\r\n         " +
                    "   <tr class=\"Target azureSubscription office365v2info intunev2info azureadinfo\">\r\n  " +
                    "              <td class=\"Target\"><label>Target: </label></td>\r\n                <t" +
                    "d class=\"office365v2info intunev2info azureadinfo\"><label>Target name: </label></td>" +
                    "\r\n                <td class=\"azureSubscription\"><label>Subscription ID: </label></" +
                    "td>\r\n               ");
            
                 if (Request["type"] == "7" || Request["type"] == "10") {  
            
            __w.Write("<td>\r\n                   <input type=\"text\" class=\"required\" name=\"target\" style=" +
                    "\"width: 250px;\" value=\"");
            
                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Scantarget"]));
            
            __w.Write("\"  />\r\n                    ");
            
                     if (Request["type"] == "7") {
            
            __w.Write("\r\n                        <input type=\"hidden\" name=\"UniqueInformation\" value=\"");
            
                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["ScheduleID"]));
            
            __w.Write("\" />\r\n                    ");
            
                    }
                
            
            __w.Write("\r\n                </td>\r\n                ");
            
                 }  if (Request["type"] == "19" || Request["type"] == "20" || Request["type"] == "14" || Request["type"] == "21") { 
            
            __w.Write("<td>\r\n                    <input type=\"text\" class=\"required\" name=\"Target\" style=" +
                    "\"width: 250px;\" data-cy=\"txt-target-name\" value=\"");
            
                                                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Name"]));
            
            __w.Write("\"  />\r\n                </td>\r\n                ");
            
                }
            
            __w.Write("\r\n            </tr>\r\n            <tr class=\"DomainAS\">\r\n                <td><label>" +
                    "Domain DNS name: </label></td>\r\n                ");
            
                 if (Request["type"] == "1") {
            
            __w.Write("\r\n                <td><input type=\"text\" class=\"required dns\" name=\"DomDNS\" style=\"w" +
                    "idth: 250px;\" value=\"");
            
                                                                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Domainname"]));
            
            __w.Write("\"/></td>\r\n                <input type=\"hidden\" name=\"UniqueInformation\" value=\"");
            
                                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Domainname"]));
            
            __w.Write("(");
            
                                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Netbiosname"].ToString().ToUpper()));
            
            __w.Write(")\" />\r\n                ");
            
                }
            
            __w.Write("\r\n            </tr>\r\n            <tr class=\"AdsiPath\">\r\n                <td><label " +
                    ">Adsi Path: </label></td>\r\n                <td>\r\n                    <input type=" +
                    "\"text\" class=\"required adsi\" name=\"adsi\" style=\"width: 250px;\" value=\"");
            
                                                                                                         if (Request["type"] == "8" || Request["type"] == "9" || Request["type"] == "11") {
            
                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Scantarget"]));
            
                                                                                                                                   }
            
            __w.Write("\" data-testid=\"text-adsi\"/>&nbsp;&nbsp;<img align=\"absmiddle\" class=\"infoImageBa" +
                    "lloon\" style=\"cursor: help; padding-bottom: 4px;\" src=\"/images/unknown16.png\" widt" +
                    "h=\"16\" height=\"16\" rel=\"<<strong>Example:</strong> OU=my organisational" +
                    " unit,dc=domain,dc=local\"><br class=\"clear\" />\r\n                ");
            
                 if (Request["type"] == "8") {
            
            __w.Write("\r\n                        <input type=\"hidden\" name=\"UniqueInformation\" value=\"");
            
                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["ScheduleID"]));
            
            __w.Write("\" />\r\n                    ");
            
                    }
                
            
            __w.Write("\r\n                </td>\r\n            </tr>\r\n            \r\n            <tr class=\"D" +
                    "omainNetbios\">\r\n                <td><label>Domain");
            
                                                                            if (Int32.Parse(Request["type"]) == 7 || Int32.Parse(Request["type"]) == 10) {
            
            __w.Write("/Workgroup");
            
                                                                                                                                                     }
            
            __w.Write(" (Netbios): </label></td>\r\n                <td>\r\n                    <input type=\"t" +
                    "ext\" class=\"required netbios\" name=\"Netbiosdomain\" style=\"width: 250px;\" value=\"");
            
                                                                                                        if (Request["type"] == "8" || Request["type"] == "7" || Request["type"] == "9" || Request["type"] == "10" || Request["type"] == "11") {
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Netbiosdomain"]));
            
                                                                                                                           }
                else if (Request["type"] == "1") { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Netbiosname"]));
            
                                                                                                  }
            
            __w.Write("\" data-testid=\"text-domain-netbios\"/>\r\n                    ");
            
                 if (Request["type"] == "10" || Request["type"] == "11") {
            
            __w.Write("\r\n                    <input type=\"hidden\" name=\"UniqueInformation\" value=\"");
            
                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["ScheduleID"]));
            
            __w.Write("\" />\r\n                    ");
            
                    }
                
            
            __w.Write("\r\n                </td>\r\n\r\n            </tr>\r\n            <tr class=\"Workgroup\">\r\n " +
                    "               <td><label >Workgroup: </label></td>\r\n                ");
            
                 if ((int)type == 2) {
            
            __w.Write("\r\n                <td><input type=\"text\" name=\"workgroup\" class=\"required\" style=\"" +
                    "width: 230px;\" value=\"");
            
                                                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Workgroup"]));
            
            __w.Write("\" /> <input type=\"hidden\" name=\"UniqueInformation\" value=\"");
            
                                                                                                                                                                                           __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Workgroup"]));
            
            __w.Write("\" /></td>\r\n                ");
            
                }
            
            __w.Write("\r\n            </tr>\r\n            <tr class=\"assetGroup\">\r\n                <td><label>" +
                    "Asset Group:  <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: hel" +
                    "p;\" src=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"PPlease keep in min" +
                    "d that only assets that <br/>are already in the group will be scanned \"></label></" +
                    "td>\r\n                ");
            
                 if ((int)type == 4) {
            
            __w.Write("\r\n                <td>\r\n                    <select id=\"assetGroupSelect\" name=\"a" +
                    "ssetGroupSelect\" style=\"width: 250px;\">\r\n                        ");
            
                         foreach (System.Data.DataRow assetGroup in assetGroups.Rows) {
                             if (CurrentInformation["AssetGroupID"].ToString() == assetGroup["AssetGroupID"].ToString()) {   
            
            __w.Write("\r\n                            <option value=\"");
            
                                     __w.Write(System.Web.HttpUtility.HtmlEncode(assetGroup["AssetGroupID"]));
            
            __w.Write("\"  selected >");
            
                                                                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(assetGroup["AssetGroup"]));
            
            __w.Write("</option>\r\n                        ");
            
                                 }
                                else {  
            
            __w.Write("\r\n                               <option value=\"");
            
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(assetGroup["AssetGroupID"]));
            
            __w.Write("\"   >");
            
                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(assetGroup["AssetGroup"]));
            
            __w.Write("</option>\r\n                        ");
            
                                } 
                        }
            
            __w.Write("   \r\n                    </select>\r\n                    <input type=\"hidden\" name=\"" +
                    "UniqueInformation\" value=\"");
            
                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["AssetGroupScanID"]));
            
            __w.Write("\" />\r\n                </td>\r\n                ");
            
                }
            
            __w.Write("\r\n            </tr>\r\n            <tr class=\"assetType\">\r\n                <td><label>" +
                    "Asset Type:  <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;" +
                    "\" src=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"PPlease keep in mind " +
                    "that assets will only be scanned if they have this type at the moment this scan is" +
                    " started\"></label></td>\r\n                ");
            
                 if ((int)type == 5) {
            
            __w.Write("\r\n                <td>\r\n                    \r\n                    <select id=\"assetType" +
                    "\" name=\"assetType\"  style=\"width: 250px;\">\r\n                    ");
            
                     foreach (System.Data.DataRow assetType in AssetTypes.Rows) {
            
            __w.Write("\r\n                        <option value=\"");
            
                                 __w.Write(System.Web.HttpUtility.HtmlEncode(assetType["AssetType"]));
            
            __w.Write("\" ");
            
                                                                         if (CurrentInformation["AssetType"].ToString() == assetType["AssetType"].ToString()){ 
            
            __w.Write("selected=\"selected\"");
            
                                                                                                                                                                              } 
            
            __w.Write(" style=\"background-image: url(");
            
                                                                                                                                                                                                               __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/");
            
                                                                                                                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(assetType["Icon"]));
            
            __w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; " +
                    "margin-left: 5px;\">");
            
                                                                                                                                                                                                                                                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(assetType["AssetTypename"]));
            
            __w.Write("</option>\r\n                    ");
            
                     } 
            
            __w.Write("\r\n                    </select>\r\n                    <input type=\"hidden\" name=\"Uni" +
                    "queInformation\" value=\"");
            
                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["AssetGroupScanID"]));
            
            __w.Write("\" />\r\n                </td>\r\n                ");
            
                }
            
            __w.Write("\r\n            </tr>\r\n            <tr class=\"assetReport\">\r\n                <td><labe" +
                    "l>Report: <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src" +
                    "=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"PPlease keep in mind that as" +
                    "sets will only be <br/>scanned if they are already in this report\"></label></td>\r\n" +
                    "                ");
            
                 if ((int)type == 6) {
            
            __w.Write("\r\n                <td>\r\n                    <select id=\"report\" name=\"report\"  " +
                    "style=\"width: 250px;\">\r\n                        ");
            
                         foreach (System.Data.DataRow report in Reports.Rows) {
                             if (CurrentInformation["Report"].ToString() == report["Reportquery"].ToString()) {
            
            __w.Write("\r\n                               <option value=\"");
            
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(report["Reportquery"]));
            
            __w.Write("\" selected>");
            
                                                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(report["ReportName"]));
            
            __w.Write("</option>\r\n                        ");
            
                                 }
                                else {
            
            __w.Write("\r\n                               <option value=\"");
            
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(report["Reportquery"]));
            
            __w.Write("\">");
            
                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(report["ReportName"]));
            
            __w.Write("</option>\r\n                        ");
            
                                 }
                        }
            
            __w.Write("\r\n                    </select>\r\n                    <input type=\"hidden\" name=\"" +
                    "UniqueInformation\" value=\"");
            
                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["AssetGroupScanID"]));
            
            __w.Write("\" />\r\n                </td>\r\n                ");
            
                }
            
            __w.Write("\r\n            </tr>\r\n            ");
            
             if (Request["type"] == "12") { 
            
            __w.Write("\r\n                <tr class=\"awsinfo\">\r\n                     <td style=\"vertical-align" +
                    ":top;\">\r\n                         <label>Credential:</label>\r\n                     " +
                    "</td>\r\n                </tr> \r\n                <tr class=\"awsinfo awscredentials\"" +
                    ">\r\n                    <td style=\"vertical-align:top;\">\r\n                       " +
                    " ");
            
              parameterContainer.Controls[0].RenderControl(__w); 
            
            __w.Write("Choose existing: \r\n                    </td>\r\n                    <td>\r\n          " +
                    "              <select id=\"awsCredential\" name=\"awsCredential\" style=\"width: 25" +
                    "0px;\">\r\n                                ");
            
                                 foreach (LS.Models.Credential credential in AwsCredentials) {
            
            __w.Write("\r\n                                       <option value=\"");
            
                                                   __w.Write(System.Web.HttpUtility.HtmlEncode((credential.CredId)));
            
            __w.Write("\" data-cy=\"select-");
            
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode((credential.CredId)));
            
            __w.Write("\" ");
            
                                                                                                                                                                       if (CurrentInformation["CredId"].ToString() == credential.CredId.ToString() ){ 
            
            __w.Write("selected=\"selected\"");
            
                                                                                                                                                                                                                        } 
            
            __w.Write(" >");
            
                                                                                                                                                                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(credential.CredName));
            
            __w.Write("</option>\r\n                                ");
            
                                }
            
            __w.Write("\r\n                            </select>\r\r\n                    </td>                    " +
                    "\r\n                </tr> \r\n                <tr class=\"awsinfo awscredentials\"" +
                    ">\r\n                    <td style=\"vertical-align:top;\" colspan=\"2\"> \r\n             " +
                    "           ");
            
              parameterContainer.Controls[1].RenderControl(__w); 
            
            __w.Write("Create a new AWS credential\r\n                    </td>                    \r\n               " +
                    " </tr>\r\n                <tr class=\"awsinfo awscredentials\">                    " +
                    "\r\n                </tr>\r\n                <tr class=\"awsinfo\">\r\n                    <" +
                    "td> &nbsp;</td>\r\r\n                    <td></td>\r\r\n                </tr>                " +
                    "\r\n                <tr class=\"awsinfo\">\r\n                    <td>\r\n                   " +
                    "     <label for=\"credname\" style=\"margin-left: 15px;\">Name:</label>\r\n               " +
                    "     </td>\r\n                    <td>\r\n                        <input type=\"text\"" +
                    " id=\"editcredname\" name=\"editcredname\" style=\"width: 250px;\" maxlength=\"100\" dis" +
                    "abled class=\"nospecialsigns\"/>\r\n                    </td>\r\n                </tr>\r" +
                    "\n                <tr class=\"awsinfo\">\r\n                    <td>\r\n                  " +
                    "      <label for=\"accesskey\" style=\"margin-left: 15px;\">Access Key:</label>       " +
                    "                \r\n                    </td>\r\n                    <td>\r\n              " +
                    "          <input type=\"text\" id=\"editaccesskey\" name=\"editaccesskey\" autocomplete=" +
                    "\"off\" style=\"width: 250px\" disabled class=\"usernamecheck\"/>\r\n                   " +
                    " </td>\r\n                </tr>\r\n                <tr class=\"awsinfo\">\r\n              " +
                    "      <td>\r\n                        <label for=\"secretkey\" style=\"margin-left: 1" +
                    "5px;\">Secret Key:</label>                        \r\n                    </td>\r\n      " +
                    "              <td>\r\n                        <input type=\"password\" id=\"editsecre" +
                    "tkey\" name=\"editsecretkey\" autocomplete=\"off\" style=\"width: 250px\" disabled/>\r\n  " +
                    "                  </td>\r\n                </tr>\r\n                <tr class=\"awsin" +
                    "fo\"><td> &nbsp;</td><td></td></tr>\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n                <tr class=\"awsr" +
                    "egions\">\r\n                    <td>AWS Region:</td>\r\n                    <td>\r\n    " +
                    "                    <select id=\"awsregions\" name=\"awsregions\" style=\"width: 25" +
                    "0px;\">\r\n                            ");
            
                             foreach (LS.Models.AWS.AwsRegion awsRegion in AwsRegions) {
            
            __w.Write("\r\n                                <option value=\"");
            
                                         __w.Write(System.Web.HttpUtility.HtmlEncode((awsRegion.RegionId)));
            
            __w.Write("\" style=\"background-image: url(");
            
                                                                                                                                       __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/");
            
                                                                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(awsRegion.Icon));
            
            __w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; " +
                    "margin-left: 5px;\" ");
            
                                                                                                                                                                                                                                            if (CurrentInformation["RegionId"].ToString() == awsRegion.RegionId.ToString() ){ 
            
            __w.Write("selected=\"selected\"");
            
                                                                                                                                                                                                                                                                  } 
            
            __w.Write(">");
            
                                                                                                                                                                                                                                                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(awsRegion.Name));
            
            __w.Write("</option>\r\n                            ");
            
                             }
            
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr" +
                    ">\r\n            ");
            
             }
            
             if ((int)type == 13) { 
            
            __w.Write("\r\n                <tr>\r\n                    <td>Credential:</td>\r\n                " +
                    "    <td>\r\n                        <img alt=\"\" width=\"16\" height=\"16\" src=\"");
            
                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.MicrosoftCloudService)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        ");
            
                    __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                        <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                    </td>\r\n         " +
                    "       </tr>\r\n            ");
            
             }
            
             if ((int)type == 19 && !string.IsNullOrWhiteSpace(CurrentInformation["Credname"].ToString())) { 
            
            __w.Write("\r\n                <tr>\r\n                    <td>&nbsp;</td>\r\n                   " +
                    " <td></td>\r\n                </tr>\r\n                <tr>\r\n                  " +
                    "  <td>Credential:</td>\r\n                    <td>\r\n                        <img al" +
                    "t=\"\" width=\"16\" height=\"16\" src=\"");
            
                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                               __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.MicrosoftCloudServiceV2)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        ");
            
                  __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                        <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                    </td>\r\n         " +
                    "       </tr>\r\n            ");
            
             } 
            
             if ((int)type == 15) { 
            
            __w.Write("\r\n                <tr>\r\n                    <td>Credential:</td>\r\n                " +
                    "    <td>\r\n                        <img alt=\"\" width=\"16\" height=\"16\" src=\"");
            
                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.MicrosoftAuditing)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        ");
            
                    __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                        <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                    </td>\r\n         " +
                    "       </tr>\r\n            ");
            
             }
            
             if ((int)type == 20 && !string.IsNullOrWhiteSpace(CurrentInformation["Credname"].ToString())) { 
            
            __w.Write("\r\n                <tr>\r\n                    <td>&nbsp;</td>\r\n                   " +
                    " <td></td>\r\n                </tr>\r\n                <tr>\r\n                  " +
                    "  <td>Credential:</td>\r\n                    <td>\r\n                        <img al" +
                    "t=\"\" width=\"16\" height=\"16\" src=\"");
            
                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                               __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.MicrosoftCloudServiceV2)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        ");
            
                  __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                        <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                    </td>\r\n         " +
                    "       </tr>\r\n            ");
            
             }
            
             if ((int)type == 21 && !string.IsNullOrWhiteSpace(CurrentInformation["Credname"].ToString())) { 
            
            __w.Write("\r\n                <tr>\r\n                    <td>&nbsp;</td>\r\n                   " +
                    " <td></td>\r\n                </tr>\r\n                <tr>\r\n                  " +
                    "  <td>Credential:</td>\r\n                    <td>\r\n                        <img al" +
                    "t=\"\" width=\"16\" height=\"16\" src=\"");
            
                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                               __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.IntuneAuditing)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        ");
            
                  __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                        <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                    </td>\r\n         " +
                    "       </tr>\r\n            ");
            
             } if ((int)type == 16) { 
            
            __w.Write("\r\n                <tr>\r\n                    <td>Credential:</td>\r\n                " +
                    "    <td>\r\n                        <img alt=\"\" width=\"16\" height=\"16\" src=\"");
            
                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.InstalledSoftwareAuditing)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        ");
            
                    __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                        <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                    </td>\r\n         " +
                    "       </tr>\r\n            ");
            
             }
            
             if ((int)type == 17) { 
            
            __w.Write("\r\n                <tr>\r\n                    <td>Credential:</td>\r\n                " +
                    "    <td>\r\n                        <img alt=\"\" width=\"16\" height=\"16\" src=\"");
            
                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.WorkgroupScanning)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                        ");
            
                    __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                        <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                    </td>\r\n         " +
                    "       </tr>\r\n            ");
            
             }
            
             if ((int)type == 18) { 
            
            __w.Write("\r\n            <tr>\r\n                <td>Credential:</td>\r\n                <td>\r\n  " +
                    "                  <img alt=\"\" width=\"16\" height=\"16\" src=\"");
            
                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("images/");
            
                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetIcon(LS.Enums.CredentialType.SCCM)));
            
            __w.Write("\" align=\"absbottom\"/>\r\n                    ");
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Credname"]));
            
            __w.Write("\r\n                    <a href=\"");
            
                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            
            __w.Write("Scanning/Credentials/\" target=\"_blank\">edit</a>\r\n                </td>\r\n         " +
                    "   </tr>\r\n            <tr class=\"sccm\">\r\n                <td><label >SCCM Server: " +
                    "</label></td>\r\n                <td>\r\n                    <input type=\"text\" clas" +
                    "s=\"required sccm\" name=\"sccmserver\" style=\"width: 250px;\" value=\"");
            
                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Name"]));
            
            __w.Write("\" data-cy=\"input-sccm-server\" />&nbsp;&nbsp;<img align=\"absmiddle\" class=\"infoIma" +
                    "geBalloon\" style=\"cursor: help; padding-bottom: 4px;\" src=\"/images/unknown16.png\" " +
                    "width=\"16\" height=\"16\" rel=\"<FQDN, Computer Name or IP address\"><br class=\"cl" +
                    "ear\" />\r\n                </td>\r\n            </tr>\r\n        ");
            
             } 
            
            __w.Write("\r\n            <tr style=\"position:relative;\"><td>&nbsp;</td><td><div style=\"\" id=" +
                    "\"scanTimeEdit\"></div></td></tr>\r\n            <tr class=\"IPAddress\">\r\n              " +
                    "  <td><label>IP Start: </label></td>\r\n                ");
            
                 if ((int)type == 3) { 
            
            __w.Write("\r\n                <td><input type=\"text\" name=\"IpStart\" id=\"IpstartEdit\"  style=\"w" +
                    "idth: 250px;\" class=\"required ipv4 startip\" value=\"");
            
                                                                                                                                               __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpStart"].ToString().Trim()));
            
            __w.Write("\"  /></td>\r\n                <input type=\"hidden\" name=\"UniqueInformation\" val" +
                    "ue=\"");
            
                                __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpStart"]));
            
            __w.Write("-");
            
                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpEnd"]));
            
            __w.Write("\" style=\"width: 230px;\"/>\r\n                ");
            
                }
            
            __w.Write("\r\n            </tr>    \r\n            <tr class=\"IPAddress\">\r\n                <td><la" +
                    "bel>IP End: </label></td>\r\n                <td><input type=\"text\" id=\"IpendEdit\" " +
                    "name=\"Ipend\" style=\"width: 250px;\" class=\"required ipv4 endip\" value=\"");
            
                                                                                                          if (Request["type"] == "3") {
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IpEnd"]));
            
                                                                                 }
            
            __w.Write("\"/></td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                " +
                    "<td><label>Ping Time-out: </label></td>\r\n                <td><input type=\"text\" cl" +
                    "ass=\"required digits\" name=\"PingTimeout\" id=\"PingTimeoutEdit\" value=\"");
            
                                                                                                     if (Request["type"] == "3") {
            
                    __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["PingTimeout"]));
            
                                                                                      }
            
            __w.Write("\" style=\"width:55px;\" MaxLength=\"5\" /><label style=\"padding: 3px;\">seconds</label>" +
                    "</td>\r\n            </tr>\r\n            <tr class=\"Description\">\r\n                " +
                    "<td style=\"vertical-align: top\">Target description: </td>\r\n                <td>" +
                    "<textarea id=\"description\" name=\"Description\" style=\"width: 250px;height: 100px;\" " +
                    "class=\"nospecialsigns\" maxlength=\"1000\" data-testid=\"text-target-description\">");
            
                                                                                                                                                         __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["Description"]));
            
            __w.Write("</textarea></td>\r\n            </tr>\r\n\r\n            ");
            
             if ((int)type == 1) {
            
            __w.Write("\r\n                <tr><td>&nbsp;</td><td>&nbsp;</td></tr>\r\n                <tr class=" +
                    "\"DomainAS\">\r\n                    <td colspan=\"2\">\r\n                        <table>" +
                    "\r\n                            <tr>\r\n                                <td style=\"v" +
                    "ertical-align: top\"><label style=\"width: 225px;\">Check Interval:</label></td>\r\n  " +
                    "                              <td>\r\n                                    <input id" +
                    "=\"intervalRescanSpn\" name=\"intervalRescanSpn\" class=\"spinner\" min=\"15\" max=\"240\" " +
                    "style=\"height: 15px;\" value=\"");
            
                                                                                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["IntervalInSeconds"].FixDbNull<int>() / 60));
            
            __w.Write("\"/><label style=\"margin-top: 3px;\">&nbsp;Min(s)</label><strong id=\"domainAsInterv" +
                    "alError\" style=\"color: red; margin-left: 10px\"></strong>\r\n                         " +
                    "       </td>\r\n                            </tr>\r\n                        </tabl" +
                    "e>\r\n                    </td>\r\n                </tr>\r\n                <tr class" +
                    "=\"DomainAS\">\r\n                    <td colspan=\"2\">\r\n                        <table>" +
                    "\r\n                            <tr>\r\n                                <td>\r\n       " +
                    "                             <label style=\"width: 225px;\"><strong>Min.</strong> Ti" +
                    "me Between Scan (per Asset)</label>\r\n                                </td>\r\n     " +
                    "                           <td>\r\n                                    ");
            
                                     var min = new TimeSpan(0, 0, CurrentInformation["MinRescanTimeInSeconds"].FixDbNull<int>());
            
            __w.Write("\r\n                                    <input id=\"minHourRescanSpn\" name=\"minHourR" +
                    "escanSpn\" class=\"spinner\" min=\"0\" max=\"24\" style=\"height: 15px;\" value=\"");
            
                                                                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(min.Hours));
            
            __w.Write("\"/><label style=\"margin-right: 10px; margin-top: 3px;\">&nbsp;Hour(s)</label><input" +
                    " id=\"minDayRescanSpn\" name=\"minDayRescanSpn\" class=\"spinner\" min=\"0\" style=\"heigh" +
                    "t: 15px;\" value=\"");
            
                                                                                                                                                                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(min.Days));
            
            __w.Write("\"/><label style=\"margin-top: 3px;\">&nbsp;Day(s)</label><strong id=\"minRescanError\"" +
                    " style=\"color: red; margin-left: 10px\"></strong>\r\n                               " +
                    " </td>\r\n                            </tr>\r\n                        </table>\r\n   " +
                    "                 </td>\r\n                </tr>\r\n                <tr class=\"DomainA" +
                    "S\">\r\n                    <td colspan=\"2\">\r\n                        <table>\r\n       " +
                    "                     <tr>\r\n                                <td>\r\n                  " +
                    "                  <label style=\"width: 225px;\"><strong>Max.</strong> Time Between" +
                    " Scan (per Asset)</label>\r\n                                </td>\r\n                 " +
                    "               <td>\r\n                                    ");
            
                                      var max = new TimeSpan(0, 0, CurrentInformation["MaxRescanTimeInSeconds"].FixDbNull<int>());
            
            __w.Write("\r\n                                    <input id=\"maxHourRescanSpn\" name=\"maxHour" +
                    "RescanSpn\" class=\"spinner\" min=\"0\" max=\"24\" style=\"height: 15px;\" value=\"");
            
                                                                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(max.Hours));
            
            __w.Write("\"/><label style=\"margin-right: 10px; margin-top: 3px;\">&nbsp;Hour(s)</label><input" +
                    " id=\"maxDayRescanSpn\" name=\"maxDayRescanSpn\" class=\"spinner\" min=\"0\" style=\"heigh" +
                    "t: 15px;\" value=\"");
            
                                                                                                                                                                                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(max.Days));
            
            __w.Write("\"/><label style=\"margin-top: 3px;\">&nbsp;Day(s)</label><strong id=\"maxRescanError\"" +
                    " style=\"color: red; margin-left: 10px\"></strong>\r\n                               " +
                    " </td>\r\n                            </tr>\r\n                        </table>\r\n   " +
                    "                 </td>\r\n                </tr>\r\n                <tr><td>&nbsp;</td" +
                    "><td>&nbsp;</td></tr>\r\n            ");
            
             }
            
            __w.Write("\r\n\r\n            <tr class=\"IPAddress\"><td>&nbsp;</td><td>&nbsp;</td></tr>\r\n        " +
                    "    <tr class=\"IPAddress\">\r\n                <td>&nbsp;</td>\r\n                <td>" +
                    "<input type=\"checkbox\" name=\"chPing\" id=\"chPingId\" ");
            
                                                                      if (Request["type"] == "3" && CurrentInformation["DontPing"].ToString() == "True") {
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                    } 
            
            __w.Write(" />\r\n                    <label for=\"dntpingchk\">Don\'t ping</label>\r\n             " +
                    "   </td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n               " +
                    " <td width=\"90\">&nbsp;</td>\r\n                <td><input type=\"checkbox\" name=\"sav" +
                    "ePingedId\" id=\"chSavePingedId\" \r\n                    ");
            
                               if (Request["type"] == "3" && CurrentInformation["SavePingedIP"].ToString() == "True") { 
            
            __w.Write(" \r\n                                checked=\"checked\"\r\n                          ");
            
                    }
            
            __w.Write("/>\r\n                    <label for=\"SavePing\">Save pinged IP</label>\r\n             " +
                    "   </td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n               " +
                    " <td width=\"90\">&nbsp;</td>\r\n                <td><input type=\"checkbox\" name=\"chW" +
                    "indows\" id=\"chWindowsId\" ");
            
                                                                                                             if (Request["type"] == "3" && CurrentInformation["IPIgnoreWindows"].ToString() == "True") {
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                     }
            
            __w.Write("/>\r\n                    <label for=\"IgnWindows\">Ignore Windows</label>\r\n            " +
                    "    </td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                " +
                    "<td width=\"90\">&nbsp;</td>\r\n                <td><input type=\"checkbox\" name=\"chNe" +
                    "wWindowsOnly\" id=\"chNewWindowsOnlyId\" ");
            
                                                                                                                  if (Request["type"] == "3" && CurrentInformation["IPIgnoreKnownWindows"].ToString() == "True") {
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                             }
            
            __w.Write("/>\r\n                    <label for=\"NewWindows\">Scan New Windows Only</label>\r\n     " +
                    "           </td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n         " +
                    "       <td width=\"90\">&nbsp;</td>\r\n                <td><input type=\"checkbox\" name" +
                    "=\"chNoSSH\"  ");
            
                                                                          if (Request["type"] == "3" && CurrentInformation["NoSSH"].ToString() == "True") {
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                    } 
            
            __w.Write(" />\r\n                    <label for=\"noSSH\"> No SSH</label>\r\n                " +
                    "</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\"><td>&nbsp;</td><td>&n" +
                    "bsp;</td></tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><label style" +
                    "=\"width:90px;\">SSH port: </label></td>\r\n                <td><input type=\"text\"  cla" +
                    "ss=\"required digits\" name=\"SSHport\" value=\"");
            
                                                                       if (Request["type"] == "3") {
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["SSHport"]));
            
                                                                  }
            
            __w.Write("\"  style=\"width:30px;\" /></td>\r\n            </tr>\r\n            <tr class=\"IPAddr" +
                    "ess\">\r\n                <td><label style=\"width:90px;\">SIP port: </label></td>\r\n  " +
                    "              <td><input type=\"text\"  class=\"required digits\" name=\"SIPport\" va" +
                    "lue=\"");
            
                                                                        if (Request["type"] == "3") {
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["SIPport"]));
            
                                                                   }
            
            __w.Write("\"  style=\"width:60px;\" /></td>\r\n            </tr>\r\n            ");
            
             if ((int)type == 1) {
            
            __w.Write("\r\n                <tr><td><a title=\"OU filter\" class=\"btn AddForm AddOUFilter\"><img" +
                    " src=\"../../images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\">&nbs" +
                    "p;Add OU Filter</a>&nbsp;<img align=\"absbottom\" class=\"infoImageBalloon balloonouf" +
                    "ilter\"  style=\"cursor: help; margin-bottom: 8px;\" src=\"/images/unknown16.png\" widt" +
                    "h=\"12\" height=\"12\" rel=\"IIf you add OU filters, Ralvorix will only scan the sp" +
                    "ecified OUs and any sub-OUs contained.<br/> Format example: OU=vista,OU=windows,DC=" +
                    "corp,DC=example\"></td></tr>\r\n            \r\n                ");
            
                 foreach (System.Data.DataRow OUfilter in OUFilters.Rows) {
            
            __w.Write("\r\n                    <tr ><td>OU Filter</td><td><input type=\"text\" name=\"OUFilter" +
                    "\" style=\"width: 230px;\" class=\"OUFilter nospecialsigns\" value=\"");
            
                                                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(OUfilter["OU"]));
            
            __w.Write("\"/>&nbsp;<a href=\"#\" class=\"deleteinputfieldrow\"><img src=\"../../images/delete16.p" +
                    "ng\"/></a></td></tr>\r\n                ");
            
                 }
            
            __w.Write("\r\n\r\n                <tr><td><a title=\"Site filter\" class=\"btn AddForm AddSiteFil" +
                    "ter\"><img src=\"../../images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:" +
                    "2px\">&nbsp;Add Site Filter</a></td></tr>\r\n            \r\n                ");
            
                 foreach (System.Data.DataRow Sitefilter in SiteFilters.Rows) {
            
            __w.Write("\r\n                    <tr><td>Site Filter</td><td><input type=\"text\" name=\"SiteFil" +
                    "ter\" style=\"width: 230px;\" class=\"SiteFilter nospecialsigns\" value=\"");
            
                                                                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(Sitefilter["Sitename"]));
            
            __w.Write("\"/> <a href=\"#\" class=\"deleteinputfieldrow\">&nbsp;<img src=\"../../images/delete16.p" +
                    "ng\"/></a></td></tr>\r\n                ");
            
                 }
            
            __w.Write("\r\n\r\n                <tr class=\"dummy\" axis=\"ouvalues\"><td><input type=\"text\" na" +
                    "me=\"ous\" /></td></tr>\r\n                <tr class=\"dummy\" axis=\"sitevalues\"><td><i" +
                    "nput type=\"text\" name=\"sites\" /></td></tr>\r\n            ");
            
             }
            
             if ((int)type == 14) { 
            
            __w.Write("\r\n                <tr class=\"azureResourceGroup\">\r\n                    <td style=\"whi" +
                    "te-space: nowrap\">\r\n                        <a title=\"Resource group filter\" class=" +
                    "\"btn AddForm AddResourceGroupFilter\"><img src=\"../../images/plus.png\" width=\"10\" he" +
                    "ight=\"10\" style=\"padding-top:2px\">&nbsp;Add Resource Group Filter</a>&nbsp;<img alig" +
                    "n=\"absbottom\" class=\"infoImageBalloon balloonsubscriptionfilter\"  style=\"cursor: h" +
                    "elp; margin-bottom: 8px;\" src=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"" +
                    "IIf you add resource group name filters, Ralvorix will only scan the specified r" +
                    "esource groups and its resources.\">\r\n                    </td>\r\n                </" +
                    "tr>\r\n                \r\n                ");
            
                 foreach (var resourceGroup in ResourceGroupFilter.Filters) {
            
            __w.Write("\r\n                    <tr>\r\n                        <td>Resource Group Filter</td" +
                    ">\r\n                        <td><input type=\"text\" name=\"ResourceGroupFilter\" styl" +
                    "e=\"width: 230px;\" class=\"ResourceGroupFilter nospecialsigns\" value=\"");
            
                                                                                                           __w.Write(System.Web.HttpUtility.HtmlEncode(resourceGroup));
            
            __w.Write("\"/>&nbsp;<a href=\"#\" class=\"deleteinputfieldrow\"><img src=\"../../images/delete16.p" +
                    "ng\"/></a></td>\r\n                    </tr>\r\n                ");
            
                 } 
            
            __w.Write("\r\n            \r\n                <tr class=\"dummy\" axis=\"resourcegroupvalues" +
                    "\"><td><input type=\"text\" name=\"resourcegroups\"/></td></tr>\r\n                <t" +
                    "r><td><div style=\"margin-bottom: 5px\"></div></td></tr>\r\n            ");
            
             }
            
            __w.Write("\r\n        </table>\r\n    \r\n        <table border=\"0\" cellspacing=\"0\" cellp" +
                    "adding=\"0\" class=\"Schedule\">\r\n        <tr><td>Target schedule:</td></tr>\r\n       " +
                    "     <tr><td>&nbsp;</td></tr>\r\n            <tr>\r\n                <td class=\"schedu" +
                    "leDay\" width=\"100\"><input id=\"chMon\" type=\"checkbox\" ");
            
                                                                                                       if (CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write("disabled=\"disabled\"");
            
                                                                                                                                                                                                            } 
            
            __w.Write(" name=\"chMon\" ");
            
                                                                                                                                                                                                                                  if (IsShowScheduleAll && CurrentInformation["Day1"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                                                                                         } 
            
            __w.Write("/>\r\n                    <label for=\"chMon\">Monday</label>\r\n                </td>" +
                    "\r\n                <td> <input type=\"text\" style=\"width: 60px;\" id=\"txtMon\" nam" +
                    "e=\"txtMon\" class=\"time\" value=\"");
            
                                                                                         if (IsShowScheduleAll) { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day1Time"].ToString()).ToString("HH:mm")));
            
                                                                                                                }
            
            __w.Write("\"  />\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n             " +
                    "   <td class=\"scheduleDay\" width=\"100\"><input id=\"chTue\" type=\"checkbox\" ");
            
                                                                                                  if (CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write("disabled=\"disabled\"");
            
                                                                                                                                                                                                       } 
            
            __w.Write(" name=\"chTue\" ");
            
                                                                                                                                                                                                                             if (IsShowScheduleAll && CurrentInformation["Day2"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                                                                                              } 
            
            __w.Write("/>\r\n                    <label for=\"chTue\">Tuesday</label>\r\n                </t" +
                    "d>\r\n                <td> <input type=\"text\" style=\"width: 60px;\" id=\"txtTue\" nam" +
                    "e=\"txtTue\" class=\"time\" value=\"");
            
                                                                                        if (IsShowScheduleAll) { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day2Time"].ToString()).ToString("HH:mm")));
            
                                                                                                                }
            
            __w.Write("\" />\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n            " +
                    "    <td class=\"scheduleDay\" width=\"100\"><input id=\"chWed\" type=\"checkbox\" ");
            
                                                                                                  if (CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write("disabled=\"disabled\"");
            
                                                                                                                                                                                                       } 
            
            __w.Write(" name=\"chWed\" ");
            
                                                                                                                                                                                                                             if (IsShowScheduleAll && CurrentInformation["Day3"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                                                                                              } 
            
            __w.Write("/>\r\n                    <label for=\"chWed\">Wednesday</label>\r\n                <" +
                    "/td>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtWed\" na" +
                    "me=\"txtWed\" class=\"time\" value=\"");
            
                                                                                      if (IsShowScheduleAll) { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day3Time"].ToString()).ToString("HH:mm")));
            
                                                                                                                }
            
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"sch" +
                    "eduleDay\" width=\"100\"><input id=\"chThu\" type=\"checkbox\" ");
            
                                                                                                  if (CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write("disabled=\"disabled\"");
            
                                                                                                                                                                                                       } 
            
            __w.Write(" name=\"chThu\" ");
            
                                                                                                                                                                                                                             if (IsShowScheduleAll && CurrentInformation["Day4"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                                                                                              } 
            
            __w.Write("/>\r\n                    <label for=\"chThu\">Thursday</label>\r\n                </t" +
                    "d>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtThu\" name=\"txtThu\" class=\"time\"" +
                    " value=\"");
            
                                                                                       if (IsShowScheduleAll) { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day4Time"].ToString()).ToString("HH:mm")));
            
                                                                                                                }
            
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"sc" +
                    "heduleDay\" width=\"100\"><input id=\"chFri\" type=\"checkbox\" ");
            
                                                                                                  if (CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write("disabled=\"disabled\"");
            
                                                                                                                                                                                                       } 
            
            __w.Write(" name=\"chFri\" ");
            
                                                                                                                                                                                                                             if (IsShowScheduleAll && CurrentInformation["Day5"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                                                                                              } 
            
            __w.Write("/>\r\n                    <label for=\"chFri\">Friday</label>\r\n                </t" +
                    "d>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtFri\" name" +
                    "=\"txtFri\" class=\"time\" value=\"");
            
                                                                                        if (IsShowScheduleAll) { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day5Time"].ToString()).ToString("HH:mm")));
            
                                                                                                                }
            
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"sc" +
                    "heduleDay\" width=\"100\"><input id=\"chSat\" type=\"checkbox\" ");
            
                                                                                                  if (CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write("disabled=\"disabled\"");
            
                                                                                                                                                                                                       } 
            
            __w.Write(" name=\"chSat\" ");
            
                                                                                                                                                                                                                             if (IsShowScheduleAll && CurrentInformation["Day6"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                                                                                              } 
            
            __w.Write("/>\r\n                    <label for=\"chSat\">Saturday</label>\r\n                " +
                    "</td>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtSat\" n" +
                    "ame=\"txtSat\" class=\"time\" value=\"");
            
                                                                                       if (IsShowScheduleAll) { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day6Time"].ToString()).ToString("HH:mm")));
            
                                                                                                                }
            
            __w.Write("\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"sc" +
                    "heduleDay\" width=\"100\"><input id=\"chSun\" type=\"checkbox\" ");
            
                                                                                                  if (CurrentInformation.Table.Columns.Contains("Recurring") && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write("disabled=\"disabled\"");
            
                                                                                                                                                                                                       } 
            
            __w.Write(" name=\"chSun\" ");
            
                                                                                                                                                                                                                             if (IsShowScheduleAll && CurrentInformation["Day7"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                                                                                              } 
            
            __w.Write("/>\r\n                    <label for=\"chSun\">Sunday</label>\r\n                </t" +
                    "d>\r\n                <td><input type=\"text\" style=\"width: 60px;\" id=\"txtSun\" name" +
                    "=\"txtSun\" class=\"time\" value=\"");
            
                                                                                        if (IsShowScheduleAll) { 
            
                   __w.Write(System.Web.HttpUtility.HtmlEncode(DateTime.Parse(CurrentInformation["Day7Time"].ToString()).ToString("HH:mm")));
            
                                                                                                                }
            
            __w.Write("\" /></td>\r\n            </tr>\r\n        </table>\r\n        \r\n        <table styl" +
                    "e=\" margin-top: 5px;\" class=\"Recurring\">\r\n            <tr>\r\n                <td " +
                    "style=\"width: 300px;\">\r\n                    ");
            
                     if (Request["type"] != "10" && Request["type"] != "11") { 
            
            __w.Write(" \r\n                        <input type=\"checkbox\" id=\"chRecurring\" name=\"chRecurr" +
                    "ing\" style=\"margin-left: 1px;\"  ");
            
                                                                                                      if (IsShowScheduleRecurring && CurrentInformation["Recurring"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                                                                                                } 
            
            __w.Write("/>\r\n                    ");
            
                     } 
            
            __w.Write("\r\n                    <label for=\"chRecurring\">Recurring every</label>\r\n            " +
                    "        <input type=\"text\" name=\"txtRecurr\" class=\"number\" min=\"1\" value=\"");
            
                                             if (IsShowScheduleRecurring) { 
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["WaitTime"])); 
            
                                                                                                        }
            
                     else if (Request["type"] == "10" || Request["type"] == "11") { 
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(CurrentInformation["EveryXValue"])); 
            
                                                                                                                  }
            
            __w.Write("\" style=\"float:left;margin-left: 10px; width: 35px;\" autocomplete=\"off\"/>\r\n       " +
                    "             <select style=\" width: 77px; margin-left: 10px;\" name=\"minhourip\">\r\n  " +
                    "                      <option value=\"Minutes\" ");
            
                                             if (IsShowScheduleRecurring) {
                                                  if (CurrentInformation["Minutes"].FixDbNull<bool>()) { 
            
            __w.Write(" selected=\"selected\" ");
            
                                                                                                                                        }
            
                                             }
                                             else if (Request["type"] == "10" || Request["type"] == "11") {
                                                 if (CurrentInformation["EveryX"].ToString() == "M") {
            
            __w.Write(" selected=\"selected\" ");
            
                                                                                                                           }
                                             }
            
            __w.Write(">Minutes</option>\r\n                        <option value=\"Hour\" ");
            
                                          if (IsShowScheduleRecurring) {
                                              if (!CurrentInformation["Minutes"].FixDbNull<bool>()) { 
            
            __w.Write(" selected=\"selected\" ");
            
                                                                                                                                         }
            
                                          }
                                                else if (Request["type"] == "10" || Request["type"] == "11") {
                                              if (CurrentInformation["EveryX"].ToString() == "H") {
            
            __w.Write(" selected=\"selected\" ");
            
                                                                                                                        }
                                                }
            
            __w.Write(">Hours</option>\r\n                    </select>\r\n                </td>\r\n        " +
                    "    </tr>\r\n        </table>\r\n\r\n\r\n        <table style=\"margin-left: -3px; margin" +
                    "-top: 5px;\" class=\"checkboxedend\">\r\n            <tr class=\"assetCollection\">\r\n  " +
                    "              <td><input type=\"checkbox\"  name=\"chDNSg\"  ");
            
                                                                          if (Request["type"] == "4" || Request["type"] == "5" || Request["type"] == "6") {
                                                                                if (CurrentInformation["DNS"].ToString() == "True") {
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                             }
                                                                          }
            
            __w.Write("/>\r\n                    <label>Use DNS name</label>\r\n                </td>\r\n       " +
                    "         <td>&nbsp;</td>\r\n            </tr>\r\n            <tr class=\"enabled\">\r\n" +
                    "                <td>\r\n                    <input type=\"checkbox\" id=\"enabled\" na" +
                    "me=\"enabled\" ");
            
                                       if (!isDnsDisabled && CurrentInformation["Enabled"].ToString() == "True") { 
            
            __w.Write(" checked=\"checked\" ");
            
                                                                                                                                             } 
            
                             if(isDnsDisabled){ 
            
            __w.Write(" disabled=\"disabled\" ");
            
                                                                                                                     } 
            
            __w.Write(" />\r\n                    <label for=\"enabled\">Enable this scanning target</label>\r\n      " +
                    "              ");
            
                     if(isDnsDisabled){ 
            
            __w.Write("\r\n                    <img alt=\"\" src=\"");
            
                                             __w.Write(LS.General.PathPrefix());
            
            __w.Write("images/warning-orange16.png\" width=\"14\" height=\"14\" class=\"verySmallLeftMargin i" +
                    "nfoImageBalloon\" rel=\"1The ");
            
                                                                                                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode((type).GetDescription()));
            
            __w.Write(" credential authentication method has changed.\r\n                    All ");
            
                     __w.Write(System.Web.HttpUtility.HtmlEncode((type).GetDescription()));
            
            __w.Write(" scanning targets <strong>will no longer be available from July 2021</strong>. We" +
                    " highly recommend that you create new <strong>");
            
                                                                                                                                                                       __w.Write(System.Web.HttpUtility.HtmlEncode((type).GetDescription()));
            
            __w.Write(" V2</strong> scanning targets using the <strong>Microsoft Cloud Service</strong> c" +
                    "redentials instead.\"/>\r\n                    ");
            
              }
            
            __w.Write("\r\n                </td>\r\n                <td>&nbsp;</td>\r\n            </tr>\n " +
                    "           <tr class=\"Workgroup\">\n                <td><p style=\"margin-left: 3px;" +
                    " margin-top: 10px; color: red;\">This scanning target has been deprecated. <a href=" +
                    "\"https://www.docs.example/knowledgebase/scanning-with-workgroup-scanning/\" targe" +
                    "t=\"_blank\">Read more</a></p></td>\n                <td>&nbsp;</td>\r\n            <" +
                    "/tr>\r\n        </table>\r\n\r\n        <table class=\"unlimitedassetswarning hide\">\r\n" +
                    "            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            
                     Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 13); 
            
            __w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            
                    }
}
}
