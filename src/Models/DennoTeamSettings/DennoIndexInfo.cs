/*
 * Root dennoIndex element whose dennoFolders wrapper lists dennoFolder elements, each read as a
 * DennoFolder.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    [XmlRoot("dennoIndex")]
    public class DennoIndexInfo
    {
        [XmlArray("dennoFolders")]
        [XmlArrayItem("dennoFolder", typeof(DennoFolder))]
        public List<DennoFolder> DennoFolders { get; set; }
    }
}
