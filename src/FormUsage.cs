/*
 * Shows the fixed usage text in a read-only, non-wrapping multiline text box and remembers the
 * window's position and size between openings through Setting.info.FormUsageRect. The Load handler
 * applies the stored rectangle, and StartPosition is Manual so that location is used as given. The
 * FormClosing handler writes the current rectangle back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
    /// <summary>使用方法</summary>
    internal class FormUsage : Form
    {
        private TextBox textBoxUsage;

        private const string UsageText =
            "FileRenamerSpecific は、フォルダー内のファイルの名前を、ファイル名編集リストの名前に変更します。\r\n" +
            "ファイルとリストの名前は、名前の先頭の\"記号番号\"（正規表現にマッチする部分）で組み合わされます。\r\n" +
            "\r\n" +
            "1. フォルダー\r\n" +
            "   「...」ボタンで選択するか、入力して Enter キーを押します。「サブフォルダーも対象にする」で下位フォルダーも対象になります。\r\n" +
            "   「フォルダ内一覧」で、フォルダー内のファイルと記号番号を確認できます（◆：記号番号あり）。\r\n" +
            "\r\n" +
            "2. ファイル名編集\r\n" +
            "   リネーム後の名前（拡張子なし）の一覧です。右クリックメニューで、クリップボードからの追加・挿入、新しい行、\r\n" +
            "   切り取り・コピー・削除、フォルダーからのファイル名の追加などができます。テキストやファイルのドロップでも追加できます。\r\n" +
            "   F2 キーまたはダブルクリックで名前を編集します。リストは終了後も保存されます。\r\n" +
            "\r\n" +
            "3. プレビュー\r\n" +
            "   ファイルとリストの名前を記号番号で組み合わせて表示します。■の行がリネームされます（□はリネームされません）。\r\n" +
            "   リネームできない理由はコメント列に表示されます。右クリックメニューで行の有効・無効を切り替えられます。\r\n" +
            "\r\n" +
            "4. リネーム実行\r\n" +
            "   ■の行のファイル名を変更します。失敗した行には×が表示されます。\r\n" +
            "\r\n" +
            "5. 元に戻す\r\n" +
            "   実行したリネームを元に戻します。\r\n" +
            "\r\n" +
            "6. オプション\r\n" +
            "   記号番号の正規表現（プリセットまたは独自正規表現）、記号番号と拡張子の大文字・小文字変換、\r\n" +
            "   \".mkv.[拡張子]\" を拡張子として扱うかどうかを設定します。\r\n";

        internal FormUsage()
        {
            InitializeComponent();
        }

        private void FormUsage_Load(object sender, EventArgs e)
        {
            // A new rectangle is built from the stored location and size; MinimumSize still
            // applies, so a stored size below 400×300 is enlarged.
            Bounds = new Rectangle(Setting.info.FormUsageRect.Location, Setting.info.FormUsageRect.Size);
            // Puts the caret at the start with no text selected.
            textBoxUsage.Select(0, 0);
        }

        private void FormUsage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Restores the normal state first so Location and Size give the normal-window
            // rectangle rather than the maximized or minimized one.
            WindowState = FormWindowState.Normal;
            Setting.info.FormUsageRect = new Rectangle(Location, Size);
        }

        private void InitializeComponent()
        {
            this.textBoxUsage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxUsage
            // 
            this.textBoxUsage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxUsage.Multiline = true;
            this.textBoxUsage.Name = "textBoxUsage";
            this.textBoxUsage.ReadOnly = true;
            this.textBoxUsage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxUsage.Text = UsageText;
            this.textBoxUsage.WordWrap = false;
            // 
            // FormUsage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 411);
            this.Controls.Add(this.textBoxUsage);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FormUsage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "使用方法 - " + Setting.ApplicationName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormUsage_FormClosing);
            this.Load += new System.EventHandler(this.FormUsage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
