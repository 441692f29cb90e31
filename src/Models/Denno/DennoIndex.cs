/*
 * Builds the DISK01 management files for one team's electronic delivery under CurrentPath\<team
 * name>\DISK01. CreateManagementFile first writes the DTD from the embedded resources. It then
 * builds INDEX_C.XML section by section from the team's construction data and saves it. Last, it
 * lets the MEET and OTHRS helpers write their own management files. Those helpers are built in the
 * constructor, and their Exists results decide both which folder entries the index lists and
 * whether the helpers write anything. CreateActionList does not depend on CreateManagementFile and
 * only combines the helpers' download actions.
 */
using BpDownloader.Models.Download.Actions;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BpDownloader.Models.Denno
{
    /// <summary>
    /// 電子納品DISK01(工事管理) INDEX_C.XMLデータ、INDE_C05.DTDデータ作成クラス
    /// </summary>
    public class DennoIndex
    {
        /// <summary>
        /// The DTD name given here is both the file written to disk and the system id in the
        /// DOCTYPE, so the two always match.
        /// </summary>
        private const string indexFolderName = "DISK01";
        private const string xmlName = "INDEX_C.XML";
        private const string dtdName = "INDE_C05.DTD";

        /// <summary>
        /// 電子納品の保存パス
        /// </summary>
        public string CurrentPath { get; private set; }

        DennoMeet meet;
        DennoOther other;
        DennoConstructionData data;
        DennoSettings settings;

        /// <summary>
        /// 電子納品DISK01(工事管理) INDEX_C.XMLデータ、INDE_C05.DTDデータ作成クラスの新しいインスタンスを初期化します
        /// </summary>
        /// <param name="currentPath">電子納品の保存パス</param>
        /// <param name="settings">工事の情報</param>
        public DennoIndex(string currentPath, DennoSettings settings)
        {
            this.CurrentPath = currentPath;
            this.settings = settings;
            // The construction data is read once, here. Every field written into the index comes
            // from this object.
            this.data = settings.Team.DennoConstractionData;

            // Both helpers get the same path and settings as the index, so their output lands in
            // the same team folder.
            meet = new DennoMeet(currentPath, settings);
            other = new DennoOther(currentPath, settings);

        }

        /// <summary>
        /// INDEX_C.XMLファイルとINDE_C05.DTDファイルを作成します。
        /// </summary>
        public void CreateManagementFile()
        {
            // CreateDirectory also creates missing parent folders, and it does nothing if the
            // folder already exists.
            Directory.CreateDirectory(CurrentPath + "\\" + settings.Team.Name.ToString() + "\\" + indexFolderName);
            var path = CurrentPath + "\\" + settings.Team.Name.ToString() + "\\" + indexFolderName + "\\";

            // INDE_C05.DTDファイルを書き出し

            try
            {
                // The DTD is written before the XML. The DOCTYPE refers to it by a relative name
                // in the same folder. An existing file is overwritten.
                using (var sw = new System.IO.StreamWriter(path + dtdName))
                {
                    sw.Write(Resources.INDE_C05);
                }
            }
            catch (IOException)
            {
                // Any IOException while writing the DTD ends the whole method before the XML is
                // built. It is replaced by a new IOException that carries only this message.
                throw new System.IO.IOException("工事管理項目DTDファイルを作成できませんでした。\n工事管理項目DTDファイルが別のプログラムで使用されている可能性があります。ダウンロードを中断します。");
            }

            var xdoc = new XmlDocument();
            // The resolver is given the DISK01 folder as its base, which is the folder that holds
            // the DTD just written.
            xdoc.XmlResolver = new XmlLocalUrlResolver(new Uri(path));

            // XmlDocument.Save(string) encodes the file with the encoding named in this
            // declaration, so INDEX_C.XML is written as Shift_JIS.
            XmlDeclaration declaration = xdoc.CreateXmlDeclaration("1.0", "Shift_JIS", null);

            // DTDの参照
            XmlDocumentType doctype = xdoc.CreateDocumentType("constdata", null, dtdName, null);

            // The root element name has to equal the name given in the DOCTYPE, "constdata".
            XmlElement constDataElement = xdoc.CreateElement("constdata");
            constDataElement.SetAttribute("DTD_version", "05");

            // XmlDocument requires the declaration first and the document type before the root
            // element, so these three appends must stay in this order.
            xdoc.AppendChild(declaration);
            xdoc.AppendChild(doctype);
            xdoc.AppendChild(constDataElement);

            #region 基礎情報

            XmlElement fundamentalInfo = xdoc.CreateElement("基礎情報");

            // The index always describes a single medium, so both the medium number and the medium
            // count are fixed at 1.
            fundamentalInfo.AppendChild(xdoc.CreateElement("メディア番号")).InnerText = "1";
            fundamentalInfo.AppendChild(xdoc.CreateElement("メディア総枚数")).InnerText = "1";
            fundamentalInfo.AppendChild(xdoc.CreateElement("適用要領基準")).InnerText = "土木201009-01";

            // The MEET folder names are listed only when the meeting-record helper reports
            // content. The same check later decides whether it writes its own file.
            if (meet.Exists())
            {
                fundamentalInfo.AppendChild(xdoc.CreateElement("打合せ簿フォルダ名")).InnerText = "MEET";
                fundamentalInfo.AppendChild(xdoc.CreateElement("打合せ簿オリジナルファイルフォルダ名")).InnerText = "MEET/ORG";
            }
            
            // The section is attached to the root before the OTHRS entries are added. Because the
            // element is held by reference, the entries appended below still end up inside this
            // section.
            constDataElement.AppendChild(fundamentalInfo);

            if (other.Exists())
            {
                fundamentalInfo.AppendChild(xdoc.CreateElement("その他フォルダ名")).InnerText = "OTHRS";
                // One folder-info element is added per entry of OtherDirectries. Its name is
                // "OTHRS/" followed by the name DennoOther derives from the entry's Number, and
                // its Japanese name is the root directory's ViewName.
                foreach (var original in this.settings.OtherDirectries)
                {
                    var other_elm = xdoc.CreateElement("その他オリジナルファイルフォルダ情報");
                    other_elm.AppendChild(xdoc.CreateElement("その他オリジナルファイルフォルダ名")).InnerText = "OTHRS/" + DennoOther.GetOtherDirectoryName(original.Number);
                    other_elm.AppendChild(xdoc.CreateElement("その他オリジナルファイルフォルダ日本語名")).InnerText = original.RootDirectory.ViewName;
                    fundamentalInfo.AppendChild(other_elm);
                }
            }
                #endregion

                #region 工事件名等

            // Child elements appear in the file in the order of these AppendChild calls.
            // Reordering them changes the document that is checked against the DTD.
            XmlElement constInfo = xdoc.CreateElement("工事件名等");

            constInfo.AppendChild(xdoc.CreateElement("発注年度")).InnerText = data.ConstructionYear;
            constInfo.AppendChild(xdoc.CreateElement("工事番号")).InnerText = data.ConstructionNumber;
            constInfo.AppendChild(xdoc.CreateElement("工事名称")).InnerText = data.ConstructionName;
            constInfo.AppendChild(xdoc.CreateElement("工事実績システム登録番号")).InnerText = data.CorinsNumber;
            constInfo.AppendChild(xdoc.CreateElement("工事分野")).InnerText = data.CorinsField;
            constInfo.AppendChild(xdoc.CreateElement("工事業種")).InnerText = data.CorinsType;

            // This work-type element is nested inside the construction section, between the
            // business type and the address.
            XmlElement technicInfo = xdoc.CreateElement("工種-工法型式");

            technicInfo.AppendChild(xdoc.CreateElement("工種")).InnerText = data.CorinsKind;
            technicInfo.AppendChild(xdoc.CreateElement("工法型式")).InnerText = data.CorinsModel;

            constInfo.AppendChild(technicInfo);

            XmlElement addressInfo = xdoc.CreateElement("住所情報");

            addressInfo.AppendChild(xdoc.CreateElement("住所コード")).InnerText = data.AddressCode;
            addressInfo.AppendChild(xdoc.CreateElement("住所")).InnerText = data.AddressName;

            constInfo.AppendChild(addressInfo);

            constInfo.AppendChild(xdoc.CreateElement("工期開始日")).InnerText = data.WorkStartDate;
            constInfo.AppendChild(xdoc.CreateElement("工期終了日")).InnerText = data.WorkEndDate;
            constInfo.AppendChild(xdoc.CreateElement("工事内容")).InnerText = data.ConstractionContent;

            constDataElement.AppendChild(constInfo);

                #endregion

                #region 場所情報

            // The location section holds three nested groups: the water-system/route group, which
            // itself contains the survey point and distance post groups; then the boundary
            // coordinates.
            XmlElement locationInfo = xdoc.CreateElement("場所情報");

            locationInfo.AppendChild(xdoc.CreateElement("測地系")).InnerText = data.GeodeticCode;

            XmlElement roadInfo = xdoc.CreateElement("水系-路線情報");

            roadInfo.AppendChild(xdoc.CreateElement("対象水系路線名")).InnerText = data.WaterRouteName;
            roadInfo.AppendChild(xdoc.CreateElement("現道-旧道区分")).InnerText = data.RoadOld;
            roadInfo.AppendChild(xdoc.CreateElement("対象河川コード")).InnerText = data.RoadCode;
            roadInfo.AppendChild(xdoc.CreateElement("左右岸上下線コード")).InnerText = data.RfCode;

            XmlElement surveyInfo = xdoc.CreateElement("測点情報");

            // Each survey point and distance post is written as a pair of separate n and m values
            // for the start side and the end side.
            surveyInfo.AppendChild(xdoc.CreateElement("起点側測点-n")).InnerText = data.SurveyStartN;
            surveyInfo.AppendChild(xdoc.CreateElement("起点側測点-m")).InnerText = data.SurveyStartM;
            surveyInfo.AppendChild(xdoc.CreateElement("終点側測点-n")).InnerText = data.SurveyEndN;
            surveyInfo.AppendChild(xdoc.CreateElement("終点側測点-m")).InnerText = data.SurveyEndM;

            roadInfo.AppendChild(surveyInfo);

            XmlElement signPostInfo = xdoc.CreateElement("距離標情報");

            signPostInfo.AppendChild(xdoc.CreateElement("起点側距離標-n")).InnerText = data.SignPostStartN;
            signPostInfo.AppendChild(xdoc.CreateElement("起点側距離標-m")).InnerText = data.SignPostStartM;
            signPostInfo.AppendChild(xdoc.CreateElement("終点側距離標-n")).InnerText = data.SignPostEndN;
            signPostInfo.AppendChild(xdoc.CreateElement("終点側距離標-m")).InnerText = data.SignPostEndM;

            roadInfo.AppendChild(signPostInfo);

            locationInfo.AppendChild(roadInfo);

            XmlElement borderInfo = xdoc.CreateElement("境界座標情報");

            borderInfo.AppendChild(xdoc.CreateElement("西側境界座標経度")).InnerText = data.WestLongitude;
            borderInfo.AppendChild(xdoc.CreateElement("東側境界座標経度")).InnerText = data.EastLongitude;
            borderInfo.AppendChild(xdoc.CreateElement("北側境界座標緯度")).InnerText = data.NorthLatitude;
            borderInfo.AppendChild(xdoc.CreateElement("南側境界座標緯度")).InnerText = data.SouthLatitude;

            locationInfo.AppendChild(borderInfo);

            constDataElement.AppendChild(locationInfo);

                #endregion

                #region 施設情報

            // The facility section has a single child, the facility name.
            XmlElement facilityInfo = xdoc.CreateElement("施設情報");

            facilityInfo.AppendChild(xdoc.CreateElement("施設名称")).InnerText = data.FacilityName;

            constDataElement.AppendChild(facilityInfo);

            #endregion

            #region 発注者情報

            // The orderer section has the three classification levels followed by the orderer
            // code, all taken directly from the construction data.
            XmlElement ordererInfo = xdoc.CreateElement("発注者情報");

            ordererInfo.AppendChild(xdoc.CreateElement("発注者-大分類")).InnerText = data.PurchaserV;
            ordererInfo.AppendChild(xdoc.CreateElement("発注者-中分類")).InnerText = data.PurchaserM;
            ordererInfo.AppendChild(xdoc.CreateElement("発注者-小分類")).InnerText = data.PurchaserS;
            ordererInfo.AppendChild(xdoc.CreateElement("発注者コード")).InnerText = data.PurchaserCode;

            constDataElement.AppendChild(ordererInfo);

            #endregion

            #region 受注者情報

            // The contractor section holds the contractor's name and code.
            XmlElement receiverInfo = xdoc.CreateElement("受注者情報");

            receiverInfo.AppendChild(xdoc.CreateElement("受注者名")).InnerText = data.ContractorName;
            receiverInfo.AppendChild(xdoc.CreateElement("受注者コード")).InnerText = data.ContractorCode;

            constDataElement.AppendChild(receiverInfo);

                #endregion
            // The XML is saved only after every section is built, to the same folder as the DTD.
            // An existing INDEX_C.XML is overwritten.
            xdoc.Save(this.CurrentPath + "\\" + settings.Team.Name.ToString() + "\\" + indexFolderName + "\\" + xmlName);

            // The helpers' files are written after the index. Exists is called again here rather
            // than reusing the earlier result.
            if (meet.Exists())
            {
                meet.CreateManagementFile();
            }
            if (other.Exists())
            {
                other.CreateManagementFile();
            }
        }

        /// <summary>
        /// DennoIndexのダウンロードを行います。
        /// </summary>
        /// <returns>DennoIndexのダウンロードを行う必要のあるアクション</returns>
        public List<AbstractAction> CreateActionList()
        {
            // Meeting-record actions come first, then the other-folder actions.
            var action_list = new List<AbstractAction>();

            action_list.AddRange(meet.CreateActionList());
            action_list.AddRange(other.CreateActionList());

            return action_list;
        }
    }
}
