/*
 * Presents the resume-or-abort choice for an interrupted job in upload mode. On construction it
 * looks up the job's team among the logged-in member's teams, throws if that team is absent, and
 * otherwise shows the team name and the stored location path. Restart saves a rooted path and
 * answers Yes, while Abort answers No only after the user confirms.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.FileSystem.Directories;
using System;
using System.IO;
using System.Windows.Forms;

namespace BpDownloader.Forms.Restart
{
    public class RestartPresenter_uploadMode
    {
        IRestartView_uploadMode view;

        public RestartPresenter_uploadMode(IRestartView_uploadMode view, AbstractJob job)
        {
            this.view = view;
            // If no team matches the job's team id, IndexOf gives -1 and the presenter is never
            // built.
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
            // Only an absolute path is saved back to settings. A relative one shows the
            // invalid-path message instead.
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
                // This changes the process-wide working directory as well as the view, so later
                // relative paths resolve against the chosen folder.
                System.IO.Directory.SetCurrentDirectory(dialog.SelectedPath);
                view.CurrentPath = dialog.SelectedPath;
            }
        }

    }
}
