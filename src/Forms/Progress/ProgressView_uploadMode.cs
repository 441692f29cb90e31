/*
 * Uploads one directory while a marquee bar is shown, then closes itself. The Shown handler starts
 * the presenter's Upload on a pool thread and awaits it. Meanwhile the stop button calls into the
 * same presenter from the UI thread, and CloseForm ends the window.
 */
using BpDownloader.Forms.Main;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Directory = BpDownloader.Models.FileSystem.Directories.Directory;

namespace BpDownloader.Forms.Progress
{
    /// <summary>
    /// アップロードモードの処理状況フォーム。表示されたらアップロードを始め、終われば閉じます。
    /// </summary>
    public partial class ProgressView_uploadMode : Form, IProgressView_uploadMode
    {
        private ProgressPresenter_uploadMode presenter;

        private Directory directory;

        public ProgressView_uploadMode(MainPresenter_upload mainPresenter, Directory dir)
        {
            this.InitializeComponent();

            this.directory = dir;
            this.presenter = new ProgressPresenter_uploadMode(this);
        }

        public bool IsActive
        {
            get
            {
                return this.Visible;
            }
        }

        /*
         * フォームを閉じます。アップロード中のスレッドからも呼ばれます
         */
        public void CloseForm()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the close on the UI thread without waiting, so the uploading
                // thread is not blocked; the queued call then passes the InvokeRequired check.
                this.BeginInvoke(new Action(this.CloseForm));
                return;
            }
            // Makes a second call a no-op once the form is no longer shown.
            if (this.Visible)
            {
                this.Close();
            }
        }

        #region イベント

        /*
         * 表示後に呼ばれます
         */
        private async void ProgressView_uploadMode_Shown(object sender, EventArgs e)
        {
            // The upload blocks until the server answers, so it runs off the UI thread to keep
            // this window drawn and the stop button clickable.
            await Task.Run(() => this.presenter.Upload(this.directory));
            // The await resumes on the UI thread, so this call closes directly without going
            // through BeginInvoke.
            this.CloseForm();
        }

        /*
         * 停止ボタンを押した際に呼ばれます
         */
        private void buttonStop_Click(object sender, EventArgs e)
        {
            this.presenter.stopUploading();
        }

        #endregion
    }
}
