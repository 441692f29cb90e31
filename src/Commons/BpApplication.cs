/*
 * Holds application-wide state: a logger, the cookie container for server requests, server
 * settings, the proxy, the logged-in member and the suspend file path. The static constructor
 * fills these in once, reading the server and proxy entries from Commons.Settings. ServerName
 * joins host, optional port and directory. UserAgent and Version pass through the fixed values in
 * PropertiesOfSystemType.
 */
using BpDownloader.Models.Members;
using log4net;
using System;
using System.Net;
using System.Reflection;

namespace BpDownloader.Commons
{

    #region Using
    #endregion

    #region Code

    /// <summary>
    /// BpApplicationを実装するクラスです。
    /// </summary>
    public static class BpApplication
    {
        #region 非プロパティ
        //----- 非プロパティ -----
        /// <summary>
        /// debug出力の記録インスタンスを生成します。
        /// </summary>
        public static readonly ILog Log;

        /// <summary>
        /// Runs once, before the first use of any member, so every property reads the settings as
        /// they stood at that moment. The proxy is the system proxy only when UseProxyAutoDiscovery
        /// is exactly "true". Otherwise a WebProxy is built from ProxyAddress if present, and a
        /// malformed address leaves WebProxy null.
        /// </summary>
        static BpApplication()
        {
            //debug出力の記録インスタンスを生成する
            Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            //CookieContainerの作成
            CookieContainer = new CookieContainer();
            //サーバに関わる環境設定を取得する
            Protocol = Commons.Settings.GetProperty("Server", "Protocol");
            // Settings values are kept as raw strings with no validation.
            HostName = Commons.Settings.GetProperty("Server", "HostName");
            ServerDirectory = Commons.Settings.GetProperty("Server", "ServerDirectory");
            // An empty or missing port makes ServerName leave out the port.
            Port = Commons.Settings.GetProperty("Server", "Port");

            //プロキシの取得処理
            if (Commons.Settings.GetProperty("Proxy", "UseProxyAutoDiscovery") == "true")
            {
                //WebRequestにシステムプロキシ設定。
                WebProxy = WebRequest.GetSystemWebProxy();
            }
            else if (Commons.Settings.GetProperty("Proxy", "ProxyAddress") != null)
            {
                //プロキシ情報の取得
                try
                {
                    //WebRequestにプロキシ設定。
                    WebProxy = new WebProxy(Commons.Settings.GetProperty("Proxy", "ProxyAddress"));
                }
                catch (UriFormatException)
                {
                    //プロキシの値が不正な場合、nullを返す。
                    WebProxy = null;
                }
            }

            //ログインメンバーの生成処理
            LoginMember = null;	//初期はnullを代入する。

			//Suspendのパスを初期化
			SuspendFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
					+ "\\GALNEREL\\" + PropertiesOfSystemType.SystemName + "\\Suspend.xml";
        }
		#endregion

		#region プロパティ
		//----- プロパティ -----

		/// <summary>
		/// ログイン済のメンバを取得します。
		/// </summary>
		public static Member LoginMember { get; set; }

        /// <summary>
        /// サーバへの接続に利用するCookieContainerを取得します。
        /// </summary>
        public static CookieContainer CookieContainer { get; set; }

        /// <summary>
        /// サーバ名を取得します。
        /// </summary>
        public static string ServerName
        {
            // Computed on every read from HostName, Port and ServerDirectory; Protocol is not part
            // of the result.
            get
            {
                // For example, HostName "host", Port "8080" and ServerDirectory "/dir" give
                // "host:8080/dir", while an empty or null Port gives "host/dir".
                if (String.IsNullOrEmpty(Port))
                {
                    return HostName + ServerDirectory;
                }
                else
                {
                    return HostName + ":" + Port + ServerDirectory;
                }
            }
        }

        /// <summary>
        /// サーバディレクトリを取得します。
        /// </summary>
        public static string ServerDirectory { get; private set; }

        /// <summary>
        /// 接続方式を取得します。
        /// </summary>
        public static string Protocol { get; private set; }

        /// <summary>
        /// ホスト名を取得します。
        /// </summary>
        public static string HostName { get; private set; }

        /// <summary>
        /// ポート番号を取得します。
        /// </summary>
        public static string Port { get; private set; }

        /// <summary>
        /// デフォルトのログイン名を取得します。
        /// </summary>
        public static string DefaultLoginName { get; private set; }

        /// <summary>
        /// デフォルトローカルディレクトリを取得します。
        /// </summary>
        public static string DefaultLocalPath { get; private set; }

        /// <summary>
        /// サスペンドファイルパスを取得します。
        /// </summary>
        public static string SuspendFilePath { get; private set; }

		/// <summary>
		/// UserAgent文字列を取得します。
		/// </summary>
		public static string UserAgent
		{
			// The value comes from the fixed SystemName-independent text in PropertiesOfSystemType
			// plus Version, so it cannot be changed through settings.
			get { return PropertiesOfSystemType.UserAgent; }
		}

        /// <summary>
        /// プロキシを取得します。
        /// </summary>
        public static IWebProxy WebProxy { get; private set; }

        /// <summary>
        /// アプリケーションバージョンのプロパティです。
        /// </summary>
        public static string Version
        {
          get { return PropertiesOfSystemType.Version; }
        }
		#endregion
	}

	#endregion
}
