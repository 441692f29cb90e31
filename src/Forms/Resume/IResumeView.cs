/*
 * Base for resume dialogs: a message service, a team name and path to show, a dialog result, and a
 * notice for an invalid path.
 */
using System.Windows.Forms;
using BpDownloader.Commons.MessageService;

namespace BpDownloader.Forms.Resume
{
    public interface IResumeView
    {
        IMessageService MessageService { get; set; }

        string CurrentPath { get; set; }
        DialogResult DialogResult { get; set; }
        string TeamName { get; set; }
        void ShowInvalidPath();
    }
}
