/*
 * Starts one local document server for the whole test assembly and points Settings at it before
 * any test runs. ModuleInitializerAttribute is declared here under its framework namespace because
 * C# finds the attribute by that full name, which lets [ModuleInitializer] work where the library
 * lacks the type. Initialize runs once when the module loads. It starts the server on port 0, so
 * the system picks a free port, and then writes the actual port into the server settings.
 * NewTempDirectory gives each test its own empty folder.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using BpDownloader.Commons;
using DocumentServerStub;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Only the namespace and name matter for C# to recognize the attribute; it needs no members.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace BpDownloader.Tests
{
    /// <summary>
    /// テスト全体で1つのスタンドインの文書サーバーを動かし, BpApplication が最初に読む前に設定をそのサーバーに向けます.
    /// </summary>
    internal static class TestEnvironment
    {
        public static DocumentServer Server { get; private set; }

        [ModuleInitializer]
        internal static void Initialize()
        {
            Server = new DocumentServer();
            // Port 0 lets the system choose the port. Server.Port is read after Start so Settings
            // gets the port actually used.
            Server.Start(0);
            Settings.SetProperty("Server", "Protocol", "http");
            Settings.SetProperty("Server", "HostName", "localhost");
            Settings.SetProperty("Server", "Port", Server.Port.ToString());
            Settings.SetProperty("Server", "ServerDirectory", "");
            // With auto-discovery off, requests go straight to localhost.
            Settings.SetProperty("Proxy", "UseProxyAutoDiscovery", "false");
            Settings.SetProperty("Download", "Timeout", "10");
        }

        /// <summary>
        /// テスト用の空の一時フォルダを作ります.
        /// </summary>
        public static string NewTempDirectory()
        {
            // The GUID makes the folder unique. The caller is responsible for deleting it.
            string path = Path.Combine(Path.GetTempPath(), "bpdl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
