/*
 * Maps an XML entry naming an XML file, its DTD path and a URI, all kept as plain strings.
 */
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    public class DennoFile
    {
        [XmlElement("xmlName")]
        public string XmlName { get; set; }

        [XmlElement("dtdFilePath")]
        public string DtdFilePath { get; set; }

        [XmlElement("uri")]
        public string Uri { get; set; }
    }
}
