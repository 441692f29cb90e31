/*
 * Builds the download window and connects it to a MainPresenter_down, which talks back to the form
 * through its IMainView_down members. The constructor creates a JobManager and a Request holding
 * authorization and resource HTTP requests, hands both to the presenter, and builds one hidden
 * progress window that shares the same presenter and job manager. Events from the directory tree,
 * file browser, toolbar and tab control go to the presenter. The presenter then updates the status
 * text, progress bar and download button through properties, or opens modal dialogs through the
 * Open*View methods. Login opens once the form is first shown, and closing the form logs out and
 * ends the process.
 */
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Progress;
using BpDownloader.Forms.Restart;
using BpDownloader.Forms.Result;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Forms.Validate;
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Commons.Request;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.UserControls;
using System;

namespace BpDownloader.Forms.Main
{
    public partial class MainView_down : Form, IMainView_down
    {
        /// <summary>
        /// Set once in the constructor and used by every event handler, so no handler may run
        /// before construction finishes.
        /// </summary>
        private MainPresenter_down presenter;

        public MainView_down()
        {
            // Must run first, because the next lines write to labelStatusInfo, which
            // InitializeComponent creates.
            this.InitializeComponent();

            // 表示物を作成します
            this.Text = Commons.PropertiesOfSystemType.SystemName + " Ver" + Commons.BpApplication.Version;
            this.labelStatusInfo.Text = Commons.PropertiesOfSystemType.WelcomeDownloader;

            /* ダウンロードマネージャーを作成 */
            var downloadManager = new JobManager(new Models.Download.Actions.Commands.ReceiveManager());

            /* リクエストアクセスを行うためのオブジェクトを作成 */
            var request = new Request(
                new HttpAuthorizeRequest(),
                new HttpResourceRequest()
            );

            // The presenter gets this form as its view, so it can call back into the properties
            // and Open*View methods below.
            this.presenter = new MainPresenter_down(
                request,
                downloadManager,
                this
            );
            this.ProgressView = new ProgressView_downMode(this.presenter, downloadManager);
            // Hidden from the start; OpenProgressView checks Visible to decide between showing it
            // and activating it.
            this.ProgressView.Hide();
        }

        /// <summary>
        /// Created once and reused for the form's whole lifetime instead of being rebuilt for each
        /// download.
        /// </summary>
        public ProgressView_downMode ProgressView{ get; private set; }

        #region プロパティ

        /*
         * Treeのアクセサメソッド
         */
        public DirectoryTree FileDirectoryTree
        {
            get
            {
                return downloadDirectoryTree;
            }
        }

        /*
         * ブラウザのアクセサメソッド
         */
        public DirectoryBrowser FileDirectoryBrowser
        {
            get
            {
                return downloadBrowser;
            }
        }

        /*
         * プロジェクト名
         */
        public string DirectoryName
        {
            get
            {
                // The getter always returns an empty string and the setter discards its value.
                return "";
            }
            set { }
        }

        /*
         * ステータスバーの情報
         */
        public string StatusInfo
        {
            get
            {
                return labelStatusInfo.Text;
            }

            set
            {
                labelStatusInfo.Text = value;
            }
        }

        /*
         * プログレスバーの進行状況
         */
        public int DownloadProgress
        {
            get
            {
                return toolStripProgressBar1.Value;
            }
            set
            {
                // The designer leaves Minimum and Maximum at their defaults of 0 and 100, and
                // ToolStripProgressBar throws ArgumentOutOfRangeException for values outside that
                // range.
                toolStripProgressBar1.Value = value;
            }
        }

        /*
         * ダウンロードボタンの有効設定
         */
        public bool IsDownloadEnable
        {
            get
            {
                return toolStripButtonDownload.Enabled;
            }
            set
            {
                // The button starts disabled in the designer. It is turned on only by
                // downloadBrowser_changeEvent and turned off by a tree click, by a change to a
                // non-file selection, and by Reset.
                toolStripButtonDownload.Enabled = value;
            }
        }

        #endregion

