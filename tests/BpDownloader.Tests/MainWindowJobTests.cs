/*
 * Runs whole download scenarios through the real main window the way a user would: it clicks tree
 * nodes and toolbar buttons, and an Answers object replies to each modal window as it appears.
 * WithMainView starts from a clean state, with no suspend file, stubs/bin first on PATH and a
 * fresh open log. It shows the window, waits until login has finished, runs the test body on the
 * UI thread, and afterwards restores the login member, the suspend file and the saved location.
 * Each body presses buttons and pumps messages with PumpUntil until a message box or status text
 * shows the job has ended. The results are then checked against the bytes the test server returns,
 * the suspend file, the window's button states and the lines in the open log.
 */
using BpDownloader.Commons;
using BpDownloader.Forms.Download.DennoDownload;
using BpDownloader.Forms.Download.FileDownload;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Main;
using BpDownloader.Forms.Restart;
using BpDownloader.Models.Download;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.FileSystem.Items;
using BpDownloader.Models.TreeView;
using BpDownloader.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static BpDownloader.Tests.DownloadWindowTests;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;
using File = BpDownloader.Models.FileSystem.Files.File;

namespace BpDownloader.Tests
{
    /// <summary>
    /// 3タブのメイン画面 (本物の MainView と MainPresenter) の仕事を, 利用者と同じ操作 (ツリーのクリック, ツールバーのボタン,
    /// ダイアログへの回答) で共有のスタンドインのサーバーに対して確かめます (Xvfb の上で実行します)。
    /// BpApplication.LoginMember, Settings と中断ファイルを使うので Settings コレクションで順に実行します。
    /// </summary>
    [Collection("Settings")]
    public class MainWindowJobTests
    {
        /// <summary>
        /// Name of team 10 as the server reports it and as used for its folder under the download
        /// path.
        /// </summary>
        private const string TeamName = "国道1号橋梁補修工事";

        /// <summary>
        /// 開いたモーダルの画面に利用者の代わりに答えます (画面のスレッドが暇になるたびと 10 ミリ秒ごとに開いている画面を調べます。
        /// Mono は Application.DoEvents の中で開いたモーダルの画面では Idle を起こさないのでタイマーも使います)。
        /// ログインは demo-code, ダウンロード画面は DownloadPath で OK, 再開画面は再開, メッセージボックスは Yes (なければ OK),
        /// 結果画面は Retries 回まで再試行 (その後は閉じる) で答え, 答えた画面, メッセージの文言と結果画面の行を記録します。
        /// </summary>
        private sealed class Answers : IDisposable
        {
            /// <summary>
            /// Remembers every form already answered, so a dialog still open on the next Idle or
            /// Tick is not clicked twice.
            /// </summary>
            private readonly HashSet<Form> answered = new HashSet<Form>();
            /// <summary>
            /// A WinForms timer ticks on the UI thread, so Answer never runs at the same time as
            /// itself or as the test body.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 10 };
            public string DownloadPath;
            public readonly List<string> Shown = new List<string>();
            public readonly List<string> Messages = new List<string>();
            public readonly List<string> ResultRows = new List<string>();
            /// <summary>
            /// Number of times the result window is answered with Retry; each answer decrements it,
            /// and Cancel is given once it reaches zero.
            /// </summary>
            public int Retries;
            /// <summary>
            /// When set, the restart window is answered with its abort button instead of restart.
            /// </summary>
            public bool AbortsRestart;

            public Answers()
            {
                Application.Idle += this.Answer;
                this.timer.Tick += this.Answer;
                this.timer.Start();
            }

            public void Dispose()
            {
                // Both subscriptions are removed so that windows in a later test are not answered
                // by this instance.
                Application.Idle -= this.Answer;
                this.timer.Dispose();
            }

