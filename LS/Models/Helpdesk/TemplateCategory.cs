namespace LS.Models.Helpdesk
{
    /// <summary>A category of ticket templates (htbltemplatecategories).</summary>
    public class TemplateCategory
    {
        public int TemplateCatergoryID { get; set; }
        public string Name { get; set; }
    }
}
