/*
 * Integration tests that wire the real login view, download presenter, tree and browser controls,
 * job manager and upload helper program to the shared document server on localhost, and check what
 * each screen and job ends with. DownloadWindow implements the download view interface so that the
 * dialogs the presenter opens are answered in code. Async view code runs on the test thread under
 * a WindowsFormsSynchronizationContext while PumpUntil drives the message loop, and background
 * work goes through Block on the thread pool. A login must come first, because tree building,
 * downloads, ServerBytes and Session all rely on the session cookie in
 * BpApplication.CookieContainer. Every test that changes the logged-in member, settings or the
 * suspend file restores it in a finally block.
 */
using BpDownloader.Commons;
using BpDownloader.Commons.MessageService;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Main;
using BpDownloader.Forms.Progress;
using BpDownloader.Forms.Restart;
using BpDownloader.Forms.Result;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Actions.Commands;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Result;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.FileSystem.Items;
using BpDownloader.Models.Members;
using BpDownloader.UserControls;
using DocumentServerStub;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;
using File = BpDownloader.Models.FileSystem.Files.File;

namespace BpDownloader.Tests
{
    /// <summary>
    /// ダウンロード画面とアップロード画面の仕事を, 本物のクラスをプログラムと同じようにつなぎ, 共有のスタンドインのサーバーに対して確かめます (Xvfb の上で実行します)。
    /// BpApplication.LoginMember, セッションのクッキー, Settings と中断ファイルを使うので Settings コレクションで順に実行します。
    /// </summary>
    [Collection("Settings")]
    public class DownloadWindowTests
    {
        /// <summary>
        /// ダウンロード画面の代わりです。ダイアログは本物を開いて答え, 結果画面は Retry を1回だけ答えます。
        /// </summary>
        private class DownloadWindow : IMainView_down
        {
            /// <summary>
            /// Folder written into the backup download dialog. WithDownloadWindow sets it to a
            /// fresh temp directory before the presenter opens the dialog.
            /// </summary>
            public string DownloadPath;
            /// <summary>
            /// Gets one entry per result row each time OpenResultView runs, and is never cleared.
            /// After a retry it therefore holds the rows of both runs in order.
            /// </summary>
            public List<string> ResultRows = new List<string>();
            /// <summary>
            /// The first result view answers Retry and every later one answers Cancel, so a
            /// download job is retried at most once per window. Traced: call 1 returns Retry and
            /// then sets Cancel, and call 2 returns Cancel.
            /// </summary>
            private DialogResult resultAnswer = DialogResult.Retry;

            /// <summary>
            /// Real controls, so the presenter reads the selection that SelectFile puts on them,
            /// and SelectFile builds the team with this tree's ResourceRequest.
            /// </summary>
            public DirectoryTree FileDirectoryTree { get; } = new DirectoryTree();
            public DirectoryBrowser FileDirectoryBrowser { get; } = new DirectoryBrowser();
            public bool IsDownloadEnable { get; set; }
            public string StatusInfo { get; set; }
            public int DownloadProgress { get; set; }
            public TabPage SelectedTab { get; set; }
            public TabPage BackupDownloadTab { get { return null; } }
            public void Reset() { }
            public void ShowMessage(string message) { }
            public void ShowMessage(string message, string subTitle) { }
            public void ShowMessage(string message, string subTitle, MessageBoxIcon icon) { }
            /// <summary>
            /// Fixed answers: aborting a running download is declined and logout is confirmed, so
            /// presenter.Logout goes on without any prompt.
            /// </summary>
            public DialogResult ShowConfirmDownloadAbortMessage() { return DialogResult.No; }
            public DialogResult ShowConfirmLogoutMessage() { return DialogResult.Yes; }
            /// <summary>
            /// No progress view is given to the presenter. Restart and validate views throw
            /// NotSupportedException, so any call to them fails the test.
            /// </summary>
            public IProgressView_downMode OpenProgressView() { return null; }
            public IRestartView OpenRestartView(AbstractJob job) { throw new NotSupportedException(); }
            public void OpenValidateView(List<ErrorMessage> messages) { throw new NotSupportedException(); }

