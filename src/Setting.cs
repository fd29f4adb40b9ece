/*
 * Holds the settings and state that the application shares, all as static fields that last for the
 * whole process. The settings file is found from the executable's folder, and its loaded content
 * is kept in info, which stays null until it is read. Preset regexes begin with ^, like own
 * regexes, so each one matches only at the start of a name. Per-mode column widths and buttons,
 * sort state, and each view's rows and selections are kept here, along with preview counts and the
 * executed renames used by undo.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
    /// <summary>アプリケーション全体で共有する設定と状態</summary>
    internal static class Setting
    {
        /// <summary>
        /// ApplicationName and InfFileName are constants, while ApplicationFolder is computed once
        /// from the running assembly's location when the class is first used.
        /// </summary>
        internal const string ApplicationName = "FileRenamerSpecific";

        // 実行ファイルのあるフォルダー（設定ファイルの保存先）
        internal static string ApplicationFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        // 設定ファイル名（JSON形式）
        internal const string InfFileName = "FileRenamerSpecific.json";

        // 設定ファイルの内容（読み込み前はnull）
        internal static Info info;

        // プリセットの正規表現（独自正規表現と同じく先頭は^）
        internal static readonly List<RegexSet> DefaultRegexSets = new List<RegexSet>
        {
            new RegexSet(@"^[a-z]+[-_]?[0-9]+", "英字＋数字（例：ABC-123、ABC_123、ABC123）"),
            new RegexSet(@"^[0-9a-z]+[-_][0-9]+", "英数字＋区切り＋数字（例：1ABC-123、ABC1_023）"),
            new RegexSet(@"^[a-z]+[-_]?[0-9]+[-_][0-9]+", "英字＋数字＋区切り＋数字（例：ABC-123-01）"),
            new RegexSet(@"^[0-9]+", "数字のみ（例：001、2024）"),
        };

        // 表示モードごとの列幅の既定値
        internal static readonly Dictionary<ListViewMode, int[]> Mode_Columns_Dic = new Dictionary<ListViewMode, int[]>
        {
            { ListViewMode.Folder, new int[] { 50, 150, 250, 100 } },
            { ListViewMode.FileNameEdit, new int[] { 400, 150 } },
            { ListViewMode.PreView, new int[] { 50, 150, 200, 200, 100, 150 } },
        };

        // 表示モードごとのボタン
        internal static readonly Dictionary<ListViewMode, Button> Mode_Button_Dic = new Dictionary<ListViewMode, Button>();

        // falseの間はUIイベントを処理しない
        internal static bool UIEventEnable = true;

        // 列ヘッダーに付けるソート済み印
        internal const string ascendingStr = " ▲";
        /// <summary>
        /// Both marks start with a space so they can be appended to a header's text; after one
        /// click on column 0, the tests expect that header to end with ascendingStr.
        /// </summary>
        internal const string descendingStr = " ▼";

        // ファイル名に使用できない文字
        internal static readonly Regex regexNotForFilename = new Regex(@"[\\/:*?""<>|\x00-\x1f]");

        // コメント編集画面に渡すコメント
        internal static string CommentText = "";

        internal static string findText = "";
        internal static bool sourceFolderValidating = false;

        // FormProgressで取得を中断したときtrue
        internal static bool breakAsyncFlag = false;

        /// <summary>
        /// Sorting starts with no order; index 0 is only a default until a column is chosen.
        /// </summary>
        internal static SortOrder sortOrder = SortOrder.None;
        internal static int sortColumnIndex = 0;

        // FormProgressで取得したフォルダー内のファイル（フルパス）
        internal static List<string> SourceFileNames = new List<string>();

        // ファイル名編集モードの各行と、その初期名
        internal static Dictionary<ListViewItem, string> ListViewMirror = new Dictionary<ListViewItem, string>();

        // ファイル名編集リストの内容
        internal static List<PostName> PostNames = new List<PostName>();

        // モード変更前に選択されていた行（拡張子を含まないファイル名、フォルダモードは拡張子付き）
        internal static List<string> SelectedPreTexts = new List<string>();
        internal static List<string> SelectedPostTexts = new List<string>();
        internal static List<string> SelectedFolderTexts = new List<string>();

        // プレビュー時のフォルダー内の全ファイル（フルパス）
        internal static HashSet<string> PreFullPath_Set = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

        // プレビューでリネーム可能（■）な行数
        internal static int renamableCount = 0;

        // リネーム後のファイル名が重複する行（Ｐ）があるときtrue
        internal static bool pluralPostIDPart = false;

        // 実行したリネーム（元に戻す用）
        internal static List<(string Folder, string PreFileName, string PostFileName, string IDPart)> ExecutedItems
            = new List<(string Folder, string PreFileName, string PostFileName, string IDPart)>();
    }
}
