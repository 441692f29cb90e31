/*
 * States a tree node can show: loading, request, parse or timeout failure, unknown, or no items.
 */
namespace BpDownloader.Models.TreeView
{
    public enum NodeInfoKind
    {
        LOADING,
        FAILED_REQUEST,
        FAILED_XML_PARSE,
        TIMEOUT,
        UNKNOWN,
        NO_ITEM,
        
    }
}
