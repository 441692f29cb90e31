/*
 * Shows the files that failed in a download as a list. The constructor builds the controls, then
 * passes the job, the results and itself as the view to a presenter, which can call back through
 * AddResultRow and ShowException. The button does no work of its own and forwards the click to the
 * presenter's ShowResult.
 */
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Job;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BpDownloader.Forms.Result
{
    /// <summary>
    /// ダウンロードに失敗したファイルの一覧フォーム
    /// </summary>
    public partial class ResultView : Form, IResultView
    {
        private ResultPresenter presenter;

        public ResultView(AbstractJob job, List<ActionResult> results)
        {
            this.InitializeComponent();

            // InitializeComponent has to run first so that listViewResult exists before the
            // presenter can add any rows.
            this.presenter = new ResultPresenter(job, results, this);
        }

        #region プレゼンタロジック

        /*
         * 失敗したファイルを1行追加します
         */
        public void AddResultRow(string filePath, string fileName, string reason, string solution)
        {
            // The first string becomes the item text and the other three become subitems, filling
            // the columns in this order.
            this.listViewResult.Items.Add(new ListViewItem(new string[] { filePath, fileName, reason, solution }));
        }

        /*
         * 例外のメッセージを表示します
         */
        public void ShowException(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region イベント

        /*
         * 結果表示ボタンを押した際に呼ばれます
         */
        private void buttonShowResult_Click(object sender, EventArgs e)
        {
            this.presenter.ShowResult();
        }

        #endregion
    }
}
