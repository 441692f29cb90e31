/*
 * A small upload progress view that reports whether it is active and can be closed.
 */
namespace BpDownloader.Forms.Progress
{
    public interface IProgressView_uploadMode
    {
        bool IsActive { get;}

        void CloseForm ();
    }
}
