/*
 * Builds the main window: it wires a JobManager and a Request into a MainPresenter, then creates
 * the single ProgressView that shares that same JobManager. Toolbar clicks, tab switches and tree
 * events are forwarded to the presenter. The presenter drives the view back through IMainView: the
 * Is...Enable and status properties, Reset, the message boxes and the Open... methods that show
 * modal dialogs. The presenter must exist before ProgressView, whose constructor takes it, and the
 * welcome text is set after the presenter so Reset does not clear it. Closing the window logs out
 * and then ends the process.
 */
using BpDownloader.Forms.Download.DennoDownload;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Progress;
using BpDownloader.Forms.Restart;
using BpDownloader.Forms.Result;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download.Job.Settings;
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Commons.Request;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.UserControls;
using System;

namespace BpDownloader.Forms.Main
{
    /// <summary>
    /// バックアップ・入出検査・電子納品の3つのタブを持つメイン画面。
    /// </summary>
    public partial class MainView : Form, IMainView
    {
        /// <summary>
        /// Created once in the constructor and never replaced; every event handler below forwards
        /// to it.
        /// </summary>
        private MainPresenter presenter;

        /// <summary>
        /// The JobManager built here goes to both the presenter and ProgressView, so both work on
        /// the same jobs; the Request pairs the authorise and resource requests that OpenLoginView
        /// later hands to LoginView.
        /// </summary>
        public MainView()
        {
            // Creates the designer controls that the property getters below return, so it must run
            // before the presenter is built.
            this.InitializeComponent();

            // 表示物を作成します
            this.Text = Commons.PropertiesOfSystemType.SystemName + " Ver" + Commons.BpApplication.Version;

            /* ダウンロードマネージャーを作成 */
            var downloadManager = new JobManager(new Models.Download.Actions.Commands.ReceiveManager());

            /* リクエストアクセスを行うためのオブジェクトを作成 */
            var request = new Request(
                new HttpAuthorizeRequest(),
                new HttpResourceRequest()
            );

            // The presenter's constructor calls Reset, which must not touch ProgressView yet.
            this.presenter = new MainPresenter(
                request,
                downloadManager,
                this
            );
            // Set only after the presenter exists, because Reset sets StatusInfo to empty and
            // would wipe this welcome text if it ran afterwards.
            this.labelStatusInfo.Text = Commons.PropertiesOfSystemType.WelcomeDownloader;

            // One progress window for the whole session, shown by OpenProgressView and only hidden
            // when closed.
            this.ProgressView = new ProgressView(this.presenter, downloadManager);
            // Keeps the window hidden, so the first OpenProgressView call finds Visible false and
            // shows it centred on the main window.
            this.ProgressView.Hide();
        }

        /// <summary>
        /// The private setter is used only in the constructor, so OpenProgressView always works on
        /// this one instance.
        /// </summary>
        public ProgressView ProgressView { get; private set; }

        #region プロパティ

        /*
         * バックアップのツリー
         */
        public DirectoryTree FileDirectoryTree
        {
            get
            {
                return this.downloadDirectoryTree;
            }
        }

        /*
         * バックアップのブラウザ
         */
        public DirectoryBrowser FileDirectoryBrowser
        {
            get
            {
                return this.downloadBrowser;
            }
        }

        /*
         * 入出検査のツリー
         */
        public DirectoryTree InspectionDirectoryTree
        {
            get
            {
                return this.inspectionDirectoryTree;
            }
        }

        /*
         * 入出検査のブラウザ
         */
        public DirectoryBrowser InspectionBrowser
        {
            get
            {
                return this.inspectionBrowser;
            }
        }

        /*
         * 電子納品のチームツリー
         */
        public DennoTeamTree DennoTeamTree
        {
            get
            {
                return this.dennoTeamTree;
            }
        }

        /*
         * 電子納品の要領メニュー
         */
        public DennoConstractionBrowser DennoConstractionBrowser
        {
            get
            {
                return this.dennoConstractionBrowser;
            }
        }

        /*
         * ダウンロードボタンの有効設定
         */
        public bool IsDownloadEnable
        {
            get
            {
                return this.toolStripButtonDownload.Enabled;
            }
            set
            {
                this.toolStripButtonDownload.Enabled = value;
            }
        }

        /*
         * 再開ボタンの有効設定
         */
        public bool IsRestartDownloadEnable
        {
            get
            {
                return this.toolStripButtonRestart.Enabled;
            }
            set
            {
                this.toolStripButtonRestart.Enabled = value;
            }
        }

