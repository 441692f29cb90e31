/*
 * Holds one file entry mapped by XmlSerializer from element names; every value, size and date
 * included, stays unparsed text, and a missing element leaves null.
 */
using System;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    public class DennoFcFile
    {

        [XmlElement("uri")]
        public string Uri { get; set; }

        [XmlElement("folder")]
        public string Folder { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("fileSize")]
        public string FileSize { get; set; }

        [XmlElement("fileDate")]
        public string DateTime { get; set; }

        [XmlElement("resourceId")]
        public string ResoureceId { get; set; }

    }
}
