/*
 * Data bound by XmlSerializer that describes a range of resource ids for one resource kind.
 * GetResourcesUri turns the kind, a team id and the Min and Max bounds into an absolute download
 * URL on the configured server. It returns null for kinds it does not know.
 */
using BpDownloader.Commons;
using System;
using System.Xml.Serialization;

namespace BpDownloader.Models.ResourceRanges
{
    /// <summary>
    /// サーバのリソース区分に対する最小値・最大値を保持するクラスです.
    /// </summary>
    public class ResourceRange
    {
        /// <summary>
        /// リソース名を取得します.
        /// </summary>
        [XmlAttribute("resource")]
        public string ResourceName
        {
            get;
            set;
        }

        /// <summary>
        /// リソースIDの最小値を取得または設定します.
        /// </summary>
        [XmlElement("min")]
        public int Min
        {
            get;
            set;
        }

        /// <summary>
        /// リソースIDの最大値を取得または設定します.
        /// </summary>
        [XmlElement("max")]
        public int Max
        {
            get;
            set;
        }

        /// <summary>
        /// 指定された事案IDでリソース情報の在り処を取得します.
        /// </summary>
        /// <param name="teamId">事案ID</param>
        /// <returns>リソースのURL</returns>
        public Uri GetResourcesUri(int teamId)
        {
            string uriValue;
            // Exact, case-sensitive string match; a null ResourceName falls to default.
            switch (ResourceName)
            {
                case "fcFile":
                    // Example: teamId 5, Min 1, Max 100 gives
                    // "/auth/downloader/files?tm_code=5&min_id=1&max_id=100".
                    uriValue = "/auth/downloader/files?tm_code=" + teamId + "&min_id=" + Min + "&max_id=" + Max;
                    break;
                case "fcFolder":
                    // Same endpoint as fcFile, plus a bare "&folder" flag with no value.
                    uriValue = "/auth/downloader/files?tm_code=" + teamId + "&min_id=" + Min + "&max_id=" + Max + "&folder";
                    break;
                case "wfEntry":
                    uriValue = "/auth/downloader/workflows?tm_code=" + teamId + "&min_id=" + Min + "&max_id=" + Max;
                    break;
                default:
                    // Unknown kinds give null, so callers must check it.
                    return null;
            }
            // Scheme and host come from BpApplication. The Uri constructor throws
            // UriFormatException if the result is malformed.
            return new Uri(BpApplication.Protocol + "://" + BpApplication.ServerName + uriValue);
        }
    }
}
