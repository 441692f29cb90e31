namespace BpDownloader.Forms.Result
{
    public partial class ResultView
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
            this.listViewResult = new System.Windows.Forms.ListView();
            this.columnFilePath = new System.Windows.Forms.ColumnHeader();
            this.columnFileName = new System.Windows.Forms.ColumnHeader();
            this.columnReason = new System.Windows.Forms.ColumnHeader();
            this.columnSolution = new System.Windows.Forms.ColumnHeader();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.buttonShowResult = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewResult
            // 
            this.listViewResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFilePath,
            this.columnFileName,
            this.columnReason,
            this.columnSolution});
            this.listViewResult.FullRowSelect = true;
            this.listViewResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewResult.Location = new System.Drawing.Point(12, 12);
            this.listViewResult.MultiSelect = false;
            this.listViewResult.Name = "listViewResult";
            this.listViewResult.Size = new System.Drawing.Size(760, 300);
            this.listViewResult.TabIndex = 0;
            this.listViewResult.UseCompatibleStateImageBehavior = false;
            this.listViewResult.View = System.Windows.Forms.View.Details;
            // 
            // columnFilePath
            // 
            this.columnFilePath.Text = "パス";
            this.columnFilePath.Width = 220;
            // 
            // columnFileName
            // 
            this.columnFileName.Text = "ファイル名";
            this.columnFileName.Width = 150;
            // 
            // columnReason
            // 
            this.columnReason.Text = "理由";
            this.columnReason.Width = 170;
            // 
            // columnSolution
            // 
            this.columnSolution.Text = "対処方法";
            this.columnSolution.Width = 200;
            // 
            // buttonRetry
            // 
            this.buttonRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonRetry.Location = new System.Drawing.Point(475, 322);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(95, 28);
            this.buttonRetry.TabIndex = 1;
            this.buttonRetry.Text = "再試行";
            this.buttonRetry.UseVisualStyleBackColor = true;
            // 
            // buttonShowResult
            // 
            this.buttonShowResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowResult.Location = new System.Drawing.Point(576, 322);
            this.buttonShowResult.Name = "buttonShowResult";
            this.buttonShowResult.Size = new System.Drawing.Size(95, 28);
            this.buttonShowResult.TabIndex = 2;
            this.buttonShowResult.Text = "結果を表示";
            this.buttonShowResult.UseVisualStyleBackColor = true;
            this.buttonShowResult.Click += new System.EventHandler(this.buttonShowResult_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(677, 322);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(95, 28);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // ResultView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(784, 362);
            this.Controls.Add(this.listViewResult);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonShowResult);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MinimizeBox = false;
            this.Name = "ResultView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ダウンロード結果";
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region 変数

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // 失敗したファイルの一覧
        private System.Windows.Forms.ListView listViewResult;
        private System.Windows.Forms.ColumnHeader columnFilePath;
        private System.Windows.Forms.ColumnHeader columnFileName;
        private System.Windows.Forms.ColumnHeader columnReason;
        private System.Windows.Forms.ColumnHeader columnSolution;

        // 再試行・結果表示・閉じるボタン
        private System.Windows.Forms.Button buttonRetry;
        private System.Windows.Forms.Button buttonShowResult;
        private System.Windows.Forms.Button buttonClose;

        #endregion
    }
}
