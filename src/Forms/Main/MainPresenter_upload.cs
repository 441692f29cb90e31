/*
 * Drives the upload side of the main window: logging in and out through the shared request object,
 * showing the directory selected in the tree, and opening the upload view. Login success is read
 * from BpApplication.LoginMember after the modal login view returns, and upload is enabled only
 * when the selected directory is a Folder. Opening the upload view logs out and ends the process.
 * FolderSearch returns the first non-hidden file of a local directory.
 */
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Models.Download.Job;
using BpDownloader.Forms.Progress;
using BpDownloader.Properties;
using Microsoft.VisualBasic;
using System;
using System.Net.Http;
using System.Windows.Forms;
using BpDownloader.Models.FileSystem.Directories;

namespace BpDownloader.Forms.Main
{
    public class MainPresenter_upload
    {
        /// <summary>
        /// Presenterのコンストラクタ
        /// </summary>
        /// <param name="request"></param>
        /// <param name="view"></param>
        public MainPresenter_upload(IRequest request, ProgressPresenter_uploadMode jobUpload, IMainView_upload view)
        {
            this.request = request;
            this.view = view;
            // The upload presenter is only stored here and never read in this class.
            this.jobUpload = jobUpload;
            
            ViewReset();
        }

        /// <summary>
        /// このクラスのメンバ変数であるRequestインターフェース。
        /// </summary>
        private IRequest request;

        /// <summary>
        /// このクラスのメンバ変数であるViewインターフェース。
        /// </summary>
        private IMainView_upload view;

        private ProgressPresenter_uploadMode jobUpload;

        /// <summary>
        /// Viewのプロパティを初期化する。
        /// </summary>
        private void ViewReset()
        {
            view.Reset();
        }

        /// <summary>
        /// ログインフォームをモーダルで開く。
        //  ログイン状態を保持するプロパティに値があれば、
        /// 先にログアウトしてからログインフォームを開く。
        /// </summary>
        public void OpenLoginView()
        {
            // An existing session is ended before the modal login view opens again.
            if (BpApplication.LoginMember != null)
            {
                Logout();
            }

            view.OpenLoginView(request);

            //ログインできたら
            if (BpApplication.LoginMember != null)
            {
                LoginCompleted();
                return;
            }

            LoginFailed();
        }

        /// <summary>
        /// ログインが成功した時の処理。
        /// Viewのプロパティを初期化し、
        /// ビューにあるファイルディレクトリツリーにチームアカウントを作成する。
        /// </summary>
        private void LoginCompleted()
        {
            ViewReset();

            // LoginMember is non-null here because OpenLoginView calls this only after checking
            // it.
            view.FileDirectoryTree.CreateTeamNodes(
                BpApplication.LoginMember.Teams);
        }

        /// <summary>
        /// ログインが失敗した時の処理。
        /// Viewのプロパティを初期化する。
        /// </summary>
        private void LoginFailed()
        {
            ViewReset();
        }

        /// <summary>
        /// ログアウトする。
        /// </summary>
        public void Logout()
        {
            // Unlike the download presenter, this logout has no job handlers to detach and does
            // not wait before returning.
            if (BpApplication.LoginMember != null)
            {
                request.Authorize.Logout();
            }
            
            request.RequestCancel();
        }

        /// <summary>
        /// ビューに表示しているファイルディレクトリツリーから
        /// 選択中のファイルディレクトリを取り出し、それをディレクトリ名に変更する。
        /// </summary>
        public void ShowDownloadDirectory()
        {
            Directory selectDirectory = view.FileDirectoryTree.SelectedDirectory;
            // With nothing selected, the shown directory name and the upload button keep their
            // previous state.
            if (selectDirectory != null)
            {
                //ビューのディレクトリフルパスを更新する
                view.DirectoryName = selectDirectory.GetViewPath();
                // Only a Folder enables upload; any other Directory subtype disables it, though
                // its path is still shown.
                if (selectDirectory is Folder)
                {
                    view.IsUploadEnable = true;
                    return;
                }

                view.IsUploadEnable = false;
            }
        }

        /// <summary>
        /// 書類アップロードビューを開く
        /// </summary>
        public void OpenUploadView()
        {
            // After the upload view returns, the session is logged out and the process ends with
            // exit code 1.
            view.OpenUploading(view.FileDirectoryTree.SelectedDirectory);
            Logout();
            System.Environment.Exit(1);
            
        }

        /// <summary>
        /// フォルダー操作
        /// </summary>
        /// <param name="dir"></param>
        public string FolderSearch(string dir)
        {
            // Lists only files directly inside dir, not in subdirectories. Errors from GetFiles,
            // such as a missing directory, propagate to the caller.
            string[] files = System.IO.Directory.GetFiles(dir);   // ディレクトリ内のファイルをすべて取得

            if (files.Length > 0)
            {   // ディレクトリ内にファイルが存在する場合
                foreach (string file in files)
                {
                    // Hidden is one bit among the file's attribute flags; masking isolates it, so
                    // a file that is both hidden and read-only still counts as hidden.
                    bool hidden = (System.IO.File.GetAttributes(file) & System.IO.FileAttributes.Hidden) == System.IO.FileAttributes.Hidden;
                    
                    if (!hidden)
                    {
                        return file;
                    }
                }
                
            }          
            // An empty string is returned both for an empty directory and for one whose files are
            // all hidden.
            return "";
            
        }

    }
}
