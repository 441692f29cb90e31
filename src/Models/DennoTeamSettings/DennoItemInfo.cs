/*
 * Root dennoItemInfo element whose dennoItems wrapper holds dennoItem elements, each read as a
 * DennoItem.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    [XmlRoot("dennoItemInfo")]
    public class DennoItemInfo
    {
        [XmlArray("dennoItems")]
        [XmlArrayItem("dennoItem", typeof(DennoItem))]
        public List<DennoItem> DennoItem { get; set; }
    }
}
