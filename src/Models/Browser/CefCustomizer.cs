/*
 * Builds the CefSettings for the embedded Chromium browser: component updates and logging are off,
 * off-screen rendering is tuned for speed, and profile and cache share one folder under roaming
 * application data.
 */
using CefSharp;
using CefSharp.WinForms;
using BpDownloader.Commons;
using System;
using System.Globalization;

namespace BpDownloader.Models.Browser
{
    public class CefCustomizer
    {
        /// <summary>
        /// CEF設定を変更するメソッド.
        /// </summary>
        /// <returns></returns>
        public static CefSettings CustomizeSetting()
        {
            CefSettings settings = new CefSettings();

            settings.CefCommandLineArgs["disable-component-update"] = "1";


            settings.SetOffScreenRenderingBestPerformanceArgs();


            // Parent turns a specific culture into its neutral one, so ja-JP gives the locale ja.
            settings.Locale = CultureInfo.CurrentCulture.Parent.ToString();
            settings.LogSeverity = LogSeverity.Disable;

            string userDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\KTS\" + PropertiesOfSystemType.SystemName + @"\browser";
            settings.UserDataPath = userDataPath;
            settings.CachePath = userDataPath;

            return settings;
        }
    }
}
