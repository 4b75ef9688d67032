/*
 * Builds the ticket templates keyed by template id. The categories are loaded once, before the
 * templates, and each template's category is then looked up in that dictionary instead of being
 * queried per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The ticket templates (htbltemplates) with their categories.</summary>
    public static class TemplateController
    {
        public static Dictionary<int, Template> GetCachedTemplates()
        {
            Dictionary<int, TemplateCategory> categories = TemplateCategoryController.GetClonedCachedTemplateCategories();
            return DB.ExecuteDataset("SELECT templateid, name, text, categoryid FROM htbltemplates").Rows.Cast<DataRow>()
                .Select(row =>
                {
                    TemplateCategory category;
                    categories.TryGetValue(Convert.ToInt32(row["categoryid"]), out category);
                    // A categoryid with no matching category gets a new TemplateCategory with that
                    // id and an empty name, so Category is never null; for example, a missing
                    // categoryid 7 yields id 7 with Name "".
                    return new Template { TemplateID = Convert.ToInt32(row["templateid"]), Name = row["name"].ToString(), Text = row["text"].ToString(),
                        Category = category ?? new TemplateCategory { TemplateCatergoryID = Convert.ToInt32(row["categoryid"]), Name = "" } };
                })
                .ToDictionary(template => template.TemplateID);
        }
    }
}
