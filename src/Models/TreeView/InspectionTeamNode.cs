/*
 * Tree node for a Team that builds its subdirectory nodes when the team's folder structure
 * finishes loading. The constructor subscribes to the team's started, completed and failed events
 * and adds a loading InfoNode child. On completion the info node is removed and DirectoryNodes are
 * built recursively in sorted order. A no-items node is added if none result, and the tree is
 * expanded. On failure the exception type chooses the message shown by the info node.
 */
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Items;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace BpDownloader.Models.TreeView
{
    public class InspectionTeamNode : DirectoryNode
    {
        private Team team;

        /// <summary>
        /// 処理情報を表示するためのノードを取得します.
        /// </summary>
        private InfoNode infoNode;

        /// <summary>
        /// TreeViewで展開したい先の事案ディレクトリ情報を指定して初期化します.
        /// </summary>
        /// <param name="team">TreeViewで展開したい先の事案ディレクトリ情報</param>
        public InspectionTeamNode(Team team)
            : base(team)
        {
            this.team = team;
            // The team raises these events, and this node reacts to them.
            team.TeamFolderStructStarted += team_TeamFolderStructStarted;
            team.TeamFolderStructCompleted += team_TeamFolderStructCompleted;
            team.TeamFolderStructFailed += team_TeamFolderStructFailed;
            
            // 取込中表示
            infoNode = new InfoNode(NodeInfoKind.LOADING);
            // The placeholder child makes the node expandable and shows the loading animation
            // until the structure arrives.
            this.Nodes.Add(infoNode);
        }
        
        /// <summary>
        /// Reuses the single infoNode and sets it back to loading.
        /// </summary>
        private void team_TeamFolderStructStarted(Team team)
        {
            // 取込中表示
            infoNode.SetInfo(NodeInfoKind.LOADING);
        }

        /// <summary>
        /// The info node is removed before building, so the Nodes.Count check below counts only
        /// directory nodes.
        /// </summary>
        private void team_TeamFolderStructCompleted(Team team)
        {
            // 取込中表示を削除
            infoNode.Remove();
                        
            // ツリー構造を構築
            StructTree(team);

            // ツリーに事件を表示
            if (Nodes.Count == 0)
            {
                // A new InfoNode, with its own timer, marks a team that has no directories.
                Nodes.Add(new InfoNode(NodeInfoKind.NO_ITEM));
            }

            // ツリーの表示を展開
            foreach (TreeNode node in Nodes)
            {
                // ExpandAll on each top-level node opens its whole subtree.
                node.ExpandAll();
            }
        }

        private void team_TeamFolderStructFailed(Team team, Exception e)
        {
            // These are separate checks on the exception type; an exception of any other type
            // leaves the current message unchanged.
            if (e is HttpRequestException)
            {
                // HTTPリクエストエラー
                infoNode.SetInfo(NodeInfoKind.FAILED_REQUEST);
            }
            if (e is XmlException)
            {
                // XMLパースエラー
                infoNode.SetInfo(NodeInfoKind.FAILED_XML_PARSE);
            }
            if (e is TaskCanceledException)
            {
                // 処理タイムアウト
                infoNode.SetInfo(NodeInfoKind.TIMEOUT);
            }
        }
        
        /// <summary>
        /// 事案ツリーを構築します.
        /// </summary>
        public void StructTree(Team team)
        {
            // Children come from the Directory property, which holds the team passed to the
            // constructor.
            List<Directory> dirs = Directory.GetChildrenDirectories();
            // The sort uses the directories' own CompareTo, and the same order is applied at every
            // level.
            dirs.Sort();
            foreach (Directory dir in dirs)
            {
                this.Nodes.Add(StructTreeRecursive(dir));
            }
        }

        /// <summary>
        /// 事案ツリーを再帰的に構築します.
        /// </summary>
        /// <param name="dir">構築したいディレクトリ情報</param>
        /// <returns>ディレクトリを格納したノード</returns>
        private DirectoryNode StructTreeRecursive(Directory dir)
        {
            // ディレクトリを表示
            DirectoryNode node = new DirectoryNode(dir);

            // 子ディレクトリを格納
            List<Directory> dirs = dir.GetChildrenDirectories();
            dirs.Sort();
            foreach (Directory d in dirs)
            {
                // Depth-first: each child's whole subtree is built before it is added.
                node.Nodes.Add(StructTreeRecursive(d));
            }

            return node;
        }
    }
}
