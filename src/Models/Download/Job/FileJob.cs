/*
 * Turns a team's download settings into a job of download actions and runs it. Each constructor
 * searches the team's directory tree for the directories listed in the settings, or takes one
 * given file, and stores the resulting actions in SuspendActions, with a separate copy in Actions.
 * When an inspection file is requested, Start first writes FileList.csv and downloads the list
 * tool once per folder item the server returns, and only then passes the job to JobManager.Start.
 * On completion, ShowResult either opens the downloaded tool or opens Explorer on the team folder.
 * SyncTeamData rebuilds the actions against a newly supplied Team.
 */
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Commons;
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using CefSharp.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using BpDownloader.Commons.Request;
using System.Net.Http;
using BpDownloader.Models.DennoTeamSettings;
using System.Text;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;
using File = BpDownloader.Models.FileSystem.Files.File;
using System.Diagnostics;

namespace BpDownloader.Models.Download.Job {
	/// <summary>
	/// ファイルのダウンロードを行うジョブを提供します.
	/// </summary>
	public class FileJob : AbstractJob {
		/// <summary>
		/// ジョブの設定を取得または設定します.
		/// </summary>
		public FileSettings Settings { get; set; }

        /// <summary>
        /// 書類目録作成ツールのファイル名を取得します.
        /// </summary>
        public string FILELIST_XLS_NAME
        {
            get
            {
                // Returns the same fixed base name on every call; Start builds the tool file name
                // from it and CreateFileListTool passes it on to GetIndexTool.
                return "書類目録作成ツール";
            }
        }

        /// <summary>
        /// Set only by Start, and only when an inspection file is requested; KickExcelFileList
        /// opens this file in the team folder. If the server returns no folder items it becomes the
        /// empty string, the existence check in KickExcelFileList fails and an IOException is
        /// thrown.
        /// </summary>
        public string fileName { get; set; }

        public FileJob() {
        }

		/// <summary>
		/// 指定されたパスとダウンロードプロセスの設定を基に,FileJobクラスのインスタンスを初期化します.
		/// </summary>
		/// <param name="currentPath">ダウンロード先のパス.</param>
		/// <param name="settings">ダウンロード用ページコントローラー.</param>
		public FileJob(String currentPath , FileSettings settings) : base(currentPath) {
			this.Settings = settings;
			List<AbstractAction> actions = new List<AbstractAction>();
			// Every target is searched from the team's top-level directories, so actions are
			// appended grouped by target in DownloadDirectories order, and in sorted file order
			// within a target; all actions of one target share one new CommandLine.
			foreach ( Directory target in this.Settings.DownloadDirectories ) {
				this.GetActionRecursive(target,settings.Team.GetChildrenDirectories(),actions,new CommandLine());
			}
			// SuspendActions keeps the list that was built, while Actions gets a new list holding
			// the same action objects, so adding or removing items in one list does not change the
			// other.
			this.SuspendActions = actions;
			this.Actions = new List<AbstractAction>(this.SuspendActions);
		}

		/// <summary>
		/// 指定されたパスとダウンロードプロセスの設定を基に,FileJobクラスのインスタンスを初期化します.
		/// </summary>
		/// <param name="currentPath">ダウンロード先のパス.</param>
		/// <param name="settings">ダウンロード用ページコントローラー.</param>
		public FileJob(String currentPath , FileSettings settings,ICommandLine icmd) : base(currentPath) {
			this.Settings = settings;
			List<AbstractAction> actions = new List<AbstractAction>();
			foreach(Directory target  in this.Settings.DownloadDirectories) {
				this.GetActionRecursive(target , settings.Team.GetChildrenDirectories() , actions , icmd);
			}
			this.SuspendActions = actions;
			this.Actions = new List<AbstractAction>(this.SuspendActions);
		}

		

		/// <summary>
		///指定されたパスと設定を基にFileJobクラスのインスタンスを初期化します.
		/// </summary>
		/// <param name="currentPath">ダウンロード先のパス</param>
		/// <param name="settings">ダウンロード用ページコントローラー</param>
		/// <param name="file">ファイル</param>
		public FileJob(String currentPath , FileSettings settings ,File file) : base(currentPath) {
			this.Settings = settings;
			List<AbstractAction> actions = new List<AbstractAction>();
			// Single-file mode yields exactly one action, built with the ToAction overload that
			// takes no command line; DownloadDirectories is not read here, yet Start still throws
			// if it is empty in the passed settings.
			this.GetActionRecursive_downMode(file,actions);
			this.SuspendActions = actions;
			this.Actions = new List<AbstractAction>(this.SuspendActions);
		}

