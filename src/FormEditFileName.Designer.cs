namespace FileRenamerSpecific
{
    partial class FormEditFileName
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxEditFileName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxEditFileName
            // 
            this.textBoxEditFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEditFileName.Location = new System.Drawing.Point(0, 0);
            this.textBoxEditFileName.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxEditFileName.Name = "textBoxEditFileName";
            this.textBoxEditFileName.Size = new System.Drawing.Size(158, 19);
            this.textBoxEditFileName.TabIndex = 0;
            this.textBoxEditFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxEditFileName_KeyDown);
            // 
            // FormEditFileName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(158, 21);
            this.Controls.Add(this.textBoxEditFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditFileName";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FormEditFileName";
            this.Deactivate += new System.EventHandler(this.FormEditFileName_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditFileName_FormClosing);
            this.Load += new System.EventHandler(this.FormEditFileName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxEditFileName;
    }
}
