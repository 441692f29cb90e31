/*
 * A main window for uploading: one directory tree, a directory name that can be read and written,
 * an upload flag, message boxes, login and validation dialogs, and a factory that opens upload
 * progress for a Directory.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Progress;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.UserControls;

namespace BpDownloader.Forms.Main
{
    public interface IMainView_upload
    {
        DirectoryTree FileDirectoryTree { get; }
        string DirectoryName { get; set; }
        bool IsUploadEnable { get; set; }

        void Reset();
        void ShowMessage(string message);
        void ShowMessage(string message, string subTitle);
        void ShowMessage(string message, string subTitle, MessageBoxIcon icon);
        /// <summary>
        /// Takes an IRequest, the same way the download main views open their login.
        /// </summary>
        ILoginView OpenLoginView(IRequest request);
        /// <summary>
        /// Opens the upload progress view for the given directory.
        /// </summary>
        IProgressView_uploadMode OpenUploading(Directory dir);
        void OpenValidateView(List<ErrorMessage> messages);
    }
}