            /// <summary>
            /// Builds a real LoginView from the request's authorize and resource parts and pumps
            /// its Login until the task ends. Pump runs on the calling thread, so this only
            /// completes when it is called inside OnUiThread, where Login's continuations are
            /// posted back to that thread.
            /// </summary>
            public ILoginView OpenLoginView(IRequest request)
            {
                // The hiding message service records the message text instead of showing a box, so
                // a failed login cannot block the test on a modal dialog.
                var login = new LoginView(request.Authorize, request.Resource) { AuthCode = "demo-code", MessageService = new HideMessageBoxService() };
                Pump(login.Login());
                login.Dispose();
                return login;
            }

            public IFileDownloadView OpenBackupDownloadView(Directory dir, File file)
            {
                var dialog = new BackupDownloadSimpleView_downMode(dir, file) { MessageService = new HideMessageBoxService() };
                // The dialog is shown before the click because Button.PerformClick raises Click
                // only when the button can be selected, and that needs it to be visible.
                dialog.Show();
                dialog.CurrentPath = DownloadPath;
                // Runs the dialog's OK handler exactly as a user click would, using the path set
                // just above.
                Find<Button>(dialog, "buttonOk").PerformClick();
                dialog.Dispose();
                return dialog;
            }

            /// <summary>
            /// The view is never displayed. DialogResult is preset to the answer the presenter will
            /// read, and the rows of listViewResult are copied out before the using block disposes
            /// the view.
            /// </summary>
            public IResultView OpenResultView(AbstractJob job, List<ActionResult> results)
            {
                using (var view = new ResultView(job, results) { DialogResult = resultAnswer })
                {
                    foreach (ListViewItem row in Find<ListView>(view, "listViewResult").Items)
                    {
                        // Sub-items 1 to 3 are joined with '|'. In the not-found download test
                        // this gives file name, error reason and solution, for example
                        // "name|ErrorNotFound text|SolutionNotFound".
                        ResultRows.Add(row.SubItems[1].Text + "|" + row.SubItems[2].Text + "|" + row.SubItems[3].Text);
                    }
                    resultAnswer = DialogResult.Cancel;
                    return view;
                }
            }
        }

        /// <summary>
        /// 1つのアクションだけを持つジョブです (ダウンロード結果の振り分けを確かめるため)。
        /// </summary>
        private class OneActionJob : AbstractJob
        {
            /// <summary>
            /// The single action goes into both Actions and SuspendActions, so the job runs it and
            /// also lists it as something to suspend. The job name is left empty.
            /// </summary>
            public OneActionJob(AbstractAction action) : base("")
            {
                Actions.Add(action);
                SuspendActions.Add(action);
            }

            public override AbstractSettings GetSettings() { return null; }
            /// <summary>
            /// Start throws, so this job can only be run through JobManagerTests.Run with a
            /// JobManager and never started by itself.
            /// </summary>
            public override Task Start(JobManager manager, IResourceRequest request) { throw new NotSupportedException(); }
            public override void SyncTeamData(Team team) { }
            public override void SyncTeamData(Team team, ICommandLine icmd) { }
        }

        /// <summary>
        /// Searches the whole subtree by name and returns the first match. It throws
        /// IndexOutOfRangeException when no control has that name, and InvalidCastException when
        /// the match is not a T.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Reads from the program's own resource table, so expected texts follow whatever the
        /// program shows in the current UI culture. GetString returns null for an unknown name.
        /// </summary>
        internal static string Resource(string name)
        {
            return new ResourceManager("BpDownloader.Properties.Resources", typeof(BpApplication).Assembly).GetString(name);
        }

        /// <summary>
        /// 非同期の処理を同期コンテキストなしで動かし, 30秒まで待ちます。
        /// </summary>
        private static T Block<T>(Func<Task<T>> run)
        {
            // Task.Run starts run with no synchronization context, so its awaits never post back
            // to a UI thread that is blocked on Result. Failures come out wrapped in
            // AggregateException, which the 404 and IsAlive checks catch.
            return Task.Run(() => run().WithTimeout()).Result;
        }

        private static Member Login()
        {
            // Asserts that the code is accepted before fetching the member, so a failed login
            // stops here and not later in a confusing step.
            return Block(async () =>
            {
                Assert.True(await new HttpAuthorizeRequest().Login("demo-code"));
                return await new HttpResourceRequest().GetMember();
            });
        }

