/*
 * Outcome codes for an action, from OK through server, network and delete failures. NONE is value
 * 0, so it is the default when nothing is set.
 */
namespace BpDownloader.Models.Download.Actions.Result
{
    public enum ActionResultKind
    {
        NONE,
        OK,
        NOT_FOUND,
        INTERNAL_SERVER_ERROR,
        CONNECT_FAILURE,
        NETWORK_ERROR,
        CANNOT_DELETE,
        UNKNOWN
    }
}
