/*
 * Implements IMessageService with real Windows Forms message boxes. Each call's message, subtitle
 * and icon are recorded before the box opens, since MessageBox.Show blocks until the user closes
 * it.
 */
using System.Windows.Forms;

namespace BpDownloader.Commons.MessageService
{
    public class MessageBoxService : IMessageService
    {
        #region Store ShowMessage Data

        public string Message { get; private set; }
        public string SubTitle { get; private set; }
        public MessageBoxIcon Icon { get; private set; }

        #endregion

        public DialogResult Result { get; private set; }

        /// <summary>
        /// Does nothing here because the answer comes from the user. Result keeps its default of
        /// DialogResult.None, as nothing in this class assigns it.
        /// </summary>
        public void SetDialogResult(DialogResult result)
        {
        }

        public void ShowMessage(string message)
        {
            this.Message = message;
            this.SubTitle = "";
            this.Icon = MessageBoxIcon.None;
            MessageBox.Show(message);
        }

        public void ShowMessage(string message, string subTitle)
        {
            this.Message = message;
            this.SubTitle = subTitle;
            this.Icon = MessageBoxIcon.None;
            MessageBox.Show(message, subTitle);
        }

        public void ShowMessage(string message, string subTitle, MessageBoxIcon icon)
        {
            this.Message = message;
            this.SubTitle = subTitle;
            this.Icon = icon;
            MessageBox.Show(message, subTitle, MessageBoxButtons.OK, icon);
        }

        public DialogResult ShowYesNoDialog(string message, string subTitle, MessageBoxIcon icon)
        {
            this.Message = message;
            this.SubTitle = subTitle;
            this.Icon = icon;
            // Button2 makes No the default, so pressing Enter without choosing answers No. The
            // user's choice is returned directly, not stored in Result.
            return MessageBox.Show(message, subTitle, MessageBoxButtons.YesNo, icon, MessageBoxDefaultButton.Button2);
        }
    }
}
