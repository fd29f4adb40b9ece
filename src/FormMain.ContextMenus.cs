/*
 * Handles the context-menu commands of the rename list view: switching rows between enabled (■)
 * and disabled (□) for renaming, opening a row's folder or file, copying names to the clipboard,
 * opening an inline name editor, adding matching files from the chosen folder, grouping rows by
 * their name without the ID part, restoring a pre-edit name and swapping bars inside ID parts. The
 * enable and disable handlers change Setting.renamableCount by exactly the number of marks they
 * switch. They then derive the Exec button state and the status bar text from that count. The
 * longer operations share one pattern: wait cursor, Setting.UIEventEnable set false, BeginUpdate,
 * work, EndUpdate, Application.DoEvents, then the flag set true again. Pending messages are
 * therefore handled while the flag is still false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
	public partial class FormMain : Form
	{
		#region リストアイテム有効⇔無効リネーム

		/// <summary>
		/// Column 0 is read as text elements: element 0 is the ■/□ mark and elements 1–2 a status
		/// marker. Column 1 is the folder, column 2 the current name and column 3 the name after
		/// renaming. With exactly one row selected, each refusal gets its own message. Any other
		/// selection count, zero included, takes the bulk branch, which skips unfit rows silently
		/// and reports how many it enabled.
		/// </summary>
		private void ToolStripMenuItemRenameEnable_Click(object sender, EventArgs e)
		{
			if (listViewRename.SelectedItems.Count == 1)
			{
				var item = listViewRename.SelectedItems[0];

				// StringInfo counts text elements, so a surrogate pair or combining sequence
				// counts as one character in the substrings below.
				var strInfo = new StringInfo(item.SubItems[0].Text);

				if (strInfo.SubstringByTextElements(1, 2) == "　ｐ")
				{
					MessageBox.Show("有効にできませんでした\n（リネーム後ファイル名の'記号番号'が重複している）", Setting.ApplicationName);

					return;
				}
				else if (strInfo.SubstringByTextElements(1, 2) == "　Ｐ")
				{
					// The uppercase marker blocks enabling only when Setting.pluralPostIDPart is
					// set; otherwise the row falls through to the remaining checks.
					if (Setting.pluralPostIDPart)
					{
						MessageBox.Show("有効にできませんでした\n（リネーム後ファイル名の'記号番号'が重複している）", Setting.ApplicationName);

						return;
					}
				}

				if (item.SubItems[1].Text == "")
				{
					MessageBox.Show("有効にできませんでした\n（フォルダー名が未指定）", Setting.ApplicationName);

					return;
				}

				// Compared case-insensitively, so "A.txt" and "a.TXT" count as the same name and
				// the row stays disabled.
				if (item.SubItems[2].Text.Equals(item.SubItems[3].Text, StringComparison.CurrentCultureIgnoreCase))
				{
					MessageBox.Show("有効にできませんでした\n（リネーム前と後のファイル名が同じ）", Setting.ApplicationName);

					return;
				}

				// This check comes after the others, so an already enabled row that also fails an
				// earlier test reports that failure instead.
				if (strInfo.SubstringByTextElements(0, 1) == "■")
				{
					MessageBox.Show("既に有効になっています", Setting.ApplicationName);

					return;
				}

				if (strInfo.SubstringByTextElements(1, 2) == "　同" || strInfo.SubstringByTextElements(1, 2) == "　報")
				{
					MessageBox.Show("有効にできませんでした", Setting.ApplicationName);

					return;
				}

				// Folder plus name after renaming, e.g. "C:\x" and "b.pdf" give "C:\x\b.pdf". If
				// Setting.PreFullPath_Set already holds that path, the row is refused as a
				// pre-rename name collision.
				string s = Path.Combine(item.SubItems[1].Text, item.SubItems[3].Text);

				if (!Setting.PreFullPath_Set.Contains(s))
				{
					// ファイル名（リネーム前）キー重複なし

					if (MessageBox.Show("有効にしますか？", Setting.ApplicationName
																 , MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						// Only the first text element is replaced, so the status marker and the
						// rest of the text survive the switch.
						item.SubItems[0].Text = "■" + strInfo.SubstringByTextElements(1);

						// Raised only when the user confirms and the mark actually changes,
						// keeping the count in step with the ■ rows.
						Setting.renamableCount = Setting.renamableCount + 1;
					}
				}
				else
				{
					//ファイル名（リネーム前）キー重複あり
					MessageBox.Show("有効にできませんでした\n（リネーム前ファイル名が重複している）", Setting.ApplicationName);

					return;
				}
			}
			else
			{
				// 複数

				if (MessageBox.Show("選択されているもののうち、\n有効にできるものを全て有効にします。\n\nよろしいですか？"
						, Setting.ApplicationName
						, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					return;
				}

                Cursor.Current = Cursors.WaitCursor;

                listViewRename.BeginUpdate();
				var selectedItemsCount = listViewRename.SelectedIndices.Count;
				var selectedIndices = new int[selectedItemsCount];
				// The selected indices are copied into an array so the loop works from a fixed
				// snapshot.
				listViewRename.SelectedIndices.CopyTo(selectedIndices, 0);

				int cnt = 0;
				for (int i = 0; i < selectedIndices.Length; i++)
				{
					var item = listViewRename.Items[selectedIndices[i]];
					var strInfo = new StringInfo(item.SubItems[0].Text);
					if (strInfo.SubstringByTextElements(1, 2) == "　ｐ"
					|| strInfo.SubstringByTextElements(1, 2) == "　Ｐ" && Setting.pluralPostIDPart
					|| item.SubItems[1].Text == ""
					|| item.SubItems[2].Text.Equals(item.SubItems[3].Text, StringComparison.CurrentCultureIgnoreCase)
					|| strInfo.SubstringByTextElements(0, 1) == "■"
					|| strInfo.SubstringByTextElements(1, 2) == "　同" || strInfo.SubstringByTextElements(1, 2) == "　報")
						continue;

					string s = Path.Combine(item.SubItems[1].Text, item.SubItems[3].Text);

					// Rows whose path collides are skipped without a message and are not counted
					// in cnt.
					if (!Setting.PreFullPath_Set.Contains(s))
					{
						// ファイル名（リネーム前）キー重複なし
						item.SubItems[0].Text = "■" + strInfo.SubstringByTextElements(1);
						cnt++;
					}
				}
				// Added once after the loop, e.g. 3 rows enabled out of 5 selected raise the count
				// by 3.
				Setting.renamableCount = Setting.renamableCount + cnt;

				listViewRename.EndUpdate();
                Cursor.Current = Cursors.Arrow;

				MessageBox.Show(($"{cnt}件有効にしました"), Setting.ApplicationName);
			}

			// Exec is enabled only while at least one row is marked ■. The status text shows the
			// total and renamable rows with thousand separators, e.g. 1234 rows with 56 enabled
			// read "1,234件（56件リネーム可能）".
			if (Setting.renamableCount > 0)
				buttonExec.Enabled = true;
			else
				buttonExec.Enabled = false;

			// ステータスバー
			SetStatusStrip(StatusStripDisplay.DisplayNone);

			// ステータスバー（ml:n件）
			statusLabelMessage.Text = $"{listViewRename.Items.Count.ToString("#,##0")}件"
										+ $"（{Setting.renamableCount.ToString("#,##0")}件リネーム可能）";

			listViewRename.Select();
		}

		/// <summary>
		/// Reverse of the enable handler: a ■ row becomes □ and renamableCount drops by one per
		/// row. No check beyond the current mark is needed. The bulk branch counts only rows that
		/// were ■, so rows that are already disabled never lower the count.
		/// </summary>
		private void ToolStripMenuItemRenameDisable_Click(object sender, EventArgs e)
		{
			if (listViewRename.SelectedItems.Count == 1)
			{
				var item = listViewRename.SelectedItems[0];
				var strInfo = new StringInfo(item.SubItems[0].Text);

				if (strInfo.SubstringByTextElements(0, 1) == "■")
				{
					if (MessageBox.Show("無効にしますか？", Setting.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						item.SubItems[0].Text = "□" + strInfo.SubstringByTextElements(1);

						Setting.renamableCount = Setting.renamableCount-1;
					}
				}
				else
				{
					MessageBox.Show("既に無効になっています", Setting.ApplicationName);
					return;
				}
			}
			else
			{
				if (MessageBox.Show("選択されているもののうち、\n有効なものをすべて無効にします。\n\nよろしいですか？"
					  , Setting.ApplicationName
					  , MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					return;
				}

                Cursor.Current = Cursors.WaitCursor;

                listViewRename.BeginUpdate();
				var selectedItemsCount = listViewRename.SelectedIndices.Count;
				var selectedIndices = new int[selectedItemsCount];
				listViewRename.SelectedIndices.CopyTo(selectedIndices, 0);

				int cnt = 0;
				for (int i = 0; i < selectedIndices.Length; i++)
				{
					var item = listViewRename.Items[selectedIndices[i]];
					var strInfo = new StringInfo(item.SubItems[0].Text);
					if (strInfo.SubstringByTextElements(0, 1) == "■")
					{
						item.SubItems[0].Text = "□" + strInfo.SubstringByTextElements(1);
						cnt++;
					}
				}
				// Subtracted once after the loop, mirroring the bulk enable branch.
				Setting.renamableCount = Setting.renamableCount - cnt;
				listViewRename.EndUpdate();
                Cursor.Current = Cursors.Arrow;

                MessageBox.Show($"{cnt}件無効にしました", Setting.ApplicationName);
			}

			if (Setting.renamableCount > 0)
				buttonExec.Enabled = true;
			else
				buttonExec.Enabled = false;

			// ステータスバー
			SetStatusStrip(StatusStripDisplay.DisplayNone);

			// ステータスバー（ml:n件）
			statusLabelMessage.Text = $"{listViewRename.Items.Count.ToString("#,##0")}件"
										+ $"（{Setting.renamableCount.ToString("#,##0")}件リネーム可能）";

			listViewRename.Select();
		}

		#endregion

		#region コンテキストメニュー１

		/// <summary>
		/// These three entries differ only in the OpenMode passed to OpenIDPartMatchedFileFolder,
		/// which does the lookup and opening.
		/// </summary>
		private void ToolStripMenuItemOpenFolder_Click(object sender, EventArgs e)
		{
			OpenIDPartMatchedFileFolder(OpenMode.OpenFolder);
		}

		private void ToolStripMenuItemOpenIDPart_Click(object sender, EventArgs e)
		{
			OpenIDPartMatchedFileFolder(OpenMode.OpenFile);
		}

		private void ToolStripMenuItemOpenIDPartByProgram_Click(object sender, EventArgs e)
		{
			OpenIDPartMatchedFileFolder(OpenMode.OpenFileAs);
		}

		/// <summary>
		/// Opens Explorer at the selected row's folder, highlighting the file when it exists.
		/// Nothing happens unless exactly one row is selected.
		/// </summary>
		private void ToolStripMenuItemOpenFolderCom_Click(object sender, EventArgs e)
		{
			#region 選択したエントリのフォルダを開く

			if (listViewRename.SelectedItems.Count != 1)
				return;

			try
			{
				if (Directory.Exists(listViewRename.SelectedItems[0].SubItems[1].Text))
				{
					string fullName = "";

					// The Exec view builds the path from column 3, the name after renaming.
					// Folder, PreView and Undo all use column 2.
					if (listViewMode == ListViewMode.Folder)
						fullName = Path.Combine(
									listViewRename.SelectedItems[0].SubItems[1].Text,
									listViewRename.SelectedItems[0].SubItems[2].Text);
					else if (listViewMode == ListViewMode.PreView)
						fullName = Path.Combine(
									listViewRename.SelectedItems[0].SubItems[1].Text,
									listViewRename.SelectedItems[0].SubItems[2].Text);
					else if (listViewMode == ListViewMode.Exec)
						fullName = Path.Combine(
									listViewRename.SelectedItems[0].SubItems[1].Text,
									listViewRename.SelectedItems[0].SubItems[3].Text);
					else if (listViewMode == ListViewMode.Undo)
						fullName = Path.Combine(
									listViewRename.SelectedItems[0].SubItems[1].Text,
									listViewRename.SelectedItems[0].SubItems[2].Text);
					else
					{
						// Reached only for a listViewMode value not handled above; nothing is
						// opened.
						MessageBox.Show("ここには来ないはず - ToolStripMenuItemOpenFolderCom_Click()", Setting.ApplicationName);
						return;
					}

					if (File.Exists(fullName))
					{
						// The "/select," switch makes Explorer open the folder with the file
						// highlighted; the path is quoted so spaces survive.
						System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + fullName + "\"");
					}
					else
					{
						System.Diagnostics.Process.Start("explorer.exe", "\""+ listViewRename.SelectedItems[0].SubItems[1].Text + "\"");
					}
				}
				else
				{
					MessageBox.Show("フォルダーが存在しません");
				}
			}
			catch (Exception ex)
			{
				// Any exception from the existence checks or from starting Explorer ends in this
				// message instead of propagating.
				MessageBox.Show("フォルダーを開くことができませんでした\n\n" + ex.Message);
			}

			#endregion
		}

		/// <summary>
		/// OpenSelectedRowFile does the work with the given OpenMode.
		/// </summary>
		private void ToolStripMenuItemOpenFileCom_Click(object sender, EventArgs e)
		{
			OpenSelectedRowFile(OpenMode.OpenFile);
		}

		private void ToolStripMenuItemOpenFileByProgramCom_Click(object sender, EventArgs e)
		{
			OpenSelectedRowFile(OpenMode.OpenFileAs);
		}

		/// <summary>
		/// ReplaceBarInIDPartInFolder takes the bar to find first and its replacement second, so
		/// this entry turns '_' into '-'.
		/// </summary>
		private void ToolStripMenuItemUtoMBarFo_Click(object sender, EventArgs e)
		{
			ReplaceBarInIDPartInFolder('_', '-');
		}

		private void ToolStripMenuItemMtoUBarFo_Click(object sender, EventArgs e)
		{
			ReplaceBarInIDPartInFolder('-', '_');
		}

		/// <summary>
		/// Copies the selected names to the clipboard while list events are suppressed and
		/// redrawing is paused.
		/// </summary>
		private void ToolStripMenuItemCopyFileFo_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// UIイベントブロック
			Setting.UIEventEnable = false;

			listViewRename.BeginUpdate();

			CopyListViewFileNames();

			listViewRename.EndUpdate();
			// Pending messages are handled here while UIEventEnable is still false.
			Application.DoEvents();

			Setting.UIEventEnable = true;
			Cursor.Current = Cursors.Arrow;

			listViewRename.Select();
		}

		private void CopyListViewFileNames()
		{
			// 選択されている行すべてのファイル名を取得
			var fileNamesText = GetSelectedFileNamesOverallText();

			// クリップボードにコピー
			if (fileNamesText.Length > 0)
			{
				// Clipboard.SetText throws on an empty string, so nothing is copied when no usable
				// name remains.
				Clipboard.SetText(fileNamesText);
			}
		}

		/// <summary>
		/// Builds one line per selected row from column 2, with the extension stripped by
		/// methods.GetRegexForExtension(). Rows left empty are skipped. For example, "a.txt" and
		/// "b.pdf" give "a\r\nb". Returns "" when nothing remains.
		/// </summary>
		private string GetSelectedFileNamesOverallText()
		{
			// 選択されている行すべてのファイル名を取得
			int selectedItemsCount = listViewRename.SelectedIndices.Count;
			int[] selectedIndices = new int[selectedItemsCount];
			listViewRename.SelectedIndices.CopyTo(selectedIndices, 0);

			StringBuilder sb = new StringBuilder();
			string fileName;

			var regex = methods.GetRegexForExtension();
			for (int i = 0; i < selectedIndices.Length; i++)
			{
				// 拡張子を取り除く
				fileName = regex.Replace(listViewRename.Items[selectedIndices[i]].SubItems[2].Text, "");

				if (fileName == "")
					continue;

				sb.Append(fileName).Append("\r\n");
			}

			// Trailing CR and LF characters are both trimmed, so the text never ends with a line
			// break or a lone \r.
			if (sb.Length > 0)
			{
				// NOTE： まれに\rだけが入るみたい。
				return sb.ToString().TrimEnd(new char[] { '\r', '\n' });
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Opens FormEditFileName as a modeless editor laid over the column 2 cell of the first
		/// selected row, in screen coordinates. Left is the list origin plus the widths of columns
		/// 0 and 1, and top is the origin plus the row's client Y. Columns of 30 and 200 pixels put
		/// the editor 230 pixels right of the list edge. At least one row must be selected.
		/// </summary>
		private void ToolStripMenuItemRenameFo_Click(object sender, EventArgs e)
		{
			// リネームリストは編集できるように

			var pntLT = listViewRename.PointToScreen(new Point(0, 0));

			int listWidth = 0;
			for (int i = 0; i < 2; i++)
			{
				listWidth += listViewRename.Columns[i].Width;
			}

			var start = listViewRename.SelectedItems[0].Bounds.Y;

			pntLT = new Point(pntLT.X + listWidth, pntLT.Y + start);
			Size sizeRT = new Size(listViewRename.Columns[2].Width, listViewRename.SelectedItems[0].Bounds.Height);

			var folderName = listViewRename.SelectedItems[0].SubItems[1].Text;
			var fileName = listViewRename.SelectedItems[0].SubItems[2].Text;

			var editor = new FormEditFileName(this, new Rectangle(pntLT, sizeRT), folderName, fileName);
			editor.Show(this);
		}

		#endregion

		#region コンテキストメニュー２

		/// <summary>
		/// Adds files from the folder in comboBoxSourceFolder to the list after a confirmation.
		/// Once the modal FormProgress returns, Setting.breakAsyncFlag decides between abandoning
		/// the run and passing Setting.SourceFileNames to PasteFileNames. Both paths clear that
		/// shared list afterwards.
		/// </summary>
		private void ToolStripMenuItemSupplement_Click(object sender, EventArgs e)
		{
			var result = MessageBox.Show("\"フォルダーを指定\"で指定したフォルダーに存在するファイルのうち、"
						 + "\n正規表現にマッチするファイル名を追加します"
						 + "\n（重複するものは追加されません）"
						 + "\n\nよろしいですか？"
						 , Setting.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);

			if (result == DialogResult.Cancel)
			{
				listViewRename.Select();
				return;
			}

            Cursor.Current = Cursors.WaitCursor;

            // A blank entry or a directory that does not exist stops here. The path is trimmed
            // both for this check and for the search.
            if (string.IsNullOrWhiteSpace(comboBoxSourceFolder.Text) || !Directory.Exists(comboBoxSourceFolder.Text.Trim()))
			{
				MessageBox.Show("指定されたフォルダー名が正しくありません", Setting.ApplicationName);

                Cursor.Current = Cursors.Arrow;
                listViewRename.Select();
				return;
			}

			try
			{
				// Setting.info.SearchSubFolder decides whether subfolders are searched as well.
				if (Setting.info.SearchSubFolder)
				{
					new FormProgress(comboBoxSourceFolder.Text.Trim(), SearchOption.AllDirectories).ShowDialog();
				}
				else
				{
					new FormProgress(comboBoxSourceFolder.Text.Trim(), SearchOption.TopDirectoryOnly).ShowDialog();
				}

				if (Setting.breakAsyncFlag)
				{
					MessageBox.Show("処理を中断しました", Setting.ApplicationName);
					Setting.SourceFileNames.Clear();

					Cursor.Current = Cursors.Arrow;
					listViewRename.Select();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("指定されたフォルダーへのアクセスに失敗しました\n\n" + ex.Message, Setting.ApplicationName);

                Cursor.Current = Cursors.Arrow;
                listViewRename.Select();
				return;
			}

            // The wait cursor is set again once the modal dialog has closed.
            Cursor.Current = Cursors.WaitCursor;

			// UIイベントブロック
			Setting.UIEventEnable = false;

			PasteFileNames(Setting.SourceFileNames);

			// Cleared after pasting so the shared list does not carry these names into a later
			// run.
			Setting.SourceFileNames.Clear();
			Application.DoEvents();

			Setting.UIEventEnable = true;
			Cursor.Current = Cursors.Arrow;

			listViewRename.Select();
		}

		#endregion

		#region コンテキストメニュー３

		/// <summary>
		/// Reorders all rows by the text left after removing the ID-part match. Rows with the same
		/// remainder form a group that keeps its original order. Each click toggles the groups
		/// between ascending and descending by UnicodeComparer; any other previous sort order
		/// starts with ascending.
		/// </summary>
		private void ToolStripMenuItemOrderByWithoutIDPart_Click(object sender, EventArgs e)
		{
			if (listViewRename.Items.Count == 0)
				return;

			// Maps each remainder to the indices of the rows that share it, in list order.
			var ordered = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
			string remainder;

			// 記号・番号を除く正規表現
			var reIDPart = methods.GetRegexForIDPart();
			if (reIDPart == null)
				return;

			// The column sorter is removed so it does not reorder the rows added back below.
			listViewRename.ListViewItemSorter = null;

            Cursor.Current = Cursors.WaitCursor;

			// UIイベントブロック
			Setting.UIEventEnable = false;

			// 並べ替え前に、選択されている行は記録しておく
			listViewRename.BeginUpdate();

			var selectedItemsCount = listViewRename.SelectedIndices.Count;
			int[] selectedIndices;
			// The selection is kept as item references, not indices, because every row moves. The
			// same objects are added back, so the references stay valid.
			List<ListViewItem> reSelectItems = new List<ListViewItem>();
			if (selectedItemsCount > 0)
			{
				selectedIndices = new int[selectedItemsCount];
				listViewRename.SelectedIndices.CopyTo(selectedIndices, 0);

				foreach (var index in selectedIndices)
				{
					reSelectItems.Add(listViewRename.Items[index]);
				}
			}

			for (int i = 0; i < listViewRename.Items.Count; i++)
			{
				var match = reIDPart.Match(listViewRename.Items[i].Text);
				if (match.Value == "")
				{
					remainder = listViewRename.Items[i].Text;
				}
				else
				{
					// Replace removes every occurrence of the matched text, e.g. match "AB-1" in
					// "AB-1 x AB-1" leaves " x ".
					remainder = listViewRename.Items[i].Text.Replace(match.Value, "");
				}


				// Rows with equal remainders join one group. Remainders "_a", "_b", "_a" for rows
				// 0–2 give {"_a": [0, 2], "_b": [1]}, so rows 0 and 2 end up next to each other.
				if (!ordered.Keys.Contains(remainder, StringComparer.CurrentCultureIgnoreCase))
				{
					ordered[remainder] = new List<int>() { i };
				}
				else
				{
					ordered[remainder].Add(i);
				}
			}

            // ToArray materializes the items before Items.Clear, because the lambdas read
            // listViewRename.Items by index and would find an empty list if evaluated later.
            if (Setting.sortOrder == SortOrder.AscendingWithoutIDPart)
            {
                // 記号番号以外を切り落とした部分の降順
                var orderDescending = ordered.OrderByDescending(kvPair => kvPair.Key, new UnicodeComparer())
                                             .SelectMany(kvPair => kvPair.Value.Select(index => listViewRename.Items[index]))
                                             .ToArray();

                listViewRename.Items.Clear();

                listViewRename.Items.AddRange(orderDescending);

                Setting.sortOrder = SortOrder.DescendingWithoutIDPart;

                // The header loses any ascending or descending marker, since this order belongs to
                // no column.
                listViewRename.Columns[0].Text = listViewRename.Columns[0].Text.Replace(Setting.ascendingStr, "").Replace(Setting.descendingStr, "");
            }
            else if (Setting.sortOrder == SortOrder.DescendingWithoutIDPart)
            {
                // 記号番号以外を切り落とした部分の昇順
                var orderAscending = ordered.OrderBy(kvPair => kvPair.Key, new UnicodeComparer())
                                            .SelectMany(kvPair => kvPair.Value.Select(index => listViewRename.Items[index]))
                                            .ToArray();

                listViewRename.Items.Clear();

                listViewRename.Items.AddRange(orderAscending);

                Setting.sortOrder = SortOrder.AscendingWithoutIDPart;

                listViewRename.Columns[0].Text = listViewRename.Columns[0].Text.Replace(Setting.ascendingStr, "").Replace(Setting.descendingStr, "");
            }
            else
            {
                // 記号番号以外を切り落とした部分の昇順
                var orderAscending = ordered.OrderBy(kvPair => kvPair.Key, new UnicodeComparer())
                                             .SelectMany(kvPair => kvPair.Value.Select(index => listViewRename.Items[index]))
                                             .ToArray();

                listViewRename.Items.Clear();

                listViewRename.Items.AddRange(orderAscending);

                Setting.sortOrder = SortOrder.AscendingWithoutIDPart;

                listViewRename.Columns[0].Text = listViewRename.Columns[0].Text.Replace(Setting.ascendingStr, "").Replace(Setting.descendingStr, "");
            }

			// Re-selects the saved items at their new positions, then scrolls to the first of
			// them.
			if (selectedItemsCount > 0)
			{
				foreach (var item in reSelectItems)
				{
					item.Selected = true;
				}
			}

			if (listViewRename.SelectedIndices.Count > 0)
				listViewRename.EnsureVisible(listViewRename.SelectedIndices[0]);

			listViewRename.EndUpdate();
			Application.DoEvents();

			Setting.UIEventEnable = true;
            Cursor.Current = Cursors.Arrow;

            listViewRename.Select();
		}

		/// <summary>
		/// Restores the pre-edit name stored in Setting.ListViewMirror for the first selected row:
		/// column 0 gets the name and column 1 its ID part. An empty mirror entry means no pre-edit
		/// name is stored.
		/// </summary>
		private void ToolStripMenuItemResetText_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("このファイル名を、編集前のファイル名に戻します"
							  + "\n\nよろしいですか？"
						 , Setting.ApplicationName
						 , MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
			{
				return;
			}

			int index = listViewRename.SelectedIndices[0];

			if (Setting.ListViewMirror[listViewRename.Items[index]] == "")
			{
				MessageBox.Show("編集前のファイル名が存在しませんでした", Setting.ApplicationName);
			}
			else
			{
				ClearColumnSortingListEdit();

				var fileName = Setting.ListViewMirror[listViewRename.Items[index]];

				// 記号番号の抽出
				var idPart = methods.GetRegexForIDPart()?.Match(fileName).Value;
                // A null regex from methods.GetRegexForIDPart() leaves the ID part empty rather
                // than failing.
                if (idPart == null) idPart = "";

                listViewRename.Items[index].SubItems[0].Text = fileName;
				listViewRename.Items[index].SubItems[1].Text = idPart;

				// An active search result may no longer match the edited row, so the label asks
				// the user to search again.
				if (labelFind.Text != "")
					labelFind.Text = "再検索してください";
			}
		}

        private void ToolStripMenuItemUtoMBarCTX_Click(object sender, EventArgs e)
        {
            ReplaceBarInIDPartInList('_', '-');
        }

        private void ToolStripMenuItemMtoUBarCTX_Click(object sender, EventArgs e)
        {
            ReplaceBarInIDPartInList('-', '_');
        }

        /// <summary>
        /// For each row whose ID-part match starts at position 0, swaps preBar for postBar inside
        /// that match only, then re-matches to refresh column 1. With '_'→'-', "AB_12 note" matched
        /// as "AB_12" becomes "AB-12 note". Column 1 gets "AB-12" if the regex still matches at the
        /// start, otherwise "". Other rows stay unchanged.
        /// </summary>
        private void ReplaceBarInIDPartInList(char preBar, char postBar)
        {
            if (listViewRename.Items.Count == 0)
                return;

            // 確認→中止
            if (MessageBox.Show($"リスト内の全ファイル名に対し、記号番号部分の{preBar}を{postBar}に置換します"
                + "\n\nよろしいですか？"
                , Setting.ApplicationName
                , MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
            {
                return;
            }

            // 記号番号の正規表現
            var reIDPart = methods.GetRegexForIDPart();
            if (reIDPart == null)
            {
                MessageBox.Show("正規表現が正しくありません。", Setting.ApplicationName);
                return;
            }

            ClearColumnSortingListEdit();

            Cursor.Current = Cursors.WaitCursor;
            // UIイベントブロック
            Setting.UIEventEnable = false;

            listViewRename.BeginUpdate();

            foreach (ListViewItem item in listViewRename.Items)
            {
                // 記号番号の部分を抜き出す
                var match = reIDPart.Match(item.SubItems[0].Text);
                if (match.Success && match.Index == 0)
                {
                    var newPostBar = match.Value.Replace(preBar, postBar);

                    // The rest of the name is kept verbatim, so bars outside the ID part are
                    // untouched.
                    var editValue = newPostBar + item.SubItems[0].Text.Substring(match.Length);

                    var matchPost = reIDPart.Match(editValue);
                    if (matchPost.Success && matchPost.Index == 0)
                    {
                        newPostBar = matchPost.Value;
                    }
                    else
                    {
                        newPostBar = "";
                    }
                    item.SubItems[1].Text = newPostBar;

                    // ファイル名を更新
                    item.SubItems[0].Text = editValue;
                }
            }

            listViewRename.EndUpdate();
            Application.DoEvents();

            Setting.UIEventEnable = true;
            Cursor.Current = Cursors.Arrow;

            // The edits can change what a search matched, so the highlights are cleared and the
            // search state is reset.
            foreach (ListViewItem item in foundItems)
            {
                item.BackColor = Color.White;
            }
            ResetFind();

            listViewRename.Select();
        }

        #endregion
    }
}
