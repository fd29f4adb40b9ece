/*
 * Drives the main window's list view through its modes. It turns edited rows into PostName entries
 * keyed by their leading ID part, pairs them with a folder's files to build a preview, renames the
 * enabled rows, undoes them and saves settings as JSON. Shared state lives in Setting: PostNames
 * holds the cleaned list, the Selected*Texts lists carry row selection across mode changes, and
 * ExecutedItems keeps successful renames for undo. StoreSelectedTexts must run before the list
 * view is rebuilt, because ListupPostNames and PreviewRename read what it records. ExecRename
 * reads the preview rows by column position, and MoveAndList replaces them with result rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace FileRenamerSpecific
{
    /// <summary>ファイル名編集リストの1件（拡張子を含まない名前と記号番号）</summary>
    internal class PostName
    {
        /// <summary>
        /// IDPartAdj is "" when the name has no ID part at its start.
        /// </summary>
        internal PostName(string fileNameWithoutExtAdj, string idPartAdj)
        {
            FileNameWithoutExtAdj = fileNameWithoutExtAdj;
            IDPartAdj = idPartAdj;
        }

        internal string FileNameWithoutExtAdj { get; }
        internal string IDPartAdj { get; }
    }

    /// <summary>メイン画面のリスト処理、リネーム、設定ファイルの保存</summary>
    internal class Prog
    {
        private readonly FormMain formMain;
        private readonly Methods methods = new Methods();

        // 設定ファイルをインストールフォルダーへコピーした後は、終了時に上書きしない
        private bool infCopiedToApplicationFolder = false;

        internal Prog(FormMain form)
        {
            formMain = form;
        }

        /// <summary>
        /// Every list operation here works on the main form's single list view, whose columns
        /// change meaning with formMain.listViewMode.
        /// </summary>
        private ListView ListView => formMain.listViewRename;

        #region ファイル名編集リスト

        /// <summary>リストの名前（拡張子なし）を整える：前後の空白を除き、記号番号を抜き出す</summary>
        /// <param name="applyStringCase">trueのとき記号番号を設定の大文字・小文字に変換する</param>
        internal PostName GetPostName(string fileNameWithoutExt, Regex idPartRegex, bool applyStringCase)
        {
            string name = fileNameWithoutExt.Trim();
            Match match = idPartRegex?.Match(name);
            // The ID part counts only when the regex matches at position 0 of the trimmed name; a
            // null regex, no match or a later match give an empty ID part and the trimmed name
            // unchanged.
            if (match == null || !match.Success || match.Index != 0)
            {
                return new PostName(name, "");
            }

            string idPart = applyStringCase ? ChangeCase(match.Value, Setting.info.String_Case) : match.Value;
            // Only the matched prefix is case-converted: with a regex matching "ab12" and ToUpper,
            // " ab12 Title " becomes "AB12 Title" with ID part "AB12".
            return new PostName(idPart + name.Substring(idPart.Length), idPart);
        }

        private static string ChangeCase(string text, StringCase stringCase)
        {
            // The conversions use the current culture's casing rules.
            if (stringCase == StringCase.ToUpper)
                return text.ToUpper();
            if (stringCase == StringCase.ToLower)
                return text.ToLower();
            return text;
        }

        /// <summary>設定ファイルのリストからPostNamesを作る</summary>
        internal void SetPostNamesFromFileNames()
        {
            // The regex is built once so every saved name is matched against the same pattern; a
            // null regex leaves every ID part empty.
            Regex idPartRegex = methods.GetRegexForIDPart();
            Setting.PostNames = Setting.info.PostFileNameList
                .Select(name => GetPostName(name, idPartRegex, true))
                .ToList();
        }

        /// <summary>リストビューの行からPostNamesを作り直す。取り込めなかった行があればそのメッセージを返す</summary>
        internal string SetPostNamesFromListView(bool applyStringCase)
        {
            Regex idPartRegex = methods.GetRegexForIDPart();
            // Duplicates are judged on the whole adjusted name, ignoring case in the current
            // culture, so of "A01 x" and "a01 X" only the first row is kept.
            var names = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            var postNames = new List<PostName>();
            int blankCount = 0;
            int invalidCount = 0;
            int duplicateCount = 0;

            foreach (ListViewItem item in ListView.Items)
            {
                PostName postName = GetPostName(item.Text, idPartRegex, applyStringCase);
                // Each row falls into exactly one bucket, tested in this order: blank, rejected by
                // regexNotForFilename, duplicate of an earlier kept name, otherwise kept.
                if (postName.FileNameWithoutExtAdj == "")
                    blankCount++;
                else if (Setting.regexNotForFilename.IsMatch(postName.FileNameWithoutExtAdj))
                    invalidCount++;
                else if (!names.Add(postName.FileNameWithoutExtAdj))
                    duplicateCount++;
                else
                    postNames.Add(postName);
            }
            Setting.PostNames = postNames;

            var error = new StringBuilder();
            if (blankCount > 0)
                error.Append($"空白の行（{blankCount}件）を除きました\n");
            if (invalidCount > 0)
                error.Append($"使用不可文字を含む行（{invalidCount}件）を除きました\n");
            if (duplicateCount > 0)
                error.Append($"重複する行（{duplicateCount}件）を除きました\n");
            // Returns "" when nothing was dropped; otherwise one line per reason, so 2 blanks and
            // 1 duplicate give two lines with no trailing newline.
            return error.ToString().TrimEnd('\n');
        }

        /// <summary>リストビューの行を設定ファイルのリストに保存する。保存できない行があればその行番号を返す</summary>
        internal (bool saved, int errorIndex) SetPostFileNameList()
        {
            var list = new List<string>();
            foreach (ListViewItem item in ListView.Items)
            {
                // Names are kept as typed apart from trimming, with no ID-part case conversion.
                string name = item.Text.Trim();
                if (name == "")
                    continue;
                // The first invalid row stops the save: PostFileNameList keeps its old value and
                // the row index is returned so the caller can point at it.
                if (Setting.regexNotForFilename.IsMatch(name))
                {
                    MessageBox.Show("ファイル名に使用できない文字が含まれています\n\n" + name, Setting.ApplicationName);
                    return (false, item.Index);
                }
                // Duplicates that differ only in case are dropped silently, keeping the first
                // spelling.
                if (!list.Contains(name, StringComparer.CurrentCultureIgnoreCase))
                    list.Add(name);
            }
            Setting.info.PostFileNameList = list;
            return (true, -1);
        }

        /// <summary>PostNamesをファイル名編集モードのリストに表示する</summary>
        /// <param name="reselect">trueのとき、モード変更前に選択されていた行を選択する</param>
        internal void ListupPostNames(bool reselect)
        {
            // Edit-mode and preview selections are already plain names; folder-mode texts still
            // carry their extension, so it is stripped to make them comparable.
            var selected = new HashSet<string>(Setting.SelectedPreTexts.Concat(Setting.SelectedPostTexts), StringComparer.CurrentCultureIgnoreCase);
            if (Setting.SelectedFolderTexts.Count > 0)
            {
                Regex extensionRegex = methods.GetRegexForExtension();
                selected.UnionWith(Setting.SelectedFolderTexts.Select(name => extensionRegex.Replace(name, "")));
            }

            ListView.BeginUpdate();
            ListView.Items.Clear();
            // ListViewMirror is rebuilt together with the rows, mapping each item to the name it
            // was created with.
            Setting.ListViewMirror.Clear();
            foreach (PostName postName in Setting.PostNames)
            {
                var item = new ListViewItem(new string[] { postName.FileNameWithoutExtAdj, postName.IDPartAdj });
                ListView.Items.Add(item);
                Setting.ListViewMirror.Add(item, postName.FileNameWithoutExtAdj);
                if (reselect && selected.Contains(postName.FileNameWithoutExtAdj))
                    item.Selected = true;
            }
            // The first selected row gets focus and is scrolled into view so a restored selection
            // is visible.
            if (ListView.SelectedIndices.Count > 0)
            {
                ListView.SelectedItems[0].Focused = true;
                ListView.EnsureVisible(ListView.SelectedIndices[0]);
            }
            ListView.EndUpdate();
        }

        /// <summary>モード変更前に、現在のモードで選択されている行を記録する</summary>
        internal void StoreSelectedTexts()
        {
            // All three lists are cleared first, so only the mode being left contributes
            // selections.
            Setting.SelectedPreTexts.Clear();
            Setting.SelectedPostTexts.Clear();
            Setting.SelectedFolderTexts.Clear();

            Regex extensionRegex = methods.GetRegexForExtension();
            foreach (ListViewItem item in ListView.SelectedItems)
            {
                // In Folder mode column 2 is stored with its extension; in FileNameEdit the row
                // text is the name; in the other modes column 2 is the current file name and
                // column 3 the new one, both stripped of their extension, and an empty column 2
                // marks a list name without a file.
                switch (formMain.listViewMode)
                {
                    case ListViewMode.Folder:
                        Setting.SelectedFolderTexts.Add(item.SubItems[2].Text);
                        break;
                    case ListViewMode.FileNameEdit:
                        Setting.SelectedPostTexts.Add(item.Text.Trim());
                        break;
                    default:
                        if (item.SubItems[2].Text != "")
                            Setting.SelectedPreTexts.Add(extensionRegex.Replace(item.SubItems[2].Text, ""));
                        Setting.SelectedPostTexts.Add(extensionRegex.Replace(item.SubItems[3].Text, ""));
                        break;
                }
            }
        }

        #endregion

        #region プレビュー・リネーム・元に戻す

        /// <summary>フォルダー内のファイルとリストの名前を記号番号で組み合わせて表示する</summary>
        internal void PreviewRename(string folder)
        {
            // Reset before any early return so a failed or canceled preview leaves no renamable
            // rows and previewedFlag false.
            Setting.PreFullPath_Set.Clear();
            Setting.renamableCount = 0;
            Setting.pluralPostIDPart = false;
            formMain.previewedFlag = false;

            Regex idPartRegex = methods.GetRegexForIDPart();
            // Null means the pattern is empty or invalid, and nothing can be paired without it.
            if (idPartRegex == null)
            {
                MessageBox.Show("正規表現が正しくありません。", Setting.ApplicationName);
                formMain.SetStatusStrip(StatusStripDisplay.DisplayNone);
                return;
            }
            Regex extensionRegex = methods.GetRegexForExtension();

            try
            {
                // Blocks until enumeration ends; an enumeration exception is rethrown by
                // FormProgress.ShowDialog and reported here.
                new FormProgress(folder, Setting.info.SearchSubFolder ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("指定されたフォルダーへのアクセスに失敗しました\n\n" + ex.Message, Setting.ApplicationName);
                formMain.SetStatusStrip(StatusStripDisplay.DisplayNone);
                return;
            }
            // The dialog's Cancel button sets this flag, and in that case SourceFileNames was not
            // filled.
            if (Setting.breakAsyncFlag)
            {
                MessageBox.Show("処理を中断しました", Setting.ApplicationName);
                Setting.SourceFileNames.Clear();
                formMain.SetStatusStrip(StatusStripDisplay.DisplayNone);
                return;
            }
            // Copied out and cleared so the shared list does not keep the paths; PreFullPath_Set
            // holds every found file's full path for the existing-name check.
            List<string> files = Setting.SourceFileNames.ToList();
            Setting.SourceFileNames.Clear();
            Setting.PreFullPath_Set.UnionWith(files);

            // 記号番号ごとのリストの名前
            SetPostNamesFromFileNames();
            // Names without an ID part are left out, and names sharing an ID part, ignoring case,
            // form one group so a group larger than 1 can be flagged. The names come from the
            // saved list, not from unsaved list view rows.
            var postNamesByID = Setting.PostNames
                .Where(postName => postName.IDPartAdj != "")
                .GroupBy(postName => postName.IDPartAdj, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(group => group.Key, group => group.ToList(), StringComparer.OrdinalIgnoreCase);

            // 記号番号がリストにあるファイル
            var pairs = new List<(string Folder, string Pre, string Post, string IDPart, int PostNameCount)>();
            foreach (string file in files)
            {
                string fileName = Path.GetFileName(file);
                // The extension is matched on the file name and the ID part on the name without
                // it: with the mkv option, "A01 old.mkv.srt" has extension ".mkv.srt" and its ID
                // part is searched in "A01 old".
                string ext = extensionRegex.Match(fileName).Value;
                Match match = idPartRegex.Match(extensionRegex.Replace(fileName, ""));
                // Files whose ID part is missing, not at the start or absent from the list produce
                // no row at all.
                if (!match.Success || match.Index != 0 || !postNamesByID.TryGetValue(match.Value, out List<PostName> postNames))
                    continue;

                // The new name is the group's first list name plus the file's extension in the
                // configured case: "A01 new" and ".MP4" with ToLower give "A01 new.mp4". The group
                // size is kept for the multiple-names status.
                pairs.Add((Path.GetDirectoryName(file), fileName, postNames[0].FileNameWithoutExtAdj + ChangeCase(ext, Setting.info.ExtensionCase), postNames[0].IDPartAdj, postNames.Count));
            }
            // Counts how many files would end at the same full path, ignoring case, to detect two
            // files renamed onto one name.
            var postPathCount = pairs.GroupBy(pair => Path.Combine(pair.Folder, pair.Post), StringComparer.OrdinalIgnoreCase).ToDictionary(group => group.Key, group => group.Count(), StringComparer.OrdinalIgnoreCase);

            var items = new List<ListViewItem>();
            foreach (var pair in pairs)
            {
                string postPath = Path.Combine(pair.Folder, pair.Post);
                string status;
                string comment;
                // The first failing test sets the status, in this order: several list names for
                // the ID part, name unchanged, target already exists, target shared with another
                // file. Only rows that pass all four are marked ■ and counted.
                if (pair.PostNameCount > 1)
                {
                    status = "□　ｐ";
                    comment = "リストに同じ記号番号の名前が複数あります";
                }
                else if (pair.Pre.Equals(pair.Post, StringComparison.CurrentCultureIgnoreCase))
                {
                    status = "□　同";
                    comment = "リネーム前と後のファイル名が同じです";
                }
                else if (Setting.PreFullPath_Set.Contains(postPath))
                {
                    status = "□　既";
                    comment = "リネーム後と同じ名前のファイルがあります";
                }
                else if (postPathCount[postPath] > 1)
                {
                    status = "□　Ｐ";
                    comment = "リネーム後のファイル名が重複しています";
                    Setting.pluralPostIDPart = true;
                }
                else
                {
                    status = "■　可";
                    comment = "";
                }
                if (status.StartsWith("■"))
                    Setting.renamableCount++;
                items.Add(new ListViewItem(new string[] { status, pair.Folder, pair.Pre, pair.Post, pair.IDPart, comment }));
            }

            // どのファイルにもマッチしなかったリストの名前
            var matchedIDParts = new HashSet<string>(pairs.Select(pair => pair.IDPart), StringComparer.OrdinalIgnoreCase);
            // List names without an ID part never appear in matchedIDParts, so they are always
            // listed here, along with names whose ID part matched no file.
            foreach (PostName postName in Setting.PostNames.Where(postName => !matchedIDParts.Contains(postName.IDPartAdj)))
            {
                items.Add(new ListViewItem(new string[] { "□　報", "", "", postName.FileNameWithoutExtAdj, postName.IDPartAdj, "記号番号が一致するファイルがありません" }));
            }

            // モード変更前に選択されていた行を選択
            foreach (ListViewItem item in items)
            {
                // Selection is restored by comparing extension-less names with the texts from
                // StoreSelectedTexts; folder-mode texts are compared whole and ordinally.
                string pre = extensionRegex.Replace(item.SubItems[2].Text, "");
                string post = extensionRegex.Replace(item.SubItems[3].Text, "");
                item.Selected = (pre != "" && Setting.SelectedPreTexts.Contains(pre, StringComparer.CurrentCultureIgnoreCase))
                             || Setting.SelectedPostTexts.Contains(post, StringComparer.CurrentCultureIgnoreCase)
                             || Setting.SelectedFolderTexts.Contains(item.SubItems[2].Text);
            }

            ListView.BeginUpdate();
            ListView.Items.AddRange(items.ToArray());
            ListView.EndUpdate();

            // Execution is allowed only when at least one row is renamable.
            formMain.previewedFlag = Setting.renamableCount > 0;

            formMain.SetStatusStrip(StatusStripDisplay.DisplayNone);
            // "#,##0" adds group separators, so 1234 rows with 56 renamable read
            // "1,234件（56件リネーム可能）" in a culture that groups with commas.
            formMain.statusLabelMessage.Text = $"{ListView.Items.Count.ToString("#,##0")}件"
                                             + $"（{Setting.renamableCount.ToString("#,##0")}件リネーム可能）";
        }

        /// <summary>プレビューで有効（■）な行をリネームする。キャンセルしたときfalse</summary>
        internal bool ExecRename()
        {
            if (MessageBox.Show("リネームを実行します。よろしいですか？", Setting.ApplicationName,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
            {
                return false;
            }

            // Only rows marked ■ are executed; columns 1 to 4 hold folder, current name, new name
            // and ID part in the order PreviewRename writes them, so that layout and the ■ marker
            // must stay in step.
            var targets = ListView.Items.Cast<ListViewItem>()
                .Where(item => item.SubItems[0].Text.StartsWith("■"))
                .Select(item => (item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text))
                .ToList();

            // Only successful renames are appended, and they accumulate across executions until
            // undone.
            Setting.ExecutedItems.AddRange(MoveAndList(targets, false, "リネームしました"));

            Setting.renamableCount = 0;
            formMain.previewedFlag = false;
            return true;
        }

        /// <summary>実行したリネームを新しいものから元に戻す。元に戻せなかったものは残す</summary>
        internal void ExecUndo()
        {
            // Undone newest first so chains reverse correctly: after A→B and then B→C, C returns
            // to B before B returns to A. Entries moved back are removed by tuple value, and
            // failed ones stay for another attempt.
            var undone = MoveAndList(Enumerable.Reverse(Setting.ExecutedItems).ToList(), true, "元に戻しました");
            Setting.ExecutedItems.RemoveAll(undone.Contains);
        }

        /// <summary>ファイルをリネーム前→後（undoのときは後→前）に移動し、結果を一覧に表示する。成功したものを返す</summary>
        private List<(string Folder, string PreFileName, string PostFileName, string IDPart)> MoveAndList(
            List<(string Folder, string PreFileName, string PostFileName, string IDPart)> renames, bool undo, string doneText)
        {
            var done = new List<(string Folder, string PreFileName, string PostFileName, string IDPart)>();
            var items = new List<ListViewItem>();
            foreach (var rename in renames)
            {
                // Both paths share one folder, so a rename never moves a file to another
                // directory.
                string pre = Path.Combine(rename.Folder, rename.PreFileName);
                string post = Path.Combine(rename.Folder, rename.PostFileName);
                string error = null;
                try
                {
                    // Undo swaps source and destination. File.Move throws when the destination
                    // exists or the source is missing; that row is then marked × with the message
                    // in the comment column, and the batch continues.
                    File.Move(undo ? post : pre, undo ? pre : post);
                    done.Add(rename);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                items.Add(new ListViewItem(new string[] { error == null ? "○" : "×", rename.Folder, rename.PreFileName, rename.PostFileName, rename.IDPart, error ?? "" }));
            }

            ListView.BeginUpdate();
            // The result rows replace whatever the list showed, so preview rows are gone after
            // execution or undo.
            ListView.Items.Clear();
            ListView.Items.AddRange(items.ToArray());
            ListView.EndUpdate();

            // Each input produces exactly one row, so rows minus successes is the failure count.
            int errorCount = items.Count - done.Count;
            formMain.SetStatusStrip(StatusStripDisplay.DisplayNone);
            formMain.statusLabelMessage.Text = $"{done.Count.ToString("#,##0")}件{doneText}"
                                             + (errorCount > 0 ? $"（{errorCount.ToString("#,##0")}件失敗）" : "");
            return done;
        }

        #endregion

        #region 設定ファイル

        /// <summary>設定ファイルを保存する</summary>
        internal void SaveInfo()
        {
            // After the settings file has been copied into the application folder, no save happens
            // for the rest of the run.
            if (infCopiedToApplicationFolder)
            {
                return;
            }
            // Bounds are read at save time, so this must run while formMain still has its final
            // position.
            Setting.info.FormMainRect = formMain.Bounds;
            try
            {
                // Replaces the file in the application folder, since append is false, with the
                // whole Info object as indented JSON.
                using (var sw = new StreamWriter(Path.Combine(Setting.ApplicationFolder, Setting.InfFileName), false, Encoding.UTF8))
                {
                    new JsonSerializer { Formatting = Formatting.Indented }.Serialize(sw, Setting.info);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("設定ファイルの保存に失敗しました。\n\n" + ex.Message, Setting.ApplicationName);
            }
        }

        /// <summary>設定ファイルをデスクトップへ（"ToDesktop"）、またはデスクトップからインストールフォルダーへ（"ToApplicationFolder"）コピーする</summary>
        internal void CopyInf(string direction)
        {
            string applicationFile = Path.Combine(Setting.ApplicationFolder, Setting.InfFileName);
            string desktopFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Setting.InfFileName);
            // Any direction other than "ToDesktop" copies from the desktop to the application
            // folder.
            bool toDesktop = direction == "ToDesktop";
            string source = toDesktop ? applicationFile : desktopFile;
            string destination = toDesktop ? desktopFile : applicationFile;

            if (!File.Exists(source))
            {
                MessageBox.Show("コピーする設定ファイルがありません\n\n" + source, Setting.ApplicationName);
                return;
            }
            if (MessageBox.Show($"設定ファイルを{(toDesktop ? "デスクトップ" : "インストールフォルダー")}にコピーします\n（同名のファイルは上書きされます）\n\nよろしいですか？",
                Setting.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                // Overwrite is true, so an existing file at the destination is replaced.
                File.Copy(source, destination, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("設定ファイルのコピーに失敗しました。\n\n" + ex.Message, Setting.ApplicationName);
                return;
            }
            if (toDesktop)
            {
                MessageBox.Show("設定ファイルをコピーしました\n\n" + destination, Setting.ApplicationName);
            }
            else
            {
                // Later SaveInfo calls now return early, so the copied file stays in place of the
                // current settings.
                infCopiedToApplicationFolder = true;
                MessageBox.Show("設定ファイルをコピーしました\n次回の起動時から使用されます", Setting.ApplicationName);
            }
        }

        /// <summary>このアプリケーションのパスを表示する</summary>
        internal void DisplayApplicationPath()
        {
            MessageBox.Show(Assembly.GetExecutingAssembly().Location, Setting.ApplicationName);
        }

        #endregion
    }
}
