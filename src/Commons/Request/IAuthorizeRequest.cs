/*
 * Contract for logging in with an auth code, cancelling pending requests and logging out.
 */
using System;
using System.Threading.Tasks;

namespace BpDownloader.Commons.Request
{
    public interface IAuthorizeRequest
    {
        /// <summary>
        /// ログインの可否を取得する
        /// </summary>
        /// <param name="authCode"></param>
        /// <returns></returns>
        Task<bool> Login(String authCode);
        
        void RequestCancel();

        void Logout();
    }
}
