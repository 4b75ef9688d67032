/*
 * After the translations-configure permission check, hands the page's sender and event arguments
 * to TranslationActions.Load.
 */
using System;
using LS;
using LS.CF;
using LS.Enums;


public partial class configuration_Translations_TranslationsActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.TranslationsConfigure);
        TranslationActions.Load(sender, e);
    }
}
