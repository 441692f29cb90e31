/*
 * Connects the main window, the server request object and the job manager so that users can log
 * in, browse team folders and run, suspend, abort, resume or retry download jobs. A successful
 * login stores the member in BpApplication.LoginMember, hooks six job manager events and fills the
 * three team trees from that member; Logout unhooks them again. Each download action takes a
 * dialog result, builds a job, and for file and resumed jobs saves it through SuspendFileManager
 * before awaiting its start. The job event handlers then update status and progress, and delete
 * the suspend file when a job completes or is aborted. CheckDownloadable recomputes every button
 * from login state, selected tab, selection and jobManager.IsBusy, and is called after nearly
 * every state change.
 */
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Download.DennoDownload;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Restart;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.Members;
using BpDownloader.Models.Download;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Progress;
using BpDownloader.Models.Download.Job.Result;
using BpDownloader.Models.Download.Job.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace BpDownloader.Forms.Main
{
    /// <summary>
    /// The presenter keeps only the three injected collaborators; login state is read from the
    /// static BpApplication.LoginMember and resume state from the file behind SuspendFileManager.
    /// </summary>
    public class MainPresenter
    {
        //フィールド
        private IRequest request;
        private IMainView view;
        /// <summary>
        /// Shared job runner whose IsBusy flag drives most of CheckDownloadable; its events are
        /// hooked per login in LoginCompleted and unhooked in Logout.
        /// </summary>
        private JobManager jobManager;

        //コンストラクタ
        /// <summary>
        /// ベースとなる初期化処理.
        /// </summary>
        /// <param name="request">サーバー処理</param>
        /// <param name="jobManager">ジョブ管理</param>
        /// <param name="view">メイン画面</param>
        public MainPresenter(IRequest request, JobManager jobManager, IMainView view)
        {
            this.request = request;
            this.jobManager = jobManager;
            this.view = view;

            // Clears the view on construction so the screen starts in the logged-out layout before
            // any login attempt.
            ViewReset();
        }

        /// <summary>
        /// 画面の初期化.
        /// </summary>
        private void ViewReset()
        {
            view.Reset();
        }

        /// <summary>
        /// ログイン画面を開く.
        /// </summary>
        public void OpenLoginView()
        {
            //ログイン中か判定
            if (BpApplication.LoginMember != null)
            {
                // Logging out first unhooks the job events and suspends any running job; without
                // it, a second LoginCompleted would add each handler again and every job event
                // would be handled twice.
                Logout();
            }

            //ログイン画面を開く
            ILoginView loginView = view.OpenLoginView(request);

            //ログイン情報を保持
            if (PropertiesOfSystemType.SystemName == "施工支援システムダウンローダー" && loginView.IsLogin)
            {
                // ログインしたユーザー情報を取得
                SetLoginMember();
            }

            //ログイン成否により表示を変更
            if (BpApplication.LoginMember != null)
            {
                // Success is judged by BpApplication.LoginMember rather than by the dialog alone,
                // because SetLoginMember assigns it only when the member fetch returns without
                // throwing.
                LoginCompleted();
            }
            else
            {
                LoginFailed();
            }

            // ログインステータスを更新する
            CheckDownloadable();
        }

        /// <summary>
        /// ログインしたユーザー情報を設定.
        /// </summary>
        private void SetLoginMember()
        {
            // The member is fetched on a thread-pool thread; reading Result below blocks the
            // caller until the fetch ends and rethrows any failure wrapped in an
            // AggregateException.
            Task<Member> getLoginMemberTask = Task.Run(() => { return request.Resource.GetMember(); });
            Task.WhenAll(new Task<Member>[] { getLoginMemberTask }); // Taskの終了待ち
            try
            {
                BpApplication.LoginMember = getLoginMemberTask.Result;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and LoginMember is not assigned, so OpenLoginView
                // decides success by checking it afterwards.
                BpApplication.Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// ログインが正常に完了した時の処理.
        /// </summary>
        private void LoginCompleted()
        {
            // The view is cleared before the handlers are attached and the trees are built, so the
            // nodes land in an empty view.
            ViewReset();

            // Each handler added here has a matching removal in Logout; adding one without
            // removing it would leave events reaching the view after logout.
            jobManager.JobStarted += jobManager_JobStarted;
            jobManager.JobProgressChanged += jobManager_JobProgressChanged;
            jobManager.JobCompleted += jobManager_JobCompleted;
            jobManager.JobInCompleted += jobManager_JobInCompleted;
            jobManager.JobAborted += jobManager_JobAborted;
            jobManager.JobSuspended += jobManager_JobSuspended;

            view.StatusInfo = PropertiesOfSystemType.WelcomeDownloader;

            // All three trees are filled from the same team list of the logged-in member.
            view.FileDirectoryTree.CreateTeamNodes(BpApplication.LoginMember.Teams);
            view.InspectionDirectoryTree.CreateTeamNodes(BpApplication.LoginMember.Teams);
            view.DennoTeamTree.CreateTeamNodes(BpApplication.LoginMember.Teams);
        }

        /// <summary>
        /// ログインが失敗した時の処理.
        /// </summary>
        private void LoginFailed()
        {
            ViewReset();
            view.StatusInfo = Properties.Resources.InfoUnLogin;
        }

        /// <summary>
        /// ログアウト.
        /// </summary>
        public void Logout()
        {
            // Detaching first means a suspension triggered below cannot reach
            // jobManager_JobSuspended and write into the view that is being reset.
            jobManager.JobStarted -= jobManager_JobStarted;
            jobManager.JobProgressChanged -= jobManager_JobProgressChanged;
            jobManager.JobCompleted -= jobManager_JobCompleted;
            jobManager.JobInCompleted -= jobManager_JobInCompleted;
            jobManager.JobAborted -= jobManager_JobAborted;
            jobManager.JobSuspended -= jobManager_JobSuspended;

            // Only a running job is suspended; its suspend file, saved when it started, is not
            // deleted here, so it remains available to OpenRestartView.
            if (jobManager.IsBusy)
            {
                jobManager.Suspend();
            }
            ViewReset();
            // The server logout is sent only when a member was loaded, while RequestCancel runs in
            // either case to stop outstanding requests.
            if (BpApplication.LoginMember != null)
            {
                request.Authorize.Logout();
            }
            request.RequestCancel();

            //IRequestのアクセス終了と出力停止の待ち時間
            Thread.Sleep(1000);

            // With LoginMember unset, CheckDownloadable switches every download button off;
            // otherwise the buttons follow the now idle or suspended manager.
            CheckDownloadable();
            view.StatusInfo = Properties.Resources.InfoUnLogin;
        }

        /// <summary>
        /// 単体保存用データ取得画面へ遷移
        /// </summary>
        public void ShowDownloadDirectory()
        {
            // A null tree selection is passed through as is, and CheckDownloadable then turns the
            // download button off on this tab.
            view.FileDirectoryBrowser.Directory = view.FileDirectoryTree.SelectedDirectory;
            //利用可能か確認 保存ボタン
            CheckDownloadable();
        }
        /// <summary>
        /// 単体入出検査データ取得画面へ遷移
        /// </summary>
        public void ShowInspectionDownloadDirectory()
        {
            view.InspectionBrowser.Directory = view.InspectionDirectoryTree.SelectedDirectory;
            //利用可能か確認 保存ボタン
            CheckDownloadable();
        }


        /// <summary>
        /// 電気工事データ取得画面へ遷移
        /// </summary>
        public void ShowDennoConstraction()
        {
            // The selected team is handed to the browser before CreateDennoHtml builds its
            // controls.
            view.DennoConstractionBrowser.Team = view.DennoTeamTree.SelectedTeam;
            //コントロールを生成
            view.DennoConstractionBrowser.CreateDennoHtml();
            //利用可能か確認 保存ボタン
            CheckDownloadable();

        }

        /// <summary>
        /// ファイルダウンロード画面を開く.
        /// </summary>
        public async Task OpenBackupDownloadView()
        {
            //キャンセルを押した場合、処理を抜ける
            IFileDownloadView downloadView = view.OpenBackupDownloadView(view.FileDirectoryTree.SelectedDirectory);
            // Any result other than OK skips the job and also skips the final CheckDownloadable
            // call.
            if (downloadView.DialogResult == DialogResult.OK)
            {
                try
                {
                    // The progress view opens before the job is created, so it is already shown
                    // while the job runs.
                    OpenProgressView();

                    // The job is built from the folder and settings chosen in the dialog; it is
                    // saved as a suspend file before Start, so an interrupted download can be
                    // picked up again by OpenRestartView.
                    FileJob _job = new FileJob(downloadView.CurrentPath, downloadView.Settings);

                    //レジューム用情報の保存
                    SuspendFileManager.Save(new SuspendFile(_job));

                    // Failures from the job arrive in the handlers below, and each one logs, shows
                    // a message and suspends the job manager.
                    await _job.Start(jobManager, request.Resource);
                }
                catch (IOException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (HttpRequestException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (Exception e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    // Unexpected exception types get a fixed prefix in front of the raw message
                    // text.
                    view.ShowMessage("エラーが発生しました。ダウンロードを中断します。\n" + e.Message);
                    SuspendDownload();
                }

                //ダウンロード可否の判定
                CheckDownloadable();
            }
        }

        /// <summary>
        /// 入検ファイルダウンロード画面を開く.
        /// </summary>
        public async Task OpenInspectionDownloadView()
        {
            //キャンセルを押した場合、処理を抜ける
            IFileDownloadView downloadView = view.OpenInspectionDownloadView(view.InspectionDirectoryTree.SelectedDirectory);
            // Same flow as the backup download, but driven by the inspection tree and its dialog;
            // both paths build a FileJob.
            if (downloadView.DialogResult == DialogResult.OK)
            {
                try
                {
                    OpenProgressView();

                    FileJob _job = new FileJob(downloadView.CurrentPath, downloadView.Settings);

                    //レジューム用情報の保存
                    SuspendFileManager.Save(new SuspendFile(_job));

                    await _job.Start(jobManager, request.Resource);
                }
                catch (IOException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (HttpRequestException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (Exception e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage("エラーが発生しました。ダウンロードを中断します。\n" + e.Message);
                    SuspendDownload();
                }

                //ダウンロード可否の判定
                CheckDownloadable();
            }
        }

        /// <summary>
        /// 電気工事ダウンロード画面を開く.
        /// </summary>
        public async Task OpenDennoDownloadView()
        {
            //キャンセルを押した場合、処理を抜ける
            IDennoDownloadView downloadView = view.OpenDennoDownloadView(view.DennoTeamTree.SelectedTeam);
            if (downloadView.DialogResult == DialogResult.OK)
            {
                try
                {
                    // Unlike the two file downloads, this path saves no suspend file before Start.
                    OpenProgressView();

                    // ダウンロード先ディレクトリの再構築
                    await view.DennoTeamTree.SelectedTeam.CreateTeamFolder(request.Resource);

                    // The team folder structure has just been rebuilt from the server, so the
                    // DennoJob is created against fresh folder data.
                    DennoJob _job = new DennoJob(downloadView.CurrentPath, downloadView.Settings);

                    await _job.Start(jobManager, request.Resource);
                }
                catch (IOException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (HttpRequestException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (Exception e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage("エラーが発生しました。ダウンロードを中断します。\n" + e.Message);
                    SuspendDownload();
                }

                //ダウンロード可否の判定
                CheckDownloadable();
            }
        }

        /// <summary>
        /// ダウンロードを中断.
        /// </summary>
        public void SuspendDownload()
        {
            // Also called by every error handler in this class to halt the job manager after a
            // failure.
            jobManager.Suspend();
        }

        /// <summary>
        /// ダウンロードを中止するか確認.
        /// </summary>
        public void ConfirmAbortDownload()
        {
            // The && short-circuits, so the confirmation dialog appears only while a job is
            // running.
            if (jobManager.IsBusy && view.ShowConfirmDownloadAbortMessage() == DialogResult.Yes)
            {
                jobManager.Abort();
            }
        }

        /// <summary>
        /// 進捗状況確認画面を開く.
        /// </summary>
        public void OpenProgressView()
        {
            view.OpenProgressView();
        }

        /// <summary>
        /// 再開画面を開く
        /// </summary>
        public async Task OpenRestartView()
        {
            try
            {
                // Loads the job saved in the suspend file; the catches below report XmlException
                // and InvalidOperationException with suspend-file messages rather than the raw
                // text.
                AbstractJob job = SuspendFileManager.Load().Job;
                IRestartView restartView = view.OpenRestartView(job);

                // Yes resumes, Cancel leaves the saved job untouched and No deletes it; any other
                // result falls through to the CheckDownloadable call at the end.
                if (restartView.DialogResult == DialogResult.Yes)
                {
                    // Every suspended action and the job itself are pointed at the folder chosen
                    // in the restart dialog, so a changed destination applies to the remaining
                    // work.
                    foreach (AbstractAction action in job.SuspendActions)
                    {
                        action.SetCurrentPath(restartView.CurrentPath);
                    }
                    job.CurrentPath = restartView.CurrentPath;

                    // The progress view and bar are switched on before the team lookup and sync
                    // below.
                    OpenProgressView();
                    view.IsProgressEnable = true;
                    CheckDownloadable();

                    //再開時のTeam情報の取得
                    int teamIndex = BpApplication.LoginMember.Teams.IndexOf(new Team(job.GetSettings().Team.Id));
                    // IndexOf matches by Team equality against a Team built only from the saved
                    // Id; a result of -1 means no matching team in the member's list and raises
                    // ArgumentException, which the generic catch reports.
                    if (teamIndex != -1)
                    {
                        // The team folder is rebuilt only when its Status is not Structed, so an
                        // already loaded team is not fetched again.
                        Team _currentTeam = BpApplication.LoginMember.Teams[teamIndex];
                        //ディレクトリ、ファイル情報を取得済みか
                        if (_currentTeam.Status != TeamFolderStatus.Structed)
                        {
                            // ダウンロード先ディレクトリの再構築
                            await _currentTeam.CreateTeamFolder(request.Resource);
                        }
                        // A DennoJob syncs asynchronously using a newly created
                        // HttpResourceRequest, while other job types sync synchronously from the
                        // team structure.
                        if (job.GetType() == typeof(DennoJob))
                        {
                            await ((DennoJob)job).SyncDennoData(_currentTeam, new Commons.Request.HttpResourceRequest());
                        }
                        else
                        {
                            job.SyncTeamData(_currentTeam);
                        }
                    }
                    else
                    {
                        throw new ArgumentException("無効なチームです.");
                    }

                    //設定情報の検証
                    // The settings are validated only after the team data has been synced, so the
                    // check sees the current server state. If any errors come back, the job is not
                    // started and the suspend file is left as it was.
                    List<ErrorMessage> errorMessages = job.GetSettings().Validate();
                    // The suspend file is rewritten with the resynced job before Start, so it
                    // holds the new path and refreshed team data.
                    if (errorMessages.Count == 0)
                    {
                        //レジューム用情報の保存
                        SuspendFileManager.Save(new SuspendFile(job));

                        await job.Start(jobManager, request.Resource);
                    }
                    else
                    {
                        view.OpenValidateView(errorMessages);
                    }
                }
                else if (restartView.DialogResult == DialogResult.Cancel)
                {
                    CheckDownloadable();
                }
                //中止 : 中断データを破棄する
                else if (restartView.DialogResult == DialogResult.No)
                {
                    // No discards the saved job before the buttons are recomputed.
                    SuspendFileManager.Delete();
                    CheckDownloadable();
                }
            }
            catch (HttpRequestException e)
            {
                BpApplication.Log.Error(e.Message, e);
                view.ShowMessage(e.Message);
                SuspendDownload();
            }
            catch (XmlException e) //レジューム情報ファイル不正
            {
                BpApplication.Log.Error(e.Message, e);
                // XmlException and TaskCanceledException show the same timeout resource message;
                // InvalidOperationException below shows the broken-file message instead.
                view.ShowMessage(Properties.Resources.ServerFileTimeout);
                SuspendDownload();
            }
            catch (TaskCanceledException e)
            {
                BpApplication.Log.Error(e.Message, e);
                view.ShowMessage(Properties.Resources.ServerFileTimeout);
                SuspendDownload();
            }
            catch (InvalidOperationException e) //レジューム情報ファイル不正
            {
                BpApplication.Log.Error(e.Message, e);
                view.ShowMessage(Properties.Resources.SuspendFileBroken);
                SuspendDownload();
            }
            catch (IOException e) //ファイルが配置されているClientドライブが解除された
            {
                BpApplication.Log.Error(e.Message, e);
                view.ShowMessage(e.Message);
                SuspendDownload();
            }
            catch (Exception e)
            {
                // Any other failure, including the invalid-team ArgumentException, shows the
                // unknown-error resource followed by the exception text.
                BpApplication.Log.Error(e.Message, e);
                view.ShowMessage(Properties.Resources.ServerFileUnknown + "\n" + e.Message);
                SuspendDownload();
            }

            //ダウンロード可否の判定
            CheckDownloadable();
        }

        /// <summary>
        /// 結果確認画面を開く.
        /// </summary>
        /// <param name="job">ジョブ</param>
        /// <param name="result">ジョブ処理結果</param>
        public async Task OpenResultView(AbstractJob job, JobResult result)
        {
            // Only Retry starts a new run; any other result returns at once and leaves the suspend
            // file in place.
            if (view.OpenResultView(job, result.Failes).DialogResult == DialogResult.Retry)
            {
                try
                {
                    //jobの更新
                    AbstractJob newJob = SuspendFileManager.Load().Job;
                    // The job is reloaded from the suspend file rather than reused, but keeps the
                    // destination path of the run that just ended.
                    newJob.CurrentPath = job.CurrentPath;

                    //再開時のTeam情報の取得
                    int teamIndex = BpApplication.LoginMember.Teams.IndexOf(new Team(newJob.GetSettings().Team.Id));
                    if (teamIndex != -1)
                    {
                        Team _currentTeam = BpApplication.LoginMember.Teams[teamIndex];

                        //ディレクトリ、ファイル情報を取得済みか
                        if (_currentTeam.Status != TeamFolderStatus.Structed)
                        {
                            // Unlike OpenRestartView, a retry does not rebuild a team whose
                            // folders are not Structed; it throws, and the generic catch reports
                            // it.
                            throw new InvalidOperationException("データが構築されていないチームを選択しました.");
                        }

                        // The job is synced with the team data and saved again, so a later
                        // suspension resumes from the refreshed job.
                        newJob.SyncTeamData(_currentTeam);

                        //レジューム用情報の再保存
                        SuspendFileManager.Save(new SuspendFile(newJob));
                    }
                    else
                    {
                        throw new ArgumentException("無効なチームです.");
                    }

                    // Start is awaited, so exceptions raised after its first await also reach the
                    // handlers below.
                    await newJob.Start(jobManager, request.Resource);
                }
                catch (IOException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (HttpRequestException e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(e.Message);
                    SuspendDownload();
                }
                catch (Exception e)
                {
                    BpApplication.Log.Error(e.Message, e);
                    view.ShowMessage(Properties.Resources.ServerFileUnknown + "\n" + e.Message);
                    SuspendDownload();
                }
            }
        }

        /// <summary>
        /// ジョブ開始時に発生する処理
        /// </summary>
        private void jobManager_JobStarted()
        {
            // Runs at every job start, including restarts and retries; the bar is reset to zero
            // and the buttons follow the manager's current IsBusy.
            view.StatusInfo = Properties.Resources.InfoDownloading;
            CheckDownloadable();
            view.IsProgressEnable = true;
            view.DownloadProgress = 0;
        }

        /// <summary>
        /// ジョブ進捗状況に変更があった時に発生する処理
        /// </summary>
        /// <param name="progress">ジョブの進捗状況</param>
        private void jobManager_JobProgressChanged(IJobProgress progress)
        {
            // Values above 100 are clamped, so 103 is displayed as 100; values up to 100 are
            // passed through unchanged.
            if (progress.JobPercentage.ToValue() > 100)
            {
                view.DownloadProgress = 100;
                return;
            }
            view.DownloadProgress = progress.JobPercentage.ToValue();
        }

        /// <summary>
        /// ジョブ完了時に発生する処理
        /// </summary>
        /// <param name="job">終了したジョブ</param>
        /// <param name="result">ジョブ処理結果</param>
        private void jobManager_JobCompleted(AbstractJob job, JobResult result)
        {
            view.StatusInfo = Properties.Resources.InfoDownloadCompleted;
            // A finished job needs no resume data, so the suspend file is deleted before
            // CheckDownloadable reads SuspendFileManager.IsExistFile.
            SuspendFileManager.Delete();
            view.DownloadProgress = 100;
            CheckDownloadable();
            view.ShowMessage(Properties.Resources.DownloadSuccess);
        }

        /// <summary>
        /// ジョブが不完全な状態で終了した時に発生する処理
        /// </summary>
        /// <param name="job">終了したジョブ</param>
        /// <param name="result">ジョブ処理結果</param>
        private void jobManager_JobInCompleted(AbstractJob job, JobResult result)
        {
            // An incomplete run keeps its suspend file and hands off to OpenResultView, whose
            // Retry reloads the job from it.
            view.DownloadProgress = 100;
            view.StatusInfo = Properties.Resources.InfoDownloadInCompleted;
            CheckDownloadable();

            OpenResultView(job, result);
        }

        /// <summary>
        /// ジョブが中断された時に発生する処理
        /// </summary>
        /// <param name="obj">ジョブ中断時の進捗状態</param>
        private void jobManager_JobSuspended(IJobProgress obj)
        {
            // IsAbortEnable is forced off after CheckDownloadable, overriding its value even if
            // IsBusy still reads true at this point.
            view.StatusInfo = Properties.Resources.InfoDownloadSuspended;
            CheckDownloadable();
            view.IsAbortEnable = false;
        }

        /// <summary>
        /// ジョブが中止された時に発生する処理
        /// </summary>
        /// <param name="obj">ジョブ終了時の進捗状態</param>
        private void jobManager_JobAborted(IJobProgress obj)
        {
            // An abort shows an error-styled message box and, unlike a suspension, deletes the
            // suspend file so no resume data remains.
            view.StatusInfo = Properties.Resources.InfoDownloadAborted;
            view.ShowMessage(Properties.Resources.DownloadAbort, "ダウンロードの中止", MessageBoxIcon.Error);

            SuspendFileManager.Delete();
            CheckDownloadable();
        }

        //メソッド
        /// <summary>
        /// ダウンロード可否のチェック処理.
        /// </summary>
        public void CheckDownloadable()
        {
            // Without a member, all four buttons are turned off whatever the tab or job state, and
            // the method returns early.
            if (BpApplication.LoginMember == null)
            {
                view.IsAbortEnable = false;
                view.IsSuspendEnable = false;
                view.IsDownloadEnable = false;
                view.IsRestartDownloadEnable = false;
                return;
            }

            // Tabs are compared by reference and only the selected tab's block sets
            // IsDownloadEnable; if none of the three matches, the previous value stays.
            if (view.SelectedTab == view.BackupDownloadTab)
            {
                Models.FileSystem.Directories.Directory selectedDirectory = view.FileDirectoryTree.SelectedDirectory;
                if (!jobManager.IsBusy && selectedDirectory != null && selectedDirectory.IsDownloadable)
                {
                    view.IsDownloadEnable = true;
                }
                else
                {
                    view.IsDownloadEnable = false;
                }
            }

            if (view.SelectedTab == view.InspectionDownloadTab)
            {
                Models.FileSystem.Directories.Directory selectedDirectory = view.InspectionDirectoryTree.SelectedDirectory;
                if (!jobManager.IsBusy && selectedDirectory != null && selectedDirectory.IsDownloadable)
                {
                    view.IsDownloadEnable = true;
                }
                else
                {
                    view.IsDownloadEnable = false;
                }
            }

            if (view.SelectedTab == view.DennoTab)
            {
                // The Denno tree's SelectedTeam is held as a Directory, so teams go through the
                // same null and IsDownloadable checks as folders.
                Models.FileSystem.Directories.Directory selectedDirectory = view.DennoTeamTree.SelectedTeam;
                if (!jobManager.IsBusy && selectedDirectory != null && selectedDirectory.IsDownloadable)
                {
                    view.IsDownloadEnable = true;
                }
                else
                {
                    view.IsDownloadEnable = false;
                }
            }

            // Restart needs both an idle manager and an existing suspend file.
            if (!jobManager.IsBusy && SuspendFileManager.IsExistFile)
            {
                view.IsRestartDownloadEnable = true;
            }
            else
            {
                view.IsRestartDownloadEnable = false;
            }

            // Abort and suspend follow IsBusy directly: both are on while a job runs and both are
            // off otherwise.
            if (jobManager.IsBusy)
            {
                view.IsAbortEnable = true;
                view.IsSuspendEnable = true;
            }
            else
            {
                view.IsAbortEnable = false;
                view.IsSuspendEnable = false;
            }
        }
    }
}
