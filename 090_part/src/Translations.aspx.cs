/*
 * Checks the current user's translations-configure permission, then loads all languages keyed by
 * integer and the default language's id into public fields.
 */
using System;
using System.Collections.Generic;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Models;

public partial class configuration_Translations_Default : NoViewStatePage
{
    public Dictionary<int, LanguageModel> Languages;
    public int DefaultLanguageId = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.TranslationsConfigure);

        Languages = TranslationController.GetAllLanguages();
        // Replaces the initial value of 1 on every load.
        DefaultLanguageId = TranslationController.GetDefaultLanguage().Id;
    }
}
