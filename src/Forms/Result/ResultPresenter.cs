/*
 * Shows the outcome of a job. The constructor adds one view row per action result, pairing the
 * resource's path and display name with a failure reason and a suggested solution, both looked up
 * from the result kind. ShowResult later hands off to the job and turns any exception into a
 * message on the view.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Actions.Result;
using BpDownloader.Models.Download.Job;
using System;
using System.Collections.Generic;

namespace BpDownloader.Forms.Result
{
    public class ResultPresenter
    {
        IResultView view;
        AbstractJob job;

        public ResultPresenter(AbstractJob job, List<ActionResult> results, IResultView view)
        {
            this.view = view;
            this.job = job;
            // Rows appear in list order, and an empty list gives a presenter with no rows.
            foreach( var result in results)
            {
                // The directory path and the name are joined by plain concatenation with no
                // separator inserted, so the directory path alone decides how the two parts meet.
                view.AddResultRow(result.Resource.GetDirectoryPath() + result.Resource.GetName(),
                                  result.Resource.GetViewName(),
                                  ConvertFailedReason(result.Result),
                                  GetSolution(result.Result));
            }
        }

        /// <summary>
        /// Maps a result kind to reason text through an if chain. OK yields an empty string, so
        /// success rows show a blank reason. Four known failure kinds each get their own text, and
        /// any other kind falls through to ErrorUnknown.
        /// </summary>
        private string ConvertFailedReason(ActionResultKind reason)
        {
            if (reason == ActionResultKind.OK)
            {
                return "";
            }
            else if (reason == ActionResultKind.NOT_FOUND)
            {
                return Properties.Resources.ErrorNotFound;
            }
            else if (reason == ActionResultKind.INTERNAL_SERVER_ERROR)
            {
                // Unlike the other reasons here, this kind's text comes from
                // PropertiesOfSystemType.
                return PropertiesOfSystemType.ErrorInternalServerError;
            }
            else if (reason == ActionResultKind.CONNECT_FAILURE)
            {
                return Properties.Resources.ErrorConnectFailure;
            }
            else if (reason == ActionResultKind.NETWORK_ERROR)
            {
                return Properties.Resources.ErrorNetWorkError;
            }
            return Properties.Resources.ErrorUnknown;
        }

        /// <summary>
        /// Mirrors ConvertFailedReason kind for kind, so a new result kind must be added to both
        /// methods or it shows the unknown texts.
        /// </summary>
        private string GetSolution(ActionResultKind reason)
        {
            if (reason == ActionResultKind.OK)
            {
                return "";
            }
            else if (reason == ActionResultKind.NOT_FOUND)
            {
                return PropertiesOfSystemType.SolutionNotFound;
            }
            else if (reason == ActionResultKind.INTERNAL_SERVER_ERROR)
            {
                return PropertiesOfSystemType.SolutionInternalServerError;
            }
            else if (reason == ActionResultKind.CONNECT_FAILURE)
            {
                return PropertiesOfSystemType.SolutionConnectFailure;
            }
            else if (reason == ActionResultKind.NETWORK_ERROR)
            {
                return PropertiesOfSystemType.SolutionNetWorkError;
            }
            return Properties.Resources.SolutionUnknown;
        }

        public void ShowResult()
        {
            try
            {
                job.ShowResult();
            }catch(Exception ex)
            {
                view.ShowException(ex.Message);
            }

        }
    }
}
