/*
 * Extends WebClient so every request it makes uses the application's proxy and shared cookie
 * container, waits up to an hour, and records the HTTP status of the last response received.
 */
using System;
using System.Net;

namespace BpDownloader.Commons
{
    internal class DownloadWebClient: WebClient
    {
        /// <summary>
        /// This is null when the response was not HTTP. When base.GetWebResponse throws, it keeps
        /// the value from the earlier response.
        /// </summary>
        public HttpStatusCode? ResponseStatusCode { get; set; }

        public DownloadWebClient() : base()
        {
            if(BpApplication.WebProxy != null)
            {
                this.Proxy = BpApplication.WebProxy;
            }
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);

            if (request is HttpWebRequest)
            {
                (request as HttpWebRequest).CookieContainer = BpApplication.CookieContainer;
                // 60 * 60 * 1000 ms is 3,600,000 ms, or one hour, and it applies only to HTTP
                // requests.
                request.Timeout = 60 * 60 * 1000;
            }

            return request;
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            var response = base.GetWebResponse(request);
            this.ResponseStatusCode = (response is HttpWebResponse) ? (response as HttpWebResponse).StatusCode : (HttpStatusCode?)null;

            return response;
        }

        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            var response = base.GetWebResponse(request, result);
            this.ResponseStatusCode = (response is HttpWebResponse) ? (response as HttpWebResponse).StatusCode : (HttpStatusCode?)null;

            return response;
        }
    }
}
