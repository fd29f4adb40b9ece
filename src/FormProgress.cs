/*
 * Shows a modal dialog while a folder's files are enumerated on a background task, then hands the
 * sorted paths to Setting.SourceFileNames. The Shown handler starts the task, and when it ends
 * BeginInvoke closes the form on the UI thread, which ends base.ShowDialog. ShowDialog then
 * disposes the form, rethrows any enumeration exception and copies the list only if Cancel was not
 * pressed. Cancel sets the local flag, which stops the loop between files, and
 * Setting.breakAsyncFlag, which callers read to detect cancellation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
    /// <summary>フォルダー内のファイル一覧をSetting.SourceFileNamesに取得する間、表示する画面</summary>
    internal class FormProgress : Form
    {
        private readonly string folder;
        private readonly SearchOption searchOption;
        private volatile bool canceled = false;
        private List<string> fileNames = new List<string>();
        private Exception error;
        private Label labelMessage;
        private Button buttonCancel;

        internal FormProgress(string folder, SearchOption searchOption)
        {
            InitializeComponent();
            this.folder = folder;
            this.searchOption = searchOption;
            labelMessage.Text = "ファイルの一覧を取得しています...\n\n" + folder;
        }

        /// <summary>一覧を取得して閉じ、破棄する。取得に失敗したときはその例外を投げる</summary>
        internal new DialogResult ShowDialog()
        {
            Setting.breakAsyncFlag = false;
            Setting.SourceFileNames.Clear();

            DialogResult result = base.ShowDialog();
            Dispose();

            if (error != null)
                throw error;
            if (!Setting.breakAsyncFlag)
                Setting.SourceFileNames.AddRange(fileNames);
            return result;
        }

        private void FormProgress_Shown(object sender, EventArgs e)
        {
            Task.Run(() =>
            {
                try
                {
                    foreach (string fileName in Directory.EnumerateFiles(folder, "*", searchOption))
                    {
                        if (canceled)
                            break;
                        fileNames.Add(fileName);
                    }
                    fileNames = fileNames.OrderBy(name => name, StringComparer.OrdinalIgnoreCase).ToList();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }).ContinueWith(task => BeginInvoke((Action)Close));
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            canceled = true;
            Setting.breakAsyncFlag = true;
        }

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(360, 60);
            this.labelMessage.AutoEllipsis = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(297, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FormProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 115);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCancel);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Setting.ApplicationName;
            this.Shown += new System.EventHandler(this.FormProgress_Shown);
            this.ResumeLayout(false);
        }
    }
}
