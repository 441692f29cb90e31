/*
 * A menu entry with a name and URI; childNodes holds further menu elements of this same type, so
 * menus can nest to any depth.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    public class DennoMenu
    {
        [XmlElement("name")]
        public string MenuName { get; set; }

        [XmlElement("uri")]
        public string Uri { get; set; }

        [XmlArray("childNodes")]
        [XmlArrayItem("menu", typeof(DennoMenu))]
        public List<DennoMenu> ChildMenus { get; set; }
    }
}
