namespace BpDownloader.Forms.Download.DennoDownload
{
    public partial class DennoDownloadView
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
            this.checkBoxChangesKinsokuChars = new System.Windows.Forms.CheckBox();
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
            // checkBoxChangesKinsokuChars
            // 
            this.checkBoxChangesKinsokuChars.AutoSize = true;
            this.checkBoxChangesKinsokuChars.Location = new System.Drawing.Point(110, 80);
            this.checkBoxChangesKinsokuChars.Name = "checkBoxChangesKinsokuChars";
            this.checkBoxChangesKinsokuChars.Size = new System.Drawing.Size(140, 22);
            this.checkBoxChangesKinsokuChars.TabIndex = 5;
            this.checkBoxChangesKinsokuChars.Text = "禁則文字を置き換える";
            this.checkBoxChangesKinsokuChars.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(276, 114);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(95, 28);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(377, 114);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(95, 28);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DennoDownloadView
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 154);
            this.Controls.Add(this.labelTeamName);
            this.Controls.Add(this.textBoxTeamName);
            this.Controls.Add(this.labelCurrentPath);
            this.Controls.Add(this.textBoxCurrentPath);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.checkBoxChangesKinsokuChars);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DennoDownloadView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "電子納品ダウンロード";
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

        // 禁則文字を置き換えるか
        private System.Windows.Forms.CheckBox checkBoxChangesKinsokuChars;

        // OK・キャンセルボタン
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        #endregion
    }
}
