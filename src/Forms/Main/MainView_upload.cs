/*
 * Main upload window: the constructor builds its presenter from a new request and a progress
 * presenter, then ends the process unless the command line names an existing file. Once shown, the
 * window asks the presenter to open login, and every directory-tree event (before, after or failed
 * team build, and label click) calls presenter.ShowDownloadDirectory. The presenter updates the
 * window through the tree, path-text and upload-enabled properties, and through helpers that each
 * show a modal dialog and then dispose it. Closing the window hides it, logs out and exits with
 * code 0.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Login;
using BpDownloader.Forms.Progress;
using BpDownloader.Forms.Validate;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.UserControls;
using System;
using System.IO;
using System.Drawing;

namespace BpDownloader.Forms.Main
{
    public class MainView_upload : Form, IMainView_upload
    {
        private MainPresenter_upload presenter;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private ImageList imageListTree;
        private ImageList imageListView;
        private Label uploadDirectoryFolder;
        private TextBox textBoxDirectoryPath;
        private Button fileUploadButton;
        private DirectoryTree downloadDirectoryTree;
        private Panel panel2;
        public ProgressView_uploadMode ProgressView { get; private set; }
        public MainView_upload()
        {
            InitializeComponent();

            Text = PropertiesOfSystemType.SystemName + " Ver" + BpApplication.Version;
            var progressPresenter = new ProgressPresenter_uploadMode(ProgressView);
            var request = new Request(new HttpAuthorizeRequest(), new HttpResourceRequest());

            presenter = new MainPresenter_upload(request, progressPresenter, this);

            //commandlineにパスが与えられていなかった場合は落とす
            if (Environment.GetCommandLineArgs().Length < 3 || !File.Exists(presenter.FolderSearch(Path.GetFullPath(Environment.GetCommandLineArgs()[2]))))
            {
                // GetCommandLineArgs puts the program path at index 0, so index 2 needs at least
                // two user arguments. The full path of the second argument goes through
                // presenter.FolderSearch, and the result must be an existing file; otherwise the
                // process exits with -1 before the form ever shows.
                Environment.Exit(-1);
            }

        }

        public DirectoryTree FileDirectoryTree
        {
            get
            {
                return this.downloadDirectoryTree;
            }
        }

        public string DirectoryName
        {
            get
            {
                return this.textBoxDirectoryPath.Text;
            }
            set
            {
                this.textBoxDirectoryPath.Text = value;
            }
        }

        public bool IsUploadEnable
        {
            get
            {
                return this.fileUploadButton.Enabled;
            }
            set
            {
                this.fileUploadButton.Enabled = value;
            }
        }

        /// <summary>
        /// Returns the window to its empty state: the upload button is disabled and the tree is
        /// cleared.
        /// </summary>
        public void Reset()
        {
            this.IsUploadEnable = false;
             this.downloadDirectoryTree.Clear();
        }
        
        /// <summary>
        /// The window is hidden before logout so it is gone while the presenter works.
        /// Environment.Exit then ends the whole process, not just this form.
        /// </summary>
        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Visible = false;
            presenter.Logout();
            Environment.Exit(0);
        }

        private void BpDownloaderForm_Shown(object sender, EventArgs e)
        {
            presenter.OpenLoginView();
        }

        /// <summary>
        /// Whether a team build starts, ends or fails, the presenter gets the same call to refresh
        /// the shown directory.
        /// </summary>
        private void downloadDirectoryTree_AfterStructTeam(Team team)
        {
            presenter.ShowDownloadDirectory();
        }

        private void downloadDirectoryTree_BeforeStructTeam(Team team)
        {
            presenter.ShowDownloadDirectory();
        }

        private void downloadDirectoryTree_FailedStructTeam(Team team, Exception e)
        {
            presenter.ShowDownloadDirectory();
        }

        private void downloadDirectoryTree_NodeLabelMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            presenter.ShowDownloadDirectory();
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowMessage(string message, string subTitle)
        {
            MessageBox.Show(message, subTitle);
        }

        public void ShowMessage(string message, string subTitle, MessageBoxIcon icon)
        {
            MessageBox.Show(message, subTitle, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// ShowDialog blocks until login closes, so the caller only receives the view after it has
        /// been closed and disposed.
        /// </summary>
        public ILoginView OpenLoginView(IRequest request)
        {
            var loginView = new LoginView(request.Authorize, request.Resource);
            loginView.ShowDialog();
            loginView.Dispose();
            return loginView;
        }

        public void OpenValidateView(List<ErrorMessage> messages)
        {
            var validateView = new ValidateView(messages);
            validateView.ShowDialog();
            validateView.Dispose();
        }

        /// <summary>
        /// Passing this as owner lets CenterParent center the progress dialog over this window; the
        /// call blocks until the upload dialog closes.
        /// </summary>
        public IProgressView_uploadMode OpenUploading(Models.FileSystem.Directories.Directory dir)
        {
            var progressForm = new ProgressView_uploadMode(presenter,dir)
            {
                StartPosition = FormStartPosition.CenterParent,
            };
            progressForm.ShowDialog(this);
            progressForm.Dispose();
            return progressForm;

          
        }
        private void fileUpload_Click(object sender, EventArgs e)
        {
            this.presenter.OpenUploadView();
        }

        /// <summary>
        /// components holds the two image lists, so they are released here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree docks Left at 299 px and panel2 fills the rest of panel1, 784 − 299 = 485 px.
        /// Min and max size are both 800×600, so the window cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView_upload));
            var httpResourceRequest1 = new HttpResourceRequest();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.fileUploadButton = new Button();
            this.uploadDirectoryFolder = new Label();
            this.textBoxDirectoryPath = new TextBox();
            this.imageListTree = new ImageList(this.components);
            this.imageListView = new ImageList(this.components);
            this.downloadDirectoryTree = new DirectoryTree();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.downloadDirectoryTree);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(784, 562);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.fileUploadButton);
            this.panel2.Controls.Add(this.uploadDirectoryFolder);
            this.panel2.Controls.Add(this.textBoxDirectoryPath);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(299, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(485, 562);
            this.panel2.TabIndex = 3;
            // 
            // fileUploadButton
            // 
            this.fileUploadButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fileUploadButton.AutoSize = true;
            this.fileUploadButton.Location = new Point(370, 120);
            this.fileUploadButton.Name = "fileUploadButton";
            this.fileUploadButton.Size = new Size(103, 27);
            this.fileUploadButton.TabIndex = 0;
            this.fileUploadButton.Text = "アップロード";
            this.fileUploadButton.UseVisualStyleBackColor = true;
            this.fileUploadButton.Click += new EventHandler(this.fileUpload_Click);
            // 
            // uploadDirectoryFolder
            // 
            this.uploadDirectoryFolder.AutoSize = true;
            this.uploadDirectoryFolder.Font = new Font("メイリオ", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uploadDirectoryFolder.Location = new Point(3, 53);
            this.uploadDirectoryFolder.Name = "uploadDirectoryFolder";
            this.uploadDirectoryFolder.Size = new Size(221, 28);
            this.uploadDirectoryFolder.TabIndex = 2;
            this.uploadDirectoryFolder.Text = "アップロード先フォルダ";
            // 
            // textBoxDirectoryPath
            // 
            this.textBoxDirectoryPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxDirectoryPath.BackColor = SystemColors.Control;
            this.textBoxDirectoryPath.Location = new Point(8, 84);
            this.textBoxDirectoryPath.Multiline = true;
            this.textBoxDirectoryPath.Name = "textBoxDirectoryPath";
            this.textBoxDirectoryPath.ReadOnly = true;
            this.textBoxDirectoryPath.Size = new Size(465, 30);
            this.textBoxDirectoryPath.TabIndex = 1;
            // 
            // imageListTree
            // 
            this.imageListTree.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = Color.Transparent;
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
            // imageListView
            // 
            this.imageListView.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListView.ImageStream")));
            this.imageListView.TransparentColor = Color.Transparent;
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
            // downloadDirectoryTree
            // 
            this.downloadDirectoryTree.BackColor = SystemColors.Control;
            this.downloadDirectoryTree.Dock = DockStyle.Left;
            this.downloadDirectoryTree.Location = new Point(0, 0);
            this.downloadDirectoryTree.Margin = new Padding(0);
            this.downloadDirectoryTree.Name = "downloadDirectoryTree";
            this.downloadDirectoryTree.ResourceRequest = httpResourceRequest1;
            this.downloadDirectoryTree.Size = new Size(299, 562);
            this.downloadDirectoryTree.TabIndex = 2;
            this.downloadDirectoryTree.AfterStructTeam += new Action<Team>(this.downloadDirectoryTree_AfterStructTeam);
            this.downloadDirectoryTree.BeforeStructTeam += new Action<Team>(this.downloadDirectoryTree_BeforeStructTeam);
            this.downloadDirectoryTree.FailedStructTeam += new Action<Team, Exception>(this.downloadDirectoryTree_FailedStructTeam);
            this.downloadDirectoryTree.NodeLabelMouseClick += new TreeNodeMouseClickEventHandler(this.downloadDirectoryTree_NodeLabelMouseClick);
            // 
            // MainView_upload
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(800, 600);
            this.MinimumSize = new Size(800, 600);
            this.Name = "MainView_upload";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.MainView_FormClosing);
            this.Shown += new EventHandler(this.BpDownloaderForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