        /// <summary>
        /// 条件を満たすまで画面のスレッドのメッセージを処理します (プログラムのメッセージループの代わり)。
        /// </summary>
        internal static void PumpUntil(Func<bool> done)
        {
            // Checks done before each round, so a condition that is already true returns at once.
            // It fails the test after 30000 ms. The 10 ms sleep keeps the loop from spinning
            // between DoEvents calls, and DoEvents runs the posted continuations.
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 30000, "時間内に終わりませんでした.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 画面の非同期処理が終わるまでメッセージを処理します。
        /// </summary>
        private static void Pump(Task task)
        {
            PumpUntil(() => task.IsCompleted);
            // GetResult rethrows the task's own exception rather than an AggregateException, so a
            // failing view call shows its real error.
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// 画面のスレッドの同期コンテキストを入れて動かします。画面の await の続きはこのスレッドで Pump が実行します。
        /// </summary>
        internal static void OnUiThread(Action test)
        {
            // The previous context is saved so the finally block can put it back even when an
            // assertion throws. Otherwise later tests on this thread would inherit the UI context.
            SynchronizationContext old = SynchronizationContext.Current;
            // From here on, awaits in view code post their continuations to this thread, and they
            // run only while Pump or PumpUntil calls DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                test();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        /// <summary>
        /// Flattens the tree depth first as "text:imageIndex", adding one space of indent per
        /// level. A root node gives "A:2", its child " B:23" and a grandchild "  C:15".
        /// </summary>
        private static IEnumerable<string> Lines(TreeNodeCollection nodes, string indent = "")
        {
            foreach (TreeNode node in nodes)
            {
                yield return indent + node.Text + ":" + node.ImageIndex;
                foreach (string line in Lines(node.Nodes, indent + " "))
                {
                    yield return line;
                }
            }
        }

        #region ログイン

        private static LoginView NewLoginView(string code)
        {
            // Uses real HTTP requests, so the attempt reaches the server and counts toward its
            // miss limit.
            return new LoginView(new HttpAuthorizeRequest(), new HttpResourceRequest()) { AuthCode = code, MessageService = new HideMessageBoxService() };
        }

        /// <summary>
        /// Gets the expected message by invoking the named public show method through reflection on
        /// a view with no requests and reading what the hiding service recorded. Expectations
        /// therefore follow the resource texts instead of copying them.
        /// </summary>
        private static string MessageOf(string show)
        {
            using (var view = new LoginView(null, null) { MessageService = new HideMessageBoxService() })
            {
                typeof(LoginView).GetMethod(show).Invoke(view, null);
                return view.MessageService.Message;
            }
        }

        [Fact]
        public void Login_GoodCode_SetsLoginMemberWithItsTeams()
        {
            var view = NewLoginView("demo-code");
            try
            {
                // Pump must run inside OnUiThread so that Login's continuations come back to this
                // thread.
                OnUiThread(() => Pump(view.Login()));

                Assert.True(view.IsLogin);
                Assert.Null(view.MessageService.Message);
                // The member's teams are checked in order and must include the team that has no
                // items.
                Assert.Equal(new[] { "国道1号橋梁補修工事", "河川護岸工事", "空の工事" }, BpApplication.LoginMember.Teams.Select(t => t.ViewName));
            }
            finally
            {
                // Cleared in finally, so later tests in the collection never start logged in.
                BpApplication.LoginMember = null;
                view.Dispose();
            }
        }

        /// <summary>
        /// 間違い・空のコードは失敗のメッセージ, 上限 (server.xml の maxMissCount=3) まで間違えたコードは 403 でロックのメッセージです。
        /// & を含むコードは & の後ろも含めてコードとして送ります。
        /// </summary>
        [Theory]
        [InlineData("wrong-code", 0, nameof(LoginView.ShowLoginFailedMessage))]
        [InlineData("", 0, nameof(LoginView.ShowLoginFailedMessage))]
        [InlineData("demo-code&1", 0, nameof(LoginView.ShowLoginFailedMessage))]
        [InlineData("locked-code", 3, nameof(LoginView.IllegalPasswordMissCount))]
        public void Login_RejectedCode_ShowsItsMessage(string code, int missesBefore, string expected)
        {
            // The same view and code are reused for every attempt, so misses add up. For the lock
            // case with 3 misses, attempts 1 to 3 show the failed message and attempt 4 shows the
            // lock message.
            var view = NewLoginView(code);
            try
            {
                for (int i = 0; i < missesBefore; i++)
                {
                    OnUiThread(() => Pump(view.Login()));
                    Assert.Equal(MessageOf(nameof(LoginView.ShowLoginFailedMessage)), view.MessageService.Message);
                }
                OnUiThread(() => Pump(view.Login()));

                Assert.Equal(MessageOf(expected), view.MessageService.Message);
                Assert.False(view.IsLogin);
                // A rejected code must leave no logged-in member, just as it leaves IsLogin false.
                Assert.Null(BpApplication.LoginMember);
            }
            finally
            {
                view.Dispose();
            }
        }

        #endregion

        #region 事案を開く

        /// <summary>
        /// 事案のノードを開くと読み込み中のノードを出し, 構築後に文書・フォルダ・申請・受付単位・登録単位をアイコンの番号つきで並べます。
        /// 空の事案は「項目がありません」, サーバーが知らない事案 (404) は失敗のノードです。
        /// </summary>
        [Theory]
        [InlineData(10, "施工計画書:2", " 計画書:23", "  添付資料:15", "   参考図:49", " 変更計画書:49", "写真:2", " 着工前:29",
            "打合せ簿:51", " 協議:51", "  協議 第2回:49", "  協議 第1回:49", " 提出:51", "  提出 第1回:49")]
        [InlineData(30, "項目がありません:0")]
        [InlineData(99, "読み込みに失敗しました:0")]
        public void Tree_ExpandingTeam_ShowsLoadingThenItsNodesWithIcons(int teamId, params string[] expected)
        {
            // Team 99 is not among the member's teams, so a new Team with that id is made, and the
            // server answers 404 for it.
            Team team = Login().Teams.FirstOrDefault(t => t.Id == teamId) ?? new Team(teamId);
            OnUiThread(() =>
            {
                // The tree is hosted in a shown form so it gets a window handle and Expand raises
                // its node events.
                using (var form = new Form())
                {
                    var tree = new DirectoryTree { Dock = DockStyle.Fill };
                    form.Controls.Add(tree);
                    form.Show();
                    tree.CreateTeamNodes(new List<Team> { team });
                    TreeNode teamNode = Find<TreeView>(tree, "treeView").Nodes[0];
                    var whileBuilding = new List<string>();
                    // The handler copies the child lines at the moment building starts, so it
                    // captures the loading node before the built nodes replace it.
                    team.TeamFolderStructStarted += t => whileBuilding.AddRange(Lines(teamNode.Nodes));

                    teamNode.Expand();
                    // A build that fails ends in Retry, so waiting only for Structed would make
                    // the unknown-team case time out.
                    PumpUntil(() => team.Status == TeamFolderStatus.Structed || team.Status == TeamFolderStatus.Retry);

                    // While building there is exactly one child, the waiting text with image index
                    // 3.
                    Assert.Equal(new[] { Resource("TreeViewRequestWaiting") + ":3" }, whileBuilding);
                    // アップロードのテストがファイルを足すことがあるので「アップロード先」の行は除きます。
                    Assert.Equal(expected, Lines(teamNode.Nodes).Where(l => !l.Contains("アップロード先")));
                }
            });
        }

        #endregion

        #region フォルダを選ぶ

        [Fact]
        public void Browser_SelectingFolder_ListsItsChildrenSortedWithIcons_AndEmptyOrFailedTeamShowsLabel()
        {
            // Both teams are built on the thread pool before the browser exists, so setting
            // Directory only lists children that are already loaded.
            Team team = Block(() => JobManagerTests.LoginAndBuildTeam(10));
            Team empty = Block(() => JobManagerTests.LoginAndBuildTeam(30));
            using (var browser = new DirectoryBrowser())
            {
                ListView list = Find<ListView>(browser, "listView");
                Label label = Find<Label>(browser, "labelInfo");

                browser.Directory = team.GetChildrenRecursive().OfType<Folder>().First(f => f.ViewName == "計画書");
                // 同名の2つは新しい順に並び, 保存名で見分けます。
                Assert.Equal(new[] { "添付資料:1:添付資料", "施工計画書.pdf:0:施工計画書_2.pdf", "工程表.xlsx:0:工程表.xlsx", "施工計画書.pdf:0:施工計画書_1.pdf" },
                    list.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.ImageIndex + ":" + ((Item)i.Tag).Name));
                Assert.Equal(Resource("ListViewInfoNone"), label.Text);

                // 選択のない一覧 (Ctrl を押してのクリックで選択を外した時) でも, クリックしたファイルを選びます。
                ListViewItem clicked = list.Items[2];
                // Clearing the selection first means SelectFile can only come from the clicked
                // position, not from a selected item left over.
                list.SelectedItems.Clear();
                // The protected OnMouseClick is invoked through reflection at a point 1 px inside
                // the item's bounds, which raises MouseClick with no real mouse.
                typeof(ListView).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, clicked.Bounds.Left + 1, clicked.Bounds.Top + 1, 0) });
                Assert.Same(clicked.Tag, browser.SelectFile);

                // A built team with no children gives an empty list and the empty label, which is
                // not the same text as the label shown for a folder that has items.
                browser.Directory = empty;
                Assert.Empty(list.Items);
                Assert.Equal(Resource("ListViewInfoEmpty"), label.Text);

                // サーバーが知らないチームはフォルダを取れず (404), 「取得に失敗」の表示になります。
                var unknown = new Team(99999);
                // The 404 makes CreateTeamFolder throw, and Block wraps it in AggregateException.
                // The lambda returns 0 only because Block needs a result type.
                Assert.Throws<AggregateException>(() => Block(async () => { await unknown.CreateTeamFolder(new HttpResourceRequest()); return 0; }));
                browser.Directory = unknown;
                Assert.Equal(Resource("ListViewRequestFailed"), label.Text);
            }
        }

