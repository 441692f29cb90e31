/*
 * A pared-down file download dialog that shows the team, the selected folder and a destination
 * path, with no options to tick. The constructor fills the folder name from the directory it is
 * given and then builds a FileDownloadPresenter. OK calls the presenter's Download, while Cancel
 * and Esc give a Cancel dialog result. Message and validation dialogs are exposed for the
 * presenter to call.
 */
using BpDownloader.Commons.MessageService;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;
using File = BpDownloader.Models.FileSystem.Files.File;

namespace BpDownloader.Forms.Download.FileDownload
{
    /// <summary>
    /// ダウンロードモードのファイルダウンロードフォーム（簡易版）。
    /// 選択中のフォルダのチームとダウンロード先を確認し、OKでダウンロード設定を作成します。
    /// </summary>
    public partial class BackupDownloadSimpleView_downMode : Form, IFileDownloadSimpleView
    {
        private FileDownloadPresenter presenter;

        public BackupDownloadSimpleView_downMode(Directory dir, File file)
        {
            // Must come first, because the property setters below write into text boxes that do
            // not exist until this runs.
            this.InitializeComponent();

            this.MessageService = new MessageBoxService();
            // dir is dereferenced without a check, so it must not be null. The folder name is
            // filled before the presenter is created, so it is already set when the presenter
            // starts.
            this.SelectedDirectoryName = dir.GetViewPath();
            // チーム名とダウンロード先はプレゼンターが設定します
            this.presenter = new FileDownloadPresenter(this, dir);
        }

        #region プロパティ

        public IMessageService MessageService { get; set; }

        /*
         * ダウンロード先のパス
         */
        public string CurrentPath
        {
            get
            {
                return this.textBoxCurrentPath.Text;
            }
            set
            {
                this.textBoxCurrentPath.Text = value;
            }
        }

        /*
         * チーム名
         */
        public string TeamName
        {
            get
            {
                return this.textBoxTeamName.Text;
            }
            set
            {
                this.textBoxTeamName.Text = value;
            }
        }

        /*
         * 選択中のフォルダ名
         */
        public string SelectedDirectoryName
        {
            get
            {
                return this.textBoxDirectoryName.Text;
            }
            set
            {
                this.textBoxDirectoryName.Text = value;
            }
        }

        /// <summary>
        /// Unlike in FileDownloadView, this and UsesSystemDate are backed by no control and are
        /// never assigned in this class. They read false unless a caller sets them.
        /// </summary>
        public bool CreatesInspectionFile { get; set; }

        public bool UsesSystemDate { get; set; }

        /*
         * OKで閉じた時のダウンロード設定
         */
        public FileSettings Settings { get; set; }

        #endregion

        #region プレゼンタロジック

        /*
         * 中断ファイルの上書きを確認します
         */
        public DialogResult ShowConfirmOverrideSuspendFile()
        {
            return this.MessageService.ShowYesNoDialog("中断しているダウンロードがあります。破棄して新しくダウンロードしますか？", "確認", MessageBoxIcon.Exclamation);
        }

        /*
         * 不正なダウンロード先を通知します
         */
        public void ShowInvalidPath()
        {
            this.MessageService.ShowMessage("ダウンロード先には絶対パスを指定してください。", "エラー", MessageBoxIcon.Error);
        }

        /*
         * 設定値の検証エラーを表示します
         */
        public void OpenValidateView(List<ErrorMessage> messages)
        {
            var validateView = new ValidateView(messages);
            validateView.ShowDialog(this);
            // Forms shown with ShowDialog are not disposed on close, hence the explicit Dispose.
            validateView.Dispose();
        }

        #endregion

        #region イベント

        /*
         * 参照ボタンを押した際に呼ばれます
         */
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.Description = "フォルダ指定";
            dialog.RootFolder = Environment.SpecialFolder.Desktop;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only a confirmed choice replaces the path; cancelling the browser keeps whatever
                // was typed.
                this.CurrentPath = dialog.SelectedPath;
            }
        }

        /*
         * OKボタンを押した際に呼ばれます
         */
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // buttonOk sets no DialogResult, so this click, or Enter through AcceptButton, does
            // not close the form by itself.
            this.presenter.Download();
        }

        #endregion
    }
}