		public override AbstractSettings GetSettings() {
			return this.Settings;
		}

		public override async Task Start(JobManager manager,IResourceRequest request) {
			// The check runs for every job, single-file ones included. Because the CSV and tool
			// downloads are awaited before manager.Start, any exception from them reaches the
			// caller and the manager never receives the job.
			if(this.Settings.DownloadDirectories.Count == 0) {
				throw new System.InvalidOperationException("ダウンロード対象ディレクトリがありません.中断ファイルから復帰した場合は、SyncTeamDataメソッドを使用して、最新のダウンロード対象ディレクトリ情報を取得して下さい. ");
			}

            if (this.Settings.CreatesInspectionFile == true)
            {
                //ルートフォルダにFileList.csvファイルを作成する
                this.CreateCsv();

                //書類目録作成ツールを取得する
                HttpResourceRequest httpResourcerequest = new HttpResourceRequest();
                int teamId = this.Settings.Team.Id;
                // One GetIndexTool download per returned item, run one after another; a failure on
                // any item stops the loop and later items are not fetched.
                var dennoItemInfo = await httpResourcerequest.GetDennoFolder(teamId);
                string objFileName = "";
                foreach (DennoItem dennoItem in dennoItemInfo.DennoItem)
                {
                    if (objFileName == "")
                    {
                        // Only the first item sets the name that is later opened: a first master
                        // name of X gives 書類目録作成ツール（X）.xls; later items are still downloaded but
                        // not opened.
                        objFileName = this.FILELIST_XLS_NAME + "（" + dennoItem.DennoMaster.MasterName + "）.xls";
                    }
                    await this.CreateFileListTool(request, httpResourcerequest, teamId, dennoItem);
                }
                this.fileName = objFileName;
            }
            manager.Start(this);
		}

		public override void Complete() {
			this.ShowResult();
		}

		public override void ShowResult() {
			// JobManager reaches this through Complete only when no command failed. In inspection
			// mode the tool is launched instead of Explorer, and an IOException from
			// KickExcelFileList propagates to that caller.
			if (this.Settings.CreatesInspectionFile == true)
			{
				this.KickExcelFileList();
				return;
			}
			String downloadPath;
			// GetCommandLineArgs puts the program path at index 0, so a length of 1 means the
			// process got no arguments; when it did, no window is opened.
			if ( System.Environment.GetCommandLineArgs().Length == 1 ) {
				downloadPath = this.CurrentPath + "\\" + this.Settings.Team.Name.ToString();
				Process.Start("EXPLORER.EXE" , "/n, " + downloadPath);
			}
		}

		public override void SyncTeamData(Team team) {
			// Team is replaced and the download directories resynced first, so the search below
			// runs against the new tree; the rebuilt list is then handed to Sync.
			this.Settings.Team = team;
			this.Settings.SyncDownloadDirectries();
			List<AbstractAction> actions = new List<AbstractAction>();
			foreach( Directory target in this.Settings.DownloadDirectories ) {
				this.GetActionRecursive(target,this.Settings.Team.GetChildrenDirectories(),actions,new CommandLine());
			}
			this.Sync(actions);
		}

		public override void SyncTeamData(Team team,ICommandLine icmd) {
			this.Settings.Team = team;
			this.Settings.SyncDownloadDirectries();
			List<AbstractAction> actions = new List<AbstractAction>();
			foreach ( Directory target in this.Settings.DownloadDirectories ) {
				this.GetActionRecursive(target,this.Settings.Team.GetChildrenDirectories(),actions,icmd);
			}
			this.Sync(actions);
		}

