using BpDownloader.Models.Download.Job;
using System.Xml.Serialization;

namespace BpDownloader.Models.Upload
{
    /// <summary>
    /// アップロードを一時中断したファイルのXMLに対応したクラス。
    /// </summary>
    public class SuspendFile
    {

        /// <summary>
        /// アップロードジョブ。
        /// </summary>
        [XmlElement(typeof(FileJob))]
        public AbstractJob Job { get; set; }

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public SuspendFile()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="job"></param>
        public SuspendFile(AbstractJob job)
        {
            // Only FileJob is declared for Job, so the XmlSerializer cannot write other
            // AbstractJob subtypes here.
            Job = job;
        }


    }
}
