using System.Collections.Generic;
using Newtonsoft.Json;

namespace LS.WS.Exclude
{
    /// <summary>
    /// The answer of an actions handler to the page's script (ConfigTable.js, ralvorix.js): the rows that an add or
    /// edit yields (AddedRows[row][column]), or Error with its message Emsg.
    /// </summary>
    public class JsReturnObject
    {
        public bool Error;
        public string Emsg = "";
        /// <summary>"Cascade": the delete needs a confirmation, after which the script posts <see cref="Action"/>.</summary>
        public string ErrorType = "";
        public string Action = "";
        public List<object[]> AddedRows = new List<object[]>();
        public object ReturnObject;
        /// <summary>Named values of the answer that the script reads (ReturnValues.name).</summary>
        public object ReturnValues;
        /// <summary>A single value the script reads (such as a check's state).</summary>
        public string ReturnValue = "";

        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
