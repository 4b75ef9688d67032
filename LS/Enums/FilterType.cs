using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>The ticket fields that a ticket list filter can name ("1" + the value in a filter's field list).</summary>
    public enum FilterType
    {
        [Description("Owner")] Owner = 0,
        [Description("Relation number")] RelationNumber = 1,
        [Description("Description")] Description = 17,
        [Description("Title")] Title = 24
    }
}
