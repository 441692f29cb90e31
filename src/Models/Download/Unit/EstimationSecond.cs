/*
 * Estimates the seconds left as remaining bytes over the current Bps rate and prints the result in
 * the largest whole unit.
 */
using BpDownloader.Properties;

namespace BpDownloader.Models.Download.Unit
{
    //ダウンロード完了予想時間を管理するクラス
    //サーバーの帯域以外は考慮しない.
    //IDENTIFICATION CODE: AP-DOWNLOADER-010-DOWNLOADER-003
    public class EstimationSecond
    {
        private long value;

        public EstimationSecond()
        {
            value = 0;
        }

        public void Update(long remainBytes, Bps bps)
        {
            // Example: 3,000,000 bytes at 10,000 bytes per second gives 300.
            this.value = (long)(remainBytes / bps.ToValue());
        }

        /// <summary>
        /// Units are truncated: 300 prints as 5 with Resources.Minute, 7200 as 2 with
        /// Resources.Hour, and a negative value as 0 seconds.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            if (value < 0)
            {
                str = "0 " + Resources.Second;
            }
            else if (value < 60)
            {
                str = value.ToString() + " " + Resources.Second;
            }
            else if (value < 3600)
            {
                int m = (int)(value / 60);
                str = m.ToString() + " " + Resources.Minute;
            }
            else if (value < 3600 * 24)
            {
                int h = (int)(value / 3600);
                str = h.ToString() + " " + Resources.Hour;
            }
            else
            {
                int day = (int)(value / 86400);
                str = day.ToString() + " " + Resources.Day;
            }
            return str;
        }
    }
}
