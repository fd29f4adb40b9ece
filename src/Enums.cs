/*
 * Declares the enumerations shared across the program: the list view's mode, an open mode, what
 * the status strip shows, a sort state and case conversion. Prog reads ListViewMode to choose
 * columns and applies StringCase to ID parts and extensions.
 */
namespace FileRenamerSpecific
{
    /// <summary>リストビューの表示モード</summary>
    internal enum ListViewMode
    {
        Folder,
        FileNameEdit,
        PreView,
        Exec,
        Undo,
    }

    /// <summary>ファイルを開く方法</summary>
    internal enum OpenMode
    {
        OpenFile,
        OpenFileAs,
        OpenFolder,
    }

    /// <summary>ステータスバーの表示内容</summary>
    internal enum StatusStripDisplay
    {
        Processing,
        DisplayItemCount,
        DisplayNone,
    }

    /// <summary>並べ替えの状態（記号番号を無視した並べ替えを含む）</summary>
    internal enum SortOrder
    {
        None,
        Ascending,
        Descending,
        AscendingWithoutIDPart,
        DescendingWithoutIDPart,
    }

    /// <summary>大文字・小文字の変換</summary>
    public enum StringCase
    {
        /// <summary>
        /// ChangeCase in Prog returns the text unchanged for NoChange and for any value other than
        /// ToUpper or ToLower.
        /// </summary>
        NoChange,
        ToUpper,
        ToLower,
    }
}
