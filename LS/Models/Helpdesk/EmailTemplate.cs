namespace LS.Models.Helpdesk
{
    /// <summary>A template of the e-mails the helpdesk sends (htblemailtemplates).</summary>
    public partial class EmailTemplate
    {
        public int TemplateID { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public bool Enabled { get; set; }

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}
