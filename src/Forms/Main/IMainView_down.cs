/*
 * A smaller main window with one tree and browser pair, the backup tab, a single download flag and
 * the same message members as IMainView. Its progress factory returns IProgressView_downMode,
 * which adds finish and restart flags. Its backup download view is opened with a File as well as a
 * Directory.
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
    public interface IMainView_down
    {
        DirectoryTree FileDirectoryTree { get; }
        DirectoryBrowser FileDirectoryBrowser { get; }

        bool IsDownloadEnable { get; set; }

        string StatusInfo { get; set; }
        int DownloadProgress { get; set; }

        TabPage SelectedTab { get; set; }

        TabPage BackupDownloadTab { get; }

        void Reset();
        void ShowMessage(string message);
        void ShowMessage(string message, string subTitle);
        void ShowMessage(string message, string subTitle, MessageBoxIcon icon);
        DialogResult ShowConfirmDownloadAbortMessage();
        DialogResult ShowConfirmLogoutMessage();

        ILoginView OpenLoginView(IRequest request);
        IProgressView_downMode OpenProgressView();
        /// <summary>
        /// File here is the alias declared in the usings,
        /// BpDownloader.Models.FileSystem.Files.File, not System.IO.File.
        /// </summary>
        IFileDownloadView OpenBackupDownloadView(Directory dir, File file);
        IRestartView OpenRestartView(AbstractJob job);
        IResultView OpenResultView(AbstractJob job, List<ActionResult> results);
        void OpenValidateView(List<ErrorMessage> messages);
    }
}
