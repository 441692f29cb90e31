/*
 * Links a workflow id to the file entries under its fcFiles wrapper, each read as a DennoFcFile.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    public class DennoWorkflow
    {
        [XmlElement("workflowId")]
        public string WorkflowId { get; set; }

        [XmlArray("fcFiles")]
        [XmlArrayItem("fcFile", typeof(DennoFcFile))]
        public List<DennoFcFile> FcFiles { get; set; }
    }
}
