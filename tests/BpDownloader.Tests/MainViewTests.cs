/*
 * Tests the rules that the main window and the file download dialog follow, and the job rules they
 * rely on, using a real MainView and MainPresenter with hand-built trees instead of server data.
 * NewFolder builds a small team, cabinet and folder chain of 2048-byte files. SetState writes
 * properties that only screen actions can change, which puts a tree or the job manager into a
 * chosen state without driving the UI. Each test resets the login member, the suspend file and the
 * saved download location in finally, so later tests in the same collection start from a clean
 * state.
 */
using BpDownloader.Commons;
using BpDownloader.Commons.MessageService;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Main;
using BpDownloader.Models.Download;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Actions.Commands;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.Members;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;
using File = System.IO.File;

namespace BpDownloader.Tests
{
    /// <summary>
    /// 3タブのメイン画面 (MainView + MainPresenter) とダウンロード画面, ジョブが拠り所にする規則のテストです (Xvfb の上で実行します)。
    /// BpApplication.LoginMember, Settings, 中断ファイルを使うので Settings コレクションで順に実行します。
    /// </summary>
    [Collection("Settings")]
    public class MainViewTests
    {
        /// <summary>結果を記録するだけの IFileDownloadView です。</summary>
        private class FakeFileDownloadView : IFileDownloadView
        {
            public IMessageService MessageService { get; set; }
            public string CurrentPath { get; set; }
            public DialogResult DialogResult { get; set; }
            public string TeamName { get; set; }
            public bool CreatesInspectionFile { get; set; }
            public bool UsesSystemDate { get; set; }
            public FileSettings Settings { get; set; }
            /// <summary>
            /// Returned as the user's answer when the presenter asks whether to overwrite an
            /// existing suspend file.
            /// </summary>
            public DialogResult OverrideAnswer;
            public bool InvalidPathShown;
            /// <summary>
            /// Stays null until the presenter opens the validation view, so a non-null list shows
            /// that validation ran.
            /// </summary>
            public List<ErrorMessage> Errors;
            public DialogResult ShowConfirmOverrideSuspendFile() { return OverrideAnswer; }
            public void ShowInvalidPath() { InvalidPathShown = true; }
            public void OpenValidateView(List<ErrorMessage> messages) { Errors = messages; }
        }

        /// <summary>
        /// チーム 1 / キャビネット 2 / フォルダ 3 の下に, 指定した ID のファイル (a101.txt など, 2048 バイト) を置いたフォルダを返します。
        /// </summary>
        private static Folder NewFolder(DateTime date, params long[] ids)
        {
            var team = new Team(1);
            var cabinet = new Cabinet(2);
            var folder = new Folder(3);
            team.AddChild(cabinet);
            cabinet.AddChild(folder);
            foreach (long id in ids)
            {
                // The tests below expect each file's ResourceId to be FC followed by this id, so
                // id 101 gives FC101 and the file name a101.txt.
                folder.AddChild(new FcFile(id) { Name = "a" + id + ".txt", FileDate = date, FileSize = 2048, TeamId = 1 });
            }
            return folder;
        }

        /// <summary>
        /// 画面操作でしか変わらない読み取り専用の状態 (ツリーの選択, ジョブ管理の実行中) を設定します。
        /// </summary>
        private static void SetState(object target, string property, object value)
        {
            // Reflection reaches setters that the test cannot call directly; an unknown property
            // name makes GetProperty return null and the call throw.
            target.GetType().GetProperty(property).SetValue(target, value);
        }

