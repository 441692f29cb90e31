/*
 * Detailed electronic-delivery download view that adds a TreeViewFix tree, OtherTreeView, to the
 * shared delivery view members.
 */
using System.Windows.Forms;
using BpDownloader.Commons.MessageService;
using BpDownloader.Models.DennoTeamSettings;

namespace BpDownloader.Forms.Download.DennoDownload
{
    /// <summary>
    /// 電子納品ダウンロードフォーム詳細設定部分インターフェース
    /// </summary>
    public interface IDennoDownloadDetailView : IDennoDownloadView
    {
        TreeViewFix OtherTreeView { get; set; }
    }
}
