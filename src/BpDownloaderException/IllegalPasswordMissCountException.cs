using System;
namespace BpDownloader.BpDownloaderException
{

    #region Using

    #endregion

    #region Code

    /// <summary>
    /// パスワード連続間違いのユーザエラー例外クラスです。
    /// </summary>
    public class IllegalPasswordMissCountException : Exception
    {
        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public IllegalPasswordMissCountException() : base() { }

        /// <summary>
        /// メッセージを指定して新しいインスタンスを生成します。
        /// </summary>
        /// <param name="message">取得したエラーメッセージ。</param>
        public IllegalPasswordMissCountException(string message) : base(message) { }
    }

    #endregion

}
