/*
 * Drives the file-name edit list through its menu items, key and drag handlers, and label edits,
 * then checks the rows it holds. In the expected values, a row's ID part is the leading match of
 * the active regex, e.g. "abc-001" from "abc-001 one". The tests cover clipboard round trips, the
 * case option, dropped text and files, resets, blank and repeated rows, names that cannot be file
 * names, filling from the folder, sorting, replacing bars, and find.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileRenamerSpecific.Tests
{
    public class FileNameListTests
    {
        [Fact]
        public void AddInsertCutCopyDeleteAndKeysEditTheList()
        {
            Ui.Run(ui =>
            {
                // "DEF_002" keeps its case because the case option has not been changed here.
                ui.AddNames("abc-001 one", "DEF_002 two");
                Assert.Equal(new[] { "abc-001", "DEF_002" }, ui.Rows(1));

                ui.Select(1);
                // The folder part of the clipboard path is dropped, and the row is inserted above
                // the selected row 1.
                Clipboard.SetText(@"C:\dir\GHI-003 three");
                ui.Click("ToolStripMenuItemInsert");
                Assert.Equal(new[] { "abc-001 one", "GHI-003 three", "DEF_002 two" }, ui.Rows());

                ui.Select(0);
                ui.Click("ToolStripMenuItemCopy");
                Assert.Equal("abc-001 one", Clipboard.GetText());

                ui.Select(1);
                ui.Click("ToolStripMenuItemCut");
                Assert.Equal("GHI-003 three", Clipboard.GetText());
                Assert.Equal(new[] { "abc-001 one", "DEF_002 two" }, ui.Rows());

                ui.Select(1);
                ui.Click("ToolStripMenuItemDelete");
                // Delete asks for confirmation first, and the row is removed once the test has
                // answered.
                Assert.Equal("選択した行を削除します。よろしいですか？", ui.LastMessage);
                Assert.Equal(new[] { "abc-001 one" }, ui.Rows());

                ui.AddNames("JKL-004 four");
                // Ctrl+A selects both rows, Ctrl+C joins them with CRLF, and Shift+Delete removes
                // every row with no confirmation message checked.
                ui.Call("ListViewRename_KeyUp", new KeyEventArgs(Keys.Control | Keys.A));
                Assert.Equal(2, ui.Form.listViewRename.SelectedItems.Count);
                ui.Call("ListViewRename_KeyUp", new KeyEventArgs(Keys.Control | Keys.C));
                Assert.Equal("abc-001 one\r\nJKL-004 four", Clipboard.GetText());
                ui.Call("ListViewRename_KeyUp", new KeyEventArgs(Keys.Shift | Keys.Delete));
                Assert.Empty(ui.Rows());
            });
        }

        [Fact]
        public void CaseOptionIsAppliedToTheIDPartOfNewNames()
        {
            Ui.Run(ui =>
            {
                // ToUpper changes only the ID part and trims the outer spaces: "  abc-001 one  "
                // becomes "ABC-001 one".
                Setting.info.String_Case = StringCase.ToUpper;
                ui.AddNames("  abc-001 one  ");
                Assert.Equal(new[] { "ABC-001 one" }, ui.Rows());
                Assert.Equal(new[] { "ABC-001" }, ui.Rows(1));
            });
        }

        [Fact]
        public void DroppedTextAndFilesAreAddedWithoutFolderAndExtension()
        {
            Ui.Run(ui =>
            {
                // Dropped text is split into one row per line, and a dropped file gives its name
                // without folder or extension, so "GHI-003 three.mp4" becomes "GHI-003 three".
                var text = new DataObject(DataFormats.UnicodeText, "abc-001 one\r\nDEF-002 two");
                ui.Call("ListViewRename_DragDrop", new DragEventArgs(text, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                var files = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(ui.Folder, "GHI-003 three.mp4") });
                ui.Call("ListViewRename_DragDrop", new DragEventArgs(files, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(new[] { "abc-001 one", "DEF-002 two", "GHI-003 three" }, ui.Rows());
            });
        }

        [Fact]
        public void ALabelEditUpdatesTheIDPartAndResetRestoresTheFirstName()
        {
            Ui.Run(ui =>
            {
                ui.AddNames("abc-001 one");
                ui.Select(0);
                // An edit recomputes the ID part from the new text, and ResetText goes back to the
                // name the row first had, not to the one before the edit.
                ui.Call("ListViewRename_AfterLabelEdit", new LabelEditEventArgs(0, "XYZ-999 edited"));
                Assert.Equal(new[] { "XYZ-999 edited" }, ui.Rows());
                Assert.Equal(new[] { "XYZ-999" }, ui.Rows(1));

                ui.Click("ToolStripMenuItemResetText");
                Assert.Equal(new[] { "abc-001 one" }, ui.Rows());
                Assert.Equal(new[] { "abc-001" }, ui.Rows(1));
            });
        }

        [Fact]
        public void ANewRowIsEditedInPlaceAndABlankRowIsNotSaved()
        {
            Ui.Run(ui =>
            {
                ui.AddNames("abc-001 one");
                ui.Click("ToolStripMenuItemAddNew");
                // AddNew appends a blank row and InsertNew puts one above the selected row; after
                // a restart the blank row is gone, but the edited one is kept.
                Assert.Equal(new[] { "abc-001 one", "" }, ui.Rows());
                ui.Select(0);
                ui.Click("ToolStripMenuItemInsertNew");
                ui.Call("ListViewRename_AfterLabelEdit", new LabelEditEventArgs(0, "new-010 inserted"));
                Assert.Equal(new[] { "new-010 inserted", "abc-001 one", "" }, ui.Rows());

                ui.Restart();
                Assert.Equal(new[] { "new-010 inserted", "abc-001 one" }, ui.Rows());
            });
        }

        [Fact]
        public void ANameThatCannotBeAFileNameIsRefusedWhenLeavingTheList()
        {
            Ui.Run(ui =>
            {
                // The '?' in row 1 cannot be in a file name, so switching to preview is refused,
                // the list mode stays, and the bad row is selected.
                ui.AddNames("abc-001 one", "abc-002 a?b");
                ui.Click("buttonPreview");
                Assert.StartsWith("ファイル名に使用できない文字が含まれています", ui.LastMessage);
                Assert.Equal(ListViewMode.FileNameEdit, ui.Form.listViewMode);
                Assert.Equal(new[] { 1 }, ui.Form.listViewRename.SelectedIndices.Cast<int>());
            });
        }

        [Fact]
        public void ReclickingTheListButtonDropsBlankAndRepeatedRowsWithAMessage()
        {
            Ui.Run(ui =>
            {
                // Clicking the list button again drops the blank row and "ABC-001 ONE", a repeat
                // of the first row that differs only in case, and the message gives the count of
                // each.
                ui.AddNames("abc-001 one", "ABC-001 ONE");
                ui.Click("ToolStripMenuItemAddNew");
                ui.Click("buttonFileNameEdit");
                Assert.Equal(new[] { "abc-001 one" }, ui.Rows());
                Assert.Contains("空白の行（1件）", ui.LastMessage);
                Assert.Contains("重複する行（1件）", ui.LastMessage);
            });
        }

        [Fact]
        public void NamesOfTheFolderAreAddedOnceWithoutExtension()
        {
            Ui.Run(ui =>
            {
                // Supplement adds folder names that are not in the list yet and whose names have
                // an ID part, without extensions: "no id part" is skipped and "abc-001 one" is not
                // added twice.
                ui.MakeFile("abc-001 one.mp4");
                ui.MakeFile("def-002 two.jpg");
                ui.MakeFile("no id part.txt");
                ui.SetFolder(ui.Folder);
                ui.AddNames("abc-001 one");
                ui.Click("ToolStripMenuItemSupplement");
                Assert.Equal(new[] { "abc-001 one", "def-002 two" }, ui.Rows());
            });
        }

        [Fact]
        public void SortByColumnAndIgnoringTheIDPart()
        {
            Ui.Run(ui =>
            {
                ui.AddNames("b-2 Banana", "c-1 Apple", "a-3 Cherry");
                var list = ui.Form.listViewRename;
                // The first click sorts ascending and the second descending; the header then ends
                // with a sort mark.
                ui.Call("ListViewRename_ColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "a-3 Cherry", "b-2 Banana", "c-1 Apple" }, ui.Rows());
                Assert.EndsWith(Setting.ascendingStr, list.Columns[0].Text);
                ui.Call("ListViewRename_ColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "c-1 Apple", "b-2 Banana", "a-3 Cherry" }, ui.Rows());

                // Sorting on the text after the ID part ranks "Apple", "Banana", "Cherry", so c-1,
                // b-2, a-3 come first. The header loses its sort mark, and a second click reverses
                // the order.
                ui.Click("ToolStripMenuItemOrderByWithoutIDPart");
                Assert.Equal(new[] { "c-1 Apple", "b-2 Banana", "a-3 Cherry" }, ui.Rows());
                Assert.Equal("ファイル名（リネーム後、拡張子を含まない）", list.Columns[0].Text);
                ui.Click("ToolStripMenuItemOrderByWithoutIDPart");
                Assert.Equal(new[] { "a-3 Cherry", "b-2 Banana", "c-1 Apple" }, ui.Rows());
            });
        }

        [Fact]
        public void BarsInIDPartsAreReplacedInTheList()
        {
            Ui.Run(ui =>
            {
                // Only the underscore inside the ID part becomes a hyphen: "one_two" and the
                // second "ghi_003" stay as they are.
                ui.AddNames("abc_001 one_two", "def-002 three", "ghi_003 ghi_003");
                ui.Click("ToolStripMenuItemUtoMBarCTX");
                Assert.Equal(new[] { "abc-001 one_two", "def-002 three", "ghi-003 ghi_003" }, ui.Rows());
                Assert.Equal(new[] { "abc-001", "def-002", "ghi-003" }, ui.Rows(1));
            });
        }

        [Fact]
        public void FindMarksHitsAndPrevNextMoveBetweenThem()
        {
            Ui.Run(ui =>
            {
                ui.AddNames("abc-001 cat", "abc-002 dog", "abc-003 cat dog");
                // Find ignores case. After the history is cleared, validating "cat" leaves it as
                // the only item.
                ui.Get<ComboBox>("comboBoxFind").Text = "CAT";
                ui.Form.FindValidate();
                ui.Get<ComboBox>("comboBoxFind").Items.Clear(); // typed: the box matches no item to it
                ui.Get<ComboBox>("comboBoxFind").Text = "cat";
                ui.Form.FindValidate();
                Assert.Equal(new[] { "cat" }, ui.Get<ComboBox>("comboBoxFind").Items.Cast<string>());
                ui.Click("buttonFind");
                // Rows 0 and 2 contain "cat", so both are counted and selected.
                Assert.Equal("2件一致", ui.Get<Label>("labelFind").Text);
                Assert.Equal(new[] { 0, 2 }, ui.Form.listViewRename.SelectedIndices.Cast<int>());

                ui.Form.listViewRename.Items[0].Focused = true;
                // Next moves on from the focused row 0 to 2 and then wraps back to 0, and Prev
                // wraps back to 2.
                ui.Click("buttonNext");
                Assert.Equal(new[] { 2 }, ui.Form.listViewRename.SelectedIndices.Cast<int>());
                ui.Click("buttonNext");
                Assert.Equal(new[] { 0 }, ui.Form.listViewRename.SelectedIndices.Cast<int>());
                ui.Click("buttonPrev");
                Assert.Equal(new[] { 2 }, ui.Form.listViewRename.SelectedIndices.Cast<int>());

                // Clearing find empties the label and gives every row a white background again.
                ui.Click("buttonClearFind");
                Assert.Equal("", ui.Get<Label>("labelFind").Text);
                Assert.All(ui.Form.listViewRename.Items.Cast<ListViewItem>(), item => Assert.Equal(System.Drawing.Color.White, item.BackColor));
            });
        }
    }
}
