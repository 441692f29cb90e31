// BpApplication.Log (log4net) の設定をアプリケーション構成ファイル (BpDownloader.exe.config) から読み込みます。
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
