// 代替品 (スタンドイン): Windows 専用のブラウザエンジン CefSharp はこの環境では手に入らないため,
// Models/Browser/CefCustomizer.cs と Program.cs が呼ぶメンバーだけを持つ簡易な代わりです.
// 設定を受け取って保持するだけで, ブラウザエンジンは起動しません.
using System.Collections.Generic;

namespace CefSharp
{
    /// <summary>
    /// ログの出力レベルです.
    /// </summary>
    public enum LogSeverity
    {
        Default,
        Verbose,
        Info,
        Warning,
        Error,
        Disable
    }

    /// <summary>
    /// ブラウザエンジンの初期化を行います.
    /// </summary>
    public static class Cef
    {
        /// <summary>
        /// 初期化済みかどうかを取得します.
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// 初期化に使った設定を取得します.
        /// </summary>
        public static CefSharp.WinForms.CefSettings Settings { get; private set; }

        /// <summary>
        /// 設定を受け取り初期化します. 二度目の呼び出しは失敗します.
        /// </summary>
        public static bool Initialize(CefSharp.WinForms.CefSettings settings)
        {
            if (IsInitialized)
            {
                return false;
            }
            Settings = settings;
            IsInitialized = true;
            return true;
        }
    }
}

namespace CefSharp.WinForms
{
    /// <summary>
    /// ブラウザエンジンの設定です.
    /// </summary>
    public class CefSettings
    {
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
        public string Locale { get; set; }
        public LogSeverity LogSeverity { get; set; }
        public string UserDataPath { get; set; }
        public string CachePath { get; set; }

        /// <summary>
        /// オフスクリーン描画向けの引数を設定します.
        /// </summary>
        public void SetOffScreenRenderingBestPerformanceArgs()
        {
            CefCommandLineArgs["disable-gpu"] = "1";
            CefCommandLineArgs["disable-gpu-compositing"] = "1";
            CefCommandLineArgs["enable-begin-frame-scheduling"] = "1";
        }
    }
}
