/*
 * Returns the process command-line arguments behind the ICommandLine interface.
 */
using System;

namespace BpDownloader.Commons
{
	#region Using
	#endregion

	#region Code

	/// <summary>
	/// コマンドライン文字列に関わる処理を実装したクラスです。
	/// </summary>
	[Serializable]
	public class CommandLine : ICommandLine
	{
		/// <summary>
		/// コマンドライン引数を取得します。
		/// </summary>
		/// <returns>引数として渡されるコマンドライン。</returns>
		public string[] GetCommandLineArgs()
		{
			// The first element is the program name.
			return Environment.GetCommandLineArgs();
		}
	}

	#endregion
}
