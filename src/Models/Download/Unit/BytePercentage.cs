/*
 * Tracks byte progress as a committed part, StableNum, plus a provisional part, UnStableNum.
 * SetUnstableNum replaces the provisional part and Fix folds it into the committed part. ToValue
 * turns their sum over Total into a percent capped at 100.
 */
namespace BpDownloader.Models.Download.Unit
{
    //バイト数の進捗状態を管理するクラス
    //std::IDENTIFICATION CODE: AP-DOWNLOADER-010-DOWNLOADER-001
    public class BytePercentage
    {
        //std::全バイト数
        public long Num 
        {
            get => this.StableNum + this.UnStableNum;
        }

        //std::残りのバイト数
        public long RemainNum
        {
            // RemainNum goes negative when more than Total has been counted.
            get => this.Total - this.Num;
        }

        //std::確定した全バイト数
        public long StableNum
        {
            get;
            private set;
        }

        //std::確定していない全バイト数
        public long UnStableNum
        {
            get;
            private set;
        }


        //std::総バイト数
        public long Total
        {
            get;
            private set;
        }


        public BytePercentage(long total)
        {
            this.Total = total;
            this.StableNum = 0;
            this.UnStableNum = 0;
        }

        //std::除外バイト数を設定する.
        public void SetUnstableNum(long num)
        {
            // With a Total of 0 or less, nothing is ever counted.
            if (this.Total > 0)
            {
                this.UnStableNum = num;
            }
            else
            {
                this.UnStableNum = 0;
            }
        }

        /// <summary>
        /// Example: with Total 1000 and StableNum 300, SetUnstableNum(200) gives ToValue 50. Fix
        /// then makes StableNum 500 and UnStableNum 0, so the next SetUnstableNum counts from 500.
        /// </summary>
        public void Fix()
        {
            if (this.Total > 0)
            {
                this.StableNum += this.UnStableNum;
                this.UnStableNum = 0;
            }
            else
            {
                this.StableNum = 0;
                this.UnStableNum = 0;
            }
        }

        //std::int型の確定版の値に変換する.
        public int ToValue()
        {
            // The percent is truncated toward zero: 999 of 1000 gives 99.
            if (this.Total > 0 && (int)((double)(this.StableNum + this.UnStableNum) / (double)this.Total * 100.0) <= 100)
            {
                return (int)((double)(this.StableNum + this.UnStableNum) / (double)this.Total * 100.0);
            }
            else if ((int)((double)(this.StableNum + this.UnStableNum) / (double)this.Total * 100.0) > 100)
            {
                return 100;
            }
            else
            {
                return 0;
            }
        }
    }
}
