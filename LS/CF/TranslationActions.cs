/*
 * Handles the two posted actions of the language list, and each one runs inside
 * ConfigActions.Answer, which receives the JsReturnObject that its lambda builds. Toggling a
 * language reads that language's IsDefault flag before writing. Choosing a default rewrites every
 * row in a single UPDATE, so only the chosen row keeps IsDefault set.
 */
using System;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the translations page: CHKlanguagestable (a language's enabled box) and setdefaultlanguage
    /// (id). The default language stays enabled.
    /// </summary>
    public static class TranslationActions
    {
        public static void Load(object sender, EventArgs e)
        {
            var form = ConfigActions.Request.Form;
            switch (ConfigActions.Action)
            {
                case "CHKlanguagestable":
                    ConfigActions.Answer(() =>
                    {
                        int id = Convert.ToInt32(form["row_id"]);
                        bool enabled = form["enabled"] == "1";
                        // The default check runs only when a language is being switched off, so
                        // enabling never queries IsDefault. Example: row_id 3 with enabled "0" and
                        // IsDefault true returns the failure and writes nothing.
                        if (!enabled && Convert.ToBoolean(DB.ExecuteScalar("SELECT IsDefault FROM tsysLanguages WHERE LanguageId = @id", DB.NewDBParameter("@id", id))))
                            return ConfigActions.Failed("The default language can't be disabled.");
                        DB.ExecuteNonQuery("UPDATE tsysLanguages SET Enabled = @enabled WHERE LanguageId = @id", DB.NewDBParameter("@enabled", enabled), DB.NewDBParameter("@id", id));
                        return new JsReturnObject();
                    });
                    break;
                case "setdefaultlanguage":
                    ConfigActions.Answer(() =>
                    {
                        var id = DB.NewDBParameter("@id", Convert.ToInt32(form["id"]));
                        // An id with no row returns the failure before the UPDATE, because
                        // otherwise the CASE would clear IsDefault from every language.
                        if (DB.ExecuteScalar("SELECT LanguageId FROM tsysLanguages WHERE LanguageId = @id", id) == null) return ConfigActions.Failed("Unknown language.");
                        // One statement clears IsDefault on all other rows and sets both IsDefault
                        // and Enabled on the chosen row, while the other rows keep their own
                        // Enabled value.
                        DB.ExecuteNonQuery("UPDATE tsysLanguages SET IsDefault = CASE WHEN LanguageId = @id THEN 1 ELSE 0 END, Enabled = CASE WHEN LanguageId = @id THEN 1 ELSE Enabled END",
                            DB.NewDBParameter("@id", Convert.ToInt32(form["id"])));
                        return new JsReturnObject();
                    });
                    break;
            }
        }
    }
}
