/*
 * Checks the folder view: which files are listed and marked, copying names, replacing bars in real
 * files, renaming one file, and what is passed to Explorer or another program. Files are made in a
 * test folder, the view is filled by clicking buttonFolderView, and each result is checked against
 * the list and the files on disk.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileRenamerSpecific.Tests
{
    public class FolderViewTests
    {
        [Fact]
        public void TheFolderViewMarksFilesWithAnIDPart()
        {
            Ui.Run(ui =>
            {
                // "abc-002.lnk" shows an ID part but still gets ◇, so the ◆ mark needs more than
                // an ID part; the file in "sub" is listed only when searching subfolders is on.
                ui.MakeFile("abc-001 x.mp4");
                ui.MakeFile("abc-002.lnk");
                ui.MakeFile("readme.txt");
                ui.MakeFile(Path.Combine("sub", "def-003 y.mp4"));
                ui.SetFolder(ui.Folder);
                ui.Click("buttonFolderView");
                Assert.Equal(ListViewMode.Folder, ui.Form.listViewMode);
                Assert.Equal(new[] { "abc-001 x.mp4", "abc-002.lnk", "readme.txt" }, ui.Rows(2));
                Assert.Equal(new[] { "◆", "◇", "◇" }, ui.Rows(0));
                Assert.Equal(new[] { "abc-001", "abc-002", "" }, ui.Rows(3));

                ui.Form.checkBoxSearchSubFolder.Checked = true;
                ui.Click("buttonFolderView");
                Assert.Contains("def-003 y.mp4", ui.Rows(2));
            });
        }

        [Fact]
        public void FileNamesAreCopiedWithoutExtension()
        {
            Ui.Run(ui =>
            {
                ui.MakeFile("abc-001 x.mp4");
                ui.MakeFile("abc-002 y.jpg");
                ui.SetFolder(ui.Folder);
                ui.Click("buttonFolderView");
                // Both copy paths remove extensions and join names with CRLF; setting the
                // clipboard to "-" first shows that Ctrl+C really copies again.
                ui.Select(0, 1);
                ui.Click("ToolStripMenuItemCopyFileFo");
                Assert.Equal("abc-001 x\r\nabc-002 y", Clipboard.GetText());
                Clipboard.SetText("-");
                ui.Call("ListViewRename_KeyUp", new KeyEventArgs(Keys.Control | Keys.C));
                Assert.Equal("abc-001 x\r\nabc-002 y", Clipboard.GetText());
            });
        }

        [Fact]
        public void BarsInIDPartsAreReplacedInTheFolder()
        {
            Ui.Run(ui =>
            {
                // Only an underscore inside an ID part is replaced, so two files change:
                // "def-002.mp4" already has a hyphen, and in the third name only the leading
                // "ghi_003" becomes "ghi-003".
                ui.MakeFile("abc_001 x_y.mp4");
                ui.MakeFile("def-002.mp4");
                ui.MakeFile("ghi_003 clip.mp4 ghi_003.mp4");
                ui.SetFolder(ui.Folder);
                ui.Click("buttonFolderView");
                ui.Click("ToolStripMenuItemUtoMBarFo");
                Assert.Equal("2件、置換を行いました", ui.LastMessage);
                Assert.Equal(new[] { "abc-001 x_y.mp4", "def-002.mp4", "ghi-003 clip.mp4 ghi_003.mp4" }, ui.FilesInFolder());
                Assert.Equal(new[] { "abc-001 x_y.mp4", "def-002.mp4", "ghi-003 clip.mp4 ghi_003.mp4" }, ui.Rows(2));
            });
        }

        [Fact]
        public void OneFileIsRenamedInPlace()
        {
            Ui.Run(ui =>
            {
                // Closing the editor applies the new name to the file on disk and to the row, and
                // the ID part is recomputed.
                ui.MakeFile("abc-001 x.mp4");
                ui.SetFolder(ui.Folder);
                ui.Click("buttonFolderView");
                ui.Select(0);
                ui.Click("ToolStripMenuItemRenameFo");
                var editor = Application.OpenForms.OfType<FormEditFileName>().Single();
                editor.Controls["textBoxEditFileName"].Text = "XYZ-009 renamed.mp4";
                editor.Close();
                Assert.Equal(new[] { "XYZ-009 renamed.mp4" }, ui.FilesInFolder());
                Assert.Equal(new[] { "XYZ-009 renamed.mp4" }, ui.Rows(2));
                Assert.Equal(new[] { "XYZ-009" }, ui.Rows(3));

                // with a new extension (.txt), that is confirmed first, then the name is still checked
                foreach (string refused in new[] { "a:b.mp4", "a:b.txt" })
                {
                    // ':' cannot be in a file name, so both edits are refused with the same
                    // message and the file keeps its name; "a:b.txt" also changes the extension,
                    // which is confirmed before the name is checked.
                    ui.Select(0);
                    ui.Click("ToolStripMenuItemRenameFo");
                    editor = Application.OpenForms.OfType<FormEditFileName>().Single(f => f.Visible);
                    editor.Controls["textBoxEditFileName"].Text = refused;
                    editor.Close();
                    Assert.Equal("ファイル名に使用不可文字が含まれています\n編集をキャンセルします", ui.LastMessage);
                    Assert.Equal(new[] { "XYZ-009 renamed.mp4" }, ui.FilesInFolder());
                }
            });
        }

        [Fact]
        public void FoldersAndFilesAreHandedToTheHost()
        {
            Ui.Run(ui =>
            {
                // Two files share the ID part "abc-001", so the name-edit list's open-folder
                // action asks which one. The dialog preselects index 1, and the test picks index 0
                // so that file "x" is selected in Explorer.
                var hostCalls = ui.RecordHostCalls();
                string file = ui.MakeFile("abc-001 x.mp4");
                ui.MakeFile("abc-001 y.mp4");
                ui.SetFolder(ui.Folder);
                ui.Click("buttonOpenFolder");

                ui.Click("buttonFolderView");
                ui.Select(0);
                ui.Click("ToolStripMenuItemOpenFolderFo");
                ui.Click("ToolStripMenuItemOpenFileByProgramFo");

                ui.Click("buttonFileNameEdit");
                ui.AddNames("abc-001 y");
                ui.Select(0);
                ui.Dialog = dialog =>
                {
                    var files = (ListBox)dialog.Controls["listBoxFiles"];
                    Assert.Equal(1, files.SelectedIndex);
                    files.SelectedIndex = 0;
                    ((Button)dialog.Controls["buttonOK"]).PerformClick();
                };
                ui.Click("ToolStripMenuItemOpenFolder");

                // Expected order: the folder itself, then the file selected in Explorer, the "open
                // with" chooser for it, and the file chosen in the dialog.
                Assert.Equal(new[]
                {
                    "explorer.exe " + ui.Folder,
                    "explorer.exe /select," + file,
                    "RUNDLL32.EXE Shell32.dll,OpenAs_RunDLL " + file,
                    "explorer.exe /select," + file,
                }, hostCalls());
            });
        }

        [Fact]
        public void ExecutablesAreNotOpened()
        {
            Ui.Run(ui =>
            {
                // A file with the .exe extension is refused with a message instead of being
                // opened.
                ui.MakeFile("abc-001 setup.exe");
                ui.SetFolder(ui.Folder);
                ui.Click("buttonFolderView");
                ui.Select(0);
                ui.Click("ToolStripMenuItemOpenFileFo");
                Assert.Equal("拡張子が.exeのファイルは開けません", ui.LastMessage);
            });
        }
    }
}
