// 代替品 (スタンドイン): この環境では手に入らない文書サーバーの代わりです.
// 使い方: DocumentServerStub <port> [dataDir]
// http://localhost:<port>/ で待ち受け, 終了させられるまで応答し続けます (標準入力は読みません).
using System;
using System.Threading;

namespace DocumentServerStub
{
    /// <summary>
    /// 文書サーバーの代わりを起動するエントリポイントです.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: DocumentServerStub <port> [dataDir]");
                return 2;
            }

            var server = new DocumentServer();
            server.Start(port, args.Length > 1 ? args[1] : null);
            Console.WriteLine("DocumentServerStub: http://localhost:" + server.Port + "/ (data: " + server.DataDir + ")");

            // 強制終了されるまで待ち続けます.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
