/*
 * Shows the children of one folder as icons in a ListView, with its path in a read-only box and a
 * centred label for loading, failure and empty states. Setting Directory repopulates the list.
 * Double-clicking a folder moves into it; double-clicking a file selects it, reloads its parent
 * and raises mouseEvent. Single clicks on files update SelectFile, and selection changes are
 * forwarded through changeEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Properties;
using BpDownloader.Models.FileSystem.Items;
using static System.Windows.Forms.ListViewItem;
using BpDownloader.Models.FileSystem.Files;

namespace BpDownloader.UserControls
{
    public partial class DirectoryBrowser : UserControl
    {
        #region Event
        //FolderListViewのダブルクリック用Delegate
        public event MouseEventHandler mouseEvent = (a, c) => { };
        /// <summary>
        /// Both events default to empty handlers, so they can be raised without subscribers.
        /// </summary>
        public event ListViewItemSelectionChangedEventHandler changeEvent = (a, c) => { };
        #endregion

        public DirectoryBrowser()
        {
            InitializeComponent();

            // AutoSize makes the label's width follow its text, and AdjustInfoLabel relies on that
            // width to centre it.
            this.labelInfo.AutoSize = true;
            AdjustInfoLabel();
        }

        private Directory directory;
        public Directory Directory
        {
            get
            {
                return this.directory;
            }
            set
            {
                directory = value;
                // The list is cleared in every case, so states without children show only the
                // label.
                listView.Items.Clear();

                if (directory == null)
                {
                    labelInfo.Text = Resources.ListViewInfoDefault;
                }
                else if (directory is NullDirectory)
                {
                    //Nav作成待ちで、まだ渡すディレクトリが無いよん
                }
                else if (directory is Team && ((Team)directory).Status != TeamFolderStatus.Structed)
                {
                    // A Team that is not yet Structed shows a status message; a status not handled
                    // below leaves the label text unchanged.
                    Team team = (Team)Directory;
                    if (team.Status == TeamFolderStatus.None || team.Status == TeamFolderStatus.Structing)
                    {
                        labelInfo.Text = Resources.ListViewInfoConnecting;
                    }
                    else if (team.Status == TeamFolderStatus.Retry)
                    {
                        // The message depends on the type of the last failure: HTTP and XML errors
                        // share the request-failed text, and a cancelled task shows the time-out
                        // text.
                        if (team.LastError is System.Net.Http.HttpRequestException)
                        {
                            labelInfo.Text = Resources.ListViewRequestFailed;
                        }
                        else if (team.LastError is System.Xml.XmlException)
                        {
                            labelInfo.Text = Resources.ListViewRequestFailed;
                        }
                        else if (team.LastError is System.Threading.Tasks.TaskCanceledException)
                        {
                            labelInfo.Text = Resources.ListViewTimeOut;
                        }
                        else
                        {
                            labelInfo.Text = Resources.ListViewUnknown;
                        }
                    }
                }
                else if (directory.GetChildren().Count == 0)
                {
                    // Reached by a built team or any other directory that has no children.
                    labelInfo.Text = Resources.ListViewInfoEmpty;
                }
                else
                {
                    labelInfo.Text = Resources.ListViewInfoNone;

                    //並び替え
                    List<Item> children = Directory.GetChildren();
                    // Sorted by Item's own comparison, so the display order follows that
                    // comparison rather than the order GetChildren returns.
                    children.Sort();

                    foreach (Item item in children)
                    {
                        // The image index from GetListViewIconNumber picks an icon from
                        // imageListView, and the Item is kept in Tag for the click handlers.
                        ListViewItem listViewItem = new ListViewItem(item.ViewName, item.GetListViewIconNumber());
                        listViewItem.Tag = item;
                        listView.Items.Add(listViewItem);
                    }

                    // The path box changes only in this branch, so the other branches keep showing
                    // the previous path.
                    this.textBoxDirectoryPath.Text = Directory.GetViewPath();
                }

                // Re-centres the label because its width changes with the new text.
                AdjustInfoLabel();
            }
        }

        private File selectFile;
        public File SelectFile
        {
            get
            {
                return selectFile;
            }
            set
            {
                this.selectFile = value;
            }
        }

        /// <summary>
        /// ListView Double_Click
        /// フォルダ移動 もしくは ファイル選択
        /// </summary>
        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ListViewItem clickedItem = this.listView.GetItemAt(e.X, e.Y);
                if (clickedItem == null)
                {
                    return;
                }
                if (clickedItem.Tag is Directory)
                {
                    //フォルダを開く
                    this.Directory = (Directory)clickedItem.Tag;
                }
                else
                {
                    //ファイルを開く
                    this.selectFile = (File)clickedItem.Tag;
                    // Setting Directory to the file's parent reloads the list before mouseEvent
                    // fires, so handlers see both the selected file and the refreshed view.
                    this.Directory = this.selectFile.Parent;
                    mouseEvent(this, e);
                }
            }
        }

        /// <summary>
        /// ListViewのコントロールの削除
        /// </summary>
        public void Clear()
        {
            // ListView.Clear removes columns as well as items; the directory field and the
            // selected file are left as they were.
            this.listView.Clear();
            this.labelInfo.Text = Resources.ListViewInfoDefault;
            this.textBoxDirectoryPath.Text = "";
        }

        #region 線
        private void DirectoryBrowser_Resize(object sender, EventArgs e)
        {
            AdjustInfoLabel();
        }

        private void AdjustInfoLabel()
        {
            // Integer centring over the list width: with a list 547 wide and a label 300 wide,
            // Left becomes 273 - 150 = 123.
            labelInfo.Left = listView.Width / 2 - labelInfo.Width / 2;
        }

        #endregion

        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Forwarded with this control as the sender rather than the inner ListView.
            changeEvent(this, e);
        }


        private void listView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ListViewItem clickedItem = this.listView.GetItemAt(e.X, e.Y);
                // Clicks on a folder or on empty space leave the previous file selection in place.
                if (clickedItem != null && clickedItem.Tag is File)
                {
                    this.selectFile = (File)clickedItem.Tag;
                }
            }
        }

    }
}
