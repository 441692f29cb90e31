/*
 * A validation list that gains one row for each reason string it is given.
 */
namespace BpDownloader.Forms.Validate
{
    public interface IValidateView
    {
        void AddRow(string reason);
    }
}
