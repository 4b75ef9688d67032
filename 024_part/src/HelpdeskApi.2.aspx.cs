/*
 * Loads API keys when the page initializes, reshapes the table for XML output with attribute
 * columns and "apikey" rows, and stores it for the page.
 */
using System;
using System.Data;

public partial class configuration_Api_HelpdeskApi : System.Web.UI.Page
{
    protected DataTable apikeys;

    protected new void Page_Init(Object Sender, EventArgs e)
    {
        DataTable apikeys = Api.ApiKeys(1);
        apikeys.Columns["description"].ColumnMapping = MappingType.Attribute;
        apikeys.Columns["key"].ColumnMapping = MappingType.Attribute;
        apikeys.Columns["keyid"].ColumnMapping = MappingType.Attribute;
        apikeys.TableName = "apikey";
        // The local variable hides the field, so without this assignment the field stays null.
        this.apikeys = apikeys;
    }
}
