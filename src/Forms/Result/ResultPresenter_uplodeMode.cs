/*
 * Fills a result grid with one row per action result when the presenter is constructed, then lets
 * the user ask the job to show its results. Each row pairs the resource's directory path plus name
 * and its view name with a reason and a remedy text, both chosen from the result kind. OK rows get
 * an empty reason and an empty remedy. The presenter keeps the view so it can report errors from
 * ShowResult, and keeps the job for that later call.
 */
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Job;
using BpDownloader.Commons;
using BpDownloader.Properties;
using System;
using System.Collections.Generic;

namespace BpDownloader.Forms.Result
{
    public class ResultPresenter_uplodeMode
    {
        private IResultView_uploadMode view;

        //ダウンロードスレッドへの参照
        private AbstractJob job;

        /// <summary>
        /// Rows are added in the order of the list, and an empty list adds none. The first column
        /// joins the directory path and the name with no separator, so "a/" and "b.txt" give
        /// "a/b.txt".
        /// </summary>
        public ResultPresenter_uplodeMode(AbstractJob job, List<ActionResult> results, IResultView_uploadMode view)
        {
            this.view = view;
            this.job = job;

            //gridに結果を書き出す
            foreach (var result in results)
            {
                view.AddResultRow
                (
                    result.Resource.GetDirectoryPath() + result.Resource.GetName(),
                    result.Resource.GetViewName(),
                    ConvertFailedReason(result.Result),
                    GetSolution(result.Result)
                );
            }
        }

        /// <summary>
        /// 失敗理由文字列取得
        /// </summary>
        private string ConvertFailedReason(ActionResultKind reason)
        {
            // Kinds that no branch matches fall through to the unknown-error text.
            if (reason == ActionResultKind.OK)
            {
                return "";
            }
            else if (reason == ActionResultKind.NOT_FOUND)
            {
                return Resources.ErrorNotFound;
            }
            else if (reason == ActionResultKind.INTERNAL_SERVER_ERROR)
            {
                return Resources.ErrorInternalServerError;
            }
            else if (reason == ActionResultKind.CONNECT_FAILURE)
            {
                return PropertiesOfSystemType.ErrorConnectFailure;
            }
            else if (reason == ActionResultKind.NETWORK_ERROR)
            {
                return Resources.ErrorNetWorkError;
            }
            else
            {
                // Reached for every kind other than the four failures and OK above.
                return Resources.ErrorUnknown;
            }
        }

        /// <summary>
        /// 失敗時の解決方法取得
        /// </summary>
        private string GetSolution(ActionResultKind reason)
        {
            // The branches mirror ConvertFailedReason so each row's reason and remedy describe the
            // same kind.
            if (reason == ActionResultKind.OK)
            {
                return "";
            }
            else if (reason == ActionResultKind.NOT_FOUND)
            {
                return Resources.SolutionNotFound;
            }
            else if (reason == ActionResultKind.INTERNAL_SERVER_ERROR)
            {
                return Resources.SolutionInternalServerError;
            }
            else if (reason == ActionResultKind.CONNECT_FAILURE)
            {
                return Resources.SolutionConnectFailure;
            }
            else if (reason == ActionResultKind.NETWORK_ERROR)
            {
                return Resources.SolutionNetWorkError;
            }
            else
            {
                return Resources.SolutionUnknown;
            }
        }

        /// <summary>
        /// ダウンロードリソースを表示する
        /// </summary>
        public void ShowResult()
        {
            try
            {
                // An exception from the job is caught and shown in the view as its message, so it
                // never reaches the caller.
                job.ShowResult();
            }
            catch (Exception e)
            {
                view.ShowException(e.Message);
            }
        }
    }
}
