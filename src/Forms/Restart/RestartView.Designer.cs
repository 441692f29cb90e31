namespace BpDownloader.Forms.Restart
{
    public partial class RestartView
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
            this.labelTeamName = new System.Windows.Forms.Label();
            this.textBoxTeamName = new System.Windows.Forms.TextBox();
            this.labelCurrentPath = new System.Windows.Forms.Label();
            this.textBoxCurrentPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTeamName
            // 
            this.labelTeamName.AutoSize = true;
            this.labelTeamName.Location = new System.Drawing.Point(12, 15);
            this.labelTeamName.Name = "labelTeamName";
            this.labelTeamName.Size = new System.Drawing.Size(44, 18);
            this.labelTeamName.TabIndex = 0;
            this.labelTeamName.Text = "チーム";
            // 
            // textBoxTeamName
            // 
            this.textBoxTeamName.Location = new System.Drawing.Point(110, 12);
            this.textBoxTeamName.Name = "textBoxTeamName";
            this.textBoxTeamName.ReadOnly = true;
            this.textBoxTeamName.Size = new System.Drawing.Size(362, 25);
            this.textBoxTeamName.TabIndex = 1;
            // 
            // labelCurrentPath
            // 
            this.labelCurrentPath.AutoSize = true;
            this.labelCurrentPath.Location = new System.Drawing.Point(12, 49);
            this.labelCurrentPath.Name = "labelCurrentPath";
            this.labelCurrentPath.Size = new System.Drawing.Size(92, 18);
            this.labelCurrentPath.TabIndex = 2;
            this.labelCurrentPath.Text = "ダウンロード先";
            // 
            // textBoxCurrentPath
            // 
            this.textBoxCurrentPath.Location = new System.Drawing.Point(110, 46);
            this.textBoxCurrentPath.Name = "textBoxCurrentPath";
            this.textBoxCurrentPath.Size = new System.Drawing.Size(281, 25);
            this.textBoxCurrentPath.TabIndex = 3;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(397, 44);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 28);
            this.buttonBrowse.TabIndex = 4;
            this.buttonBrowse.Text = "参照...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(276, 88);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(95, 28);
            this.buttonRestart.TabIndex = 5;
            this.buttonRestart.Text = "再開";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(377, 88);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(95, 28);
            this.buttonAbort.TabIndex = 6;
            this.buttonAbort.Text = "中止";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // RestartView
            // 
            this.AcceptButton = this.buttonRestart;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(484, 128);
            this.Controls.Add(this.labelTeamName);
            this.Controls.Add(this.textBoxTeamName);
            this.Controls.Add(this.labelCurrentPath);
            this.Controls.Add(this.textBoxCurrentPath);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.buttonRestart);
            this.Controls.Add(this.buttonAbort);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestartView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ダウンロードの再開";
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

        // チーム名
        private System.Windows.Forms.Label labelTeamName;
        private System.Windows.Forms.TextBox textBoxTeamName;

        // ダウンロード先
        private System.Windows.Forms.Label labelCurrentPath;
        private System.Windows.Forms.TextBox textBoxCurrentPath;
        private System.Windows.Forms.Button buttonBrowse;

        // 再開・中止ボタン
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.Button buttonAbort;

        #endregion
    }
}