        #endregion

        #region 1ファイルのダウンロード

        private static Uri ServerUri
        {
            // Built from the shared server's port, so the cookie lookups and direct downloads go
            // to the same host the program uses.
            get { return new Uri("http://localhost:" + TestEnvironment.Server.Port + "/"); }
        }

        /// <summary>
        /// ログイン中のクッキーでサーバーからファイルの中身を取ります。
        /// </summary>
        internal static byte[] ServerBytes(string teamAndResource)
        {
            // Shares the program's cookie container so the request carries the current session. It
            // only works after a login.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = BpApplication.CookieContainer });
            // teamAndResource is added after '?' as it stands, for example
            // "tm_code=10&resourceId=FC3".
            return Block(() => client.GetByteArrayAsync(new Uri(ServerUri, "auth/downloader/download?" + teamAndResource)));
        }

        /// <summary>
        /// 中断ファイルのない状態で, ダウンロード画面と同じ組み立て (本物の Request, JobManager, ReceiveManager) のプレゼンタを作って
        /// 画面からログインし, 画面のスレッドで test を動かします。test はジョブの終わり (完了・未完了) を順に受け取れます。
        /// </summary>
        private static void WithDownloadWindow(Action<DownloadWindow, MainPresenter_down, BlockingCollection<(AbstractJob Job, JobResult Result)>> test)
        {
            string suspendPath = BpApplication.SuspendFilePath;
            // Creates the parent folder of the suspend file, taken up to its last backslash, then
            // deletes any suspend file so each test starts without one.
            System.IO.Directory.CreateDirectory(suspendPath.Substring(0, suspendPath.LastIndexOf('\\')));
            SuspendFileManager.Delete();
            var window = new DownloadWindow { DownloadPath = TestEnvironment.NewTempDirectory() };
            // One JobManager with a real ReceiveManager is shared by the presenter and the end
            // handlers below.
            var manager = new JobManager(new ReceiveManager());
            try
            {
                OnUiThread(() =>
                {
                    var presenter = new MainPresenter_down(new Request(new HttpAuthorizeRequest(), new HttpResourceRequest()), manager, window);
                    // Goes through DownloadWindow.OpenLoginView, so the login runs the real
                    // LoginView and pumps on this thread.
                    presenter.OpenLoginView();
                    Assert.NotNull(BpApplication.LoginMember);
                    var ends = new BlockingCollection<(AbstractJob Job, JobResult Result)>();
                    // Completed and incomplete jobs are queued in the order they end, so Next
                    // returns them in that order whatever their result.
                    manager.JobCompleted += (job, result) => ends.Add((job, result));
                    manager.JobInCompleted += (job, result) => ends.Add((job, result));
                    test(window, presenter, ends);
                });
            }
            finally
            {
                // Runs even when the test fails, so the next test finds no member and no suspend
                // file.
                BpApplication.LoginMember = null;
                SuspendFileManager.Delete();
            }
        }