            private void Answer(object sender, EventArgs e)
            {
                // ToList copies the open forms first, because clicking a button can open or close
                // forms and change the collection while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Skips hidden forms, the main and progress windows, and forms already
                    // answered; Add returns false for a form that is already in the set, so the
                    // same call also records new forms.
                    if (!form.Visible || form is MainView || form is Forms.Progress.ProgressView || !this.answered.Add(form))
                    {
                        continue;
                    }
                    this.Shown.Add(form.GetType().Name);
                    if (form is LoginView login)
                    {
                        login.AuthCode = "demo-code";
                        Find<Button>(login, "buttonLogin").PerformClick();
                    }
                    else if (form is FileDownloadView || form is DennoDownloadView)
                    {
                        // The test's download path is typed in before OK is pressed, so every job
                        // saves below answers.DownloadPath.
                        Find<TextBox>(form, "textBoxCurrentPath").Text = this.DownloadPath;
                        Find<Button>(form, "buttonOk").PerformClick();
                    }
                    else if (form is RestartView)
                    {
                        Find<Button>(form, this.AbortsRestart ? "buttonAbort" : "buttonRestart").PerformClick();
                    }
                    else if (form is Forms.Result.ResultView)
                    {
                        foreach (ListViewItem row in Find<ListView>(form, "listViewResult").Items)
                        {
                            // Columns 1 and 2 of each row are recorded as name|message, the form
                            // the tests compare against.
                            this.ResultRows.Add(row.SubItems[1].Text + "|" + row.SubItems[2].Text);
                        }
                        // With Retries 1, the first window gets Retry (1 > 0, after which Retries
                        // is 0) and the second gets Cancel.
                        form.DialogResult = this.Retries-- > 0 ? DialogResult.Retry : DialogResult.Cancel;
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        // Mono のメッセージボックス (MessageBox.MessageBoxForm) は文言と押せるボタンを内部のフィールドに持ちます。
                        this.Messages.Add((string)Field(form, "msgbox_text"));
                        // Boxes offering Yes are answered Yes and all others OK, so a YesNo
                        // confirmation is accepted.
                        form.DialogResult = Field(form, "msgbox_buttons").ToString().StartsWith("Yes") ? DialogResult.Yes : DialogResult.OK;
                    }
                }
            }

            private static object Field(Form form, string name)
            {
                // Reads a private instance field by name from the concrete form type.
                return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            }
        }

        /// <summary>
        /// 中断ファイルのない状態でメイン画面を表示し (表示でログイン画面が開きます), ログインしてから画面のスレッドで test を動かします。
        /// 開くように頼まれたもの (stubs/bin のスタンドイン) は BP_OPEN_LOG のファイルに記録されます。
        /// </summary>
        private static void WithMainView(Action<MainView, Answers> test)
        {
            string suspendPath = BpApplication.SuspendFilePath;
            System.IO.Directory.CreateDirectory(suspendPath.Substring(0, suspendPath.LastIndexOf('\\')));
            // Removes any suspend file left behind, so the window starts without offering restart
            // and without the overwrite question.
            SuspendFileManager.Delete();
            // Read so that finally can put it back, because a completed download dialog stores its
            // path.
            string location = Settings.GetProperty("User", "LocationPath");
            string path = Environment.GetEnvironmentVariable("PATH");
            // stubs/bin is put first only once; a PATH that already starts with it is left as is,
            // so repeated tests do not keep lengthening it.
            Environment.SetEnvironmentVariable("PATH", path.StartsWith(StubsBin()) ? path : StubsBin() + Path.PathSeparator + path);
            // Each run gets a new log file, so OpenLog sees only the lines written during this
            // test.
            Environment.SetEnvironmentVariable("BP_OPEN_LOG", Path.Combine(TestEnvironment.NewTempDirectory(), "open.log"));
            try
            {
                OnUiThread(() =>
                {
                    // 閉じる操作はプロセスを終えるので (MainView_FormClosing), 閉じずに破棄します。
                    using (var answers = new Answers { DownloadPath = TestEnvironment.NewTempDirectory() })
                    using (var view = new MainView())
                    using (view.ProgressView)
                    {
                        // Showing the window opens the login dialog, which Answers fills in;
                        // PumpUntil then waits until a member is set and the status shows the
                        // welcome text.
                        view.Show();
                        PumpUntil(() => BpApplication.LoginMember != null && view.StatusInfo == PropertiesOfSystemType.WelcomeDownloader);
                        test(view, answers);
                    }
                });
            }
            finally
            {
                BpApplication.LoginMember = null;
                SuspendFileManager.Delete();
                Settings.SetProperty("User", "LocationPath", location);
            }
        }