        [Fact]
        public void CheckDownloadable_FollowsSelectedTabAndJobState()
        {
            string suspendPath = BpApplication.SuspendFilePath;
            // Creates the directory of the suspend file, taken as everything before the last
            // backslash, so that CreateFile further down has somewhere to write.
            System.IO.Directory.CreateDirectory(suspendPath.Substring(0, suspendPath.LastIndexOf('\\')));
            var view = new MainView();
            var manager = new JobManager(new ReceiveManager());
            var presenter = new MainPresenter(new Request(new HttpAuthorizeRequest(), new HttpResourceRequest()), manager, view);
            Folder folder = NewFolder(DateTime.Today, 101);
            try
            {
                // ログアウト中は選択があっても押せない
                SetState(view.FileDirectoryTree, "SelectedDirectory", folder);
                presenter.CheckDownloadable();
                Assert.False(view.IsDownloadEnable);

                // ログイン中は選択中のタブの選択だけを見る
                BpApplication.LoginMember = new Member(1);
                // The backup tab reads FileDirectoryTree, whose selection was set while logged
                // out, so download turns on as soon as a member is logged in.
                view.SelectedTab = view.BackupDownloadTab;
                presenter.CheckDownloadable();
                Assert.True(view.IsDownloadEnable);
                // Restart stays off because no suspend file exists yet.
                Assert.False(view.IsRestartDownloadEnable);

                view.SelectedTab = view.InspectionDownloadTab;
                presenter.CheckDownloadable();
                Assert.False(view.IsDownloadEnable);
                // A lone Folder(9) as the selection still leaves download off, unlike the folder
                // built by NewFolder, so having a selection is not enough on its own.
                SetState(view.InspectionDirectoryTree, "SelectedDirectory", new Folder(9));
                presenter.CheckDownloadable();
                Assert.False(view.IsDownloadEnable);
                SetState(view.InspectionDirectoryTree, "SelectedDirectory", folder);
                presenter.CheckDownloadable();
                Assert.True(view.IsDownloadEnable);

                // This tab reads SelectedTeam from its own tree instead of a directory selection.
                view.SelectedTab = view.DennoTab;
                presenter.CheckDownloadable();
                Assert.False(view.IsDownloadEnable);
                SetState(view.DennoTeamTree, "SelectedTeam", folder.GetTeam());
                presenter.CheckDownloadable();
                Assert.True(view.IsDownloadEnable);

                // 中断ファイルがあれば再開できる
                SuspendFileManager.CreateFile();
                // Only the presence of the suspend file turns restart on; suspend and abort stay
                // off while the manager is idle.
                presenter.CheckDownloadable();
                Assert.True(view.IsRestartDownloadEnable);
                Assert.False(view.IsSuspendEnable);
                Assert.False(view.IsAbortEnable);

                // 実行中はダウンロードも再開もできず, 中断と中止ができる
                SetState(manager, "IsBusy", true);
                presenter.CheckDownloadable();
                Assert.False(view.IsDownloadEnable);
                Assert.False(view.IsRestartDownloadEnable);
                Assert.True(view.IsSuspendEnable);
                Assert.True(view.IsAbortEnable);
            }
            finally
            {
                // LoginMember is static application state shared with other tests, so it is reset
                // even when an assertion fails.
                BpApplication.LoginMember = null;
                SuspendFileManager.Delete();
                view.Dispose();
            }
        }

        [Fact]
        public void FileDownloadPresenter_BuildsSettingsOnlyForARootedPathAndASelection()
        {
            // The saved location is read first and written back in finally, because a successful
            // Download stores the chosen path in the user settings.
            string saved = Settings.GetProperty("User", "LocationPath");
            string suspendPath = BpApplication.SuspendFilePath;
            System.IO.Directory.CreateDirectory(suspendPath.Substring(0, suspendPath.LastIndexOf('\\')));
            string path = TestEnvironment.NewTempDirectory();
            Folder folder = NewFolder(DateTime.Today, 101);
            try
            {
                // 相対パスは保存せず, 画面も閉じない
                var view = new FakeFileDownloadView();
                var presenter = new FileDownloadPresenter(view, folder);
                // Team(1) is built from an id only, and the presenter fills TeamName with "1".
                Assert.Equal("1", view.TeamName);
                // A relative path is rejected before anything is stored: the invalid path message
                // is shown, DialogResult stays None so the dialog would stay open, and the saved
                // location is unchanged.
                view.CurrentPath = "relative";
                presenter.Download();
                Assert.True(view.InvalidPathShown);
                Assert.Equal(DialogResult.None, view.DialogResult);
                Assert.Equal(saved, Settings.GetProperty("User", "LocationPath"));

                // 選択が無ければ検証エラーを表示する
                view = new FakeFileDownloadView();
                // A null selection with a valid rooted path gives two validation messages and
                // builds no settings.
                presenter = new FileDownloadPresenter(view, null);
                view.CurrentPath = path;
                presenter.Download();
                Assert.Equal(2, view.Errors.Count);
                Assert.Equal(DialogResult.None, view.DialogResult);
                Assert.Null(view.Settings);

                // 中断ファイルを破棄しなければダウンロードしない
                SuspendFileManager.CreateFile();
                view = new FakeFileDownloadView { CreatesInspectionFile = true, UsesSystemDate = true, OverrideAnswer = DialogResult.No };
                presenter = new FileDownloadPresenter(view, folder);
                view.CurrentPath = path;
                presenter.Download();
                Assert.Equal(DialogResult.Cancel, view.DialogResult);
                Assert.Null(view.Settings);

                // 破棄すれば選択フォルダの設定を作り, ダウンロード先を保存する
                view.OverrideAnswer = DialogResult.Yes;
                presenter.Download();
                Assert.Equal(DialogResult.OK, view.DialogResult);
                Assert.Same(folder.GetTeam(), view.Settings.Team);
                Assert.Equal(new Directory[] { folder }, view.Settings.DownloadDirectories);
                Assert.True(view.Settings.CreatesInspectionFile);
                Assert.True(view.Settings.UsesSystemDate);
                Assert.Equal(path, Settings.GetProperty("User", "LocationPath"));
            }
            finally
            {
                SuspendFileManager.Delete();
                Settings.SetProperty("User", "LocationPath", saved);
            }
        }

