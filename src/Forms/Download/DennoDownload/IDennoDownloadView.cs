/*
 * Members shared by electronic-delivery download views: the ChangesKinsokuChars flag and
 * DennoSettings, on top of IDownloadView.
 */
using BpDownloader.Models.Download.Job.Settings;
using System.Windows.Forms;

namespace BpDownloader.Forms.Download.DennoDownload
{
    /// <summary>
    /// 電子納品ダウンロードフォーム共通インターフェース
    /// </summary>
    public interface IDennoDownloadView : IDownloadView
    {
        bool ChangesKinsokuChars { get; set; }
        DennoSettings Settings { get; set; }

    }
}
