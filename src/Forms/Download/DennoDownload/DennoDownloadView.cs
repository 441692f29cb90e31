/*
 * Collects the settings for downloading one team's deliverables: a read-only team name, a
 * destination folder typed or picked in a folder browser, and a checkbox for replacing kinsoku
 * characters. The form only exposes these controls as properties and offers dialogs.
 * DennoDownloadPresenter, built with this view and the team, does the work when OK is pressed.
 * Cancel and Esc give a Cancel dialog result.
 */
using BpDownloader.Commons.MessageService;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BpDownloader.Forms.Download.DennoDownload
{
    /// <summary>
    /// 選択中のチームの電子納品をダウンロードするフォーム。
    /// </summary>
    public partial class DennoDownloadView : Form, IDennoDownloadView
    {
        private DennoDownloadPresenter presenter;

        public DennoDownloadView(Team team)
        {
            // Must run first: every property below reads or writes a control created here, and
            // would otherwise hit a null field.
            this.InitializeComponent();

            this.MessageService = new MessageBoxService();
            // Created after MessageService is assigned, so any dialog the presenter opens through
            // this view already has a service to use.
            this.presenter = new DennoDownloadPresenter(this, team);
        }

        #region プロパティ

        /// <summary>
        /// Every confirmation and error dialog below goes through this. It is public and settable,
        /// so the MessageBoxService assigned in the constructor can be swapped.
        /// </summary>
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
         * 禁則文字を置き換えるか
         */
        public bool ChangesKinsokuChars
        {
            get
            {
                return this.checkBoxChangesKinsokuChars.Checked;
            }
            set
            {
                this.checkBoxChangesKinsokuChars.Checked = value;
            }
        }

        /*
         * OKで閉じた時のダウンロード設定
         */
        public DennoSettings Settings { get; set; }

        #endregion

        #region プレゼンタロジック

        /*
         * 中断ファイルの上書きを確認します
         */
        public DialogResult ShowConfirmOverrideSuspendFile()
        {
            // The Yes or No answer is returned unchanged, and acting on it is left to the caller.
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
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // explicitly.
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
                this.CurrentPath = dialog.SelectedPath;
            }
        }

        /*
         * OKボタンを押した際に呼ばれます
         */
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The OK button sets no DialogResult. Clicking it, or pressing Enter through
            // AcceptButton, does not close the form by itself; this handler only calls Download.
            this.presenter.Download();
        }

        #endregion
    }
}
