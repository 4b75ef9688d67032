using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PrineMex.Domain;
using PrineMex.Domain.CertificateScanning;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Xml;

namespace PrineMex.Utilities.Data
{
    public static class XmlCertificateDataExtractor
    {
        /// <summary>
        /// The certificates of the scan document's CERTIFICATES section, one per child element.
        /// </summary>
        public static List<Certificate> ExtractCertificateDataFromXml(ScanningAsset scanningAsset, XmlDocument xmlDoc)
        {
            return (xmlDoc.SelectNodes("/RALVORIX/Details/" + Constants.CertificatesSection + "/*")?.Cast<XmlNode>() ?? Enumerable.Empty<XmlNode>())
                .Select(XmlUtils.DeserializeXml<Certificate>).ToList();
        }
    }
}
