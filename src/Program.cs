/*
 * The entry point. It prepares WinForms, makes sure the suspend file's folder exists, starts
 * CefSharp, and then runs one of three main windows, chosen by the first argument.
 */
using System;
using System.Windows.Forms;
using BpDownloader.Commons;
using BpDownloader.Forms.Main;
using BpDownloader.Models.Browser;
using CefSharp;

namespace BpDownloader
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです.
        /// 引数 download でダウンロード画面, upload &lt;フォルダ&gt; でアップロード画面, 引数なしでメイン画面を開きます.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 中断ファイルのフォルダを作成する
            string suspendPath = BpApplication.SuspendFilePath;
            // Everything before the last backslash is taken as the folder, so SuspendFilePath must
            // contain one. CreateDirectory does nothing if the folder already exists.
            System.IO.Directory.CreateDirectory(suspendPath.Substring(0, suspendPath.LastIndexOf('\\')));

            // CefSharp is initialized once, before any window is created.
            Cef.Initialize(CefCustomizer.CustomizeSetting());

            // Only the first argument is read and the match is case-sensitive. Any other value
            // opens MainView.
            string mode = args.Length > 0 ? args[0] : "";
            if (mode == "download")
            {
                Application.Run(new MainView_down());
            }
            else if (mode == "upload")
            {
                Application.Run(new MainView_upload());
            }
            else
            {
                Application.Run(new MainView());
            }
        }
    }
}