        /// <summary>
        /// 次のジョブの終わりまでメッセージを処理します (ダウンロードの完了は画面のスレッドに届きます)。
        /// </summary>
        private static (AbstractJob Job, JobResult Result) Next(BlockingCollection<(AbstractJob Job, JobResult Result)> ends)
        {
            // Completions arrive on the UI thread, so the queue is only filled while messages are
            // pumped. Once Count is above 0, Take returns at once.
            PumpUntil(() => ends.Count > 0);
            return ends.Take();
        }

        /// <summary>
        /// 事案 10 を構築し, ツリーで「計画書」フォルダを (クリックと同じく SelectedDirectory に) 選び, 一覧でファイルを選びます。
        /// </summary>
        private static void SelectFile(DownloadWindow window, Func<Folder, File> pick)
        {
            Team team = BpApplication.LoginMember.Teams.First(t => t.Id == 10);
            // The team is built with the same resource request the tree uses, so the folder
            // objects found below are the ones the presenter sees.
            Block(async () => { await team.CreateTeamFolder(window.FileDirectoryTree.ResourceRequest); return team; });
            Folder folder = team.GetChildrenRecursive().OfType<Folder>().First(f => f.ViewName == "計画書");
            // Set through reflection to the folder the browser lists, as a click in the tree would
            // set it.
            typeof(DirectoryTree).GetProperty("SelectedDirectory").SetValue(window.FileDirectoryTree, folder);
            window.FileDirectoryBrowser.Directory = folder;
            // pick may also add a file to the folder before returning it, as the not-found test
            // does.
            window.FileDirectoryBrowser.SelectFile = pick(folder);
        }

