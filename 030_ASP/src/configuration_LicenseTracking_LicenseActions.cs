/*
 * License actions page. After the SoftwareEdit check, CF.LicenseActions.Load fills the currency
 * symbol, the license types and the results table, all by reference. FormatCurrency turns a price
 * string into a two-decimal amount without its symbol. Profile and ApplicationInstance return the
 * context objects cast to this application's types.
 */
using Log;
using LS;
using CF = LS.CF;
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class configuration_LicenseTracking_LicenseActions : global::LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Filled by reference in Page_Load, along with Licensetypes and Dtresults.
    /// </summary>
    public string currentsymbol;
    
    public System.Data.DataTable Dtresults;
    
    public System.Data.DataTable Licensetypes;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm frmlicense;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
    
    protected global::System.Web.UI.WebControls.FileUpload fileupload;
    
    protected global::System.Web.UI.WebControls.TextBox docname;
    
    protected global::System.Web.UI.WebControls.TextBox doccomment;
    
    protected global::System.Web.UI.WebControls.Button btnOK;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form3;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form4;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm frmos;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form5;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form6;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm Form7;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SoftwareEdit);
        CF.LicenseActions.Load(ref currentsymbol, ref Licensetypes, ref Dtresults);
    }
    
    protected string FormatCurrency(string priceString, string currencySymbol)
    {
        // decimal.Parse reads priceString under the current culture, so the string must be a
        // number in that culture's format. The amount is then formatted with two decimals and
        // currencySymbol is removed. currencySymbol must be non-null and non-empty, because
        // string.Replace rejects both. If the culture writes a different symbol, that symbol stays
        // in the result.
        string formatedPrice = string.Format("{0:C2}", decimal.Parse(priceString)).Replace(currencySymbol, string.Empty).Trim();
        // Drops a zero fraction together with its one-character separator. Example in en-US: 12
        // becomes "$12.00", then "12.00", then "12", while 12.5 stays "12.50".
        if(formatedPrice.EndsWith("00")) {
            formatedPrice = formatedPrice.Substring(0, formatedPrice.Length - 3);
        }
        return formatedPrice;
    }

    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(Context.Profile));
        }
    }
    
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(Context.ApplicationInstance));
        }
    }
}
