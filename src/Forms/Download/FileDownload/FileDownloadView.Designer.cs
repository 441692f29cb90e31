namespace BpDownloader.Forms.Download.FileDownload
{
    public partial class FileDownloadView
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
            this.labelDirectoryName = new System.Windows.Forms.Label();
            this.textBoxDirectoryName = new System.Windows.Forms.TextBox();
            this.labelCurrentPath = new System.Windows.Forms.Label();
            this.textBoxCurrentPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.checkBoxUsesSystemDate = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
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
            // labelDirectoryName
            // 
            this.labelDirectoryName.AutoSize = true;
            this.labelDirectoryName.Location = new System.Drawing.Point(12, 49);
            this.labelDirectoryName.Name = "labelDirectoryName";
            this.labelDirectoryName.Size = new System.Drawing.Size(80, 18);
            this.labelDirectoryName.TabIndex = 2;
            this.labelDirectoryName.Text = "選択フォルダ";
            // 
            // textBoxDirectoryName
            // 
            this.textBoxDirectoryName.Location = new System.Drawing.Point(110, 46);
            this.textBoxDirectoryName.Name = "textBoxDirectoryName";
            this.textBoxDirectoryName.ReadOnly = true;
            this.textBoxDirectoryName.Size = new System.Drawing.Size(362, 25);
            this.textBoxDirectoryName.TabIndex = 3;
            // 
            // labelCurrentPath
            // 
            this.labelCurrentPath.AutoSize = true;
            this.labelCurrentPath.Location = new System.Drawing.Point(12, 83);
            this.labelCurrentPath.Name = "labelCurrentPath";
            this.labelCurrentPath.Size = new System.Drawing.Size(92, 18);
            this.labelCurrentPath.TabIndex = 4;
            this.labelCurrentPath.Text = "ダウンロード先";
            // 
            // textBoxCurrentPath
            // 
            this.textBoxCurrentPath.Location = new System.Drawing.Point(110, 80);
            this.textBoxCurrentPath.Name = "textBoxCurrentPath";
            this.textBoxCurrentPath.Size = new System.Drawing.Size(281, 25);
            this.textBoxCurrentPath.TabIndex = 5;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(397, 78);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 28);
            this.buttonBrowse.TabIndex = 6;
            this.buttonBrowse.Text = "参照...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // checkBoxUsesSystemDate
            // 
            this.checkBoxUsesSystemDate.AutoSize = true;
            this.checkBoxUsesSystemDate.Location = new System.Drawing.Point(110, 114);
            this.checkBoxUsesSystemDate.Name = "checkBoxUsesSystemDate";
            this.checkBoxUsesSystemDate.Size = new System.Drawing.Size(250, 22);
            this.checkBoxUsesSystemDate.TabIndex = 7;
            this.checkBoxUsesSystemDate.Text = "日付が空の時はシステムの日付を使う";
            this.checkBoxUsesSystemDate.UseVisualStyleBackColor = true;
            this.checkBoxUsesSystemDate.Visible = false;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(276, 148);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(95, 28);
            this.buttonOk.TabIndex = 8;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(377, 148);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(95, 28);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FileDownloadView
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 188);
            this.Controls.Add(this.labelTeamName);
            this.Controls.Add(this.textBoxTeamName);
            this.Controls.Add(this.labelDirectoryName);
            this.Controls.Add(this.textBoxDirectoryName);
            this.Controls.Add(this.labelCurrentPath);
            this.Controls.Add(this.textBoxCurrentPath);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.checkBoxUsesSystemDate);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileDownloadView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ファイルダウンロード";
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

        // 選択フォルダ
        private System.Windows.Forms.Label labelDirectoryName;
        private System.Windows.Forms.TextBox textBoxDirectoryName;

        // ダウンロード先
        private System.Windows.Forms.Label labelCurrentPath;
        private System.Windows.Forms.TextBox textBoxCurrentPath;
        private System.Windows.Forms.Button buttonBrowse;

        // システムの日付を使うか
        private System.Windows.Forms.CheckBox checkBoxUsesSystemDate;

        // OK・キャンセルボタン
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        #endregion
    }
}
