/*
 * On first load, looks up a credential record by the CustomerCredID query-string value and fills
 * the edit form from the first match. For the "PC / Server Credentials" set type it also fills the
 * password field with a decrypted password. Any other set type hides the form, tells the parent
 * window to show an alert and close its dialog, then ends the response.
 */
using Ralvorix.Web.UI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MUGUtils;
using MUGData;
using Ralvorix.Credentials;
using System.Web.UI.WebControls;
using System.Web.Security;
using Ralvorix.Jump;

public partial class Configuration_EditCredentials : BasePage
{

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Runs only on first load, so a postback keeps the values the user typed.
        if (!IsPostBack)
        {
            var auth = JumpRequest.Login();
            if (auth != null)
                Response.Redirect("/Error.aspx");
            else
            {
                var ids = JumpRequest.GetByID(Request.QueryString["CustomerCredID"]);
                if (ids == null || ids.Count == 0)
                    Response.Redirect("/Error.aspx");
                else
                {
                    #region FillData
                    var id = ids[0];
                    name.Value = id.Name;
                    lblType.InnerText = id.SetType;
                    login.Value = id.AuthenticationData;
                    CredImage.Src = id.ImageUrl;
                    txtCredID.Value = id.CustomerCredID;

                    switch (id.SetType)
                    {

                        case "PC / Server Credentials":                            
                            // The stored CredID is decrypted, parsed as an integer (non-numeric
                            // text throws), then turned back into a string for the password
                            // lookup.
                            password1.Value = CredentialsWrap.GetDecryptedPasswordFromCredID(Convert.ToInt32(MUGDataProvider.DecryptStringData(id.CredID)).ToString());
                            break;

                        default:

                            frmEditCredentials.Attributes.Add("style", "visibility:hidden");
                            Response.Write("<script type=\"text/javascript\">window.parent.TriggerAlert('Credential not supported', 'Invalid Cred type', 'error'); $('#dialog', window.parent.document).dialog('close');</script>");
                            // Ends the page here so only the injected script reaches the browser.
                            Response.End();
                            break;
                    }
                    #endregion
                }
            }

        }
    }
}