        /*
         * 中断ボタンの有効設定
         */
        public bool IsSuspendEnable
        {
            get
            {
                return this.toolStripButtonSuspend.Enabled;
            }
            set
            {
                this.toolStripButtonSuspend.Enabled = value;
            }
        }

        /*
         * 中止ボタンの有効設定
         */
        public bool IsAbortEnable
        {
            get
            {
                return this.toolStripButtonAbort.Enabled;
            }
            set
            {
                this.toolStripButtonAbort.Enabled = value;
            }
        }

        /*
         * 進捗状況ボタンの有効設定
         */
        public bool IsProgressEnable
        {
            get
            {
                return this.toolStripButtonProgress.Enabled;
            }
            set
            {
                this.toolStripButtonProgress.Enabled = value;
            }
        }

        /*
         * ステータスバーの情報
         */
        public string StatusInfo
        {
            get
            {
                return this.labelStatusInfo.Text;
            }
            set
            {
                this.labelStatusInfo.Text = value;
            }
        }

        /*
         * プログレスバーの進行状況
         */
        public int DownloadProgress
        {
            get
            {
                return this.toolStripProgressBar1.Value;
            }
            set
            {
                // The presenter clamps values above 100; the bar keeps its 0..100 range.
                this.toolStripProgressBar1.Value = value;
            }
        }

        /*
         * タブの選択を設定します
         */
        public TabPage SelectedTab
        {
            get
            {
                return this.tabControlMain.SelectedTab;
            }
            set
            {
                // Assigning a different page raises the tab control's SelectedIndexChanged event.
                this.tabControlMain.SelectedTab = value;
            }
        }

        /*
         * バックアップタブを返します
         */
        public TabPage BackupDownloadTab
        {
            get
            {
                // The TabPages indexer looks up a page by its Name and returns null if no page has
                // that name, so these keys must match the designer names.
                return this.tabControlMain.TabPages["tabBackupPage"];
            }
        }

        /*
         * 入出検査タブを返します
         */
        public TabPage InspectionDownloadTab
        {
            get
            {
                return this.tabControlMain.TabPages["tabInspectionPage"];
            }
        }

        /*
         * 電子納品タブを返します
         */
        public TabPage DennoTab
        {
            get
            {
                return this.tabControlMain.TabPages["tabDennoPage"];
            }
        }

        #endregion

        /*
         * ビューを入力前の状態に戻します
         */
        public void Reset()
        {
            // Only the download button is disabled here; the restart, suspend, abort and progress
            // buttons and ProgressView keep their current state.
            this.IsDownloadEnable = false;
            this.StatusInfo = "";
            // The browsers and trees of all three tabs are emptied, so no earlier selection
            // remains.
            this.FileDirectoryBrowser.Clear();
            this.downloadDirectoryTree.Clear();
            this.InspectionBrowser.Clear();
            this.inspectionDirectoryTree.Clear();
            this.DennoConstractionBrowser.Clear();
            this.dennoTeamTree.Clear();
            this.DownloadProgress = 0;
        }

        #region イベント

        /*
         * クローズ時の処理
         */
        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Logout suspends a running job first; Exit then also ends the hidden progress window.
            this.Visible = false;
            this.presenter.Logout();
            // Reached only if Logout returns without throwing; the process ends here with exit
            // code 0, so the close never completes the normal way.
            System.Environment.Exit(0);
        }

        /*
         * 表示後に呼ばれます
         */
        private void MainView_Shown(object sender, EventArgs e)
        {
            // Runs once the main window is on screen, so the modal login dialog opens over it
            // rather than before it appears.
            this.presenter.OpenLoginView();
        }

        /*
         * ログインボタンを押した際に呼ばれます
         */
        private void toolStripLoginButton_Click(object sender, EventArgs e)
        {
            // ログイン済みの場合は他ユーザでログインするか確認
            if (Commons.BpApplication.LoginMember != null)
            {
                // If the user answers No, which is the default button, nothing happens and the
                // current login stays.
                if (this.ShowConfirmLogoutMessage() == DialogResult.Yes)
                {
                    this.presenter.OpenLoginView();
                }
            }
            else
            {
                // No member is logged in yet, so the dialog opens without asking first.
                this.presenter.OpenLoginView();
            }
        }