		/// <summary>
		/// Depth-first search for a directory equal to target, appending one action per file of the
		/// match. Example: with tree A containing B containing C and target C, the call on [A]
		/// recurses into [B], then into [C], where C matches and its files are added.
		/// </summary>
		private void GetActionRecursive(Directory target,List<Directory> directories,List<AbstractAction> actions , ICommandLine icmd) {
			// Sorts the passed list in place, so siblings are visited in sort order and the first
			// equal one ends the scan at this level.
			directories.Sort();
			foreach ( Directory directory in directories ) {
				//対象フォルダと現在のフォルダが同じ場合に行う処理
				if ( target.Equals(directory) ) {
					// The matched tree node replaces target, so files are read from the directory
					// in the team tree rather than from the object held in the settings.
					target = directory;
					List<File> files = target.GetChildrenFiles();
					files.Sort();
					foreach ( File file in files ) {
						actions.Add(file.ToAction(this.CurrentPath,icmd));
					}
					// This return only ends the current level; the caller's loop continues with
					// its remaining siblings, so a target equal to directories in several branches
					// gets the files of each. An empty child list adds nothing.
					return;
				}
				this.GetActionRecursive(target,directory.GetChildrenDirectories(),actions,icmd);
			}
		}

		private void GetActionRecursive_downMode(File file,List<AbstractAction> actions) {
			actions.Add(file.ToAction(this.CurrentPath));
		}

        //書類目録作成ツールのフォルダ作成(DL完了時)
        private async Task CreateFileListTool(IResourceRequest request, HttpResourceRequest httpResourcerequest, int teamId, DennoItem dennoItem)
        {
            try
            {
                string filelistDirectory = this.CurrentPath + "\\" + BpDownloaderString.EscapeSpecialChars(this.Settings.Team.Name.ToString());

                //フォルダ作成
                System.IO.Directory.CreateDirectory(filelistDirectory);

                //DENNOフォルダ配下のindexExcelを取得する
                await httpResourcerequest.GetIndexTool(teamId, dennoItem, filelistDirectory, FILELIST_XLS_NAME);

            }
            catch (HttpRequestException e)
            {
                // The original exception is written only to the log; the thrown replacement
                // carries just a user-facing message, with no inner exception.
                BpApplication.Log.Error("書類目録作成ツールのダウンロードに失敗しました。", e);
                throw new HttpRequestException("書類目録作成ツールのダウンロードに失敗しました。\nネットワークが繋がっていない可能性があります。ダウンロードを中断します。\nネットワークがつながっていることを確認して、ダウンロードを再開して下さい。");
            }
            catch (IOException e)
            {
                BpApplication.Log.Error("書類目録作成ツールを作成できませんでした。", e);
                throw new IOException("書類目録作成ツールを作成できませんでした。\n書類目録作成ツールが別のプログラムで使用されている可能性があります。\nダウンロードを中断します。書類目録作成ツールを使用しているプログラムを終了し、ダウンロードを再開して下さい。");
            }
        }

