/*
 * Backs a folder-choice dialog that runs before a download starts. The constructor loads the saved
 * location into the view, and the user may then browse for a folder. StartDownload saves the path
 * and closes the dialog with Yes only when the path is rooted.
 */
using BpDownloader.Commons;
using System;
using System.IO;
using System.Windows.Forms;

namespace BpDownloader.Forms.Resume
{
    public abstract class ResumePresenter
    {
        private IResumeView view;

        public ResumePresenter(IResumeView view)
        {
            this.view = view;

            view.CurrentPath = Settings.GetProperty("User", "LocationPath");
        }

        public virtual void StartDownload()
        {
            // A relative path such as "data" is rejected, while "C:\data" passes and is stored for
            // the next run.
            if (Path.IsPathRooted(view.CurrentPath))
            {
                Settings.SetProperty("User", "LocationPath", view.CurrentPath);

                view.DialogResult = DialogResult.Yes;
            }
            else
            {
                view.ShowInvalidPath();
            }
        }

        public void SelectCurrentLocalPath()
        {
            var dlg = new FolderBrowserDialog();

            dlg.Description = "フォルダ指定";
            dlg.RootFolder = Environment.SpecialFolder.Desktop;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // 今回は固定でフォルダをカレントディレクトリとして指定
                System.IO.Directory.SetCurrentDirectory(dlg.SelectedPath);

                // 選択したフォルダを表示
                view.CurrentPath = dlg.SelectedPath;
            }
            // Reached after both OK and cancel, so the dialog is always released.
            dlg.Dispose();
        }
    }
}
