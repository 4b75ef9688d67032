/*
 * Renders a notice that a feature is unavailable in the cached license edition, or renders
 * nothing. Auto-events are off, and a render delegate writes the HTML directly after comparing the
 * edition with the numeric req request value.
 */
using System.Web;
using System.Web.Profile;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Extensions;

// ReSharper disable once CheckNamespace
public partial class inclicense : System.Web.UI.Page
{
    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    /// <summary>
    /// With auto-events off, no Page_Load-style handlers are wired, so all output comes from
    /// RenderContent.
    /// </summary>
    protected override bool SupportAutoEvents => false;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        // Replaces normal control rendering with RenderContent, so markup controls produce no
        // output.
        SetRenderMethodDelegate(RenderContent);
    }
    
    private void RenderContent(System.Web.UI.HtmlTextWriter writer, System.Web.UI.Control parameterContainer)
    {
        var license = (LS.License)CacheController.GetFromCache(CacheItem.License);
        // The banner is written only when the values differ: req=2 against an edition whose value
        // is 1 writes it, while req=1 writes nothing. A missing or non-numeric req makes int.Parse
        // throw.
        if ((int)license.Edition != int.Parse(Request["req"]))
        {
            writer.Write(@"
    <div id=""inclicensediv"" style=""width:480px; background:#ffffd5; padding:7px; color:#262626; line-height:20px; border-radius: 3px; margin-bottom: 10px; margin-left: 10px; border: solid 1px #f2f2ab;"">
        <table width=""100%"" border=""0"" cellspacing=""8"" cellpadding=""2"">
            <tr>
                <td>
                    <table border=""0"" cellspacing=""0"" cellpadding=""0"">
                        <tr>
                            <td width=""34"" valign=""top""><img src=""");
            writer.Write(General.PathPrefix());
            writer.Write(@"images/premiumbig_noshadow.png"" width=""32"" height=""32"" style=""margin-right: 15px;""/></td>
                            <td valign=""middle"">
                                <strong>
                                    This feature is NOT available in the ");
            // Encoded because the description is placed inside HTML text.
            writer.Write(HttpUtility.HtmlEncode(license.Edition.GetDescription()));
            writer.Write(@" version of Ralvorix.
                                    <br/>
                                    <img src=""");
            writer.Write(General.PathPrefix());
            writer.Write(@"images/hand.png"" align=""absbottom"" />&nbsp;<a href=""https://www.product-vendor.example/pricing"" target=""_blank"">Learn more</a>
                                </strong>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </div>
    <br/>
");
        }
    }
}
