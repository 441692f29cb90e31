/*
 * A master entry from XML: id and name come from attributes, and its menus wrapper holds menu
 * elements read as DennoMenu.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    public class DennoMaster
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("name")]
        public string MasterName { get; set; }

        [XmlArray("menus")]
        [XmlArrayItem("menu", typeof(DennoMenu))]
        public List<DennoMenu> Menus { get; set; }
    }
}
