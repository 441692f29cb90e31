/*
 * Status window for a running download. Its ProgressPresenter, built on the JobManager shared with
 * the main window, fills the bar, file path, speed, remaining time and count labels through the
 * IProgressView properties. Viewing results is routed back to the MainPresenter passed in. When
 * the user closes the window it is hidden rather than disposed, so the one instance created by
 * MainView can be shown again.
 */
using BpDownloader.Forms.Main;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Result;
using System;
using System.Windows.Forms;

namespace BpDownloader.Forms.Progress
{
    /// <summary>
    /// メイン画面の処理状況フォーム。
    /// メイン画面が1つだけ持ち、閉じる操作では非表示にします。
    /// </summary>
    public partial class ProgressView : Form, IProgressView
    {
        /// <summary>
        /// Kept only to hand result viewing back to the main screen.
        /// </summary>
        private MainPresenter mainPresenter;

        private ProgressPresenter presenter;

        public ProgressView(MainPresenter mainPresenter, JobManager manager)
        {
            this.InitializeComponent();

            this.mainPresenter = mainPresenter;
            // Constructed after InitializeComponent, so the controls already exist by the time the
            // presenter receives this view.
            this.presenter = new ProgressPresenter(this, manager);
        }

        #region プロパティ

        /// <summary>
        /// False while the window is hidden, which is its normal state between shows.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.Visible;
            }
        }

        /*
         * 進捗率
         */
        public int Percentage
        {
            get
            {
                return this.progressBar.Value;
            }
            // With the designer's default range of 0 to 100, a value of 130 is stored as 100 and
            // -5 as 0.
            set
            {
                // The job percentage can go past 100, which the bar would reject.
                this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, value));
            }
        }

        /*
         * 進捗が測れない間はマーキー表示にします
         */
        public bool IsMarqueeBar
        {
            get
            {
                return this.progressBar.Style == ProgressBarStyle.Marquee;
            }
            set
            {
                // Marquee animates without using Value, so Percentage has no visible effect until
                // this is set back to false.
                this.progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            }
        }

        /*
         * 未完了で終わった時は結果ボタンを有効にします
         */
        public bool DownloadFails
        {
            get
            {
                return this.buttonResult.Enabled;
            }
            set
            {
                // The button starts disabled in the designer, and this setter is the only place
                // that enables it.
                this.buttonResult.Enabled = value;
            }
        }

        public string DownloadStatus
        {
            get
            {
                return this.labelStatus.Text;
            }
            set
            {
                this.labelStatus.Text = value;
            }
        }

        public string RemainTime
        {
            get
            {
                return this.labelRemainTime.Text;
            }
            set
            {
                this.labelRemainTime.Text = value;
            }
        }

        public string BytePerSecond
        {
            get
            {
                return this.labelBytePerSecond.Text;
            }
            set
            {
                this.labelBytePerSecond.Text = value;
            }
        }

        public string DownloadFilePath
        {
            get
            {
                return this.textBoxFilePath.Text;
            }
            set
            {
                this.textBoxFilePath.Text = value;
            }
        }

        public string DownloadCount
        {
            get
            {
                return this.labelDownloadCount.Text;
            }
            set
            {
                this.labelDownloadCount.Text = value;
            }
        }

        public string SuccessDownloadCount
        {
            get
            {
                return this.labelSuccessCount.Text;
            }
            set
            {
                this.labelSuccessCount.Text = value;
            }
        }

        public string SkippedDownloadCount
        {
            get
            {
                return this.labelSkippedCount.Text;
            }
            set
            {
                this.labelSkippedCount.Text = value;
            }
        }

        public string FailedDownloadCount
        {
            get
            {
                return this.labelFailedCount.Text;
            }
            set
            {
                this.labelFailedCount.Text = value;
            }
        }

        #endregion

        /*
         * 結果画面を開きます。再試行はメインのプレゼンタが行います
         */
        public void OpenResultView(AbstractJob job, JobResult result)
        {
            this.mainPresenter.OpenResultView(job, result);
        }

        #region イベント

        /*
         * 結果ボタンを押した際に呼ばれます
         */
        private void buttonResult_Click(object sender, EventArgs e)
        {
            this.presenter.OpenResultView();
        }

        /*
         * 閉じる操作では破棄せず非表示にします
         */
        private void ProgressView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are cancelled; other reasons, such as the owner form
            // closing, let the window close and be disposed normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                // Hiding sets Visible to false, so IsActive reports false and the next
                // OpenProgressView shows the window again.
                this.Hide();
            }
        }

        #endregion
    }
}
