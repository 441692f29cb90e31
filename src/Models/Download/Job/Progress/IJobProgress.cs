/*
 * A snapshot of a job: the job, the action being handled, the overall BytePercentage, its
 * JobResult, the transfer rate and the estimated seconds left.
 */
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Job.Result;
using BpDownloader.Models.Download.Unit;

namespace BpDownloader.Models.Download.Job.Progress
{
    public interface IJobProgress
    {
        AbstractJob Job { get; }
        AbstractAction CurrentResource { get; }
        BytePercentage JobPercentage { get; }
        JobResult JobResult { get; }
        Bps BytePerSecond { get; }
        EstimationSecond EstimationSecond { get; }
        
    }
}
