/*
 * Bundles the authorize and resource request objects so one call can cancel both.
 */
namespace BpDownloader.Commons.Request
{
    public interface IRequest
    {
        IAuthorizeRequest Authorize { get; }

        IResourceRequest Resource { get; }

        void RequestCancel();
    }
}
