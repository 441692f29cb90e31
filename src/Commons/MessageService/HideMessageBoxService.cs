/*
 * Implements IMessageService without showing any window. Each call only stores its message,
 * subtitle and icon, and the yes/no answer is whatever was set beforehand.
 */
using System.Windows.Forms;

namespace BpDownloader.Commons.MessageService
{
    public class HideMessageBoxService : IMessageService
    {
        #region Store ShowMessage Data

        public string Message { get; private set; }
        public string SubTitle { get; private set; }
        public MessageBoxIcon Icon { get; private set; }

        #endregion

        public DialogResult Result { get; private set; }

        public void SetDialogResult(DialogResult result)
        {
            this.Result = result;
        }

        public void ShowMessage(string message)
        {
            this.Message = message;
            this.SubTitle = "";
            // Calls without a subtitle or icon store an empty subtitle and MessageBoxIcon.None,
            // the same as MessageBoxService.
            this.Icon = MessageBoxIcon.None;
        }

        public void ShowMessage(string message, string subTitle)
        {
            this.Message = message;
            this.SubTitle = subTitle;
            this.Icon = MessageBoxIcon.None;
        }

        public void ShowMessage(string message, string subTitle, MessageBoxIcon icon)
        {
            this.Message = message;
            this.SubTitle = subTitle;
            this.Icon = icon;
        }

        public DialogResult ShowYesNoDialog(string message, string subTitle, MessageBoxIcon icon)
        {
            this.Message = message;
            this.SubTitle = subTitle;
            this.Icon = icon;
            // Returns the value last passed to SetDialogResult, or DialogResult.None if it was
            // never called.
            return this.Result;
        }
    }
}
