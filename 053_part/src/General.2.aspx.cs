/*
 * Partial user tab class whose init handler turns view state off for this control.
 */
using System;
using DevExpress.Web.ASPxEditors;
using LS.Enums;
using LS.General.Localization;
using LS.Helpers;
using LS.Models.Office365;
using LS.Resources;


public partial class User_Tabs_Office365_General : UserTab
{
    protected new void Page_Init(object sender, EventArgs e)
    {
        // Set during Init, before view state loads, so this control neither restores nor saves it
        // on postback.
        EnableViewState = false;
    }
}
