// テスト用の補助プログラムです. ProgressPresenter_uploadMode.Upload はアップロードするフォルダを
// Environment.GetCommandLineArgs()[2] から読むため, テストホストの中では動かせません. そこでアップロード画面と同じ
// コマンドライン (upload <フォルダ>) で起動し, ログイン・事案の構築・フォルダの選択のあと本物の Upload を実行します.
// 使い方: mono UploadHarness.exe upload <フォルダ> [<サーバーにないフォルダID> | stop]
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BpDownloader.Commons;
using BpDownloader.Commons.Request;
using BpDownloader.Forms.Progress;
using BpDownloader.Models.FileSystem.Directories;

namespace UploadHarness
{
    internal static class Program
    {
        /// <summary>
        /// 閉じる要求を記録するだけのアップロード中の画面です.
        /// </summary>
        private class ProgressView : IProgressView_uploadMode
        {
            /// <summary>
            /// Always reporting active means the presenter never treats the view as already closed.
            /// </summary>
            public bool IsActive { get { return true; } }

            public void CloseForm()
            {
                Console.WriteLine("CloseForm");
            }
        }

        private static int Main(string[] args)
        {
            // Blocks on the async Run. The exit code is 2 when login fails, 3 when stopping does
            // not finish in time, and 0 otherwise.
            return Run(args).GetAwaiter().GetResult();
        }

        /// <summary>
        /// 事案 10 の「アップロード先」フォルダ (ID の指定があれば, その ID の同じキャビネットのフォルダ) へアップロードします.
        /// stop なら, 受け付けるだけで答えない待ち受けへ送り始めて 1 秒後に停止し, 10 秒で終わらなければ 3 を返します.
        /// </summary>
        private static async Task<int> Run(string[] args)
        {
            if (!await new HttpAuthorizeRequest().Login("demo-code"))
            {
                return 2;
            }
            var member = await new HttpResourceRequest().GetMember();
            // First throws if the member has no team 10.
            Team team = member.Teams.First(t => t.Id == 10);
            // The team's folder tree is empty until this call fills it, so it has to come before
            // the search below.
            await team.CreateTeamFolder(new HttpResourceRequest());
            Folder folder = team.GetChildrenRecursive().OfType<Folder>().First(f => f.ViewName == "アップロード先");
            if (args.Length > 2 && args[2] == "stop")
            {
                // The listener is bound to a free port, but nothing ever accepts or answers, so an
                // upload sent here hangs until it is stopped.
                var silent = new TcpListener(IPAddress.Loopback, 0);
                silent.Start();
                // Reflection sets BpApplication's static Port, which sends later requests to the
                // silent listener. Login and the tree building above have already used the real
                // server.
                typeof(BpApplication).GetProperty("Port").SetValue(null, ((IPEndPoint)silent.LocalEndpoint).Port.ToString());
                var presenter = new ProgressPresenter_uploadMode(new ProgressView());
                Task upload = Task.Run(() => presenter.Upload(folder));
                await Task.Delay(1000);
                // stopUploading runs on another task while Upload is still waiting on the silent
                // port.
                Task stop = Task.Run(() => presenter.stopUploading());
                // Wait returns false if the two tasks have not both finished within 10000 ms.
                return Task.WhenAll(upload, stop).Wait(10000) ? 0 : 3;
            }
            if (args.Length > 2)
            {
                // A folder with the given id, which the server does not know, is attached under
                // the real folder's parent with the same team id. It sits in the same cabinet as
                // the real folder.
                var missing = new Folder(int.Parse(args[2])) { TeamId = folder.TeamId };
                folder.Parent.AddChild(missing);
                folder = missing;
            }

            // Upload runs on this thread and returns before the exit code 0.
            new ProgressPresenter_uploadMode(new ProgressView()).Upload(folder);
            return 0;
        }
    }
}
