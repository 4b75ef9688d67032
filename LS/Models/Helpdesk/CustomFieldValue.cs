namespace LS.Models.Helpdesk
{
    /// <summary>A value of a list custom field (htblcustomfieldvalues) and, on a ticket type, the fields shown when it is chosen.</summary>
    public class CustomFieldValue
    {
        public int CustomFieldValueID { get; set; }
        public string Name { get; set; }
        public string Color1 { get; set; } = "";
        public string Color2 { get; set; } = "";
        public System.Collections.Generic.Dictionary<int, HDCustomField> LinkedFields { get; set; } = new System.Collections.Generic.Dictionary<int, HDCustomField>();

        public CustomFieldValue Clone()
        {
            var clone = (CustomFieldValue)MemberwiseClone();
            clone.LinkedFields = new System.Collections.Generic.Dictionary<int, HDCustomField>(LinkedFields);
            return clone;
        }
    }
}
