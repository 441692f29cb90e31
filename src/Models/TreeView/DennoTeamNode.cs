/*
 * Tree node for a Team that adds nothing beyond DirectoryNode's behaviour.
 */
using BpDownloader.Models.FileSystem.Directories;

namespace BpDownloader.Models.TreeView
{
    public class DennoTeamNode : DirectoryNode
    {
        public DennoTeamNode(Team team)
            : base(team)
        {
        }
    }
}
