/*
 * A restart dialog that shows a team name and a local path, asks the user to confirm an abort,
 * opens a folder picker the caller supplies, and reports an invalid path.
 */
using System.Windows.Forms;
using BpDownloader.Commons.MessageService;

namespace BpDownloader.Forms.Restart
{
    public interface IRestartView
    {
        IMessageService MessageService { get; set; }

        string TeamName { get; set; }
        string CurrentPath { get; set; }
        DialogResult DialogResult { get; set; }

        DialogResult ShowConfirmAbort();
        DialogResult ShowLocalPathDialog(FolderBrowserDialog fbd);
        void ShowInvalidPath();
    }
}
