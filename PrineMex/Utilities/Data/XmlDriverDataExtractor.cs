using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PrineMex.Domain.DriverScanning;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Xml;

namespace PrineMex.Utilities.Data
{
    public static class XmlDriverDataExtractor
    {
        /// <summary>
        /// The drivers of each driver section of the scan document that is not to be skipped (the
        /// section's value in skipSections), one per child element; a section the document lacks
        /// is left out, so its stored drivers stay.
        /// </summary>
        public static XmlDriverData ExtractDriverDataFromXml(ScanningAsset scanningAsset, XmlDocument xmlDoc, Dictionary<string, bool> skipSections)
        {
            var data = new XmlDriverData();
            foreach (var section in skipSections.Where(e => !e.Value))
            {
                XmlNode sectionNode = xmlDoc.SelectSingleNode("/RALVORIX/Details/" + section.Key);
                if (sectionNode != null)
                {
                    data.Sections[section.Key] = sectionNode.ChildNodes.OfType<XmlElement>().Select(XmlUtils.DeserializeXml<WindowsDriver>).ToList();
                }
            }

            return data;
        }
    }
}
