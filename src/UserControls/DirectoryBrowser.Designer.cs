namespace BpDownloader.UserControls
{
    partial class DirectoryBrowser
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectoryBrowser));
            this.labelInfo = new System.Windows.Forms.Label();
            this.listView = new System.Windows.Forms.ListView();
            this.imageListView = new System.Windows.Forms.ImageList(this.components);
            this.textBoxDirectoryPath = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.BackColor = System.Drawing.Color.White;
            this.labelInfo.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelInfo.Location = new System.Drawing.Point(0, 85);
            this.labelInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(547, 40);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "フォルダ内の情報が表示されます";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView.LargeImageList = this.imageListView;
            this.listView.Location = new System.Drawing.Point(0, 33);
            this.listView.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(547, 381);
            this.listView.SmallImageList = this.imageListView;
            this.listView.TabIndex = 4;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseClick);
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
            // 
            // imageListView
            // 
            this.imageListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListView.ImageStream")));
            this.imageListView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListView.Images.SetKeyName(0, "New64.png");
            this.imageListView.Images.SetKeyName(1, "Folder Blue64.png");
            this.imageListView.Images.SetKeyName(2, "Folder Gray64.png");
            this.imageListView.Images.SetKeyName(3, "Folder Green64.png");
            this.imageListView.Images.SetKeyName(4, "Folder LGreen64.png");
            this.imageListView.Images.SetKeyName(5, "Folder Orange64.png");
            this.imageListView.Images.SetKeyName(6, "Folder Pink64.png");
            this.imageListView.Images.SetKeyName(7, "Folder Purple64.png");
            this.imageListView.Images.SetKeyName(8, "Folder Red64.png");
            this.imageListView.Images.SetKeyName(9, "Folder White64.png");
            this.imageListView.Images.SetKeyName(10, "Folder Yellow64.png");
            // 
            // textBoxDirectoryPath
            // 
            this.textBoxDirectoryPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDirectoryPath.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxDirectoryPath.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxDirectoryPath.Location = new System.Drawing.Point(0, 0);
            this.textBoxDirectoryPath.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.textBoxDirectoryPath.Name = "textBoxDirectoryPath";
            this.textBoxDirectoryPath.ReadOnly = true;
            this.textBoxDirectoryPath.Size = new System.Drawing.Size(547, 27);
            this.textBoxDirectoryPath.TabIndex = 6;
            // 
            // DirectoryBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBoxDirectoryPath);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.listView);
            this.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "DirectoryBrowser";
            this.Size = new System.Drawing.Size(547, 414);
            this.Resize += new System.EventHandler(this.DirectoryBrowser_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.TextBox textBoxDirectoryPath;
        private System.Windows.Forms.ImageList imageListView;
    }
}
