/*
 * Builds one software record from an XML element of a scan by reading each child element's first
 * attribute and storing it by the child's name. Unknown child names are skipped, and a record
 * without a name is logged but still returned.
 */
using System;
using System.Xml;
using PrineMex.Logging;
using PrineMex.Utilities.Xml;
using PrineMex.Utilities.Strings;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// One installed software entry of a scan's SOFTWARE section: each child element holds its
    /// value in its first attribute.
    /// </summary>
    public class PushScanningSoftware
    {
        public string Name { get; set; }
        public string Publisher { get; set; }
        public string Version { get; set; }
        public DateTime? InstallDate { get; set; }
        public string InstallLocation { get; set; }
        public bool CurrentUser { get; set; }
        public bool Msi { get; set; }
        public bool MsStore { get; set; }

        public static PushScanningSoftware ReadFromXmlNode(XmlNode node, LogSection logSection, string assetUnique)
        {
            var software = new PushScanningSoftware();
            foreach (XmlNode field in node.ChildNodes)
            {
                // A child with no attributes gives an empty value, so its field ends up empty or
                // false. The value is decoded and trimmed before use.
                var value = field.Attributes?.Count > 0 ? field.Attributes[0].InnerText.XMLDecode().Trim() : string.Empty;
                // Names are matched in lower case, so SoftwareName and softwarename both fill
                // Name. If a name repeats, the last child wins.
                switch (field.Name.ToLowerInvariant())
                {
                    case "softwarename":
                        software.Name = value;
                        break;
                    case "softwarepublisher":
                        software.Publisher = value;
                        break;
                    case "softwareversion":
                        software.Version = value;
                        break;
                    case "installdate":
                        // The value cut by MyStrings.Left to eight characters must parse exactly
                        // as yyyyMMdd in the invariant culture; otherwise InstallDate stays null.
                        if (DateTime.TryParseExact(MyStrings.Left(value, 8), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var installDate))
                        {
                            software.InstallDate = installDate;
                        }

                        break;
                    case "installlocation":
                        software.InstallLocation = value;
                        break;
                    case "currentuser":
                        // Only the exact text 1 counts as true; 0, true or an empty value all give
                        // false.
                        software.CurrentUser = value == "1";
                        break;
                    case "msi":
                        software.Msi = value == "1";
                        break;
                    case "msstore":
                        software.MsStore = value == "1";
                        break;
                }
            }

            if (string.IsNullOrEmpty(software.Name))
            {
                Logger.LogSection(logSection, LogLevel.Full, $"Software entry without a name. AssetUnique: {assetUnique}");
            }

            return software;
        }
    }
}
