namespace BpDownloader.Commons
{
	#region Using
	#endregion

	#region Code

	/// <summary>
	/// システム固有プロパティ静的クラスです。
	/// </summary>
	public static class PropertiesOfSystemType
	{
		#region プロパティ
		//----- プロパティ -----
		/// <summary>
		/// システム名のプロパティです。
		/// </summary>
		public static string SystemName { get { return "bpダウンローダー"; } }

		/// <summary>
		/// アプリケーションバージョンのプロパティです。
		/// </summary>
		public static string Version { get { return "4.0.0"; } }

		/// <summary>
		/// UserAgent文字列のプロパティです。
		/// </summary>
		public static string UserAgent { get { return "GALNEREL shelf " + Version; } }

		/// <summary>
		/// デフォルトのホスト名を取得します。
		/// </summary>
		public static string DEFAULT_HOSTNAME
		{
			// A bare host name with no scheme, port or path.
			get { return "bp1.basepage.example"; }
		}
		/// <summary>
		/// ヘルプページのURLを取得します。
		/// </summary>
		public static string HELP_URL
		{
			get { return "http://www.vendor.example/asp/basepage/tool/bpdownloader.html"; }
		}

		/// <summary>
		/// システム起動時に表示するメッセージです。
		/// </summary>
		public static string WelcomeDownloader { get { return SystemName + "へようこそ。"; } }

		/// <summary>
		/// bp4におけるエリアコードの静的プロパティです。
		/// </summary>
		public static string AreaCode { get { return "bp"; } }

		/// <summary>
		/// bpへの接続に失敗するログイン時のエラーメッセージ。
		/// </summary>
		public static string LoginServerUnconnected
		{
			// The Error* texts say what failed; the matching Solution* texts tell the user what to
			// do next.
			get { return "basepageに接続できませんでした。"; }
		}

		/// <summary>
		/// bpで障害が発生した時のエラーメッセージのプロパティです。
		/// </summary>
		public static string ErrorInternalServerError
		{
			get { return "basepageに障害が発生しました。"; }
		}

		/// <summary>
		/// ファイルが見つからない時のエラーの解決部分のメッセージ。
		/// </summary>
		public static string SolutionNotFound
		{
			// Points the user at the file on the service itself, because the tool cannot tell a
			// deleted file from a wrong link.
			get { return "ファイルが存在しません。basepageの該当ファイルにアクセスしてファイルが存在するか確認して下さい。"; }
		}

		/// <summary>
		/// bpの障害時に表示するエラーメッセージです。
		/// </summary>
		public static string SolutionInternalServerError { get { return "basepageの内部エラーです。"; } }

		/// <summary>
		/// ネットワーク接続失敗時に表示するエラーメッセージです。
		/// </summary>
		public static string SolutionNetWorkError
		{
			get { return "ネットワークの障害によりbasepageへのアクセスができませんでした。"; }
		}

		/// <summary>
		/// 接続の失敗を表示するメッセージです。
		/// </summary>
		public static string SolutionConnectFailure
		{
			// A non-response is treated as possible maintenance, so the text asks the user to
			// retry later rather than check their network.
			get { return "basepageが応答しませんでした。basepageがメンテナンス中の可能性があります。時間をおいてもう一度ダウンロードして下さい。"; }
		}

		/// <summary>
		/// 接続に失敗しましたのメッセージ。
		/// </summary>
		public static string ErrorConnectFailure
		{
			get { return "basepageへの接続に失敗しました。"; }
		}
		#endregion
	}

	#endregion
}
