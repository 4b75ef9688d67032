/*
 * Reads all template categories into a new dictionary keyed by category id. The query has no ORDER
 * BY, so rows come in whatever order the database returns them, and a NULL name becomes empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>The categories of the ticket templates (htbltemplatecategories).</summary>
    public static class TemplateCategoryController
    {
        public static Dictionary<int, TemplateCategory> GetClonedCachedTemplateCategories()
        {
            return DB.ExecuteDataset("SELECT categoryid, name FROM htbltemplatecategories").Rows.Cast<DataRow>()
                .Select(row => new TemplateCategory { TemplateCatergoryID = Convert.ToInt32(row["categoryid"]), Name = row["name"].ToString() })
                .ToDictionary(category => category.TemplateCatergoryID);
        }
    }
}
