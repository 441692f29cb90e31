/*
 * Drives the download side of the main window: logging in and out, moving the tree selection into
 * the file browser, starting a download job for the chosen file, and reacting to the job manager's
 * events. Job-manager handlers are attached only after a successful login and detached on logout.
 * Most state changes end in CheckDownloadable, so the download button follows login state, job
 * activity and the current selection. Resume information is saved through SuspendFileManager
 * before a job starts; completion and abort delete it, while an incomplete result leaves it for a
 * retry from the result view to load.
 */
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Models.Download;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Progress;
using BpDownloader.Models.Download.Job.Result;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Properties;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BpDownloader.Forms.Main
{
    public class MainPresenter_down
    {
        /// <summary>
        /// Presenterのコンストラクタ
        /// </summary>
        /// <param name="request"></param>
        /// <param name="jobManager"></param>
        /// <param name="view"></param>
        public MainPresenter_down(IRequest request, JobManager jobManager, IMainView_down view)
        {
            this.request = request;
            this.jobManager = jobManager;
            this.view = view;

            //1.Viewのコンポネントのプロパティを初期化する。
            ViewReset();
        }

        private IRequest request;

        private IMainView_down view;

        /// <summary>
        /// Shared job runner: this presenter listens to its events while logged in, and its IsBusy
        /// flag gates the download button and decides whether Logout suspends a job.
        /// </summary>
        private JobManager jobManager;

        /// <summary>
        /// Viewのコンポネントのプロパティを初期化する。
        /// </summary>
        private void ViewReset()
        {
            view.Reset();
        }

        /// <summary>
        /// ログインフォームをモーダルで開く。
        //  ログイン状態を保持するプロパティにNull以外の値があれば、
        /// 先にログアウトしてからログインフォームを開く。
        /// </summary>
        public void OpenLoginView()
        {
            // Logging out first detaches the job handlers, so the LoginCompleted call below does
            // not attach them a second time for the same manager.
            if (BpApplication.LoginMember != null)
            {
                Logout();
            }

            // The modal view returns no result here; success is read back afterwards from
            // BpApplication.LoginMember.
            view.OpenLoginView(request);

            //ログインできたら
            if (BpApplication.LoginMember != null)
            {
                LoginCompleted();
            }
            else
            {
                LoginFailed();
            }

            //ダウンロードボタンが押せるか判断する
            CheckDownloadable();
        }

        /// <summary>
        /// ログインが成功した時の処理。
        /// Viewのコンポネントのプロパティを初期化し、
        /// ビューにあるファイルディレクトリツリーにチームアカウントを作成する。
        /// ジョブマネージャーのイベントハンドラを登録する
        /// </summary>
        private void LoginCompleted()
        {
            ViewReset();

            // These five subscriptions are paired one for one with the removals at the start of
            // Logout.
            jobManager.JobStarted += jobManager_JobStarted;
            jobManager.JobProgressChanged += jobManager_JobProgressChanged;
            jobManager.JobCompleted += jobManager_JobCompleted;
            jobManager.JobInCompleted += jobManager_JobInCompleted;
            jobManager.JobAborted += jobManager_JobAborted;

            view.StatusInfo = Properties.Resources.InfoWelcome;

            // LoginMember is non-null here because OpenLoginView calls this only after checking
            // it.
            view.FileDirectoryTree.CreateTeamNodes(
                BpApplication.LoginMember.Teams);
        }

        /// <summary>
        /// ログインが失敗した時の処理。
        /// Viewのコンポネントのプロパティを初期化する。
        /// </summary>
        private void LoginFailed()
        {
            ViewReset();
            view.StatusInfo = Properties.Resources.InfoUnLogin;
        }

        /// <summary>
        /// ログアウトする。
        /// ジョブマネージャーの登録したイベントハンドラを削除する。
        /// ジョブマネージャーの処理中だったら、処理を中断する。
        /// ビューの項目のを初期化する
        /// ログイン状態を保持するプロパティにNull以外の値があれば、
        /// 認証しているユーザをログアウトする。
        /// こちら側のリクエストを全キャンセルする。
        /// ダウンロードボタンの可否を判断する。
        /// </summary>
        public void Logout()
        {
            jobManager.JobStarted -= jobManager_JobStarted;
            jobManager.JobProgressChanged -= jobManager_JobProgressChanged;
            jobManager.JobCompleted -= jobManager_JobCompleted;
            jobManager.JobInCompleted -= jobManager_JobInCompleted;
            jobManager.JobAborted -= jobManager_JobAborted;

            // The handlers were removed above, so any events raised while the job is suspended no
            // longer reach this presenter, including the one that would exit the process.
            if (jobManager.IsBusy)
            {
                jobManager.Suspend();
            }

            ViewReset();

            if (BpApplication.LoginMember != null)
            {
                request.Authorize.Logout();
            }

            // Outstanding requests are cancelled whether or not a member was logged in.
            request.RequestCancel();

            // Blocks the calling thread for one second before the button state is re-evaluated.
            Thread.Sleep(1000);

            CheckDownloadable();
        }

        /// <summary>
        /// ビューに表示しているファイルディレクトリツリーから
        /// 選択中のファイルディレクトリを取り出し、
        /// ビューにあるファイルディレクトリブラウザに移す。
        /// </summary>
        public void ShowDownloadDirectory()
        {
            // The browser receives whatever the tree has selected, including no selection.
            view.FileDirectoryBrowser.Directory =
                view.FileDirectoryTree.SelectedDirectory;
        }


        /// <summary>
        /// ビューにあるファイルディレクトリブラウザから選択したファイルを取り出す。
        /// ダウンロードビューを開く。
        /// OKが返った場合、処理状況ビューを開き、ファイルのダウンロードを開始する。
        /// catch IOException・・・ jobの実行（保存ダウンロード）。
        /// catch HttpRequestException・・・ jobの実行（保存ダウンロード）。
        /// catch Exception・・・ jobの実行（保存ダウンロード）。
        /// その後、ダウンロードボタンの可否を判断する。
        /// </summary>
        public async Task OpenBackupDownloadView()
        {
            
            File file = view.FileDirectoryBrowser.SelectFile;
            // The dialog is given the selected file's own parent, not the directory selected in
            // the tree.
            Directory directory = file.Parent;
            IFileDownloadView downloadView = view.OpenBackupDownloadView(directory, file);
            
            // Only OK starts a job; any other result returns without re-evaluating the download
            // button.
            if (downloadView.DialogResult == DialogResult.OK)
            {
                try
                {
                    OpenProgressView();
                    FileJob fileJob = new FileJob(
                        downloadView.CurrentPath,
                        downloadView.Settings,
                        file);
                    //レジューム用情報の保存
                    SuspendFileManager.Save(new SuspendFile(fileJob));
                    await fileJob.Start(jobManager, request.Resource);
                }
                catch (System.IO.IOException ex)
                {
                    // Each catch block only logs. Nothing is rethrown, so CheckDownloadable below
                    // runs after a failure as well as after success.
                    BpApplication.Log.Error(ex.Message, ex);
                }
                catch (HttpRequestException ex)
                {
                    BpApplication.Log.Error(ex.Message, ex);
                }
                catch (Exception ex)
                {
                    BpApplication.Log.Error(ex.Message, ex);
                }
                
                CheckDownloadable();
            }
        }

        /// <summary>
        /// jobManager.Abortを呼び出す
        /// </summary>
        public void ConfirmAbortDownload()
        {
            jobManager.Abort();
        }

        /// <summary>
        /// 処理状況ビューを開く
        /// </summary>
        public void OpenProgressView()
        {
            view.OpenProgressView();
        }

        /// <summary>
        /// 結果ビューを呼び出し、ダイヤログリザルトが再試行で返ったら処理が実行される。
        /// 中断ファイルから保存ジョブを取得し元の保存先を設定して、
        /// ジョブをスタートする。catchで捕まえたらログに記入。
        /// </summary>
        public async Task OpenResultView(AbstractJob job, JobResult result)
        {
            // Only a Retry result restarts work; the failures in result are passed to the view for
            // display.
            if (view.OpenResultView(job, result.Failes).DialogResult == DialogResult.Retry)
            {
                try
                {
                    // The job that restarts is the one stored in the suspend file, not the job
                    // argument; only the save path is copied from the argument.
                    AbstractJob currentJob = SuspendFileManager.Load().Job;
                    currentJob.CurrentPath = job.CurrentPath;
              
                    // Finds the logged-in member's team that compares equal to a Team built from
                    // the saved Id. The job is then synced with that live team object rather than
                    // the team data stored in the suspend file.
                    var teamIndex = BpApplication.LoginMember.Teams.IndexOf(
                        new Team(currentJob.GetSettings().Team.Id));
                    currentJob.SyncTeamData(BpApplication.LoginMember.Teams[teamIndex]);
                    // Start is awaited, so failures raised after its first await also reach the
                    // catch blocks below.
                    await currentJob.Start(jobManager, request.Resource);
                }
                catch (System.IO.IOException ex)
                {
                    BpApplication.Log.Error(ex.Message, ex);
                }
                catch (HttpRequestException ex)
                {
                    BpApplication.Log.Error(ex.Message, ex);
                }
                catch (Exception ex)
                {
                    BpApplication.Log.Error(ex.Message, ex);
                }
            }
        }
        #region jobManagerにより発火するイベントハンドル
        /// <summary>
        /// ジョブマネージャにより発火する
        /// </summary>
        private void jobManager_JobStarted()
        {
            view.StatusInfo = Properties.Resources.InfoDownloading;
            // Re-evaluated here so the button reflects the job manager's busy state once the job
            // is running.
            CheckDownloadable();
            view.DownloadProgress = 0;
        }

        /// <summary>
        /// ジョブマネージャにより発火する
        /// </summary>
        private void jobManager_JobProgressChanged(IJobProgress progress)
        {
            // Clamps the bar: a reported 130 shows as 100. Values up to 100 pass through
            // unchanged.
            if (progress.JobPercentage.ToValue() > 100)
            {
                view.DownloadProgress = 100;
                return;
            }

            view.DownloadProgress = progress.JobPercentage.ToValue();
        }

        /// <summary>
        /// ジョブマネージャにより発火する
        /// </summary>
        private void jobManager_JobCompleted(AbstractJob job, JobResult result)
        {
            view.StatusInfo = Properties.Resources.InfoDownloadCompleted;
            // The finished job no longer needs its resume record, so a later retry cannot pick up
            // a stale one.
            SuspendFileManager.Delete();
            view.DownloadProgress = 100;
            CheckDownloadable();
        }

        /// <summary>
        /// Unlike JobCompleted and JobAborted, this handler keeps the suspend file, which
        /// OpenResultView's retry loads.
        /// </summary>
        private void jobManager_JobInCompleted(AbstractJob job, JobResult result)
        {  
            view.DownloadProgress = 100;
            view.StatusInfo = Properties.Resources.InfoDownloadInCompleted;
            CheckDownloadable();
        }

        private void jobManager_JobAborted(IJobProgress obj)
        {
            view.StatusInfo = Properties.Resources.InfoDownloadAborted;
            SuspendFileManager.Delete();
            CheckDownloadable();
            // Logout detaches the handlers, suspends a busy job, cancels requests and waits one
            // second. The process then ends with exit code -1.
            Logout();
            System.Environment.Exit(-1);
        }
        #endregion

        /// <summary>
        /// ダウンロードボタンが実行可能か判断する。
        /// ジョブマネージャーによる処理が発生していないこと。
        /// ビューのファイルブラウザでファイルが選択されていること。
        /// 選択中のフォルダがダウンロード可能であること。
        /// ログインしているメンバーがいる事。
        /// </summary>
        public void CheckDownloadable()
        {
            // With nobody logged in, the button is disabled before any selection is read.
            if (BpApplication.LoginMember == null)
            {
                view.IsDownloadEnable = false;
                return;
            }

            Directory selectDirectory = view.FileDirectoryTree.SelectedDirectory;
            File selectFile = view.FileDirectoryBrowser.SelectFile;

            // All three must hold. For example, when the manager is idle, a file is selected and
            // the tree's directory is downloadable, the button is enabled; if any one fails, the
            // button is disabled.
            if (!jobManager.IsBusy &&
                selectFile != null &&
                selectDirectory.IsDownloadable)
            {
                view.IsDownloadEnable = true;
                return;
            }

            view.IsDownloadEnable = false;
        }
    }
}