        [Fact]
        public void SyncTeamData_MarksEachSuspendedActionAgainstDiskAndServerTree()
        {
            // A fixed date keeps every file equal between the old tree and the server tree, except
            // where the test changes it.
            var date = new DateTime(2020, 1, 1);
            Folder old = NewFolder(date, 101, 102, 103, 104);
            var settings = new FileSettings { Team = old.GetTeam() };
            settings.DownloadDirectories.Add(old);
            // The job starts with one suspend action for each file in the old tree, FC101 to
            // FC104.
            var job = new FileJob(TestEnvironment.NewTempDirectory(), settings);

            // 103 のほかはダウンロード済み
            foreach (AbstractAction action in job.SuspendActions.Where(a => a.ResourceId != "FC103"))
            {
                // Empty files are written for every action except FC103, so the sync finds those
                // three on disk.
                System.IO.Directory.CreateDirectory(action.GetDirectoryPath());
                File.WriteAllText(action.GetDirectoryPath() + "\\" + action.GetName(), "");
            }
            // サーバーでは 102 の日付が変わり, 104 が消えた
            Folder current = NewFolder(date, 101, 102, 103);
            // Only FC102's date moves one day forward, which makes it the single updated file.
            current.GetChildrenFiles().First(f => f.ResourceId == "FC102").FileDate = date.AddDays(1);

            job.SyncTeamData(current.GetTeam());

            var kinds = job.Actions.Select(a => a.ResourceId + ":" + a.VersionKind).OrderBy(s => s);
            // Traced: FC101 is on disk and unchanged, so it is LATEST; FC102 is on disk with a
            // newer server date, so it is UPDATE; FC103 is not on disk and gets both CREATE and
            // IGNORE; FC104 is gone from the server, so it is MISSING.
            Assert.Equal(new[] { "FC101:LATEST", "FC102:UPDATE", "FC103:CREATE", "FC103:IGNORE", "FC104:MISSING" }, kinds);
            // FC104 is dropped from the suspend actions, while the three files still on the server
            // stay.
            Assert.Equal(new[] { "FC101", "FC102", "FC103" }, job.SuspendActions.Select(a => a.ResourceId).OrderBy(s => s));
            // FC102's suspend action now carries the server's new date in the sortable "s" form,
            // 2020-01-02T00:00:00.
            Assert.Equal(date.AddDays(1).ToString("s"), job.SuspendActions.First(a => a.ResourceId == "FC102").GetDate());
        }

        [Fact]
        public void InspectionCsv_HasOneShiftJisRowPerFileOfTheSelectedFolders()
        {
            Folder folder = NewFolder(new DateTime(2020, 1, 1), 101);
            var file = (FcFile)folder.GetChildrenFiles()[0];
            // A title and a sender are set so that the first columns of the row can be checked.
            file.Title = "図面";
            file.MemName = "山田";
            var settings = new FileSettings { Team = folder.GetTeam(), CreatesInspectionFile = true };
            settings.DownloadDirectories.Add(folder);
            string path = TestEnvironment.NewTempDirectory();
            var job = new FileJob(path, settings);

            // Start はこの後に書類目録作成ツールをサーバーから取得するので, CSV の作成だけを呼びます。
            typeof(FileJob).GetMethod("CreateCsv", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(job, null);

            // The CSV is written under a folder named after the team id, 1, and is read back as
            // Shift_JIS.
            string[] lines = File.ReadAllLines(path + "\\1\\FileList.csv", Encoding.GetEncoding("shift_jis"));
            // One header row plus one data row for the single file.
            Assert.Equal(2, lines.Length);
            Assert.Equal("\"ID\",\"タイトル\",\"送信者\",\"ファイル名\",\"サイズ(kb)\",\"日付\",\"メモ\",\"フォルダ\",\"種類\",\"発行\",\"受理\",\"完了\",\"起案日\",\"発議日\",\"決済日\",\"文書名\",\"リンク\"", lines[0]);
            // Splitting on commas works here because none of the values set for this file contains
            // a comma; the 17 fields match the 17 header columns.
            string[] row = lines[1].Split(',');
            Assert.Equal(17, row.Length);
            // The size column shows 2048 bytes as 2048 / 1024 = 2 kilobytes.
            Assert.Equal(new[] { "\"FC101\"", "\"図面\"", "\"山田\"", "\"a101.txt\"", "\"2\"" }, row.Take(5));
            // The folder column joins the cabinet and folder ids with a slash, 2 and 3 here.
            Assert.Equal("\"2/3\"", row[7]);
        }
    }
}