        [Fact]
        public void Download_OneFile_SavesItUnderTeamCabinetAndFoldersWithTheServersBytes()
        {
            WithDownloadWindow((window, presenter, ends) =>
            {
                SelectFile(window, folder => folder.GetChildrenFiles().First(f => f.Name == "工程表.xlsx"));

                // The presenter opens the backup dialog through DownloadWindow, which points it at
                // DownloadPath and presses OK, and the job is then started.
                Pump(presenter.OpenBackupDownloadView());
                JobResult result = Next(ends).Result;

                Assert.Single(result.Successes);
                Assert.Empty(result.Failes);
                // The file is saved under DownloadPath, then the team's name, a "1" segment, the
                // folder's name and the file name.
                byte[] saved = System.IO.File.ReadAllBytes(Path.Combine(window.DownloadPath, "国道1号橋梁補修工事", "1", "計画書", "工程表.xlsx"));
                Assert.Equal(8192, saved.Length);
                // Compares the saved file with the server's own bytes for the same resource,
                // fetched with the same session.
                Assert.Equal(ServerBytes("tm_code=10&resourceId=FC3"), saved);
                Assert.Equal(Resource("InfoDownloadCompleted"), window.StatusInfo);
                // A download that fully succeeds leaves no suspend file behind.
                Assert.False(SuspendFileManager.IsExistFile);
            });
        }

        /// <summary>
        /// サーバーにないファイルは未完了で終わり, 結果画面に理由と対処方法が出て, 再試行で中断ファイルからもう一度実行します。
        /// </summary>
        [Fact]
        public void Download_FileTheServerDoesNotHave_EndsIncompleteAndRetryRunsItAgain()
        {
            WithDownloadWindow((window, presenter, ends) =>
            {
                // The server has no resource 9999, so downloading it fails with NOT_FOUND. Adding
                // it to the folder makes it a child that can be selected.
                var missing = new FcFile(9999) { Name = "消えた.pdf", ViewName = "消えた.pdf", FileDate = new DateTime(2024, 4, 1), FileSize = 100, TeamId = 10 };
                SelectFile(window, folder => { folder.AddChild(missing); return missing; });

                Pump(presenter.OpenBackupDownloadView());
                var first = Next(ends);
                Assert.Equal(Resource("InfoDownloadInCompleted"), window.StatusInfo);
                // An incomplete job leaves a suspend file, and the retry runs from that file.
                Assert.True(SuspendFileManager.IsExistFile);
                // The first result view answers Retry, which starts the job again. The second
                // answers Cancel, so there must be no third end.
                presenter.OpenResultView(first.Job, first.Result);
                var second = Next(ends);
                presenter.OpenResultView(second.Job, second.Result);

                string row = "消えた.pdf|" + Resource("ErrorNotFound") + "|" + PropertiesOfSystemType.SolutionNotFound;
                Assert.Equal(new[] { row, row }, window.ResultRows);
                Assert.Equal("消えた.pdf", Assert.Single(second.Result.Failes, r => r.Result == ActionResultKind.NOT_FOUND).Resource.GetName());
                // Neither run may leave a file at the place where the download would have been
                // saved.
                Assert.False(System.IO.File.Exists(Path.Combine(window.DownloadPath, "国道1号橋梁補修工事", "1", "計画書", "消えた.pdf")));
                // Pumps messages for 1000 ms so that a third run, if one were queued, would have
                // time to end and show up in ends.
                var watch = Stopwatch.StartNew();
                PumpUntil(() => watch.ElapsedMilliseconds > 1000);
                Assert.Empty(ends);
            });
        }