        /*
         * ダウンロードボタンを押した際に呼ばれます
         */
        private async void toolStripButtonDownload_Click(object sender, EventArgs e)
        {
            /* 選択中のタブのダウンロードを開始します */
            if (this.SelectedTab == this.BackupDownloadTab)
            {
                // The selected tab alone decides which download dialog opens; if no tab matches,
                // the click does nothing.
                await this.presenter.OpenBackupDownloadView();
            }
            else if (this.SelectedTab == this.InspectionDownloadTab)
            {
                await this.presenter.OpenInspectionDownloadView();
            }
            else if (this.SelectedTab == this.DennoTab)
            {
                await this.presenter.OpenDennoDownloadView();
            }
        }

        /*
         * 再開ボタンを押した際に呼ばれます
         */
        private async void toolStripButtonRestart_Click(object sender, EventArgs e)
        {
            await this.presenter.OpenRestartView();
        }

        /*
         * 中断ボタンを押した際に呼ばれます
         */
        private void toolStripButtonSuspend_Click(object sender, EventArgs e)
        {
            this.presenter.SuspendDownload();
        }

        /*
         * 中止ボタンを押した際に呼ばれます
         */
        private void toolStripButtonAbort_Click(object sender, EventArgs e)
        {
            this.presenter.ConfirmAbortDownload();
        }

        /*
         * 進捗状況ボタンを押した際に呼ばれます
         */
        private void toolStripButtonProgress_Click(object sender, EventArgs e)
        {
            this.presenter.OpenProgressView();
        }

