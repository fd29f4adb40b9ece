/*
 * An options dialog for a file renamer. On Load it copies settings from Setting.info into its
 * controls and makes a private working copy of the saved history of user-written regex patterns.
 * When OK is pressed it writes the choices back to Setting.info and updates the main form's regex
 * text box and comment label. Each user pattern is checked whenever the combo box validates, when
 * Enter is pressed, and before a comment is edited. A checked pattern moves to the front of a
 * history capped at 30 entries. Comments are edited in a separate FormEditComment window, which
 * reads its starting text from Setting.CommentText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
	public class FormOption : Form
	{
		private FormMain formMain;
		private FormEditComment formEditComment;
		/// <summary>
		/// Pattern text currently chosen in the user-regex combo box. Selection, validation and
		/// deletion update it, and OK reads it.
		/// </summary>
		internal string originalRegexText;
		private GroupBox groupBoxMediaCodeRegex;
		private RadioButton radioButtonOriginalRegEx;
		private RadioButton radioButtonDefaultRegex;
		private Button buttonOK;
		private Button buttonCancel;
		private GroupBox groupBoxMediaCodeCase;
		private RadioButton radioButtonMediaCodeCaseLower;
		private RadioButton radioButtonMediaCodeCaseUpper;
		private RadioButton radioButtonMediaCodeCaseNoChange;
		private GroupBox groupBoxExtensionCase;
		private RadioButton radioButtonExtensionCaseNoChange;
		private RadioButton radioButtonExtensionCaseLower;
		private RadioButton radioButtonExtensionCaseUpper;
		private Label labelDefaultRegexComment;
		private ComboBox comboBoxDefaultRegex;
		private ContextMenuStrip contextMenuStripOriginalRegex;
		private ToolStripMenuItem ToolStripMenuItemEditComment;
		internal ComboBox comboBoxOriginalRegex;
		internal ToolTip toolTip1;
		internal Label labelOriginalRegexComment;
		private GroupBox groupBoxExtensionSpecial;
		private CheckBox checkBoxTreatMkv;
		private ToolStripMenuItem ToolStripMenuItemDelete;
		/// <summary>
		/// Result of the most recent compile attempt made by OriginalRegexValidate.
		/// </summary>
		private bool errorOccurred = false;
		/// <summary>
		/// Mode saved at Load and written back on close. The radio handler changes
		/// Setting.info.UseDefaultRegex right away, so closing without OK restores the earlier
		/// mode.
		/// </summary>
		private bool useDefaultRegex;
		/// <summary>
		/// Working history with the most recently used pattern first. OK hands this same list
		/// object to Setting.info.
		/// </summary>
		internal List<RegexSet> originalRegexSets = new List<RegexSet>();
		private IContainer components = null;

		/// <summary>
		/// Shown when a set has an empty comment. When a stored comment equals this text, it is
		/// also treated as having no comment.
		/// </summary>
		private const string NoComment = "コメントなし";
		private const string EditMenuHint = "右クリックで編集メニュー表示";

		public FormOption(FormMain form)
		{
			InitializeComponent();
			formMain = form;
		}

		private void FormOption_Load(object sender, EventArgs e)
		{
			this.Text = Setting.ApplicationName;
			useDefaultRegex = Setting.info.UseDefaultRegex;
			// Restores the bounds that FormClosing saved the last time the dialog closed.
			this.Bounds = new Rectangle(Setting.info.FormOptionRect.Location, Setting.info.FormOptionRect.Size);

			comboBoxDefaultRegex.Items.Clear();
			comboBoxDefaultRegex.Items.AddRange(Setting.DefaultRegexSets.Select(set => set.Text).ToArray());
			comboBoxDefaultRegex.Text = Setting.info.DefaultRegexText;
			// The saved preset text must match one of Setting.DefaultRegexSets, because First
			// throws when nothing matches.
			labelDefaultRegexComment.Text = Setting.DefaultRegexSets.First(set => set.Text == Setting.info.DefaultRegexText).Comment;
			toolTip1.SetToolTip(labelDefaultRegexComment, labelDefaultRegexComment.Text);

			// Builds new RegexSet objects, so adding, reordering or deleting entries here leaves
			// the list in Setting.info untouched until OK.
			originalRegexSets = Setting.info.OriginalRegexSets
				.Select(set => new RegexSet(string.Copy(set.Text), string.Copy(set.Comment)))
				.ToList();
			originalRegexText = string.Copy(Setting.info.OriginalRegexText);

			comboBoxOriginalRegex.Items.Clear();
			if (originalRegexSets.Count > 0)
			{
				comboBoxOriginalRegex.Items.AddRange(originalRegexSets.Select(set => set.Text).ToArray());
			}
			comboBoxOriginalRegex.Text = originalRegexText;

			// A non-empty saved pattern must be in the history, or First throws.
			if (originalRegexText != "")
			{
				RegexSet current = originalRegexSets.First(set => set.Text == originalRegexText);
				ShowOriginalComment(current.Comment);
			}
			else
			{
				ClearOriginalComment();
			}

			// Setting Checked raises RadioButtonRegEx_CheckedChanged, which writes the same mode
			// back to Setting.info.
			if (Setting.info.UseDefaultRegex)
			{
				radioButtonDefaultRegex.Checked = true;
				comboBoxDefaultRegex.Enabled = true;
				comboBoxOriginalRegex.Enabled = false;
			}
			else
			{
				radioButtonOriginalRegEx.Checked = true;
				comboBoxDefaultRegex.Enabled = false;
				comboBoxOriginalRegex.Enabled = true;
			}

			if (Setting.info.String_Case == StringCase.ToUpper)
				radioButtonMediaCodeCaseUpper.Checked = true;
			else if (Setting.info.String_Case == StringCase.ToLower)
				radioButtonMediaCodeCaseLower.Checked = true;
			else
				radioButtonMediaCodeCaseNoChange.Checked = true;

			if (Setting.info.ExtensionCase == StringCase.ToUpper)
				radioButtonExtensionCaseUpper.Checked = true;
			else if (Setting.info.ExtensionCase == StringCase.ToLower)
				radioButtonExtensionCaseLower.Checked = true;
			else
				radioButtonExtensionCaseNoChange.Checked = true;

			checkBoxTreatMkv.Checked = Setting.info.ExtensionTreatMkv;
		}

		private void ShowOriginalComment(string comment)
		{
			// An empty or placeholder comment shows the placeholder, with a tooltip pointing to
			// the right-click menu.
			if (comment != "" && comment != NoComment)
			{
				labelOriginalRegexComment.Text = comment;
				toolTip1.SetToolTip(labelOriginalRegexComment, labelOriginalRegexComment.Text);
			}
			else
			{
				labelOriginalRegexComment.Text = NoComment;
				toolTip1.SetToolTip(labelOriginalRegexComment, EditMenuHint);
			}
		}

		private void ClearOriginalComment()
		{
			labelOriginalRegexComment.Text = "";
			toolTip1.SetToolTip(labelOriginalRegexComment, "");
		}

		private void FormOption_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Restores the normal window state so the saved rectangle holds the normal-state
			// bounds.
			WindowState = FormWindowState.Normal;
			Setting.info.FormOptionRect = new Rectangle(Location, Size);
			// Undoes the immediate writes from the radio handler unless ButtonOK_Click updated
			// useDefaultRegex first.
			Setting.info.UseDefaultRegex = useDefaultRegex;
		}

		/// <summary>
		/// Shared by both radio buttons, so it runs for the one that turns off and the one that
		/// turns on. Text selection is cleared before the user combo box is disabled.
		/// </summary>
		private void RadioButtonRegEx_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonDefaultRegex.Checked)
			{
				Setting.info.UseDefaultRegex = true;
				comboBoxDefaultRegex.Enabled = true;
				comboBoxOriginalRegex.Select(0, 0);
				comboBoxOriginalRegex.Enabled = false;
			}
			else
			{
				Setting.info.UseDefaultRegex = false;
				comboBoxDefaultRegex.Enabled = false;
				comboBoxOriginalRegex.Enabled = true;
			}
		}

		private void ComboBoxDefaultRegex_SelectedIndexChanged(object sender, EventArgs e)
		{
			labelDefaultRegexComment.Text = Setting.DefaultRegexSets.First(set => set.Text == comboBoxDefaultRegex.Text).Comment;
			toolTip1.SetToolTip(labelDefaultRegexComment, labelDefaultRegexComment.Text);
		}

		private void ComboBoxOriginalRegex_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any open comment editor belongs to the previously selected pattern, so it is
			// cancelled before the selection changes.
			if (formEditComment != null && !formEditComment.IsDisposed)
			{
				formEditComment.CancelAndClose();
			}
			originalRegexText = comboBoxOriginalRegex.Text;
			if (comboBoxOriginalRegex.Text != "")
			{
				RegexSet selected = originalRegexSets.First(set => set.Text == comboBoxOriginalRegex.Text);
				ShowOriginalComment(selected.Comment);
			}
			else
			{
				ClearOriginalComment();
			}
		}

		private void ComboBoxOriginalRegex_Resize(object sender, EventArgs e)
		{
			// Clears the highlighted text after a resize. A disabled combo box is enabled just
			// long enough to do this.
			if (!comboBoxOriginalRegex.Enabled)
			{
				comboBoxOriginalRegex.Enabled = true;
				comboBoxOriginalRegex.Select(0, 0);
				comboBoxOriginalRegex.Enabled = false;
			}
			else
			{
				comboBoxOriginalRegex.Select(0, 0);
			}
		}

		private void ComboBoxOriginalRegex_TextUpdate(object sender, EventArgs e)
		{
			// Typed text may no longer match any stored set, so the comment is hidden. Selection
			// or validation shows it again.
			if (labelOriginalRegexComment.Text != "")
			{
				labelOriginalRegexComment.Text = "";
			}
		}

		private void ComboBoxOriginalRegex_Validating(object sender, CancelEventArgs e)
		{
			// Returning true cancels validation and keeps focus in the combo box until the pattern
			// is fixed.
			e.Cancel = OriginalRegexValidate();
		}

		private void ComboBoxOriginalRegex_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter runs the same check without moving focus, and the result is not used.
				OriginalRegexValidate();
			}
		}

		/// <summary>
		/// 独自正規表現を検証し、履歴の先頭に登録する。入力をやり直させる場合は true を返す。
		/// </summary>
		private bool OriginalRegexValidate()
		{
			originalRegexText = comboBoxOriginalRegex.Text;

			// An empty pattern is accepted and only clears the comment, leaving OK to reject it
			// while user mode is chosen.
			if (originalRegexText == "")
			{
				ClearOriginalComment();
				return false;
			}

			// The pattern must be anchored at the start. For example, "abc" is rejected, while
			// "^abc" and "\Aabc" pass.
			if (!originalRegexText.StartsWith("^") && !originalRegexText.StartsWith("\\A", false, CultureInfo.CurrentCulture))
			{
				MessageBox.Show("先頭は^または\\Aでなければなりません", Setting.ApplicationName);
				comboBoxOriginalRegex.Select(0, comboBoxOriginalRegex.Text.Length);
				return true;
			}

			try
			{
				// Matching against an empty string makes Regex parse the pattern. An unbalanced
				// pattern such as "^(abc" throws, and any exception counts as invalid.
				Regex.Match("", originalRegexText, RegexOptions.IgnoreCase);
				errorOccurred = false;
			}
			catch (Exception)
			{
				errorOccurred = true;
			}

			if (errorOccurred)
			{
				MessageBox.Show("独自正規表現が正しくありません", Setting.ApplicationName);
				comboBoxOriginalRegex.Select(0, comboBoxOriginalRegex.Text.Length);
				return true;
			}

			// A pattern already in the history moves to the front and keeps its comment.
			RegexSet existing = originalRegexSets.Find(set => set.Text == originalRegexText);
			if (existing != null)
			{
				originalRegexSets.Remove(existing);
				originalRegexSets.Insert(0, existing);
				ShowOriginalComment(existing.Comment);
			}
			else
			{
				// A new pattern starts with an empty comment. With 30 entries, adding one gives
				// 31, and index 30, the oldest entry, is removed.
				originalRegexSets.Insert(0, new RegexSet(originalRegexText, ""));
				while (originalRegexSets.Count > 30)
				{
					originalRegexSets.RemoveAt(30);
				}
				labelOriginalRegexComment.Text = NoComment;
				toolTip1.SetToolTip(labelOriginalRegexComment, EditMenuHint);
			}

			// The text is cleared before the items are rebuilt in history order. It is then
			// restored and fully selected.
			comboBoxOriginalRegex.Text = "";
			comboBoxOriginalRegex.Items.Clear();
			comboBoxOriginalRegex.Items.AddRange(originalRegexSets.Select(set => set.Text).ToArray());
			comboBoxOriginalRegex.Text = originalRegexText;
			comboBoxOriginalRegex.Select(0, comboBoxOriginalRegex.Text.Length);
			return false;
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// User mode needs a chosen pattern, so the dialog stays open without saving anything.
			if (radioButtonOriginalRegEx.Checked && originalRegexText == "")
			{
				MessageBox.Show("正規表現が選択されていません", Setting.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			Setting.info.UseDefaultRegex = radioButtonDefaultRegex.Checked;
			useDefaultRegex = Setting.info.UseDefaultRegex;
			Setting.info.DefaultRegexText = comboBoxDefaultRegex.Text;
			Setting.info.OriginalRegexText = originalRegexText;
			Setting.info.OriginalRegexSets = originalRegexSets;

			if (Setting.info.UseDefaultRegex)
			{
				// The main form shows the active pattern and its comment, following the same
				// placeholder rules as this dialog.
				formMain.textBoxRegex.Text = Setting.info.DefaultRegexText;
				formMain.labelRegexComment.Text = Setting.DefaultRegexSets.First(set => set.Text == Setting.info.DefaultRegexText).Comment;
				formMain.toolTip1.SetToolTip(formMain.labelRegexComment, formMain.labelRegexComment.Text);
			}
			else
			{
				formMain.textBoxRegex.Text = Setting.info.OriginalRegexText;
				if (originalRegexText != "")
				{
					// A non-empty pattern has passed validation, so it is in the history and First
					// finds it.
					RegexSet current = originalRegexSets.First(set => set.Text == originalRegexText);
					if (current.Comment != "" && current.Comment != NoComment)
					{
						formMain.labelRegexComment.Text = current.Comment;
						formMain.toolTip1.SetToolTip(formMain.labelRegexComment, formMain.labelRegexComment.Text);
					}
					else
					{
						formMain.labelRegexComment.Text = NoComment;
						formMain.toolTip1.SetToolTip(formMain.labelRegexComment, "コメントはオプション画面で編集できます");
					}
				}
				else
				{
					formMain.labelRegexComment.Text = "";
					formMain.toolTip1.SetToolTip(formMain.labelRegexComment, "");
				}
			}

			// Any radio state other than upper or lower is saved as NoChange. The extension group
			// below does the same.
			if (radioButtonMediaCodeCaseUpper.Checked)
				Setting.info.String_Case = StringCase.ToUpper;
			else if (radioButtonMediaCodeCaseLower.Checked)
				Setting.info.String_Case = StringCase.ToLower;
			else
				Setting.info.String_Case = StringCase.NoChange;

			if (radioButtonExtensionCaseUpper.Checked)
				Setting.info.ExtensionCase = StringCase.ToUpper;
			else if (radioButtonExtensionCaseLower.Checked)
				Setting.info.ExtensionCase = StringCase.ToLower;
			else
				Setting.info.ExtensionCase = StringCase.NoChange;

			Setting.info.ExtensionTreatMkv = checkBoxTreatMkv.Checked;
			Close();
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void ContextMenuStripOriginalRegex_Opening(object sender, CancelEventArgs e)
		{
			// Editing and deleting only apply to user patterns, so both items are turned off in
			// preset mode.
			bool enabled = radioButtonOriginalRegEx.Checked;
			ToolStripMenuItemEditComment.Enabled = enabled;
			ToolStripMenuItemDelete.Enabled = enabled;
		}

		private void ToolStripMenuItemEditComment_Click(object sender, EventArgs e)
		{
			// Validation also moves the pattern to the front of the history, so the lookup below
			// finds it. An empty or rejected pattern opens nothing.
			if (comboBoxOriginalRegex.Text == "" || OriginalRegexValidate())
			{
				return;
			}
			// The editor is placed at the comment label's screen position and given the combo
			// box's size.
			Point location = labelOriginalRegexComment.PointToScreen(new Point(0, 0));
			Size size = comboBoxOriginalRegex.Size;
			// The current comment is passed to the editor through the shared Setting.CommentText.
			Setting.CommentText = originalRegexSets.First(set => set.Text == comboBoxOriginalRegex.Text).Comment;
			formEditComment = new FormEditComment(this, new Rectangle(location, size));
			formEditComment.Show(this);
		}

		private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
		{
			DialogResult result = MessageBox.Show("このコメントおよび対応する正規表現を削除しますか？", Setting.ApplicationName,
				MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
			if (result == DialogResult.Cancel)
			{
				return;
			}

			// When no set matches the text, Find returns null and Remove deletes nothing.
			RegexSet target = originalRegexSets.Find(set => set.Text == comboBoxOriginalRegex.Text);
			comboBoxOriginalRegex.Text = "";
			comboBoxOriginalRegex.Items.Clear();
			labelOriginalRegexComment.Text = "";
			originalRegexSets.Remove(target);
			// After a deletion, the first remaining entry, the most recent one, becomes the
			// selection. An empty history leaves the text and label blank.
			if (originalRegexSets.Count > 0)
			{
				comboBoxOriginalRegex.Items.AddRange(originalRegexSets.Select(set => set.Text).ToArray());
				comboBoxOriginalRegex.Text = originalRegexSets[0].Text;
				labelOriginalRegexComment.Text = originalRegexSets[0].Comment;
			}
			// Keeps the field in step with whatever the combo box now shows, possibly empty.
			originalRegexText = comboBoxOriginalRegex.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The user-regex comment label carries the context menu, and the user
		/// combo box is wired to selection, typing, Enter, resize and validation handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOption));
			this.groupBoxMediaCodeRegex = new System.Windows.Forms.GroupBox();
			this.labelOriginalRegexComment = new System.Windows.Forms.Label();
			this.contextMenuStripOriginalRegex = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolStripMenuItemEditComment = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.comboBoxDefaultRegex = new System.Windows.Forms.ComboBox();
			this.comboBoxOriginalRegex = new System.Windows.Forms.ComboBox();
			this.labelDefaultRegexComment = new System.Windows.Forms.Label();
			this.radioButtonOriginalRegEx = new System.Windows.Forms.RadioButton();
			this.radioButtonDefaultRegex = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxMediaCodeCase = new System.Windows.Forms.GroupBox();
			this.radioButtonMediaCodeCaseNoChange = new System.Windows.Forms.RadioButton();
			this.radioButtonMediaCodeCaseLower = new System.Windows.Forms.RadioButton();
			this.radioButtonMediaCodeCaseUpper = new System.Windows.Forms.RadioButton();
			this.groupBoxExtensionCase = new System.Windows.Forms.GroupBox();
			this.radioButtonExtensionCaseNoChange = new System.Windows.Forms.RadioButton();
			this.radioButtonExtensionCaseLower = new System.Windows.Forms.RadioButton();
			this.radioButtonExtensionCaseUpper = new System.Windows.Forms.RadioButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBoxExtensionSpecial = new System.Windows.Forms.GroupBox();
			this.checkBoxTreatMkv = new System.Windows.Forms.CheckBox();
			this.groupBoxMediaCodeRegex.SuspendLayout();
			this.contextMenuStripOriginalRegex.SuspendLayout();
			this.groupBoxMediaCodeCase.SuspendLayout();
			this.groupBoxExtensionCase.SuspendLayout();
			this.groupBoxExtensionSpecial.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxMediaCodeRegex
			// 
			this.groupBoxMediaCodeRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxMediaCodeRegex.Controls.Add(this.labelOriginalRegexComment);
			this.groupBoxMediaCodeRegex.Controls.Add(this.comboBoxDefaultRegex);
			this.groupBoxMediaCodeRegex.Controls.Add(this.comboBoxOriginalRegex);
			this.groupBoxMediaCodeRegex.Controls.Add(this.labelDefaultRegexComment);
			this.groupBoxMediaCodeRegex.Controls.Add(this.radioButtonOriginalRegEx);
			this.groupBoxMediaCodeRegex.Controls.Add(this.radioButtonDefaultRegex);
			this.groupBoxMediaCodeRegex.Location = new System.Drawing.Point(12, 12);
			this.groupBoxMediaCodeRegex.Name = "groupBoxMediaCodeRegex";
			this.groupBoxMediaCodeRegex.Size = new System.Drawing.Size(460, 114);
			this.groupBoxMediaCodeRegex.TabIndex = 0;
			this.groupBoxMediaCodeRegex.TabStop = false;
			this.groupBoxMediaCodeRegex.Text = "\"記号番号\"にマッチする正規表現";
			// 
			// labelOriginalRegexComment
			// 
			this.labelOriginalRegexComment.AutoSize = true;
			this.labelOriginalRegexComment.ContextMenuStrip = this.contextMenuStripOriginalRegex;
			this.labelOriginalRegexComment.Location = new System.Drawing.Point(128, 88);
			this.labelOriginalRegexComment.Name = "labelOriginalRegexComment";
			this.labelOriginalRegexComment.Size = new System.Drawing.Size(28, 12);
			this.labelOriginalRegexComment.TabIndex = 0;
			this.labelOriginalRegexComment.Text = "Text";
			// 
			// contextMenuStripOriginalRegex
			// 
			this.contextMenuStripOriginalRegex.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItemEditComment,
			this.ToolStripMenuItemDelete});
			this.contextMenuStripOriginalRegex.Name = "contextMenuStripOriginalRegex";
			this.contextMenuStripOriginalRegex.Size = new System.Drawing.Size(223, 48);
			this.contextMenuStripOriginalRegex.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripOriginalRegex_Opening);
			// 
			// ToolStripMenuItemEditComment
			// 
			this.ToolStripMenuItemEditComment.Name = "ToolStripMenuItemEditComment";
			this.ToolStripMenuItemEditComment.Size = new System.Drawing.Size(222, 22);
			this.ToolStripMenuItemEditComment.Text = "コメントを編集(&E)...";
			this.ToolStripMenuItemEditComment.Click += new System.EventHandler(this.ToolStripMenuItemEditComment_Click);
			// 
			// ToolStripMenuItemDelete
			// 
			this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
			this.ToolStripMenuItemDelete.Size = new System.Drawing.Size(222, 22);
			this.ToolStripMenuItemDelete.Text = "コメントと正規表現を削除(&D)...";
			this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
			// 
			// comboBoxDefaultRegex
			// 
			this.comboBoxDefaultRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDefaultRegex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDefaultRegex.FormattingEnabled = true;
			this.comboBoxDefaultRegex.Location = new System.Drawing.Point(128, 25);
			this.comboBoxDefaultRegex.MaxDropDownItems = 10;
			this.comboBoxDefaultRegex.Name = "comboBoxDefaultRegex";
			this.comboBoxDefaultRegex.Size = new System.Drawing.Size(316, 20);
			this.comboBoxDefaultRegex.TabIndex = 1;
			this.comboBoxDefaultRegex.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDefaultRegex_SelectedIndexChanged);
			// 
			// comboBoxOriginalRegex
			// 
			this.comboBoxOriginalRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxOriginalRegex.FormattingEnabled = true;
			this.comboBoxOriginalRegex.Location = new System.Drawing.Point(128, 65);
			this.comboBoxOriginalRegex.MaxDropDownItems = 10;
			this.comboBoxOriginalRegex.Name = "comboBoxOriginalRegex";
			this.comboBoxOriginalRegex.Size = new System.Drawing.Size(316, 20);
			this.comboBoxOriginalRegex.TabIndex = 3;
			this.comboBoxOriginalRegex.SelectedIndexChanged += new System.EventHandler(this.ComboBoxOriginalRegex_SelectedIndexChanged);
			this.comboBoxOriginalRegex.TextUpdate += new System.EventHandler(this.ComboBoxOriginalRegex_TextUpdate);
			this.comboBoxOriginalRegex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxOriginalRegex_KeyDown);
			this.comboBoxOriginalRegex.Resize += new System.EventHandler(this.ComboBoxOriginalRegex_Resize);
			this.comboBoxOriginalRegex.Validating += new System.ComponentModel.CancelEventHandler(this.ComboBoxOriginalRegex_Validating);
			// 
			// labelDefaultRegexComment
			// 
			this.labelDefaultRegexComment.AutoSize = true;
			this.labelDefaultRegexComment.Location = new System.Drawing.Point(128, 47);
			this.labelDefaultRegexComment.Name = "labelDefaultRegexComment";
			this.labelDefaultRegexComment.Size = new System.Drawing.Size(28, 12);
			this.labelDefaultRegexComment.TabIndex = 0;
			this.labelDefaultRegexComment.Text = "Text";
			// 
			// radioButtonOriginalRegEx
			// 
			this.radioButtonOriginalRegEx.AutoSize = true;
			this.radioButtonOriginalRegEx.Location = new System.Drawing.Point(30, 69);
			this.radioButtonOriginalRegEx.Name = "radioButtonOriginalRegEx";
			this.radioButtonOriginalRegEx.Size = new System.Drawing.Size(95, 16);
			this.radioButtonOriginalRegEx.TabIndex = 2;
			this.radioButtonOriginalRegEx.TabStop = true;
			this.radioButtonOriginalRegEx.Text = "独自正規表現";
			this.radioButtonOriginalRegEx.UseVisualStyleBackColor = true;
			this.radioButtonOriginalRegEx.CheckedChanged += new System.EventHandler(this.RadioButtonRegEx_CheckedChanged);
			// 
			// radioButtonDefaultRegex
			// 
			this.radioButtonDefaultRegex.AutoSize = true;
			this.radioButtonDefaultRegex.Location = new System.Drawing.Point(30, 25);
			this.radioButtonDefaultRegex.Name = "radioButtonDefaultRegex";
			this.radioButtonDefaultRegex.Size = new System.Drawing.Size(64, 16);
			this.radioButtonDefaultRegex.TabIndex = 0;
			this.radioButtonDefaultRegex.TabStop = true;
			this.radioButtonDefaultRegex.Text = "プリセット";
			this.radioButtonDefaultRegex.UseVisualStyleBackColor = true;
			this.radioButtonDefaultRegex.CheckedChanged += new System.EventHandler(this.RadioButtonRegEx_CheckedChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(316, 474);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(397, 474);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// groupBoxMediaCodeCase
			// 
			this.groupBoxMediaCodeCase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxMediaCodeCase.Controls.Add(this.radioButtonMediaCodeCaseNoChange);
			this.groupBoxMediaCodeCase.Controls.Add(this.radioButtonMediaCodeCaseLower);
			this.groupBoxMediaCodeCase.Controls.Add(this.radioButtonMediaCodeCaseUpper);
			this.groupBoxMediaCodeCase.Location = new System.Drawing.Point(12, 142);
			this.groupBoxMediaCodeCase.Name = "groupBoxMediaCodeCase";
			this.groupBoxMediaCodeCase.Size = new System.Drawing.Size(460, 97);
			this.groupBoxMediaCodeCase.TabIndex = 1;
			this.groupBoxMediaCodeCase.TabStop = false;
			this.groupBoxMediaCodeCase.Text = "\"記号番号\"の大文字・小文字変換";
			// 
			// radioButtonMediaCodeCaseNoChange
			// 
			this.radioButtonMediaCodeCaseNoChange.AutoSize = true;
			this.radioButtonMediaCodeCaseNoChange.Location = new System.Drawing.Point(30, 69);
			this.radioButtonMediaCodeCaseNoChange.Name = "radioButtonMediaCodeCaseNoChange";
			this.radioButtonMediaCodeCaseNoChange.Size = new System.Drawing.Size(76, 16);
			this.radioButtonMediaCodeCaseNoChange.TabIndex = 2;
			this.radioButtonMediaCodeCaseNoChange.TabStop = true;
			this.radioButtonMediaCodeCaseNoChange.Text = "変換しない";
			this.radioButtonMediaCodeCaseNoChange.UseVisualStyleBackColor = true;
			// 
			// radioButtonMediaCodeCaseLower
			// 
			this.radioButtonMediaCodeCaseLower.AutoSize = true;
			this.radioButtonMediaCodeCaseLower.Location = new System.Drawing.Point(30, 47);
			this.radioButtonMediaCodeCaseLower.Name = "radioButtonMediaCodeCaseLower";
			this.radioButtonMediaCodeCaseLower.Size = new System.Drawing.Size(180, 16);
			this.radioButtonMediaCodeCaseLower.TabIndex = 1;
			this.radioButtonMediaCodeCaseLower.TabStop = true;
			this.radioButtonMediaCodeCaseLower.Text = "\"記号番号\"を小文字に変換する";
			this.radioButtonMediaCodeCaseLower.UseVisualStyleBackColor = true;
			// 
			// radioButtonMediaCodeCaseUpper
			// 
			this.radioButtonMediaCodeCaseUpper.AutoSize = true;
			this.radioButtonMediaCodeCaseUpper.Location = new System.Drawing.Point(30, 25);
			this.radioButtonMediaCodeCaseUpper.Name = "radioButtonMediaCodeCaseUpper";
			this.radioButtonMediaCodeCaseUpper.Size = new System.Drawing.Size(180, 16);
			this.radioButtonMediaCodeCaseUpper.TabIndex = 0;
			this.radioButtonMediaCodeCaseUpper.TabStop = true;
			this.radioButtonMediaCodeCaseUpper.Text = "\"記号番号\"を大文字に変換する";
			this.radioButtonMediaCodeCaseUpper.UseVisualStyleBackColor = true;
			// 
			// groupBoxExtensionCase
			// 
			this.groupBoxExtensionCase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxExtensionCase.Controls.Add(this.radioButtonExtensionCaseNoChange);
			this.groupBoxExtensionCase.Controls.Add(this.radioButtonExtensionCaseLower);
			this.groupBoxExtensionCase.Controls.Add(this.radioButtonExtensionCaseUpper);
			this.groupBoxExtensionCase.Location = new System.Drawing.Point(12, 258);
			this.groupBoxExtensionCase.Name = "groupBoxExtensionCase";
			this.groupBoxExtensionCase.Size = new System.Drawing.Size(460, 97);
			this.groupBoxExtensionCase.TabIndex = 2;
			this.groupBoxExtensionCase.TabStop = false;
			this.groupBoxExtensionCase.Text = "\"拡張子\"の大文字・小文字変換";
			// 
			// radioButtonExtensionCaseNoChange
			// 
			this.radioButtonExtensionCaseNoChange.AutoSize = true;
			this.radioButtonExtensionCaseNoChange.Location = new System.Drawing.Point(30, 69);
			this.radioButtonExtensionCaseNoChange.Name = "radioButtonExtensionCaseNoChange";
			this.radioButtonExtensionCaseNoChange.Size = new System.Drawing.Size(76, 16);
			this.radioButtonExtensionCaseNoChange.TabIndex = 2;
			this.radioButtonExtensionCaseNoChange.TabStop = true;
			this.radioButtonExtensionCaseNoChange.Text = "変換しない";
			this.radioButtonExtensionCaseNoChange.UseVisualStyleBackColor = true;
			// 
			// radioButtonExtensionCaseLower
			// 
			this.radioButtonExtensionCaseLower.AutoSize = true;
			this.radioButtonExtensionCaseLower.Location = new System.Drawing.Point(30, 47);
			this.radioButtonExtensionCaseLower.Name = "radioButtonExtensionCaseLower";
			this.radioButtonExtensionCaseLower.Size = new System.Drawing.Size(168, 16);
			this.radioButtonExtensionCaseLower.TabIndex = 1;
			this.radioButtonExtensionCaseLower.TabStop = true;
			this.radioButtonExtensionCaseLower.Text = "\"拡張子\"を小文字に変換する";
			this.radioButtonExtensionCaseLower.UseVisualStyleBackColor = true;
			// 
			// radioButtonExtensionCaseUpper
			// 
			this.radioButtonExtensionCaseUpper.AutoSize = true;
			this.radioButtonExtensionCaseUpper.Location = new System.Drawing.Point(30, 25);
			this.radioButtonExtensionCaseUpper.Name = "radioButtonExtensionCaseUpper";
			this.radioButtonExtensionCaseUpper.Size = new System.Drawing.Size(168, 16);
			this.radioButtonExtensionCaseUpper.TabIndex = 0;
			this.radioButtonExtensionCaseUpper.TabStop = true;
			this.radioButtonExtensionCaseUpper.Text = "\"拡張子\"を大文字に変換する";
			this.radioButtonExtensionCaseUpper.UseVisualStyleBackColor = true;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 10000;
			this.toolTip1.InitialDelay = 100;
			this.toolTip1.ReshowDelay = 100;
			// 
			// groupBoxExtensionSpecial
			// 
			this.groupBoxExtensionSpecial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxExtensionSpecial.Controls.Add(this.checkBoxTreatMkv);
			this.groupBoxExtensionSpecial.Location = new System.Drawing.Point(12, 370);
			this.groupBoxExtensionSpecial.Name = "groupBoxExtensionSpecial";
			this.groupBoxExtensionSpecial.Size = new System.Drawing.Size(460, 67);
			this.groupBoxExtensionSpecial.TabIndex = 3;
			this.groupBoxExtensionSpecial.TabStop = false;
			this.groupBoxExtensionSpecial.Text = "\"拡張子\"の特殊処理";
			// 
			// checkBoxTreatMkv
			// 
			this.checkBoxTreatMkv.AutoSize = true;
			this.checkBoxTreatMkv.Location = new System.Drawing.Point(30, 28);
			this.checkBoxTreatMkv.Name = "checkBoxTreatMkv";
			this.checkBoxTreatMkv.Size = new System.Drawing.Size(373, 28);
			this.checkBoxTreatMkv.TabIndex = 0;
			this.checkBoxTreatMkv.Text = "リネーム前ファイル名の末尾が拡張子も含めて \".mkv.[拡張子]\" のときは、\r\n \".mkv.[拡張子]\" を拡張子のように扱う";
			this.checkBoxTreatMkv.UseVisualStyleBackColor = true;
			// 
			// FormOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 511);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxExtensionSpecial);
			this.Controls.Add(this.groupBoxExtensionCase);
			this.Controls.Add(this.groupBoxMediaCodeCase);
			this.Controls.Add(this.groupBoxMediaCodeRegex);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 550);
			this.Name = "FormOption";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOption_FormClosing);
			this.Load += new System.EventHandler(this.FormOption_Load);
			this.groupBoxMediaCodeRegex.ResumeLayout(false);
			this.groupBoxMediaCodeRegex.PerformLayout();
			this.contextMenuStripOriginalRegex.ResumeLayout(false);
			this.groupBoxMediaCodeCase.ResumeLayout(false);
			this.groupBoxMediaCodeCase.PerformLayout();
			this.groupBoxExtensionCase.ResumeLayout(false);
			this.groupBoxExtensionCase.PerformLayout();
			this.groupBoxExtensionSpecial.ResumeLayout(false);
			this.groupBoxExtensionSpecial.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
