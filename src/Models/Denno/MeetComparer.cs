using System.Collections;
using System.Collections.Generic;
using BpDownloader.Models.FileSystem.Directories;

namespace BpDownloader.Models.Denno
{
	/// <summary>
	/// Meetごとに並び替えを行うComparer。
	/// </summary>
    public class MeetComparer : IComparer<WfEntry>, IComparer
    {
        /// <summary>
        /// Ascending Id; equal Ids, as for an entry compared with itself, give 0. It reads Id
        /// without a null check.
        /// </summary>
        public int Compare(WfEntry x, WfEntry y)
        {
            if (x.Id>y.Id) {
                return 1;
            }
            if (x.Id<y.Id) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Non-generic form for sorts that pass object; any argument other than WfEntry throws
        /// ArgumentException.
        /// </summary>
        public int Compare(object x, object y)
        {
            
            if (!(x is WfEntry))
            {
                throw new System.ArgumentException(
                    "ソート対象はWfEntry型でなければなりません。");
            }
            if (!(y is WfEntry))
            {
                throw new System.ArgumentException(
                    "ソート対象はWfEntry型でなければなりません。");
            }
            return this.Compare((WfEntry)x, (WfEntry)y);
        }
    }
}
