/*
 * A TreeView that drops left double-click messages while checkboxes are shown, so a double click
 * can no longer toggle a checkbox out of step with its drawn state.
 */
using System.Windows.Forms;

namespace BpDownloader.Forms
{
    /// <summary>
    /// チェックボックスのダブルクリックでチェック状態と表示がずれないようにしたTreeViewです.
    /// </summary>
    public class TreeViewFix : TreeView
    {
        /// <summary>
        /// 左ボタンのダブルクリックのメッセージです.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x0203;

        protected override void WndProc(ref Message m)
        {
            // ダブルクリックは無視し、チェックの切り替えをシングルクリックだけにする
            if (m.Msg == WM_LBUTTONDBLCLK && this.CheckBoxes)
            {
                // Returning without calling base.WndProc swallows the message. With CheckBoxes
                // off, double clicks pass through as usual.
                return;
            }
            base.WndProc(ref m);
        }
    }
}
