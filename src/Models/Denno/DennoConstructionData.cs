/*
 * Maps a constructionData XML element onto a plain object through XmlSerializer attributes, one
 * string property per child element. No logic or validation runs here; the class only carries
 * values between XML and the code that uses them.
 */
using System.Xml.Serialization;

namespace BpDownloader.Models.Denno
{
    /// <summary>
    /// 工事情報の取得を担当するクラス.
    /// </summary>
    [XmlRoot("constructionData")]
    public class DennoConstructionData
    {
        /// <summary>
        /// Every property is a string, so numbers such as the year are kept exactly as written, and
        /// an element missing from the input leaves its property null after deserialization.
        /// </summary>
        [XmlElement("constructionYear")] public string ConstructionYear { get; set; }

        [XmlElement("constructionNumber")] public string ConstructionNumber { get; set; }

        [XmlElement("constructionName")] public string ConstructionName { get; set; }

        [XmlElement("corinsNumber")] public string CorinsNumber { get; set; }

        [XmlElement("corinsField")] public string CorinsField { get; set; }

        [XmlElement("corinsType")] public string CorinsType { get; set; }

        [XmlElement("corinsKind")] public string CorinsKind { get; set; }

        [XmlElement("corinsModel")] public string CorinsModel { get; set; }

        [XmlElement("addressCode")] public string AddressCode { get; set; }

        [XmlElement("addressName")] public string AddressName { get; set; }

        /// <summary>
        /// Start and end dates stay unparsed text; no format check, and no check that the start
        /// precedes the end, is done here.
        /// </summary>
        [XmlElement("workStartDate")] public string WorkStartDate { get; set; }

        [XmlElement("workEndDate")] public string WorkEndDate { get; set; }

        /// <summary>
        /// XmlSerializer matches the element name given in the attribute, not the property name, so
        /// each spelling must stay as it is for existing XML to keep mapping.
        /// </summary>
        [XmlElement("constactionContent")] public string ConstractionContent { get; set; }

        [XmlElement("geodeticCode")] public string GeodeticCode { get; set; }

        [XmlElement("waterRouteName")] public string WaterRouteName { get; set; }

        [XmlElement("roadOld")] public string RoadOld { get; set; }

        [XmlElement("roadCode")] public string RoadCode { get; set; }

        [XmlElement("rfCode")] public string RfCode { get; set; }

        [XmlElement("surveyStartN")] public string SurveyStartN { get; set; }

        [XmlElement("surveyStartM")] public string SurveyStartM { get; set; }

        [XmlElement("surveyEndN")] public string SurveyEndN { get; set; }

        [XmlElement("surveyEndM")] public string SurveyEndM { get; set; }

        [XmlElement("signPostStartN")] public string SignPostStartN { get; set; }

        [XmlElement("signPostStartM")] public string SignPostStartM { get; set; }

        [XmlElement("signPostEndN")] public string SignPostEndN { get; set; }

        [XmlElement("signPostEndM")] public string SignPostEndM { get; set; }

        /// <summary>
        /// The four bounding coordinates are strings as well, so no numeric or range check is
        /// applied when they are read.
        /// </summary>
        [XmlElement("westLongitude")] public string WestLongitude { get; set; }

        [XmlElement("eastLongitude")] public string EastLongitude { get; set; }

        [XmlElement("northLatitude")] public string NorthLatitude { get; set; }

        [XmlElement("southLatitude")] public string SouthLatitude { get; set; }

        [XmlElement("facilityName")] public string FacilityName { get; set; }

        [XmlElement("purchaserV")] public string PurchaserV { get; set; }

        [XmlElement("purchaserM")] public string PurchaserM { get; set; }

        [XmlElement("purchaserS")] public string PurchaserS { get; set; }

        [XmlElement("purchaserCode")] public string PurchaserCode { get; set; }

        [XmlElement("contractorName")] public string ContractorName { get; set; }

        [XmlElement("contractorCode")] public string ContractorCode { get; set; }

    }
}
