namespace LS.Enums
{
    /// <summary>The kind of a custom ticket field (htblcustomfields.type): what it holds and how it is filled in.</summary>
    public enum CustomFieldType
    {
        Free = 1,
        Numeric = 2,
        DateTime = 3,
        YesNo = 4,
        Checkbox = YesNo,
        ComboBox = 5,
        Client = 6,
        Computer = 7,
        Supplier = 8,
        Incremental = 9,
        Time = 10,
        DateTimeR = 11,
        ComboBox2 = 12,
        MultiSelect = 13,
        /// <summary>An asset custom field whose values are chosen from its list, several at once.</summary>
        CustomFieldSmartList = 14
    }
}
