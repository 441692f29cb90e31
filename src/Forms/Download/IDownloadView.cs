using System.Collections.Generic;
using System.Windows.Forms;
using BpDownloader.Commons.MessageService;
using BpDownloader.Models.Download.Job.Settings;

namespace BpDownloader.Forms.Download
{
    /// <summary>
    /// ダウンロードフォーム共通部分インターフェース
    /// </summary>
    public interface IDownloadView
    {
        /// <summary>
        /// The downloaders hold a message service so that tests can swap dialogs out.
        /// </summary>
        IMessageService MessageService { get; set; }

        /// <summary>
        /// 取得した情報を表示する。
        /// </summary>
        string CurrentPath { get; set; }
        DialogResult DialogResult { get; set; }
        string TeamName { set; get; }

        /// <summary>
        /// ユーザに上書き決定を問う
        /// </summary>
        /// <returns></returns>
        DialogResult ShowConfirmOverrideSuspendFile();

        /// <summary>
        /// 不正なダウンロード場所を通知する
        /// </summary>
        void ShowInvalidPath();

        /// <summary>
        /// 同梱 バリデーション結果を表示する ビュー を開く
        /// </summary>
        /// <param name="messages"></param>
        void OpenValidateView(List<ErrorMessage> messages);

    }
}
