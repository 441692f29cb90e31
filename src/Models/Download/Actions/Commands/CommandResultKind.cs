/*
 * The outcome passed along with IReceiver.Completed: OK, FAILED or RETRY.
 */
namespace BpDownloader.Models.Download.Actions.Commands
{
    public enum CommandResultKind
    {
        OK,
        FAILED,
        RETRY,
    }
}
