using BpDownloader.Models.FileSystem.Directories;
using System;
using System.Collections.Generic;

namespace BpDownloader.Models.Download.Job.Settings {
	/// <summary>
	/// 設定値のエラーメッセージを提供します.
	/// </summary>
	public class ErrorMessage {
		/// <summary>
		/// エラーの理由を取得します.
		/// </summary>
		public String Reason { get; private set; }
		/// <summary>
		/// 指定された理由でErrorMessageクラスのインスタンスを初期化します.
		/// </summary>
		/// <param name="reason">エラーの理由.</param>
		public ErrorMessage(String reason) {
			this.Reason = reason;
		}
	}

	/// <summary>
	/// ダウンロードプロセスの設定を基底クラスです.
	/// </summary>
	public abstract class AbstractSettings {
		/// <summary>
		/// ダウンロードプロセスの設定値が正しく設定されているか検証します.
		/// </summary>
		/// <returns>エラー発生時はエラーメッセージ,なければ空のリストを返します.</returns>
		public abstract List<ErrorMessage> Validate();
		/// <summary>
		/// ダウンロードするチーム情報を取得または設定します.
		/// </summary>
		public Team Team { get; set; }

		/// <summary>
		/// A parameterless constructor; Team is set later by assignment.
		/// </summary>
		public AbstractSettings() {
		}
	}
}
