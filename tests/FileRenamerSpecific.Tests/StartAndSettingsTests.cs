/*
 * Checks what the main window shows at a first start and what survives a restart through the
 * settings file kept in Ui.AppFolder. Tests set state through the Ui helper and end the window
 * with Exit or Close so that settings are written. They then call Ui.Start again to build a new
 * window from that file. The broken-file test writes the file before the first start instead.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileRenamerSpecific.Tests
{
    public class StartAndSettingsTests
    {
        [Fact]
        public void FirstStartShowsDefaultsAndTheListMode()
        {
            Ui.Run(ui =>
            {
                // A fresh AppFolder has no settings file, so the first DefaultRegexSets entry
                // fills the regex box and its label. The list opens in name-edit mode with two
                // columns, and no message box is shown.
                Assert.False(File.Exists(Path.Combine(ui.AppFolder, Setting.InfFileName)));
                Assert.Equal(Setting.DefaultRegexSets[0].Text, ui.Form.textBoxRegex.Text);
                Assert.Equal(Setting.DefaultRegexSets[0].Comment, ui.Form.labelRegexComment.Text);
                Assert.Equal(ListViewMode.FileNameEdit, ui.Form.listViewMode);
                Assert.Equal(new[] { "ファイル名（リネーム後、拡張子を含まない）", "記号番号" },
                    ui.Form.listViewRename.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.NotNull(ui.Form.Icon);
                Assert.Empty(ui.Messages);
            });
        }

        [Fact]
        public void WhatIsSetInOneRunIsShownAfterARestart()
        {
            Ui.Run(ui =>
            {
                // The folder is first set in upper case, then the remembered folders are cleared
                // and the real folder is set. After restart, the box therefore holds only the real
                // folder.
                ui.SetFolder(ui.Folder.ToUpperInvariant());
                ui.Form.comboBoxSourceFolder.Items.Clear(); // typed: the box matches no item to it
                ui.SetFolder(ui.Folder);
                ui.Form.checkBoxSearchSubFolder.Checked = true;
                ui.Get<ComboBox>("comboBoxFind").Text = "abc";
                // FindValidate stores abc in the find history, which is checked after the restart.
                ui.Form.FindValidate();
                ui.AddNames("ABC-001 first", "XYZ-002 second");
                // Only the size is checked after the restart, not the location.
                ui.Form.Bounds = new Rectangle(40, 30, 700, 560);

                ui.Click("ToolStripMenuItemExit");
                Assert.True(ui.Form.IsDisposed || !ui.Form.Visible);
                // a settings file that another program holds open for reading is still read
                using (File.Open(Path.Combine(ui.AppFolder, Setting.InfFileName), FileMode.Open, FileAccess.Read, FileShare.Read))
                    ui.Start();

                Assert.Equal(ui.Folder, ui.Form.comboBoxSourceFolder.Text);
                Assert.Equal(new[] { ui.Folder }, ui.Form.comboBoxSourceFolder.Items.Cast<string>());
                Assert.True(ui.Form.checkBoxSearchSubFolder.Checked);
                Assert.Equal(new[] { "abc" }, ui.Get<ComboBox>("comboBoxFind").Items.Cast<string>());
                // Names come back in order, and column 1 holds the number taken from each name.
                Assert.Equal(new[] { "ABC-001 first", "XYZ-002 second" }, ui.Rows());
                Assert.Equal(new[] { "ABC-001", "XYZ-002" }, ui.Rows(1));
                Assert.Equal(new Size(700, 560), ui.Form.Size);
            });
        }

        [Fact]
        public void ABrokenSettingsFileIsReportedAndDefaultsAreUsed()
        {
            Ui.Run(ui =>
            {
                // The invalid JSON is written through beforeStart, before the first window is
                // built, so loading fails at once: the message is shown and the default regex is
                // used.
                Assert.StartsWith("設定ファイルの読み込みに失敗しました。", ui.LastMessage);
                Assert.Equal(Setting.DefaultRegexSets[0].Text, ui.Form.textBoxRegex.Text);
            },
            beforeStart: ui => File.WriteAllText(Path.Combine(ui.AppFolder, Setting.InfFileName), "{ not json"));
        }

        [Fact]
        public void AListWithABlankNameIsDiscardedAtStart()
        {
            Ui.Run(ui =>
            {
                ui.AddNames("ABC-001 first");
                ui.Form.Close();
                // the closing save stores the rows; a blank entry written by hand is discarded whole
                string path = Path.Combine(ui.AppFolder, Setting.InfFileName);
                // The edit relies on the name being stored as the exact JSON string "ABC-001
                // first", and adds a blank " " entry after it in the same array.
                File.WriteAllText(path, File.ReadAllText(path).Replace("\"ABC-001 first\"", "\"ABC-001 first\", \" \""));
                ui.Start();
                Assert.Empty(ui.Rows());
            });
        }
    }
}
