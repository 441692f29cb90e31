/*
 * Sets up a download of the selected folder, showing the team, the folder and a destination path.
 * When an inspection file is requested, it also shows a checkbox for falling back to the system
 * date. The constructor records that choice and the folder before building a
 * FileDownloadPresenter. OK calls the presenter's Download, while Cancel and Esc give a Cancel
 * dialog result.
 */
using BpDownloader.Commons.MessageService;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download.Job.Settings;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;

namespace BpDownloader.Forms.Download.FileDownload
{
    /// <summary>
    /// 選択中のフォルダをダウンロードするフォーム。
    /// 入出検査では検査用ファイルも作成し、システムの日付を使うかを選べます。
    /// </summary>
    public partial class FileDownloadView : Form, IFileDownloadView
    {
        private FileDownloadPresenter presenter;

        public FileDownloadView(Directory dir, bool createsInspectionFile)
        {
            this.InitializeComponent();

            this.MessageService = new MessageBoxService();
            // Set before the presenter exists, so CreatesInspectionFile already holds the caller's
            // choice when the presenter is constructed.
            this.CreatesInspectionFile = createsInspectionFile;
            // The designer hides the checkbox, so it appears only when createsInspectionFile is
            // true. While hidden it still reports its Checked state, which stays false unless set
            // through UsesSystemDate.
            this.checkBoxUsesSystemDate.Visible = createsInspectionFile;
            // A null dir leaves the folder box empty instead of throwing, and the presenter below
            // still receives the null.
            this.textBoxDirectoryName.Text = dir == null ? "" : dir.GetViewPath();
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

        /// <summary>
        /// A plain stored flag, set in the constructor; no control displays it.
        /// </summary>
        public bool CreatesInspectionFile { get; set; }

        /*
         * 日付が空の時にシステムの日付を使うか
         */
        public bool UsesSystemDate
        {
            get
            {
                return this.checkBoxUsesSystemDate.Checked;
            }
            set
            {
                this.checkBoxUsesSystemDate.Checked = value;
            }
        }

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
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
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
                // Only a confirmed folder replaces the typed path.
                this.CurrentPath = dialog.SelectedPath;
            }
        }

        /*
         * OKボタンを押した際に呼ばれます
         */
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The OK button has no DialogResult, so neither this click nor Enter closes the form
            // by itself.
            this.presenter.Download();
        }

        #endregion
    }
}
