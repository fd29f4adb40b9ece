/*
 * Builds the two regular expressions the rename logic uses. Each call reads the current options
 * from Setting.info, so option changes apply on the next call.
 */
using System;
using System.Text.RegularExpressions;

namespace FileRenamerSpecific
{
    /// <summary>正規表現の生成</summary>
    internal class Methods
    {
        /// <summary>現在の設定の記号番号の正規表現（空または誤りのときはnull）</summary>
        internal Regex GetRegexForIDPart()
        {
            string text = Setting.info.UseDefaultRegex ? Setting.info.DefaultRegexText : Setting.info.OriginalRegexText;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            try
            {
                // An invalid pattern makes the constructor throw ArgumentException, which is
                // turned into null like an empty pattern.
                return new Regex(text, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>ファイル名末尾の拡張子（設定により".mkv.[拡張子]"）にマッチする正規表現</summary>
        internal Regex GetRegexForExtension()
        {
            if (Setting.info.ExtensionTreatMkv)
            {
                // Matches the final dot segment that has no whitespace or slashes, optionally
                // preceded by ".mkv": "a.mkv.srt" gives ".mkv.srt" here but ".srt" otherwise, and
                // "v1.0 final" has no extension.
                return new Regex(@"(\.mkv)?\.[^.\s\\/]+$", RegexOptions.IgnoreCase);
            }
            return new Regex(@"\.[^.\s\\/]+$");
        }
    }
}
