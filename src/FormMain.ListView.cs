/*
 * Handles user interaction with the rename list view: sorting by column header, keyboard
 * shortcuts, dragging rows out and dropping text or files in, pasting and deleting rows, and
 * deciding which context menu entries are enabled. Behavior branches on listViewMode, and most
 * editing paths run only in FileNameEdit. Setting.UIEventEnable gates the handlers and is cleared
 * while batch work runs, then restored. Setting.sortColumnIndex and Setting.sortOrder hold the
 * header sort, and ClearColumnSortingListEdit resets them before rows are added or removed.
 * Setting.ListViewMirror gets an entry for each added row and loses it before the row is removed,
 * and foundItems holds search hits that labelFind asks the user to refresh once rows change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
	/// <summary>
	/// メインフォーム
	/// </summary>
	public partial class FormMain : Form
	{
		#region メインフォーム：イベント

		#region メインフォーム：ListViewRename（.NET FrameworkのListView）イベント

		/// <summary>
		/// リストビュー　表示モード:下記のとき
		/// フォルダ、ファイル、プレビュー、実行、元に戻すによる、
		/// 列ヘッダをクリックしたときの並び替え処理
		/// </summary>
		private void ListViewRename_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Returns at once while another operation has cleared the flag, so a header click
			// during batch work neither re-sorts nor changes the header marks.
			if (!Setting.UIEventEnable) return;

			// Sort direction handed to the comparer: 1 for ascending, -1 for descending. The
			// branch for the clicked column always overwrites it.
			int comparisonResult = 1;

			//列の並べ替えを行う
			foreach (ColumnHeader column in listViewRename.Columns)
			{
				// Only the clicked header keeps or gains a mark. Every other header has both marks
				// stripped in the else branch, so after the loop at most the clicked column shows
				// a mark.
				if (column.Index == e.Column) // 並び替えが指定された列と一致した場合（ソート順逆転禁止）
				{
					// A repeated click on the current sort column toggles its direction. After
					// ClearColumnSortingListEdit the index is 0 and the order is None, so a first
					// click on column 0 reaches the final else branch, which appends the ascending
					// mark instead of replacing one.
					if (column.Index == Setting.sortColumnIndex) // 同じカラムがクリックされた場合
					{
						if (Setting.sortOrder == SortOrder.Ascending) // 以前のクリック操作で昇順ソートされていた場合
						{
							//降順にソートを行いソート済み印に変更
							listViewRename.Columns[e.Column].Text = listViewRename.Columns[e.Column].Text.Replace(Setting.ascendingStr, Setting.descendingStr);
							// -1 makes the comparer invert its result, so rows come out in
							// descending order.
							comparisonResult = -1;
							Setting.sortOrder = SortOrder.Descending;
						}
						else if (Setting.sortOrder == SortOrder.Descending) // 以前のクリック操作で降順ソートされていた場合
						{
							//昇順にソートを行いソート済み印に変更
							listViewRename.Columns[e.Column].Text = listViewRename.Columns[e.Column].Text.Replace(Setting.descendingStr, Setting.ascendingStr);
							// Descending flips back to ascending by swapping the mark text in
							// place, so the header never carries both marks.
							comparisonResult = 1;
							Setting.sortOrder = SortOrder.Ascending;
						}
						else
						{
							//昇順にソートを行いソート済み印を付加
							listViewRename.Columns[e.Column].Text += Setting.ascendingStr;
							// Order None means no mark is present yet, so the mark is appended
							// rather than replaced.
							comparisonResult = 1;
							Setting.sortOrder = SortOrder.Ascending;
						}
					}
					else
					{
						// A click on a different column records that column and always starts
						// ascending. The old column's mark is removed when the loop reaches that
						// column in the else branch.
						Setting.sortColumnIndex = column.Index;
						//昇順にソートを行いソート済み印を付加
						listViewRename.Columns[e.Column].Text += Setting.ascendingStr;
						comparisonResult = 1;
						Setting.sortOrder = SortOrder.Ascending;
					}
				}
				else
				{
					//異なる場合、ソート済み印を削除
					column.Text = column.Text.Replace(Setting.ascendingStr, "").Replace(Setting.descendingStr, "");
				}
			}

			// Column 0 in Folder, PreView, Exec or Undo mode uses the Unicode comparer. Every
			// other column, and every column in FileNameEdit mode, uses the text comparer.
			if ((listViewMode == ListViewMode.Folder && e.Column == 0)   //フォルダモードで
				|| ((listViewMode == ListViewMode.PreView       //プレビューモード	
				|| listViewMode == ListViewMode.Exec          //実行モード
				|| listViewMode == ListViewMode.Undo)         //元に戻すモードで
				&& e.Column == 0))                            //、リネーム前をクリック
			{
				// この列 (e.Column) に文字列順のソートによる比較を負荷する IComparer を生成して渡す (unicode)
				this.listViewRename.ListViewItemSorter = new ListViewItemComparerUnicode(e.Column, comparisonResult);     //unicode用
			}
			else
			{
				// この列 (e.Column) に文字列順のソートによる比較を負荷する IComparer を生成して渡す
				this.listViewRename.ListViewItemSorter = new ListViewItemComparerText(e.Column, comparisonResult);    //各条件で共通利用可能
			}

			//ソート順が変わるので、選択行を画面内に表示する
			if (listViewRename.SelectedIndices.Count > 0)
			{
				// Assigning ListViewItemSorter re-sorts the rows, so the first selected row may
				// have moved out of view and is scrolled back in.
				listViewRename.EnsureVisible(listViewRename.SelectedIndices[0]);
			}

			//現在の検索結果のListViewItem変数を表示行番号昇順で並べなおす

			foundItems = foundItems.OrderBy(item => item.Index).ToList();
		}

		/// <summary>
		/// リストビュー ダブルクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_DoubleClick(object sender, EventArgs e)
		{
			//コントロールを更新しない
			if (!Setting.UIEventEnable) return;

			// In-place label editing starts only in FileNameEdit. Editing a name can change the
			// search hits, so a visible hit count is replaced with a re-search prompt first.
			if (listViewMode == ListViewMode.FileNameEdit)
			{
				//検索ヒット件数
				if (labelFind.Text != "") labelFind.Text = "再検索してください";   //検索し直してください

				//選択行をダブルクリックした場合の処理
				listViewRename.SelectedItems[0].BeginEdit();
			}
		}

		/// <summary>
		/// リストビュー キーアップ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_KeyUp(object sender, KeyEventArgs e)
		{
			//コントロールを更新しない
			//下記のすべて共通
			if (!Setting.UIEventEnable) return;

			// FileNameEdit offers select all, copy, cut, delete, open by ID part, F2 edit and
			// paging. The other four modes handle a smaller set further down.
			if (listViewMode == ListViewMode.FileNameEdit)
			{
				// Each batch shortcut follows the same pattern: wait cursor, clear UIEventEnable
				// so handlers that check it return early while rows change, wrap the work in
				// BeginUpdate/EndUpdate, repaint with DoEvents, then restore the flag and the
				// cursor.
				if (e.Control && e.KeyCode == Keys.A)	//CTRL + A
				{
					//ここから処理
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					// Setting Selected on every row raises selection events one by one. With the
					// flag cleared, handlers that test it skip that per-row work.
					Setting.UIEventEnable = false;

					// Suspends repainting so selecting many rows redraws once, at EndUpdate.
					this.listViewRename.BeginUpdate();

					//全選択にする
					foreach (ListViewItem lvi in listViewRename.Items)
					{
						lvi.Selected = true;
					}

					this.listViewRename.EndUpdate();

					//画面を描画する
					Application.DoEvents();
					//ここまで処理

					Setting.UIEventEnable = true;
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				}
				else if (e.Control && e.KeyCode == Keys.C)	//CTRL + C
				{
					//ここから処理
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					// Copy runs with the same flag and redraw suspension as select all.
					Setting.UIEventEnable = false;

					this.listViewRename.BeginUpdate();

					//FileNameEdit
					//コピー処理
					CopyListViewRenameItem();

					this.listViewRename.EndUpdate();

					//画面を描画する
					Application.DoEvents();
					//ここまで処理

					Setting.UIEventEnable = true;
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				}
				else if (e.Control && e.KeyCode == Keys.X)	//CTRL + X
				{
					//ここから処理
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					// Cut removes rows, so it is wrapped the same way to keep flag-checking
					// handlers quiet while the list shrinks.
					Setting.UIEventEnable = false;

					this.listViewRename.BeginUpdate();

					//FileNameEdit
					//切り取り処理
					CutListViewRenameItem();

					this.listViewRename.EndUpdate();

					//画面を描画する
					Application.DoEvents();
					//ここまで処理

					Setting.UIEventEnable = true;
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				}
				else if (e.KeyCode == Keys.Delete) //DELキー
				{
					//ここから処理
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					// Delete does nothing when no row is selected, but the flag and cursor are
					// still set and restored around the check.
					Setting.UIEventEnable = false;

					this.listViewRename.BeginUpdate();

					//FileNameEdit
					//削除処理
					if (listViewRename.SelectedItems.Count > 0)
					{
						// A plain Delete asks for confirmation first. Shift+Delete passes true,
						// which skips the dialog and deletes at once.
						if (!e.Shift)
						{
							//「選択した行を削除します。よろしいですか？」のメッセージ表示
							DeleteListViewRenameItem(false);
						}
						else
						{
							DeleteListViewRenameItem(true);
						}
					}

					this.listViewRename.EndUpdate();

					//画面を描画する
					Application.DoEvents();
					//ここまで処理

					Setting.UIEventEnable = true;
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				}
				else if (e.Control && e.KeyCode == Keys.O)	//CTRL + O ID部が同じファイルを開く
				{
					//選択行が１つの場合
					if (listViewRename.SelectedItems.Count == 1)
					{
						// Ctrl+O acts only with exactly one selected row, opening the file matched
						// by that row's ID part. With zero or several rows nothing happens.
						OpenIDPartMatchedFileFolder(OpenMode.OpenFile);
					}
				}
				else if (e.KeyCode == Keys.F2) //FileNameEdit で F2キー 編集モード
				{
					//選択行が１つの場合
					if (listViewRename.SelectedItems.Count == 1)
					{
						//検索ヒット件数
						labelFind.Text = "再検索してください";   //検索し直してください

						//選択行をダブルクリックした場合の処理
						BeginInvoke((Action)listViewRename.SelectedItems[0].BeginEdit);
					}
				}
				else if (e.KeyCode == Keys.Left) //左矢印ボタンで左へ
				{
					// Left and Right arrows call the previous/next button handlers directly, with
					// a fresh object and empty args as sender and arguments.
					ButtonPrev_Click(new object(), new EventArgs());
				}
				else if (e.KeyCode == Keys.Right) //右矢印ボタンで右へ
				{
					ButtonNext_Click(new object(), new EventArgs());
				}
			}
			else if (listViewMode == ListViewMode.Folder ||
					 listViewMode == ListViewMode.PreView ||
					 listViewMode == ListViewMode.Exec ||
					 listViewMode == ListViewMode.Undo)
			{
				// In Folder, PreView, Exec and Undo modes, select all uses the same flag and
				// redraw pattern as in FileNameEdit.
				if (e.Control && e.KeyCode == Keys.A)	//CTRL + A
				{
					//ここから処理
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					Setting.UIEventEnable = false;

					this.listViewRename.BeginUpdate();

					//FileNameEdit でない場合
					//全選択にする
					foreach (ListViewItem lvi in listViewRename.Items)
					{
						lvi.Selected = true;
					}

					this.listViewRename.EndUpdate();

					//画面を描画する
					Application.DoEvents();
					//ここまで処理

					Setting.UIEventEnable = true;
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				}
				else if (e.Control && e.KeyCode == Keys.O)	//CTRL + O 選択行のファイルを開く
				{
					//選択行が１つの場合
					if (listViewRename.SelectedItems.Count == 1)
					{
						// Outside FileNameEdit, Ctrl+O opens the selected row's own file rather
						// than a file matched by ID part.
						OpenSelectedRowFile(OpenMode.OpenFile);
					}
				}
				else if (e.KeyCode == Keys.Left) //左矢印ボタンで左へ
				{
					ButtonPrev_Click(new object(), new EventArgs());
				}
				else if (e.KeyCode == Keys.Right) //右矢印ボタンで右へ
				{
					ButtonNext_Click(new object(), new EventArgs());
				}


				// Checked after the shared key chain, so Ctrl+C copies file names only in Folder
				// mode. PreView, Exec and Undo ignore Ctrl+C here.
				if (listViewMode == ListViewMode.Folder)
				{
					if (e.Control && e.KeyCode == Keys.C)	//CTRL + C
					{
						//ここから処理
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
						Setting.UIEventEnable = false;

						this.listViewRename.BeginUpdate();

						//フォルダモードのファイル名をコピー
						CopyListViewFileNames();

						this.listViewRename.EndUpdate();

						//画面を描画する
						Application.DoEvents();
						//ここまで処理

						Setting.UIEventEnable = true;
						System.Windows.Forms.Cursor.Current = Cursors.Arrow;
					}
				}
			}

			//フォーカスを行へ移動
			listViewRename.Select();
		}

		/// <summary>
		/// リストビュー マウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_MouseDown(object sender, MouseEventArgs e)
		{
			// A left press arms a drag only when it lands on an already selected row, so pressing
			// on an unselected row selects it without dragging. Any other button disarms the drag.
			if (e.Button == MouseButtons.Left)
			{
				// GetItemAt returns null over empty space, which leaves rowIndex null and arms
				// nothing.
				int? rowIndex = listViewRename.GetItemAt(e.X, e.Y)?.Index;
				if (rowIndex != null && rowIndex >= 0)
				{
					if (listViewRename.Items[rowIndex.Value].Selected)
					{
						//マウスが押された位置を記憶しておいて
						//選択項目のドラッグ＆ドロップ操作が開始されるようにする
						mouseDownPoint = new Point(e.X, e.Y);
					}
				}
			}
			else
			{
				// A right or middle press clears the stored point, so a move that follows cannot
				// start a drag.
				mouseDownPoint = Point.Empty;
			}
		}

		/// <summary>
		/// リストビュー マウスアップ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing any button disarms the drag, so later moves without a fresh press on a
			// selected row do nothing.
			mouseDownPoint = Point.Empty;
		}

		/// <summary>
		/// リストビュー マウスムーブ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_MouseMove(object sender, MouseEventArgs e)
		{
			//ドラッグ＆ドロップ操作を開始するかどうか調べる
			if (mouseDownPoint != Point.Empty)
			{
				// Builds a rectangle of the system drag size centered on the press point. For a
				// 4×4 drag size and a press at (100,50), it spans x 98–101 and y 48–51, and the
				// drag starts only once the pointer leaves it.
				Rectangle dragRect = new Rectangle(
					mouseDownPoint.X - SystemInformation.DragSize.Width / 2,
					mouseDownPoint.Y - SystemInformation.DragSize.Height / 2,
					SystemInformation.DragSize.Width,
					SystemInformation.DragSize.Height);
				//マウスが最初にクリックされた位置から
				//システムのドラッグサイズ分以上離れているか調べる
				if (!dragRect.Contains(e.X, e.Y))
				{
					// FileNameEdit drags the selected rows' text and Folder drags their file
					// names. In other modes no drag starts, but the point is still cleared below.
					if (listViewMode == ListViewMode.FileNameEdit)
					{
						//ドラッグ＆ドロップ操作を開始
						string data = GetSelectedItemsOverallText();
						// DoDragDrop does not return until the data is dropped or the drag is
						// cancelled. Only then is the point cleared.
						listViewRename.DoDragDrop(data, DragDropEffects.All);
					}
					else if (listViewMode == ListViewMode.Folder)
					{
						//選択行のファイル名文字列をDataObjectへ渡す処理（他への転送）
						//ドラッグ＆ドロップ操作を開始
						//フォルダモードでは、ファイル名を渡す
						string data = GetSelectedFileNamesOverallText();
						listViewRename.DoDragDrop(data, DragDropEffects.All);
					}
					// Clearing the point stops further moves in the same press from starting a
					// second drag.
					mouseDownPoint = Point.Empty;
				}
			}
		}

		/// <summary>
		/// リストビュー ドラッグ実行
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// Bit value 2 in KeyState is the right mouse button, so pressing it mid-drag cancels
			// the drag.
			if ((e.KeyState & 2) == 2) //ドラッグアンドドロップ中に右クリックしたら
			{
				//ドラッグアンドドロを中止させる
				e.Action = DragAction.Cancel;
			}
		}

		/// <summary>
		/// リストビュー ドラッグイベント　FileNameEdit（ファイル名編集モード）のみ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_DragEnter(object sender, DragEventArgs e)
		{
			// Only FileNameEdit accepts drops. Other modes return without setting Effect, so the
			// drop is not accepted.
			if (listViewMode != ListViewMode.FileNameEdit) return;

			// ドラッグ中のデータに適したデータ形式かを調べ、適していれば受け入れる
			if (e.Data.GetDataPresent(DataFormats.UnicodeText, true))
			{
				// Unicode text is checked with conversion allowed, so text offered in other
				// convertible formats is accepted too.
				e.Effect = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				//TextBoxからStringFormatでドロップされた時
				e.Effect = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				//ファイルがドロップされた時
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				// Any other data, such as images, is refused and shows the no-drop cursor.
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// リストビュー ドロップ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListViewRename_DragDrop(object sender, DragEventArgs e)
		{
			// Matches DragEnter: drops outside FileNameEdit are ignored before any state changes.
			if (listViewMode != ListViewMode.FileNameEdit) return;

			string[] fileNames;
			// Becomes the index of the last row before the drop, which is scrolled into view
			// afterwards so the newly appended block is nearby.
			int preDropIndex = 0;

			//ここから処理
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// From here on, every exit path must restore the flag and the cursor. The
			// unsupported-format branch below does this before returning.
			Setting.UIEventEnable = false;

			// Text is split on CR, LF and tab with empty pieces dropped, so "a\r\nb\tc" yields
			// three names. File drops are full paths whose extensions are stripped with the
			// extension regex.
			if (e.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				string str = (string)e.Data.GetData(DataFormats.UnicodeText);
				fileNames = str.Split(new char[] { '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			}
			else if (e.Data.GetDataPresent(DataFormats.Text))
			{
				// Presence is tested as Text but the data is read as StringFormat.
				string str = (string)e.Data.GetData(DataFormats.StringFormat);
				fileNames = str.Split(new char[] { '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			}
			else if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				//ドロップされたすべてのファイル名を取得する
				string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);

				//拡張子除去パターンマッチ式
				Regex regexForExtension = methods.GetRegexForExtension();

				//拡張子を除去してfileNames変数に代入
				fileNames = filePaths.Select(f => regexForExtension.Replace(f, "")).ToArray();
			}
			else
			{
				// No usable format was found, so the flag, cursor and focus changed above are
				// restored before leaving.
				Setting.UIEventEnable = true;
				System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				listViewRename.Select();
				return;
			}


			//リネーム前のファイル名での並び替え情報を解除
			ClearColumnSortingListEdit();

			//列行数を記録しておく
			int preRowCount = listViewRename.Items.Count;

			// Redraw is suspended for the deselect-and-append loop so the list paints once at
			// EndUpdate.
			listViewRename.BeginUpdate();

			//一旦すべてを未選択にする
			if (listViewRename.SelectedIndices.Count > 0)
			{
				// Indices are copied into an array first because clearing Selected changes
				// SelectedIndices while it would otherwise be enumerated.
				int[] selectedIndex = new int[listViewRename.SelectedIndices.Count];
				listViewRename.SelectedIndices.CopyTo(selectedIndex, 0);
				foreach (int index in selectedIndex)
				{
					listViewRename.Items[index].Selected = false;
				}
			}

			if (listViewRename.Items.Count > 0)
			{
				// With 5 rows this is 4, the last existing row. It stays 0 for an empty list.
				preDropIndex = listViewRename.Items.Count - 1;
			}

			//IDPart採番用のパターンマッチ式
			Regex regexIDPart = methods.GetRegexForIDPart();


			// Unlike PasteFileNames, a drop neither skips names already in the list nor requires
			// an ID part. It skips only empty names and names longer than 259 characters.
			foreach (string file in fileNames)
			{
				// Strips any folder prefix. Blank entries, and entries ending with a separator,
				// come back empty and are skipped.
				string fileNameWithoutFolder = RemoveFolderName(file);

				if (fileNameWithoutFolder == "") continue;
				//259文字を超えるファイル名は空白ファイルだと確認できまでは入力できない。安全を考え260文字超えは除外する
				if (fileNameWithoutFolder.Length > 259) continue;
				// GetPostName supplies the adjusted name without extension and its ID part, which
				// fill columns 0 and 1.
				PostName postName = prog.GetPostName(fileNameWithoutFolder, regexIDPart, true);
				listViewRename.Items.Add(new ListViewItem(new string[] { postName.FileNameWithoutExtAdj, postName.IDPartAdj }));
				// Each appended row is selected. Since the earlier selection was cleared, exactly
				// the dropped rows end up highlighted.
				listViewRename.Items[listViewRename.Items.Count - 1].Selected = true;
				// The mirror is keyed by the item and holds a copy of its name.
				// DeleteListViewRenameItem removes this entry before removing the item.
				Setting.ListViewMirror.Add(listViewRename.Items[listViewRename.Items.Count - 1], string.Copy(postName.FileNameWithoutExtAdj));
			}

			//ドロップした行を表示させる
			if (listViewRename.Items.Count > 0) listViewRename.EnsureVisible(preDropIndex);

			// Redraw resumes here, after EnsureVisible, so the scroll position and the new rows
			// appear together.
			listViewRename.EndUpdate();

			//ここまで処理
			Application.DoEvents();

			// The flag is restored before the status text is written, and DoEvents above has
			// already repainted.
			Setting.UIEventEnable = true;
			System.Windows.Forms.Cursor.Current = Cursors.Arrow;

			//ドロップした件数を取得
			SetStatusStrip(StatusStripDisplay.DisplayNone);

			// Shows the total and the number added, for example "120件（20件ドロップ）" after dropping 20
			// rows into 100.
			this.statusLabelMessage.Text = listViewRename.Items.Count.ToString("#,##0")
				 + "件（" + (listViewRename.Items.Count - preRowCount).ToString("#,##0") + "件ドロップ）";

			//検索条件を維持したまま変更
			if (labelFind.Text != "") labelFind.Text = "再検索してください";   //検索し直してください

			//フォーカスを行へ移動
			listViewRename.Select();
		}

		#endregion ListViewRename（.NET FrameworkのListView）イベント

		#endregion メインフォーム：イベント

		#region メインフォームメソッド

		#region 編集機能

		#region 【新規追加、編集（貼り付け）】

		/// <summary>入力した文字列をリネーム前のリストビューに貼り付ける</summary>
		/// <param name="fileNameStrs">ファイル名、フルパス表示のファイル名</param>
		private void PasteFileNames(IEnumerable<string> fileNameStrs)
		{
			//列行数を記録しておく
			int preDropIndex = 0;
			// Rows are only appended, so this count is also the index of the first pasted row.
			int preRowCount = listViewRename.Items.Count;
			// Counts appended rows and drives both the 10,000 limit and the scroll choice below.
			int pasteCount = 0;

			//ファイル名とID部の一覧取得
			var pasteNameParts = GetValidFileNameParts(fileNameStrs);
			//重複を除去する
			pasteNameParts = pasteNameParts.Distinct().ToList();


			//ここから処理
			listViewRename.BeginUpdate();

			//一旦すべてを未選択にする
			foreach (ListViewItem lvi in listViewRename.Items) lvi.Selected = false;

			//リネーム前のファイル名での並び替え情報を解除
			ClearColumnSortingListEdit();

			//列行数を記録しておく
			if (listViewRename.Items.Count > 0) preDropIndex = listViewRename.Items.Count - 1;

			//追加
			foreach (var namePart in pasteNameParts)
			{
				// Pairs come from GetValidFileNameParts, so every name here has an ID part and was
				// not already in column 0.
				string fileNameWithoutExt = namePart.fileNameWithoutExt;
				string idPart = namePart.idPart;

				//追加
				listViewRename.Items.Add(new ListViewItem(new string[] { fileNameWithoutExt, idPart }));
				listViewRename.Items[listViewRename.Items.Count - 1].Selected = true;
				// Keeps Setting.ListViewMirror in step with the list: one entry per added row,
				// holding a copy of its name.
				Setting.ListViewMirror.Add(listViewRename.Items[listViewRename.Items.Count - 1], string.Copy(fileNameWithoutExt));

				pasteCount++;
				// Stops after 10,000 rows, shows one message and breaks out. Rows already added
				// stay in the list.
				if (pasteCount >= 10_000)
				{
					MessageBox.Show("追加した件数が" + 10_000.ToString("#,##0")
						 + "件に達したので、追加を中断しました", Setting.ApplicationName);
					break;
				}
			}

			// Redraw resumes before scrolling and focusing, unlike the drop path.
			listViewRename.EndUpdate();

			//貼り付けた行の下の行を表示させる
			if (pasteCount == 0)
			{
				// When nothing was pasted, the previous last row is shown and focused, if the list
				// has any rows.
				if (listViewRename.Items.Count > 0)
				{
					listViewRename.EnsureVisible(preDropIndex);
					listViewRename.Items[preDropIndex].Focused = true;
				}
			}
			else
			{
				// When rows were pasted, the first new one is shown and focused. With 30 rows and
				// 5 pasted, rows 30–34 are new and row 30 gets focus.
				listViewRename.EnsureVisible(preRowCount);
				listViewRename.Items[preRowCount].Focused = true;
			}

			//検索ヒット件数が表示されているとき、ヒット件数を再取得する
			if (pasteCount > 0 && labelFind.Text != "") labelFind.Text = "再検索してください";


			//追加件数を取得
			SetStatusStrip(StatusStripDisplay.DisplayNone);

			// Reports the total and the number added, for example "35件（5件追加）".
			this.statusLabelMessage.Text = listViewRename.Items.Count.ToString("#,##0")
				 + "件（" + (listViewRename.Items.Count - preRowCount).ToString("#,##0") + "件追加）";
		}

		/// <summary>
		/// ファイル名で並び替えによる、フォルダモードのコピー以外のコンテクストメニューを開いたときの並び替え情報の解除
		/// </summary>
		private void ClearColumnSortingListEdit()
		{
			//ファイル名で並び替えによる、フォルダモードのコピー以外のコンテクストメニューを開いたときの並び替え情報の解除
			this.listViewRename.ListViewItemSorter = null;
			// None, together with column index 0, is the state a first header click on column 0
			// treats as unsorted, so that click appends an ascending mark.
			Setting.sortOrder = SortOrder.None;        //ソートの昇順降順を解除
			// Setting the sorter to null stops automatic re-sorting, so rows appended afterwards
			// stay at the end in insertion order.
			Setting.sortColumnIndex = 0;                  //ソートコラムは未選択
			//ソート済み印を削除
			listViewRename.Columns[0].Text = listViewRename.Columns[0].Text.Replace(Setting.ascendingStr, "").Replace(Setting.descendingStr, "");
		}

		#endregion

		#region 【削除】

		/// <summary>
		/// リストビュー FileNameEdit（ファイル名編集モード）のみ
		/// 行削除
		/// アーカイブ動作を行おうかと思ったこともあったが止めた
		/// </summary>
		/// <param name="deleteDirect">即時削除の確認メッセージを出さないときはTrue</param>
		private void DeleteListViewRenameItem(bool deleteDirect)
		{
			//即時削除の場合
			//リネーム前ファイル名または、リネーム後ファイル名テキストボックスがフォーカスを
			//持っている場合は以下の削除処理ではなく、対応するテキストボックス内の
			//削除処理が行われるので、大丈夫
			if (!deleteDirect)
			{
				// Button2, Cancel, is the default, so pressing Enter in the dialog keeps the rows.
				if (MessageBox.Show("選択した行を削除します。よろしいですか？", Setting.ApplicationName,
					MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					// Cancelling returns before sorting or the list is touched.
					return;
				}
			}

			// Sorting is cleared first, so rows are not reordered while items are being removed by
			// index.
			ClearColumnSortingListEdit();

			//ここから処理
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			listViewRename.BeginUpdate();

			//全ての選択された行を削除
			int selCount = listViewRename.SelectedIndices.Count;
			// The selected indices are copied because removing items changes SelectedIndices.
			int[] selectedIndex = new int[selCount];
			listViewRename.SelectedIndices.CopyTo(selectedIndex, 0);
			// The first copied index is the topmost selected row, used afterwards to choose which
			// row to scroll to.
			int topRemoveIndex = selectedIndex[0];           //削除行の先頭の行を記録しておく

			int foundIndexInFoundItems = -1;
			bool foundEditedInFound = false;

			// Works from the end of the copied array backward. With indices in ascending order,
			// each removal leaves the smaller indices still pointing at their rows.
			for (int i = selCount - 1; i >= 0; i--)
			{
				//foundItemsから削除
				foundIndexInFoundItems = foundItems.IndexOf(listViewRename.Items[selectedIndex[i]]);
				// Deleted rows are also removed from the search hits, and any such removal
				// triggers the re-search prompt.
				if (foundIndexInFoundItems >= 0)
				{
					foundItems.RemoveAt(foundIndexInFoundItems);
					foundEditedInFound = true;
				}

				//リストビューから削除
				Setting.ListViewMirror.Remove(listViewRename.Items[selectedIndex[i]]); //LVから削除する前に削除する
				// The mirror entry is removed on the line above, while the item can still be
				// looked up.
				listViewRename.Items.RemoveAt(selectedIndex[i]);
			}

			//検索ヒット件数
			if (foundEditedInFound) labelFind.Text = "再検索してください";   //検索し直してください

			//削除した行の次の行を表示させる
			//ただ、削除した行が最下行だった場合は、自分よりもひとつ上を表示させる
			if (listViewRename.Items.Count > 0)
			{
				// Shows the row that moved up into the deleted block's place, or the new last row.
				// With 10 rows and rows 8–9 deleted, 8 remain, so 8 is past the end and row 7 is
				// shown.
				if (listViewRename.Items.Count - 1 < topRemoveIndex) listViewRename.EnsureVisible(listViewRename.Items.Count - 1);
				else listViewRename.EnsureVisible(topRemoveIndex);
			}

			// EndUpdate follows EnsureVisible, so removal and scrolling paint once.
			listViewRename.EndUpdate();

			//ここまで処理
			System.Windows.Forms.Cursor.Current = Cursors.Arrow;

			//行削除件数を取得
			SetStatusStrip(StatusStripDisplay.DisplayItemCount);

			//フォーカスを行へ移動
			listViewRename.Select();
		}

		#endregion

		#endregion 編集機能

		#region 共通

		#region 【共通処理イベント】

		/// <summary>
		/// 入力された文字列から、リストに無い有効なファイル名（拡張子なし）とID部の一覧を取得する
		/// </summary>
		/// <param name="fileNameStrs">ドロップまたは貼り付けられた複数の文字列</param>
		/// <returns>ファイル名（拡張子なし）とID部の一覧</returns>
		private List<(string fileNameWithoutExt, string idPart)> GetValidFileNameParts(IEnumerable<string> fileNameStrs)
		{
			// Holds only names that pass every check below. Invalid input yields an empty list,
			// never null.
			var allFileNameParts = new List<(string fileNameWithoutExt, string idPart)>();
			// A null input returns an empty list without building the existing-name set.
			if (fileNameStrs == null) return new List<(string fileNameWithoutExt, string idPart)>();

			//ファイル名とID部の一覧取得
			var idPartPattern = methods.GetRegexForIDPart();

			// Without an ID pattern no entry could pass the ID check, so an empty list is returned
			// early.
			if (idPartPattern == null) return new List<(string fileNameWithoutExt, string idPart)>();

			// Column-0 texts already in the list, skipping rows that match regexNotForFilename.
			HashSet<string> currentList = GetFileNamePartSet();

			// The membership test below uses LINQ Contains with a culture-aware case-insensitive
			// comparer. That scans the set item by item instead of using its ordinal hash lookup.
			foreach (var fileNameStr in fileNameStrs)
			{
				string fileNameWithoutFolder = RemoveFolderName(fileNameStr);

				// Removes the extension from the folder-less name before the ID part is searched,
				// so the ID is matched against the bare name.
				string fileNameWithoutExt = methods.GetRegexForExtension().Replace(fileNameWithoutFolder, "");
				// Takes the first match only. Value is empty when nothing matches, and that case
				// is excluded below.
				string idPart = idPartPattern.Match(fileNameWithoutExt).Value;

				// Blank lines and entries ending in a separator yield "" and are skipped.
				if (fileNameWithoutFolder == "") continue; //文字列なし
				if (idPart == "") continue; //ID部なしはエラーなので、除外

				//リストにまだ無いとき
				if (!currentList.Contains(fileNameWithoutExt, StringComparer.CurrentCultureIgnoreCase))
				{
					// Duplicates within the input itself are kept here. PasteFileNames removes
					// identical pairs afterwards with Distinct.
					allFileNameParts.Add((fileNameWithoutExt, idPart));
				}
			}

			// Order follows the input order of the accepted entries.
			return allFileNameParts;
		}

		/// <summary>パス区切り以降のファイル名を取得する</summary>
		/// <param name="fileNameStr">ドロップされた文字列</param>
		/// <returns>ファイル名</returns>
		private string RemoveFolderName(string fileNameStr)
		{
			//空行
			if (string.IsNullOrWhiteSpace(fileNameStr)) return "";

			// Accepts both separator kinds. "C:\a\b.txt" gives "b.txt", "x/" gives "", and "name"
			// comes back unchanged.
			int lastIndex = fileNameStr.LastIndexOfAny(new char[] { '\\', '/' });
			if (lastIndex >= 0)
			{
				//ディレクトリが表示されている場合は最後の要素のみ
				if (lastIndex == fileNameStr.Length - 1)
				{
					//最後の文字が\ならば空白
					return "";
				}
				else
				{
					// Everything after the last separator, which is at least one character because
					// of the trailing-separator check above.
					return fileNameStr.Substring(lastIndex + 1);
				}
			}
			else
			{
				// With no separator, the trimmed-or-not input is returned as is, including any
				// surrounding spaces.
				return fileNameStr;
			}
		}

		/// <summary>ID部ハッシュセットの作成</summary>
		/// <param name="regex">ID部の範囲を決めるパターン式</param>
		/// <returns>ハッシュセット</returns>
		private HashSet<string> GetIDPartSet(Regex regex)
		{
			// Collects the first ID match from each row's column 0, ignoring case ordinally. Rows
			// matching regexNotForFilename and rows without a match add nothing.
			var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			string id;
			foreach (ListViewItem item in listViewRename.Items)
			{
				//マッチしない行を除去
				if (Setting.regexNotForFilename.IsMatch(item.SubItems[0].Text)) continue;

				// Only the first match per row is taken, so a name holding two ID-like runs
				// contributes one.
				id = regex.Match(item.SubItems[0].Text).Value;
				if (id != "")
				{
					set.Add(id);   //ハッシュセットに登録
				}
			}
			return set;
		}

		/// <summary>リスト内のファイル名パーツのハッシュセットを返す</summary>
		/// <returns>ハッシュセット</returns>
		private HashSet<string> GetFileNamePartSet()
		{
			// Ordinal case-insensitive, so "A" and "a" count as one entry.
			var hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (ListViewItem lli in listViewRename.Items)
			{
				string rowStr = lli.SubItems[0].Text;
				//マッチしない行を除去
				if (Setting.regexNotForFilename.IsMatch(rowStr)) continue;

				// Duplicate names collapse silently, because Add returns false for entries already
				// present.
				hashSet.Add(rowStr);
			}
			return hashSet;
		}

		#endregion

		#region コンテキストメニューストリップオープンイベント

		#region 【共通の】各種コンテキストメニューストリップ表示判定イベント

		/// <summary>
		/// フォルダを開くが表示されているときのメニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ContextMenuStripFolder_Opening(object sender, CancelEventArgs e)
		{
			//リネームボタン実行中はコンテクストメニューを開くことを禁止する
			if (!Setting.UIEventEnable)
			{
				// Cancelling keeps the menu closed while batch work has the flag cleared.
				e.Cancel = true;
			}
			else
			{
				// Every item is reset to its default first and then enabled by selection count, so
				// state from an earlier opening never carries over.
				contextMenuStripFolder.Items["ToolStripMenuItemOpenFolderFo"].Enabled = false;
				contextMenuStripFolder.Items["ToolStripMenuItemOpenFileFo"].Enabled = false;
				contextMenuStripFolder.Items["ToolStripMenuItemOpenFileByProgramFo"].Enabled = false;
				contextMenuStripFolder.Items["ToolStripMenuItemReplaceSpecialFo"].Enabled = true;
				contextMenuStripFolder.Items["ToolStripMenuItemCopyFileFo"].Enabled = false;
				contextMenuStripFolder.Items["ToolStripMenuItemRenameFo"].Enabled = false;

				// With no selection only the special replace item, always enabled, is available.
				if (listViewRename.SelectedItems.Count == 0)
				{
				}
				else if (listViewRename.SelectedItems.Count == 1)
				{
					// Opening and renaming need exactly one row.
					contextMenuStripFolder.Items["ToolStripMenuItemOpenFolderFo"].Enabled = true;
					contextMenuStripFolder.Items["ToolStripMenuItemOpenFileFo"].Enabled = true;
					contextMenuStripFolder.Items["ToolStripMenuItemOpenFileByProgramFo"].Enabled = true;
					contextMenuStripFolder.Items["ToolStripMenuItemCopyFileFo"].Enabled = true;
					contextMenuStripFolder.Items["ToolStripMenuItemRenameFo"].Enabled = true;
				}
				else
				{
					// Several selected rows allow only copying, alongside special replace.
					contextMenuStripFolder.Items["ToolStripMenuItemCopyFileFo"].Enabled = true;
				}
			}
		}

		/// <summary>
		/// フォルダを開く・IDPart一致単一ファイルを開く・プログラムから開くが表示されているときのメニュー
		/// </summary>
		private void ContextMenuStripCommon_Opening(object sender, CancelEventArgs e)
		{
			//リネームボタン実行中はコンテクストメニューを開くことを禁止する
			if (!Setting.UIEventEnable)
			{
				// The menu stays closed while batch work has the flag cleared.
				e.Cancel = true;
			}
			else
			{
				// All four items start disabled, so modes other than PreView, Exec and Undo leave
				// every one of them off.
				contextMenuStripCommon.Items["ToolStripMenuItemOpenFolderCom"].Enabled = false;
				contextMenuStripCommon.Items["ToolStripMenuItemOpenFileCom"].Enabled = false;
				contextMenuStripCommon.Items["ToolStripMenuItemOpenFileByProgramCom"].Enabled = false;
				contextMenuStripCommon.Items["ToolStripMenuItemToggleRename"].Enabled = false;

				//3つ共通メソッドであるからなのかは知らないがメソッド「listViewRename_MouseDown」より先に実行されていて、
				//この時点では表示結果に反映されていない

				if (listViewMode == ListViewMode.PreView)
				{
					// An empty selection leaves everything disabled.
					if (listViewRename.SelectedItems.Count == 0) //行が無いとき
					{
					}
					else if (listViewRename.SelectedItems.Count == 1) //選択行が１行
					{
						// A row with an empty column 1 keeps the open items and the toggle
						// disabled.
						if (listViewRename.SelectedItems[0].SubItems[1].Text != "") //DropBox以外
						{
							contextMenuStripCommon.Items["ToolStripMenuItemOpenFolderCom"].Enabled = true;
							contextMenuStripCommon.Items["ToolStripMenuItemOpenFileCom"].Enabled = true;
							contextMenuStripCommon.Items["ToolStripMenuItemOpenFileByProgramCom"].Enabled = true;
							contextMenuStripCommon.Items["ToolStripMenuItemToggleRename"].Enabled = true;
						}
					}
					else //選択行が１行以上
					{
						// With several rows only the rename toggle is enabled. Opening still needs
						// a single row.
						contextMenuStripCommon.Items["ToolStripMenuItemToggleRename"].Enabled = true;
					}
				}
				else if (listViewMode == ListViewMode.Exec ||
						 listViewMode == ListViewMode.Undo)
				{
					// Exec and Undo never enable the rename toggle.
					if (listViewRename.SelectedItems.Count == 0) //行が無いとき
					{
					}
					else if (listViewRename.SelectedItems.Count == 1) //選択行が１つ
					{
						// As in PreView, a row with an empty column 1 enables nothing.
						if (listViewRename.SelectedItems[0].SubItems[1].Text != "") //DropBox以外
						{
							contextMenuStripCommon.Items["ToolStripMenuItemOpenFolderCom"].Enabled = true;
							// A "×" in column 0 leaves the file-opening items disabled, so only
							// the folder can be opened for that row.
							if (listViewRename.SelectedItems[0].SubItems[0].Text != "×")
							{
								contextMenuStripCommon.Items["ToolStripMenuItemOpenFileCom"].Enabled = true;
								contextMenuStripCommon.Items["ToolStripMenuItemOpenFileByProgramCom"].Enabled = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// ファイル名編集モードのコンテキストメニューストリップオープンイベント
		/// </summary>
		private void ContextMenuStripListEdit_Opening(object sender, CancelEventArgs e)
		{
			//リネームボタン実行中はコンテクストメニューを開くことを禁止する
			if (!Setting.UIEventEnable)
			{
				// The menu stays closed while batch work has the flag cleared.
				e.Cancel = true;
			}
			else
			{
				// Every item is reset, then enabled by selection count. Supplement, ordering
				// without the ID part and special replace stay on in every case.
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemOpenFolder"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemOpenIDPart"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemOpenIDPartByProgram"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemSupplement"].Enabled = true;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemOrderByWithoutIDPart"].Enabled = true;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemResetText"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemReplaceSpecialCTX"].Enabled = true;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemCut"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemCopy"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemInsert"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemAdd"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemInsertNew"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemAddNew"].Enabled = false;
				contextMenuStripFileNameEdit.Items["ToolStripMenuItemDelete"].Enabled = false;

				// With nothing selected, rows can still be appended, so the two add items are
				// enabled.
				if (listViewRename.SelectedItems.Count == 0) //行が無いとき
				{
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemAdd"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemAddNew"].Enabled = true;
				}
				else if (listViewRename.SelectedItems.Count == 1) //選択行が１つ
				{
					// A single selected row enables every per-row action, including opening by ID
					// part, resetting text and inserting.
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemOpenFolder"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemOpenIDPart"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemOpenIDPartByProgram"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemResetText"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemCut"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemCopy"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemInsert"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemInsertNew"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemAdd"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemAddNew"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemDelete"].Enabled = true;
				}
				else //選択行が２つ以上
				{
					// Several rows enable cut, copy, add, add-new and delete. Insert, reset and
					// the open items stay disabled.
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemCut"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemCopy"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemAdd"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemAddNew"].Enabled = true;
					contextMenuStripFileNameEdit.Items["ToolStripMenuItemDelete"].Enabled = true;
				}
			}
		}

		#endregion 各種コンテキストメニューストリップ表示判定イベント

		#endregion コンテキストメニューストリップオープンイベント

		#endregion 共通

		#endregion メインフォームメソッド
	}
}
