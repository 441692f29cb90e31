/*
 * Pairs an action with its BytePercentage progress; this is what ProgressChanged carries.
 */
using BpDownloader.Models.Download.Unit;

namespace BpDownloader.Models.Download.Actions.Progress
{
    public interface IActionProgress
    {
        AbstractAction Action { get; }
        BytePercentage Progress { get; }
    }
}
