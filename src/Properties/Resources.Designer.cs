namespace BpDownloader.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BpDownloader.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   &lt;schemamaster&gt; ... [残りの文字列は切り詰められました] に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AppExtension {
            get {
                return ResourceManager.GetString("AppExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ①,(1) ... [残りの文字列は切り詰められました] に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CHANGE_KINSOKUMOJI {
            get {
                return ResourceManager.GetString("CHANGE_KINSOKUMOJI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードを中止しますか？
        ///中止したダウンロードは再開できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmDownloadAbort {
            get {
                return ResourceManager.GetString("ConfirmDownloadAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードを中止しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DownloadAbort {
            get {
                return ResourceManager.GetString("DownloadAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード数: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DownloadCount {
            get {
                return ResourceManager.GetString("DownloadCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードが完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DownloadSuccess {
            get {
                return ResourceManager.GetString("DownloadSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageへの接続に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorConnectFailure {
            get {
                return ResourceManager.GetString("ErrorConnectFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageに障害が発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorInternalServerError {
            get {
                return ResourceManager.GetString("ErrorInternalServerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ネットワークエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorNetWorkError {
            get {
                return ResourceManager.GetString("ErrorNetWorkError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルが見つかりませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorNotFound {
            get {
                return ResourceManager.GetString("ErrorNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明なエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorUnknown {
            get {
                return ResourceManager.GetString("ErrorUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   失敗: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FailedDownloadCount {
            get {
                return ResourceManager.GetString("FailedDownloadCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時間 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;!ELEMENT constdata (基礎情報,工事件名等,場所情報,施設情報,発注者情報,受注者情報)&gt; ... [残りの文字列は切り詰められました] に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string INDE_C05 {
            get {
                return ResourceManager.GetString("INDE_C05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードを中止しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoDownloadAborted {
            get {
                return ResourceManager.GetString("InfoDownloadAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードが完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoDownloadCompleted {
            get {
                return ResourceManager.GetString("InfoDownloadCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードできなかったファイルがあります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoDownloadInCompleted {
            get {
                return ResourceManager.GetString("InfoDownloadInCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード中です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoDownloading {
            get {
                return ResourceManager.GetString("InfoDownloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードを中断しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoDownloadSuspended {
            get {
                return ResourceManager.GetString("InfoDownloadSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログインしていません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoUnLogin {
            get {
                return ResourceManager.GetString("InfoUnLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   bpダウンローダーへようこそ。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoWelcome {
            get {
                return ResourceManager.GetString("InfoWelcome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageに接続しています... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListViewInfoConnecting {
            get {
                return ResourceManager.GetString("ListViewInfoConnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダ内の情報が表示されます に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListViewInfoDefault {
            get {
                return ResourceManager.GetString("ListViewInfoDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このフォルダは空です に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListViewInfoEmpty {
            get {
                return ResourceManager.GetString("ListViewInfoEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///    に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListViewInfoNone {
            get {
                return ResourceManager.GetString("ListViewInfoNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダ情報の取得に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListViewRequestFailed {
            get {
                return ResourceManager.GetString("ListViewRequestFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageが応答しませんでした に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListViewTimeOut {
            get {
                return ResourceManager.GetString("ListViewTimeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明なエラーが発生しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ListViewUnknown {
            get {
                return ResourceManager.GetString("ListViewUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;!ELEMENT meetdata (打合せ簿情報+)&gt; ... [残りの文字列は切り詰められました] に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MEET05 {
            get {
                return ResourceManager.GetString("MEET05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Minute {
            get {
                return ResourceManager.GetString("Minute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &lt;!ELEMENT othrsdata (サブフォルダ情報+)&gt; ... [残りの文字列は切り詰められました] に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OTHRS05 {
            get {
                return ResourceManager.GetString("OTHRS05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   転送速度: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressBytePerSecond {
            get {
                return ResourceManager.GetString("ProgressBytePerSecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードを開始します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDownload {
            get {
                return ResourceManager.GetString("ProgressDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードを中止しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDownloadAborted {
            get {
                return ResourceManager.GetString("ProgressDownloadAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードが完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDownloadCompleted {
            get {
                return ResourceManager.GetString("ProgressDownloadCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードの準備をしています... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDownloadConstructing {
            get {
                return ResourceManager.GetString("ProgressDownloadConstructing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードできなかったファイルがあります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDownloadInCompleted {
            get {
                return ResourceManager.GetString("ProgressDownloadInCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード中... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDownloading {
            get {
                return ResourceManager.GetString("ProgressDownloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロードを中断しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressDownloadSuspended {
            get {
                return ResourceManager.GetString("ProgressDownloadSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   残り時間: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressRemainTime {
            get {
                return ResourceManager.GetString("ProgressRemainTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   秒 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Second {
            get {
                return ResourceManager.GetString("Second", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageからチームフォルダの情報を取得できませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ServerFileDisable {
            get {
                return ResourceManager.GetString("ServerFileDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageが応答しませんでした。時間をおいてもう一度お試し下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ServerFileTimeout {
            get {
                return ResourceManager.GetString("ServerFileTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   予期しないエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ServerFileUnknown {
            get {
                return ResourceManager.GetString("ServerFileUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スキップ: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SkipDownloadCount {
            get {
                return ResourceManager.GetString("SkipDownloadCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageが応答しませんでした。basepageがメンテナンス中の可能性があります。時間をおいてもう一度お試し下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SolutionConnectFailure {
            get {
                return ResourceManager.GetString("SolutionConnectFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageの内部エラーです。時間をおいてもう一度お試し下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SolutionInternalServerError {
            get {
                return ResourceManager.GetString("SolutionInternalServerError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ネットワークの障害によりbasepageへのアクセスができませんでした。ネットワークの接続を確認して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SolutionNetWorkError {
            get {
                return ResourceManager.GetString("SolutionNetWorkError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルが存在しません。basepageの該当ファイルにアクセスしてファイルが存在するか確認して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SolutionNotFound {
            get {
                return ResourceManager.GetString("SolutionNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時間をおいてもう一度お試し下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SolutionUnknown {
            get {
                return ResourceManager.GetString("SolutionUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   成功: に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SuccessDownloadCount {
            get {
                return ResourceManager.GetString("SuccessDownloadCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中断したダウンロードの情報が壊れているため、ダウンロードを再開できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SuspendFileBroken {
            get {
                return ResourceManager.GetString("SuspendFileBroken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   項目がありません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeViewNoItem {
            get {
                return ResourceManager.GetString("TreeViewNoItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込みに失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeViewRequestFailed {
            get {
                return ResourceManager.GetString("TreeViewRequestFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込み中... に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeViewRequestWaiting {
            get {
                return ResourceManager.GetString("TreeViewRequestWaiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   basepageが応答しませんでした に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeViewTimeOut {
            get {
                return ResourceManager.GetString("TreeViewTimeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明なエラーが発生しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeViewUnknown {
            get {
                return ResourceManager.GetString("TreeViewUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データの解析に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TreeViewXmlParseError {
            get {
                return ResourceManager.GetString("TreeViewXmlParseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
    }
}
