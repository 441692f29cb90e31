/*
 * Login form contract holding the auth code, busy and login flags, message service and dialog
 * result, with one method for each kind of failure to report.
 */
using System.Windows.Forms;
using BpDownloader.Commons.MessageService;

namespace BpDownloader.Forms.Login
{
    /// <summary>
    /// ログインフォーム用インターフェース
    /// </summary>
    public interface ILoginView
    {
        IMessageService MessageService { get; set; }
        string AuthCode { get; set; }
        bool IsBusy { set; get; }
        bool IsLogin { set; get; }
        void ShowLoginFailedMessage();
        void ShowServerUnConnectedMessage();
        void ShowXmlParseFailure();
        void ShowExceptionMessage();
        void IllegalPasswordMissCount();
        DialogResult DialogResult { set; get; }
    }
}
