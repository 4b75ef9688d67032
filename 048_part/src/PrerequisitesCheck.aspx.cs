/*
 * On each load, passes the page's view model field by reference to the prerequisites actions.
 */
using System;
using System.Web;
using LS;
using LS.Enums;
using LS.Models;
using LS.Models.ViewModels;

public partial class Prerequisites_PrerequisitesCheck : NoViewStatePage
{
    public PrerequisitesCheckViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Passed by ref so Load can assign the field itself, not only its members.
        LS.CF.PrerequisitesActions.Load(ref ViewModel);
    }
}