        private static string StubsBin([CallerFilePath] string source = "")
        {
            // CallerFilePath gives source the path of this source file, so stubs/bin resolves two
            // levels above its directory whatever the working directory is.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "stubs", "bin"));
        }

        /// <summary>
        /// stubs/bin のスタンドインが開くように頼まれたものの行です。
        /// </summary>
        private static string[] OpenLog()
        {
            string log = Environment.GetEnvironmentVariable("BP_OPEN_LOG");
            // A missing log means nothing has been opened yet, returned as an empty array.
            return System.IO.File.Exists(log) ? System.IO.File.ReadAllLines(log) : new string[0];
        }

        /// <summary>
        /// ツールバーのボタンを押します (押せることも確かめます)。
        /// </summary>
        private static void Press(MainView view, string button)
        {
            ToolStripItem item = Find<ToolStrip>(view, "toolStrip1").Items[button];
            // Asserting Enabled first keeps a disabled button from being pressed silently, since
            // PerformClick does nothing on a disabled item.
            Assert.True(item.Enabled, button + " が押せません.");
            item.PerformClick();
        }

        /// <summary>
        /// ツリーのノードのラベルをクリックします。
        /// </summary>
        private static void Click(Control tree, TreeNode node)
        {
            // Coordinates one pixel inside the node's bounds put the click on its label.
            var click = new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.Left + 1, node.Bounds.Top + 1);
            // OnNodeMouseClick is protected, so it is invoked by reflection on the inner TreeView;
            // this raises NodeMouseClick as a real click would, with no mouse involved.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<TreeView>(tree, "treeView"), new object[] { click });
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, Func<Directory, bool> match)
        {
            foreach (TreeNode node in nodes)
            {
                // Depth-first: a node matches only if it is a DirectoryNode whose Directory passes
                // the test, otherwise its children are searched; the first match in tree order is
                // returned, or null when there is none.
                TreeNode found = node is DirectoryNode directoryNode && match(directoryNode.Directory) ? node : FindNode(node.Nodes, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// 事案 10 のノードを開いて構築を待ち, 「計画書」フォルダ (ファイル3つ) をクリックします。
        /// </summary>
        private static Folder SelectPlanFolder(DirectoryTree tree)
        {
            TreeNode teamNode = FindNode(Find<TreeView>(tree, "treeView").Nodes, d => d is Team team && team.Id == 10);
            // Expanding starts building the team's children, which appear later, so the search is
            // repeated inside PumpUntil until the folder node exists.
            teamNode.Expand();
            TreeNode folderNode = null;
            PumpUntil(() => (folderNode = FindNode(teamNode.Nodes, d => d is Folder && d.ViewName == "計画書")) != null);
            Click(tree, folderNode);
            // The click must make the clicked node's directory the tree's SelectedDirectory.
            Assert.Same(((DirectoryNode)folderNode).Directory, tree.SelectedDirectory);
            return (Folder)tree.SelectedDirectory;
        }

        /// <summary>
        /// 進捗状況画面のコントロールの文字が初めて when を満たした時に (その時ダウンロード中の), ツールバーのボタンを押します。
        /// </summary>
        private static void PressWhen(MainView view, string control, Func<string, bool> when, string button)
        {
            Control target = Find<Control>(view.ProgressView, control);
            // pressed makes the button fire only on the first matching text, because the text can
            // satisfy when again later in the same run.
            bool pressed = false;
            target.TextChanged += (sender, e) =>
            {
                if (!pressed && when(target.Text))
                {
                    pressed = true;
                    Press(view, button);
                }
            };
        }

        /// <summary>
        /// サーバーにないファイルを, 手元のツリーのフォルダに足します (日付が古いので最後にダウンロードされます)。
        /// </summary>
        private static FcFile AddMissingFile(Folder folder)
        {
            var missing = new FcFile(9999) { Name = "消えた.pdf", ViewName = "消えた.pdf", FileDate = new DateTime(2000, 1, 1), FileSize = 100, TeamId = 10 };
            folder.AddChild(missing);
            return missing;
        }

        private static string SavedPath(string path, File file)
        {
            // The saved location is the download path joined with the file's own relative path
            // from GetPath.
            return Path.Combine(path, file.GetPath());
        }

        private static void AssertSavedWithServersBytes(string path, IEnumerable<File> files)
        {
            foreach (File file in files)
            {
                // The expected bytes are asked for with team 10 and the file's ResourceId, so
                // every file passed in must belong to team 10.
                Assert.Equal(ServerBytes("tm_code=10&resourceId=" + file.ResourceId), System.IO.File.ReadAllBytes(SavedPath(path, file)));
            }
        }

        #region バックアップ・入出検査・電子納品のダウンロード

        [Fact]
        public void Backup_SelectedTeam_SavesEveryFileBelowItAndDeletesTheSuspendFileWrittenBeforeTheJob()
        {
            WithMainView((view, answers) =>
            {
                Team team = SelectPlanFolder(view.FileDirectoryTree).GetTeam();
                // Clicking the team node after the folder selects the whole team, which the
                // browser must then show.
                Click(view.FileDirectoryTree, FindNode(Find<TreeView>(view.FileDirectoryTree, "treeView").Nodes, d => d == team));
                Assert.Same(team, view.FileDirectoryBrowser.Directory);
                bool suspendFileWhileDownloading = false;
                // Each time the progress path changes during the job, the flag records whether the
                // suspend file exists, which shows that it is written before the files are
                // fetched.
                Find<TextBox>(view.ProgressView, "textBoxFilePath").TextChanged += (sender, e) => suspendFileWhileDownloading |= SuspendFileManager.IsExistFile;

                Press(view, "toolStripButtonDownload");
                // The success message box is the sign that the job has ended.
                PumpUntil(() => answers.Messages.Contains(Resource("DownloadSuccess")));

                // Only login, the download dialog and the success box appear, in that order, with
                // no restart or result window.
                Assert.Equal(new[] { "LoginView", "FileDownloadView", "MessageBoxForm" }, answers.Shown);
                // キャビネットの入れ子のフォルダとワークフローの登録単位まで, チームの配下のファイルをすべて保存します。
                Assert.True(System.IO.File.Exists(Path.Combine(answers.DownloadPath, TeamName, "1", "計画書", "添付資料", "参考図", "detail.dwg")));
                AssertSavedWithServersBytes(answers.DownloadPath, team.GetChildrenRecursive().OfType<File>());
                Assert.True(suspendFileWhileDownloading);
                Assert.False(SuspendFileManager.IsExistFile);
                Assert.Equal(Resource("InfoDownloadCompleted"), view.StatusInfo);
                // After completion, download is possible again and restart is not, since the
                // suspend file has been removed.
                Assert.True(view.IsDownloadEnable);
                Assert.False(view.IsRestartDownloadEnable);
                // FileJob はプロセスが引数なしで起動された時だけエクスプローラーを開くので, 引数つきのテストのホストでは確かめられません。
            });
        }

        /// <summary>
        /// チームの名前のファイル名に使えない文字 (:) は全角にしたフォルダに保存し, 書類目録作成ツールもそこから開きます。
        /// </summary>
        [Fact]
        public void Inspection_SelectedFolder_AlsoWritesFileListAndIndexToolAndOpensTheTool()
        {
            WithMainView((view, answers) =>
            {
                view.SelectedTab = view.InspectionDownloadTab;
                Folder folder = SelectPlanFolder(view.InspectionDirectoryTree);
                // Renamed after selection, so the job sees a team name that contains a colon.
                folder.GetTeam().Name = TeamName + ":A工区";

                Press(view, "toolStripButtonDownload");
                PumpUntil(() => answers.Messages.Contains(Resource("DownloadSuccess")));

                List<File> files = folder.GetChildrenRecursive().OfType<File>().ToList();
                AssertSavedWithServersBytes(answers.DownloadPath, files);
                // The expected team folder has a full-width colon in place of the ':'.
                string teamFolder = Path.Combine(answers.DownloadPath, TeamName + "：A工区");
                string[] csv = System.IO.File.ReadAllLines(Path.Combine(teamFolder, "FileList.csv"), Encoding.GetEncoding("shift_jis"));
                // The first column of every data row, with the header skipped, must hold exactly
                // the selected files' quoted ids; both sides are sorted so row order does not
                // matter.
                Assert.Equal(files.Select(f => "\"" + f.ResourceId + "\"").OrderBy(s => s), csv.Skip(1).Select(row => row.Split(',')[0]).OrderBy(s => s));
                string tool = Path.Combine(teamFolder, "書類目録作成ツール（土木工事）.xls");
                Assert.Equal(6144, new FileInfo(tool).Length);
                // The open request is written to the log by the xdg-open found first on PATH, in
                // stubs/bin, so the test pumps until the line appears instead of reading the log
                // once.
                PumpUntil(() => OpenLog().Contains("xdg-open " + tool));
                Assert.False(SuspendFileManager.IsExistFile);
            });
        }

        [Fact]
        public void Denno_SelectedTeam_ShowsItsItemAndSavesDeliveryFilesInTheMenuFolders()
        {
            WithMainView((view, answers) =>
            {
                view.SelectedTab = view.DennoTab;
                Click(view.DennoTeamTree, FindNode(Find<TreeView>(view.DennoTeamTree, "treeView").Nodes, d => d is Team team && team.Id == 10));
                // Waits until download is enabled before the browser's fields are read.
                PumpUntil(() => view.IsDownloadEnable);
                // WebBrowser は Mono では何も表示しないので, 要領メニューと同時に作る名前と工種の表示を確かめます。
                Assert.Equal(TeamName, Find<TextBox>(view.DennoConstractionBrowser, "textBoxTeamName").Text);
                Assert.Equal("土木工事", Find<Label>(view.DennoConstractionBrowser, "label1").Text);

                Press(view, "toolStripButtonDownload");
                PumpUntil(() => answers.Messages.Contains(Resource("DownloadSuccess")));

                string disk = Path.Combine(answers.DownloadPath, TeamName, "CONST01", "DISK01");
                // Only these three directories may exist below DISK01; the prefix and its
                // separator are cut off, and ordinal sorting puts MEET before MEET/ORG.
                Assert.Equal(new[] { "MEET", "MEET/ORG", "OTHRS" },
                    System.IO.Directory.GetDirectories(disk, "*", SearchOption.AllDirectories).Select(d => d.Substring(disk.Length + 1)).OrderBy(d => d, StringComparer.Ordinal));
                string[] files = { "MEET/M0001.PDF", "MEET/ORG/M0001_01.PDF", "MEET/ORG/M0001_02.JPG", "OTHRS/O0001.PDF" };
                for (int i = 0; i < files.Length; i++)
                {
                    // The i-th path must hold resource DN(i + 1), so files[0], MEET/M0001.PDF,
                    // holds DN1.
                    Assert.Equal(ServerBytes("tm_code=10&resourceId=DN" + (i + 1)), System.IO.File.ReadAllBytes(Path.Combine(disk, files[i])));
                }
                Assert.False(SuspendFileManager.IsExistFile);
                // Completion asks for the download folder to be opened; the logged line starts
                // with EXPLORER.EXE /n, then the path, and ends with the team name.
                PumpUntil(() => OpenLog().Any(line => line.StartsWith("EXPLORER.EXE /n, " + answers.DownloadPath) && line.EndsWith(TeamName)));
            });
        }

        #endregion

        #region 中断・再開・中止, 未完了と再試行

        /// <summary>
        /// 2つ目を保存して3つ目をダウンロードしている間に中断し, その間にサーバーで1つ目が更新され, 後ろのファイルが消えた後で再開します。
        /// 変わらないファイルは飛ばし, 更新されたファイルは取り直し, 消えたファイル (MISSING) は取りに行かずに完了します。
        /// </summary>
        [Fact]
        public void SuspendThenRestart_SkipsUnchangedFilesDownloadsChangedOnesAndCompletesWithoutRemovedOnes()
        {
            WithMainView((view, answers) =>
            {
                Folder folder = SelectPlanFolder(view.FileDirectoryTree);
                FcFile removed = AddMissingFile(folder);
                // Suspend is pressed when the success count label first reads the count text
                // followed by 2, that is, once the second file has been saved.
                PressWhen(view, "labelSuccessCount", text => text == Resource("SuccessDownloadCount") + " 2", "toolStripButtonSuspend");

                Press(view, "toolStripButtonDownload");
                PumpUntil(() => view.StatusInfo == Resource("InfoDownloadSuspended"));

                Assert.True(view.IsRestartDownloadEnable);
                Assert.False(view.IsSuspendEnable);
                Assert.True(SuspendFileManager.IsExistFile);
                // 新しい順: 施工計画書 第2版, 工程表, 施工計画書 第1版 (中断で消えた), 消えた.pdf
                List<File> files = folder.GetChildrenFiles().OrderByDescending(f => f.FileDate).ToList();
                // The third file, which was downloading when the job was suspended, is not on
                // disk.
                Assert.False(System.IO.File.Exists(SavedPath(answers.DownloadPath, files[2])));
                // The contents are replaced so the test can tell which files the restart writes
                // again: the first must get the server's bytes back, while the second must keep
                // this text.
                System.IO.File.WriteAllText(SavedPath(answers.DownloadPath, files[0]), "古い版");
                System.IO.File.WriteAllText(SavedPath(answers.DownloadPath, files[1]), "変わっていない");
                // Moving the first file's date one day later makes the restart treat it as
                // updated.
                files[0].FileDate = files[0].FileDate.AddDays(1);
                ((List<Item>)typeof(Directory).GetField("children", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(folder)).Remove(removed);

                // Restart opens the restart dialog, which Answers answers with restart.
                Press(view, "toolStripButtonRestart");
                PumpUntil(() => answers.Messages.Contains(Resource("DownloadSuccess")));

                Assert.Contains("RestartView", answers.Shown);
                // Only the updated first file and the never-saved third file are fetched again.
                AssertSavedWithServersBytes(answers.DownloadPath, new[] { files[0], files[2] });
                Assert.Equal("変わっていない", System.IO.File.ReadAllText(SavedPath(answers.DownloadPath, files[1])));
                // The removed file does not count as a failure, so no result window appears.
                Assert.DoesNotContain("ResultView", answers.Shown);
                Assert.Equal(Resource("InfoDownloadCompleted"), view.StatusInfo);
                Assert.False(System.IO.File.Exists(SavedPath(answers.DownloadPath, removed)));
            });
        }

        [Fact]
        public void Abort_Confirmed_StopsTheDownloadAndDeletesTheSuspendFile()
        {
            WithMainView((view, answers) =>
            {
                Folder folder = SelectPlanFolder(view.FileDirectoryTree);
                // Abort is pressed as soon as a file path shows in the progress window, while the
                // first download is running.
                PressWhen(view, "textBoxFilePath", text => text != "", "toolStripButtonAbort");
                // ダウンロード先の直下に手で置いた同じ名前のファイルは, 中止で消えません。
                string[] placed = folder.GetChildrenFiles().Select(f => Path.Combine(answers.DownloadPath, f.Name)).ToArray();
                // Files with the same names are written straight under the download path, outside
                // the team folder the job saves into.
                Array.ForEach(placed, file => System.IO.File.WriteAllText(file, "手で置いた"));

                Press(view, "toolStripButtonDownload");
                PumpUntil(() => answers.Messages.Contains(Resource("DownloadAbort")));

                Assert.All(placed, file => Assert.True(System.IO.File.Exists(file), file));
                // The first message is the abort confirmation, answered Yes; the abort message
                // follows it.
                Assert.Equal(Resource("ConfirmDownloadAbort"), answers.Messages[0]);
                Assert.Equal(Resource("InfoDownloadAborted"), view.StatusInfo);
                Assert.False(SuspendFileManager.IsExistFile);
                // With the suspend file deleted, restart stays off.
                Assert.False(view.IsRestartDownloadEnable);
            });
        }

        [Fact]
        public void SuspendThenAbortInRestartView_DeletesTheSuspendFile()
        {
            WithMainView((view, answers) =>
            {
                SelectPlanFolder(view.FileDirectoryTree);
                // Suspend is pressed during the first download, so a suspend file is left behind.
                PressWhen(view, "textBoxFilePath", text => text != "", "toolStripButtonSuspend");
                Press(view, "toolStripButtonDownload");
                PumpUntil(() => view.StatusInfo == Resource("InfoDownloadSuspended"));
                Assert.True(SuspendFileManager.IsExistFile);

                // The restart dialog is now answered with abort, which must delete the suspend
                // file.
                answers.AbortsRestart = true;
                Press(view, "toolStripButtonRestart");
                PumpUntil(() => !SuspendFileManager.IsExistFile);

                Assert.Contains("RestartView", answers.Shown);
                Assert.False(view.IsRestartDownloadEnable);
            });
        }

        [Fact]
        public void Incomplete_ResultViewListsTheFailedFileAndRetryRunsItAgain()
        {
            WithMainView((view, answers) =>
            {
                Folder folder = SelectPlanFolder(view.FileDirectoryTree);
                FcFile missing = AddMissingFile(folder);
                // One retry means the result window is answered Retry once and then Cancel, so it
                // appears twice.
                answers.Retries = 1;

                Press(view, "toolStripButtonDownload");
                PumpUntil(() => answers.Shown.Count(name => name == "ResultView") == 2);

                string row = "消えた.pdf|" + Resource("ErrorNotFound");
                // Both result windows list only the missing file, each with the not-found message.
                Assert.Equal(new[] { row, row }, answers.ResultRows);
                Assert.Equal(Resource("InfoDownloadInCompleted"), view.StatusInfo);
                AssertSavedWithServersBytes(answers.DownloadPath, folder.GetChildrenFiles().Where(f => f != missing));
                Assert.False(System.IO.File.Exists(SavedPath(answers.DownloadPath, missing)));
                // An incomplete job keeps its suspend file, so restart stays possible.
                Assert.True(SuspendFileManager.IsExistFile);
                Assert.True(view.IsRestartDownloadEnable);
            });
        }

        /// <summary>
        /// 入出検査の再試行がサーバーへの問い合わせ (最初の await の後) で失敗すると, そのメッセージを出します。
        /// </summary>
        [Fact]
        public void Incomplete_RetryFailingAfterItsFirstRequest_ShowsTheError()
        {
            WithMainView((view, answers) =>
            {
                view.SelectedTab = view.InspectionDownloadTab;
                AddMissingFile(SelectPlanFolder(view.InspectionDirectoryTree));
                answers.Retries = 1;
                // 最後の (サーバーにない) ファイルが失敗したら, 再試行の前にサーバーのセッションを終えます。
                Control failed = Find<Control>(view.ProgressView, "labelFailedCount");
                failed.TextChanged += (sender, e) =>
                {
                    // When the failed count first shows 1, the server session is deleted through
                    // the shared cookie container, so the retry's request is made without a valid
                    // session.
                    if (failed.Text == Resource("FailedDownloadCount") + " 1")
                    {
                        var client = new HttpClient(new HttpClientHandler { CookieContainer = BpApplication.CookieContainer });
                        // Task.Run sends the request from the thread pool, so the blocking Wait on
                        // the UI thread does not wait for a continuation that needs that same
                        // thread.
                        Task.Run(() => client.DeleteAsync("http://localhost:" + TestEnvironment.Server.Port + "/pub/sessions")).Wait();
                    }
                };

                Press(view, "toolStripButtonDownload");
                // The retry's failure shows up as a message box with this text.
                PumpUntil(() => answers.Messages.Contains("正常なレスポンスではありません。"));

                // Only the first result window appears, because the retry ends in the error
                // instead of a second result.
                Assert.Single(answers.Shown, name => name == "ResultView");
            });
        }

        #endregion
    }
}
