using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>The settings of the tree widgets (vCenter, Citrix and AWS overviews): a checkbox for each level and the height.</summary>
    internal static class TreeWidget
    {
        /// <summary>
        /// Saves the posted checkboxes <paramref name="names"/> and the height field <paramref name="heightField"/> (pixels,
        /// else auto), or reads them; answers whether a checkbox is on: all are at first, but defaultexpanded.
        /// </summary>
        internal static Func<string, bool> Settings(BaseControl page, string[] names, string heightField, out string height)
        {
            HttpRequest request = HttpContext.Current.Request;
            if (page.IsSaveState())
            {
                int pixels;
                page.State = new XElement("state", names.Select(name => new XElement(name, request[name] != null)),
                    new XElement("height", int.TryParse(request[heightField], out pixels) && pixels > 0 ? pixels.ToString() : "auto"));
                page.SaveState();
            }
            else
                page.LoadState();
            XElement state = page.State;
            height = state == null ? "auto" : (string)state.Element("height");
            return name => state == null ? name != "defaultexpanded" : (bool)state.Element(name);
        }
    }
}
