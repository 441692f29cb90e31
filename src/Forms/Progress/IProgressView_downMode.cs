/*
 * Has the same members as IProgressView plus two writable flags, DownloadFinish and
 * DownloadReStart. The two interfaces share no base type, so code written for one cannot be handed
 * the other.
 */
using BpDownloader.Forms.Result;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Result;

namespace BpDownloader.Forms.Progress
{
    public interface IProgressView_downMode
    {
        bool IsActive { get; }

        int Percentage { get; set; }
        bool IsMarqueeBar { get; set; }

        bool DownloadFails { get; set; }
        /// <summary>
        /// Both flags can be set, so the caller can mark the view as finished or restarted.
        /// </summary>
        bool DownloadFinish { get; set; }
        bool DownloadReStart { get; set; }
        string DownloadStatus { get; set; }
        string RemainTime { get; set; }
        string BytePerSecond { get; set; }
        string DownloadFilePath { get; set; }

        string DownloadCount { get; set; }
        string SuccessDownloadCount { get; set; }
        string SkippedDownloadCount { get; set; }
        string FailedDownloadCount { get; set; }

        void OpenResultView(AbstractJob job, JobResult result);
    }
}
