/*
 * Tests character replacement, id tie-breaking in the comparers, and that a Denno folder name
 * containing & is sent intact. The class is in the "Settings" collection, so it never runs in
 * parallel with SettingsTests, which rewrites the settings file that the HTTP test reads. The last
 * test needs the server started by TestEnvironment and builds team 10 through
 * JobManagerTests.LoginAndBuildTeam before querying.
 */
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Models.Denno;
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Files;
using BpDownloader.Models.FileSystem.Items;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace BpDownloader.Tests
{
    /// <summary>
    /// 文字の置き換え, 並び替えの比較とサーバーへの問い合わせの値の規則のテストです。
    /// </summary>
    [Collection("Settings")]
    public class RuleTests
    {
        /// <summary>
        /// 半角カナは濁点・半濁点と合わせて1文字の全角カナにし, ファイル名の " は全角にします。
        /// </summary>
        [Fact]
        public void Strings_WidenVoicedKanaAsOneCharacter_AndReplaceQuoteInFileNames()
        {
            // The nine half-width characters become six full-width ones: ﾊﾟ, ｶﾞ and ﾄﾞ each become
            // a single character.
            Assert.Equal("パネルガイド", BpDownloaderString.EscapeKinsokuChars("ﾊﾟﾈﾙｶﾞｲﾄﾞ", true));
            // Only the two quotes change; the Japanese text and the extension stay as they are.
            Assert.Equal("＂図面＂.pdf", BpDownloaderString.EscapeSpecialChars("\"図面\".pdf"));
        }

        /// <summary>
        /// 40 個を逆順から並べ替えて id の順 (FcFile は新しい id が先) になり, 自分自身との比較は 0 です。
        /// </summary>
        private static void AssertSortsById<T>(Func<int, T> create, Comparison<T> compare, Func<T, long> id, bool descending = false)
        {
            // The ids run from 40 down to 1. For the ascending cases, a comparer that ignores ids
            // leaves them reversed and the final assertion fails.
            List<T> items = Enumerable.Range(1, 40).Reverse().Select(create).ToList();
            // List.Sort needs a consistent comparer, and an item compared with itself must give 0.
            Assert.Equal(0, compare(items[0], items[0]));
            items.Sort(compare);
            List<long> ids = items.Select(id).ToList();
            // The expected sequence is the same ids sorted numerically, so any other order fails.
            Assert.Equal(descending ? ids.OrderByDescending(i => i) : ids.OrderBy(i => i), ids);
        }

        /// <summary>
        /// 同じ日付・順番の項目は id で並び, 同じ項目は等しいとします (等しくないとすると並べ替えが崩れるか例外になります)。
        /// </summary>
        [Fact]
        public void Comparers_OrderByIdAndTreatTheSameItemAsEqual()
        {
            // Every item gets the same date (and folders the same order "001"), so the id is the
            // only difference left to sort on.
            var date = new DateTime(2024, 4, 1);
            Comparison<Item> compareItems = (x, y) => x.CompareTo(y);
            // FcFile sorts descending: larger, newer ids come first.
            AssertSortsById(i => (Item)new FcFile(i) { FileDate = date }, compareItems, i => ((FcFile)i).Id, true);
            AssertSortsById(i => (Item)new WfReportFile { Id = i, FileDate = date }, compareItems, i => ((WfReportFile)i).Id);
            AssertSortsById(i => (Item)new WfAttachedFile { Id = i, FileDate = date }, compareItems, i => ((WfAttachedFile)i).Id);
            AssertSortsById(i => (Item)new Cabinet { Id = i }, compareItems, i => ((Cabinet)i).Id);
            AssertSortsById(i => (Item)new Folder(i) { Order = "001" }, compareItems, i => ((Folder)i).Id);
            AssertSortsById(i => (Item)new WfMaster { Id = i }, compareItems, i => ((WfMaster)i).Id);
            AssertSortsById(i => (Item)new Workflow { Id = i }, compareItems, i => ((Workflow)i).Id);
            AssertSortsById(i => (Item)new WfEntry { Id = i }, compareItems, i => ((WfEntry)i).Id);
            AssertSortsById(i => (Item)new Team(i), compareItems, i => ((Team)i).Id);
            // Folder and WfEntry are also checked through their separate comparer classes.
            AssertSortsById(i => new Folder(i), new OtherComparer().Compare, f => f.Id);
            AssertSortsById(i => new WfEntry { Id = i }, new MeetComparer().Compare, e => e.Id);
            // OtherOriginalDirectory is keyed by Number, not by an Id.
            AssertSortsById(i => new OtherOriginalDirectory { Number = i }, (x, y) => x.CompareTo(y), d => d.Number);
        }

        /// <summary>
        /// 電子納品のフォルダ名はそのままの値で問い合わせます (&amp; から後ろが落ちて別のフォルダのファイルが返ることはありません)。
        /// </summary>
        [Fact]
        public void DennoFiles_AreAskedForTheWholeFolderName()
        {
            var request = new HttpResourceRequest();
            // Task.Run(...).Wait() runs the async login on the thread pool and blocks until team
            // 10 is built.
            Task.Run(() => JobManagerTests.LoginAndBuildTeam(10)).Wait();

            Assert.Equal(new[] { "M0001.PDF" }, Task.Run(() => request.GetDennoFileFolder(10, "11", "MEET")).Result.Files.Select(f => f.Name));
            // The name with & must reach the server whole and fail there. If it were cut at &, it
            // would return the MEET file list instead. Reading .Result wraps the
            // HttpRequestException in an AggregateException.
            var e = Assert.Throws<AggregateException>(() => Task.Run(() => request.GetDennoFileFolder(10, "11", "MEET&ORG")).Result);
            Assert.IsType<HttpRequestException>(e.InnerException);
        }
    }
}
