/*
 * Holds one authorize and one resource request object given at construction and cancels both
 * together.
 */
namespace BpDownloader.Commons.Request
{
    public class Request : IRequest
    {
        public IAuthorizeRequest Authorize { get; private set; }

        public IResourceRequest Resource { get; private set; }

        public Request(IAuthorizeRequest authorizeRequest, IResourceRequest resourceRequest)
        {
            this.Authorize = authorizeRequest;
            this.Resource = resourceRequest;
        }

        public void RequestCancel()
        {
            // Cancels authorize before resource. Both objects must be non-null, as the constructor
            // does not check them.
            this.Authorize.RequestCancel();
            this.Resource.RequestCancel();
        }
    }
}
