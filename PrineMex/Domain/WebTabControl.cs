using System.Xml;
using System.Xml.Linq;

namespace PrineMex.Domain
{
    /// <summary>
    /// A control placed on a web console tab, with its settings as XML (tsysWebTabControls).
    /// </summary>
    public class WebTabControl
    {
        public int Id { get; set; }
        public int TabId { get; set; }
        public int ControlId { get; set; }
        public int RowId { get; set; }
        public int ColumnId { get; set; }
        public string State { get; set; }

        /// <summary>
        /// The state parsed, or null when it is not XML.
        /// </summary>
        public XElement StateAsXElement
        {
            get
            {
                try
                {
                    return string.IsNullOrEmpty(State) ? null : XElement.Parse(State);
                }
                catch (XmlException)
                {
                    return null;
                }
            }
        }
    }
}
