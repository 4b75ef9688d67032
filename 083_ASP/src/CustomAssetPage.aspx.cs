/*
 * Defines a page on LS.NoViewStatePage whose Page_Load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using LsExtensions;

public partial class CustomAssetPage : LS.NoViewStatePage
{
    #region methods

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #endregion
}
