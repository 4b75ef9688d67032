/*
 * Page code-behind with an empty load handler that runs no code of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using Ralvorix;

public partial class Firstrun_CloudFirst_CloudWelcome : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
