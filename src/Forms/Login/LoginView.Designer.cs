namespace BpDownloader.Forms.Login
{
    public partial class LoginView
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
            this.labelAuthCode = new System.Windows.Forms.Label();
            this.textBoxAuthCode = new System.Windows.Forms.TextBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelAuthCode
            // 
            this.labelAuthCode.AutoSize = true;
            this.labelAuthCode.Location = new System.Drawing.Point(12, 15);
            this.labelAuthCode.Name = "labelAuthCode";
            this.labelAuthCode.Size = new System.Drawing.Size(65, 18);
            this.labelAuthCode.TabIndex = 0;
            this.labelAuthCode.Text = "認証コード";
            // 
            // textBoxAuthCode
            // 
            this.textBoxAuthCode.Location = new System.Drawing.Point(12, 38);
            this.textBoxAuthCode.Name = "textBoxAuthCode";
            this.textBoxAuthCode.Size = new System.Drawing.Size(280, 25);
            this.textBoxAuthCode.TabIndex = 1;
            this.textBoxAuthCode.UseSystemPasswordChar = true;
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(197, 76);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(95, 28);
            this.buttonLogin.TabIndex = 2;
            this.buttonLogin.Text = "ログイン";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // LoginView
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(304, 116);
            this.Controls.Add(this.labelAuthCode);
            this.Controls.Add(this.textBoxAuthCode);
            this.Controls.Add(this.buttonLogin);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ログイン";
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

        // 認証コード入力
        private System.Windows.Forms.Label labelAuthCode;
        private System.Windows.Forms.TextBox textBoxAuthCode;

        // ログインボタン
        private System.Windows.Forms.Button buttonLogin;

        #endregion
    }
}
