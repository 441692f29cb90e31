using BpDownloader.Models.Members;
using System.Xml;

namespace BpDownloader.XmlMarshaller
{
    /// <summary>
    /// メンバー情報のXMLをメンバーに変換するクラスです.
    /// </summary>
    public class MemberMarshaller
    {
        /// <summary>
        /// 変換元のXML文字列です.
        /// </summary>
        private string xml;

        /// <summary>
        /// 変換したメンバーです.
        /// </summary>
        private Member member;

        /// <summary>
        /// 変換元のXML文字列を指定して初期化します.
        /// </summary>
        /// <param name="xml">メンバー情報のXML文字列</param>
        public MemberMarshaller(string xml)
        {
            this.xml = xml;
            this.member = null;
        }

        /// <summary>
        /// XML文字列をメンバーに変換します.
        /// XMLが不正な場合はXmlExceptionが発生します.
        /// </summary>
        public void UnMarshal()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(this.xml);
            // ルート要素(member)がメンバー情報、所属する事案はMemberのコンストラクタが読み込む
            this.member = new Member(doc.DocumentElement);
        }

        /// <summary>
        /// 変換したメンバーを取得します.
        /// </summary>
        /// <returns>メンバー(UnMarshal前はnull)</returns>
        public Member GetMember()
        {
            return this.member;
        }
    }
}
