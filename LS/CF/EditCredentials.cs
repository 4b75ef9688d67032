/*
 * Fills the credential dialog's controls from the tsysCredentials row whose CredID the request
 * names.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using LS.Enums;
using LS.Extensions;

namespace LS.CF
{
    /// <summary>
    /// The credential dialog (configuration/EditCredentials.aspx?CredID=): a stored scanning credential's name, login,
    /// kind and icon (tsysCredentials); its passwords are not shown, only that one is set (*****).
    /// </summary>
    public static class EditCredentials
    {
        public static void Load(ref HtmlInputText name, ref HtmlInputText login, ref HtmlGenericControl lblType, ref HtmlInputHidden txtCredID,
            ref HtmlInputText password1, ref HtmlInputText password2, ref HtmlImage credImage)
        {
            int id;
            // A missing or non-numeric CredID leaves id at 0, which the query then looks up like
            // any other ID.
            int.TryParse(HttpContext.Current.Request["CredID"], out id);
            DataTable table = DB.ExecuteDataset("SELECT CredID, Credname, Credtype, Username, Password FROM tsysCredentials WHERE CredID = @id", DB.NewDBParameter("@id", id));
            // With no matching row, the page stops with a 404.
            if (table.Rows.Count == 0) throw new HttpException(404, "The credential doesn't exist (anymore).");
            DataRow row = table.Rows[0];
            var type = (CredentialType)Convert.ToInt32(row["Credtype"]);
            name.Value = row["Credname"].ToString();
            login.Value = row["Username"].ToString();
            lblType.InnerText = "Type: " + type.GetDescription();
            txtCredID.Value = id.ToString();
            // Both password boxes get five asterisks when a password is stored, and stay empty
            // when it is null or empty.
            password1.Value = password2.Value = row["Password"] == DBNull.Value || row["Password"].ToString() == "" ? "" : "*****";
            // The icon path is the site prefix, images/ and the type's icon file.
            credImage.Src = General.PathPrefix() + "images/" + CredentialTypeMethods.GetIcon(type);
        }
    }
}
