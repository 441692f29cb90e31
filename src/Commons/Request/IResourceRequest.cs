/*
 * Contract for reading server data for a team, plus cancelling pending requests. The data covers
 * the current member, the downloadable directory trees, electronic-delivery construction data and
 * the file list tool.
 */
using BpDownloader.Models.Denno;
using BpDownloader.Models.DennoTeamSettings;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.Members;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BpDownloader.Commons.Request
{
    public interface IResourceRequest
    {
        /// <summary>
        /// [/auth/members/current]
        /// 現在ログイン中のユーザーの情報を取得します。
        /// </summary>
        /// <returns>Member</returns>
        Task<Member> GetMember();
        
        /// <summary>
        /// チームIDに対応したダウンロード一覧を取得します
        /// </summary>
        /// <returns></returns>
        Task<List<Directory>> GetDirectories(int teamId);
        
        /// <summary>
        /// [/auth/dnno/constructions]
        /// 電子納品情報を取得します。
        /// "/auth/dnno/constructions"
        /// </summary>
        /// <returns></returns>
        Task<DennoConstructionData> GetConstactionData(int teamId);
        
        /// <summary>
        /// ファイルリストツールを生成します。
        /// </summary>
        /// <returns></returns>
        Task CreateFileListTool(string filePath);
        
        /// <summary>
        /// Ends requests still pending; HttpResourceRequest does this by cancelling its HttpClient.
        /// </summary>
        void RequestCancel();
    }
}