        /*
         * タブが変更された時に呼ばれます
         */
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab keeps its own selection, so whether a download is allowed is checked again
            // for the newly shown tab.
            this.presenter.CheckDownloadable();
        }

        /*
         * バックアップ: 選択チームが構築された後に呼ばれます
         */
        private void downloadDirectoryTree_AfterStructTeam(Team team)
        {
            // Refreshes the list only while it still shows this team; the tree's selection may be
            // null when the team was only expanded.
            if (team.Equals(this.FileDirectoryBrowser.Directory))
            {
                this.presenter.ShowDownloadDirectory();
            }
        }

        /*
         * バックアップ: チーム構築前に呼ばれます
         */
        private void downloadDirectoryTree_BeforeStructTeam(Team team)
        {
            // Unlike the after-build handler, this refreshes without comparing the team against
            // the browser's current directory.
            this.presenter.ShowDownloadDirectory();
        }

        /*
         * バックアップ: チーム構築に失敗した際に呼ばれます
         */
        private void downloadDirectoryTree_FailedStructTeam(Team team, Exception e)
        {
            // A failed build also refreshes the browser, again without comparing teams.
            this.presenter.ShowDownloadDirectory();
        }

        /*
         * バックアップ: 選択ノードが変更された際に呼ばれます
         */
        private void downloadDirectoryTree_NodeLabelMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.presenter.ShowDownloadDirectory();
        }

        /*
         * 入出検査: 選択チームが構築された後に呼ばれます
         */
        private void inspectionDirectoryTree_AfterStructTeam(Team team)
        {
            // Same rule as the backup tree: refresh only while InspectionBrowser still shows the
            // team whose build finished.
            if (team.Equals(this.InspectionBrowser.Directory))
            {
                this.presenter.ShowInspectionDownloadDirectory();
            }
        }

        /*
         * 入出検査: チーム構築前に呼ばれます
         */
        private void inspectionDirectoryTree_BeforeStructTeam(Team team)
        {
            this.presenter.ShowInspectionDownloadDirectory();
        }

        /*
         * 入出検査: チーム構築に失敗した際に呼ばれます
         */
        private void inspectionDirectoryTree_FailedStructTeam(Team team, Exception e)
        {
            this.presenter.ShowInspectionDownloadDirectory();
        }

        /*
         * 入出検査: 選択ノードが変更された際に呼ばれます
         */
        private void inspectionDirectoryTree_NodeLabelMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.presenter.ShowInspectionDownloadDirectory();
        }

        /*
         * 電子納品: チームをクリックした際に呼ばれます
         */
        private void dennoTeamTree_NodeLabelMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The tree raises this after the team build has finished or failed.
            this.presenter.ShowDennoConstraction();
        }

        #endregion

        #region プレゼンタロジック

        /*
         * 指定した文言のメッセージを表示します
         */
        public void ShowMessage(string message)
        {
            System.Windows.Forms.MessageBox.Show(message);
        }

        /*
         * タイトル付きでメッセージを表示します
         */
        public void ShowMessage(string message, string subTitle)
        {
            System.Windows.Forms.MessageBox.Show(message, subTitle);
        }

        /*
         * アイコン付きでメッセージを表示します
         */
        public void ShowMessage(string message, string subTitle, MessageBoxIcon icon)
        {
            // There is always a single OK button; only the title and icon vary between the
            // overloads.
            System.Windows.Forms.MessageBox.Show(message, subTitle, MessageBoxButtons.OK, icon);
        }

        /*
         * ダウンロード中止を確認するメッセージボックスを表示し結果を返します
         */
        public DialogResult ShowConfirmDownloadAbortMessage()
        {
            // Button2 makes No the default, so pressing Enter answers No rather than confirming
            // the abort.
            return System.Windows.Forms.MessageBox.Show(Properties.Resources.ConfirmDownloadAbort, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        /*
         * 他ユーザのログインを確認する旨のメッセージボックスを表示し結果を返します
         */
        public DialogResult ShowConfirmLogoutMessage()
        {
            // The text is fixed here, not read from Properties.Resources like the abort
            // confirmation.
            return System.Windows.Forms.MessageBox.Show("他のユーザでログインするためには今のユーザのログアウトが必要です", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
        }

        /*
         * ログイン画面を生成し表示します
         */
        public ILoginView OpenLoginView(IRequest request)
        {
            // The Request supplies its Authorize and Resource parts separately to the login form.
            var loginView = new LoginView(request.Authorize, request.Resource);
            // Modal and without an owner: blocks until the login form closes.
            loginView.ShowDialog();
            loginView.Dispose();

            // The disposed view is still returned to the caller as ILoginView.
            return loginView;
        }

        /*
         * 進捗状況画面を表示します
         */
        public IProgressView OpenProgressView()
        {
            // The first call takes this branch, and so does every call after the user has closed
            // the window, because closing only hides it.
            if (!this.ProgressView.Visible)
            {
                this.ProgressView.StartPosition = FormStartPosition.CenterParent;
                // Modeless with the main window as owner, so the main window stays usable while
                // progress is shown.
                this.ProgressView.Show(this);
            }
            else
            {
                // Already shown, so it is only brought to the front and its position is not reset.
                this.ProgressView.Activate();
            }
            // Both branches return the same shared instance.
            return this.ProgressView;
        }

        /*
         * バックアップのダウンロード画面を生成し表示します
         */
        public IFileDownloadView OpenBackupDownloadView(Directory dir)
        {
            // The same form class serves backup and inspection; the second argument, false here
            // and true in OpenInspectionDownloadView, is the only difference.
            var downloadView = new FileDownloadView(dir, false)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            // Modal with this window as owner, so CenterParent places it over the main window.
            downloadView.ShowDialog(this);
            downloadView.Dispose();

            return downloadView;
        }

        /*
         * 入出検査のダウンロード画面を生成し表示します
         */
        public IFileDownloadView OpenInspectionDownloadView(Directory dir)
        {
            var downloadView = new FileDownloadView(dir, true)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            downloadView.ShowDialog(this);
            downloadView.Dispose();

            return downloadView;
        }

        /*
         * 電子納品のダウンロード画面を生成し表示します
         */
        public IDennoDownloadView OpenDennoDownloadView(Team team)
        {
            var downloadView = new DennoDownloadView(team)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            downloadView.ShowDialog(this);
            downloadView.Dispose();

            return downloadView;
        }

        /*
         * 再開画面を生成し表示します
         */
        public IRestartView OpenRestartView(AbstractJob job)
        {
            var restartView = new RestartView(job)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            restartView.ShowDialog(this);
            restartView.Dispose();

            return restartView;
        }

        /*
         * ダウンロードの結果画面を表示します
         */
        public IResultView OpenResultView(AbstractJob job, List<ActionResult> results)
        {
            // Unlike the download and restart dialogs, no owner is passed to ShowDialog here.
            var resultView = new ResultView(job, results);
            resultView.ShowDialog();
            resultView.Dispose();

            return resultView;
        }

        /*
         * バリデートのエラー画面を生成し表示します
         */
        public void OpenValidateView(List<ErrorMessage> messages)
        {
            // Follows the same show-then-dispose pattern, but returns nothing because the dialog
            // only lists the messages.
            var validateView = new ValidateView(messages);
            validateView.ShowDialog();
            validateView.Dispose();
        }

        #endregion
    }
}
