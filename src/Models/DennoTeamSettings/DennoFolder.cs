/*
 * Directory read from XML, taking its name from the name attribute, with a fixed Priority of 100.
 */
using BpDownloader.Models.FileSystem.Directories;
using System.Xml.Serialization;

namespace BpDownloader.Models.DennoTeamSettings
{
    public class DennoFolder : Directory
    {
        [XmlAttribute("name")]
        public string FolderName { get; set; }

        public DennoFolder()
        {
        }

        public override int Priority
        {
            get { return 100; }
        }

        /// <summary>
        /// Returns 1 for every argument, itself included.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return 1;
        }
    }
}
