/*
 * Drives a dialog for resuming an interrupted job. The constructor checks that the logged-in
 * member still has the job's team, then fills the view with that team's name and the saved
 * location path. The view's actions call Restart, Abort or SelectCurrentLocalPath, and only the
 * DialogResult set on the view closes the dialog.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.FileSystem.Directories;
using System;
using System.IO;
using System.Windows.Forms;

namespace BpDownloader.Forms.Restart
{
    public class RestartPresenter
    {
        IRestartView view;

        public RestartPresenter(IRestartView view, AbstractJob job)
        {
            this.view = view;
            // IndexOf looks for a Team built from the job's team id. A result of -1 means the
            // member lacks that team, so the constructor throws.
            var teamIndex = BpApplication.LoginMember.Teams.IndexOf(new Team(job.GetSettings().Team.Id));
            if (teamIndex != -1)
            {
                view.TeamName = BpApplication.LoginMember.Teams[teamIndex].ViewName;
            }
            else
            {
                throw new InvalidOperationException("中断しているチームにアクセスする権限がありません。");
            }
            view.CurrentPath = Settings.GetProperty("User", "LocationPath");
        }

        public void Restart()
        {
            // A relative or empty path such as "data" fails this check and leaves the dialog open.
            // "C:\data" passes even if the folder does not exist.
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

        public void Abort()
        {
            if (view.ShowConfirmAbort() == DialogResult.Yes)
            {
                view.DialogResult = DialogResult.No;
            }
        }

        public void SelectCurrentLocalPath()
        {
            var dialog = new FolderBrowserDialog();
            dialog.Description = "フォルダ指定";
            dialog.RootFolder = Environment.SpecialFolder.Desktop;
            if (view.ShowLocalPathDialog(dialog) == DialogResult.OK)
            {
                System.IO.Directory.SetCurrentDirectory(dialog.SelectedPath);
                view.CurrentPath = dialog.SelectedPath;
            }
        }

    }
}
