/*
 * Three presenters drive a progress window. The upload presenter picks the first non-hidden file
 * in the folder named by the second command-line argument. It posts that file to the server's
 * file-cabinet endpoint for a target directory, deletes the local copy once the post returns, and
 * lets stopUploading cancel the post from another thread. The two download presenters set initial
 * texts on a view, subscribe to the six events of an IJobEvent, and rewrite the view's percentage,
 * counters and status as those events arrive. They use the view's DownloadFails flag differently,
 * and that flag decides whether OpenResultView shows the stored job and result.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Progress;
using BpDownloader.Models.Download.Job.Result;
using BpDownloader.Properties;
using System;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;

namespace BpDownloader.Forms.Progress
{
    /// <summary>
    /// アップロードモード時のプレゼンター
    /// </summary>
    public class ProgressPresenter_uploadMode
    {
        /// <summary>
        /// アップロードモード時のビュー
        /// </summary>
        private IProgressView_uploadMode view;
        /// <summary>
        /// Held by Upload for the whole upload, so an Upload call on the same presenter from
        /// another thread waits until the running one has finished.
        /// </summary>
        private object syncObject;
        /// <summary>
        /// One WebClient is shared by Upload and stopUploading; calling CancelAsync on it is what
        /// aborts the upload that Upload is blocked on.
        /// </summary>
        private DownloadWebClient client;
        /// <summary>
        /// Filled in by Upload with the chosen file's details; Name is assigned twice there, and
        /// the value that stays is the full path.
        /// </summary>
        private FcFile fcfile;//uploadする対象

        /// <summary>
        /// アップロードモード時のプレゼンター
        /// </summary>
        /// <param name="view">ビュー</param>
        public ProgressPresenter_uploadMode(IProgressView_uploadMode view)
        {
            this.view = view;
            syncObject = new object();
            client = new DownloadWebClient();
            fcfile = new FcFile();
        }

        /// <summary>
        /// Blocks the calling thread until the post finishes, fails or is cancelled. The command
        /// line must have at least two arguments after the executable: reading index 2 happens
        /// before the try, so a missing argument throws to the caller. Failures inside the try are
        /// logged and close the view instead of propagating.
        /// </summary>
        public void Upload(Directory dir)
        {
           
            // Index 0 of GetCommandLineArgs is the executable, so index 2 is the second user
            // argument, a folder path. FolderSearch returns an empty string when that folder has
            // no non-hidden file.
            string filePath = FolderSearch(Path.GetFullPath(Environment.GetCommandLineArgs()[2]));
            BpApplication.Log.Info($"{filePath}をアップロードします。");
            
            try
            {
                // stopUploading does not take this lock, so a stop request reaches the upload
                // that is waited on below.
                lock (syncObject)
                {
                   
                    //アップロード先のフォルダの取得とファイルの取得。
                   
                    Folder folder = new Folder();
                    // When dir is not a Folder, folder stays a freshly created Folder, and its
                    // default Id is what goes into targetFolderId.
                    if (dir is Folder)
                    {
                        folder = (Folder)dir;
                    }

                    Cabinet cabinet = new Cabinet();
                    // Example: for cabinet > folderA > folderB, starting at folderB yields
                    // folderA, whose Parent is the cabinet. A parent that is not a Cabinet makes
                    // this cast throw, which ends in the general catch.
                    cabinet = (Cabinet)getFirstFolderDirectory(dir).Parent;

                    // If filePath is empty, the FileInfo constructor throws ArgumentException,
                    // which also ends in the general catch.
                    FileInfo inf = new FileInfo(filePath);

                    // Assigning Normal replaces every attribute, not only read-only. This happens
                    // before the upload, so the file is no longer read-only when it is deleted
                    // afterwards.
                    if((inf.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        inf.Attributes= FileAttributes.Normal;                        
                    }

                    //管理用のファイルのところにファイル情報を登録
                    fcfile.Name = inf.Name;
                    fcfile.Parent = dir;
                    fcfile.FileSize = inf.Length;
                    fcfile.ViewName = filePath;
                    fcfile.TeamId = dir.TeamId;


                    //コネクション
                    fcfile.Name = filePath;

                    client.Headers.Add("User-Agent", BpApplication.UserAgent);

                    // tm_code carries the team of dir, itm_code the cabinet found above, and
                    // targetFolderId the folder id, so all three depend on the directory passed
                    // in.
                    Uri url = new Uri(BpApplication.Protocol + "://" + BpApplication.ServerName + "/auth/filecabinet/files?tm_code=" + $"{dir.TeamId}" + "&itm_code=" + $"{cabinet.Id}" + "&targetFolderId=" + $"{folder.Id}")
                        ;

                    // Waits until the server responds and throws on failure or on a stop
                    // (CancelAsync), so the local file is deleted only after a successful upload.
                    client.UploadFileTaskAsync(url, "POST", filePath).GetAwaiter().GetResult();

                    //filesystemがあるのでnamespaceの方が使いやすい
                    FileSystem.DeleteFile(filePath);

                    // Reached only if both the upload and the delete returned without throwing.
                    BpApplication.Log.Info("正常にアップロードしました。" + filePath);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // All three handlers do the same thing: log the message with the exception and
                // close the view. A cancellation by stopUploading also lands in one of them.
                BpApplication.Log.Error(ex.Message, ex);
                view.CloseForm();
            }
            catch (IOException ex)
            {
                BpApplication.Log.Error(ex.Message, ex);
                view.CloseForm();
            }
            catch (Exception ex)
            {
                BpApplication.Log.Error(ex.Message, ex);
                view.CloseForm();
            }
        }

        //stopボタンでのアップロードを止める処理
        public void stopUploading()
        {
            // The lock is not taken: Upload holds it while it waits for the upload, which
            // CancelAsync cancels.
            client.CancelAsync();
        }

        //アップロードするフォルダ内のファイルを検索→隠しファイル以外が見つかったら
        //そのファイルのパスを取得する。
        public string FolderSearch(string dir)
        {
            // Lists only files directly inside dir, not in subfolders. A missing folder throws
            // DirectoryNotFoundException, an IOException that Upload catches.
            string[] files = System.IO.Directory.GetFiles(dir);

            if (files.Length != 0)
            {
                foreach (string file in files)
                {
                    // The first file in array order that lacks the Hidden attribute wins, and any
                    // later files are ignored.
                    if (((System.IO.File.GetAttributes(file) & FileAttributes.Hidden) != FileAttributes.Hidden))
                    {
                        return file;
                    }
                }
            }
            // Returned both when the folder is empty and when every file in it is hidden.
            return "";
        }

        //一番親のフォルダ→キャビネットのディレクトリを返します。
        public Directory getFirstFolderDirectory(Directory dir)
        {
            // Climbs while the parent is a Folder, returning the topmost Folder in the chain. If
            // dir's own parent is not a Folder, dir itself is returned.
            Directory directory = dir;

            while (directory.Parent is Folder)
            {
                directory = directory.Parent;
            }

            return directory;
        }

        /// <summary>
        /// アップロードしたファイルの削除
        /// </summary>
        public void deleteFile()
        {
               // Searches the folder again at call time, so it deletes whichever non-hidden file
               // comes first at that moment. With none, File.Delete receives an empty string and
               // throws ArgumentException, which is not caught here.
               System.IO.File.Delete(FolderSearch(Path.GetFullPath(Environment.GetCommandLineArgs()[2])));
        }
    }

    /// <summary>
    /// ダウンロードモード時のプレゼンター
    /// </summary>
    public class ProgressPresenter_downMode
    {
        /// <summary>
        /// ダウンロードモード時のビュー
        /// </summary>
        private IProgressView_downMode view;
        /// <summary>
        /// ジョブ
        /// </summary>
        private AbstractJob job;
        /// <summary>
        /// リザルト
        /// </summary>
        private JobResult result;

        /// <summary>
        /// ダウンロードモード時のプレゼンター
        /// </summary>
        /// <param name="view">ビュー</param>
        /// <param name="manager">ジョブイベント</param>
        public ProgressPresenter_downMode(IProgressView_downMode view, IJobEvent manager)
        {
            this.view = view;
            // The view starts with DownloadFails true. OpenResultView therefore opens the result
            // view even before any job has ended, passing the still-null job and result.
            view.Percentage = 0;
            view.DownloadFilePath = "";
            view.RemainTime = Resources.ProgressRemainTime + " " + Resources.Unknown;
            view.BytePerSecond = Resources.ProgressBytePerSecond + " " + Resources.Unknown;
            view.DownloadCount = Resources.DownloadCount + " " + Resources.Unknown;
            view.SuccessDownloadCount = Resources.SuccessDownloadCount + " 0";
            view.SkippedDownloadCount = Resources.SkipDownloadCount + " 0";
            view.FailedDownloadCount = Resources.FailedDownloadCount + " 0";
            view.DownloadStatus = Resources.ProgressDownload;
            view.DownloadFails = true;
            view.DownloadFinish = false;
            view.DownloadReStart = false;

            // Subscribing stores delegates to this presenter in manager, so manager keeps the
            // presenter reachable for as long as it lives.
            manager.JobStarted += manager_JobStarted;
            manager.JobProgressChanged += manager_JobProgressChanged;
            manager.JobCompleted += manager_JobCompleted;
            manager.JobInCompleted += manager_JobInCompleted;
            manager.JobAborted += manager_JobAborted;
            manager.JobSuspended += manager_JobSuspended;
        }

        /// <summary>
        /// リザルト画面の表示
        /// </summary>
        public void OpenResultView()
        {
            // DownloadFails is true after construction, job start and an incomplete job, and false
            // only after a completed job. job and result are assigned only in
            // manager_JobInCompleted.
            if (view.DownloadFails)
            {
                view.OpenResultView(job, result);
            }
        }

        /// <summary>
        /// ジョブ開始イベント
        /// </summary>
        private void manager_JobStarted()
        {
            // Same reset as the constructor except the status shows the constructing text. job and
            // result from an earlier incomplete run are not cleared.
            view.Percentage = 0;
            view.DownloadFilePath = "";
            view.RemainTime = Resources.ProgressRemainTime + " " + Resources.Unknown;
            view.BytePerSecond = Resources.ProgressBytePerSecond + " " + Resources.Unknown;
            view.DownloadCount = Resources.DownloadCount + " " + Resources.Unknown;
            view.SuccessDownloadCount = Resources.SuccessDownloadCount + " 0";
            view.SkippedDownloadCount = Resources.SkipDownloadCount + " 0";
            view.FailedDownloadCount = Resources.FailedDownloadCount + " 0";
            view.DownloadStatus = Resources.ProgressDownloadConstructing;
            view.DownloadFails = true;
            view.DownloadFinish = false;
            view.DownloadReStart = false;
        }

        /// <summary>
        /// ダウンロード状況進捗イベント
        /// </summary>
        /// <param name="progress">状況オブジェクト</param>
        private void manager_JobProgressChanged(Models.Download.Job.Progress.IJobProgress progress)
        {
            // Example: a value of 37 gives the status "downloading 37 ％" and turns the marquee
            // off. A value of 0 turns the marquee on because no measurable progress exists yet.
            view.Percentage = progress.JobPercentage.ToValue();

            if (progress.CurrentResource == null)
            {
                view.DownloadFilePath = "";
            }
            else
            {
                // The view path is the resource's view directory joined to its view name with a
                // backslash; a null resource shows an empty path.
                view.DownloadFilePath = progress.CurrentResource.GetViewDirectoryPath() + @"\" + progress.CurrentResource.GetViewName();
            }

            view.RemainTime = Resources.ProgressRemainTime + " " + progress.EstimationSecond.ToString();
            view.BytePerSecond = Resources.ProgressBytePerSecond + " " + progress.BytePerSecond.ToString();
            // Shows completed over total, for example "3 / 10" when three of ten resources are
            // done.
            view.DownloadCount = Resources.DownloadCount + " " + progress.JobResult.GetCompletedCount().ToString() + " / " + progress.JobResult.MaxDownloadResource.ToString();
            view.SuccessDownloadCount = Resources.SuccessDownloadCount + " " + progress.JobResult.Successes.Count.ToString();
            view.SkippedDownloadCount = Resources.SkipDownloadCount + " " + progress.JobResult.Skippes.Count.ToString();
            view.FailedDownloadCount = Resources.FailedDownloadCount + " " + progress.JobResult.Failes.Count.ToString();
            view.DownloadStatus = Resources.ProgressDownloading + " " + progress.JobPercentage.ToValue().ToString() + " ％";
            view.IsMarqueeBar = progress.JobPercentage.ToValue() == 0;

            // DownloadFails is set to false only by the completion handler, so a progress event
            // arriving after completion must not overwrite the finished status; the status is
            // put back to the completed text and the marquee is stopped.
            if (!view.DownloadFails)
            {
                view.DownloadStatus = Resources.ProgressDownloadCompleted;
                view.IsMarqueeBar = false;
            }
        }

        /// <summary>
        /// ジョブ中断イベント
        /// </summary>
        /// <param name="progress">状況オブジェクト</param>
        private void manager_JobAborted(Models.Download.Job.Progress.IJobProgress progress)
        {
            // Abort and suspend change only the status and the marquee. Counters and DownloadFails
            // keep their last values, so OpenResultView still behaves as before the abort.
            view.DownloadStatus = Resources.ProgressDownloadAborted;
            view.IsMarqueeBar = false;
        }

        /// <summary>
        /// ジョブ一時停止イベント
        /// </summary>
        /// <param name="progress">状況オブジェクト</param>
        private void manager_JobSuspended(Models.Download.Job.Progress.IJobProgress progress)
        {
            view.DownloadStatus = Resources.ProgressDownloadSuspended;
            view.IsMarqueeBar = false;
        }

        /// <summary>
        /// ジョブ完了イベント
        /// </summary>
        /// <param name="job">完了したジョブ</param>
        /// <param name="result">リザルトオブジェクト</param>
        private void manager_JobCompleted(AbstractJob job, JobResult result)
        {
            // Clearing DownloadFails makes OpenResultView do nothing afterwards. DownloadFinish
            // and DownloadReStart tell the view that the job ended cleanly and needs no restart.
            view.Percentage = 100;
            view.DownloadStatus = Resources.ProgressDownloadCompleted;
            view.DownloadFails = false;
            view.DownloadFinish = true;
            view.DownloadReStart = false;
            view.IsMarqueeBar = false;
        }

        /// <summary>
        /// ジョブ未完了イベント
        /// </summary>
        /// <param name="job">完了したジョブ</param>
        /// <param name="result">リザルトオブジェクト</param>
        private void manager_JobInCompleted(AbstractJob job, JobResult result)
        {
            // Stores the job and its result so OpenResultView can pass them to the view.
            // DownloadReStart true with DownloadFinish false marks the run as restartable rather
            // than finished.
            view.Percentage = 100;
            view.DownloadStatus = Resources.ProgressDownloadInCompleted;
            view.DownloadFails = true;

            this.job = job;
            this.result = result;

            view.DownloadReStart = true;
            view.DownloadFinish = false;
            view.IsMarqueeBar = false;
        }
    }

    /// <summary>
    /// Presenter driven by the same six job events, with the DownloadFails flag inverted relative
    /// to the download-mode presenter: it starts false and turns true only when a job ends
    /// incomplete. It never touches DownloadFinish or DownloadReStart.
    /// </summary>
    public class ProgressPresenter {
        /// <summary>
        /// view部分のインスタンス
        /// </summary>
        private IProgressView view;

        /// <summary>
        /// 終了時に表示する為
        /// </summary>
        private AbstractJob job;

        /// <summary>
        /// 終了時に表示する為
        /// </summary>
        private JobResult result;


        public ProgressPresenter(IProgressView view, IJobEvent manager) {
            this.view = view;
            this.view.Percentage = 0;
            this.view.DownloadFilePath = "";
            this.view.RemainTime = Resources.ProgressRemainTime + " " + Resources.Unknown;
            this.view.BytePerSecond = Resources.ProgressBytePerSecond + " " + Resources.Unknown;
            this.view.DownloadCount = Resources.DownloadCount + " " + Resources.Unknown;
            this.view.SuccessDownloadCount = Resources.SuccessDownloadCount + " 0";
            this.view.SkippedDownloadCount = Resources.SkipDownloadCount + " 0";
            this.view.FailedDownloadCount = Resources.FailedDownloadCount + " 0";
            this.view.DownloadStatus = Resources.ProgressDownload;
            // Starting false means OpenResultView does nothing until manager_JobInCompleted has
            // stored a job and a result.
            this.view.DownloadFails = false;

            manager.JobStarted += manager_JobStarted;
            manager.JobProgressChanged += manager_JobProgressChanged;
            manager.JobCompleted += manager_JobCompleted;
            manager.JobInCompleted += manager_JobInCompleted;
            manager.JobAborted += manager_JobAborted;
            manager.JobSuspended += manager_JobSuspended;
        }

        /// <summary>
        /// job終了時にダウンロード結果を表示する為
        /// ここで表示した方が楽だからココ
        /// </summary>
        public void OpenResultView() {
            // True only after an incomplete job, so job and result are non-null whenever the
            // result view is opened from here.
            if(view.DownloadFails) {
                view.OpenResultView(job, result);
            }
        }

        void manager_JobStarted() {
            this.view.Percentage = 0;
            this.view.DownloadFilePath = "";
            this.view.RemainTime = Resources.ProgressRemainTime + " " + Resources.Unknown;
            this.view.BytePerSecond = Resources.ProgressBytePerSecond + " " + Resources.Unknown;
            this.view.DownloadCount = Resources.DownloadCount + " " + Resources.Unknown;
            this.view.SuccessDownloadCount = Resources.SuccessDownloadCount + " 0";
            this.view.SkippedDownloadCount = Resources.SkipDownloadCount + " 0";
            this.view.FailedDownloadCount = Resources.FailedDownloadCount + " 0";
            this.view.DownloadStatus = Resources.ProgressDownloadConstructing;
            // Resets the flag for a new run but keeps job and result from any earlier incomplete
            // run.
            this.view.DownloadFails = false;
        }
        //>D/L中の情報を表示する関数
        void manager_JobProgressChanged(IJobProgress progress) {
            // Example: a value of 0 shows the marquee because no measurable progress exists yet;
            // 45 shows "downloading 45 ％" with a normal bar.
            this.view.Percentage = progress.JobPercentage.ToValue();
            if(progress.CurrentResource == null) {
                this.view.DownloadFilePath = "";
            }
            else {
                this.view.DownloadFilePath = progress.CurrentResource.GetViewDirectoryPath()
                    + "\\" + progress.CurrentResource.GetViewName();
            }
            this.view.RemainTime = Resources.ProgressRemainTime + " " + progress.EstimationSecond.ToString();
            this.view.BytePerSecond = Resources.ProgressBytePerSecond + " " + progress.BytePerSecond.ToString();
            this.view.DownloadCount = Resources.DownloadCount + " " +
                progress.JobResult.GetCompletedCount().ToString() + " / "
                + progress.JobResult.MaxDownloadResource.ToString()
                ;
            this.view.SuccessDownloadCount = Resources.SuccessDownloadCount + " "
                + progress.JobResult.Successes.Count.ToString();
            this.view.SkippedDownloadCount = Resources.SkipDownloadCount + " "
                + progress.JobResult.Skippes.Count.ToString();
            this.view.FailedDownloadCount = Resources.FailedDownloadCount + " "
                + progress.JobResult.Failes.Count.ToString();
            this.view.DownloadStatus = Resources.ProgressDownloading
                + " " + progress.JobPercentage.ToValue().ToString() + " ％";
            this.view.IsMarqueeBar = progress.JobPercentage.ToValue() == 0;

            // Once a job has been marked incomplete, any later progress event switches the status
            // back to the incomplete text and stops the marquee, overriding the downloading text
            // set above.
            if (this.view.DownloadFails) {
                this.view.DownloadStatus = Resources.ProgressDownloadInCompleted;
                this.view.IsMarqueeBar = false;
            }
        }

        /// <summary>
        /// jobが中断させた時に呼び出される
        /// </summary>
        /// <param name="progress"></param>
        void manager_JobAborted(IJobProgress progress) {
            // Only the status text and the marquee change; counters and DownloadFails stay as the
            // last events left them.
            this.view.DownloadStatus = Resources.ProgressDownloadAborted;
            this.view.IsMarqueeBar = false;
        }

        void manager_JobSuspended(IJobProgress progress) {
            // Same as an abort apart from the suspended status text.
            this.view.DownloadStatus = Resources.ProgressDownloadSuspended;
            this.view.IsMarqueeBar = false;
        }

        /// <summary>
        /// job終了時呼び出される
        /// </summary>
        /// <param name="job"></param>
        /// <param name="result"></param>
        void manager_JobCompleted(AbstractJob job, JobResult result) {
            // Ignores the job and result passed in. After a clean completion OpenResultView has
            // nothing to show because DownloadFails is false.
            this.view.Percentage = 100;
            this.view.DownloadStatus = Resources.ProgressDownloadCompleted;
            this.view.DownloadFails = false;
            this.view.IsMarqueeBar = false;
        }
        /// <summary>
        /// The only place job and result are stored. Setting DownloadFails here is what lets
        /// OpenResultView open the result view.
        /// </summary>
        void manager_JobInCompleted(AbstractJob job, JobResult result) {
            this.view.Percentage = 100;
            this.view.DownloadStatus = Resources.ProgressDownloadInCompleted;
            this.view.DownloadFails = true;
            this.view.IsMarqueeBar = false;
            this.job = job;
            this.result = result;
        }
    }
}
