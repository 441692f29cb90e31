/*
 * Holds a member code and the list of teams the member belongs to. It is built either from a bare
 * id with an empty list or from an XML node whose "id" attribute and "availableTeams" children
 * give the code and the teams. The team list is sorted once at construction.
 */
using BpDownloader.Models.FileSystem.Directories;
using System.Collections.Generic;
using System.Xml;

namespace BpDownloader.Models.Members
{
    /// <summary>
    /// メンバーを保持するクラスです.
    /// </summary>
    public class Member
    {
        /// <summary>
        /// メンバーコードを取得します.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// 所属する事案を取得します.
        /// </summary>
        public List<Team> Teams { get; private set; }

        /// <summary>
        /// メンバーコードを指定して初期化します.
        /// </summary>
        public Member(int id)
        {
            this.Id = id;
            this.Teams = new List<Team>();
        }
        
        /// <summary>
        /// メンバー情報をもつノードを指定して初期化します.
        /// </summary>
        /// <param name="node">メンバー情報をもつXMLノード</param>
        public Member(XmlNode node)
        {
            // int.Parse throws FormatException on a non-numeric value, and a missing attribute
            // makes Value fail on null.
            this.Id = int.Parse(node.Attributes["id"].Value);
            this.Teams = new List<Team>();
            foreach (XmlNode item in node["availableTeams"].ChildNodes)
            {
                // Each child node becomes a Team built from that node.
                this.Teams.Add(new Team(item));
            }
            // Sorted once here, using Team's own comparison.
            this.Teams.Sort();
        }
    }
}
