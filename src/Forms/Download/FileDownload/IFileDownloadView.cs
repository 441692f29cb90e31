/*
 * Members shared by file download views: two option flags and the FileSettings, on top of
 * IDownloadView.
 */
using BpDownloader.Models.Download.Job.Settings;

namespace BpDownloader.Forms.Download.FileDownload
{
    /// <summary>
    /// ファイルダウンロードフォーム共通インタフェース
    /// </summary>
    public interface IFileDownloadView : IDownloadView
    {
        bool CreatesInspectionFile { set; get; }
        bool UsesSystemDate { set; get; }
        FileSettings Settings { set; get; }

    }
}
