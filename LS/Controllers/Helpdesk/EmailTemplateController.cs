/*
 * Reads the helpdesk e-mail templates anew on each call, keyed by template id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The helpdesk's e-mail templates (htblemailtemplates).</summary>
    public static class EmailTemplateController
    {
        public static Dictionary<int, EmailTemplate> GetClonedCachedEmailTemplates()
        {
            // Only these five columns are read. A NULL enabled would make Convert.ToBoolean throw,
            // and a duplicate templateid would make ToDictionary throw.
            return DB.ExecuteDataset("SELECT templateid, name, subject, text, enabled FROM htblemailtemplates ORDER BY name").Rows.Cast<DataRow>()
                .Select(row => new EmailTemplate { TemplateID = Convert.ToInt32(row["templateid"]), Name = row["name"].ToString(), Subject = row["subject"].ToString(),
                    Text = row["text"].ToString(), Enabled = Convert.ToBoolean(row["enabled"]) })
                .ToDictionary(template => template.TemplateID);
        }
    }
}
