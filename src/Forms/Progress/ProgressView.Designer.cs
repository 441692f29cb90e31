namespace BpDownloader.Forms.Progress
{
    public partial class ProgressView
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナ制御コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.labelRemainTime = new System.Windows.Forms.Label();
            this.labelBytePerSecond = new System.Windows.Forms.Label();
            this.labelDownloadCount = new System.Windows.Forms.Label();
            this.labelSuccessCount = new System.Windows.Forms.Label();
            this.labelSkippedCount = new System.Windows.Forms.Label();
            this.labelFailedCount = new System.Windows.Forms.Label();
            this.buttonResult = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 18);
            this.labelStatus.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 36);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(460, 23);
            this.progressBar.TabIndex = 1;
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxFilePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxFilePath.Location = new System.Drawing.Point(12, 68);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.ReadOnly = true;
            this.textBoxFilePath.Size = new System.Drawing.Size(460, 18);
            this.textBoxFilePath.TabIndex = 2;
            this.textBoxFilePath.TabStop = false;
            // 
            // labelRemainTime
            // 
            this.labelRemainTime.AutoSize = true;
            this.labelRemainTime.Location = new System.Drawing.Point(12, 94);
            this.labelRemainTime.Name = "labelRemainTime";
            this.labelRemainTime.Size = new System.Drawing.Size(0, 18);
            this.labelRemainTime.TabIndex = 3;
            // 
            // labelBytePerSecond
            // 
            this.labelBytePerSecond.AutoSize = true;
            this.labelBytePerSecond.Location = new System.Drawing.Point(244, 94);
            this.labelBytePerSecond.Name = "labelBytePerSecond";
            this.labelBytePerSecond.Size = new System.Drawing.Size(0, 18);
            this.labelBytePerSecond.TabIndex = 4;
            // 
            // labelDownloadCount
            // 
            this.labelDownloadCount.AutoSize = true;
            this.labelDownloadCount.Location = new System.Drawing.Point(12, 120);
            this.labelDownloadCount.Name = "labelDownloadCount";
            this.labelDownloadCount.Size = new System.Drawing.Size(0, 18);
            this.labelDownloadCount.TabIndex = 5;
            // 
            // labelSuccessCount
            // 
            this.labelSuccessCount.AutoSize = true;
            this.labelSuccessCount.Location = new System.Drawing.Point(12, 146);
            this.labelSuccessCount.Name = "labelSuccessCount";
            this.labelSuccessCount.Size = new System.Drawing.Size(0, 18);
            this.labelSuccessCount.TabIndex = 6;
            // 
            // labelSkippedCount
            // 
            this.labelSkippedCount.AutoSize = true;
            this.labelSkippedCount.Location = new System.Drawing.Point(168, 146);
            this.labelSkippedCount.Name = "labelSkippedCount";
            this.labelSkippedCount.Size = new System.Drawing.Size(0, 18);
            this.labelSkippedCount.TabIndex = 7;
            // 
            // labelFailedCount
            // 
            this.labelFailedCount.AutoSize = true;
            this.labelFailedCount.Location = new System.Drawing.Point(324, 146);
            this.labelFailedCount.Name = "labelFailedCount";
            this.labelFailedCount.Size = new System.Drawing.Size(0, 18);
            this.labelFailedCount.TabIndex = 8;
            // 
            // buttonResult
            // 
            this.buttonResult.Enabled = false;
            this.buttonResult.Location = new System.Drawing.Point(377, 178);
            this.buttonResult.Name = "buttonResult";
            this.buttonResult.Size = new System.Drawing.Size(95, 28);
            this.buttonResult.TabIndex = 9;
            this.buttonResult.Text = "結果確認";
            this.buttonResult.UseVisualStyleBackColor = true;
            this.buttonResult.Click += new System.EventHandler(this.buttonResult_Click);
            // 
            // ProgressView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(484, 218);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textBoxFilePath);
            this.Controls.Add(this.labelRemainTime);
            this.Controls.Add(this.labelBytePerSecond);
            this.Controls.Add(this.labelDownloadCount);
            this.Controls.Add(this.labelSuccessCount);
            this.Controls.Add(this.labelSkippedCount);
            this.Controls.Add(this.labelFailedCount);
            this.Controls.Add(this.buttonResult);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressView";
            this.Text = "処理状況";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        #region 変数

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // 状態と進捗バー
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ProgressBar progressBar;

        // ダウンロード中のファイル
        private System.Windows.Forms.TextBox textBoxFilePath;

        // 残り時間と速度
        private System.Windows.Forms.Label labelRemainTime;
        private System.Windows.Forms.Label labelBytePerSecond;

        // 件数
        private System.Windows.Forms.Label labelDownloadCount;
        private System.Windows.Forms.Label labelSuccessCount;
        private System.Windows.Forms.Label labelSkippedCount;
        private System.Windows.Forms.Label labelFailedCount;

        // 結果確認ボタン
        private System.Windows.Forms.Button buttonResult;

        #endregion
    }
}
