/*
 * One dennoItem from XML: name and code come from attributes, with a nested dennoMaster element
 * and a folders wrapper of DennoFolder entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    public class DennoItem
    {
        [XmlAttribute("name")]
        public string ItemName { get; set; }

        [XmlAttribute("code")]
        public string ItemCode { get; set; }

        [XmlElement("dennoMaster")]
        public DennoMaster DennoMaster { get; set; }

        [XmlArray("folders")]
        [XmlArrayItem("folder", typeof(DennoFolder))]
        public List<DennoFolder> Folder { get; set; }
    }
}
