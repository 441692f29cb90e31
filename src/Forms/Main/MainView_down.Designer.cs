using System.Drawing;
using System.Windows.Forms;
using BpDownloader.Commons.Request;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.UserControls;

namespace BpDownloader.Forms.Main
{
    public partial class MainView_down
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナ制御コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resourceRequest1 = new HttpResourceRequest();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView_down));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabBackupPage = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.downloadDirectoryTree = new BpDownloader.UserControls.DirectoryTree();
            this.downloadBrowser = new BpDownloader.UserControls.DirectoryBrowser();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLoginButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDownload = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelStatusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.imageListView = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabBackupPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControlMain);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 562);
            this.panel1.TabIndex = 0;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMain.Controls.Add(this.tabBackupPage);
            this.tabControlMain.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControlMain.Location = new System.Drawing.Point(3, 42);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(778, 494);
            this.tabControlMain.TabIndex = 1;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabBackupPage
            // 
            this.tabBackupPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabBackupPage.Controls.Add(this.splitContainer1);
            this.tabBackupPage.Location = new System.Drawing.Point(4, 27);
            this.tabBackupPage.Name = "tabBackupPage";
            this.tabBackupPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabBackupPage.Size = new System.Drawing.Size(770, 463);
            this.tabBackupPage.TabIndex = 0;
            this.tabBackupPage.Text = "ファイルダウンロード";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.downloadDirectoryTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.downloadBrowser);
            this.splitContainer1.Size = new System.Drawing.Size(770, 463);
            this.splitContainer1.SplitterDistance = 256;
            this.splitContainer1.TabIndex = 2;
            // 
            // downloadDirectoryTree
            // 
            this.downloadDirectoryTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.downloadDirectoryTree.BackColor = System.Drawing.SystemColors.Control;
            this.downloadDirectoryTree.Location = new System.Drawing.Point(0, 0);
            this.downloadDirectoryTree.Margin = new System.Windows.Forms.Padding(0);
            this.downloadDirectoryTree.Name = "downloadDirectoryTree";
            this.downloadDirectoryTree.ResourceRequest = resourceRequest1;
            this.downloadDirectoryTree.Size = new System.Drawing.Size(256, 463);
            this.downloadDirectoryTree.TabIndex = 0;
            this.downloadDirectoryTree.AfterStructTeam += new System.Action<Team>(this.downloadDirectoryTree_AfterStructTeam);
            this.downloadDirectoryTree.BeforeStructTeam += new System.Action<Team>(this.downloadDirectoryTree_BeforeStructTeam);
            this.downloadDirectoryTree.FailedStructTeam += new System.Action<Team, System.Exception>(this.downloadDirectoryTree_FailedStructTeam);
            this.downloadDirectoryTree.NodeLabelMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.downloadDirectoryTree_NodeLabelMouseClick);
            // 
            // downloadBrowser
            // 
            this.downloadBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.downloadBrowser.BackColor = System.Drawing.SystemColors.Control;
            this.downloadBrowser.Directory = null;
            this.downloadBrowser.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.downloadBrowser.Location = new System.Drawing.Point(0, 0);
            this.downloadBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.downloadBrowser.Name = "downloadBrowser";
            this.downloadBrowser.SelectFile = null;
            this.downloadBrowser.Size = new System.Drawing.Size(510, 463);
            this.downloadBrowser.TabIndex = 0;
            this.downloadBrowser.mouseEvent += new System.Windows.Forms.MouseEventHandler(this.downloadBrowser_mouseEvent);
            this.downloadBrowser.changeEvent += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.downloadBrowser_changeEvent);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLoginButton,
            this.toolStripSeparator1,
            this.toolStripButtonDownload});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 39);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLoginButton
            // 
            this.toolStripLoginButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLoginButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLoginButton.Image")));
            this.toolStripLoginButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLoginButton.Name = "toolStripLoginButton";
            this.toolStripLoginButton.Size = new System.Drawing.Size(36, 36);
            this.toolStripLoginButton.Text = "ログイン";
            this.toolStripLoginButton.Click += new System.EventHandler(this.toolStripLoginButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonDownload
            // 
            this.toolStripButtonDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDownload.Enabled = false;
            this.toolStripButtonDownload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDownload.Image")));
            this.toolStripButtonDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDownload.Name = "toolStripButtonDownload";
            this.toolStripButtonDownload.Size = new System.Drawing.Size(36, 36);
            this.toolStripButtonDownload.Text = "ダウンロード";
            this.toolStripButtonDownload.Click += new System.EventHandler(this.toolStripButtonDownload_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelStatusInfo,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 537);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 25);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labelStatusInfo
            // 
            this.labelStatusInfo.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelStatusInfo.Name = "labelStatusInfo";
            this.labelStatusInfo.Size = new System.Drawing.Size(617, 20);
            this.labelStatusInfo.Spring = true;
            this.labelStatusInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(150, 19);
            // 
            // imageListTree
            // 
            this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTree.Images.SetKeyName(0, "blank.gif");
            this.imageListTree.Images.SetKeyName(1, "i_cr_1.gif");
            this.imageListTree.Images.SetKeyName(2, "binder_lst.gif");
            this.imageListTree.Images.SetKeyName(3, "loading0.png");
            this.imageListTree.Images.SetKeyName(4, "loading1.png");
            this.imageListTree.Images.SetKeyName(5, "loading2.png");
            this.imageListTree.Images.SetKeyName(6, "loading3.png");
            this.imageListTree.Images.SetKeyName(7, "loading4.png");
            this.imageListTree.Images.SetKeyName(8, "loading5.png");
            this.imageListTree.Images.SetKeyName(9, "loading6.png");
            this.imageListTree.Images.SetKeyName(10, "loading7.png");
            this.imageListTree.Images.SetKeyName(11, "not_work.png");
            this.imageListTree.Images.SetKeyName(12, "close-blue.gif");
            this.imageListTree.Images.SetKeyName(13, "close-blue-f.gif");
            this.imageListTree.Images.SetKeyName(14, "open-blue.gif");
            this.imageListTree.Images.SetKeyName(15, "open-blue-f.gif");
            this.imageListTree.Images.SetKeyName(16, "close-gray.gif");
            this.imageListTree.Images.SetKeyName(17, "close-gray-f.gif");
            this.imageListTree.Images.SetKeyName(18, "open-gray.gif");
            this.imageListTree.Images.SetKeyName(19, "open-gray-f.gif");
            this.imageListTree.Images.SetKeyName(20, "close-green.gif");
            this.imageListTree.Images.SetKeyName(21, "close-green-f.gif");
            this.imageListTree.Images.SetKeyName(22, "open-green.gif");
            this.imageListTree.Images.SetKeyName(23, "open-green-f.gif");
            this.imageListTree.Images.SetKeyName(24, "close-lgreen.gif");
            this.imageListTree.Images.SetKeyName(25, "close-lgreen-f.gif");
            this.imageListTree.Images.SetKeyName(26, "open-lgreen.gif");
            this.imageListTree.Images.SetKeyName(27, "open-lgreen-f.gif");
            this.imageListTree.Images.SetKeyName(28, "close-orange.gif");
            this.imageListTree.Images.SetKeyName(29, "close-orange-f.gif");
            this.imageListTree.Images.SetKeyName(30, "open-orange.gif");
            this.imageListTree.Images.SetKeyName(31, "open-orange-f.gif");
            this.imageListTree.Images.SetKeyName(32, "close-pink.gif");
            this.imageListTree.Images.SetKeyName(33, "close-pink-f.gif");
            this.imageListTree.Images.SetKeyName(34, "open-pink.gif");
            this.imageListTree.Images.SetKeyName(35, "open-pink-f.gif");
            this.imageListTree.Images.SetKeyName(36, "close-purple.gif");
            this.imageListTree.Images.SetKeyName(37, "close-purple-f.gif");
            this.imageListTree.Images.SetKeyName(38, "open-purple.gif");
            this.imageListTree.Images.SetKeyName(39, "open-purple-f.gif");
            this.imageListTree.Images.SetKeyName(40, "close-red.gif");
            this.imageListTree.Images.SetKeyName(41, "close-red-f.gif");
            this.imageListTree.Images.SetKeyName(42, "open-red.gif");
            this.imageListTree.Images.SetKeyName(43, "open-red-f.gif");
            this.imageListTree.Images.SetKeyName(44, "close-white.gif");
            this.imageListTree.Images.SetKeyName(45, "close-white-f.gif");
            this.imageListTree.Images.SetKeyName(46, "open-white.gif");
            this.imageListTree.Images.SetKeyName(47, "open-white-f.gif");
            this.imageListTree.Images.SetKeyName(48, "close-yellow.gif");
            this.imageListTree.Images.SetKeyName(49, "close-yellow-f.gif");
            this.imageListTree.Images.SetKeyName(50, "open-yellow.gif");
            this.imageListTree.Images.SetKeyName(51, "open-yellow-f.gif");
            // 
            // imageListView
            // 
            this.imageListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListView.ImageStream")));
            this.imageListView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListView.Images.SetKeyName(0, "New64.png");
            this.imageListView.Images.SetKeyName(1, "Folder Blue64.png");
            this.imageListView.Images.SetKeyName(2, "Folder Gray64.png");
            this.imageListView.Images.SetKeyName(3, "Folder Green64.png");
            this.imageListView.Images.SetKeyName(4, "Folder LGreen64.png");
            this.imageListView.Images.SetKeyName(5, "Folder Orange64.png");
            this.imageListView.Images.SetKeyName(6, "Folder Pink64.png");
            this.imageListView.Images.SetKeyName(7, "Folder Purple64.png");
            this.imageListView.Images.SetKeyName(8, "Folder Red64.png");
            this.imageListView.Images.SetKeyName(9, "Folder White64.png");
            this.imageListView.Images.SetKeyName(10, "Folder Yellow64.png");
            // 
            // MainView_down
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainView_down";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Shown += new System.EventHandler(this.BpDownloaderForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabBackupPage.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region 変数

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region メインパネル

        #region 最上部パネル

        // パネル1
        private System.Windows.Forms.Panel panel1;

        // メインページ表示物
        private System.Windows.Forms.SplitContainer splitContainer1;
        
        // ファイルツリー表示物
        private System.Windows.Forms.ImageList imageListTree;

        // ファイルビュー表示物
        private System.Windows.Forms.ImageList imageListView;

        // ステータスバー表示物
        private System.Windows.Forms.StatusStrip statusStrip1;
        public ToolStripStatusLabel labelStatusInfo;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        // ツールバー表示物
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonDownload;
        private System.Windows.Forms.ToolStripButton toolStripLoginButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        #endregion

        #region タブコントロール

        // タブコントロール
        private System.Windows.Forms.TabControl tabControlMain;

        #region バックアップダウンロードページ

        // バックアップダウンロードページ
        private System.Windows.Forms.TabPage tabBackupPage;
        private UserControls.DirectoryBrowser downloadBrowser;
        private UserControls.DirectoryTree downloadDirectoryTree;

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