        //CSVファイルの作成
        private void CreateCsv()
        {
            // The folder is created outside the try block, so an IOException from CreateDirectory
            // reaches Start unwrapped and unlogged.
            string filelistDirectory = this.CurrentPath + "\\" + BpDownloaderString.EscapeSpecialChars(this.Settings.Team.Name.ToString());

            //フォルダ作成
            System.IO.Directory.CreateDirectory(filelistDirectory);

            // The writer is opened with append set to false, so an existing FileList.csv is
            // overwritten; text is encoded as Shift_JIS.
            try
            {
                //CSVファイルの作成
                using (StreamWriter sw = new StreamWriter(filelistDirectory + "\\FileList.csv", false, Encoding.GetEncoding("shift_jis")))
                {
                    //1行目に項目行を書き込む
                    {
                        //項目名リスト
                        string[] itemlist = {
                            "\"ID\"","\"タイトル\"","\"送信者\"","\"ファイル名\"","\"サイズ(kb)\"","\"日付\"","\"メモ\"","\"フォルダ\"","\"種類\"","\"発行\"","\"受理\"","\"完了\"","\"起案日\"","\"発議日\"","\"決済日\"","\"文書名\"","\"リンク\""};
                        sw.WriteLine(string.Join(",", itemlist));

                    }

                    // Only the files GetChildrenFiles returns for each download directory are
                    // listed, in the order returned; unlike the action search, this list is not
                    // sorted.
                    foreach (Directory dir in this.Settings.DownloadDirectories)
                    {
                        var file_list = dir.GetChildrenFiles();

                        foreach (File file in file_list)
                        {
                            List<String> row = new List<String>();  //一行

                            //FCファイルだった場合
                            if (file is FcFile)
                            {
                                FcFile fcFile = (FcFile)file;

                                row.Add("\"" + fcFile.ResourceId + "\"");
                                row.Add("\"" + fcFile.Title + "\"");
                                row.Add("\"" + fcFile.MemName + "\"");
                                row.Add("\"" + BpDownloaderString.EscapeSpecialChars(fcFile.Name) + "\"");
                                // Size is truncated to whole kilobytes: 1536 bytes gives 1.5, cast
                                // to 1; anything under 1024 bytes gives 0.
                                row.Add("\"" + ((int)(fcFile.FileSize / 1024)).ToString() + "\"");
                                // Values are wrapped in quotes; a quote inside a value is doubled
                                // when the row is written, so commas and quotes keep the columns.
                                row.Add("\"" + fcFile.FileDate.ToString() + "\"");
                                row.Add("\"" + fcFile.Memo + "\"");
                                // The folder column drops the path's root segment and uses
                                // slashes; a path with no backslash throws ArgumentException,
                                // which the IOException handler below does not catch.
                                row.Add("\"" + this.GetCsvFolderFormatString(fcFile.GetDirectoryPath()) + "\"");
                                row.Add("\"" + fcFile.Term1 + "\"");
                                row.Add("\"" + fcFile.Term6 + "\"");
                                row.Add("\"" + fcFile.Term7 + "\"");
                                row.Add("\"" + fcFile.Term8 + "\"");
                                row.Add("\"" + fcFile.DraftDate.ToString() + "\"");
                                row.Add("\"" + fcFile.SubmitDate.ToString() + "\"");
                                row.Add("\"" + fcFile.CompleteDate.ToString() + "\"");
                                row.Add("\"" + fcFile.Fname + "\"");

                                //添付ファイルが存在する場合
                                if (fcFile.AttachedFiles != null && fcFile.AttachedFiles.Count > 0)
                                {
                                    // Each attachment adds one more cell, FC followed by its
                                    // resource ID: IDs 5 and 7 give FC5 and FC7 in columns 17 and
                                    // 18.
                                    foreach (long attachedFileResourceId in fcFile.AttachedFiles)
                                    {
                                        row.Add("\"" + "FC" + attachedFileResourceId.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    row.Add("\"" + "" + "\"");
                                }
                            }
                            //銘柄申請ファイルだった場合
                            else if (file is WfReportFile)
                            {
                                WfReportFile wrf = (WfReportFile)file;

                                row.Add("\"" + wrf.ResourceId + "\"");
                                row.Add("\"" + wrf.GetParentWorkflowEntry().Name + "\"");
                                row.Add("\"" + wrf.GetParentWorkflowEntry().Creator + "\"");
                                row.Add("\"" + BpDownloaderString.EscapeSpecialChars(wrf.Name) + "\"");
                                row.Add("\"" + ((int)(wrf.FileSize / 1024)).ToString() + "\"");
                                row.Add("\"" + wrf.FileDate.ToString() + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + this.GetCsvFolderFormatString(wrf.GetDirectoryPath()) + "\"");
                                row.Add("\"" + wrf.GetParentWorkflowEntry().MeetType + "\"");

                                //日付、承認日はアプリの情報を取得しない設定の場合(デフォルト)、実日を取得
                                string submitDate = wrf.GetParentWorkflowEntry().SubmitDate;
                                string acceptDate = wrf.GetParentWorkflowEntry().AcceptDate;
                                string completeDate = wrf.GetParentWorkflowEntry().CompleteDate;
                                // With UsesSystemDate set, each of the three dates is replaced by
                                // a Sys value only when it is the empty string; otherwise the
                                // entry's own dates are written unchanged.
                                if (this.Settings.UsesSystemDate)
                                {
                                    if (submitDate.Equals(""))
                                    {
                                        submitDate = wrf.GetParentWorkflowEntry().SysSubmitDate;
                                    }
                                    if (acceptDate.Equals(""))
                                    {
                                        acceptDate = wrf.GetParentWorkflowEntry().SysAcceptDate;
                                    }
                                    if (completeDate.Equals(""))
                                    {
                                        completeDate = wrf.GetParentWorkflowEntry().SysAcceptDate;
                                    }
                                }

                                row.Add("\"" + submitDate + "\"");
                                row.Add("\"" + acceptDate + "\"");
                                row.Add("\"" + completeDate + "\"");

                                // Columns 13 to 16 are the Sys create, submit and accept dates and
                                // the form type, independent of UsesSystemDate.
                                row.Add("\"" + wrf.GetParentWorkflowEntry().SysCreateDate + "\"");
                                row.Add("\"" + wrf.GetParentWorkflowEntry().SysSubmitDate + "\"");
                                row.Add("\"" + wrf.GetParentWorkflowEntry().SysAcceptDate + "\"");
                                row.Add("\"" + wrf.GetParentWorkflowEntry().FormType + "\"");

                                //銘柄申請添付ファイルが存在する場合
                                foreach (WfAttachedFile workflowattachedfile in wrf.GetParentWorkflowEntry().GetWorkflowAttachedFiles())
                                {
                                    row.Add("\"" + workflowattachedfile.ResourceId + "\"");
                                }
                            }
                            else if (file is WfAttachedFile)
                            {
                                //申請添付書類(銘柄申請添付ファイル)の場合
                                WfAttachedFile waf = (WfAttachedFile)file;

                                row.Add("\"" + waf.ResourceId + "\"");
                                row.Add("\"" + BpDownloaderString.EscapeSpecialChars(waf.GetParentWorkflowEntry().Name) + "\"");
                                row.Add("\"" + waf.GetParentWorkflowEntry().Creator + "\"");
                                row.Add("\"" + waf.Name + "\"");
                                row.Add("\"" + ((int)(waf.FileSize / 1024)).ToString() + "\"");
                                row.Add("\"" + waf.FileDate.ToString() + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + this.GetCsvFolderFormatString(waf.GetDirectoryPath()) + "\"");
                                // Nine empty cells fill columns 9 to 17, so the row matches the
                                // header width.
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                                row.Add("\"" + "" + "\"");
                            }
                            else
                            {
                                // Any other File type aborts the CSV; InvalidOperationException is
                                // not caught below, and leaving the using block closes the writer
                                // with the rows written so far.
                                throw new InvalidOperationException("認識できないFile型です.");
                            }

                            //行書き込み
                            sw.WriteLine(string.Join(",", row.Select(cell => "\"" + cell.Substring(1, cell.Length - 2).Replace("\"", "\"\"") + "\"")));
                        }
                    }
                }
            }
            catch (IOException e)
            {
                //エラー発生時
                BpApplication.Log.Error("検査用CSVファイルを作成できませんでした。", e);
                throw new IOException("検査用CSVファイルを作成できませんでした。\n検査用CSVファイルが別のプログラムで使用されている可能性があります。\nダウンロードを中断します。検査用CSVファイルを使用しているプログラムを終了し、ダウンロードを再開して下さい。");
            }
        }

        //CSV用フォルダ表記に変換
        private string GetCsvFolderFormatString(string path)
        {
            //ルートを区切る
            var separatorIndex = path.IndexOf('\\');
            // Example: Team\A\B becomes A\B after the first separator, then A/B.
            if (separatorIndex != -1)
                path = path.Substring(separatorIndex + 1);
            else
                throw new ArgumentException("正しいパスではありません.");
            //区切り文字をスラッシュに変換
            return path.Replace('\\', '/');
        }

        //書類目録作成ツール実行
        private void KickExcelFileList()
        {
            // The team name is escaped as in CreateFileListTool, so the tool is looked up in the
            // folder it was saved to.
            string filelistDir = this.CurrentPath + "\\" + BpDownloaderString.EscapeSpecialChars(this.Settings.Team.Name.ToString());
            // The tool must already be in the team folder under fileName, as set by Start;
            // otherwise an IOException is thrown before anything is launched.
            if (System.IO.File.Exists(filelistDir + "\\" + this.fileName) == false)
            {
                throw new IOException("書類目録作成ツールを実行できませんでした。\n書類目録作成ツールがチームのフォルダに存在しません。書類目録作成を中断します。");
            }
            // Mono は実行できない文書を既定のプログラムに渡さないため, Unix では xdg-open に開かせる
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + (filelistDir + "\\" + this.fileName).Replace('\\', '/') + "\"");
            else
                Process.Start(filelistDir + "\\" + this.fileName);
        }
    }
}
