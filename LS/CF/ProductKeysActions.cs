using System;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the product keys table (TsysSerials, ~/Software/ProductKeys/): frmaddproductkey (its form posted
    /// back: Product, Regkey, value, Type, Variations, Enabled), edittblserials (a cell changed in place), CHKedittblserials (a check box)
    /// and deltblserials; a row is keyed by its product.
    /// </summary>
    public static class ProductKeysActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "frmaddproductkey":
                    if (((Page)sender).IsPostBack) ConfigActions.Answer(() => Add(request.Form["Product"], request.Form["Regkey"], request.Form["value"], request.Form["Type"], request.Form["Variations"] != null, request.Form["Enabled"] != null));
                    break;
                case "edittblserials":
                case "CHKedittblserials":
                    ConfigActions.Answer(() => Edit(request.Form["Product"] ?? request.Form["originalvalue"], request));
                    break;
                case "deltblserials":
                    ConfigActions.Answer(() => ConfigActions.Delete("TsysSerials", "Product", request.Form["Product"]));
                    break;
            }
        }

        private static JsReturnObject Add(string product, string regkey, string value, string type, bool variations, bool enabled)
        {
            if (string.IsNullOrWhiteSpace(product) || string.IsNullOrWhiteSpace(regkey) || string.IsNullOrWhiteSpace(value)) return ConfigActions.Failed("Fill in the product, the registry key and the value.");
            if (DB.ExecuteScalar("SELECT Product FROM TsysSerials WHERE Product = @product", DB.NewDBParameter("@product", product.Trim())) != null) return ConfigActions.Failed("This product is already in the list.");
            DB.ExecuteNonQuery("INSERT INTO TsysSerials (Product, Regkey, Value, Type, Variations, Enabled) VALUES (@product, @regkey, @value, @type, @variations, @enabled)",
                DB.NewDBParameter("@product", product.Trim()), DB.NewDBParameter("@regkey", regkey.Trim()), DB.NewDBParameter("@value", value.Trim()),
                DB.NewDBParameter("@type", type ?? ""), DB.NewDBParameter("@variations", variations), DB.NewDBParameter("@enabled", enabled));
            return ConfigActions.Row(HttpUtility.HtmlEncode(product.Trim()), HttpUtility.HtmlEncode(regkey.Trim()), HttpUtility.HtmlEncode(value.Trim()), HttpUtility.HtmlEncode(type),
                Box("Variations", variations), Box("Enabled", enabled));
        }

        /// <summary>A check box (its title the column, its value posted under it) or a text cell (posted as value).</summary>
        private static JsReturnObject Edit(string product, HttpRequest request)
        {
            foreach (string box in new[] { "Variations", "Enabled" })
                if (request.Form[box] != null && ConfigActions.Action == "CHKedittblserials") return ConfigActions.Update("TsysSerials", box, request.Form[box] == "1", "Product", product);
            string column = ConfigActions.EditedColumn("Product", "Regkey", "Value", "Type");
            if (column == null) return ConfigActions.Failed("Nothing to change.");
            // the edited cell's value comes first: the Value column's cell is posted under the same name (case-insensitively) after it
            string value = (request.Form.GetValues("value") ?? new[] { "" })[0];
            if (string.IsNullOrWhiteSpace(value)) return ConfigActions.Failed("Fill in a value.");
            return ConfigActions.Update("TsysSerials", column, value.Trim(), "Product", product);
        }

        private static string Box(string column, bool isChecked)
        {
            return "<input type=\"checkbox\" title=\"" + column + "\"" + (isChecked ? " checked=\"checked\"" : "") + " />";
        }
    }
}
