namespace BpDownloader.UserControls
{
    partial class DirectoryTree
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectoryTree));
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageListTree;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(313, 522);
            this.treeView.TabIndex = 1;
            this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCollapse);
            this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // imageListTree
            // 
            this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTree.Images.SetKeyName(0, "blank.gif");
            this.imageListTree.Images.SetKeyName(1, "i_cr_1.gif");
            this.imageListTree.Images.SetKeyName(2, "binder_lst.gif");
            this.imageListTree.Images.SetKeyName(3, "loading0.png");
            this.imageListTree.Images.SetKeyName(4, "loading1.png");
            this.imageListTree.Images.SetKeyName(5, "loading2.png");
            this.imageListTree.Images.SetKeyName(6, "loading3.png");
            this.imageListTree.Images.SetKeyName(7, "loading4.png");
            this.imageListTree.Images.SetKeyName(8, "loading5.png");
            this.imageListTree.Images.SetKeyName(9, "loading6.png");
            this.imageListTree.Images.SetKeyName(10, "loading7.png");
            this.imageListTree.Images.SetKeyName(11, "not_work.png");
            this.imageListTree.Images.SetKeyName(12, "close-blue.gif");
            this.imageListTree.Images.SetKeyName(13, "close-blue-f.gif");
            this.imageListTree.Images.SetKeyName(14, "open-blue.gif");
            this.imageListTree.Images.SetKeyName(15, "open-blue-f.gif");
            this.imageListTree.Images.SetKeyName(16, "close-gray.gif");
            this.imageListTree.Images.SetKeyName(17, "close-gray-f.gif");
            this.imageListTree.Images.SetKeyName(18, "open-gray.gif");
            this.imageListTree.Images.SetKeyName(19, "open-gray-f.gif");
            this.imageListTree.Images.SetKeyName(20, "close-green.gif");
            this.imageListTree.Images.SetKeyName(21, "close-green-f.gif");
            this.imageListTree.Images.SetKeyName(22, "open-green.gif");
            this.imageListTree.Images.SetKeyName(23, "open-green-f.gif");
            this.imageListTree.Images.SetKeyName(24, "close-lgreen.gif");
            this.imageListTree.Images.SetKeyName(25, "close-lgreen-f.gif");
            this.imageListTree.Images.SetKeyName(26, "open-lgreen.gif");
            this.imageListTree.Images.SetKeyName(27, "open-lgreen-f.gif");
            this.imageListTree.Images.SetKeyName(28, "close-orange.gif");
            this.imageListTree.Images.SetKeyName(29, "close-orange-f.gif");
            this.imageListTree.Images.SetKeyName(30, "open-orange.gif");
            this.imageListTree.Images.SetKeyName(31, "open-orange-f.gif");
            this.imageListTree.Images.SetKeyName(32, "close-pink.gif");
            this.imageListTree.Images.SetKeyName(33, "close-pink-f.gif");
            this.imageListTree.Images.SetKeyName(34, "open-pink.gif");
            this.imageListTree.Images.SetKeyName(35, "open-pink-f.gif");
            this.imageListTree.Images.SetKeyName(36, "close-purple.gif");
            this.imageListTree.Images.SetKeyName(37, "close-purple-f.gif");
            this.imageListTree.Images.SetKeyName(38, "open-purple.gif");
            this.imageListTree.Images.SetKeyName(39, "open-purple-f.gif");
            this.imageListTree.Images.SetKeyName(40, "close-red.gif");
            this.imageListTree.Images.SetKeyName(41, "close-red-f.gif");
            this.imageListTree.Images.SetKeyName(42, "open-red.gif");
            this.imageListTree.Images.SetKeyName(43, "open-red-f.gif");
            this.imageListTree.Images.SetKeyName(44, "close-white.gif");
            this.imageListTree.Images.SetKeyName(45, "close-white-f.gif");
            this.imageListTree.Images.SetKeyName(46, "open-white.gif");
            this.imageListTree.Images.SetKeyName(47, "open-white-f.gif");
            this.imageListTree.Images.SetKeyName(48, "close-yellow.gif");
            this.imageListTree.Images.SetKeyName(49, "close-yellow-f.gif");
            this.imageListTree.Images.SetKeyName(50, "open-yellow.gif");
            this.imageListTree.Images.SetKeyName(51, "open-yellow-f.gif");
            // 
            // InspectionDirectoryTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "InspectionDirectoryTree";
            this.Size = new System.Drawing.Size(313, 522);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ImageList imageListTree;
    }
}
