/*
 * Drives the option dialog through the handler set on ui.Dialog, then checks the main form's
 * regex, its comment and the saved settings. Own regexes are typed into a combo box and entered
 * with a reflected Return key press. The tests cover rejected regexes, comments, case options,
 * cancelling, choosing presets, and deleting own regexes, including what remains after a restart.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileRenamerSpecific.Tests
{
    public class OptionTests
    {
        /// <summary>
        /// Casts the found control to T, so a control of another type throws InvalidCastException.
        /// </summary>
        private static T Control<T>(Form form, string name) => (T)Ui.Find(form, name);

        private static void Enter(Form option, string regex)
        {
            var combo = Control<ComboBox>(option, "comboBoxOriginalRegex");
            combo.Text = regex;
            // The private KeyDown handler is called as if Return were pressed in the combo box; if
            // that method is renamed, GetMethod returns null and Invoke throws.
            option.GetType().GetMethod("ComboBoxOriginalRegex_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(option, new object[] { combo, new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void AnOwnRegexWithCommentAndTheCasesAreKept()
        {
            Ui.Run(ui =>
            {
                ui.Dialog = option =>
                {
                    Control<RadioButton>(option, "radioButtonOriginalRegEx").Checked = true;
                    // A regex must start with ^ or \A, and "^(" does not parse; a valid regex with
                    // no comment shows "コメントなし".
                    Enter(option, "abc");
                    Assert.Equal("先頭は^または\\Aでなければなりません", ui.LastMessage);
                    Enter(option, "^(");
                    Assert.Equal("独自正規表現が正しくありません", ui.LastMessage);
                    Enter(option, "^q[0-9]+");
                    Assert.Equal("コメントなし", Control<Label>(option, "labelOriginalRegexComment").Text);

                    // the comment of a typed regex that was not entered yet goes to that regex
                    Control<ComboBox>(option, "comboBoxOriginalRegex").Text = "^[a-z]+#[0-9]+";
                    // The comment goes to the regex typed in the box, even though it was never
                    // entered with Return.
                    Control<ToolStripMenuItem>(option, "ToolStripMenuItemEditComment").PerformClick();
                    var editor = Application.OpenForms.OfType<FormEditComment>().Single();
                    editor.Controls["textBoxEditComment"].Text = "シャープ区切り";
                    editor.Close();

                    Control<RadioButton>(option, "radioButtonMediaCodeCaseLower").Checked = true;
                    Control<RadioButton>(option, "radioButtonExtensionCaseUpper").Checked = true;
                    Control<CheckBox>(option, "checkBoxTreatMkv").Checked = true;
                    Control<Button>(option, "buttonOK").PerformClick();
                };
                ui.Click("buttonOpenOption");
                // OK puts the typed regex and its comment on the main form; they and the case and
                // mkv options are still there after a restart, so "ABC#12" gets the lower-case ID
                // part "abc#12".
                Assert.Equal("^[a-z]+#[0-9]+", ui.Form.textBoxRegex.Text);
                Assert.Equal("シャープ区切り", ui.Form.labelRegexComment.Text);

                ui.Restart();
                Assert.Equal("^[a-z]+#[0-9]+", ui.Form.textBoxRegex.Text);
                Assert.Equal("シャープ区切り", ui.Form.labelRegexComment.Text);
                Assert.Equal(StringCase.ToLower, Setting.info.String_Case);
                Assert.Equal(StringCase.ToUpper, Setting.info.ExtensionCase);
                Assert.True(Setting.info.ExtensionTreatMkv);
                ui.AddNames("ABC#12 name");
                Assert.Equal(new[] { "abc#12" }, ui.Rows(1));
            });
        }

        [Fact]
        public void APresetIsChosenAndAnOwnRegexIsDeleted()
        {
            Ui.Run(ui =>
            {
                ui.Dialog = option =>
                {
                    Control<RadioButton>(option, "radioButtonOriginalRegEx").Checked = true;
                    // Cancel discards the own-regex choice, so the preset still matches "ABC-12",
                    // and the case is unchanged.
                    Control<Button>(option, "buttonCancel").PerformClick();
                };
                ui.Click("buttonOpenOption");
                ui.AddNames("ABC-12 name");
                Assert.Equal(new[] { "ABC-12" }, ui.Rows(1));

                ui.Dialog = option =>
                {
                    Control<RadioButton>(option, "radioButtonMediaCodeCaseUpper").Checked = true;
                    Control<Button>(option, "buttonOK").PerformClick();
                };
                ui.Click("buttonOpenOption");
                // OK with a preset selected shows no message.
                Assert.Empty(ui.Messages);
                Assert.Equal(StringCase.ToUpper, Setting.info.String_Case);

                ui.Dialog = option =>
                {
                    Control<RadioButton>(option, "radioButtonOriginalRegEx").Checked = true;
                    // Delete removes the regex that was entered last, so only "^x[0-9]+" remains,
                    // and it is saved as the only own regex.
                    Enter(option, "^x[0-9]+");
                    Enter(option, "^y[0-9]+");
                    Control<ToolStripMenuItem>(option, "ToolStripMenuItemDelete").PerformClick();
                    Assert.Equal(new[] { "^x[0-9]+" }, Control<ComboBox>(option, "comboBoxOriginalRegex").Items.Cast<string>());
                    Control<Button>(option, "buttonOK").PerformClick();
                };
                ui.Click("ToolStripMenuItemOption");
                Assert.Equal("^x[0-9]+", ui.Form.textBoxRegex.Text);
                Assert.Equal("コメントなし", ui.Form.labelRegexComment.Text);
                ui.Restart();
                Assert.Equal(new[] { "^x[0-9]+" }, Setting.info.OriginalRegexSets.Select(set => set.Text));

                ui.Dialog = option =>
                {
                    // Deleting both own regexes leaves none, so OK is refused with a message, and
                    // the dialog stays open for the preset choice.
                    Control<ToolStripMenuItem>(option, "ToolStripMenuItemDelete").PerformClick();
                    Control<ToolStripMenuItem>(option, "ToolStripMenuItemDelete").PerformClick();
                    Control<Button>(option, "buttonOK").PerformClick();
                    Assert.Equal("正規表現が選択されていません", ui.LastMessage);

                    Control<RadioButton>(option, "radioButtonDefaultRegex").Checked = true;
                    Control<ComboBox>(option, "comboBoxDefaultRegex").SelectedIndex = 3;
                    Control<Button>(option, "buttonOK").PerformClick();
                };
                ui.Click("ToolStripMenuItemOption");
                // Preset index 3 becomes the main form's regex and comment, and the own regex list
                // stays empty.
                Assert.Equal(Setting.DefaultRegexSets[3].Text, ui.Form.textBoxRegex.Text);
                Assert.Equal(Setting.DefaultRegexSets[3].Comment, ui.Form.labelRegexComment.Text);
                Assert.Empty(Setting.info.OriginalRegexSets);
            });
        }
    }
}
