namespace BpDownloader.Forms.Validate
{
    public partial class ValidateView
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.listViewReason = new System.Windows.Forms.ListView();
            this.columnReason = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(300, 18);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "以下の理由によりダウンロードを開始できません。";
            // 
            // listViewReason
            // 
            this.listViewReason.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewReason.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnReason});
            this.listViewReason.FullRowSelect = true;
            this.listViewReason.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewReason.Location = new System.Drawing.Point(12, 36);
            this.listViewReason.MultiSelect = false;
            this.listViewReason.Name = "listViewReason";
            this.listViewReason.Size = new System.Drawing.Size(460, 180);
            this.listViewReason.TabIndex = 1;
            this.listViewReason.UseCompatibleStateImageBehavior = false;
            this.listViewReason.View = System.Windows.Forms.View.Details;
            // 
            // columnReason
            // 
            this.columnReason.Text = "理由";
            this.columnReason.Width = 440;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(377, 226);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(95, 28);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // ValidateView
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(484, 266);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.listViewReason);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidateView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定エラー";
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

        // エラー理由一覧
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.ListView listViewReason;
        private System.Windows.Forms.ColumnHeader columnReason;

        // 閉じるボタン
        private System.Windows.Forms.Button buttonClose;

        #endregion
    }
}
