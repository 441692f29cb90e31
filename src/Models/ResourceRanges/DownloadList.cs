using System.Collections.Generic;
using System.Xml.Serialization;

namespace BpDownloader.Models.ResourceRanges
{
    /// <summary>
    /// <para>
    /// XMLから取得する情報です.
    /// </para>
    /// <para>
    /// サーバのリソース区分とリソース区分に対する最小値・最大値の配列を取得します.
    /// </para>
    /// </summary>
    [XmlRoot("downloadList")]
    public class DownloadList
    {
        /// <summary>
        /// サーバのリソース区分とリソース区分に対する最小値・最大値の配列を取得します.
        /// </summary>
        [XmlArray("resourceRanges"), XmlArrayItem("resourceRange", typeof(ResourceRange))]
        public List<ResourceRange> ResourceRanges { get; set; }
    }
}
