/*
 * Exercises the login, restart, result and backup-download dialogs by driving their forms
 * directly. Requests are replaced by small fakes, and message boxes by HideMessageBoxService, so
 * any shown message can be read back from MessageService.Message. BpApplication.LoginMember and
 * the stored User/LocationPath setting are static state shared between tests, so the class runs in
 * the Settings collection and resets LoginMember in finally blocks. Expected message text is
 * produced by calling the same LoginView methods on a second view, so the tests do not depend on
 * the wording.
 */
using BpDownloader.BpDownloaderException;
using BpDownloader.Commons;
using BpDownloader.Commons.MessageService;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Restart;
using BpDownloader.Forms.Result;
using BpDownloader.Models.Denno;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.Members;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;

namespace BpDownloader.Tests
{
    /// <summary>
    /// ダウンロード・アップロード画面から開くダイアログのテストです (Xvfb の上で実行します)。
    /// BpApplication.LoginMember と Settings を使うので Settings コレクションで順に実行します。
    /// </summary>
    [Collection("Settings")]
    public class DialogTests
    {
        /// <summary>ログイン結果を返すか例外を投げる IAuthorizeRequest です。</summary>
        private class FakeAuthorize : IAuthorizeRequest
        {
            /// <summary>
            /// Invoked on every Login call. A lambda that uses a throw expression raises its
            /// exception from inside the Login call itself, before any task is returned.
            /// </summary>
            public Func<Task<bool>> Result;
            public Task<bool> Login(string authCode) { return Result(); }
            public void RequestCancel() { }
            public void Logout() { }
        }

        /// <summary>GetMember だけを返す IResourceRequest です。</summary>
        private class FakeResource : IResourceRequest
        {
            public Member Member;
            /// <summary>
            /// Only GetMember is meant to be reached during login; the other members throw
            /// NotSupportedException, so an unexpected request fails the test.
            /// </summary>
            public Task<Member> GetMember() { return Task.FromResult(Member); }
            public Task<List<Directory>> GetDirectories(int teamId) { throw new NotSupportedException(); }
            public Task<DennoConstructionData> GetConstactionData(int teamId) { throw new NotSupportedException(); }
            public Task CreateFileListTool(string filePath) { throw new NotSupportedException(); }
            public void RequestCancel() { }
        }

        /// <summary>
        /// The true argument searches nested containers as well. The first match is taken, so a
        /// missing name throws IndexOutOfRangeException rather than returning null.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public async Task LoginSucceeds_SetsLoginMemberAndClosesWithOk()
        {
            var member = new Member(1);
            var view = new LoginView(new FakeAuthorize { Result = () => Task.FromResult(true) }, new FakeResource { Member = member });
            view.MessageService = new HideMessageBoxService();
            try
            {
                await view.Login();

                // Same checks reference identity: the view must store exactly the member returned
                // by FakeResource.GetMember.
                Assert.Same(member, BpApplication.LoginMember);
                Assert.True(view.IsLogin);
                Assert.Equal(DialogResult.OK, view.DialogResult);
                // A null message means the successful path raised no message box.
                Assert.Null(view.MessageService.Message);
            }
            finally
            {
                // LoginMember is static, so it is cleared here to stop it leaking into later tests
                // in the collection.
                BpApplication.LoginMember = null;
                view.Dispose();
            }
        }

        /// <summary>
        /// 失敗の種類ごとに対応するメッセージを出し、ログインせず、入力を使える状態に戻します。
        /// </summary>
        [Theory]
        [InlineData(null, "ShowLoginFailedMessage")]
        [InlineData(typeof(IllegalPasswordMissCountException), "IllegalPasswordMissCount")]
        [InlineData(typeof(HttpRequestException), "ShowServerUnConnectedMessage")]
        [InlineData(typeof(TaskCanceledException), "ShowServerUnConnectedMessage")]
        [InlineData(typeof(XmlException), "ShowXmlParseFailure")]
        [InlineData(typeof(InvalidOperationException), "ShowExceptionMessage")]
        public async Task LoginFails_ShowsMatchingMessage(Type exception, string expectedMessage)
        {
            // A null type stands for rejected credentials, so Login returns false. Otherwise the
            // exception type is built through its parameterless constructor and thrown.
            Func<Task<bool>> result = () => exception == null
                ? Task.FromResult(false)
                : throw (Exception)Activator.CreateInstance(exception);
            var view = new LoginView(new FakeAuthorize { Result = result }, new FakeResource { Member = new Member(1) });
            // Built with null requests only to produce the reference message; it never logs in.
            var expected = new LoginView(null, null) { MessageService = new HideMessageBoxService() };
            view.MessageService = new HideMessageBoxService();
            try
            {
                await view.Login();
                // Calls the public message method named in InlineData on the reference view. The
                // comparison below then checks that each failure kind maps to that exact method's
                // text.
                typeof(LoginView).GetMethod(expectedMessage).Invoke(expected, null);

                Assert.Equal(expected.MessageService.Message, view.MessageService.Message);
                Assert.Null(BpApplication.LoginMember);
                Assert.False(view.IsLogin);
                // NotEqual rather than a fixed value, because a failed login only has to avoid
                // closing with OK.
                Assert.NotEqual(DialogResult.OK, view.DialogResult);
                // Every failure path, including thrown exceptions, must leave the busy state and
                // re-enable the login button so the user can retry.
                Assert.False(view.IsBusy);
                Assert.True(Find<Button>(view, "buttonLogin").Enabled);
            }
            finally
            {
                view.Dispose();
                expected.Dispose();
            }
        }

