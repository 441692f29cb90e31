/*
 * Wraps a Directory as a WinForms TreeNode and takes its text and icon indexes from that
 * directory. The two Change methods set both image indexes to the same value, so the icon stays
 * the same whether or not the node is selected.
 */
using BpDownloader.Models.FileSystem.Directories;
using System.Windows.Forms;

namespace BpDownloader.Models.TreeView
{
    /// <summary>
    /// ディレクトリからTreeViewのノードへ渡すためのクラスです.
    /// </summary>
    public class DirectoryNode : TreeNode
    {
        /// <summary>
        /// TreeViewで展開したい先のディレクトリ情報を取得します.
        /// </summary>
        public Directory Directory { get; private set; }

        /// <summary>
        /// ディレクトリからTreeViewのノードを初期化します.
        /// </summary>
        /// <param name="dir">TreeViewで展開したい先のディレクトリ情報</param>
        public DirectoryNode(Directory dir)
            : base(dir.ViewName)
        {
            // Kept so that handlers can get from a tree node back to its model directory.
            this.Directory = dir;
            // The normal icon shows while unselected and the opened icon while selected.
            this.ImageIndex = dir.GetTreeViewIconNumber();
            this.SelectedImageIndex = dir.GetTreeViewOpenedIconNumber();
        }

        /// <summary>
        /// フォルダのアイコンを開いた状態へ変更します.
        /// </summary>
        public void ChangeOpenImage()
        {
            int num = Directory.GetTreeViewOpenedIconNumber();
            // Both indexes get the same value, so selecting the node does not switch to a
            // different icon.
            ImageIndex = num;
            SelectedImageIndex = num;
        }

        /// <summary>
        /// フォルダのアイコンを閉じた状態へ変更します.
        /// </summary>
        public void ChangeCloseImage()
        {
            int num = Directory.GetTreeViewIconNumber();
            ImageIndex = num;
            SelectedImageIndex = num;
        }
    }
}
