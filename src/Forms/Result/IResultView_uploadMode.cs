/*
 * Same members as IResultView, declared as its own interface for the upload mode.
 */
using System.Windows.Forms;

namespace BpDownloader.Forms.Result
{
    public interface IResultView_uploadMode
    {			
        DialogResult DialogResult { get; set; }
        void AddResultRow(string filePath, string fileName, string reason, string solution);
        void ShowException(string message);
    }
}
