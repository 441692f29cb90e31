/*
 * A dialog that lists settings validation errors. The constructor builds the controls, then gives
 * the messages and itself to a presenter, which can add one reason per row through AddRow.
 */
using BpDownloader.Models.Download.Job.Settings;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BpDownloader.Forms.Validate
{
    /// <summary>
    /// 設定値の検証エラーを一覧表示するフォーム
    /// </summary>
    public partial class ValidateView : Form, IValidateView
    {
        private ValidatePresenter presenter;

        public ValidateView(List<ErrorMessage> messages)
        {
            this.InitializeComponent();

            this.presenter = new ValidatePresenter(messages, this);
        }

        /*
         * エラー理由を1行追加します
         */
        public void AddRow(string reason)
        {
            // Adds a one-column item whose text is the reason.
            this.listViewReason.Items.Add(reason);
        }
    }
}
