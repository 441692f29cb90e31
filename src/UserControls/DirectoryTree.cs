/*
 * Shows team nodes in a tree and builds a team's folder contents on demand. Clicking a node's icon
 * or label, or expanding a team node, awaits the team's CreateTeamFolder through ResourceRequest.
 * BeforeStructTeam, AfterStructTeam and FailedStructTeam are raised around that call. Expanding or
 * collapsing a node also swaps its image.
 */
using BpDownloader.Commons.Request;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.TreeView;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BpDownloader.UserControls
{
    /// <summary>
    /// 点検対象ディレクトリのツリー要素を提供。
    /// </summary>
    public partial class DirectoryTree : UserControl
    {
        /// <summary>
        /// ディレクトリの構築が完了した際に発生するイベント。
        /// </summary>
        public event Action<Team> AfterStructTeam = a => { };
        /// <summary>
        /// ディレクトリの構築要求の際に発生するイベント。
        /// </summary>
        public event Action<Team> BeforeStructTeam = a => { };
        /// <summary>
        /// ディレクトリの構築に失敗したときに発生するイベント。
        /// </summary>
        public event Action<Team, Exception> FailedStructTeam = (a, c) => { };
        /// <summary>
        /// ノードのラベルをクリックしたときに発生するイベント。
        /// </summary>
        public event TreeNodeMouseClickEventHandler NodeLabelMouseClick = (a, c) => { };
        /// <summary>
        /// 選択されたノードのデータオブジェクト。
        /// </summary>
        public Models.FileSystem.Directories.Directory SelectedDirectory { get; private set; }
        /// <summary>
        /// Passed to every CreateTeamFolder call; the constructor sets an HttpResourceRequest, and
        /// callers may replace it afterwards.
        /// </summary>
        public IResourceRequest ResourceRequest { get; set; }
        public DirectoryTree()
        {
            InitializeComponent();
            this.ResourceRequest = new HttpResourceRequest();
        }

        /// <summary>
        /// 監督チームのノードを構築。
        /// </summary>
        /// <param name="teams">監督チームのリスト。</param>
        public void CreateTeamNodes(List<Team> teams)
        {
            // Nodes are appended after any existing ones, so call Clear first to replace the list.
            foreach (var team in teams)
            {
                this.treeView.Nodes.Add(new InspectionTeamNode(team));
            }
        }
        /// <summary>
        /// ツリー要素をクリア。
        /// </summary>
        public void Clear()
        {
            this.treeView.Nodes.Clear();
        }
        /// <summary>
        /// ノードがクリックされたときの処理。
        /// </summary>
        private async void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)
            {
                // The click counts from the icon's left edge up to the label's right edge. For
                // example, with Bounds.Left = 40 and a 16-pixel image width, X must be above 20.
                // Clicks further left, such as on the expand glyph, select nothing.
                if (e.X > e.Node.Bounds.Left - this.treeView.ImageList.ImageSize.Width - 4)
                {
                    if (e.X < e.Node.Bounds.Right)
                    {
                        // The cast assumes every node is a DirectoryNode. The selection is stored
                        // before the build starts, so event handlers already see it.
                        this.SelectedDirectory = ((DirectoryNode)e.Node).Directory;
                        if (this.SelectedDirectory is Team team)
                        {
                            this.BeforeStructTeam.Invoke(team);
                            try
                            {
                                // The await hands control back to the UI thread. Any failure is
                                // routed to FailedStructTeam, so no exception leaves this async
                                // void handler.
                                await team.CreateTeamFolder(this.ResourceRequest);
                                this.AfterStructTeam.Invoke(team);
                            }
                            catch (Exception ex)
                            {
                                this.FailedStructTeam.Invoke(team, ex);
                            }
                        }
                        // This is raised for every accepted click, but only after a team's build
                        // has finished or failed.
                        NodeLabelMouseClick.Invoke(this, e);
                    }
                }
            }
        }
        /// <summary>
        /// 折りたたみ操作時に画像を差し替え。
        /// </summary>
        private void treeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            ((DirectoryNode)e.Node).ChangeCloseImage();
        }
        /// <summary>
        /// 展開操作時に画像を差し替え。
        /// </summary>
        private async void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            ((DirectoryNode)e.Node).ChangeOpenImage();
            // Expanding a team node runs the same build and event sequence as clicking it.
            if (((DirectoryNode)e.Node).Directory is Team team)
            {
                BeforeStructTeam.Invoke(team);
                try
                {
                    await team.CreateTeamFolder(this.ResourceRequest);
                    this.AfterStructTeam.Invoke(team);
                }
                catch (Exception ex)
                {
                    this.FailedStructTeam.Invoke(team, ex);
                }
            }
        }
    }
}
