/*
 * Builds two lookup tables once per process from embedded resources: a character replacement table
 * and an extension-to-application table. The static methods then convert strings using them.
 * EscapeSpecialChars turns the characters Windows forbids in file names into full-width
 * lookalikes. EscapeKinsokuChars normalizes character width and then applies the resource table,
 * and GetSoftwareVersion maps a file extension to an application name. The static constructor
 * fills all three collections before any method runs, so a malformed resource makes every member
 * of the class throw.
 */
using BpDownloader.Properties;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace BpDownloader.Commons
{
    /// <summary>
    /// 文字列の置換処理を提供する静的クラスです。
    /// </summary>
    public static class BpDownloaderString
    {
        /// <summary>
        /// These two lists are parallel: entry i of kinsokuSrcChars is replaced by entry i of
        /// kinsokuDstChars, in the order the resource lists them.
        /// </summary>
        private static List<string> kinsokuSrcChars;
        private static List<string> kinsokuDstChars;
        private static Dictionary<string, string> extensionDict;

        static BpDownloaderString()
        {
            kinsokuSrcChars = new List<string>();
            kinsokuDstChars = new List<string>();
            extensionDict = new Dictionary<string, string>();

            // The resource is read as one "source,target" pair per line. CR characters are removed
            // first so CRLF and LF text split the same way, and Trim drops a trailing newline that
            // would otherwise give an empty last line.
            foreach(string node in Resources.CHANGE_KINSOKUMOJI.Trim().Replace("\r", "").Split('\n'))
            {
                // Each line needs at least one comma, or word[1] throws inside the static
                // constructor; text after a second comma is ignored.
                string[] word = node.Split(',');
                kinsokuSrcChars.Add(word[0]);
                kinsokuDstChars.Add(word[1]);
            }

            string settingFile = Resources.AppExtension;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(settingFile);
            string extensionXPath = "/schemamaster/appdata";
            foreach(XmlNode appdata in doc.SelectNodes(extensionXPath))
            {
                // Every appdata node needs appex and appname children, and appex values must be
                // unique, because Dictionary.Add throws on a repeated key.
                extensionDict.Add(appdata["appex"].InnerText, appdata["appname"].InnerText);
            }
        }

        /// <summary>
        /// 特殊文字を置換します。
        /// </summary>
        /// <param name="str"></param>
        public static string EscapeSpecialChars(string str)
        {
            // The two arrays are index-aligned, so srcChars[i] becomes dstChars[i]; for example
            // "a/b:c" becomes "a／b：c".
            char[] srcChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            char[] dstChars = { '￥', '／', '：', '＊', '？', '＂', '＜', '＞', '｜' };

            string ret = str;
            for(int i = 0; i < srcChars.Length; i++)
            {
                ret = ret.Replace(srcChars[i], dstChars[i]);
            }
            // Tabs are dropped rather than replaced.
            ret = ret.Replace("\t", "");
            return ret;
        }

        /// <summary>
        /// 禁則文字を置換します。
        /// </summary>
        /// <param name="str"></param>
        public static string EscapeKinsokuChars(string str, bool changes)
        {
            // With changes false the input comes back untouched, and all three passes are skipped.
            if(!changes)
            {
                return str;
            }

            string ret = str;

            // Full-width digits, Latin letters, colon, hyphen-minus and the ideographic space are
            // narrowed to their ASCII forms, so "ＡＢ１２" becomes "AB12".
            Regex rep = new Regex("[０-９Ａ-Ｚａ-ｚ：－　]");
            ret = rep.Replace(ret, new MatchEvaluator(NarrowReplacer));

            // Half-width katakana are then widened, each together with a following voiced or
            // semi-voiced sound mark, so "ｶﾞ" becomes the single "ガ". The resource table runs
            // last, so it sees the already normalized text.
            rep = new Regex(@"[\uFF61-\uFF9F][\uFF9E\uFF9F]?");
            ret = rep.Replace(ret, new MatchEvaluator(WideReplacer));

            // Pairs are applied one after another to the whole string, so a later pair also acts
            // on text produced by an earlier one.
            for(int i = 0; i < kinsokuSrcChars.Count; i++)
            {
                ret = ret.Replace(kinsokuSrcChars[i], kinsokuDstChars[i]);
            }

            return ret;
        }

        private static string NarrowReplacer(Match m)
        {
            return Strings.StrConv(m.Value, VbStrConv.Narrow);
        }
        private static string WideReplacer(Match m)
        {
            return Strings.StrConv(m.Value, VbStrConv.Wide);
        }
        public static string GetSoftwareVersion(string extension)
        {
            // The lookup key is the upper-cased extension, so only appex values stored in upper
            // case can match. An unknown extension yields a fixed label instead of throwing, while
            // a null extension throws.
            if (extensionDict.ContainsKey(extension.ToUpper()))
            {
                return extensionDict[extension.ToUpper()];
            }
            else
            {
                return "その他ファイル";
            }
        }
    }
}
