/*
 * Root fileInfo element whose files wrapper holds file elements, each read as a DennoFcFile.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    [XmlRoot("fileInfo")]
    public class DennoFileInfo
    {

        [XmlArray("files")]
        [XmlArrayItem("file", typeof(DennoFcFile))]
        public List<DennoFcFile> Files { get; set; }
    }
}
