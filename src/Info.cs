/*
 * Holds every setting kept between runs: window rectangles, folder and search history, column
 * arrays, the ID-part regex choice and texts, case options, the mkv option and the saved name
 * list. Prog.SaveInfo writes the whole object as JSON, and UseDefaultRegex chooses which regex
 * text Methods.GetRegexForIDPart uses.
 */
using System.Collections.Generic;
using System.Drawing;

namespace FileRenamerSpecific
{
    /// <summary>設定ファイルに保存する内容</summary>
    public class Info
    {
        public Rectangle FormMainRect { get; set; }
        public string SourceFolderText { get; set; }
        public List<string> SourceFolderSets { get; set; }
        public bool SearchSubFolder { get; set; }
        public List<string> FindSets { get; set; }
        public int[] FolderViewColumns { get; set; }
        public int[] FileNameEditColumns { get; set; }
        public int[] PreviewColumns { get; set; }
        public Rectangle FormOptionRect { get; set; }
        public bool UseDefaultRegex { get; set; }
        public string DefaultRegexText { get; set; }
        public string OriginalRegexText { get; set; }
        public List<RegexSet> OriginalRegexSets { get; set; }
        public StringCase String_Case { get; set; }
        public StringCase ExtensionCase { get; set; }
        public bool ExtensionTreatMkv { get; set; }
        public Rectangle FormUsageRect { get; set; }
        public List<string> PostFileNameList { get; set; }
    }

    /// <summary>正規表現とそのコメント</summary>
    public class RegexSet
    {
        /// <summary>
        /// Text has only a getter, so it can be set only here; Comment can be changed later.
        /// </summary>
        public RegexSet(string text, string comment)
        {
            Text = text;
            Comment = comment;
        }

        public string Text { get; }
        public string Comment { get; set; }
    }
}
