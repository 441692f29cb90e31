/*
 * Detailed file download view that adds a team tree and a way to report an invalid target to
 * IFileDownloadView.
 */
namespace BpDownloader.Forms.Download.FileDownload
{
    /// <summary>
    /// ファイルダウンロードフォーム詳細設定部分インターフェース
    /// </summary>
    public interface IFileDownloadDetailView : IFileDownloadView
    {
        TreeViewFix TeamTreeView { get; set; }
        void ShowInvalidTarget();
    }
}
