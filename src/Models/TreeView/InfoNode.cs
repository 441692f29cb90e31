/*
 * Placeholder tree node that shows a status message (loading, request failure, XML error, timeout,
 * no items) instead of a directory. It is backed by a NullDirectory. SetInfo picks the text and
 * icon for a kind and records it. A WinForms timer ticks every 100 ms and steps the icon through
 * the loading frames only while the recorded kind is LOADING.
 */
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Properties;
using System;
using System.Windows.Forms;

namespace BpDownloader.Models.TreeView
{
    /// <summary>
    /// 処理情報の表示を行います.
    /// </summary>
    public class InfoNode : DirectoryNode
    {
        /// <summary>
        /// ローディングアイコンの最初の数値を取得します.
        /// </summary>
        protected static int WAITING_ICON_NUM { get { return 3; } }

        /// <summary>
        /// 他のアイコンの数値を取得します.
        /// </summary>
        protected static int BLANK_ICON_NUM { get { return 0; } }

        /// <summary>
        /// 現在の表示を取得します.
        /// </summary>
        private NodeInfoKind infoKind;

        /// <summary>
        /// アイコンを変更するためのタイマーを取得します.
        /// </summary>
        protected Timer timer;

        /// <summary>
        /// 表示情報を指定してノードを初期化します.
        /// </summary>
        /// <param name="kind">表示したい情報</param>
        public InfoNode(NodeInfoKind kind)
            : base(new NullDirectory())
        {
            // infoKind is set before the timer starts, so the first tick sees a valid kind.
            infoKind = kind;
            timer = new Timer();
            // 100 ms per frame; with eight frames a full cycle takes 0.8 s.
            timer.Interval = 100;
            timer.Start();
            timer.Tick += timer_Tick;

            // 初期表示
            SetInfo(infoKind);
        }

        /// <summary>
        /// Can be called again to change the message on the same node; the timer reads the kind
        /// recorded here.
        /// </summary>
        public void SetInfo(NodeInfoKind kind)
        {
            infoKind = kind;
            switch (kind)
            {
                case NodeInfoKind.LOADING:
                    this.Text = Resources.TreeViewRequestWaiting;
                    // Showing loading again restarts the animation at its first frame.
                    this.ImageIndex = WAITING_ICON_NUM;
                    this.SelectedImageIndex = WAITING_ICON_NUM;
                    break;
                case NodeInfoKind.FAILED_REQUEST:
                    this.Text = Resources.TreeViewRequestFailed;
                    this.ImageIndex = BLANK_ICON_NUM;
                    this.SelectedImageIndex = BLANK_ICON_NUM;
                    break;
                case NodeInfoKind.FAILED_XML_PARSE:
                    this.Text = Resources.TreeViewXmlParseError;
                    this.ImageIndex = BLANK_ICON_NUM;
                    this.SelectedImageIndex = BLANK_ICON_NUM;
                    break;
                case NodeInfoKind.TIMEOUT:
                    this.Text = Resources.TreeViewTimeOut;
                    this.ImageIndex = BLANK_ICON_NUM;
                    this.SelectedImageIndex = BLANK_ICON_NUM;
                    break;
                case NodeInfoKind.NO_ITEM:
                    this.Text = Resources.TreeViewNoItem;
                    this.ImageIndex = BLANK_ICON_NUM;
                    this.SelectedImageIndex = BLANK_ICON_NUM;
                    break;
                // Any other kind gets the unknown-state text.
                default:
                    this.Text = Resources.TreeViewUnknown;
                    this.ImageIndex = BLANK_ICON_NUM;
                    this.SelectedImageIndex = BLANK_ICON_NUM;
                    break;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (infoKind == NodeInfoKind.LOADING)
            {
                // Frames run from WAITING_ICON_NUM to WAITING_ICON_NUM + 7. Example: 10 becomes
                // 11, which equals 3 + 8, so it wraps to 3, giving eight frames, 3 through 10.
                ImageIndex++;
                if (ImageIndex == WAITING_ICON_NUM + 8)
                {
                    ImageIndex = WAITING_ICON_NUM;
                }
                // Kept in step so the animation keeps running while the node is selected.
                SelectedImageIndex = ImageIndex;
            }
        }
    }
}
