using System;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Progress;
using BpDownloader.Models.Download.Job.Result;
using BpDownloader.Properties;

namespace BpDownloader.Forms.Progress {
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


        /// <summary>
        /// The constructor sets the starting display itself, so the window shows sensible text
        /// before any job event arrives. The handlers it subscribes to assume the view is already
        /// set up.
        /// </summary>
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
            // The results view opens only when the last finished batch ended incomplete, because
            // only then are the job and result set for it.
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
            // A new batch begins with the constructing status, not the download status the
            // constructor uses. It also clears DownloadFails so a failure from the previous batch
            // does not carry over.
            this.view.DownloadStatus = Resources.ProgressDownloadConstructing;
            this.view.DownloadFails = false;
        }
        //>D/L中の情報を表示する関数
        void manager_JobProgressChanged(IJobProgress progress) {
            this.view.Percentage = progress.JobPercentage.ToValue();
            // There may be no current resource, for example between files, so the path is blanked
            // instead of reading a null resource.
            if(progress.CurrentResource == null) {
                this.view.DownloadFilePath = "";
            }
            else {
                this.view.DownloadFilePath = progress.CurrentResource.GetViewDirectoryPath()
                    + "\\" + progress.CurrentResource.GetViewName();
            }
            this.view.RemainTime = Resources.ProgressRemainTime + " " + progress.EstimationSecond.ToString();
            this.view.BytePerSecond = Resources.ProgressBytePerSecond + " " + progress.BytePerSecond.ToString();
            // Completed over total, for example "3 / 10". Skipped and failed items are counted
            // with the successes, as GetCompletedCount returns them.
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
            // The marquee shows while the percentage is still zero and no real fill can be drawn.
            // At 1 percent or more it switches to the normal bar.
            this.view.IsMarqueeBar = progress.JobPercentage.ToValue() == 0;

            // A failed batch keeps its failure status during later progress events. DownloadFails
            // is set only by the incomplete-batch handler and cleared at start or on clean
            // completion, so later events cannot overwrite the status or turn the marquee back on.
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
            this.view.DownloadStatus = Resources.ProgressDownloadAborted;
            this.view.IsMarqueeBar = false;
        }

        void manager_JobSuspended(IJobProgress progress) {
            this.view.DownloadStatus = Resources.ProgressDownloadSuspended;
            this.view.IsMarqueeBar = false;
        }

        /// <summary>
        /// job終了時呼び出される
        /// </summary>
        /// <param name="job"></param>
        /// <param name="result"></param>
        void manager_JobCompleted(AbstractJob job, JobResult result) {
            // The bar is forced to 100 because the last progress event may have reported less.
            this.view.Percentage = 100;
            this.view.DownloadStatus = Resources.ProgressDownloadCompleted;
            this.view.DownloadFails = false;
            this.view.IsMarqueeBar = false;
        }
        void manager_JobInCompleted(AbstractJob job, JobResult result) {
            this.view.Percentage = 100;
            this.view.DownloadStatus = Resources.ProgressDownloadInCompleted;
            this.view.DownloadFails = true;
            this.view.IsMarqueeBar = false;
            // The job and result are stored only here, so OpenResultView has data only after an
            // incomplete batch. After a clean completion they keep whatever an earlier incomplete
            // batch left, but OpenResultView ignores them because DownloadFails is false.
            this.job = job;
            this.result = result;
        }
    }
}
