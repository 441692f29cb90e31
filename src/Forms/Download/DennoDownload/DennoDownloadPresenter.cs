using BpDownloader.Commons;
using BpDownloader.Models.Download;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BpDownloader.Forms.Download.DennoDownload
{
    /// <summary>
    /// 電子納品ダウンロード画面のプレゼンター
    /// </summary>
    public class DennoDownloadPresenter
    {
        IDennoDownloadView view;

        Team team;

        public DennoDownloadPresenter(IDennoDownloadView view, Team team)
        {
            this.view = view;
            this.team = team;
            view.TeamName = team == null ? "" : team.ViewName;
            // Starts from the last saved location; Download writes back here only after validation.
            view.CurrentPath = Settings.GetProperty("User", "LocationPath");
        }

        public void Download()
        {
            // Relative or empty paths are rejected so that an ambiguous location is never saved.
            if (!Path.IsPathRooted(view.CurrentPath))
            {
                view.ShowInvalidPath();
                return;
            }

            var settings = new DennoSettings();
            settings.Team = this.team;
            settings.ChangesKinsokuChars = view.ChangesKinsokuChars;

            List<ErrorMessage> messages = settings.Validate();
            if (messages.Count != 0)
            {
                view.OpenValidateView(messages);
                return;
            }

            // The new job's suspend file replaces the saved one, so the interrupted download is
            // given up only after Yes.
            if (SuspendFileManager.IsExistFile && view.ShowConfirmOverrideSuspendFile() != DialogResult.Yes)
            {
                view.DialogResult = DialogResult.Cancel;
                return;
            }

            Settings.SetProperty("User", "LocationPath", view.CurrentPath);
            view.Settings = settings;
            view.DialogResult = DialogResult.OK;
        }
    }
}
