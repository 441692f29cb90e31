/*
 * Measures the average download speed since Start. Update divides the bytes received so far by the
 * elapsed time, and ToString scales the result to a readable unit.
 */
using System.Diagnostics;

namespace BpDownloader.Models.Download.Unit
{
    //ダウンロードの速度を測るクラス
    //IDENTIFICATION CODE: AP-DOWNLOADER-010-DOWNLOADER-004
    public class Bps
    {
        private Stopwatch stopWatch;
        private double value;

        public Bps()
        {
            stopWatch = new Stopwatch();
            stopWatch.Stop();
            value = 0;
        }

        public void Start()
        {
            stopWatch.Reset();
            stopWatch.Start();
        }

        /// <summary>
        /// byteSize is the total since Start, not a delta. Example: 2,097,152 bytes after 2 s gives
        /// 1,048,576, shown as 1.00 MBps; before any time has elapsed the rate is 0.
        /// </summary>
        public void Update(long byteSize)
        {
            double second = stopWatch.Elapsed.TotalSeconds;
            if (second > 0)
            {
                value = byteSize / second;
            }
            else
            {
                value = 0;
            }
        }

        public void Stop()
        {
            stopWatch.Stop();
        }

        public double ToValue()
        {
            return value;
        }

        public override string ToString()
        {
            // Units step by 1024: 1536 bytes per second shows as 1.50 KBps.
            string str = "";

            //1Kb未満
            if (value < 1024)
            {
                str = value.ToString("F2") + " Bps";
            }
            //1Mb未満
            else if (value < 1024 * 1024)
            {
                double kb = value / 1024;
                str = kb.ToString("F2") + " KBps";
            }
            //1Gb未満
            else if (value < 1024 * 1024 * 1024)
            {
                double mb = value / (1024 * 1024);
                str = mb.ToString("F2") + " MBps";
            }
            //1Gb以上
            else
            {
                double gb = value / (1024 * 1024 * 1024);
                str = gb.ToString("F2") + " GBps";
            }
            return str;
        }
    }
}
