/*
 * Code-behind whose only work is to have a shared loader fill its public scanning-options field by
 * reference on each page load.
 */
using LS.CF;
using LS.Enums;
using LS.Models.ActiveDirectory;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Scanning_ScanningMethods_ScanningScope : LS.NoViewStatePage {

    #region Fields

    /// <summary>
    /// Starts null and holds a value only if the loader assigns one through the ref argument.
    /// </summary>
    public AdScanningOptions ScanningOptions;
    #endregion


    #region Methods

	protected void Page_Load(object sender, System.EventArgs e) {
        ScanningScope.Load(ref ScanningOptions);
    }
    #endregion
}
