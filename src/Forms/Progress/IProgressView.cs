/*
 * A progress window for a download job, with a percentage or marquee bar, and status, rate,
 * remaining time and current path as text. It has four counters kept as strings and a way to open
 * the result view for a job and its JobResult.
 */
using BpDownloader.Forms.Result;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Result;

namespace BpDownloader.Forms.Progress
{
    public interface IProgressView
    {
        bool IsActive { get; }

        int Percentage { get; set; }
        bool IsMarqueeBar { get; set; }

        bool DownloadFails { get; set; }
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