        /*
         * タブの選択を設定します
         */
        public TabPage SelectedTab
        {
            get
            {
                return tabControlMain.SelectedTab;
            }
            set
            {
                tabControlMain.SelectedTab = value;
            }
        }

        /*
         * バックアップダウンロードタブを返します
         */
        public TabPage BackupDownloadTab
        {
            get
            {
                // TabPages looks pages up by Name. The designer adds only tabBackupPage, so the
                // Inspection and Denno lookups below find no page and return null.
                return tabControlMain.TabPages["tabBackupPage"];
            }
        }

        /*
         * 査定ダウンロードタブを返します
         */
        public TabPage InspectionDownloadTab
        {
            get
            {
                return tabControlMain.TabPages["tabInspectionPage"];
            }
        }

        /*
         * 電脳圧縮タブを返します
         */
        public TabPage DennoTab
        {
            get
            {
                return tabControlMain.TabPages["tabDennoPage"];
            }
        }

        /*
         * ビューを入力前の状態に戻します
         */
        public void Reset()
        {
            // Disables the download button, blanks the status text, empties the browser and the
            // tree, and sets the progress bar back to 0.
            this.IsDownloadEnable = false;
            this.DirectoryName = "";
            this.StatusInfo = "";
            this.FileDirectoryBrowser.Clear();
            this.downloadDirectoryTree.Clear();
            this.DownloadProgress = 0;
        }

        #region イベント

        /*
         * クローズ時の処理
         */
        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hides the window before logging out, then calls Environment.Exit(0), so the handler
            // ends the whole process rather than returning to close the form.
            this.Visible = false;
            this.presenter.Logout();
            System.Environment.Exit(0);
        }

        /*
         * 表示後に呼ばれます
         */
        private void BpDownloaderForm_Shown(object sender, System.EventArgs e)
        {
            // Shown fires once, after the first display, so the login dialog opens over a visible
            // main window.
            this.presenter.OpenLoginView();
        }

        /*
         * ログインボタンを押した際に呼ばれます
         */
        private void toolStripLoginButton_Click(object sender, System.EventArgs e)
        {
            // A non-null LoginMember means a user is signed in. The confirmation defaults to No,
            // and only Yes leads on to the login view.
            if (Commons.BpApplication.LoginMember != null)
            {
                // ログイン済みの場合は他ユーザでログインするか確認
                if (this.ShowConfirmLogoutMessage() == DialogResult.Yes)
                {
                    this.presenter.OpenLoginView();
                }
            }
            else
            {
                this.presenter.OpenLoginView();
            }
        }

        /*
         * 選択ノードが構築された後に呼ばれます
         */
        private void downloadDirectoryTree_AfterStructTeam(Team team)
        {
            // Refreshes the browser only when the tree's selected directory is the one the browser
            // already shows, so teams built in the background do not replace what the user is
            // looking at.
            if (this.FileDirectoryTree.SelectedDirectory.Equals(this.FileDirectoryBrowser.Directory))
            {
                this.presenter.ShowDownloadDirectory();
            }
        }

        /*
         * ノード構築前に呼ばれます
         */
        private void downloadDirectoryTree_BeforeStructTeam(Team team)
        {
            this.presenter.ShowDownloadDirectory();
        }

        /*
         * 選択ノードの要求が失敗した際に呼ばれます
         */
        private void downloadDirectoryTree_FailedStructTeam(Team team, Exception e)
        {
            this.presenter.ShowDownloadDirectory();
        }

