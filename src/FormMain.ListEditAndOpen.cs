/*
 * Handles the rename list's edit and open commands: a folder-wide rename that swaps one bar
 * character inside the leading ID part, opening files found by ID part or by the selected row,
 * clipboard cut, copy, insert and append, in-place label editing, and the status strip. The folder
 * commands show a FormProgress dialog and then read the paths it leaves in
 * Setting.SourceFileNames, clearing that list once they are done with it. Batch edits set
 * Setting.UIEventEnable to false, wrap list changes in BeginUpdate/EndUpdate and call
 * Application.DoEvents before turning events back on. Rows added to the list are also registered
 * in Setting.ListViewMirror, and rows that are sorted or shifted reset the sort state or the find
 * label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using System.Drawing;

namespace FileRenamerSpecific
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Renames files in the source folder whose leading ID part contains preBar, putting
        /// postBar in its place. It then writes the new mark, name and ID into the matching list
        /// rows and reports how many renames succeeded and how many failed. Only the ID part is
        /// changed; the rest of the name and the extension are kept.
        /// </summary>
        private void ReplaceBarInIDPartInFolder(char preBar, char postBar)
        {
            // フォルダー内のファイルを記号番号の{preBar}を{postBar}に変更したものに変更する
            // preBar = '～' or '−' or '－'
            // postBar = '~'

            Regex idPartRegex;
            Match matchPre, matchPost;
            int executedRowCount = 0;
            int errorCount = 0;
            // Keyed by each renamed file's original full path; after the loop, list rows whose
            // folder plus name rebuild that exact path get these values.
            Dictionary<string, (string Mark, string NewFileName, string NewIDPart)> executedRow;

            executedRow = new Dictionary<string, (string Mark, string NewFileName, string NewIDPart)>();

            // Button2 (Cancel) is the default, so pressing Enter by mistake leaves the folder
            // unchanged.
            if (MessageBox.Show($"フォルダー内の全ファイル名に対し、\n記号番号部分に含まれる{preBar}を{postBar}に置換したファイル名にリネームします\n\nよろしいですか？",
                                Setting.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
            {
                return;
            }

            // 記号番号の部分を抜き出す正規表現
            idPartRegex = methods.GetRegexForIDPart();
            // The regex is checked before the cursor changes, so this exit has nothing to restore.
            if (idPartRegex is null)
            {
                MessageBox.Show("正規表現が正しくありません。", Setting.ApplicationName);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // コンボボックスの入力値が空欄またはフォルダーが存在しない場合処理終了
            if (string.IsNullOrWhiteSpace(comboBoxSourceFolder.Text) || !Directory.Exists(comboBoxSourceFolder.Text.Trim()))
            {
                MessageBox.Show("指定されたフォルダー名が正しくありません", Setting.ApplicationName);
                Cursor.Current = Cursors.Arrow;
                return;
            }

            try
            {
                // With SearchSubFolder set, files in subfolders are renamed too.
                if (Setting.info.SearchSubFolder)
                {
                    new FormProgress(comboBoxSourceFolder.Text.Trim(), SearchOption.AllDirectories).ShowDialog();
                }
                else
                {
                    new FormProgress(comboBoxSourceFolder.Text.Trim(), SearchOption.TopDirectoryOnly).ShowDialog();
                }
                // An interrupted scan empties SourceFileNames so that a partial list is not left
                // behind for the next command.
                if (Setting.breakAsyncFlag)
                {
                    MessageBox.Show("処理を中断しました", Setting.ApplicationName);
                    Setting.SourceFileNames.Clear();
                    Cursor.Current = Cursors.Arrow;
                    return;
                }
            }

            catch (Exception ee)
            {
                MessageBox.Show("指定されたフォルダーへのアクセスに失敗しました\n\n" + ee.Message, Setting.ApplicationName);
                Cursor.Current = Cursors.Arrow;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            Setting.UIEventEnable = false;

            // Each file is either skipped, counted as an error or renamed; only renamed files go
            // into executedRow.
            foreach (string sourceFile in Setting.SourceFileNames)
            {
                string fileName = Path.GetFileName(sourceFile);

                // 拡張子を切り離して記号番号の部分を抜き出す
                string ext = methods.GetRegexForExtension().Match(fileName).Value;
                // The extension is cut off by length, not by search. For "A12～3 memo.pdf" with ext
                // ".pdf", four characters are removed, which gives "A12～3 memo".
                string fileNameWithoutExt = ext == "" ? fileName : fileName.Remove(fileName.Length - ext.Length);

                // リネーム前の記号番号と置換
                matchPre = idPartRegex.Match(fileNameWithoutExt);
                // The ID must match at index 0, so an ID-like text later in the name never causes
                // a rename.
                if (matchPre is null || !matchPre.Success || matchPre.Index != 0)
                {
                    continue;
                }
                // Files whose ID part has no preBar are left alone, so running the command again
                // renames nothing new.
                if (!matchPre.Value.Contains(preBar))
                {
                    continue;
                }

                // リネーム後の記号番号に変更
                string replacedIDPart = matchPre.Value.Replace(preBar, postBar);
                // If the regex matches "A12～3" at the start of "A12～3 memo", the new name is
                // "A12~3" + " memo", which gives "A12~3 memo".
                string newFilename = replacedIDPart + fileNameWithoutExt.Substring(matchPre.Length);
                string newFilenameWithPath = Path.Combine(Path.GetDirectoryName(sourceFile), newFilename + ext);

                // 変更後一致チェック
                matchPost = idPartRegex.Match(newFilename);
                string mark;

                string newIDPart;
                // The renamed name is matched again because the swapped character can change what
                // the regex accepts; if it no longer matches at the start, the row gets an empty
                // ID and the ◇ mark.
                if (matchPost != null && matchPost.Success && matchPost.Index == 0)
                {
                    // 記号番号有り
                    newIDPart = matchPost.Value;
                    // Names with no extension and .lnk shortcuts get ◇ even when they have an ID;
                    // every other file with an ID gets ◆.
                    if (ext == "" || ext.Equals(".lnk", StringComparison.CurrentCultureIgnoreCase))
                    {
                        mark = "◇";
                    }
                    else
                    {
                        mark = "◆";
                    }
                }
                else
                {
                    // 記号番号なし
                    newIDPart = "";
                    mark = "◇";
                }

                // リネーム処理
                try
                {
                    // An existing target is counted as an error and skipped rather than
                    // overwritten; a move that throws for any other reason is counted the same way
                    // in the catch.
                    if (File.Exists(newFilenameWithPath))
                    {
                        errorCount += 1;
                        continue;
                    }
                    File.Move(sourceFile, newFilenameWithPath);
                    executedRow[sourceFile] = (mark, newFilename + ext, newIDPart);
                    executedRowCount += 1;
                }
                catch (Exception)
                {
                    errorCount += 1;
                }
            }
            // The names in the list no longer fit the old sort order, so the sort state is reset
            // and the ▲/▼-style markers are stripped from the column headers.
            Setting.SourceFileNames.Clear();
            Setting.sortOrder = SortOrder.None;
            Setting.sortColumnIndex = 0;

            // ソートマークを消す
            foreach (ColumnHeader column in listViewRename.Columns)
            {
                column.Text = column.Text.Replace(Setting.ascendingStr, "").Replace(Setting.descendingStr, "");
            }

            // ミラーリストを更新
            listViewRename.BeginUpdate();
            foreach (ListViewItem item in listViewRename.Items)
            {
                // Column 1 holds the folder and column 2 the file name; Path.Combine must rebuild
                // the same string the scan gave for the row to be found.
                string filePath = Path.Combine(item.SubItems[1].Text, item.SubItems[2].Text);
                if (executedRow.Keys.Contains(filePath))
                {
                    item.SubItems[0].Text = executedRow[filePath].Mark;
                    item.SubItems[2].Text = executedRow[filePath].NewFileName;
                    item.SubItems[3].Text = executedRow[filePath].NewIDPart;
                }
            }
            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;

            Cursor.Current = Cursors.Arrow;

            // Conflicts and failed moves are reported together with the success count; a run that
            // matches nothing shows "0件".
            if (errorCount > 0)
            {
                MessageBox.Show($"{errorCount}件、置換に失敗しました\n\n{executedRowCount}件、置換に成功しました", Setting.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show($"{executedRowCount}件、置換を行いました", Setting.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// Scans the source folder for files whose ID part equals the selected row's ID part,
        /// ignoring case. It lets the user pick one file from up to ten matches, then opens it,
        /// opens it with a chosen program, or shows it in Explorer, depending on openMode.
        /// </summary>
        private void OpenIDPartMatchedFileFolder(OpenMode openMode)
        {
            // 選択中の記号番号で検索したファイルまたはフォルダーを開く

            List<string> matchedList = new List<string>();
            // Selected row text is used only to choose which match the picker preselects; a row
            // must be selected or this index throws.
            string targetFileName = listViewRename.SelectedItems[0].Text;
            int defaultItemNumber = 0;
            string selectedFileOrFolder = "";

            Regex idPartRegex = methods.GetRegexForIDPart();
            if (idPartRegex is null)
            {
                MessageBox.Show("正規表現が正しくありません。", Setting.ApplicationName);
                return;
            }

            // 選択中のファイルまたはフォルダーの記号番号を抜き出す
            string idPart = idPartRegex.Match(listViewRename.SelectedItems[0].SubItems[0].Text).Value;

            Cursor.Current = Cursors.WaitCursor;

            // コンボボックスの入力値が空欄またはフォルダーが存在しない場合処理終了
            if (string.IsNullOrWhiteSpace(comboBoxSourceFolder.Text) || !Directory.Exists(comboBoxSourceFolder.Text.Trim()))
            {
                MessageBox.Show("指定されたフォルダー名が正しくありません", Setting.ApplicationName);
                Cursor.Current = Cursors.Arrow;
                return;
            }

            try
            {
                if (Setting.info.SearchSubFolder)
                {
                    new FormProgress(comboBoxSourceFolder.Text.Trim(), SearchOption.AllDirectories).ShowDialog();
                }
                else
                {
                    new FormProgress(comboBoxSourceFolder.Text.Trim(), SearchOption.TopDirectoryOnly).ShowDialog();
                }
                if (Setting.breakAsyncFlag)
                {
                    MessageBox.Show("処理を中断しました", Setting.ApplicationName);
                    Setting.SourceFileNames.Clear();
                    Cursor.Current = Cursors.Arrow;
                    return;
                }
            }

            catch (Exception ee)
            {
                MessageBox.Show("指定されたフォルダーへのアクセスに失敗しました\n\n" + ee.Message, Setting.ApplicationName);
                Cursor.Current = Cursors.Arrow;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            Setting.UIEventEnable = false;

            foreach (string sourceFile in Setting.SourceFileNames)
            {
                // Here the extension is removed with Replace, not by length as in the rename
                // command; the ID part may appear anywhere in the name, unlike the index-0 rule in
                // the rename.
                string fileNameWithoutExt = methods.GetRegexForExtension().Replace(Path.GetFileName(sourceFile), "");
                Match matchID = idPartRegex.Match(fileNameWithoutExt);
                if (matchID != null && matchID.Success && matchID.Value.Equals(idPart, StringComparison.CurrentCultureIgnoreCase))
                {
                    matchedList.Add(sourceFile);
                    // The picker preselects the match whose name without extension equals the
                    // selected row. If the third match is that file, defaultItemNumber is 2; if
                    // several are equal, the last one wins.
                    if (fileNameWithoutExt.Equals(targetFileName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        defaultItemNumber = matchedList.Count - 1;
                    }
                }
            }

            Application.DoEvents();

            Setting.UIEventEnable = true;

            // Zero matches and more than ten matches both end without a picker; every exit past
            // the scan clears SourceFileNames.
            if (matchedList.Count == 0)
            {
                MessageBox.Show("この記号番号にマッチするファイルが存在しません。", Setting.ApplicationName);
                Setting.SourceFileNames.Clear();
                Cursor.Current = Cursors.Arrow;
            }
            else if (matchedList.Count > 10)
            {
                MessageBox.Show("この記号番号にマッチするファイルが多数存在するため、処理を中止しました。", Setting.ApplicationName);
                Setting.SourceFileNames.Clear();
                Cursor.Current = Cursors.Arrow;
            }
            else
            {
                FormSelectFile formSelectFile = new FormSelectFile(matchedList, defaultItemNumber);
                selectedFileOrFolder = formSelectFile.ShowForm();
                // An empty string from ShowForm means no file was chosen.
                if (selectedFileOrFolder == "")
                {
                    Setting.SourceFileNames.Clear();
                    Cursor.Current = Cursors.Arrow;
                    return;
                }
                else
                {
                    Setting.SourceFileNames.Clear();
                    Cursor.Current = Cursors.Arrow;

                    // 選択したファイルを実行
                    if (openMode == OpenMode.OpenFile || openMode == OpenMode.OpenFileAs)
                    {
                        // 実行形式ファイルとバッチファイルは「開く」対象から除外する（安全のため、リネーム元フォルダーで限定しているがリネーム先フォルダーも対象とする）
                        string ext = Path.GetExtension(selectedFileOrFolder);
                        // .lnk, .exe, .com and .bat files are refused for both open modes,
                        // compared with OrdinalIgnoreCase so ".EXE" is blocked too; the folder
                        // mode below is not affected.
                        if (ext.Equals(".lnk", StringComparison.OrdinalIgnoreCase) || ext.Equals(".exe", StringComparison.OrdinalIgnoreCase) || ext.Equals(".com", StringComparison.OrdinalIgnoreCase) || ext.Equals(".bat", StringComparison.OrdinalIgnoreCase))
                        {
                            MessageBox.Show("拡張子が" + ext + "のファイルは開けません", Setting.ApplicationName);
                            return;
                        }
                    }
                    if (openMode == OpenMode.OpenFile)
                    {
                        try
                        {
                            Process.Start(selectedFileOrFolder);
                        }
                        catch (Exception ee)
                        {
                            MessageBox.Show("選択したファイルが開けませんでした。\n\n" + ee.Message, Setting.ApplicationName);
                        }
                    }
                    else if (openMode == OpenMode.OpenFileAs)
                    {
                        try
                        {
                            // OpenAs_RunDLL in Shell32 shows the Windows "Open with" dialog for
                            // the given path.
                            Process.Start("RUNDLL32.EXE", "Shell32.dll,OpenAs_RunDLL " + selectedFileOrFolder);
                        }
                        catch (Exception ee)
                        {
                            MessageBox.Show("選択したファイルが開けませんでした。\n\n" + ee.Message, Setting.ApplicationName);
                        }
                    }
                    else if (openMode == OpenMode.OpenFolder)
                    {
                        try
                        {
                            // explorer.exe with /select opens the file's folder and highlights the
                            // file; the path is quoted so spaces survive.
                            Process.Start("explorer.exe", "/select,\"" + selectedFileOrFolder + "\"");
                        }
                        catch (Exception ee)
                        {
                            MessageBox.Show("選択したフォルダーが開けませんでした。\n\n" + ee.Message, Setting.ApplicationName);
                        }
                    }
                    else
                    {
                        MessageBox.Show("ここには来ないはず\n\nOpenIDPartMatchedFileFolder()", Setting.ApplicationName);
                    }
                }
            }
        }


        /// <summary>
        /// Builds the selected row's full path from its folder column and a name column chosen by
        /// listViewMode, then opens the file or shows the "Open with" dialog. The same extension
        /// block as in the ID-part search applies here.
        /// </summary>
        private void OpenSelectedRowFile(OpenMode openMode)
        {
            // 選択中のファイルを開く
            // openMode
            //   OpenFolder ： 選択したファイルを含んだフォルダーを開く
            //   OpenFile   ： 選択したファイルを開く
            //   OpenFileAs ： 選択したファイルを開くプログラムの一覧を表示して、開くプログラムを選択する

            // リネーム元フォルダーを取得
            string folder = listViewRename.SelectedItems[0].SubItems[1].Text;
            // An empty folder column, as on rows typed in by hand, stops the command before any
            // path is built.
            if (folder == "")
            {
                MessageBox.Show("フォルダー名が正しくありません", Setting.ApplicationName);
                return;
            }

            string path;
            string endNote;
            if (listViewMode == ListViewMode.Folder)
            {
                path = Path.Combine(listViewRename.SelectedItems[0].SubItems[1].Text, listViewRename.SelectedItems[0].SubItems[2].Text);
                endNote = "（リネーム前）";
            }
            else if (listViewMode == ListViewMode.PreView)
            {
                path = Path.Combine(listViewRename.SelectedItems[0].SubItems[1].Text, listViewRename.SelectedItems[0].SubItems[2].Text);
                endNote = "（リネーム前）";
            }
            else if (listViewMode == ListViewMode.Exec)
            {
                // In Exec mode column 3 is the renamed name, so the file is opened under its new
                // name and the error text says "after rename"; every other mode uses column 2, the
                // name before renaming.
                path = Path.Combine(listViewRename.SelectedItems[0].SubItems[1].Text, listViewRename.SelectedItems[0].SubItems[3].Text);
                endNote = "（リネーム後）";
            }
            else if (listViewMode == ListViewMode.Undo)
            {
                path = Path.Combine(listViewRename.SelectedItems[0].SubItems[1].Text, listViewRename.SelectedItems[0].SubItems[2].Text);
                endNote = "（リネーム前）";
            }
            else
            {
                MessageBox.Show("ここには来ないはず\n\nOpenSelectedRowFile()", Setting.ApplicationName);
                return;
            }

            string ext = Path.GetExtension(path);

            // 実行形式ファイルとバッチファイルは「開く」対象から除外する（安全のため、リネーム元フォルダーで限定しているがリネーム先フォルダーも対象とする）
            if (ext.Equals(".lnk", StringComparison.OrdinalIgnoreCase) || ext.Equals(".exe", StringComparison.OrdinalIgnoreCase) || ext.Equals(".com", StringComparison.OrdinalIgnoreCase) || ext.Equals(".bat", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show("拡張子が" + ext + "のファイルは開けません", Setting.ApplicationName);
            }
            else if (openMode == OpenMode.OpenFile)
            {
                try
                {
                    Process.Start(path);
                }
                catch (Exception ee)
                {
                    MessageBox.Show("ファイル" + endNote + "が開けませんでした。\n\n" + ee.Message, Setting.ApplicationName);
                }
            }
            else if (openMode == OpenMode.OpenFileAs)
            {
                try
                {
                    Process.Start("RUNDLL32.EXE", "Shell32.dll,OpenAs_RunDLL " + path);
                }
                catch (Exception ee)
                {
                    MessageBox.Show("ファイル" + endNote + "が開けませんでした。\n\n" + ee.Message, Setting.ApplicationName);
                }
            }
            else
            {
                MessageBox.Show("ここには来ないはず\n\nOpenSelectedRowFile()", Setting.ApplicationName);
            }
        }


        private void ToolStripMenuItemCut_Click(object sender, EventArgs e)
        {
            // 切り取り

            if (!Setting.UIEventEnable)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            listViewRename.BeginUpdate();
            CutListViewRenameItem();
            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;

            Cursor.Current = Cursors.Arrow;
        }


        /// <summary>
        /// Copies the selected rows' text to the clipboard and then deletes those rows through
        /// DeleteListViewRenameItem(true). It can be called on its own or from the cut handler; the
        /// nested BeginUpdate/EndUpdate pairs stay balanced.
        /// </summary>
        private void CutListViewRenameItem()
        {
            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            listViewRename.BeginUpdate();

            // 選択中アイテムの全テキストを取得
            string overallText = GetSelectedItemsOverallText();
            // 改行で繋げたテキストをクリップボードにコピー
            if (overallText != "")
            {
                Clipboard.SetText(overallText);
            }

            DeleteListViewRenameItem(true);

            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;

            Cursor.Current = Cursors.Arrow;
            listViewRename.Select();
        }


        private void ToolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            // コピー

            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            listViewRename.BeginUpdate();
            CopyListViewRenameItem();
            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;

            Cursor.Current = Cursors.Arrow;
            listViewRename.Select();
        }


        /// <summary>
        /// Puts the selected rows' text on the clipboard without changing the list; the empty check
        /// avoids SetText's exception on an empty string.
        /// </summary>
        private void CopyListViewRenameItem()
        {
            // 選択中アイテムの全テキストを取得
            string overallText = GetSelectedItemsOverallText();
            // 改行で繋げたテキストをクリップボードにコピー
            if (overallText != "")
            {
                Clipboard.SetText(overallText);
            }
        }


        /// <summary>
        /// Joins the first-column text of the selected rows with CRLF, in index order, skipping
        /// blank rows. Rows "A", "" and "B" give "A\r\nB"; if only blank rows are selected it
        /// returns "".
        /// </summary>
        private string GetSelectedItemsOverallText()
        {
            // 選択中アイテムの全テキストを取得
            int selectedIndexCount = listViewRename.SelectedIndices.Count;
            int[] selectedItemNumbers = new int[selectedIndexCount];
            // The selected indices are copied into an array first, so the loop works on a fixed
            // snapshot.
            listViewRename.SelectedIndices.CopyTo(selectedItemNumbers, 0);
            StringBuilder overallText = new StringBuilder();
            for (int i = 0; i < selectedItemNumbers.Length; i++)
            {
                if (listViewRename.Items[selectedItemNumbers[i]].Text == "")
                {
                    continue;
                }
                else
                    overallText.Append(listViewRename.Items[selectedItemNumbers[i]].Text).Append("\r\n");
            }
            if (overallText.Length > 0)
            {
                // TrimEnd removes the CRLF left after the last row, so pasting does not add an
                // empty line.
                return overallText.ToString().TrimEnd('\r', '\n');
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Runs the edited label (or the row's current text when Label is null, as when the edit
        /// ends without a change) through prog.GetPostName. It writes the adjusted name into column
        /// 0 and the ID part into column 1.
        /// </summary>
        private void ListViewRename_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            string content;
            Regex idPartRegex = methods.GetRegexForIDPart();

            if (!(e.Label is null))
            {
                content = e.Label;
            }
            else
            {
                content = listViewRename.Items[e.Item].Text;
            }

            PostName postName = prog.GetPostName(content, idPartRegex, true);

            listViewRename.Items[e.Item].SubItems[0].Text = postName.FileNameWithoutExtAdj;
            listViewRename.Items[e.Item].SubItems[1].Text = postName.IDPartAdj;

            // Cancelling stops the ListView from putting the raw typed label back over the
            // adjusted name set above.
            e.CancelEdit = true;
        }


        /// <summary>
        /// Inserts names from the clipboard before the first selected row, in clipboard order, and
        /// selects the inserted rows. A row must be selected, or SelectedIndices[0] throws.
        /// </summary>
        private void ToolStripMenuItemInsert_Click(object sender, EventArgs e)
        {
            // 挿入

            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            // クリップボードからファイル名を取得
            string[] fileNames = GetFromClipBoard();
            if (fileNames == null || fileNames.Length == 0)
            {
                Setting.UIEventEnable = true;
                Cursor.Current = Cursors.Arrow;
                return;
            }

            listViewRename.BeginUpdate();

            // 挿入する行位置を取得（beginupdateの後でないと無効になる）
            int insertIndex = listViewRename.SelectedIndices[0];
            int firstInsertIndex = insertIndex;

            // ソート状態をクリアする
            ClearColumnSortingListEdit();

            // 選択中の行があれば選択を解除
            listViewRename.Items[insertIndex].Selected = false;

            // listview行数を取得
            int selectedFilesOldCount = listViewRename.Items.Count;

            // 記号番号の部分を抜き出す正規表現
            Regex idPartRegex = methods.GetRegexForIDPart();

            // insertIndex moves down by one after each insert, so clipboard lines "a","b" at index
            // 4 become rows 4 and 5 in that order.
            foreach (string fileName in fileNames)
            {
                // フォルダーが存在する場合はフォルダー部分は削除
                string fileNameWithoutFolder = RemoveFolderName(fileName);

                // Empty names and names longer than 259 characters are dropped without a message,
                // so the reported count can be lower than the number of clipboard lines.
                if (fileNameWithoutFolder == "" || fileNameWithoutFolder.Length > 259)
                {
                    // エラーの場合はそのまま無視する
                    continue;
                }

                PostName postName = prog.GetPostName(fileNameWithoutFolder, idPartRegex, true);
                listViewRename.Items.Insert(insertIndex, new ListViewItem(new string[] { postName.FileNameWithoutExtAdj, postName.IDPartAdj }));
                listViewRename.Items[insertIndex].Selected = true;
                // Each new row is registered in the mirror with a copy of its adjusted name, the
                // same way pasted rows are added in the append command.
                Setting.ListViewMirror.Add(listViewRename.Items[insertIndex], string.Copy(postName.FileNameWithoutExtAdj));

                insertIndex += 1;
            }

            listViewRename.EnsureVisible(firstInsertIndex);

            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;

            Cursor.Current = Cursors.Arrow;

            SetStatusStrip(StatusStripDisplay.DisplayNone);
            // The inserted count is the row count difference: 100 rows before and 103 after shows
            // "103件（3件挿入）".
            statusLabelMessage.Text = listViewRename.Items.Count.ToString("#,##0") + "件（" + (listViewRename.Items.Count - selectedFilesOldCount).ToString("#,##0") + "件挿入）";

            // A find result shown before the insert now refers to shifted rows, so the user is
            // asked to search again.
            if (!(labelFind.Text == ""))
                labelFind.Text = "再検索してください";

            listViewRename.Select();
        }


        /// <summary>
        /// Inserts one blank row before the first selected row, selects it, registers it in the
        /// mirror with an empty name and opens it for label editing.
        /// </summary>
        private void ToolStripMenuItemInsertNew_Click(object sender, EventArgs e)
        {
            // 新規入力行の挿入

            int insertIndex = listViewRename.SelectedIndices[0];

            // ソート状態をクリアする
            ClearColumnSortingListEdit();

            // 選択中の行があれば選択を解除
            listViewRename.Items[insertIndex].Selected = false;

            // 空行の追加
            listViewRename.Items.Insert(insertIndex, new ListViewItem(new string[] { "", "" }));
            listViewRename.Items[insertIndex].Selected = true;
            Setting.ListViewMirror.Add(listViewRename.Items[insertIndex], "");

            listViewRename.EnsureVisible(insertIndex);
            SetStatusStrip(StatusStripDisplay.DisplayItemCount);

            if (!(labelFind.Text == ""))
                labelFind.Text = "再検索してください";

            listViewRename.Select();


            // 入力モードにする
            BeginInvoke((Action)listViewRename.Items[insertIndex].BeginEdit);
        }


        /// <summary>
        /// Appends clipboard names to the end of the list, selects only the new rows and scrolls to
        /// where they start. It applies the same skip rules and mirror registration as the insert
        /// command.
        /// </summary>
        private void ToolStripMenuItemAdd_Click(object sender, EventArgs e)
        {
            // 最終行に追加

            int firstSelectedIndex = 0;

            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            // クリップボードからファイル名を取得
            string[] fileNames = GetFromClipBoard();
            if (fileNames == null || fileNames.Length == 0)
            {
                Setting.UIEventEnable = true;
                Cursor.Current = Cursors.Arrow;
                return;
            }

            // ソート状態をクリアする
            ClearColumnSortingListEdit();

            // リネーム前ファイル名表示のリスト行数を取得（追加件数を求めるのに使用）
            int selectedFilesOldCount = listViewRename.Items.Count;

            listViewRename.BeginUpdate();

            // 選択中の行があれば選択を解除
            if (listViewRename.SelectedIndices.Count > 0)
            {
                int[] selectedItemNumbers = new int[listViewRename.SelectedIndices.Count];

                listViewRename.SelectedIndices.CopyTo(selectedItemNumbers, 0);
                foreach (int index in selectedItemNumbers)
                {
                    listViewRename.Items[index].Selected = false;
                }
            }

            // 追加する行位置の最初を取得（スクロールで使用）
            if (listViewRename.Items.Count > 0)
            {
                // The scroll target is the last row before the append: with 5 existing rows it is
                // index 4, so the old last row and the first new one are both in view. For an
                // empty list it stays 0.
                firstSelectedIndex = listViewRename.Items.Count - 1;
            }

            // 記号番号の部分を抜き出す正規表現
            Regex idPartRegex = methods.GetRegexForIDPart();

            foreach (string fileName in fileNames)
            {
                // フォルダーが存在する場合はフォルダー部分は削除
                string fileNameWithoutFolder = RemoveFolderName(fileName);

                if (fileNameWithoutFolder == "" || fileNameWithoutFolder.Length > 259)
                {
                    // エラーの場合はそのまま無視する
                    continue;
                }

                PostName postName = prog.GetPostName(fileNameWithoutFolder, idPartRegex, true);
                listViewRename.Items.Add(new ListViewItem(new string[] { postName.FileNameWithoutExtAdj, postName.IDPartAdj }));
                listViewRename.Items[listViewRename.Items.Count -1].Selected = true;
                Setting.ListViewMirror.Add(listViewRename.Items[listViewRename.Items.Count - 1], string.Copy(postName.FileNameWithoutExtAdj));
            }

            // 追加した箇所までスクロール
            if (listViewRename.Items.Count > 0)
                listViewRename.EnsureVisible(firstSelectedIndex);

            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;

            Cursor.Current = Cursors.Arrow;

            SetStatusStrip(StatusStripDisplay.DisplayNone);
            statusLabelMessage.Text = listViewRename.Items.Count.ToString("#,##0") + "件（" + (listViewRename.Items.Count - selectedFilesOldCount).ToString("#,##0") + "件追加）";

            if (!(labelFind.Text == ""))
                labelFind.Text = "再検索してください";

            listViewRename.Select();
        }


        /// <summary>
        /// Returns the clipboard content as an array of names. Text is split on CR, LF and tab with
        /// empty parts removed, so "a\r\nb\tc\r\n" gives "a", "b", "c". Dropped files come back as
        /// full paths with the extension regex applied. Any other content gives an empty array.
        /// </summary>
        private string[] GetFromClipBoard()
        {
            // クリップボードの内容を取得して配列にして返す

            string text = null;
            try
            {
                IDataObject iData = Clipboard.GetDataObject();
                // Unicode text is tried first, then plain text, then a file list; only the first
                // format found is used.
                if (iData.GetDataPresent(DataFormats.UnicodeText))
                {
                    text = (string)iData.GetData(DataFormats.UnicodeText);
                    if (text == null) return new string[0];
                    return text.Split(new char[] { '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                }
                else if (iData.GetDataPresent(DataFormats.Text))
                {
                    text = (string)iData.GetData(DataFormats.StringFormat);
                    if (text == null) return new string[0];
                    return text.Split(new char[] { '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else if (iData.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] drops = (string[])iData.GetData(DataFormats.FileDrop);
                    var regex = methods.GetRegexForExtension();
                    // Only the extension is removed here; folder parts are stripped later by
                    // RemoveFolderName in the callers.
                    var fileNames = drops.Select(f => regex.Replace(f, "")).ToArray();
                    return fileNames;
                }
                else
                {
                    return new string[0];
                }
            }
            catch (Exception ee)
            {
                // Any clipboard failure is shown and turned into an empty array, which the callers
                // treat as "nothing to paste".
                MessageBox.Show("クリップボードからの文字の取得に失敗しました。\n\n" + ee.Message);
                return new string[0];
            }
        }


        /// <summary>
        /// Clears the sort and the selection, appends one blank row registered in the mirror with
        /// an empty name, scrolls to it and starts editing it. Unlike the insert command, the new
        /// row is not selected.
        /// </summary>
        private void ToolStripMenuItemAddNew_Click(object sender, EventArgs e)
        {
            // 最後の行に新規入力行を追加

            // ソート状態をクリアする
            ClearColumnSortingListEdit();


            listViewRename.BeginUpdate();

            // 選択中の行があれば選択を解除
            if (listViewRename.SelectedIndices.Count > 0)
            {
                int[] selectedItemNos = new int[listViewRename.SelectedIndices.Count];

                listViewRename.SelectedIndices.CopyTo(selectedItemNos, 0);
                foreach (int index in selectedItemNos)
                {
                    listViewRename.Items[index].Selected = false;
                }
            }

            // The update batch ends before the row is added, so the blank row is added and
            // scrolled to outside it.
            listViewRename.EndUpdate();


            listViewRename.Items.Add(new ListViewItem(new string[] { "", "" }));
            Setting.ListViewMirror.Add(listViewRename.Items[listViewRename.Items.Count - 1], "");


            listViewRename.EnsureVisible(listViewRename.Items.Count - 1);
            SetStatusStrip(StatusStripDisplay.DisplayItemCount);

            if (!(labelFind.Text == ""))
                labelFind.Text = "再検索してください";

            listViewRename.Select();


            // 入力モードにする
            BeginInvoke((Action)listViewRename.Items[listViewRename.Items.Count - 1].BeginEdit);
        }


        private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            // 内容を削除

            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            listViewRename.BeginUpdate();
            // Passing false, unlike the cut command, deletes the selected rows without first
            // copying them to the clipboard.
            DeleteListViewRenameItem(false);
            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;

            Cursor.Current = Cursors.Arrow;
        }


        /// <summary>
        /// Sets the status strip to one of three states: a yellow "processing" header, the row
        /// count, or a blank message. Values not listed leave the strip unchanged.
        /// </summary>
        internal void SetStatusStrip(StatusStripDisplay statusStripDisplay)
        {
            // メイン画面の最下部のstatusStripのメッセージを更新

            switch (statusStripDisplay)
            {
                case StatusStripDisplay.Processing:
                    statusLabelHeader.BackColor = Color.Yellow;
                    statusLabelHeader.Text = "処理中";
                    statusLabelMessage.Text = "しばらくお待ちください...";
                    break;
                case StatusStripDisplay.DisplayItemCount:
                    statusLabelHeader.BackColor = SystemColors.Control;
                    statusLabelHeader.Text = " ";
                    // An empty list shows no message rather than "0件".
                    if (listViewRename.Items.Count == 0)
                    {
                        statusLabelMessage.Text = "";
                    }
                    else
                    {
                        statusLabelMessage.Text = listViewRename.Items.Count.ToString("#,##0") + "件";
                    }
                    break;
                case StatusStripDisplay.DisplayNone:
                    statusLabelHeader.BackColor = SystemColors.Control;
                    statusLabelHeader.Text = " ";
                    statusLabelMessage.Text = "";
                    break;
            }
        }


        /// <summary>
        /// Disposes the designer's component container when called from Dispose(), then lets the
        /// base Form release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
