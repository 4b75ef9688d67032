using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.WS.Exclude
{
    /// <summary>
    /// The answer of an action to the page's script, as JSON: whether it failed and why (<see cref="Emsg"/>, "known" in
    /// <see cref="ErrorType"/> for a message the user is shown as it is), and the rows it added or found.
    /// </summary>
    public class JsReturnObject
    {
        public bool Error;
        public string Emsg = "";
        public string ErrorType = "";
        public List<object[]> AddedRows = new List<object[]>();

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
