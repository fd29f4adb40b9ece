/*
 * Edits one file name in place with a borderless text box laid over the name cell. Enter or losing
 * focus closes the form and attempts the rename; Escape skips it. FormClosing trims and checks the
 * name, asks before an extension change, calls File.Move within folderNameText, then writes the
 * result into the selected row of formMain's rename list. e.Cancel is never set, so every path
 * ends with the form closed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
    public partial class FormEditFileName : Form
    {
        private Methods methods;

        private System.Drawing.Rectangle rect;
        private FormMain formMain;
        private string folderNameText;
        private string fileNameText;

        // 編集モードが正常終了でない場合true
        private bool cancelProcess = false;
        // Formをクローズ中かどうか
        private bool closing = false; 

        public FormEditFileName(
            FormMain _formMain,
            System.Drawing.Rectangle _rect,
            string _folderNameText,
            string _fileNameText)
        {
            InitializeComponent();
            methods = new Methods();
            formMain = _formMain;
            rect = _rect;
            folderNameText = _folderNameText;
            fileNameText = _fileNameText;
        }

        private void FormEditFileName_Load(object sender, EventArgs e)
        {
            Bounds = rect; // 元のファイル名に重なり、フォームのボーダーやタイトルバーが表示されないように

            textBoxEditFileName.Text = fileNameText;
            // 拡張子付きの場合は拡張子を除いた長さで選択状態にする
            var index = fileNameText.LastIndexOf('.');
            // 拡張子がない場合
            if (index == -1)
            {
                textBoxEditFileName.Select(textBoxEditFileName.Text.Length, 0); // 最後にキャレットを移動
            }
            // 拡張子がある場合は拡張子部分を除いて選択状態にする
            else
            {
                // With "photo.jpg" the last dot is at 5, so only "photo" is selected; with
                // "a.tar.gz" only "a.tar" is selected.
                textBoxEditFileName.Select(0, index);
            }
        }

        private void TextBoxEditFileName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                cancelProcess = true;
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                Close(); // formclosingイベント発生
            }
        }

        private void FormEditFileName_Deactivate(object sender, EventArgs e)
        {
            // The closing flag is set once FormClosing has started, so a Deactivate raised during
            // closing does not call Close again.
            if (!closing) // タスクバーの閉じるボタンからの終了時に2度処理が走るのを防ぐ
            {
                Close(); // formclosingイベント発生
            }
        }

        private void FormEditFileName_FormClosing(object sender, FormClosingEventArgs e)
        {
            // エスケープキー押してキャンセルした場合の処理
            if (cancelProcess)
            {
                return;
            }

            // タスクバーの閉じるから終了時に辿る処理
            if (closing)
            {
                return;
            }

            // Set before any check, because a message box shown below can deactivate the form and
            // re-enter FormClosing, which then returns early.
            closing = true;            

            textBoxEditFileName.Text = textBoxEditFileName.Text.Trim();

            // ファイル名が入力されていない場合
            if (String.IsNullOrWhiteSpace(textBoxEditFileName.Text))
            {
                MessageBox.Show("ファイル名がありません\n編集をキャンセルします", Setting.ApplicationName);
                return;
            }

            // ファイル名の最初に"." の場合
            if (textBoxEditFileName.Text.LastIndexOf('.') == 0)
            {
                // Reached only when the sole dot counted is the first character: ".txt" gives 0
                // and is refused, while "a.txt" (1) and ".a.txt" (2) pass.
                MessageBox.Show("ファイル名が不正です\n編集をキャンセルします", Setting.ApplicationName);
                return;
            }

            // ファイル名変更前と変更後のパス名の拡張子が同じかどうか
            // 拡張子が違う場合：確認メッセージを出して処理を分ける
            if (Path.GetExtension(Path.Combine(folderNameText, textBoxEditFileName.Text))
                != Path.GetExtension(Path.Combine(folderNameText, fileNameText)))
            {
                // Renaming "memo.txt" to "memo.md" prompts here. The default button is Cancel, and
                // choosing it leaves the file untouched.
                if (MessageBox.Show("拡張子が変わっています\nファイル名を変更してよろしいですか？",
                    Setting.ApplicationName,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button2)
                    == DialogResult.Cancel)
                {
                    return;
                }
            }
            // 使用禁止文字が使われているか
            if (Setting.regexNotForFilename.IsMatch(textBoxEditFileName.Text))
            {
                MessageBox.Show("ファイル名に使用不可文字が含まれています\n編集をキャンセルします", Setting.ApplicationName);
                return;
            }

            // ファイル名に変更がなければ何もせず終了
            if (fileNameText == textBoxEditFileName.Text)
            {
                // The comparison is case-sensitive, so a change of letter case alone still reaches
                // File.Move.
                return;
            }

            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Any exception, such as an existing target name, is shown to the user, and the
                // list row is left unchanged.
                File.Move(Path.Combine(folderNameText, fileNameText),
                    Path.Combine(folderNameText, textBoxEditFileName.Text));
            }
            catch (Exception exception)
            {
                MessageBox.Show("リネームに失敗しました\n\n"
                    + exception.Message, Setting.ApplicationName);

                Cursor.Current = Cursors.Arrow;

                return;
            }

            // リネームリストの隣接列を更新
            var fileNameWithoutExt = methods.GetRegexForExtension().Replace(textBoxEditFileName.Text, "");
            // A null regex and a failed match both yield an empty ID part for column 3.
            var idPartRegex = methods.GetRegexForIDPart();
            var idPart = idPartRegex?.Match(fileNameWithoutExt)?.Value;
            idPart = idPart ?? "";
            // Assumes the row being edited is the first selected item.
            formMain.listViewRename.SelectedItems[0].SubItems[2].Text = textBoxEditFileName.Text;
            formMain.listViewRename.SelectedItems[0].SubItems[3].Text = idPart;
            Application.DoEvents();

            Cursor.Current = Cursors.Arrow;
        }
    }
}
