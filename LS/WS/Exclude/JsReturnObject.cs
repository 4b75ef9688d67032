using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.WS.Exclude
{
    /// <summary>
    /// The answer of an action to the page script that sent it, as JSON: <c>Error</c> and its message <c>Emsg</c>
    /// (the dialogs show it), the rows the action added and a value it returns.
    /// </summary>
    public partial class JsReturnObject
    {
        public bool Error;
        public string Emsg = "";
        public List<string[]> AddedRows = new List<string[]>();
        public object ReturnObject;

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
