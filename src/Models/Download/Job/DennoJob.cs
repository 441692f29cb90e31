/*
 * Builds the local folder tree and the download action list for one team's cloud archive items.
 * Start builds actions only when Actions is empty, writes the job to the suspend file, then hands
 * the job to JobManager. CreateActions and SyncDennoData walk the same server data: each item maps
 * to CurrentPath\team\item\DISK01, paths that resolve outside CurrentPath are skipped, and each
 * folder's file list becomes actions. SyncDennoData feeds its list to Sync instead of storing it.
 * Complete opens the team folder in Explorer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Job.Settings;

namespace BpDownloader.Models.Download.Job
{
    //機能：クラウド管理書庫からフォルダ作成
    public class DennoJob : AbstractJob
    {
        public DennoSettings Settings { get; set; }
        private Models.Denno.DennoIndex index;
        public DennoJob() { }

        public DennoJob(string currentPath,DennoSettings settings) : base(currentPath)
        {
            this.Settings = settings;
        }

        public override AbstractSettings GetSettings()
        {
            return this.Settings;
        }

        public async override Task Start(JobManager manager, IResourceRequest request)
        {

            //===================================
            //ダウンロード対象の一覧作成
            //識別子：AP-DOWNLOADER-009-DOWNLOADER-003
            //===================================
            if (Actions.Count() == 0)
            {
                // The suspend file is written only after actions exist, so it holds the full
                // SuspendActions list before JobManager starts the job.
                await CreateActions(new HttpResourceRequest());

                //一時ファイルの初期書き込み
                SuspendFileManager.Save(new SuspendFile(this));
            }
            //ジョブ開始
            manager.Start(this);
        }

        public async Task<List<AbstractAction>> CreateActions(HttpResourceRequest httpResourcerequest)
        {

            var itemInfo = await httpResourcerequest.GetDennoFolder(Settings.Team.Id);
            var list = new List<Models.DennoTeamSettings.DennoFileInfo>();
            foreach (var item in itemInfo.DennoItem)
            {
                var folderName = CurrentPath + "\\" + this.Settings.Team.Name.ToString() + "\\" + item.ItemName.ToString() + "\\" + "DISK01";
                // A team or item name such as ..\..\x resolves outside CurrentPath, and then the
                // whole item is skipped, folders and files alike.
                if (!IsInsideFolder(CurrentPath + "\\", folderName))
                {
                    continue;
                }
               
                CreateFolder(folderName, item.DennoMaster.Menus);

                foreach(var folder in item.Folder)
                {
                    var fileInfo = await httpResourcerequest.GetDennoFileFolder(Settings.Team.Id, item.ItemCode, folder.FolderName);
                    var downloadFile = new Models.Denno.DennoDownloadFile(folderName, fileInfo.Files);
                    list.Add(fileInfo);
                    // Actions are appended to whatever SuspendActions already holds.
                    this.SuspendActions.AddRange(downloadFile.CreateActionList());
                }
            }

            // Actions becomes a new list holding the same action objects as SuspendActions, not
            // copies.
            this.Actions = new List<AbstractAction>(SuspendActions);
            return this.Actions;
        }

        public void CreateFolder(string directoryName,List<Models.DennoTeamSettings.DennoMenu> Menus)
        {
            foreach(var m in Menus)
            {
                var uri = m.Uri;
                // Example: the Uri list?id=3&folderName=A/B&sort=1 becomes A\B, and
                // directoryName\A\B is created. A key found at index 0, or an empty value, creates
                // nothing.
                if (uri.IndexOf("folderName=") > 0)
                {
                    var s = uri.Substring(uri.IndexOf("folderName="));
                    if (s.IndexOf("&") > 0)
                    {
                        s = s.Substring(0, s.IndexOf("&"));
                    }

                        s = s.Replace("folderName=", "").Replace("/","\\");
                    if (s!="" && IsInsideFolder(directoryName, directoryName + "\\" + s))
                    {
                        System.IO.Directory.CreateDirectory(directoryName + "\\" + s);
                    }
                }
                
                if (m.ChildMenus.Count > 0)
                {
                    // Child menus recurse with the same base directory, so menu nesting adds no
                    // directory levels; nesting comes only from slashes in folderName.
                    CreateFolder(directoryName, m.ChildMenus);
                }
            }
                
        }

        private static bool IsInsideFolder(string baseDir, string path)
        {
            // The trailing separator added to both sides keeps C:\dl\team2 from counting as inside
            // C:\dl\team. The comparison ignores case.
            var root = System.IO.Path.GetFullPath(baseDir).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            var full = System.IO.Path.GetFullPath(path).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public override void Complete()
        {
            ShowResult();
        }

        public override void ShowResult()
        {
            string path = CurrentPath + "\\" + Settings.Team.Name.ToString();
            // The /n switch opens a new Explorer window at CurrentPath\team name.
            System.Diagnostics.Process.Start("EXPLORER.EXE", "/n, " + path);
        }

        public async Task SyncDennoData(Models.FileSystem.Directories.Team team, HttpResourceRequest httpResourcerequest)
        {
            var syncResources = new List<AbstractAction>();

            var itemInfo = await httpResourcerequest.GetDennoFolder(team.Id);
            foreach (var item in itemInfo.DennoItem)
            {
                var folderName = CurrentPath + "\\" + team.Name.ToString() + "\\" + item.ItemName.ToString() + "\\" + "DISK01";
                if (!IsInsideFolder(CurrentPath + "\\", folderName))
                {
                    continue;
                }

                foreach (var folder in item.Folder)
                {
                    var fileInfo = await httpResourcerequest.GetDennoFileFolder(team.Id, item.ItemCode, folder.FolderName);
                    var downloadFile = new Models.Denno.DennoDownloadFile(folderName, fileInfo.Files);
                    syncResources.AddRange(downloadFile.CreateActionList());
                }
            }
            // Unlike CreateActions, this creates no folders and leaves SuspendActions for Sync to
            // set.
            Sync(syncResources);
        }

        public override void SyncTeamData(Models.FileSystem.Directories.Team team, ICommandLine icmd)
        {
        }

        public override void SyncTeamData(Models.FileSystem.Directories.Team team)
        {
        }
    }
}
