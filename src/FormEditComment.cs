/*
 * Shows a borderless one-line editor laid over the comment label's rectangle and fills it from
 * Setting.CommentText. Enter or losing focus closes the editor and saves the text. Escape or
 * CancelAndClose sets cancelEdit first, so closing saves nothing. Saving writes into the matching
 * regex set held by formOption and refreshes that form's label and tooltip.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
    public partial class FormEditComment : Form
    {
        private System.Drawing.Rectangle rect;
        private FormOption formOption;

        // 編集モードが正常終了でない場合trueになる
        private bool cancelEdit = false;

        public FormEditComment(
            FormOption _formOption, 
            System.Drawing.Rectangle _rect)
        {
            InitializeComponent();
            formOption = _formOption;
            rect = _rect;
        }

        private void FormEditComment_Load(object sender, EventArgs e)
        {
            Bounds = rect; // 元のコメントに重なり、フォームのボーダーやタイトルバーが表示されないように

            textBoxEditComment.Text = Setting.CommentText;
            textBoxEditComment.Select(textBoxEditComment.Text.Length, 0); // 最後にキャレットを移動
        }

        /// <summary>
        /// Lets the owner end editing without saving. The flag must be set before Close so that
        /// FormClosing sees it.
        /// </summary>
        internal void CancelAndClose()
        {
            cancelEdit = true;
            Close();
        }

        private void TextBoxEditComment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                cancelEdit = true;
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                Close(); // formclosingイベント発生
            }
        }

        private void FormEditComment_Deactivate(object sender, EventArgs e)
        {
            Close(); // formclosingイベント発生
        }

        private void FormEditComment_FormClosing(object sender, FormClosingEventArgs e)
        { 
            if (!cancelEdit) // 編集モードが正常終了の場合
            {
                // First throws if no set's Text equals originalRegexText, so the current regex
                // text must name an existing set.
                var hitSet = formOption.originalRegexSets.First(set =>
                    set.Text == formOption.originalRegexText);

                // Empty input and the placeholder label text are both stored as an empty comment,
                // so the placeholder is never saved as a comment.
                if (textBoxEditComment.Text != "" && textBoxEditComment.Text != "コメントなし")
                {
                    hitSet.Comment = textBoxEditComment.Text;
                    formOption.labelOriginalRegexComment.Text = textBoxEditComment.Text;
                    formOption.toolTip1.SetToolTip(formOption.labelOriginalRegexComment, formOption.labelOriginalRegexComment.Text);
                }
                else
                {
                    hitSet.Comment = "";
                    formOption.labelOriginalRegexComment.Text = "コメントなし";
                    formOption.toolTip1.SetToolTip(formOption.labelOriginalRegexComment, "右クリックで編集メニュー表示");
                }
            }
        }
    }
}
