/*
 * Contract for reporting messages to the user. Message, SubTitle and Icon expose the arguments of
 * the most recent show call so they can be read afterwards.
 */
using System.Windows.Forms;

namespace BpDownloader.Commons.MessageService
{
    public interface IMessageService
    {
        string Message { get; }
        string SubTitle { get; }
        MessageBoxIcon Icon { get; }

        DialogResult Result { get; }

        void SetDialogResult(DialogResult result);

        void ShowMessage(string message);

        void ShowMessage(string message, string subTitle);

        void ShowMessage(string message, string subTitle, MessageBoxIcon icon);

        DialogResult ShowYesNoDialog(string message, string subTitle, MessageBoxIcon icon);
    }
}
