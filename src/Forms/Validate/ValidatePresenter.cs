/*
 * Both presenters, one for upload mode, copy each error message's reason into their view as one
 * row, in list order, during construction. Neither keeps the list or the view afterward.
 */
using BpDownloader.Models.Download.Job.Settings;
using System.Collections.Generic;

namespace BpDownloader.Forms.Validate
{
    public class ValidatePresenter_uploadMode
    {
        public ValidatePresenter_uploadMode(List<ErrorMessage> messages, IValidateView_uploadMode view)
        {
            foreach (var item in messages)
            {
                view.AddRow(item.Reason);
            }
        }
    }

    public class ValidatePresenter
    {
        public ValidatePresenter(List<ErrorMessage> messages, IValidateView view)
        {
            foreach (var item in messages)
            {
                view.AddRow(item.Reason);
            }
        }
    }
}
