using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ralvorix.FeatureToggles;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Extensions;

namespace ASP {
    
    
    /// <summary>
    /// scanning_credentials_currentcredentials_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public class scanning_credentials_currentcredentials_aspx : global::Scanning_Credentials_CurrentCredentials {
        const string RowImageStyle = "; background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;";

        static readonly CredentialType[] FeatureRestrictedTypes = {
            CredentialType.Citrix, CredentialType.Aws, CredentialType.Azure, CredentialType.Office365, CredentialType.AzureAD,
            CredentialType.Intune, CredentialType.AirWatch, CredentialType.GoogleWorkspace, CredentialType.MicrosoftCloudServices, CredentialType.Chromebook
        };

        static readonly CredentialType[] DeprecatedTypes = { CredentialType.Office365, CredentialType.Intune };

        static readonly Dictionary<string, string> GlobalClearActions = new Dictionary<string, string> {
            { "Global SSH", "clearsshcred" },
            { "Global ESXi", "clearvmwarecred" },
            { "Global AWS", "clearawscred" },
            { "Global Citrix", "clearcitrixcred" }
        };

        public scanning_credentials_currentcredentials_aspx() {
            EnableViewState = false;
        }

        protected override void OnInit(EventArgs e) {
            Request.ValidateInput();
            base.OnInit(e);
        }

        protected override void Render(HtmlTextWriter writer) {
            writer.Write("\r\n\r\n<style type=\"text/css\">\r\n    ");
            if (!hasherror) {
                writer.Write("\r\n        #CredentialsTable .credentialsTablePasswordHash {\r\n            display: none;\r\n        }\r\n    ");
            }
            writer.Write("\r\n\r\n    .gray {\r\n        color: #a4a4a4;\r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\".tooltip\").tooltip();\n        $('#credentialstypefilter').LSSlimSelect(true, 'width: 300px;');\r\n    });\r\n</script>\r\n\r\n");
            writer.Write("<table class=\"configtable\" id=\"CredentialsTable\" data-cy=\"credentials\">\r\n    <thead>\r\n        <tr>\r\n            <th width=\"16\" class=\"lock\"></th>\r\n            <th class=\"dummy\"></th>\r\n            ");
            WriteSortHeader(writer, "2", "Type");
            WriteSortHeader(writer, "3", "Name");
            WriteSortHeader(writer, "4", "Login");
            WriteSortHeader(writer, "5", "Server URL");
            writer.Write("<th width=\"80\">Mapping</th>\r\n            <th class=\"credentialsTablePasswordHash\">Password Hash</th>\r\n            <th width=\"16\"></th>\r\n            <th width=\"16\"></th>\r\n        </tr>\r\n        <tr>\r\n            <th class=\"dummy\"></th>\r\n            <th style=\"min-width: 300px;\" colspan=\"2\">\r\n");
            writer.Write("                <select id=\"credentialstypefilter\" class=\"selectfilter stylish\" style=\"width: 100%\">\r\n                    <option value=\"0\" style=\"background-image: url(");
            writer.Write(General.PathPrefix());
            writer.Write("images/blank.png)" + RowImageStyle + "\" data-cy=\"option-none-selected\">None Selected...</option>\r\n                    ");
            WriteTypeFilterOptions(writer);
            writer.Write("\r\n                </select>\r\n            </th>\r\n            ");
            WriteFilterInput(writer, "credentialsnamefilter");
            WriteFilterInput(writer, "credentialsloginfilter");
            WriteFilterInput(writer, "credentialsapiurlfilter");
            writer.Write("<th></th>\r\n            <th class=\"credentialsTablePasswordHash\"></th>\r\n            <th width=\"16\"></th>\r\n            <th width=\"16\"></th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n        ");

            License license = (License)CacheController.GetFromCache(CacheItem.License);
            if (Request["page"] == null || Request["page"] == "0") {
                foreach (DataRow row in globalcredentials.Rows) {
                    WriteGlobalRow(writer, row, license);
                }
            }
            foreach (DataRow row in credentials.Rows) {
                if (!(bool)row["GlobalKey"]) {
                    WriteCredentialRow(writer, row, license);
                }
            }

            writer.Write("\r\n    </tbody>\r\n</table>\r\n<p style=\"display: none;\" id=\"countcredentials\">");
            writer.Write(amount);
            writer.Write("</p>\r\n");
        }

        void WriteSortHeader(HtmlTextWriter writer, string sortId, string label) {
            writer.Write("<th style=\"cursor: pointer\" class=\"credentialssort ");
            if (Request["credentialssort"] == sortId) {
                writer.Write("sorting_");
                writer.Write(HttpUtility.HtmlEncode(Request["credentialsorder"]));
            }
            writer.Write("\">");
            writer.Write(label);
            writer.Write("</th>\r\n            ");
        }

