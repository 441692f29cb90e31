/*
 * Events for a whole job. JobStarted carries nothing, completion and incomplete completion each
 * carry the job and its JobResult, and progress, suspend and abort each carry an IJobProgress
 * snapshot.
 */
using System;
using BpDownloader.Models.Download.Job.Progress;
using BpDownloader.Models.Download.Job.Result;

namespace BpDownloader.Models.Download.Job
{
    public interface IJobEvent
    {
        event Action JobStarted;
        event Action<AbstractJob, JobResult> JobCompleted;
        event Action<AbstractJob, JobResult> JobInCompleted;

        event Action<IJobProgress> JobProgressChanged;
        event Action<IJobProgress> JobSuspended;
        event Action<IJobProgress> JobAborted;

    }
}