        /// <summary>
        /// 再開先は絶対パスだけを受け付け、受け付けた時だけ保存して Yes で閉じます。
        /// </summary>
        [Fact]
        public void Restart_AcceptsOnlyRootedPathAndSavesIt()
        {
            // The restart view needs a logged-in member. A team with the same id 5 as the job's
            // settings is registered on that member.
            BpApplication.LoginMember = new Member(1);
            BpApplication.LoginMember.Teams.Add(new Team(5));
            var job = new FileJob { Settings = new FileSettings { Team = new Team(5) } };
            var view = new RestartView(job) { MessageService = new HideMessageBoxService() };
            // Path.GetTempPath gives an absolute path, which serves as the accepted value.
            string rooted = Path.GetTempPath();
            try
            {
                // Showing the form makes its controls visible. Button.PerformClick only raises
                // Click when the button can be selected, so without Show the clicks below would do
                // nothing.
                view.Show();
                Assert.Equal("5", view.TeamName);

                // A relative path must be rejected in three ways: a message is shown, the dialog
                // stays open with None, and LocationPath is not overwritten.
                view.CurrentPath = "relative";
                Find<Button>(view, "buttonRestart").PerformClick();
                Assert.NotNull(view.MessageService.Message);
                Assert.Equal(DialogResult.None, view.DialogResult);
                Assert.NotEqual("relative", Settings.GetProperty("User", "LocationPath"));

                view.CurrentPath = rooted;
                Find<Button>(view, "buttonRestart").PerformClick();
                Assert.Equal(DialogResult.Yes, view.DialogResult);
                // The accepted path is written to the User/LocationPath setting, which is why this
                // class runs serially with other Settings users.
                Assert.Equal(rooted, Settings.GetProperty("User", "LocationPath"));
            }
            finally
            {
                BpApplication.LoginMember = null;
                view.Dispose();
            }
        }

        /// <summary>
        /// 失敗したファイルごとに、パス・名前・理由・対処方法の行を作ります。
        /// </summary>
        [Fact]
        public void Result_AddsOneRowPerFailedFile()
        {
            // Both actions share the same paths and differ only in name, view name and result
            // kind, so each row can be traced to its action.
            var notFound = new FilecabinetAction { CurrentPath = "C:\\dl", DirectoryPath = "t\\c\\", Name = "a.pdf", ViewName = "A" };
            var serverError = new FilecabinetAction { CurrentPath = "C:\\dl", DirectoryPath = "t\\c\\", Name = "b.pdf", ViewName = "B" };
            var results = new List<ActionResult>
            {
                new ActionResult(notFound, ActionResultKind.NOT_FOUND),
                new ActionResult(serverError, ActionResultKind.INTERNAL_SERVER_ERROR),
            };
            using (var view = new ResultView(new FileJob(), results))
            {
                var rows = Find<ListView>(view, "listViewResult").Items;

                Assert.Equal(2, rows.Count);
                // Columns are the full path (directory path plus file name), then view name,
                // reason, and solution. Rows follow the order of the results list.
                Assert.Equal(notFound.GetDirectoryPath() + "a.pdf", rows[0].SubItems[0].Text);
                Assert.Equal("A", rows[0].SubItems[1].Text);
                Assert.Equal(PropertiesOfSystemType.SolutionNotFound, rows[0].SubItems[3].Text);
                Assert.Equal(PropertiesOfSystemType.ErrorInternalServerError, rows[1].SubItems[2].Text);
                Assert.Equal(PropertiesOfSystemType.SolutionInternalServerError, rows[1].SubItems[3].Text);
            }
        }

        /// <summary>
        /// ダウンロード先が絶対パスの時だけ、選択フォルダとそのチームの設定を持って OK で閉じます。
        /// </summary>
        [Fact]
        public void BackupDownload_OkHoldsSettingsForSelectedDirectorysTeam()
        {
            var team = new Team(5);
            var folder = new Folder(10) { Parent = team, ViewName = "F" };
            // The folder's Parent is the team, which the view is expected to resolve and expose
            // through Settings.Team.
            var view = new BackupDownloadSimpleView_downMode(folder, null) { MessageService = new HideMessageBoxService() };
            string rooted = Path.GetTempPath();
            try
            {
                view.Show();
                Assert.Equal("5", view.TeamName);

                view.CurrentPath = "relative";
                Find<Button>(view, "buttonOk").PerformClick();
                Assert.NotNull(view.MessageService.Message);
                // Settings stays null after a rejected path; it is only built when the dialog
                // accepts.
                Assert.Null(view.Settings);

                view.CurrentPath = rooted;
                Find<Button>(view, "buttonOk").PerformClick();
                Assert.Equal(DialogResult.OK, view.DialogResult);
                Assert.Same(team, view.Settings.Team);
                // Assert.Equal compares the lists element by element, so the download directories
                // must be exactly the selected folder and nothing else.
                Assert.Equal(new List<Directory> { folder }, view.Settings.DownloadDirectories);
                Assert.Equal(rooted, Settings.GetProperty("User", "LocationPath"));
            }
            finally
            {
                view.Dispose();
            }
        }
    }
}
