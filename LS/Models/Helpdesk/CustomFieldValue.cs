namespace LS.Models.Helpdesk
{
    /// <summary>A value of a list custom field (htblcustomfieldvalues).</summary>
    public class CustomFieldValue
    {
        public int FieldValueID { get; set; }
        public string Name { get; set; }
    }
}
