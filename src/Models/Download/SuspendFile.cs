/*
 * Root object of the suspend XML file; the two XmlElement attributes let XmlSerializer write and
 * read Job as a FileJob or DennoJob element.
 */
using BpDownloader.Models.Download.Job;
using System.Xml.Serialization;

namespace BpDownloader.Models.Download
{
    //====================================
    //機能：中断データ構造
    //====================================
    public class SuspendFile
    {
        [XmlElement(typeof(FileJob))]
        [XmlElement(typeof(DennoJob))]
        public AbstractJob Job { get; set; }

        public SuspendFile() { }
        public SuspendFile(AbstractJob job)
        {
            this.Job = job;
        }
    }
}
