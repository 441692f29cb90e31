/*
 * Logs in and out against the server's session endpoint with its own HttpClient. The client shares
 * BpApplication's cookie container, so the session cookie set by a successful login is sent by any
 * other client built on that same container. Login turns the response status into true, false or
 * an exception. Logout clears the in-memory member before asking the server to drop the session.
 */
using BpDownloader.BpDownloaderException;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace BpDownloader.Commons.Request
{
    public class HttpAuthorizeRequest : IAuthorizeRequest
    {
        /// <summary>
        /// Read from the settings file in seconds on each access; a negative or non-numeric value
        /// falls back to 600. Only the constructor reads it, so later changes do not affect an
        /// existing instance.
        /// </summary>
        int TIMEOUT
        {
            get
            {
                return Settings.GetPropertyToInt("User", "RequestTimeout", int.Parse(Settings.DEFAULT_REQUEST_TIMEOUT));
            }
        }

        private HttpClient client;

        public HttpAuthorizeRequest()
        {
            HttpClientHandler handler = new HttpClientHandler();

            handler.CookieContainer = BpApplication.CookieContainer;

            if (BpApplication.WebProxy != null)
            {
                handler.Proxy = BpApplication.WebProxy;
            }

            this.client = new HttpClient(handler);
            this.client.DefaultRequestHeaders.Add("User-Agent", BpApplication.UserAgent);

            // Converts seconds to milliseconds: the default 600 gives 600,000 ms, which is ten
            // minutes.
            client.Timeout = TimeSpan.FromMilliseconds(TIMEOUT * 1000);
        }

        /// <summary>
        /// ユーザーがログインしているかどうかを取得する
        /// </summary>
        /// <param name="authCode"></param>
        /// <returns></returns>
        public async Task<bool> Login(String authCode)
        {

            // The request body is an empty form, and the code travels in the query string.
            FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>() { });

            // authCode is percent-encoded, so characters such as & # + stay part of the code.
            Uri uri = new Uri(BpApplication.Protocol + "://" + BpApplication.ServerName + "/pub/sessions?redirect=false&authCode=" + Uri.EscapeDataString(authCode));
            System.Net.Http.HttpResponseMessage response = await client.PostAsync(uri, content);

            // 200 means logged in and 401 a rejected code. 403 is raised as the miss-count
            // exception, and every other status as HttpRequestException. Network errors and
            // cancellation surface as exceptions from PostAsync.
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                return true;
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                return false;
            }
            else if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
            {
                throw new IllegalPasswordMissCountException("パスワード間違い回数が上限に達しました。");
            }
            else
            {
                throw new HttpRequestException("予期しないステータスコードがレスポンスされました。");
            }
        }

        public void RequestCancel()
        {
            this.client.CancelPendingRequests();
        }

        /// <summary>
        /// ログアウト状態にする
        /// </summary>
        public void Logout()
        {
            if (BpApplication.LoginMember != null)
            {
                // Cleared before the request, so the client counts as logged out even when the
                // DELETE fails, and a second call sends nothing.
                BpApplication.LoginMember = null;
                //サーバのセッションを破棄します。
                try
                {
                    // DeleteAsync runs on the thread pool while the caller blocks until it
                    // finishes. Wait wraps any failure in an AggregateException, which the catch
                    // below discards.
                    Task.Run(() => client.DeleteAsync(new Uri(BpApplication.Protocol + "://" + BpApplication.ServerName + "/pub/sessions"))).Wait();
                }
                catch (Exception)
                {
                    // サーバからクッキー削除する必要がないのでDeleteの失敗はスルー
                }
            }
        }
    }
}
