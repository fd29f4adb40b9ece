namespace FileRenamerSpecific
{
    partial class FormEditComment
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
            this.textBoxEditComment = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxEditComment
            // 
            this.textBoxEditComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEditComment.Location = new System.Drawing.Point(0, 0);
            this.textBoxEditComment.Name = "textBoxEditComment";
            this.textBoxEditComment.Size = new System.Drawing.Size(158, 19);
            this.textBoxEditComment.TabIndex = 0;
            this.textBoxEditComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxEditComment_KeyDown);
            // 
            // FormEditComment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(158, 20);
            this.Controls.Add(this.textBoxEditComment);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditComment";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FormEditComment";
            this.Deactivate += new System.EventHandler(this.FormEditComment_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditComment_FormClosing);
            this.Load += new System.EventHandler(this.FormEditComment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxEditComment;
    }
}
