/*
 * Defines the non-parallel "Settings" collection and a round-trip test of the INI-backed Settings
 * class. The test points ApplicationData at a fresh temp folder through XDG_CONFIG_HOME and
 * re-runs Settings' static constructor so it rebuilds the file path. It then checks defaults,
 * saving, reloading and truncation. In finally it restores the variable, re-runs the initializer
 * and deletes the folder, so later tests see the original settings file again.
 */
using BpDownloader.Commons;
using System;
using System.IO;
using Xunit;

namespace BpDownloader.Tests
{
    /// <summary>
    /// Settings が一時フォルダを書き換えている間、ほかのテストと並行させないためのコレクションです。
    /// </summary>
    [CollectionDefinition("Settings", DisableParallelization = true)]
    public class SettingsCollection
    {
    }

    /// <summary>
    /// Settings の INI ファイル読み書き (kernel32 の代替ライブラリ経由) のテストです。
    /// </summary>
    [Collection("Settings")]
    public class SettingsTests
    {
        /// <summary>
        /// 一時的な ApplicationData の下で、初期値の書き込み、値の保存と読み出し、255 文字での切り詰めを確かめます。
        /// </summary>
        [Fact]
        public void RoundTripsValuesThroughIniFile()
        {
            // The "N" format gives 32 hex digits with no dashes, so each run gets its own folder.
            string appData = Path.Combine(Path.GetTempPath(), "bpdl-settings-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(appData);
            string oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Mono の ApplicationData は XDG_CONFIG_HOME に従う。静的コンストラクタを実行し直してパスを作り直す。
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                // Invoking the type initializer again on the already loaded type re-runs the
                // static constructor, which reassigns the file path and writes any missing
                // defaults.
                typeof(Settings).TypeInitializer.Invoke(null, null);
                string ini = Path.Combine(appData, "KTS", PropertiesOfSystemType.SystemName, "setting.ini");
                Assert.True(File.Exists(ini), "設定ファイルがありません (MONO_IOMAP=all で実行してください): " + ini);

                // 未設定のキーには初期値が書き込まれ、無いキーは指定のデフォルト値になる
                Assert.Equal(Settings.DEFAULT_PROTOCOL, Settings.GetProperty("Server", "Protocol"));
                // A key with no built-in default is not written, so the fallback passed in,
                // "none", comes back.
                Assert.Equal("none", Settings.GetProperty("Server", "NoSuchKey", "none"));

                // 保存した値は読み出せ、初期化し直しても残る。空文字は未設定として初期値に戻る
                Settings.SetProperty("Server", "HostName", "localhost");
                // Saving an empty string counts as unset, so after the reload RetryCount gets its
                // default 3, not the fallback 0.
                Settings.SetProperty("Download", "RetryCount", "");
                typeof(Settings).TypeInitializer.Invoke(null, null);
                Assert.Equal("localhost", Settings.GetProperty("Server", "HostName"));
                Assert.Equal(3, Settings.GetPropertyToInt("Download", "RetryCount", 0));

                // 256 文字のバッファに収まらない値は 255 文字に切られる
                Settings.SetProperty("User", "LocationPath", new string('a', 300));
                // 300 characters go in and only the first 255 come back.
                Assert.Equal(new string('a', 255), Settings.GetProperty("User", "LocationPath"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldAppData);
                // This re-run must follow the restored variable, so Settings points back at the
                // normal location.
                typeof(Settings).TypeInitializer.Invoke(null, null);
                System.IO.Directory.Delete(appData, true);
            }
        }
    }
}
