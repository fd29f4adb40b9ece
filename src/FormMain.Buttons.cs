/*
 * Handles the main form's button, combo-box and search events that drive the rename workflow
 * through folder listing, file-name editing, preview, execution and undo modes. Each mode button
 * stores the current selection, commits any pending name edit through SaveFileNameEdit, saves
 * column widths, reinitialises the list for the new mode and then asks prog to fill it. State is
 * shared through the static Setting class. UIEventEnable makes handlers return early while long
 * list updates pump messages with Application.DoEvents, and the stored selection lists let a new
 * listing reselect rows. Search hits are kept in foundItems, which the previous and next buttons
 * walk with wraparound.
 */
namespace FileRenamerSpecific
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class FormMain : Form
    {
#region Left-Top

        // ソースフォルダー決定
        private void ButtonSelectFolder_Click(object sender, EventArgs e)
        {
            // Every handler here returns at once while UIEventEnable is false, which other
            // handlers set during long list updates that call Application.DoEvents.
            if (!Setting.UIEventEnable)
                return;

            FolderBrowserDialog f;
            // The dialog starts at the current combo text only when that folder exists; otherwise
            // it opens at the dialog's default location.
            if (Directory.Exists(this.comboBoxSourceFolder.Text))
            {
                f = new FolderBrowserDialog() { SelectedPath = this.comboBoxSourceFolder.Text };
            }
            else
            {
                f = new FolderBrowserDialog();
            }
            if (f.ShowDialog(this) != DialogResult.OK)
                return;

            Cursor.Current = Cursors.WaitCursor;
            // Only the combo text is set here; the folder history is updated separately by
            // SourceFolderValidate.
            this.comboBoxSourceFolder.Text = f.SelectedPath;
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Pushes the trimmed source-folder text to the front of the history in
        /// Setting.info.SourceFolderSets, capped at 30 entries, and reloads the combo list from it.
        /// Matching ignores case, so an entry that differs only in case is replaced. With history
        /// [A, B, C] and text 'b', B is removed and 'b' is inserted, giving [b, A, C]. Empty text
        /// changes nothing.
        /// </summary>
        internal void SourceFolderValidate()
        {
            // sourceFolderValidating makes a nested call return at once while this one rewrites
            // the combo box, so the history is not updated twice.
            if (Setting.sourceFolderValidating)
                return;

            Setting.sourceFolderValidating = true;

            // ソースフォルダー設定
            Setting.info.SourceFolderText = this.comboBoxSourceFolder.Text.Trim();
            if (Setting.info.SourceFolderText != "")
            {
                if (Setting.info.SourceFolderSets.Contains(Setting.info.SourceFolderText, StringComparer.CurrentCultureIgnoreCase))
                {
                    Setting.info.SourceFolderSets.RemoveAll(folder => folder.Equals(Setting.info.SourceFolderText, StringComparison.CurrentCultureIgnoreCase));
                    // Re-inserting a known entry leaves the count unchanged, so only the new-entry
                    // branch needs trimming.
                    Setting.info.SourceFolderSets.Insert(0, Setting.info.SourceFolderText);
                }
                else
                {
                    Setting.info.SourceFolderSets.Insert(0, Setting.info.SourceFolderText);

                    // 一定数以上あれば削除
                    while (Setting.info.SourceFolderSets.Count > 30)
                    {
                        // Index 30 is the 31st entry, so removing it until 30 entries remain drops
                        // the oldest ones from the end.
                        Setting.info.SourceFolderSets.RemoveAt(30);
                    }
                }
                // 表示の更新
                this.comboBoxSourceFolder.Text = "";
                // Text is blanked before Items is replaced and set back afterwards, so the current
                // folder is still shown after the list reload.
                this.comboBoxSourceFolder.Items.Clear();
                this.comboBoxSourceFolder.Items.AddRange(Setting.info.SourceFolderSets.ToArray());
                this.comboBoxSourceFolder.Text = Setting.info.SourceFolderText;
                // Select(0, 0) puts the caret at the start, so a long path shows its beginning.
                this.comboBoxSourceFolder.Select(0, 0);
            }
            Setting.sourceFolderValidating = false;
        }

        // ソースフォルダー名表示のリサイズ
        private void ComboBoxSourceFolder_Resize(object sender, EventArgs e)
        {
            // A disabled combo is briefly enabled around Select(0, 0) and then disabled again, so
            // after a resize the text is scrolled back to its start whichever state the control is
            // in.
            if (!this.comboBoxSourceFolder.Enabled)
            {
                this.comboBoxSourceFolder.Enabled = true;
                this.comboBoxSourceFolder.Select(0, 0);
                this.comboBoxSourceFolder.Enabled = false;
            }
            else
            {
                this.comboBoxSourceFolder.Select(0, 0);
            }
        }

        // オプション画面を開く
        private void ButtonOpenOption_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            // The option dialog is modal and is disposed by the using block; DoEvents then
            // processes queued window messages.
            using (FormOption f = new FormOption(this))
                f.ShowDialog(this);
            Application.DoEvents();
        }

        // ファイル名編集の内容を保存
        private bool SaveFileNameEdit()
        {
            // Moving focus to buttonSelectFolder takes it off the list before the edited names are
            // read, so an open label edit can end first.
            this.buttonSelectFolder.Select();

            // Outside file-name edit mode there is nothing to commit, so the caller may go on.
            if (this.listViewMode != ListViewMode.FileNameEdit)
                return true;

            (bool saved, int errorIndex) = this.prog.SetPostFileNameList();
            // On success label editing is turned off and the list is refocused; the calling mode
            // button then continues its switch.
            if (saved)
            {
                this.listViewRename.LabelEdit = false;
                this.listViewRename.Select();
                return true;
            }

            // エラー行を選択表示
            if (errorIndex >= 0)
            {
                // When errorIndex names a row, all rows are deselected and only that row is
                // selected and scrolled into view so the bad name can be corrected. Returning
                // false makes each mode button that calls this stop without switching.
                this.listViewRename.BeginUpdate();
                foreach (ListViewItem lvi in this.listViewRename.Items)
                {
                    lvi.Selected = false;
                }
                this.listViewRename.Items[errorIndex].Selected = true;
                this.listViewRename.EnsureVisible(errorIndex);
                this.listViewRename.EndUpdate();
            }
            this.listViewRename.Select();
            return false;
        }

        // モードボタンの背景色を更新
        private void SetAllButtonBackColor(ListViewMode selectedMode)
        {
            // The selected mode's button is Wheat. Other buttons are Gainsboro when enabled and
            // WhiteSmoke when disabled, so the colour reflects both the mode and whether the
            // button is available.
            foreach (ListViewMode mode in Setting.Mode_Button_Dic.Keys)
            {
                var button = Setting.Mode_Button_Dic[mode];
                if (mode == selectedMode)
                    button.BackColor = Color.Wheat;
                else if (button.Enabled)
                    button.BackColor = Color.Gainsboro;
                else
                    button.BackColor = Color.WhiteSmoke;
            }
        }

        // フォルダー読み込み
        private void ButtonFolderView_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            var lviList = new List<ListViewItem>();
            Regex r;

            // The current selection is stored before the list is rebuilt, so GetLVItem can
            // reselect the same files afterwards.
            this.prog.StoreSelectedTexts();

            // If a pending file-name edit cannot be saved, the mode change is abandoned and the
            // list stays as it was.
            if (!this.SaveFileNameEdit())
                return;
            this.SaveColumnWidth();

            // 一覧変更
            this.listViewRename.Enabled = true;
            this.listViewRename.AllowDrop = false;
            this.listViewMode = ListViewMode.Folder;

            this.labelMode.Text = "フォルダ内一覧モード";

            // 実行ボタンを無効に（****重要****）
            this.buttonExec.Enabled = false;

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(ListViewMode.Folder);

            this.listViewRename.ContextMenuStrip = this.contextMenuStripFolder;   // コンテキストメニューを切り替えて

            Cursor.Current = Cursors.WaitCursor;
            // Refresh repaints the new mode label and button colours before the folder scan
            // starts.
            this.Refresh();

            this.InitializeListViewRenameByMode(ListViewMode.Folder);

            this.ResetFind();

            this.SetStatusStrip(StatusStripDisplay.Processing);

            // An invalid folder leaves the list empty in folder mode, with the status strip
            // cleared.
            if (!Directory.Exists(this.comboBoxSourceFolder.Text.Trim()))
            {
                MessageBox.Show("指定されたフォルダー名が正しくありません", Setting.ApplicationName);
                this.listViewRename.BeginUpdate();
                this.listViewRename.Items.Clear();
                this.listViewRename.EndUpdate();
                this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                Cursor.Current = Cursors.Arrow;

                return;
            }

            // 正規表現
            if (Setting.info.UseDefaultRegex)
            {
                // ExplicitCapture makes only named groups capture, and IgnoreCase applies to both
                // the default and the custom pattern.
                r = new Regex(Setting.info.DefaultRegexText, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
            }
            else
            {
                if (Setting.info.OriginalRegexText == "")
                {
                    MessageBox.Show("独自正規表現が入力されていません", Setting.ApplicationName);
                    this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                    Cursor.Current = Cursors.Arrow;

                    return;
                }
                else
                {
                    // 独自の場合は正規表現エラーチェック
                    try
                    {
                        // Matching the custom pattern against an empty string builds the pattern,
                        // so an invalid pattern throws here and its message is shown before any
                        // scan starts.
                        Regex.Match("", Setting.info.OriginalRegexText, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("独自正規表現が正しくないようですので修正してください\n\n" + ex.Message, Setting.ApplicationName);
                        this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                        Cursor.Current = Cursors.Arrow;

                        return;
                    }
                }
                r = new Regex(Setting.info.OriginalRegexText, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
            }

            try
            {
                // FormProgress runs modally, and its results are read from Setting.SourceFileNames
                // once it closes. SearchSubFolder picks recursive or top-level search.
                if (Setting.info.SearchSubFolder)
                {
                    FormProgress f = new FormProgress(this.comboBoxSourceFolder.Text.Trim(), SearchOption.AllDirectories);
                    f.ShowDialog();
                }
                else
                {
                    FormProgress f = new FormProgress(this.comboBoxSourceFolder.Text.Trim(), SearchOption.TopDirectoryOnly);
                    f.ShowDialog();
                }
                // breakAsyncFlag marks a cancelled scan: the partial file list is discarded and no
                // rows are shown.
                if (Setting.breakAsyncFlag)
                {
                    Setting.SourceFileNames.Clear();
                    
                    MessageBox.Show("処理を中断しました", Setting.ApplicationName);
                    this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                    Cursor.Current = Cursors.Arrow;
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ファイルアクセスに失敗しました\n\n" + ex.Message, Setting.ApplicationName);
                this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                Cursor.Current = Cursors.Arrow;
                return;
            }
            // More than 100,000 files aborts before any list items are built.
            if (Setting.SourceFileNames.Count > 100000)
            {
                MessageBox.Show("ファイル数が" + 100000.ToString("#,##0") + "を超えました\n処理を中断します", Setting.ApplicationName);
                this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                Cursor.Current = Cursors.Arrow;
                return;
            }

            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            // UIEventEnable stays false while items are built, so clicks pumped by DoEvents are
            // ignored by the handlers.
            Setting.UIEventEnable = false;

            foreach (string sourceFile in Setting.SourceFileNames)
            {
                // A file whose item cannot be built is skipped without a message.
                try
                {
                    ListViewItem lvi = this.GetLVItem(sourceFile, r);
                    lviList.Add(lvi);
                }
                catch (Exception)
                {
                }
            }
            Application.DoEvents();
            Setting.UIEventEnable = true;
            // The scanned names are cleared after use, so the next scan starts empty.
            Setting.SourceFileNames.Clear();

            // Rows are added whether or not the pattern matches, so an empty list here means that
            // no file names were found or that none could be turned into items.
            if (lviList.Count == 0)
            {
                MessageBox.Show("ファイル名（リネーム前）が存在しません\n\n正規表現に誤りがないかも確認してみてください", Setting.ApplicationName);
                this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                Cursor.Current = Cursors.Arrow;
                return;
            }
            else
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                Setting.UIEventEnable = false;

                this.listViewRename.BeginUpdate();
                this.listViewRename.Items.AddRange(lviList.ToArray());
                // Rows marked Selected by GetLVItem are checked here; the first one is focused and
                // scrolled into view.
                if (this.listViewRename.SelectedIndices.Count > 0)
                {
                    this.listViewRename.SelectedItems[0].Focused = true;
                    this.listViewRename.EnsureVisible(this.listViewRename.SelectedIndices[0]);
                }
                this.listViewRename.EndUpdate();

                Application.DoEvents();
                Setting.UIEventEnable = true;
                this.SetStatusStrip(StatusStripDisplay.DisplayItemCount);
                Cursor.Current = Cursors.Arrow;

                this.listViewRename.Select();
            }
        }

        /// <summary>
        /// Builds one four-column row: a mark, the directory, the file name and the text matched by
        /// regex. The mark is ◆ only when the pattern matches at position 0 of the name stripped by
        /// methods.GetRegexForExtension and the extension is neither empty nor .lnk; otherwise it
        /// is ◇. With regex \d+ and stripped name '12ab', the match '12' starts at 0 and gives ◆.
        /// For 'ab12' the match starts at 2, giving ◇ while idPart is still '12'.
        /// </summary>
        private ListViewItem GetLVItem(string sourceFile, Regex regex)
        {
            string iconMark = "";

            string srcDirectory = Path.GetDirectoryName(sourceFile);

            string fileName = Path.GetFileName(sourceFile);

            string fileNameWithoutExt = this.methods.GetRegexForExtension().Replace(fileName, "");

            string ext = Path.GetExtension(sourceFile);

            string idPart = "";
            Match m = regex.Match(fileNameWithoutExt);
            if (m.Success && m.Index == 0)
            {
                // Extensionless files and .lnk shortcuts get ◇ even when the pattern matches; the
                // .lnk test ignores case.
                if (ext == "" || ext.Equals(".lnk", StringComparison.CurrentCultureIgnoreCase))
                    iconMark = "◇";
                else
                    iconMark = "◆";
            }
            else
            {
                iconMark = "◇";
            }
            // idPart takes the match text whenever the match succeeded, including matches that do
            // not start at 0.
            idPart = m.Value;

            ListViewItem lvi = new ListViewItem(new string[] { iconMark, srcDirectory, fileName, idPart });

            // 直前の処理で選択されていたものは選択モードで表示
            if (Setting.SelectedPreTexts.Count > 0)
            {
                // Only the first non-empty stored list is used, in the order pre-rename texts,
                // post-rename texts, folder texts. The first two compare the stripped name
                // ignoring case. The folder list compares the full file name with default,
                // case-sensitive equality.
                if (Setting.SelectedPreTexts.Contains(fileNameWithoutExt, StringComparer.CurrentCultureIgnoreCase))
                {
                    lvi.Selected = true;
                }
            }
            else if (Setting.SelectedPostTexts.Count > 0)
            {
                if (Setting.SelectedPostTexts.Contains(fileNameWithoutExt, StringComparer.CurrentCultureIgnoreCase))
                {
                    lvi.Selected = true;
                }
            }
            else if (Setting.SelectedFolderTexts.Count > 0)
            {
                if (Setting.SelectedFolderTexts.Contains(fileName))
                {
                    lvi.Selected = true;
                }
            }

            return lvi;
        }

        // ファイル名を編集
        private void ButtonFileNameEdit_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            string error = "";

            Cursor.Current = Cursors.WaitCursor;
            this.SetStatusStrip(StatusStripDisplay.Processing);
            this.Refresh();

            // Unlike the other mode buttons, this one does not call SaveFileNameEdit. Pressing it
            // while already editing rebuilds the edit list from the selected rows instead.
            this.prog.StoreSelectedTexts();

            // フォルダー一覧の場合は取得する
            if (this.listViewMode != ListViewMode.FileNameEdit)
            {
                // Entering edit mode from another mode seeds Setting.PostNames from the file names
                // and disables execution, since the names may change.
                this.SaveColumnWidth();

                this.buttonExec.Enabled = false;

                this.InitializeListViewRenameByMode(ListViewMode.FileNameEdit);

                this.prog.SetPostNamesFromFileNames();
            }
            else
            {
                //行選択一覧から取得
                error = this.prog.SetPostNamesFromListView(true);
                // Here the names come from the selected rows. An error text from prog is shown but
                // does not stop the mode switch, and an empty result only adds a notice.
                if (error != "")
                    MessageBox.Show(error, Setting.ApplicationName);

                if (Setting.PostNames.Count == 0)
                    MessageBox.Show("表示するリストがありませんでした", Setting.ApplicationName);
            }

            this.listViewMode = ListViewMode.FileNameEdit;

            this.labelMode.Text = "ファイル名編集モード";

            this.ClearColumnSortingListEdit();   // 列ソートマークを消す

            this.listViewRename.ContextMenuStrip = this.contextMenuStripFileNameEdit;   // コンテキストメニューを切り替えて

            this.ResetFind();

            // ListupPostNames fills the list from Setting.PostNames after the mode, context menu
            // and search state are set.
            this.prog.ListupPostNames(true);

            this.SetStatusStrip(StatusStripDisplay.DisplayItemCount);
            Cursor.Current = Cursors.Arrow;

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(ListViewMode.FileNameEdit);

            this.listViewRename.Select();
        }

        // プレビュー
        // プレビューは行選択一覧に基を生成して表示
        private void ButtonPreview_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            this.prog.StoreSelectedTexts();

            if (!this.SaveFileNameEdit())
                return;
            this.SaveColumnWidth();

            // 一覧変更
            this.listViewRename.Enabled = true;
            this.listViewRename.AllowDrop = false;
            this.listViewMode = ListViewMode.PreView;

            this.labelMode.Text = "プレビューモード";

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(ListViewMode.PreView);

            this.listViewRename.ContextMenuStrip = this.contextMenuStripCommon;   // コンテキストメニューを切り替えて

            Cursor.Current = Cursors.WaitCursor;
            this.SetStatusStrip(StatusStripDisplay.Processing);
            this.Refresh();

            this.InitializeListViewRenameByMode(ListViewMode.PreView);

            this.ResetFind();

            // previewedFlag is cleared before PreviewRename, and buttonExec is enabled afterwards
            // only if the flag is true by then. Execution therefore needs a preview that has just
            // succeeded.
            this.previewedFlag = false;

            // ソースフォルダー確認
            if (!Directory.Exists(this.comboBoxSourceFolder.Text.Trim()))
            {
                MessageBox.Show("指定されたフォルダー名が正しくありません", Setting.ApplicationName);
                this.listViewRename.BeginUpdate();
                this.listViewRename.Items.Clear();
                this.listViewRename.EndUpdate();
                this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                Cursor.Current = Cursors.Arrow;
                return;
            }

            this.prog.PreviewRename(this.comboBoxSourceFolder.Text.Trim());

            this.listViewRename.ListViewItemSorter = new ListViewItemComparerUnicode(0, 1);

            if (this.listViewRename.SelectedIndices.Count > 0)
            {
                this.listViewRename.SelectedItems[0].Focused = true;
                this.listViewRename.EnsureVisible(this.listViewRename.SelectedIndices[0]);
            }

            this.buttonExec.Enabled = this.previewedFlag;

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(ListViewMode.PreView);

            Cursor.Current = Cursors.Arrow;

            this.listViewRename.Select();
        }

        // リネーム実行
        // 実行は行選択一覧に基づいて実行
        private void ButtonExec_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            this.prog.StoreSelectedTexts();

            if (!this.SaveFileNameEdit())
                return;
            this.SaveColumnWidth();

            // 一覧変更
            this.listViewRename.Enabled = true;
            this.listViewRename.AllowDrop = false;
            this.listViewMode = ListViewMode.Exec;

            this.labelMode.Text = "リネーム実行モード";

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(ListViewMode.Exec);

            this.listViewRename.ContextMenuStrip = this.contextMenuStripCommon;   // コンテキストメニューを切り替えて

            this.InitializeListViewRenameByMode(this.listViewMode);

            // Undoを非表示
            this.buttonUndo.Enabled = false;

            // Undo stays disabled while ExecRename runs. Afterwards it is enabled only if
            // Setting.ExecutedItems holds entries.
            Cursor.Current = Cursors.WaitCursor;
            // リネーム実行
            bool flag = this.prog.ExecRename();

            // 実行結果が正常以外なら後処理
            if (flag)
            {
                // After a successful run, execution is disabled until a new preview. On failure
                // the view reverts to preview mode with execution re-enabled, so the rename can be
                // run again.
                this.buttonExec.Enabled = false;
            }
            else
            {
                // プレビューモードへ
                this.listViewMode = ListViewMode.PreView;
                this.labelMode.Text = "プレビューモード";
                this.buttonExec.Enabled = true;
            }

            // undoの表示
            if (Setting.ExecutedItems.Count > 0)
            {
                this.buttonUndo.Enabled = true;
            }
            else
            {
                this.buttonUndo.Enabled = false;
            }

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(this.listViewMode);

            Cursor.Current = Cursors.Arrow;

            this.listViewRename.Select();
        }
        // 処理を元に戻す
        private void ButtonUndo_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            this.prog.StoreSelectedTexts();

            if (!this.SaveFileNameEdit())
                return;
            this.SaveColumnWidth();

            this.buttonExec.Enabled = false;

            // 一覧変更
            this.listViewRename.Enabled = true;
            this.listViewRename.AllowDrop = false;
            this.listViewMode = ListViewMode.Undo;

            this.labelMode.Text = "元に戻す(Undo)モード";

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(ListViewMode.Undo);

            this.listViewRename.ContextMenuStrip = this.contextMenuStripCommon;   // コンテキストメニューを切り替えて

            Cursor.Current = Cursors.WaitCursor;
            this.SetStatusStrip(StatusStripDisplay.Processing);

            this.InitializeListViewRenameByMode(this.listViewMode);

            this.ResetFind();

            this.previewedFlag = false;

            Application.DoEvents();
            // Button2 makes Cancel the default, so pressing Enter does not undo. On Cancel the
            // list has already been reinitialised for undo mode and nothing is renamed.
            DialogResult r = MessageBox.Show("実行されたリネームを元に戻します。よろしいですか？", Setting.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (r == DialogResult.Cancel)
            {
                this.SetStatusStrip(StatusStripDisplay.DisplayNone);
                Cursor.Current = Cursors.Arrow;
                return;
            }
            
            this.buttonUndo.Enabled = false;

            // ボタンの状態をアップデート
            this.SetAllButtonBackColor(ListViewMode.Undo);

            // Entries left in Setting.ExecutedItems after ExecUndo keep the undo button enabled,
            // so the remaining items can be tried again.
            Cursor.Current = Cursors.WaitCursor;
            // リネーム実行
            this.prog.ExecUndo();
            // 元に戻せなかったものは再度実行できる
            this.buttonUndo.Enabled = Setting.ExecutedItems.Count > 0;

            Cursor.Current = Cursors.Arrow;
        }

        // 一覧の検索デリゲート
        private void ButtonFind_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            Color backColor = Color.LemonChiffon;
            // Search words are split on ASCII and full-width spaces, and every word must occur in
            // the mode's column, ignoring case. For 'abc 12', a row 'x_ABC_123' matches while
            // 'abc_45' does not. Text made only of spaces gives no words, and All then matches
            // every row.
            string[] findWords = this.comboBoxFind.Text.Split(new Char[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries);
            string itemText1 = "";
            string itemText2 = "";

            if (this.listViewRename.Items.Count == 0)
                return;

            if (string.IsNullOrEmpty(this.comboBoxFind.Text))
                return;

            // foundItems is rebuilt in list order, and ButtonPrev_Click and ButtonNext_Click step
            // through it in that order.
            this.foundItems.Clear();

            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            this.listViewRename.BeginUpdate();
            //モード別キー変更
            if (this.listViewMode == ListViewMode.Folder)
            {
                // 2(FileName)
                foreach (ListViewItem lvi in this.listViewRename.Items)
                {
                    lvi.Selected = false;
                    // Folder mode searches column 2, the file name.
                    itemText1 = lvi.SubItems[2].Text;
                    if (findWords.All(s => itemText1.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    {
                        lvi.BackColor = backColor;
                        lvi.Selected = true;
                        foundItems.Add(lvi);
                    }
                    else
                        lvi.BackColor = Color.White;
                }
            }
            else if (this.listViewMode == ListViewMode.FileNameEdit)
            {
                // 0(text)
                foreach (ListViewItem lvi in this.listViewRename.Items)
                {
                    lvi.Selected = false;
                    // Edit mode searches the item text, which is the name being edited.
                    itemText1 = lvi.Text;
                    if (findWords.All(s => itemText1.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    {
                        lvi.BackColor = backColor;
                        lvi.Selected = true;
                        foundItems.Add(lvi);
                    }
                    else
                        lvi.BackColor = Color.White;
                }
            }
            else
            {
                // 2(SourceFileName)or3(DestFileName)
                int col_sf = 2;
                int col_df = 3;

                foreach (ListViewItem lvi in this.listViewRename.Items)
                {
                    lvi.Selected = false;
                    itemText1 = lvi.SubItems[col_sf].Text;
                    itemText2 = lvi.SubItems[col_df].Text;
                    // In the other modes a word counts if it occurs in column 2 or column 3, and
                    // each word may be found in a different column.
                    if (findWords.All(s => itemText1.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0
                                    || itemText2.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    {
                        lvi.BackColor = backColor;
                        lvi.Selected = true;
                        foundItems.Add(lvi);
                    }
                    else
                        lvi.BackColor = Color.White;
                }
            }

            if (foundItems.Count > 0)
            {
                // The first hit is focused and scrolled into view, and the label shows the count
                // with thousands separators.
                this.listViewRename.Items[foundItems[0].Index].Focused = true;
                this.listViewRename.EnsureVisible(foundItems[0].Index);
            }
            this.listViewRename.EndUpdate();
            Application.DoEvents();
            Setting.UIEventEnable = true;
            Cursor.Current = Cursors.Arrow;

            this.labelFind.Text = foundItems.Count.ToString("#,##0") + "件一致";

            this.listViewRename.Select();
        }

        // 一覧の検索デリゲート(クリア)
        private void ButtonClearFind_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            this.comboBoxFind.Text = "";

            // Only rows in foundItems had their colour changed, so only they are reset to white;
            // the selection is left as it is.
            if (foundItems.Count == 0)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            Setting.UIEventEnable = false;

            this.listViewRename.BeginUpdate();
            foreach (ListViewItem lvi in this.foundItems)
            {
                lvi.BackColor = Color.White;
            }
            this.foundItems.Clear();
            this.listViewRename.EndUpdate();
            Application.DoEvents();
            Setting.UIEventEnable = true;
            Cursor.Current = Cursors.Arrow;

            this.labelFind.Text = "";

            this.listViewRename.Select();
        }

        /// <summary>
        /// Moves focus to the previous search hit, wrapping from the first hit to the last. When
        /// the focused row is not itself a hit, the nearest hit above it is chosen. With hits at
        /// rows 3, 8 and 15 and focus on row 10, row 8 is picked. With focus on row 2 no hit is
        /// above, so row 15 is used. If no row is focused, the first hit is chosen.
        /// </summary>
        private void ButtonPrev_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            int focusedIndex = -1;
            int index = -1;

            if (foundItems.Count == 0)
                return;

            Setting.UIEventEnable = false;

            this.listViewRename.BeginUpdate();
            this.listViewRename.Select();

            // Clearing the selection first leaves only the chosen hit selected.
            ClearRowsSelection();

            if (foundItems.Count == 1)
            {
                foundItems[0].Focused = true;
                foundItems[0].Selected = true;
                this.listViewRename.EnsureVisible(foundItems[0].Index);
            }
            else
            {
                if (this.listViewRename.FocusedItem == null)
                {
                    foundItems[0].Focused = true;
                    foundItems[0].Selected = true;
                    this.listViewRename.EnsureVisible(foundItems[0].Index);
                }
                else
                {
                    focusedIndex = this.foundItems.IndexOf(this.listViewRename.FocusedItem);
                    if (focusedIndex < 0)
                    {
                        index = this.listViewRename.FocusedItem.Index;
                        for (int i = this.foundItems.Count - 1; i >= 0; i--)
                        {
                            if (this.foundItems[i].Index < index)
                            {
                                focusedIndex = i;
                                break;
                            }
                        }
                        if (focusedIndex >= 0)
                        {
                            foundItems[focusedIndex].Focused = true;
                            foundItems[focusedIndex].Selected = true;
                            this.listViewRename.EnsureVisible(foundItems[focusedIndex].Index);
                        }
                        else
                        {
                            foundItems[foundItems.Count - 1].Focused = true;
                            foundItems[foundItems.Count - 1].Selected = true;
                            this.listViewRename.EnsureVisible(foundItems[foundItems.Count - 1].Index);
                        }
                    }
                    else if (focusedIndex == 0)
                    {
                        foundItems[foundItems.Count - 1].Focused = true;
                        foundItems[foundItems.Count - 1].Selected = true;
                        this.listViewRename.EnsureVisible(foundItems[foundItems.Count - 1].Index);
                    }
                    else
                    {
                        foundItems[focusedIndex - 1].Focused = true;
                        foundItems[focusedIndex - 1].Selected = true;
                        this.listViewRename.EnsureVisible(foundItems[focusedIndex - 1].Index);
                    }
                }
            }

            this.listViewRename.EndUpdate();
            Application.DoEvents();
            Setting.UIEventEnable = true;

        }

        /// <summary>
        /// Works like ButtonPrev_Click but moves forward. With hits at rows 3, 8 and 15 and focus
        /// on row 10, row 15 is picked. Focus on row 20, or on the last hit, wraps to row 3.
        /// </summary>
        private void ButtonNext_Click(object sender, EventArgs e)
        {
            if (!Setting.UIEventEnable)
                return;

            int focusedIndex = -1;
            int index = -1;
            
            if (foundItems.Count == 0)
                return;

            Setting.UIEventEnable = false;

            this.listViewRename.BeginUpdate();
            this.listViewRename.Select();

            ClearRowsSelection();

            if (foundItems.Count == 1)
            {
                foundItems[0].Focused = true;
                foundItems[0].Selected = true;
                this.listViewRename.EnsureVisible(foundItems[0].Index);
            }
            else
            {
                if (this.listViewRename.FocusedItem == null)
                {
                    foundItems[0].Focused = true;
                    foundItems[0].Selected = true;
                    this.listViewRename.EnsureVisible(foundItems[0].Index);
                }
                else
                {
                    focusedIndex = this.foundItems.IndexOf(this.listViewRename.FocusedItem);
                    if (focusedIndex < 0)
                    {
                        index = this.listViewRename.FocusedItem.Index;
                        for (int i = 0; i < this.foundItems.Count; i++)
                        {
                            if (this.foundItems[i].Index > index)
                            {
                                focusedIndex = i;
                                break;
                            }
                        }
                        if (focusedIndex >= 0)
                        {
                            this.foundItems[focusedIndex].Focused = true;
                            this.foundItems[focusedIndex].Selected = true;
                            this.listViewRename.EnsureVisible(foundItems[focusedIndex].Index);
                        }
                        else
                        {
                            this.foundItems[0].Focused = true;
                            this.foundItems[0].Selected = true;
                            this.listViewRename.EnsureVisible(this.foundItems[0].Index);
                        }
                    }
                    else if (focusedIndex == this.foundItems.Count - 1)
                    {
                        this.foundItems[0].Focused = true;
                        this.foundItems[0].Selected = true;
                        this.listViewRename.EnsureVisible(foundItems[0].Index);
                    }
                    else
                    {
                        this.foundItems[focusedIndex + 1].Focused = true;
                        this.foundItems[focusedIndex + 1].Selected = true;
                        this.listViewRename.EnsureVisible(foundItems[focusedIndex + 1].Index);
                    }
                }
            }

            this.listViewRename.EndUpdate();
            Application.DoEvents();
            Setting.UIEventEnable = true;
        }

        /// <summary>
        /// Clears the search box, the hit list and the count label; row colours are not reset here.
        /// </summary>
        private void ResetFind()
        {
            this.comboBoxFind.Text = "";
            this.foundItems.Clear();
            this.labelFind.Text = "";
        }

        // 一覧選択解除
        private void ClearRowsSelection()
        {
            // The selected indices are copied first because clearing Selected while enumerating
            // SelectedIndices would change that collection during the loop.
            int count = this.listViewRename.SelectedIndices.Count;
            int[] srcSelectedIndexes = new int[count];
            this.listViewRename.SelectedIndices.CopyTo(srcSelectedIndexes, 0);

            for (int i = 0; i < srcSelectedIndexes.Length; i++)
            {
                this.listViewRename.Items[srcSelectedIndexes[i]].Selected = false;
            }
        }

        private void ComboBoxFind_Resize(object sender, EventArgs e)
        {
            this.comboBoxFind.Select(0, 0);
        }
        private void ComboBoxFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter first records the text in the search history and then runs the search with a
            // placeholder sender.
            if (e.KeyCode == Keys.Return)
            {
                this.FindValidate();
                this.ButtonFind_Click(new object(), new EventArgs());
            }
        }

        private void ComboBoxFind_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FindValidate();
        }

        // 検索ワード決定
        internal void FindValidate()
        {
            // Keeps the search history the same way SourceFolderValidate keeps the folder history:
            // the text moves to the front of Setting.info.FindSets with case-insensitive
            // de-duplication, capped at 30 entries. Unlike the folder history, the text is not
            // trimmed and there is no re-entry guard.
            Setting.findText = this.comboBoxFind.Text;
            if (Setting.findText != "")
            {
                if (Setting.info.FindSets.Contains(Setting.findText, StringComparer.CurrentCultureIgnoreCase))
                {
                    Setting.info.FindSets.RemoveAll(findText => findText.Equals(Setting.findText, StringComparison.CurrentCultureIgnoreCase));
                    Setting.info.FindSets.Insert(0, Setting.findText);
                }
                else
                {
                    Setting.info.FindSets.Insert(0, Setting.findText);

                    // 一定数以上あれば削除
                    while (Setting.info.FindSets.Count > 30)
                    {
                        Setting.info.FindSets.RemoveAt(30);
                    }
                }
                // 表示の更新
                this.comboBoxFind.Text = "";
                // Text is blanked before the items are reloaded and restored afterwards, with the
                // caret put back at the start.
                this.comboBoxFind.Items.Clear();
                this.comboBoxFind.Items.AddRange(Setting.info.FindSets.ToArray());
                this.comboBoxFind.Text = Setting.findText;
                this.comboBoxFind.Select(0, 0);
            }
        }

#endregion

    }
}
