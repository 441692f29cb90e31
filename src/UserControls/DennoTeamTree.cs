/*
 * Lists teams as tree nodes. When a node's icon or label is clicked, the team becomes SelectedTeam
 * and its folder structure is built asynchronously through ResourceRequest. Progress is reported
 * to the hosting form through events, and the node click itself is forwarded afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.TreeView;

namespace BpDownloader.UserControls
{
    public partial class DennoTeamTree : UserControl
    {
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without subscribers and
        /// without a null check.
        /// </summary>
        public event System.Action<Team> AfterStructTeam = (a) => { };
        public event System.Action<Team> BeforeStructTeam = (a) => { };
        public event System.Action<Team, Exception> FailedStructTeam = (a, c) => { };
        public event TreeNodeMouseClickEventHandler NodeLabelMouseClick = (a, c) => { };

        public Team SelectedTeam { get; private set; }

        public Commons.Request.IResourceRequest ResourceRequest { get; set; }

        public DennoTeamTree()
        {
            InitializeComponent();

            // Default request object. It can be replaced at any time, because CreateTeamFolder
            // receives whatever is set at the moment of the click.
            ResourceRequest = new Commons.Request.HttpResourceRequest();
        }

        /// <summary>
        /// チームツリーの作成
        /// </summary>
        /// <param name="teams"></param>
        public void CreateTeamNodes(List<Team> teams)
        {
            // Appends to the existing nodes; call Clear first to rebuild the tree without
            // duplicates.
            foreach (Team team in teams)
            {
                treeView.Nodes.Add(new DennoTeamNode(team));
            }
        }

        /// <summary>
        /// チームツリーのクリア
        /// </summary>
        public void Clear()
        {
            treeView.Nodes.Clear();
        }

        /// <summary>
        /// アイコンをクリックしたらディレクトリ探索開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)
            {
                //三角マークの上はクリック不可にする
                if (e.X > e.Node.Bounds.Left - treeView.ImageList.ImageSize.Width - 4)
                {
                    //挿入された全角スペースでクリックしてもカウントしない
                    if (e.X < e.Node.Bounds.Right)
                    {
                        // A click counts only between the icon's left edge, less a 4-pixel margin,
                        // and the label's right edge. For example, with Bounds.Left 40 and
                        // 16-pixel images, X must be above 20 and below Bounds.Right. The cast
                        // expects a DennoTeamNode, which is the node type CreateTeamNodes adds.
                        SelectedTeam = (Team)((DennoTeamNode)e.Node).Directory;
                        if (SelectedTeam != null)
                        {
                            // Kept in a local because another click can replace SelectedTeam while
                            // the build is being awaited.
                            var team = SelectedTeam;
                            // BeforeStructTeam is raised before the folder build and
                            // AfterStructTeam only after it completes, both for the clicked
                            // team. On failure FailedStructTeam gets the exception instead.
                            BeforeStructTeam(team);
                            try
                            {
                                await team.CreateTeamFolder(ResourceRequest);
                                AfterStructTeam(team);
                            }
                            catch (Exception ex)
                            {
                                FailedStructTeam(team, ex);
                            }
                        }

                        // Raised after the build has finished or failed, and also when the node
                        // carried no team.
                        NodeLabelMouseClick(this, e);
                    }
                }
            }

        }

    }
}
