/*
 * Same members as IRestartView but a separate type, so a class that implements one does not
 * satisfy the other unless it declares both.
 */
using System.Windows.Forms;
using BpDownloader.Commons.MessageService;

namespace BpDownloader.Forms.Restart
{
    public interface IRestartView_uploadMode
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