        /// <summary>
        /// 404 は NOT_FOUND で再試行せずに失敗, 接続できない (closed) か接続しても何も送ってこない (silent, Download/Timeout で打ち切り)
        /// なら CONNECT_FAILURE で Download/RetryCount 回試してから失敗します。
        /// </summary>
        [Theory]
        [InlineData("missing", ActionResultKind.NOT_FOUND, 1)]
        [InlineData("closed", ActionResultKind.CONNECT_FAILURE, 3)]
        [InlineData("silent", ActionResultKind.CONNECT_FAILURE, 3)]
        public void Download_Failure_MapsStatusAndRetriesOnlyConnectionFailures(string server, ActionResultKind expected, int attempts)
        {
            // Logs in only for the session cookie that the download job uses. The member returned
            // is not needed.
            Login();
            // The old values are saved so the finally block can restore them for other tests in
            // the collection.
            string retryCount = Settings.GetProperty("Download", "RetryCount");
            string timeout = Settings.GetProperty("Download", "Timeout");
            Settings.SetProperty("Download", "RetryCount", "3");
            Settings.SetProperty("Download", "Timeout", "1");
            // 受け付けるだけで読みも答えもしない待ち受けです (silent)。
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                string path = TestEnvironment.NewTempDirectory();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                if (server == "closed")
                {
                    // After Stop, connections to that port are refused, which gives the closed
                    // case. The same port is still used in the address below.
                    listener.Stop();
                }
                // 共有のサーバーを止めずに接続を失敗させるため, アドレスの利用者情報 (… @) の後ろにその待ち受けのポートを置きます。
                AbstractAction action = server != "missing"
                    ? new DennoAttachedAction(path, "d", "a.pdf", "100", "@localhost:" + port + "/", "2024-04-01T00:00:00", "DN1")
                    : new FcFile(9999) { TeamId = 10 }.ToAction(path);
                // A ReceiveManager of its own, so only this job's attempts are counted.
                var receiver = new ReceiveManager();
                int started = 0;
                // Started fires once per attempt and may fire off this thread, so the counter is
                // raised with Interlocked. The expected counts are 1 for a 404 and 3 for
                // connection failures with RetryCount 3.
                receiver.Started += a => Interlocked.Increment(ref started);

                JobResult result = Block(() => JobManagerTests.Run(new JobManager(receiver), new OneActionJob(action)));

                Assert.Equal(expected, Assert.Single(result.Failes).Result);
                Assert.Equal(attempts, started);
                // No partial file may be left at the action's target path after the attempts fail.
                Assert.False(System.IO.File.Exists(action.GetDirectoryPath() + action.GetName()));
            }
            finally
            {
                // Stopped again here because the silent case leaves the listener running until
                // now.
                listener.Stop();
                Settings.SetProperty("Download", "RetryCount", retryCount);
                Settings.SetProperty("Download", "Timeout", timeout);
            }
        }

        #endregion

        #region ユーザーの切り替えと終了

        private static string Session()
        {
            // Reads the session cookie the server set for ServerUri. Without a login the lookup
            // finds no cookie and .Value throws.
            return BpApplication.CookieContainer.GetCookies(ServerUri)[DocumentServer.SessionCookieName].Value;
        }

        /// <summary>
        /// そのセッションのクッキーだけを持つ HttpResourceRequest で, サーバーがまだセッションを受け付けるかを調べます。
        /// </summary>
        private static bool IsAlive(string session)
        {
            CookieContainer shared = BpApplication.CookieContainer;
            // The container is swapped only while the request is constructed, so this check relies
            // on the request taking the container when it is created. The shared container is put
            // back before any network call.
            BpApplication.CookieContainer = new CookieContainer();
            BpApplication.CookieContainer.Add(ServerUri, new Cookie(DocumentServer.SessionCookieName, session));
            var request = new HttpResourceRequest();
            BpApplication.CookieContainer = shared;
            try
            {
                // Any HttpRequestException from fetching the member means the session was refused.
                // Other errors are not caught and fail the test.
                Block(request.GetMember);
                return true;
            }
            catch (AggregateException e) when (e.InnerException is HttpRequestException)
            {
                return false;
            }
        }

        /// <summary>
        /// ログイン中のログインボタン (確認で Yes) と画面を閉じる操作は, どちらもサーバーのセッションを終えます。
        /// </summary>
        [Fact]
        public void SwitchUserAndClose_EndTheSessionOnTheServer()
        {
            WithDownloadWindow((window, presenter, ends) =>
            {
                string first = Session();

                // While logged in, opening the login view again logs out first (the window
                // confirms with Yes) and then logs in anew, which gives a different session.
                presenter.OpenLoginView();
                string second = Session();
                Assert.NotEqual(first, second);
                Assert.False(IsAlive(first), "ユーザーを切り替えても前のセッションが残っています.");
                Assert.True(IsAlive(second));

                // Logout must clear the member and end the second session on the server too.
                presenter.Logout();
                Assert.Null(BpApplication.LoginMember);
                Assert.False(IsAlive(second), "閉じてもセッションが残っています.");
            });
        }

        #endregion

        #region アップロード

        /// <summary>
        /// アップロード画面と同じコマンドライン (upload &lt;フォルダ&gt;) で補助プログラムを動かします。
        /// 同じ設定ファイル (XDG_CONFIG_HOME) からこのサーバーに接続します。
        /// </summary>
        private static void RunUploadHarness(string folder, string missingFolderId)
        {
            char slash = Path.DirectorySeparatorChar;
            // The helper's path is the test output folder with the test project segment replaced
            // by UploadHarness. The assert names the build command when the file is not there.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.Replace(slash + "BpDownloader.Tests" + slash, slash + "UploadHarness" + slash), "UploadHarness.exe");
            Assert.True(System.IO.File.Exists(exe), exe + " がありません (dotnet build BpDownloader.slnx).");
            // Runs the helper through mono with the arguments upload, the folder and
            // missingFolderId. An empty id adds only a trailing space.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" upload \"" + folder + "\" " + missingFolderId)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so a full pipe cannot stall
                // the child. A non-zero exit code fails with that output as the message.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000), "補助プログラムが終わりません.");
                Assert.True(process.ExitCode == 0, output);
            }
        }

        /// <summary>
        /// フォルダの最初の隠しでないファイルを選んだフォルダへ送り, サーバーが保存した時だけ手元のファイルを消します
        /// (サーバーにないフォルダへは 404 で失敗します。答えないサーバーへのアップロードは停止で取り消されます)。
        /// </summary>
        [Theory]
        [InlineData("", true)]
        [InlineData("9999", false)]
        [InlineData("stop", false)]
        public void Upload_PostsFirstVisibleFile_AndDeletesItOnlyWhenStored(string missingFolderId, bool stored)
        {
            string folder = TestEnvironment.NewTempDirectory();
            // A Guid in the name lets the test find its own upload among files that other runs
            // have left on the server.
            string name = "upload-" + Guid.NewGuid().ToString("N") + ".txt";
            // The hidden file sits in the same folder, and it must be skipped and never deleted.
            System.IO.File.WriteAllText(Path.Combine(folder, ".hidden"), "隠し");
            System.IO.File.WriteAllText(Path.Combine(folder, name), "アップロードする中身");

            RunUploadHarness(folder, missingFolderId);

            // The team is rebuilt after the helper exits, so the list shows what the server
            // stored.
            Team team = Block(() => JobManagerTests.LoginAndBuildTeam(10));
            List<File> files = team.GetChildrenRecursive().OfType<Folder>().First(f => f.ViewName == "アップロード先")
                .GetChildrenFiles().Where(f => f.Name == name).ToList();
            // Stored means exactly one server file with this name. The local file is deleted only
            // in that case, and kept when the upload fails or is stopped.
            Assert.Equal(stored, files.Count == 1);
            Assert.Equal(!stored, System.IO.File.Exists(Path.Combine(folder, name)));
            Assert.True(System.IO.File.Exists(Path.Combine(folder, ".hidden")));
            if (stored)
            {
                // The server copy must match the UTF-8 bytes written locally.
                Assert.Equal(System.Text.Encoding.UTF8.GetBytes("アップロードする中身"), ServerBytes("tm_code=10&resourceId=" + files[0].ResourceId));
            }
        }

        #endregion
    }
}