        void WriteFilterInput(HtmlTextWriter writer, string id) {
            writer.Write("<th><input type=\"text\" class=\"filtercol\" id=\"" + id + "\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(Request[id]));
            writer.Write("\"></th>\r\n            ");
        }

        static List<CredentialType> FilterableCredentialTypes() {
            return Enum.GetValues(typeof(CredentialType)).Cast<CredentialType>().Distinct()
                .Where(type => type != CredentialType.AzureAD && type != CredentialType.VCenter
                    && (FeatureTogglesProvider.IsLapsEnabled || type != CredentialType.Laps))
                .OrderBy(type => EnumExtension.GetDescription(type))
                .ToList();
        }

        void WriteTypeFilterOptions(HtmlTextWriter writer) {
            string selectedType = Request["credentialstypefilter"];
            foreach (CredentialType type in FilterableCredentialTypes()) {
                int typeId = (int)type;
                writer.Write("\r\n                        <option value=\"");
                writer.Write(typeId);
                writer.Write("\" data-cy=\"option-");
                writer.Write(typeId);
                writer.Write("\" ");
                if (selectedType == typeId.ToString()) {
                    writer.Write("selected");
                }
                writer.Write(" style=\"background-image: url(");
                writer.Write(General.PathPrefix());
                writer.Write("images/");
                writer.Write(HttpUtility.HtmlEncode(CredentialTypeMethods.GetIcon(type)));
                writer.Write(")" + RowImageStyle + "\">");
                writer.Write(HttpUtility.HtmlEncode(EnumExtension.GetDescription(type)));
                writer.Write("</option>\r\n                    ");
            }
        }

        static bool IsRestricted(License license, CredentialType type) {
            return !license.HasAccessToFeatures() && FeatureRestrictedTypes.Contains(type);
        }

        void WriteGlobalRow(HtmlTextWriter writer, DataRow row, License license) {
            CredentialType type = (CredentialType)row["Credtype"];
            bool restricted = IsRestricted(license, type);
            string prefix = General.PathPrefix();

            writer.Write("\r\n\r\n\t\t        <tr ");
            if (type != CredentialType.Intune && row["Username"].ToString() == "") {
                writer.Write(" class=\"problemrow\"");
            }
            writer.Write(restricted ? " style=\"background-color: #B5CCD6;\" " : " style=\"background-color: #D1F2FF;\"  ");
            writer.Write(" \r\n                    id=\"");
            writer.Write(row["CredID"]);
            writer.Write("\" data-testid=\"row-item-credential\" > \r\n\t\t\t        <td width=\"16\" class=\"credentialType lock\"><img alt=\"\" src=\"");
            writer.Write(prefix + "images/" + CredentialTypeMethods.GetIcon(type));
            writer.Write("\"/></td>\r\n\t\t\t        <td width=\"120\" class=\"lock\">");
            writer.Write(HttpUtility.HtmlEncode(row["typename"]));
            writer.Write("</td>\r\n\t\t\t        <td width=\"120\" class=\"lock\">");
            writer.Write(HttpUtility.HtmlEncode(row["Credname"]));
            writer.Write("</td>\r\n\t\t\t        <td class=\"login lock\">");
            writer.Write(CheckLoginAssigned(row["Username"].ToString()));
            writer.Write("</td>\r\n\t\t            <td width=\"200\" class=\"lock\">");
            writer.Write(HttpUtility.HtmlEncode(row["ApiURL"]));
            writer.Write("</td>\r\n\t\t            <td width=\"80\" style=\"text-align: center\">\r\n                        ");
            if (restricted) {
                writer.Write("\r\n                            <img src=\"" + prefix + "images/Warning16.png\" style=\"margin: 0 auto;\" alt=\"\" width=\"16\" height=\"16\"/>\r\n                        ");
            } else {
                writer.Write("\r\n\t\t                    <img src=\"" + prefix + "images/online.png\" style=\"margin: 0 auto;\" alt=\"\" width=\"16\" height=\"16\"/>\r\n                        ");
            }
            writer.Write("\r\n\t\t            </td>\r\n\t\t\t        <td style=\"text-align: center\" class=\"lock credentialsTablePasswordHash\">");
            if (row["checkhash"].ToString() == "0") {
                writer.Write("<img src=\"" + prefix + "images/online.png\" style=\"margin: 0 auto;\"/>");
            } else {
                writer.Write("<img src=\"" + prefix + "images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"Credential and website hashes don't match.\" alt=\"\" width=\"16\" height=\"16\"/>");
            }
            writer.Write("</td>\r\n\t\t\t        <td style=\"text-align: center;\"><a title=\"Edit global credential\" class=\"editcred\" href=\"");
            writer.Write(prefix + "Scanning/Credentials/credentialsactions.aspx?action=editcred&global=1\"><img alt=\"edit\" src=\"");
            writer.Write(prefix + "images/edit.png\" alt=\"\" width=\"16\" height=\"16\"/></a></td>\r\n\t\t\t        <td>\r\n\t\t\t            ");
            string clearAction;
            if (GlobalClearActions.TryGetValue(row["Credname"].ToString(), out clearAction)) {
                writer.Write("\r\n                            <a class=\"clearglob\" title=\"Clear credential\" href=\"");
                writer.Write(prefix + "Scanning/Credentials/credentialsactions.aspx?action=" + clearAction + "\"><img src=\"");
                writer.Write(prefix + "images/delete16.png\" /></a>\r\n                        ");
            }
            writer.Write("\r\n\t\t\t        </td>\r\n\t\t\t    </tr>\r\n\t        ");
        }

        void WriteCredentialRow(HtmlTextWriter writer, DataRow row, License license) {
            CredentialType type = (CredentialType)row["Credtype"];
            bool deprecated = DeprecatedTypes.Contains(type);
            bool restricted = IsRestricted(license, type);
            string grayClass = HttpUtility.HtmlEncode(deprecated ? "gray" : string.Empty);
            string prefix = General.PathPrefix();

            writer.Write("\r\n            <tr data-credtype=\"");
            writer.Write(HttpUtility.HtmlEncode((object)(int)type));
            writer.Write("\" id=\"");
            writer.Write(row["CredID"]);
            writer.Write("\" ");
            if (restricted) {
                writer.Write(" style=\"background-color: #B5CCD6;\" ");
            }
            writer.Write("data-testid=\"row-item-credential\" >\r\n                <td width=\"16\" class=\"credentialType lock\"><img alt=\"\" src=\"");
            writer.Write(prefix + "images/" + CredentialTypeMethods.GetIcon(type));
            writer.Write("\"/></td>\r\n                <td width=\"120\" class=\"lock\" data-testid=\"row-item-credential-typename\">\r\n                    <div class=\"display-flex\">\r\n                        <span>");
            writer.Write(HttpUtility.HtmlEncode(row["typename"]));
            writer.Write("</span>\r\n                        ");
            if (deprecated) {
                writer.Write("\r\n                            <img alt=\"\" src=\"" + prefix + "images/warning-orange16.png\" width=\"14\" height=\"14\" class=\"align-right infoImageBalloon\" rel=\"1All ");
                writer.Write(HttpUtility.HtmlEncode(EnumExtension.GetDescription(type)));
                writer.Write(" credentials <strong>will no longer be available from July 2021</strong>. We highly recommend that you create new <strong>Microsoft Cloud Service</strong> credentials instead.\"/>\r\n                        ");
            }
            writer.Write("\r\n                    </div>\r\n                </td>\r\n                <td width=\"120\" class=\"lock " + grayClass + "\" data-testid=\"row-item-credential-name\">");
            writer.Write(HttpUtility.HtmlEncode(row["Credname"]));
            writer.Write("</td>\r\n                <td width=\"120\" class=\"lock " + grayClass + "\" data-testid=\"row-item-credential-username\">");
            writer.Write(HttpUtility.HtmlEncode(row["Username"]));
            writer.Write("</td>\r\n                <td width=\"200\" class=\"lock " + grayClass + "\">");
            writer.Write(HttpUtility.HtmlEncode(row["ApiURL"]));
            writer.Write("</td>\r\n                <td width=\"80\" style=\"text-align: center\" class=\"lock\">\r\n                    ");
            if (restricted) {
                writer.Write("\r\n                        <img src=\"" + prefix + "images/Warning16.png\" style=\"margin: 0 auto;\" alt=\"\" width=\"16\" height=\"16\"/>\r\n                    ");
            } else if ((bool)row["inuse"]) {
                writer.Write("\r\n                            <img src=\"" + prefix + "images/online.png\" style=\"margin: 0 auto;\" alt=\"\" width=\"16\" height=\"16\"/>\r\n                        ");
            } else {
                writer.Write("\r\n                            <span class=\"rred\">Not mapped</span>\r\n                        ");
            }
            writer.Write("\r\n                </td>\r\n                <td style=\"text-align: center\" class=\"lock credentialsTablePasswordHash\">");
            if (row["checkhash"].ToString() == "0") {
                writer.Write("<img src=\"" + prefix + "images/online.png\" style=\"margin: 0 auto;\" alt=\"\" width=\"16\" height=\"16\"/>");
            } else {
                writer.Write("<img src=\"" + prefix + "images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"Credential and website hashes don't match.\" alt=\"\" width=\"16\" height=\"16\"/>");
            }
            writer.Write("</td>\r\n                <td style=\"text-align: center;\"><a class=\"editcred\" title=\"Edit credential\" href=\"");
            writer.Write(prefix + "Scanning/Credentials/credentialsactions.aspx?action=editcred\" data-testid=\"button-edit-credential\"><img src=\"");
            writer.Write(prefix + "images/edit.png\" alt=\"\" width=\"16\" height=\"16\"/></a></td>\r\n                <td style=\"text-align: center;\"><a class=\"table-action-deletelink\" href=\"");
            writer.Write(prefix + "Scanning/Credentials/credentialsactions.aspx?action=delcred\" title=\"Delete credential\" data-testid=\"button-delete-credential\"><img src=\"");
            writer.Write(prefix + "images/delete16.png\" alt=\"\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n        ");
        }
    }
}
