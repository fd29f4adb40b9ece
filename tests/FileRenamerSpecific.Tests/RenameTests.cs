/*
 * Drives the main window through the Ui helper to check the preview, enable and disable, rename
 * and undo flow. Most tests call Prepare, which builds a folder of files whose numbers clash in
 * different ways with a pasted list of names and then clicks preview, so each preview row shows
 * one case. Assertions read the list view columns directly: column 0 holds the mark and status, 2
 * the old file name, 3 the new name, and 5 a text that every □ row carries. Counters and settings
 * live in static Setting members, which Ui.Start resets for each run.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileRenamerSpecific.Tests
{
    public class RenameTests
    {
        /// <summary>
        /// Each file is built to hit one case: abc-001 and both def-002 files pair cleanly, and the
        /// two ghi-003 files share one new name. JKL-004 already has its new name, mno-005 and
        /// MNO-005 differ only in case, and pqr-006 matches two listed names. zzz-999 matches no
        /// listed name and STU-007 matches no file. The folder is set only after the files exist,
        /// and preview is clicked last.
        /// </summary>
        private static void Prepare(Ui ui)
        {
            ui.MakeFile("abc-001 old.mp4");
            ui.MakeFile("def-002.jpg");
            ui.MakeFile("def-002.png");
            ui.MakeFile("ghi-003 a.mp4");
            ui.MakeFile("ghi-003 b.mp4");
            ui.MakeFile("JKL-004 Same.txt");
            ui.MakeFile("mno-005 x.txt");
            ui.MakeFile("MNO-005 Target.txt");
            ui.MakeFile("pqr-006.avi");
            ui.MakeFile("zzz-999 not listed.txt");
            ui.SetFolder(ui.Folder);
            ui.AddNames("ABC-001 New Title", "DEF-002 Two", "GHI-003 Three", "JKL-004 Same", "MNO-005 Target",
                        "PQR-006 A", "PQR-006 B", "STU-007 Nothing");
            ui.Click("buttonPreview");
        }

        /// <summary>
        /// Finds the one row whose column 2 is the given old file name and returns its column 0;
        /// Single throws if the name is on no row or on several, so this also checks that the file
        /// appears exactly once.
        /// </summary>
        private static string Status(Ui ui, string pre) =>
            ui.Form.listViewRename.Items.Cast<ListViewItem>().Single(item => item.SubItems[2].Text == pre).Text;

        [Fact]
        public void PreviewPairsFilesWithListNamesAndExplainsEachRow()
        {
            Ui.Run(ui =>
            {
                Prepare(ui);
                Assert.Equal(ListViewMode.PreView, ui.Form.listViewMode);
                Assert.Equal("■　可", Status(ui, "abc-001 old.mp4"));
                Assert.Equal("■　可", Status(ui, "def-002.jpg"));
                Assert.Equal("■　可", Status(ui, "def-002.png"));
                // ghi-003 and pqr-006 get different marks, Ｐ and ｐ, yet the enable test shows both
                // refused with the same reason text.
                Assert.Equal("□　Ｐ", Status(ui, "ghi-003 a.mp4"));
                Assert.Equal("□　同", Status(ui, "JKL-004 Same.txt"));
                Assert.Equal("□　既", Status(ui, "mno-005 x.txt"));
                Assert.Equal("□　ｐ", Status(ui, "pqr-006.avi"));
                // zzz-999 has no listed name, so it gets no row at all.
                Assert.DoesNotContain("zzz-999 not listed.txt", ui.Rows(2));
                // STU-007 has no file, so its row is found by the new name in column 3, and its
                // columns 1 and 2 are empty.
                var nothing = ui.Form.listViewRename.Items.Cast<ListViewItem>().Single(item => item.SubItems[3].Text == "STU-007 Nothing");
                Assert.Equal(new[] { "□　報", "", "" }, new[] { nothing.SubItems[0].Text, nothing.SubItems[1].Text, nothing.SubItems[2].Text });

                // The old file's extension is appended to the listed name, so abc-001 old.mp4
                // becomes ABC-001 New Title.mp4. Rows(2) keeps the row order, so its index
                // addresses the same row in Items.
                Assert.Equal("ABC-001 New Title.mp4", ui.Form.listViewRename.Items[ui.Rows(2).ToList().IndexOf("abc-001 old.mp4")].SubItems[3].Text);
                Assert.All(ui.Form.listViewRename.Items.Cast<ListViewItem>().Where(item => item.Text.StartsWith("□")),
                    item => Assert.NotEqual("", item.SubItems[5].Text));
                // Only the three ■ rows count as renamable: abc-001 and the two def-002 files. The
                // status line then reports 10 rows with 3 renamable, and exec is enabled.
                Assert.Equal(3, Setting.renamableCount);
                Assert.Equal("10件（3件リネーム可能）", ui.Form.statusLabelMessage.Text);
                Assert.True(ui.Get<Button>("buttonExec").Enabled);
            });
        }

        [Fact]
        public void ExtensionCaseAndMkvOptionShapeTheNameAfter()
        {
            Ui.Run(ui =>
            {
                // Lower-case extensions together with the mkv option keep both parts of the
                // extension MKV.PART and lower them, giving ABC-001 New.mkv.part.
                Setting.info.ExtensionCase = StringCase.ToLower;
                Setting.info.ExtensionTreatMkv = true;
                ui.MakeFile("abc-001 old.MKV.PART");
                ui.SetFolder(ui.Folder);
                ui.AddNames("ABC-001 New");
                ui.Click("buttonPreview");
                Assert.Equal(new[] { "ABC-001 New.mkv.part" }, ui.Rows(3));
            });
        }

        [Fact]
        public void RowsAreEnabledAndDisabledOnlyWhereTheRulesAllow()
        {
            Ui.Run(ui =>
            {
                Prepare(ui);
                // Index of the row with the given old name, read again on each call.
                int Index(string pre) => ui.Rows(2).ToList().IndexOf(pre);

                ui.Select(Index("abc-001 old.mp4"));
                // Disabling the checked abc-001 row drops the renamable count from 3 to 2.
                // Enabling it restores ■, and enabling a row that is already checked only shows a
                // message.
                ui.Click("ToolStripMenuItemRenameDisable");
                Assert.Equal("□　可", Status(ui, "abc-001 old.mp4"));
                Assert.Equal(2, Setting.renamableCount);
                ui.Click("ToolStripMenuItemRenameEnable");
                Assert.Equal("■　可", Status(ui, "abc-001 old.mp4"));
                ui.Click("ToolStripMenuItemRenameEnable");
                Assert.Equal("既に有効になっています", ui.LastMessage);

                // Selects one row and tries to enable it, then checks that a message with the
                // given reason appears and that the row stays □.
                void Refused(string pre, string reason)
                {
                    ui.Select(Index(pre));
                    ui.Click("ToolStripMenuItemRenameEnable");
                    Assert.Equal("有効にできませんでした" + reason, ui.LastMessage);
                    Assert.StartsWith("□", ui.Form.listViewRename.Items[Index(pre)].Text);
                }
                // pqr-006 and ghi-003 are refused with the same reason text, while JKL-004 and
                // mno-005 each get their own. The STU-007 row is found by its empty old name.
                Refused("pqr-006.avi", "\n（リネーム後ファイル名の'記号番号'が重複している）");
                Refused("ghi-003 a.mp4", "\n（リネーム後ファイル名の'記号番号'が重複している）");
                Refused("JKL-004 Same.txt", "\n（リネーム前と後のファイル名が同じ）");
                Refused("mno-005 x.txt", "\n（リネーム前ファイル名が重複している）");
                Refused("", "\n（フォルダー名が未指定）");

                // Selecting every row and disabling affects only the three checked rows, so the
                // message counts 3 and exec is turned off. Enabling all rows re-checks the same 3
                // while the refused rows stay □, so the status line is back to 10 with 3.
                ui.Select(Enumerable.Range(0, ui.Rows().Length).ToArray());
                ui.Click("ToolStripMenuItemRenameDisable");
                Assert.Equal("3件無効にしました", ui.LastMessage);
                Assert.False(ui.Get<Button>("buttonExec").Enabled);
                ui.Click("ToolStripMenuItemRenameEnable");
                Assert.Equal("3件有効にしました", ui.LastMessage);
                Assert.Equal("10件（3件リネーム可能）", ui.Form.statusLabelMessage.Text);
            });
        }

        [Fact]
        public void RenameDoesTheEnabledRowsAndUndoRestoresThem()
        {
            Ui.Run(ui =>
            {
                Prepare(ui);
                // FilesInFolder sorts ordinally, so later listings compare element by element with
                // this one.
                string[] before = ui.FilesInFolder();

                // The first message box that exec opens is answered Cancel, so the mode, the 10
                // rows and the folder contents are left as they were.
                ui.Answers.Enqueue(DialogResult.Cancel);
                ui.Click("buttonExec");
                Assert.Equal(ListViewMode.PreView, ui.Form.listViewMode);
                Assert.Equal(10, ui.Rows().Length);
                Assert.Equal(before, ui.FilesInFolder());

                // One of the three enabled files is removed behind the form's back, so exec shows
                // two ○ rows and one ×. Ordering by s == "○" puts false first, so the × sorts to
                // the front.
                File.Delete(Path.Combine(ui.Folder, "def-002.png"));
                ui.Click("buttonExec");
                Assert.Equal(ListViewMode.Exec, ui.Form.listViewMode);
                Assert.Equal(new[] { "×", "○", "○" }, ui.Rows().OrderBy(s => s == "○").ToArray());
                Assert.Contains("ABC-001 New Title.mp4", ui.FilesInFolder());
                Assert.Contains("DEF-002 Two.jpg", ui.FilesInFolder());
                Assert.DoesNotContain("abc-001 old.mp4", ui.FilesInFolder());
                Assert.True(ui.Get<Button>("buttonUndo").Enabled);
                Assert.False(ui.Get<Button>("buttonExec").Enabled);

                // Undo lists only the two renames that succeeded, puts their files back, empties
                // ExecutedItems and turns undo off.
                ui.Click("buttonUndo");
                Assert.Equal(ListViewMode.Undo, ui.Form.listViewMode);
                Assert.Equal(new[] { "○", "○" }, ui.Rows());
                Assert.Equal(before.Where(name => name != "def-002.png"), ui.FilesInFolder());
                Assert.Empty(Setting.ExecutedItems);
                Assert.False(ui.Get<Button>("buttonUndo").Enabled);

                // a rename that could not be undone is kept, and is undone once its old name is free
                ui.Click("buttonPreview");
                // The second preview finds abc-001 and def-002.jpg renamable again. After exec, a
                // new file takes abc-001's old name, so undo restores only def-002 and keeps the
                // blocked row, leaving undo enabled. Once the blocker is deleted, the next undo
                // handles just that one row.
                ui.Click("buttonExec");
                File.WriteAllText(Path.Combine(ui.Folder, "abc-001 old.mp4"), "in the way");
                ui.Click("buttonUndo");
                Assert.Equal(new[] { "×", "○" }, ui.Rows().OrderBy(s => s == "○").ToArray());
                Assert.True(ui.Get<Button>("buttonUndo").Enabled);
                File.Delete(Path.Combine(ui.Folder, "abc-001 old.mp4"));
                ui.Click("buttonUndo");
                Assert.Equal(new[] { "○" }, ui.Rows());
                Assert.Equal(before.Where(name => name != "def-002.png"), ui.FilesInFolder());
            });
        }

        [Fact]
        public void AnInvalidFolderOrRegexGivesAMessageAndAnEmptyPreview()
        {
            Ui.Run(ui =>
            {
                // A folder that does not exist makes preview show a message and leaves the list
                // empty.
                ui.AddNames("abc-001 one");
                ui.SetFolder(Path.Combine(ui.Folder, "missing"));
                ui.Click("buttonPreview");
                Assert.Equal("指定されたフォルダー名が正しくありません", ui.LastMessage);
                Assert.Empty(ui.Rows());

                ui.SetFolder(ui.Folder);
                Setting.info.UseDefaultRegex = false;
                // "^(" is an unclosed group, so the custom pattern fails to parse: the message
                // comes up, the list stays empty and exec stays disabled.
                Setting.info.OriginalRegexText = "^(";
                ui.Click("buttonPreview");
                Assert.Equal("正規表現が正しくありません。", ui.LastMessage);
                Assert.Empty(ui.Rows());
                Assert.False(ui.Get<Button>("buttonExec").Enabled);
            });
        }

        [Fact]
        public void RowsSelectedInTheListAreSelectedInThePreview()
        {
            Ui.Run(ui =>
            {
                ui.MakeFile("abc-001 old.mp4");
                ui.MakeFile("def-002 old.mp4");
                ui.SetFolder(ui.Folder);
                ui.AddNames("ABC-001 One", "DEF-002 Two");
                // Selects the second name, DEF-002 Two, while the list is in name-edit mode.
                // Preview carries the selection to the row of the file that name pairs with, and
                // returning to name editing carries it back.
                ui.Select(1);
                ui.Click("buttonPreview");
                Assert.Equal(new[] { "def-002 old.mp4" }, ui.Form.listViewRename.SelectedItems.Cast<ListViewItem>().Select(item => item.SubItems[2].Text));
                ui.Click("buttonFileNameEdit");
                Assert.Equal(new[] { "DEF-002 Two" }, ui.Form.listViewRename.SelectedItems.Cast<ListViewItem>().Select(item => item.Text));
            });
        }
    }
}
