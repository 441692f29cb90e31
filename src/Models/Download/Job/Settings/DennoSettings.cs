/*
 * Settings for an electronic delivery download. They add a list of other directories and a
 * character-replacement switch to AbstractSettings. Validate checks only that a team is chosen.
 */
using System.Collections.Generic;
using BpDownloader.Models.Denno;

namespace BpDownloader.Models.Download.Job.Settings
{
    /// <summary>
    /// 電子納品のダウンロードプロセスの設定です.
    /// </summary>
    public class DennoSettings : AbstractSettings
    {
        /// <summary>
        /// その他の資料のディレクトリ一覧を取得または設定します.
        /// </summary>
        public List<OtherOriginalDirectory> OtherDirectries { get; set; }

        /// <summary>
        /// 禁則文字を置き換えるかを取得または設定します.
        /// </summary>
        public bool ChangesKinsokuChars { get; set; }

        public DennoSettings()
        {
            // Starting with an empty list lets callers add entries without checking for null.
            this.OtherDirectries = new List<OtherOriginalDirectory>();
        }

        /// <summary>
        /// チームが指定されているか検証します.
        /// </summary>
        public override List<ErrorMessage> Validate()
        {
            var errors = new List<ErrorMessage>();
            // An empty returned list means the settings are valid.
            if (this.Team == null)
            {
                errors.Add(new ErrorMessage("チームが選択されていません."));
            }
            return errors;
        }
    }
}
