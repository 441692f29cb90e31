using System.Windows.Forms;
using BpDownloader.Models.FileSystem.Directories;

namespace BpDownloader.Forms.Main
{
    public partial class MainView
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
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabBackupPage = new System.Windows.Forms.TabPage();
            this.splitContainerBackup = new System.Windows.Forms.SplitContainer();
            this.downloadDirectoryTree = new BpDownloader.UserControls.DirectoryTree();
            this.downloadBrowser = new BpDownloader.UserControls.DirectoryBrowser();
            this.tabInspectionPage = new System.Windows.Forms.TabPage();
            this.splitContainerInspection = new System.Windows.Forms.SplitContainer();
            this.inspectionDirectoryTree = new BpDownloader.UserControls.DirectoryTree();
            this.inspectionBrowser = new BpDownloader.UserControls.DirectoryBrowser();
            this.tabDennoPage = new System.Windows.Forms.TabPage();
            this.splitContainerDenno = new System.Windows.Forms.SplitContainer();
            this.dennoTeamTree = new BpDownloader.UserControls.DennoTeamTree();
            this.dennoConstractionBrowser = new BpDownloader.UserControls.DennoConstractionBrowser();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLoginButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRestart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSuspend = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonProgress = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelStatusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.tabControlMain.SuspendLayout();
            this.tabBackupPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBackup)).BeginInit();
            this.splitContainerBackup.Panel1.SuspendLayout();
            this.splitContainerBackup.Panel2.SuspendLayout();
            this.splitContainerBackup.SuspendLayout();
            this.tabInspectionPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerInspection)).BeginInit();
            this.splitContainerInspection.Panel1.SuspendLayout();
            this.splitContainerInspection.Panel2.SuspendLayout();
            this.splitContainerInspection.SuspendLayout();
            this.tabDennoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDenno)).BeginInit();
            this.splitContainerDenno.Panel1.SuspendLayout();
            this.splitContainerDenno.Panel2.SuspendLayout();
            this.splitContainerDenno.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabBackupPage);
            this.tabControlMain.Controls.Add(this.tabInspectionPage);
            this.tabControlMain.Controls.Add(this.tabDennoPage);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControlMain.Location = new System.Drawing.Point(0, 39);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(784, 498);
            this.tabControlMain.TabIndex = 1;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabBackupPage
            // 
            this.tabBackupPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabBackupPage.Controls.Add(this.splitContainerBackup);
            this.tabBackupPage.Location = new System.Drawing.Point(4, 27);
            this.tabBackupPage.Name = "tabBackupPage";
            this.tabBackupPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabBackupPage.Size = new System.Drawing.Size(770, 463);
            this.tabBackupPage.TabIndex = 0;
            this.tabBackupPage.Text = "フォルダバックアップ";
            // 
            // splitContainerBackup
            // 
            this.splitContainerBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBackup.Location = new System.Drawing.Point(3, 3);
            this.splitContainerBackup.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerBackup.Name = "splitContainerBackup";
            // 
            // splitContainerBackup.Panel1
            // 
            this.splitContainerBackup.Panel1.Controls.Add(this.downloadDirectoryTree);
            // 
            // splitContainerBackup.Panel2
            // 
            this.splitContainerBackup.Panel2.Controls.Add(this.downloadBrowser);
            this.splitContainerBackup.Size = new System.Drawing.Size(764, 457);
            this.splitContainerBackup.SplitterDistance = 256;
            this.splitContainerBackup.TabIndex = 0;
            // 
            // downloadDirectoryTree
            // 
            this.downloadDirectoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.downloadDirectoryTree.Location = new System.Drawing.Point(0, 0);
            this.downloadDirectoryTree.Margin = new System.Windows.Forms.Padding(0);
            this.downloadDirectoryTree.Name = "downloadDirectoryTree";
            this.downloadDirectoryTree.Size = new System.Drawing.Size(256, 457);
            this.downloadDirectoryTree.TabIndex = 0;
            this.downloadDirectoryTree.AfterStructTeam += new System.Action<Team>(this.downloadDirectoryTree_AfterStructTeam);
            this.downloadDirectoryTree.BeforeStructTeam += new System.Action<Team>(this.downloadDirectoryTree_BeforeStructTeam);
            this.downloadDirectoryTree.FailedStructTeam += new System.Action<Team, System.Exception>(this.downloadDirectoryTree_FailedStructTeam);
            this.downloadDirectoryTree.NodeLabelMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.downloadDirectoryTree_NodeLabelMouseClick);
            // 
            // downloadBrowser
            // 
            this.downloadBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.downloadBrowser.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.downloadBrowser.Location = new System.Drawing.Point(0, 0);
            this.downloadBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.downloadBrowser.Name = "downloadBrowser";
            this.downloadBrowser.Size = new System.Drawing.Size(504, 457);
            this.downloadBrowser.TabIndex = 0;
            // 
            // tabInspectionPage
            // 
            this.tabInspectionPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabInspectionPage.Controls.Add(this.splitContainerInspection);
            this.tabInspectionPage.Location = new System.Drawing.Point(4, 27);
            this.tabInspectionPage.Name = "tabInspectionPage";
            this.tabInspectionPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabInspectionPage.Size = new System.Drawing.Size(770, 463);
            this.tabInspectionPage.TabIndex = 1;
            this.tabInspectionPage.Text = "入出検査";
            // 
            // splitContainerInspection
            // 
            this.splitContainerInspection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerInspection.Location = new System.Drawing.Point(3, 3);
            this.splitContainerInspection.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerInspection.Name = "splitContainerInspection";
            // 
            // splitContainerInspection.Panel1
            // 
            this.splitContainerInspection.Panel1.Controls.Add(this.inspectionDirectoryTree);
            // 
            // splitContainerInspection.Panel2
            // 
            this.splitContainerInspection.Panel2.Controls.Add(this.inspectionBrowser);
            this.splitContainerInspection.Size = new System.Drawing.Size(764, 457);
            this.splitContainerInspection.SplitterDistance = 256;
            this.splitContainerInspection.TabIndex = 0;
            // 
            // inspectionDirectoryTree
            // 
            this.inspectionDirectoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectionDirectoryTree.Location = new System.Drawing.Point(0, 0);
            this.inspectionDirectoryTree.Margin = new System.Windows.Forms.Padding(0);
            this.inspectionDirectoryTree.Name = "inspectionDirectoryTree";
            this.inspectionDirectoryTree.Size = new System.Drawing.Size(256, 457);
            this.inspectionDirectoryTree.TabIndex = 0;
            this.inspectionDirectoryTree.AfterStructTeam += new System.Action<Team>(this.inspectionDirectoryTree_AfterStructTeam);
            this.inspectionDirectoryTree.BeforeStructTeam += new System.Action<Team>(this.inspectionDirectoryTree_BeforeStructTeam);
            this.inspectionDirectoryTree.FailedStructTeam += new System.Action<Team, System.Exception>(this.inspectionDirectoryTree_FailedStructTeam);
            this.inspectionDirectoryTree.NodeLabelMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.inspectionDirectoryTree_NodeLabelMouseClick);
            // 
            // inspectionBrowser
            // 
            this.inspectionBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectionBrowser.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.inspectionBrowser.Location = new System.Drawing.Point(0, 0);
            this.inspectionBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.inspectionBrowser.Name = "inspectionBrowser";
            this.inspectionBrowser.Size = new System.Drawing.Size(504, 457);
            this.inspectionBrowser.TabIndex = 0;
            // 
            // tabDennoPage
            // 
            this.tabDennoPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabDennoPage.Controls.Add(this.splitContainerDenno);
            this.tabDennoPage.Location = new System.Drawing.Point(4, 27);
            this.tabDennoPage.Name = "tabDennoPage";
            this.tabDennoPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabDennoPage.Size = new System.Drawing.Size(770, 463);
            this.tabDennoPage.TabIndex = 2;
            this.tabDennoPage.Text = "電子納品";
            // 
            // splitContainerDenno
            // 
            this.splitContainerDenno.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDenno.Location = new System.Drawing.Point(3, 3);
            this.splitContainerDenno.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerDenno.Name = "splitContainerDenno";
            // 
            // splitContainerDenno.Panel1
            // 
            this.splitContainerDenno.Panel1.Controls.Add(this.dennoTeamTree);
            // 
            // splitContainerDenno.Panel2
            // 
            this.splitContainerDenno.Panel2.Controls.Add(this.dennoConstractionBrowser);
            this.splitContainerDenno.Size = new System.Drawing.Size(764, 457);
            this.splitContainerDenno.SplitterDistance = 256;
            this.splitContainerDenno.TabIndex = 0;
            // 
            // dennoTeamTree
            // 
            this.dennoTeamTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dennoTeamTree.Location = new System.Drawing.Point(0, 0);
            this.dennoTeamTree.Margin = new System.Windows.Forms.Padding(0);
            this.dennoTeamTree.Name = "dennoTeamTree";
            this.dennoTeamTree.Size = new System.Drawing.Size(256, 457);
            this.dennoTeamTree.TabIndex = 0;
            this.dennoTeamTree.NodeLabelMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dennoTeamTree_NodeLabelMouseClick);
            // 
            // dennoConstractionBrowser
            // 
            this.dennoConstractionBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dennoConstractionBrowser.Location = new System.Drawing.Point(0, 0);
            this.dennoConstractionBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.dennoConstractionBrowser.Name = "dennoConstractionBrowser";
            this.dennoConstractionBrowser.Size = new System.Drawing.Size(504, 457);
            this.dennoConstractionBrowser.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLoginButton,
            this.toolStripSeparator1,
            this.toolStripButtonDownload,
            this.toolStripButtonRestart,
            this.toolStripButtonSuspend,
            this.toolStripButtonAbort,
            this.toolStripSeparator2,
            this.toolStripButtonProgress});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 39);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLoginButton
            // 
            this.toolStripLoginButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripLoginButton.Name = "toolStripLoginButton";
            this.toolStripLoginButton.Size = new System.Drawing.Size(60, 36);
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
            this.toolStripButtonDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDownload.Enabled = false;
            this.toolStripButtonDownload.Name = "toolStripButtonDownload";
            this.toolStripButtonDownload.Size = new System.Drawing.Size(60, 36);
            this.toolStripButtonDownload.Text = "ダウンロード";
            this.toolStripButtonDownload.Click += new System.EventHandler(this.toolStripButtonDownload_Click);
            // 
            // toolStripButtonRestart
            // 
            this.toolStripButtonRestart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonRestart.Enabled = false;
            this.toolStripButtonRestart.Name = "toolStripButtonRestart";
            this.toolStripButtonRestart.Size = new System.Drawing.Size(60, 36);
            this.toolStripButtonRestart.Text = "再開";
            this.toolStripButtonRestart.Click += new System.EventHandler(this.toolStripButtonRestart_Click);
            // 
            // toolStripButtonSuspend
            // 
            this.toolStripButtonSuspend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSuspend.Enabled = false;
            this.toolStripButtonSuspend.Name = "toolStripButtonSuspend";
            this.toolStripButtonSuspend.Size = new System.Drawing.Size(60, 36);
            this.toolStripButtonSuspend.Text = "中断";
            this.toolStripButtonSuspend.Click += new System.EventHandler(this.toolStripButtonSuspend_Click);
            // 
            // toolStripButtonAbort
            // 
            this.toolStripButtonAbort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAbort.Enabled = false;
            this.toolStripButtonAbort.Name = "toolStripButtonAbort";
            this.toolStripButtonAbort.Size = new System.Drawing.Size(60, 36);
            this.toolStripButtonAbort.Text = "中止";
            this.toolStripButtonAbort.Click += new System.EventHandler(this.toolStripButtonAbort_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButtonProgress
            // 
            this.toolStripButtonProgress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonProgress.Enabled = false;
            this.toolStripButtonProgress.Name = "toolStripButtonProgress";
            this.toolStripButtonProgress.Size = new System.Drawing.Size(60, 36);
            this.toolStripButtonProgress.Text = "進捗状況";
            this.toolStripButtonProgress.Click += new System.EventHandler(this.toolStripButtonProgress_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelStatusInfo,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 537);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 25);
            this.statusStrip1.TabIndex = 2;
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
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Shown += new System.EventHandler(this.MainView_Shown);
            this.tabControlMain.ResumeLayout(false);
            this.tabBackupPage.ResumeLayout(false);
            this.splitContainerBackup.Panel1.ResumeLayout(false);
            this.splitContainerBackup.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBackup)).EndInit();
            this.splitContainerBackup.ResumeLayout(false);
            this.tabInspectionPage.ResumeLayout(false);
            this.splitContainerInspection.Panel1.ResumeLayout(false);
            this.splitContainerInspection.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerInspection)).EndInit();
            this.splitContainerInspection.ResumeLayout(false);
            this.tabDennoPage.ResumeLayout(false);
            this.splitContainerDenno.Panel1.ResumeLayout(false);
            this.splitContainerDenno.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDenno)).EndInit();
            this.splitContainerDenno.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        #region 変数

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // ステータスバー表示物
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labelStatusInfo;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        // ツールバー表示物
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripLoginButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonDownload;
        private System.Windows.Forms.ToolStripButton toolStripButtonRestart;
        private System.Windows.Forms.ToolStripButton toolStripButtonSuspend;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbort;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonProgress;

        // タブコントロール
        private System.Windows.Forms.TabControl tabControlMain;

        // バックアップページ
        private System.Windows.Forms.TabPage tabBackupPage;
        private System.Windows.Forms.SplitContainer splitContainerBackup;
        private UserControls.DirectoryTree downloadDirectoryTree;
        private UserControls.DirectoryBrowser downloadBrowser;

        // 入出検査ページ
        private System.Windows.Forms.TabPage tabInspectionPage;
        private System.Windows.Forms.SplitContainer splitContainerInspection;
        private UserControls.DirectoryTree inspectionDirectoryTree;
        private UserControls.DirectoryBrowser inspectionBrowser;

        // 電子納品ページ
        private System.Windows.Forms.TabPage tabDennoPage;
        private System.Windows.Forms.SplitContainer splitContainerDenno;
        private UserControls.DennoTeamTree dennoTeamTree;
        private UserControls.DennoConstractionBrowser dennoConstractionBrowser;

        #endregion
    }
}
