/*
 * The same one-method interface as IValidateView, declared separately for upload.
 */
namespace BpDownloader.Forms.Validate
{
    public interface IValidateView_uploadMode
    {
        void AddRow(string reason);
    }
}
