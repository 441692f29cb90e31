/*
 * Stores the application's settings in an INI file under the user's roaming AppData folder, using
 * the Windows GetPrivateProfileString and WritePrivateProfileString functions. The static
 * constructor fixes the file path, makes sure its folder exists and writes a default for every key
 * that is still empty. Under a unit test it switches to a separate test file, fills its defaults
 * and forces the server host name. All values are stored as strings, and GetPropertyToInt turns
 * them into non-negative integers with a fallback.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BpDownloader.Commons
{
    /// <summary>
    /// 設定値の管理クラスです。
    /// </summary>
    public static class Settings
    {
        #region ファイルパス

        // 設定値ファイル名
        private static string path;

        #endregion

        /// <summary>
        /// 初期化処理
        /// </summary>
        static Settings()
        {
            string systemName = PropertiesOfSystemType.SystemName;
            // The file sits at AppData\KTS\<system name>\setting.ini. Every read and write below
            // goes to whatever path holds at that moment, so it must be set before DefaultSettings
            // runs.
            path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\KTS\" + systemName + @"\setting.ini";

            if (!System.IO.File.Exists(path))
            {
                // The folder is created when the file is missing, because
                // WritePrivateProfileString creates the file but not its folder; CreateDirectory
                // does nothing if the folder already exists.
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\KTS\" + systemName);
            }

            // This fills setting.ini even in a test run, before the path is switched below.
            DefaultSettings();

            // テストコードから呼ばれているとき
            if (UnitTestDetector.IsInUnitTest)
            {
                // 設定ファイルするパスを上書き
                path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\KTS\" + systemName + @"\setting_test.ini";

                // テスト用の設定ファイルのデフォルト値
                DefaultSettings();

                // ダウンロード対象サーバの接続ホスト名
                string host = "testserver";
                // Written after DefaultSettings, so the test file always ends up with this host
                // name, replacing both the default and any earlier value.
                Settings.SetProperty("Server", "HostName", host);
            }
        }

        /// <summary>
        /// Each key is written only if it currently reads as empty, so values already set survive a
        /// restart.
        /// </summary>
        private static void DefaultSettings()
        {
            #region サーバ設定

            SetInitialProperty("Server", "Protocol", DEFAULT_PROTOCOL);
            SetInitialProperty("Server", "HostName", DEFAULT_HOSTNAME);
            SetInitialProperty("Server", "Port", DEFAULT_PORT);
            SetInitialProperty("Server", "ServerDirectory", DEFAULT_SERVER_DIRECTORY);
            SetInitialProperty("User", "UserName", DEFAULT_USERNAME);

            #endregion

            #region ユーザ設定

            SetInitialProperty("User", "LocationPath", DEFAULT_LOCATION_PATH);
            // In seconds; the HTTP request classes multiply this by 1000.
            SetInitialProperty("User", "RequestTimeout", DEFAULT_REQUEST_TIMEOUT);

            #endregion

            #region ダウンロード設定

            SetInitialProperty("Download", "Timeout", DEFAULT_DOWNLOAD_TIMEOUT);
            SetInitialProperty("Download", "RetryCount", DEFAULT_RETRY_COUNT);

            #endregion

            #region プロキシ

            SetInitialProperty("Proxy", "UseProxyAutoDiscovery", DEFAULT_USE_PROXY_AUTO_DISCOVERY);
            SetInitialProperty("Proxy", "ProxyAddress", DEFAULT_PROXY_ADDRESS);

            #endregion
        }

        #region デフォルト設定値

        /// <summary>
        /// Defaults are strings because they are written to the INI file unchanged.
        /// </summary>
        public static string DEFAULT_PROTOCOL
        {
            get
            {
                return "https";
            }
        }

        public static string DEFAULT_HOSTNAME
        {
            get
            {
                return PropertiesOfSystemType.DEFAULT_HOSTNAME;
            }
        }

        public static string DEFAULT_PORT
        {
            get
            {
                return "";
            }
        }

        public static string DEFAULT_SERVER_DIRECTORY
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// 600 seconds, ten minutes once the request classes convert it to milliseconds. It is also
        /// the fallback when the stored value is negative or not a number.
        /// </summary>
        public static string DEFAULT_REQUEST_TIMEOUT
        {
            get
            {
                return "600";
            }
        }

        public static string DEFAULT_DOWNLOAD_TIMEOUT
        {
            get
            {
                return "180";
            }
        }

        public static string DEFAULT_RETRY_COUNT
        {
            get
            {
                return "3";
            }
        }

        public static string DEFAULT_USERNAME
        {
            get
            {
                return "";
            }
        }

        public static string DEFAULT_LOCATION_PATH
        {
            get
            {
                // Read fresh on each access, so it follows the current user's desktop folder.
                return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
        }

        public static string DEFAULT_USE_PROXY_AUTO_DISCOVERY
        {
            get
            {
                return "true";
            }
        }

        public static string DEFAULT_PROXY_ADDRESS
        {
            get
            {
                return "";
            }
        }

        #endregion

        /// <summary>
        /// 設定ファイルから文字列で値を取得します。（デフォルト値なし）
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetProperty(string section, string key)
        {
            //Intで指定された長さ文以上の文字列が渡された場合は、255の長さの文字列になる。
            StringBuilder sb = new StringBuilder(256);
            // The empty default makes a missing key and a key stored with no value read alike.
            GetPrivateProfileString(section, key, "", sb, 256, path);
            return sb.ToString();
        }

        /// <summary>
        /// 設定ファイルから文字列で値を取得します。デフォルト値あり
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetProperty(string section, string key, string defaultValue)
        {
            //Intで指定された長さ文以上の文字列が渡された場合は、255の長さの文字列になる。
            StringBuilder sb = new StringBuilder(256);

            GetPrivateProfileString(section, key, defaultValue, sb, 256, path);
            return sb.ToString();
        }

        /// <summary>
        /// 設定ファイルから数値を取得します。
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultCount"></param>
        /// <returns></returns>
        public static int GetPropertyToInt(string section, string key, int defaultCount)
        {
            int value = defaultCount;

            try
            {
                // int.Parse throws for missing, empty or non-numeric text and for values beyond
                // int's range. The catch below turns each such case into defaultCount, and so does
                // any negative number. For example, "30" gives 30, while "-5" or "abc" gives the
                // default.
                if (int.Parse(GetProperty(section, key)) >= 0)
                {
                    value = int.Parse(GetProperty(section, key));
                }
            }
            catch (Exception)
            {
            }

            return value;
        }

        /// <summary>
        /// 設定ファイルを更新します。
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetProperty(string section, string key, string value)
        {
            // Creates the file, section or key as needed and overwrites an existing value.
            WritePrivateProfileString(section, key, value, path);
        }

        /// <summary>
        /// 設定ファイルに初期値をセットする
        /// 設定ファイルに何も書いていない状態のみセットする。
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private static void SetInitialProperty(string section, string key, string value)
        {
            // A key explicitly stored as empty also counts as unset and is overwritten with the
            // default on the next start.
            if (GetProperty(section, key).Equals(""))
            {
                SetProperty(section, key, value);
            }
        }

        #region kernel32.dll

        /// <summary>
        /// Copies at most nSize - 1 characters plus a terminating null into the buffer, which is
        /// why longer values come back cut.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        private extern static uint GetPrivateProfileString(
              string lpAppName
            , string lpKeyName
            , string lpDefault
            , StringBuilder lpReturnedString
            , uint nSize
            , string lpFileName);

        /// <summary>
        /// Writes the value under the given section and key in the file named last.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int WritePrivateProfileString(
              string lpApplicationName
            , string lpKeyName
            , string lpstring
            , string lpFileName);

        #endregion
    }
}
