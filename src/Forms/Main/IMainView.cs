/*
 * Declares what a main window offers to the code that drives it. There are three tree and browser
 * pairs, one for each tab, and on-off flags for the download, restart, suspend, abort and progress
 * commands. It also has a status line, a progress value, message and confirmation boxes, and
 * factory methods that open each child view and return it as an interface. Callers read and set
 * these members instead of reaching into form controls, so any window that implements the
 * interface can be used.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Download.DennoDownload;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Progress;
using BpDownloader.Forms.Restart;
using BpDownloader.Forms.Result;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.UserControls;
using File = BpDownloader.Models.FileSystem.Files.File;

namespace BpDownloader.Forms.Main
{
    public interface IMainView
    {
        DirectoryTree FileDirectoryTree { get; }
        DirectoryBrowser FileDirectoryBrowser { get; }
        DirectoryTree InspectionDirectoryTree { get; }
        DirectoryBrowser InspectionBrowser { get; }
        DennoTeamTree DennoTeamTree { get; }
        DennoConstractionBrowser DennoConstractionBrowser { get; }

        /// <summary>
        /// Each flag can be read and written, so the caller can both switch a command on and check
        /// its current state.
        /// </summary>
        bool IsDownloadEnable { get; set; }
        bool IsRestartDownloadEnable { get; set; }
        bool IsSuspendEnable { get; set; }
        bool IsAbortEnable { get; set; }
        bool IsProgressEnable { get; set; }

        string StatusInfo { get; set; }
        int DownloadProgress { get; set; }

        TabPage SelectedTab { get; set; }

        TabPage BackupDownloadTab { get; }
        TabPage InspectionDownloadTab { get; }
        TabPage DennoTab { get; }

        void Reset();
        void ShowMessage(string message);
        void ShowMessage(string message, string subTitle);
        void ShowMessage(string message, string subTitle, MessageBoxIcon icon);
        /// <summary>
        /// Both confirmations return the DialogResult, which the caller uses to decide whether to
        /// go on.
        /// </summary>
        DialogResult ShowConfirmDownloadAbortMessage();
        DialogResult ShowConfirmLogoutMessage();

        ILoginView OpenLoginView(IRequest request);
        IProgressView OpenProgressView();
        IFileDownloadView OpenBackupDownloadView(Directory dir);
        IFileDownloadView OpenInspectionDownloadView(Directory dir);
        IDennoDownloadView OpenDennoDownloadView(Team team);
        IRestartView OpenRestartView(AbstractJob job);
        IResultView OpenResultView(AbstractJob job, List<ActionResult> results);
        void OpenValidateView(List<ErrorMessage> messages);
    }
}
