/*
 * Lets the user pick a new download folder and either resume an interrupted job or abort it. Each
 * button only calls the matching RestartPresenter method. The presenter is given this form and the
 * job; TeamName, CurrentPath and the Show methods are the view members it can use, with message
 * boxes routed through MessageService.
 */
using BpDownloader.Commons.MessageService;
using BpDownloader.Models.Download.Job;
using System;
using System.Windows.Forms;

namespace BpDownloader.Forms.Restart
{
    /// <summary>
    /// 中断したダウンロードの再開フォーム
    /// </summary>
    public partial class RestartView : Form, IRestartView
    {
        private RestartPresenter presenter;

        public RestartView(AbstractJob job)
        {
            this.InitializeComponent();

            // Set before the presenter is created, so it is already in place when the presenter is
            // handed this form; the setter lets another IMessageService be assigned afterwards.
            this.MessageService = new MessageBoxService();
            this.presenter = new RestartPresenter(this, job);
        }

        #region プロパティ

        public IMessageService MessageService { get; set; }

        /*
         * 中断しているチーム名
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

        #endregion

        #region プレゼンタロジック

        /*
         * ダウンロードの中止を確認します
         */
        public DialogResult ShowConfirmAbort()
        {
            // Returns the DialogResult as is; the caller decides what Yes leads to.
            return this.MessageService.ShowYesNoDialog("中断しているダウンロードを中止します。よろしいですか？", "確認", MessageBoxIcon.Exclamation);
        }

        /*
         * フォルダ選択ダイアログを表示します
         */
        public DialogResult ShowLocalPathDialog(FolderBrowserDialog fbd)
        {
            // Passing this form as owner makes the folder dialog modal to it; the dialog object
            // itself comes from the caller.
            return fbd.ShowDialog(this);
        }

        /*
         * 不正なダウンロード先を通知します
         */
        public void ShowInvalidPath()
        {
            this.MessageService.ShowMessage("ダウンロード先には絶対パスを指定してください。", "エラー", MessageBoxIcon.Error);
        }

        #endregion

        #region イベント

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            this.presenter.SelectCurrentLocalPath();
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            // Also fired by Enter, since the designer makes this button the form's AcceptButton.
            this.presenter.Restart();
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            this.presenter.Abort();
        }

        #endregion
    }
}
