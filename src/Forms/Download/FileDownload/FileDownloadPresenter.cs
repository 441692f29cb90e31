using BpDownloader.Commons;
using BpDownloader.Models.Download;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;

namespace BpDownloader.Forms.Download.FileDownload
{
    /// <summary>
    /// バックアップ・入出検査のファイルダウンロード画面のプレゼンター
    /// </summary>
    public class FileDownloadPresenter
    {
        IFileDownloadView view;

        Directory directory;

        Team team;

        public FileDownloadPresenter(IFileDownloadView view, Directory directory)
        {
            this.view = view;
            this.directory = directory;
            // With no selection there is no team; OK then reports it through the validate view.
            this.team = directory == null ? null : directory.GetTeam();
            view.TeamName = this.team == null ? "" : this.team.ViewName;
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

            var settings = new FileSettings();
            settings.Team = this.team;
            if (this.directory != null)
            {
                // 選択したディレクトリと配下のすべてのディレクトリをダウンロードします (チーム自体は含めません)
                if (!(this.directory is Team))
                {
                    settings.DownloadDirectories.Add(this.directory);
                }
                settings.DownloadDirectories.AddRange(this.directory.GetChildrenRecursive().OfType<Directory>());
            }
            settings.CreatesInspectionFile = view.CreatesInspectionFile;
            settings.UsesSystemDate = view.UsesSystemDate;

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
