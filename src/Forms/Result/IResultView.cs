/*
 * A result dialog built from rows of path, name, reason and solution, plus a way to show an
 * exception message.
 */
using System.Windows.Forms;

namespace BpDownloader.Forms.Result
{
    public interface IResultView
    {			
        DialogResult DialogResult { get; set; }
        void AddResultRow(string filePath, string fileName, string reason, string solution);
        void ShowException(string message);
    }
}
