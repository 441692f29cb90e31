namespace BpDownloader.UserControls
{
    partial class DennoConstractionBrowser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.textBoxTeamName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dennoMenuView = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // textBoxTeamName
            // 
            this.textBoxTeamName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTeamName.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxTeamName.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxTeamName.Location = new System.Drawing.Point(0, 0);
            this.textBoxTeamName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.textBoxTeamName.Name = "textBoxTeamName";
            this.textBoxTeamName.ReadOnly = true;
            this.textBoxTeamName.Size = new System.Drawing.Size(547, 27);
            this.textBoxTeamName.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(543, 27);
            this.label1.TabIndex = 30;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dennoMenuView
            // 
            this.dennoMenuView.Location = new System.Drawing.Point(5, 60);
            this.dennoMenuView.MinimumSize = new System.Drawing.Size(20, 20);
            this.dennoMenuView.Name = "dennoMenuView";
            this.dennoMenuView.Size = new System.Drawing.Size(506, 394);
            this.dennoMenuView.TabIndex = 31;
            this.dennoMenuView.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // DennoConstractionBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dennoMenuView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTeamName);
            this.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(5, 8, 5, 8);
            this.Name = "DennoConstractionBrowser";
            this.Size = new System.Drawing.Size(547, 414);
            this.Load += new System.EventHandler(this.DennoConstractionBrowser_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxTeamName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.WebBrowser dennoMenuView;
    }
}
