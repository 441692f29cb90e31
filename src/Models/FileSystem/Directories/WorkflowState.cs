/*
 * Five workflow stages in declared order; NOT_STARTED is value 0 and so is the default.
 */
namespace BpDownloader.Models.FileSystem.Directories
{
    public enum WorkflowState
    {
        NOT_STARTED,

        WAITING_DECISION,

        WHILE_DECISION,

        APPROVED,

        CORRECTING


    }
}
