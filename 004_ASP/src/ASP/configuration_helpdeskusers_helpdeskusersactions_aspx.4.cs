/*
 * Renders the HTML body of a form that edits one role's name and its permission checkboxes, and
 * marks each box checked when the role holds that permission. The render method reads the role row
 * and its permission rows once, using the request's id value for both queries. It then writes
 * fixed markup interleaved with calls to small static writers that emit one checkbox/label pair at
 * a time. Parent permissions such as the general tab, actions tab and modify-assets gate their
 * children by disabling them when the parent is not granted.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Enums;
using LS.Extensions;

namespace ASP {
    
    
    /// <summary>
    /// configuration_helpdeskusers_helpdeskusersactions_aspx
    /// </summary>
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {

        /// <summary>
        /// Opens a checkbox cell up to its id attribute, so the next write must be the permission
        /// number from WriteCheckboxAttributes.
        /// </summary>
        private const string CheckboxStart = "<td><input type=\"checkbox\" id=\"permission_";
        private const string TopCheckboxStart = "<td valign=\"top\"><input type=\"checkbox\" id=\"permission_";
        /// <summary>
        /// Closes the checkbox input and its cell, then opens the label cell up to the label's for
        /// attribute, which WriteLabel completes.
        /// </summary>
        private const string GeneralCellBreak = "/></td>\n                                        <td><label for=\"permission_";
        /// <summary>
        /// Closes the label, ends the current row and opens the next one, so after the last row of
        /// a section the caller writes its own closing markup instead.
        /// </summary>
        private const string GeneralRowBreak = "</label></td>\n                                    </tr>\n                                    <tr>\n                                        ";
        /// <summary>
        /// Closes a parent's label and opens a nested table whose first row already starts a child
        /// checkbox up to its id, ready for a second WritePermissionRow call.
        /// </summary>
        private const string SubTableStart = "</label>\n                                            <br class=\"clear\"/>\n                                            <table>\n                                                <tr>\n                                                    <td><input type=\"checkbox\" id=\"permission_";
        /// <summary>
        /// Closes the nested child table, the parent's cell and row, and opens the next outer row
        /// in the general column.
        /// </summary>
        private const string SubTableEnd = "</label></td>\n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                    <tr>\n                                        ";
        /// <summary>
        /// The Helpdesk and Asset variants differ from the general ones only in indentation,
        /// matching how deeply each section is nested.
        /// </summary>
        private const string HelpdeskCellBreak = "/></td>\n                                <td><label for=\"permission_";
        private const string HelpdeskRowBreak = "</label></td>\n                            </tr>\n                            <tr>\n                                ";
        private const string AssetCellBreak = "/></td>\n                                                <td><label for=\"permission_";
        private const string AssetRowBreak = "</label></td>\n                                            </tr>\n                                            <tr>\n                                                ";

        /// <summary>
        /// Array order is render order; each array is written one row per entry by a loop in the
        /// render method.
        /// </summary>
        private static readonly Permission[] GeneralTabs = new Permission[] {
            Permission.GeneralDescription, Permission.ServicesTab, Permission.SoftwareTab, Permission.LocationsTab,
            Permission.GroupsTab, Permission.FilesTab, Permission.URLsTab, Permission.NetworkShareTab,
            Permission.EventLogTab, Permission.RegistryTab
        };

        private static readonly Permission[] OtherGeneralTabs = new Permission[] {
            Permission.LicensesTab, Permission.UsersTab, Permission.WarrantyTab
        };

        private static readonly Permission[] ExtraGeneralTabs = new Permission[] {
            Permission.CloudTab, Permission.VulnerabilitiesTab, Permission.AssetRelationsTab
        };

        /// <summary>
        /// These rows are always enabled, independent of the general tab grant.
        /// </summary>
        private static readonly Permission[] HelpdeskPermissions = new Permission[] {
            Permission.HelpdeskTab, Permission.ModifyAssetProps, Permission.ModifyOwnerProp, Permission.ModifyCustomProps,
            Permission.RemoveAssets, Permission.DeleteAssets, Permission.MergeAssets, Permission.ImportAssets
        };

        /// <summary>
        /// Rendered inside the modify-assets nested table and enabled only when ModifyAssets is
        /// granted.
        /// </summary>
        private static readonly Permission[] AssetPermissions = new Permission[] {
            Permission.RemoveAssetGroup, Permission.AddAssetsToGroup, Permission.MoveAssetsFromGroup,
            Permission.EditLocalConnectionUser, Permission.RemoveRemoteControl, Permission.EditRemoteControl,
            Permission.ExecuteRemoteControl, Permission.EditSelfInstall, Permission.RemoveSelfInstall,
            Permission.ExecuteSelfInstall, Permission.AddApplicationTag, Permission.RemoveApplicationTag,
            Permission.AddCustomField, Permission.RemoveCustomField, Permission.EditCustomFieldValue
        };

        /// <summary>
        /// Scans every row for a matching permissionID, so an empty table yields false and
        /// duplicate rows change nothing. The cast unboxes the column value, which has to be stored
        /// as the enum's underlying type for it to succeed.
        /// </summary>
        private static bool HasPermission(DataTable permissions, Permission permission) {
            return permissions.AsEnumerable().Any(row => (Permission)row["permissionID"] == permission);
        }

        /// <summary>
        /// Expects the caller to have already written an opening input tag ending in
        /// id="permission_. For a permission with value 5 that is granted and enabled it emits 5"
        /// name="permission_5" checked="checked", and the caller then closes the tag.
        /// </summary>
        private static void WriteCheckboxAttributes(HtmlTextWriter __w, Permission permission, bool isChecked, bool isEnabled) {
            __w.Write(HttpUtility.HtmlEncode((int)permission));
            __w.Write("\" name=\"permission_");
            __w.Write(HttpUtility.HtmlEncode((int)permission));
            __w.Write("\" ");
            if (isChecked) {
                __w.Write("checked=\"checked\"");
            }
            // A disabled box is left out of a form submission under HTML rules, so its permission
            // is not posted while the box is disabled.
            if (!isEnabled) {
                __w.Write("disabled");
            }
        }

        /// <summary>
        /// Builds the image path from LS.General.PathPrefix() plus images/ and the encoded icon
        /// file name returned for the permission.
        /// </summary>
        private static void WriteIcon(HtmlTextWriter __w, Permission permission) {
            __w.Write("<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(HttpUtility.HtmlEncode(PermissionMethods.GetIcon(permission)));
            __w.Write("\" alt=\"\">");
        }

        /// <summary>
        /// Completes an open for attribute, closes the label start tag and writes the icon and
        /// encoded description. It leaves the label element open for the caller's following
        /// fragment to close.
        /// </summary>
        private static void WriteLabel(HtmlTextWriter __w, Permission permission) {
            __w.Write(HttpUtility.HtmlEncode((int)permission));
            __w.Write("\">");
            WriteIcon(__w, permission);
            __w.Write("&nbsp;");
            __w.Write(HttpUtility.HtmlEncode(permission.GetDescription()));
        }

        /// <summary>
        /// The cellBreak argument is the only thing that varies between sections: it closes the
        /// input and opens the label cell at that section's indentation.
        /// </summary>
        private static void WritePermissionRow(HtmlTextWriter __w, Permission permission, bool isChecked, bool isEnabled, string cellBreak) {
            WriteCheckboxAttributes(__w, permission, isChecked, isEnabled);
            __w.Write(cellBreak);
            WriteLabel(__w, permission);
        }

        /// <summary>
        /// Writes a parent permission with one child in a nested table. The parent is enabled only
        /// when the general tab is granted, and the child is enabled only when the parent is
        /// granted. For example, if ConfigurationTab is stored but ConfigurationChangesTab is not,
        /// the child renders unchecked but enabled.
        /// </summary>
        private static void WriteGeneralGroup(HtmlTextWriter __w, DataTable permissions, Permission parent, Permission child, bool extendGeneral) {
            bool hasParent = HasPermission(permissions, parent);
            __w.Write(TopCheckboxStart);
            WritePermissionRow(__w, parent, hasParent, extendGeneral, GeneralCellBreak);
            __w.Write(SubTableStart);
            // The child's enabled state uses the stored parent grant at render time, not the
            // parent box's current state in the browser.
            WritePermissionRow(__w, child, HasPermission(permissions, child), hasParent, " /></td>\n                                                    <td><label for=\"permission_");
            __w.Write(SubTableEnd);
        }

        /// <summary>
        /// Writes markup in strict document order, so every literal fragment assumes the tags left
        /// open by the previous write. Reordering calls or changing a fragment breaks the table
        /// nesting.
        /// </summary>
        private void __Renderfrmchangepermission(HtmlTextWriter __w, Control parameterContainer) {
            __w.Write("\n    ");
            // Takes the first returned row. DataRowCollection throws when no role matches the id,
            // so nothing after this point renders in that case.
            DataRow roleDetails = LS.DB.ExecuteDataset("SELECT * FROM tsysroles WHERE roleid = @roleid", LS.DB.NewDBParameter("@roleid", Request["id"])).Rows[0];
            DataTable permissions = LS.DB.ExecuteDataset("SELECT * FROM tsysRolePermissions WHERE roleid = @roleid", LS.DB.NewDBParameter("@roleid", Request["id"]));
            __w.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td><label for=\"name\">Role name:</label></td>\n                <td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\" value=\"");
            // The role name is HTML-encoded before going into the value attribute.
            __w.Write(HttpUtility.HtmlEncode(roleDetails["name"]));
            __w.Write("\"/></td>\n            </tr>\n        </table>\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td style=\"vertical-align: top;\">\n                    <table>\n                       <tr><td colspan=\"2\"><strong style=\"color: rgb(107, 107, 107)\">General</strong></td></tr>\n                       <tr><td colspan=\"2\"><div style=\"height: 3px;\">&nbsp;</div></td></tr>\n                       <tr>\n                            ");

            // Gates every general sub-permission: when the role lacks GeneralTab, all of them
            // render disabled.
            bool extendGeneral = HasPermission(permissions, Permission.GeneralTab);
            __w.Write("\n                            <td valign=\"top\"><input type=\"checkbox\" id=\"permission_");
            // GeneralTab itself is always enabled, since it is the switch for the rest of the
            // column.
            WriteCheckboxAttributes(__w, Permission.GeneralTab, extendGeneral, true);
            __w.Write("/></td>\n                            <td>\n                                <label for=\"permission_");
            __w.Write(HttpUtility.HtmlEncode((int)Permission.GeneralTab));
            __w.Write("\">");
            WriteIcon(__w, Permission.GeneralTab);
            __w.Write("<strong style=\"color: rgb(107, 107, 107)\">&nbsp;");
            __w.Write(HttpUtility.HtmlEncode(Permission.GeneralTab.GetDescription()));
            __w.Write("</strong></label>\n                                <br class=\"clear\"/>\n                                <table>\n                                    <tr>\n                                        ");

            // Each general tab becomes its own row, checked by its stored grant and enabled by
            // extendGeneral.
            foreach (Permission permission in GeneralTabs) {
                __w.Write(CheckboxStart);
                WritePermissionRow(__w, permission, HasPermission(permissions, permission), extendGeneral, GeneralCellBreak);
                __w.Write(GeneralRowBreak);
            }

            // Configuration and reports each carry one dependent child, so they use the
            // nested-table layout rather than a plain row.
            WriteGeneralGroup(__w, permissions, Permission.ConfigurationTab, Permission.ConfigurationChangesTab, extendGeneral);
            WriteGeneralGroup(__w, permissions, Permission.ReportsTab, Permission.ReportBuilder, extendGeneral);

            // Uses the top-aligned cell opener like the grouped rows, but with a plain row break
            // because it has no child.
            __w.Write(TopCheckboxStart);
            WritePermissionRow(__w, Permission.HardwareTab, HasPermission(permissions, Permission.HardwareTab), extendGeneral, GeneralCellBreak);
            __w.Write(GeneralRowBreak);

            foreach (Permission permission in OtherGeneralTabs) {
                __w.Write(CheckboxStart);
                WritePermissionRow(__w, permission, HasPermission(permissions, permission), extendGeneral, GeneralCellBreak);
                __w.Write(GeneralRowBreak);
            }

            // Gates CustomActions; ActionsTab itself is still governed by extendGeneral.
            bool extendActions = HasPermission(permissions, Permission.ActionsTab);
            __w.Write("\n                                        <td valign=\"top\"><input type=\"checkbox\" id=\"permission_");
            WritePermissionRow(__w, Permission.ActionsTab, extendActions, extendGeneral, "/></td>\n                                        <td>\n                                            <label for=\"permission_");
            __w.Write(SubTableStart);
            // CustomActions is enabled only when ActionsTab is stored for the role.
            WritePermissionRow(__w, Permission.CustomActions, HasPermission(permissions, Permission.CustomActions), extendActions, "/></td>\n                                                    <td><label for=\"permission_");
            __w.Write("</label></td>\t \n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                    <tr>\n                                        ");

            foreach (Permission permission in ExtraGeneralTabs) {
                __w.Write(CheckboxStart);
                WritePermissionRow(__w, permission, HasPermission(permissions, permission), extendGeneral, GeneralCellBreak);
                __w.Write(GeneralRowBreak);
            }

            // TopologyTab is the last fixed general row. Its closing fragment ends the row without
            // opening another, so each optional row below opens its own row.
            __w.Write(CheckboxStart);
            WritePermissionRow(__w, Permission.TopologyTab, HasPermission(permissions, Permission.TopologyTab), extendGeneral, GeneralCellBreak);
            __w.Write("</label></td>\n                                    </tr>\n                                    ");

            // The local admin password row appears only when both toggles are on. It is written by
            // hand rather than through WritePermissionRow so its label can carry a title
            // attribute.
            if (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsLapsEnabled && Ralvorix.FeatureToggles.FeatureTogglesProvider.IsViewLapsEnabled) {
                __w.Write("\n                                        <tr>\n                                            <td><input type=\"checkbox\" id=\"permission_");
                WriteCheckboxAttributes(__w, Permission.LocalAdminPasswordTab, HasPermission(permissions, Permission.LocalAdminPasswordTab), extendGeneral);
                __w.Write("/></td>\n                                            <td><label for=\"permission_");
                __w.Write(HttpUtility.HtmlEncode((int)Permission.LocalAdminPasswordTab));
                __w.Write("\" title=\"Local Administrator Password Solution\">");
                WriteIcon(__w, Permission.LocalAdminPasswordTab);
                __w.Write("&nbsp;");
                __w.Write(HttpUtility.HtmlEncode(Permission.LocalAdminPasswordTab.GetDescription()));
                __w.Write("</label></td>\n                                        </tr>\n                                    ");
            }
            // The risk insights row appears only under its toggle and follows the usual general
            // gating.
            if (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsRiskInsightsDashboardEnabled) {
                __w.Write("\n                                        <tr>\n                                            <td><input type=\"checkbox\" id=\"permission_");
                WritePermissionRow(__w, Permission.RiskInsightsTab, HasPermission(permissions, Permission.RiskInsightsTab), extendGeneral, "/></td>\n                                            <td><label for=\"permission_");
                __w.Write("</label></td>\n                                        </tr>\n                                    ");
            }

            __w.Write("\n                                </table>\n                            </td>\n                        </tr>\n\n                       <tr><td colspan=\"2\"></td></tr>\n                </table>\n            </td>\n            <td style=\"vertical-align: top; border-left: solid 1px #ddd;\">\n                <table>\n                    <tr><td colspan=\"2\"><strong style=\"color: rgb(107, 107, 107)\">Helpdesk permissions <span style=\"color: tomato\">(Agents Only)</span></strong></td></tr>\n                    <tr><td colspan=\"2\"></td></tr>\n                    <tr>\n                    <td colspan=\"2\">\n                        <table>\n                            <tr>\n                                ");

            // Helpdesk rows pass true for enabled, so they stay editable even when the general tab
            // is not granted.
            foreach (Permission permission in HelpdeskPermissions) {
                __w.Write(CheckboxStart);
                WritePermissionRow(__w, permission, HasPermission(permissions, permission), true, HelpdeskCellBreak);
                __w.Write(HelpdeskRowBreak);
            }

            // The last fixed helpdesk row closes its row and opens a top-aligned row for the
            // modify-assets block.
            __w.Write(CheckboxStart);
            WritePermissionRow(__w, Permission.ChangeAssetType, HasPermission(permissions, Permission.ChangeAssetType), true, HelpdeskCellBreak);
            __w.Write("</label></td>\n                            </tr>\n                            <tr valign=\"top\">\n                                ");

            // Gates CreateAssetGroup and every entry of AssetPermissions, plus
            // RemoveCustomFieldValue.
            bool extendAssets = HasPermission(permissions, Permission.ModifyAssets);
            __w.Write("\n                                <td><input type=\"checkbox\" id=\"permission_");
            WritePermissionRow(__w, Permission.ModifyAssets, extendAssets, true, HelpdeskCellBreak);
            __w.Write("</label>\n                                        <br class=\"clear\"/>\n                                        <table>\n                                            <tr>\n                                                <td><input type=\"checkbox\" id=\"permission_");
            // CreateAssetGroup is the first cell of the nested asset table, and the opening markup
            // written just before it starts that cell's input.
            WritePermissionRow(__w, Permission.CreateAssetGroup, HasPermission(permissions, Permission.CreateAssetGroup), extendAssets, AssetCellBreak);
            __w.Write("</label>\n                                            </tr>\n                                            <tr>\n                                                ");

            // Each asset permission gets its own nested row, checked by its grant and enabled by
            // extendAssets.
            foreach (Permission permission in AssetPermissions) {
                __w.Write(CheckboxStart);
                WritePermissionRow(__w, permission, HasPermission(permissions, permission), extendAssets, AssetCellBreak);
                __w.Write(AssetRowBreak);
            }

            // The final asset row closes the nested table and the surrounding helpdesk tables,
            // then opens the agent access block.
            __w.Write(CheckboxStart);
            WritePermissionRow(__w, Permission.RemoveCustomFieldValue, HasPermission(permissions, Permission.RemoveCustomFieldValue), extendAssets, AssetCellBreak);
            __w.Write("</label></td>\n                                            </tr>\n                                        </table>\n                                        </td>\n                                    </tr>  \n                                </table>\n                            </td>\n                        </tr>\n\n                        <tr><td colspan=\"2\"></td></tr>\n\n                        <tr>\n                            <td colspan=\"2\">\n                                <strong style=\"color: rgb(107, 107, 107)\">Helpdesk Agent Access</strong>\n                                <br class=\"clear\"/>\n                                <table>\n                                    <tr>\n                                        <td><input type=\"checkbox\" id=\"permission_");
            // The agent access box is always enabled and depends on no other permission.
            WritePermissionRow(__w, Permission.GeneralAgentPermission, HasPermission(permissions, Permission.GeneralAgentPermission), true, GeneralCellBreak);
            __w.Write("</label></td>\n                                    </tr>\n                                </table>\n                            </td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n        </table>\n    ");
        }
    }
}