        /*
         * 選択ノードが変更された際に呼ばれます
         */
        private void downloadDirectoryTree_NodeLabelMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A new node replaces the browser's items, so any file selected before no longer
            // counts and the download button is disabled.
            this.presenter.ShowDownloadDirectory();
            this.IsDownloadEnable = false;
        }

        /*
         * タブが変更された時に呼ばれます
         */
        private void tabControlMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each tab switch rechecks whether a download can be started.
            this.presenter.CheckDownloadable();
        }

        /*
         * ダウンロードボタンを押した際に呼ばれます
         */
        private async void toolStripButtonDownload_Click(object sender, System.EventArgs e)
        {
            /* ダウンロードを開始します */
            if(this.tabControlMain.SelectedTab == this.BackupDownloadTab)
            {
                await this.presenter.OpenBackupDownloadView();
            }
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
            // These overloads show only an OK button, and only this one sets an icon.
            System.Windows.Forms.MessageBox.Show(message, subTitle, MessageBoxButtons.OK, icon);
        }

        /*
         * ダウンロード停止を促すメッセージボックスを表示し結果を返します
         */
        public DialogResult ShowConfirmDownloadAbortMessage()
        {
            // Button2 (No) is the default, so pressing Enter does not stop a running download.
            return System.Windows.Forms.MessageBox.Show(Properties.Resources.ConfirmDownloadAbort, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        /*
         * 他ユーザのログインを確認する旨のメッセージボックスを表示し結果を返します
         */
        public DialogResult ShowConfirmLogoutMessage()
        {
            return System.Windows.Forms.MessageBox.Show("他のユーザでログインするためには今のユーザのログアウトが必要です", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
        }

        /*
         * ログイン画面を生成し表示します
         */
        public ILoginView OpenLoginView(IRequest request)
        {
            // ShowDialog blocks until the user closes the login window. The view is disposed
            // before it is returned, so the caller gets an already disposed form.
            var loginView = new Login.LoginView(request.Authorize, request.Resource);
            loginView.ShowDialog();
            loginView.Dispose();

            return loginView;
        }

        /*
         * プログレス画面を生成し表示します
         */
        public IProgressView_downMode OpenProgressView()
        {
            // A hidden window is shown modeless, owned by this form and centered on it; a visible
            // one is only brought to the front. Both paths return the same instance.
            if (!this.ProgressView.Visible)
            {
                this.ProgressView.StartPosition = FormStartPosition.CenterParent;
                this.ProgressView.Show(this);
            }
            else
            {
                this.ProgressView.Activate();
            }
            return this.ProgressView;
        }

        /*
         * 通常バックアップダウンロード画面を生成し表示します
         */
        public IFileDownloadView OpenBackupDownloadView(Directory dir, File file)
        {
            // Owned by this form and centered on it. It is disposed after ShowDialog returns, and
            // the disposed instance is what the caller receives.
            var backupDownloadView = new BackupDownloadSimpleView_downMode(dir, file)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            backupDownloadView.ShowDialog(this);
            backupDownloadView.Dispose();

            return backupDownloadView;
        }

        /*
         * リスタート画面を生成し表示します
         */
        public IRestartView OpenRestartView(AbstractJob job)
        {
            var restartView = new RestartView(job)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            // Same pattern as the backup view: modal, owned by this form, and disposed before it
            // is returned.
            restartView.ShowDialog(this);
            restartView.Dispose();

            return restartView;
        }

        /*
         * 実行処理によるダウンロードの結果画面を表示します
         */
        public IResultView OpenResultView(AbstractJob job, List<ActionResult> results)
        {
            // Unlike the backup and restart views, this dialog and the validation dialog are shown
            // without passing this form as owner.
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
            var validateView = new ValidateView(messages);
            validateView.ShowDialog();
            validateView.Dispose();
        }

        #endregion

        #region ダウンロードビュー固有コントロールのイベント

        /*
         * FileDirectoryBrowserのマウスイベント
         */
        private async void downloadBrowser_mouseEvent(object sender, MouseEventArgs e)
        {
            // Every mouseEvent raised by the browser opens the backup download view; which mouse
            // actions raise it depends on DirectoryBrowser.
            await this.presenter.OpenBackupDownloadView();
        }

        /*
         * FileDirectoryBrowserの選択時イベント
         */
        private void downloadBrowser_changeEvent(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The button is enabled only when the changed item carries a File and has just been
            // selected. For example, moving from file A to file B raises a deselect for A
            // (disable) and then a select for B (enable), so it ends enabled, while selecting a
            // folder item ends disabled.
            if (e.Item.Tag is File && e.IsSelected)
            {
                this.IsDownloadEnable = true;
            }
            else
            {
                this.IsDownloadEnable = false;
            }
        }

        #endregion
    }
}
