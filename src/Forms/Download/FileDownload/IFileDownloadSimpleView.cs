/*
 * Simple file download view that adds only the selected directory name to IFileDownloadView.
 */
namespace BpDownloader.Forms.Download.FileDownload
{
    /// <summary>
    /// ファイルダウンロードフォーム（簡易版）インターフェース
    /// </summary>
    public interface IFileDownloadSimpleView : IFileDownloadView
    {
        string SelectedDirectoryName { set; get; }

    }
}
