/*
 * Main window of a file renamer. On load it reads a JSON settings file, repairs every setting that
 * is missing, out of range or malformed, and copies the result into the controls and the shared
 * Setting.info object. One ListView, listViewRename, is rebuilt with a different column layout for
 * each ListViewMode. Its widths come from per-mode arrays in Setting.info, which SaveColumnWidth
 * writes back. Several menu handlers pass their work to the Prog instance, which is built with a
 * reference to this form. On closing, SaveFileNameEdit must return true before prog.SaveInfo runs;
 * otherwise the close is cancelled.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Drawing;
using System.Diagnostics;

namespace FileRenamerSpecific
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Modeless usage window opened from the Help menu. Each click replaces the reference, and
        /// FormMain_FormClosing closes the one held here if it is still open.
        /// </summary>
        FormUsage formUsage;
        /// <summary>
        /// Built in the constructor with this form passed in. Load, closing and several menu
        /// handlers call into it.
        /// </summary>
        Prog prog;
        Methods methods;

        private Label labelSourceFolder;
        private Button buttonSelectFolder;
        private ColumnHeader columnHeaderCondition;
        private ColumnHeader columnHeaderPreFilename;
        private ColumnHeader columnHeaderPostFilename;
        private ColumnHeader columnHeaderComment;
        private Button buttonPreview;
        private ColumnHeader columnHeaderFolderName;
        internal ListView listViewRename;
        private ContextMenuStrip contextMenuStripFileNameEdit;
        private ToolStripSeparator toolStripSeparator04;
        private ToolStripMenuItem ToolStripMenuItemInsert;
        private ToolStripMenuItem ToolStripMenuItemAdd;
        private ToolStripMenuItem ToolStripMenuItemDelete;
        private ToolStripMenuItem ToolStripMenuItemAddNew;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem ToolStripMenuItemFile;
        private ToolStripMenuItem ToolStripMenuItemExit;
        private ToolStripMenuItem ToolStripMenuItemTool;
        private ToolStripMenuItem ToolStripMenuItemOption;
        private ToolStripMenuItem ToolStripMenuItemHelp;
        private ToolStripMenuItem ToolStripMenuItemUsage;
        private ToolStripMenuItem ToolStripMenuItemVersion;
        private ToolStripSeparator toolStripSeparator01;
        private ToolStripMenuItem ToolStripMenuItemSupplement;
        private Button buttonOpenFolder;
        private Label labelMode;
        private Button buttonUndo;
        private Label labelSourceFolder2;
        private Button buttonExec;
        private ToolStripMenuItem ToolStripMenuItemCopyInf;
        private ToolStripMenuItem ToolStripMenuItemToDesktop;
        private ToolStripMenuItem ToolStripMenuItemToInstallFolder;
        private ToolStripMenuItem ToolStripMenuItemApplicationPath;
        internal CheckBox checkBoxSearchSubFolder;
        private ToolStripSeparator toolStripSeparator02;
        private ToolStripMenuItem ToolStripMenuItemOpenIDPart;
        private ToolStripMenuItem ToolStripMenuItemOpenIDPartByProgram;
        internal StatusStrip statusStrip1;
        internal ToolStripStatusLabel statusLabelHeader;
        internal ToolStripStatusLabel statusLabelMessage;
        private ToolStripMenuItem ToolStripMenuItemCopy;
        private Label labelRegex;
        internal TextBox textBoxRegex;
        internal Label labelRegexComment;
        private Button buttonOpenOption;
        internal ToolTip toolTip1;
        private ToolStripMenuItem ToolStripMenuItemInsertNew;
        private ToolStripMenuItem ToolStripMenuItemOrderByWithoutIDPart;
        private ToolStripSeparator toolStripSeparator03;
        private ToolStripMenuItem ToolStripMenuItemResetText;
        private ToolStripSeparator toolStripSeparator05;
        private ToolStripMenuItem ToolStripMenuItemCut;
        private ColumnHeader columnHeaderIDPart;
        private ContextMenuStrip contextMenuStripCommon;
        private ToolStripMenuItem ToolStripMenuItemOpenFolderCom;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ToolStripMenuItemOpenFileCom;
        private ToolStripMenuItem ToolStripMenuItemOpenFileByProgramCom;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem ToolStripMenuItemToggleRename;
        private ToolStripMenuItem ToolStripMenuItemRenameEnable;
        private ToolStripMenuItem ToolStripMenuItemRenameDisable;
        internal ComboBox comboBoxSourceFolder;
        private Button buttonFind;
        private Button buttonClearFind;
        private ComboBox comboBoxFind;
        private ToolStripMenuItem ToolStripMenuItemReplaceSpecialCTX;
        private ToolStripMenuItem ToolStripMenuItemUtoMBarCTX;
        private ToolStripMenuItem ToolStripMenuItemMtoUBarCTX;
        private ToolStripSeparator toolStripSeparator06;
        private ToolStripMenuItem ToolStripMenuItemOpenFolder;
        internal Button buttonFileNameEdit;
        internal Button buttonFolderView;
        private Button buttonPrev;
        private Button buttonNext;
        private Label labelFind;
        private ContextMenuStrip contextMenuStripFolder;
        private ToolStripMenuItem ToolStripMenuItemOpenFolderFo;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ToolStripMenuItemOpenFileFo;
        private ToolStripMenuItem ToolStripMenuItemOpenFileByProgramFo;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem ToolStripMenuItemCopyFileFo;
        private ToolStripMenuItem ToolStripMenuItemReplaceSpecialFo;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem ToolStripMenuItemUtoMBarFo;
        private ToolStripMenuItem ToolStripMenuItemMtoUBarFo;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem ToolStripMenuItemRenameFo;

        internal bool previewedFlag = false;
        /// <summary>
        /// Mode the ListView is currently laid out for. SaveColumnWidth reads it to choose which
        /// width array to fill, so it must match the columns on screen.
        /// </summary>
        internal ListViewMode listViewMode = ListViewMode.FileNameEdit;
        List<ListViewItem> foundItems = new List<ListViewItem>();
        Point mouseDownPoint = Point.Empty;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before Prog receives this form.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            this.prog = new Prog(this);
            this.methods = new Methods();
        }

        /// <summary>
        /// Settings are loaded and validated before any control is filled, because the control
        /// setup further down reads Setting.info fields without null checks.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // A missing settings file is not an error. Setting.info is left as it was, and if it
            // is null the defaults branch further down builds a fresh Info.
            if (File.Exists(Path.Combine(Setting.ApplicationFolder, Setting.InfFileName)))
            {
                using (FileStream fs = new FileStream(Path.Combine(Setting.ApplicationFolder, Setting.InfFileName), FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8))
                using (JsonTextReader jsonReader = new JsonTextReader(sr))
                {
                    // When deserialization throws, only the message is shown and nothing is
                    // assigned. The same fallback as a missing file then applies if Setting.info
                    // is still null.
                    try
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        // JSON文字列からインスタンスへデシリアライズして格納
                        Setting.info = serializer.Deserialize<Info>(jsonReader);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("設定ファイルの読み込みに失敗しました。" + "\n\n" + ex.Message);
                    }
                }
            }

            // These two forms are created only to read their MinimumSize for the rectangle checks
            // and are never shown. The local formUsage hides the field of the same name, which is
            // not touched here.
            FormOption formOption = new FormOption(this);
            FormUsage formUsage = new FormUsage();
            if (Setting.info != null)
            {
                // A saved rectangle is reset to the origin at minimum size when its top-left
                // corner lies outside the working area or its size is below the minimum. Example:
                // with a 1920x1040 working area, a saved X of 2000 exceeds 1920, so the window
                // reopens at (0,0). Only the corner is tested, so X = 1900 with a width of 800
                // passes.
                if (Setting.info.FormMainRect.X < 0 || Setting.info.FormMainRect.X > Screen.GetWorkingArea(this).Width ||
                    Setting.info.FormMainRect.Y < 0 || Setting.info.FormMainRect.Y > Screen.GetWorkingArea(this).Height ||
                    (Setting.info.FormMainRect.Width < this.MinimumSize.Width) || (Setting.info.FormMainRect.Height < this.MinimumSize.Height))
                {
                    // だいたい、画面の外とか小さすぎてサイズ変更できないときの対策
                    Setting.info.FormMainRect = new Rectangle(0, 0, this.MinimumSize.Width, this.MinimumSize.Height);
                }

                // Null text becomes an empty string so the combo box assignment and comparisons
                // later in Load never see null.
                if (Setting.info.SourceFolderText == null)
                {
                    Setting.info.SourceFolderText = "";
                }
                // Each saved list follows one rule. Null becomes an empty list. A list with any
                // null or empty entry is discarded entirely rather than filtered. Otherwise
                // duplicates are dropped and first occurrences are kept. Example: a, a, b becomes
                // a, b, while a, "", b becomes an empty list. Distinct uses ordinal,
                // case-sensitive string equality, so two paths that differ only in case both stay.
                if (Setting.info.SourceFolderSets == null)
                {
                    Setting.info.SourceFolderSets = new List<String>();
                }
                else if (Setting.info.SourceFolderSets.Any(text => string.IsNullOrEmpty(text)))
                {
                    Setting.info.SourceFolderSets = new List<String>();
                }
                else
                {
                    Setting.info.SourceFolderSets = Setting.info.SourceFolderSets.Distinct().ToList();
                }

                // Same rule as SourceFolderSets, applied to the history shown in comboBoxFind.
                if (Setting.info.FindSets == null)
                {
                    Setting.info.FindSets = new List<String>();
                }
                else if (Setting.info.FindSets.Any(text => string.IsNullOrEmpty(text)))
                {
                    Setting.info.FindSets = new List<String>();
                }
                else
                {
                    Setting.info.FindSets = Setting.info.FindSets.Distinct().ToList();
                }

                // 「列幅を記憶する」がチェックされた後に最小値より小さい値が書き込まれたinfoを破棄するため
                if ((Setting.info.FolderViewColumns == null) || (Setting.info.FolderViewColumns.Length != Setting.Mode_Columns_Dic[ListViewMode.Folder].Length))
                {
                    // 「列幅を記憶する」がチェックされた後に最小値より小さい値が書き込まれたinfoを破棄する
                    Setting.info.FolderViewColumns = Setting.Mode_Columns_Dic[ListViewMode.Folder];
                }
                else
                {
                    // An array of the wrong length is replaced by the mode's defaults, which keeps
                    // the fixed column indexes in InitializeListViewRenameByMode in range. An
                    // array of the right length keeps its values, and only zero or negative
                    // entries fall back to the default at the same index. Example: saved 150, 0,
                    // 300, -20 keeps 150 and 300 and takes the defaults for the second and fourth
                    // columns.
                    for (int i = 0; i < Setting.info.FolderViewColumns.Length; i++)
                    {
                        if (!(Setting.info.FolderViewColumns[i] > 0)) Setting.info.FolderViewColumns[i] = Setting.Mode_Columns_Dic[ListViewMode.Folder][i];
                    }
                }

                // 「列幅を記憶する」がチェックされた後に最小値より小さい値が書き込まれたinfoを破棄するため
                if ((Setting.info.FileNameEditColumns == null) || (Setting.info.FileNameEditColumns.Length != Setting.Mode_Columns_Dic[ListViewMode.FileNameEdit].Length))
                {
                    // 「列幅を記憶する」がチェックされた後に最小値より小さい値が書き込まれたinfoを破棄する
                    Setting.info.FileNameEditColumns = Setting.Mode_Columns_Dic[ListViewMode.FileNameEdit];
                }
                else
                {
                    // Same repair for the two-column file name edit layout.
                    for (int i = 0; i < Setting.info.FileNameEditColumns.Length; i++)
                    {
                        if (!(Setting.info.FileNameEditColumns[i] > 0)) Setting.info.FileNameEditColumns[i] = Setting.Mode_Columns_Dic[ListViewMode.FileNameEdit][i];
                    }
                }

                // 「列幅を記憶する」がチェックされた後に最小値より小さい値が書き込まれたinfoを破棄する
                if ((Setting.info.PreviewColumns == null) || (Setting.info.PreviewColumns.Length != Setting.Mode_Columns_Dic[ListViewMode.PreView].Length))
                {
                    // 「列幅を記憶する」がチェックされた後に最小値より小さい値が書き込まれたinfoを破棄する
                    Setting.info.PreviewColumns = Setting.Mode_Columns_Dic[ListViewMode.PreView];
                }
                else
                {
                    // Same repair for the six-column layout that PreView and Undo share.
                    for (int i = 0; i < Setting.info.PreviewColumns.Length; i++)
                    {
                        if (!(Setting.info.PreviewColumns[i] > 0)) Setting.info.PreviewColumns[i] = Setting.Mode_Columns_Dic[ListViewMode.PreView][i];
                    }
                }

                // The option window's saved rectangle gets the same corner and minimum-size check,
                // using the unshown formOption's MinimumSize.
                if (Setting.info.FormOptionRect.X < 0 || Setting.info.FormOptionRect.X > Screen.GetWorkingArea(this).Width ||
                    Setting.info.FormOptionRect.Y < 0 || Setting.info.FormOptionRect.Y > Screen.GetWorkingArea(this).Height ||
                    (Setting.info.FormOptionRect.Width < formOption.MinimumSize.Width) || (Setting.info.FormOptionRect.Height < formOption.MinimumSize.Height))
                {
                    // だいたい、画面の外とか小さすぎてサイズ変更できないときの対策
                    Setting.info.FormOptionRect = new Rectangle(0, 0, formOption.MinimumSize.Width, formOption.MinimumSize.Height);
                }

                // DefaultRegexText must name an entry of DefaultRegexSets, so the comment lookup
                // later in Load finds a match. Empty or unknown text falls back to the first
                // entry, and First throws if DefaultRegexSets is empty.
                if (string.IsNullOrEmpty(Setting.info.DefaultRegexText) ||
                    Setting.DefaultRegexSets.FindIndex(set => set.Text == Setting.info.DefaultRegexText) < 0)
                {
                    Setting.info.DefaultRegexText = Setting.DefaultRegexSets.First().Text;
                }

                if (Setting.info.OriginalRegexText == null)
                {
                    Setting.info.OriginalRegexText = "";
                }
                // Unlike the string lists, a set is also invalid when its Comment is null.
                // Duplicates are removed by Distinct through RegexSet's Equals and GetHashCode.
                if (Setting.info.OriginalRegexSets == null)
                {
                    Setting.info.OriginalRegexSets = new List<RegexSet>();
                }
                else if (Setting.info.OriginalRegexSets.Any(set => String.IsNullOrEmpty(set.Text) || (set.Comment == null)))
                {
                    Setting.info.OriginalRegexSets = new List<RegexSet>();
                }
                else
                {
                    Setting.info.OriginalRegexSets = Setting.info.OriginalRegexSets.Distinct().ToList();
                }

                // Makes sure a non-empty OriginalRegexText appears in OriginalRegexSets, adding it
                // with an empty comment if absent. The First call in the non-default regex branch
                // further down relies on this and would throw otherwise.
                if (Setting.info.OriginalRegexText != "")
                {
                    RegexSet regexSet = Setting.info.OriginalRegexSets.FirstOrDefault(set => set.Text == Setting.info.OriginalRegexText);
                    if (regexSet == null)
                    {
                        Setting.info.OriginalRegexSets.Add(new RegexSet(Setting.info.OriginalRegexText, ""));
                    }
                }

                // The usage window's rectangle gets the same check against the unshown formUsage's
                // MinimumSize.
                if ((Setting.info.FormUsageRect.X < 0) || (Setting.info.FormUsageRect.X > Screen.GetWorkingArea(this).Width) ||
                    (Setting.info.FormUsageRect.Y < 0) || (Setting.info.FormUsageRect.Y > Screen.GetWorkingArea(this).Height) ||
                    (Setting.info.FormUsageRect.Width < formUsage.MinimumSize.Width) || (Setting.info.FormUsageRect.Height < formUsage.MinimumSize.Height))
                {
                    // だいたい、画面の外とか小さすぎてサイズ変更できないときの対策
                    Setting.info.FormUsageRect = new Rectangle(0, 0, formUsage.MinimumSize.Width, formUsage.MinimumSize.Height);
                }

                // This list uses IsNullOrWhiteSpace, so unlike the other lists a whitespace-only
                // entry also discards the whole list.
                if (Setting.info.PostFileNameList == null)
                {
                    Setting.info.PostFileNameList = new List<String>();
                }
                else if (Setting.info.PostFileNameList.Any(name => String.IsNullOrWhiteSpace(name)))
                {
                    Setting.info.PostFileNameList = new List<String>();
                }
                else
                {
                    Setting.info.PostFileNameList = Setting.info.PostFileNameList.Distinct().ToList();
                }
            }
            else
            {
                // No settings could be read. Every field gets a starting value: column widths come
                // from Mode_Columns_Dic, and each rectangle sits at the origin, sized to its
                // form's minimum.
                Setting.info = new Info
                {
                    FormMainRect = new Rectangle(0, 0, this.MinimumSize.Width, this.MinimumSize.Height),
                    SourceFolderText = "", // 初回のみ空白
                    SourceFolderSets = new List<String>(),
                    SearchSubFolder = false,
                    FindSets = new List<String>(),
                    FolderViewColumns = Setting.Mode_Columns_Dic[ListViewMode.Folder],
                    FileNameEditColumns = Setting.Mode_Columns_Dic[ListViewMode.FileNameEdit],
                    PreviewColumns = Setting.Mode_Columns_Dic[ListViewMode.PreView],
                    FormOptionRect = new Rectangle(0, 0, formOption.MinimumSize.Width, formOption.MinimumSize.Height),
                    UseDefaultRegex = true,
                    DefaultRegexText = Setting.DefaultRegexSets.First().Text,
                    OriginalRegexText = "",
                    OriginalRegexSets = new List<RegexSet>(),
                    String_Case = StringCase.NoChange,
                    ExtensionCase = StringCase.NoChange,
                    ExtensionTreatMkv = false,
                    FormUsageRect = new Rectangle(0, 0, formUsage.MinimumSize.Width, formUsage.MinimumSize.Height),
                    PostFileNameList = new List<String>(),
                };
            }
            // The forms used for their sizes are no longer needed once the rectangles are checked.
            formOption = null;
            formUsage = null;
            // Bounds are applied only after validation, so a rectangle that failed the checks has
            // already been reset.
            this.Bounds = new Rectangle(Setting.info.FormMainRect.Location, Setting.info.FormMainRect.Size);

            // 置換操作元フォルダ関係
            comboBoxSourceFolder.Items.Clear();
            if (Setting.info.SourceFolderSets.Count > 0)
            {
                comboBoxSourceFolder.Items.AddRange(Setting.info.SourceFolderSets.ToArray());
            }
            // The source folder text is restored, while the find box always starts empty.
            comboBoxSourceFolder.Text = Setting.info.SourceFolderText;

            checkBoxSearchSubFolder.Checked = Setting.info.SearchSubFolder;

            comboBoxFind.Items.Clear();
            if (Setting.info.FindSets.Count > 0)
            {
                comboBoxFind.Items.AddRange(Setting.info.FindSets.ToArray());
            }
            comboBoxFind.Text = "";

            // 置換初期設定関係
            if (Setting.info.UseDefaultRegex)
            {
                // DefaultRegexText was checked against DefaultRegexSets during validation, so this
                // FirstOrDefault finds a set and Comment is never read from null.
                textBoxRegex.Text = Setting.info.DefaultRegexText;

                labelRegexComment.Text = Setting.DefaultRegexSets.FirstOrDefault(set => set.Text == Setting.info.DefaultRegexText).Comment;
                toolTip1.SetToolTip(this.labelRegexComment, labelRegexComment.Text);
            }
            else
            {
                textBoxRegex.Text = Setting.info.OriginalRegexText;

                if (Setting.info.OriginalRegexText != "")
                {
                    // First cannot fail here, because validation added this text to
                    // OriginalRegexSets if it was missing.
                    var regexSet = Setting.info.OriginalRegexSets.First(set => set.Text == Setting.info.OriginalRegexText);
                    // An empty comment and the placeholder text both display the placeholder. Its
                    // tooltip then points to the option screen instead of repeating the label.
                    if ((regexSet.Comment != "") && (regexSet.Comment != "コメントなし"))
                    {
                        labelRegexComment.Text = regexSet.Comment;
                        toolTip1.SetToolTip(this.labelRegexComment, labelRegexComment.Text);
                    }
                    else
                    {
                        labelRegexComment.Text = "コメントなし";
                        toolTip1.SetToolTip(this.labelRegexComment, "コメントはオプション画面で編集できます");
                    }
                }
                else
                {
                    // With no original regex, the label and tooltip are cleared.
                    labelRegexComment.Text = "";
                    toolTip1.SetToolTip(this.labelRegexComment, "");
                }
            }

            // Registers each mode's button in the shared Setting.Mode_Button_Dic. This is done
            // here because the buttons exist only after InitializeComponent.
            Setting.Mode_Button_Dic[ListViewMode.Folder] = buttonFolderView;
            Setting.Mode_Button_Dic[ListViewMode.FileNameEdit] = buttonFileNameEdit;
            Setting.Mode_Button_Dic[ListViewMode.PreView] = buttonPreview;
            Setting.Mode_Button_Dic[ListViewMode.Exec] = buttonExec;
            Setting.Mode_Button_Dic[ListViewMode.Undo] = buttonUndo;

            // リストビュー（ドラッグ＆ドロップ受け入れ先）の初期化
            listViewMode = ListViewMode.FileNameEdit;
            this.labelMode.Text = "ファイル名編集モード";

            SetAllButtonBackColor(ListViewMode.FileNameEdit);

            // The list accepts drops and is laid out for FileNameEdit: two columns, with label
            // editing on.
            listViewRename.AllowDrop = true;
            InitializeListViewRenameByMode(ListViewMode.FileNameEdit);

            ClearColumnSortingListEdit();

            listViewRename.ContextMenuStrip = contextMenuStripFileNameEdit;

            // Exec and Undo start disabled at launch.
            buttonExec.Enabled = false;
            buttonUndo.Enabled = false;

            SetAllButtonBackColor(ListViewMode.FileNameEdit);
            this.comboBoxFind.Text = "";

            // The name list is filled only after InitializeListViewRenameByMode, because that
            // method clears all items and would otherwise wipe it.
            prog.SetPostNamesFromFileNames();
            prog.ListupPostNames(false);

            labelFind.Text = "";
            SetStatusStrip(StatusStripDisplay.DisplayItemCount);
            this.listViewRename.Select();
        }

        /// <summary>
        /// When SaveFileNameEdit returns false the close is cancelled and nothing is saved, so the
        /// form stays open.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!SaveFileNameEdit())
            {
                e.Cancel = true;
                return;
            }
            // Switching to Normal first makes Bounds report the restored window, not a maximized
            // or minimized one, to anything that reads it while saving.
            this.WindowState = FormWindowState.Normal;
            if (formUsage != null && !formUsage.IsDisposed)
            {
                formUsage.Close();
            }
            // Settings are written last, after the usage window has been closed.
            prog.SaveInfo();
        }

        /// <summary>
        /// Copies the current column widths into the width array of the layout on screen. Exec and
        /// Undo share PreviewColumns with PreView. Columns are read up to the array's length, so
        /// this must run while listViewMode still matches the displayed columns, before
        /// InitializeListViewRenameByMode replaces them. Otherwise an index can fall out of range
        /// or widths can land in the wrong array.
        /// </summary>
        private void SaveColumnWidth()
        {
            if (listViewMode == ListViewMode.Folder)
            {
                for (int i = 0; i < Setting.info.FolderViewColumns.Length; i++)
                {
                    Setting.info.FolderViewColumns[i] = this.listViewRename.Columns[i].Width;
                }
            }
            else if (listViewMode == ListViewMode.FileNameEdit)
            {
                for (int i = 0; i < Setting.info.FileNameEditColumns.Length; i++)
                {
                    Setting.info.FileNameEditColumns[i] = this.listViewRename.Columns[i].Width;
                }
            }
            else if ((listViewMode == ListViewMode.PreView) || (listViewMode == ListViewMode.Exec) ||
                     (listViewMode == ListViewMode.Undo))
            {
                for (int i = 0; i < Setting.info.PreviewColumns.Length; i++)
                {
                    Setting.info.PreviewColumns[i] = this.listViewRename.Columns[i].Width;
                }
            }
        }

        /// <summary>
        /// Rebuilds listViewRename for one mode. It clears items and columns, resets the sort state
        /// in Setting to no order on column 0, and recreates the columns with widths from that
        /// mode's array in Setting.info. The sorter is detached first, so clearing and adding items
        /// do not trigger sorting against the old layout.
        /// </summary>
        private void InitializeListViewRenameByMode(ListViewMode mode)
        {
            listViewRename.ListViewItemSorter = null;

            if (mode == ListViewMode.Folder)
            {
                // BeginUpdate and EndUpdate suppress repainting while a possibly long list is
                // cleared.
                listViewRename.BeginUpdate();
                listViewRename.Items.Clear();
                listViewRename.EndUpdate();
                listViewRename.Columns.Clear();
                Setting.sortOrder = SortOrder.None;
                Setting.sortColumnIndex = 0;
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderCondition", Text = "マッチ", Width = Setting.info.FolderViewColumns[0] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderFolderName", Text = "フォルダー名", Width = Setting.info.FolderViewColumns[1] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderPreFilename", Text = "ファイル名（リネーム前）", Width = Setting.info.FolderViewColumns[2] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderIDPart", Text = "記号番号", Width = Setting.info.FolderViewColumns[3] });
                listViewRename.FullRowSelect = true;
                listViewRename.LabelEdit = false;
            }
            else if (mode == ListViewMode.FileNameEdit)
            {
                listViewRename.BeginUpdate();
                listViewRename.Items.Clear();
                listViewRename.EndUpdate();
                listViewRename.Columns.Clear();
                Setting.sortOrder = SortOrder.None;
                Setting.sortColumnIndex = 0;
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderPostFilename", Text = "ファイル名（リネーム後、拡張子を含まない）", Width = Setting.info.FileNameEditColumns[0] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderIDPart", Text = "記号番号", Width = Setting.info.FileNameEditColumns[1] });
                listViewRename.FullRowSelect = true;
                // Only this mode allows in-place label editing, which edits the item text: the
                // first column, the post-rename name.
                listViewRename.LabelEdit = true;
            }
            else if (mode == ListViewMode.PreView)
            {
                listViewRename.BeginUpdate();
                listViewRename.Items.Clear();
                listViewRename.EndUpdate();
                listViewRename.Columns.Clear();
                Setting.sortOrder = SortOrder.None;
                Setting.sortColumnIndex = 0;
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderCondition", Text = "状況", Width = Setting.info.PreviewColumns[0] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderFolderName", Text = "フォルダー名", Width = Setting.info.PreviewColumns[1] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderPreFilename", Text = "ファイル名（リネーム前）", Width = Setting.info.PreviewColumns[2] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderPostFilename", Text = "ファイル名（リネーム後）", Width = Setting.info.PreviewColumns[3] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderIDPart", Text = "記号番号", Width = Setting.info.PreviewColumns[4] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderComment", Text = "コメント", Width = Setting.info.PreviewColumns[5] });
                listViewRename.FullRowSelect = true;
                listViewRename.LabelEdit = false;
            }
            else if (mode == ListViewMode.Exec)
            {
                // Exec keeps the current rows and columns as they are; only the sorter has been
                // removed.
                return;
            }
            else if (mode == ListViewMode.Undo)
            {
                // Undo uses the same six-column layout and width array as PreView.
                listViewRename.BeginUpdate();
                listViewRename.Items.Clear();
                listViewRename.EndUpdate();
                listViewRename.Columns.Clear();
                Setting.sortOrder = SortOrder.None;
                Setting.sortColumnIndex = 0;
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderCondition", Text = "状況", Width = Setting.info.PreviewColumns[0] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderFolderName", Text = "フォルダー名", Width = Setting.info.PreviewColumns[1] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderPreFilename", Text = "ファイル名（リネーム前）", Width = Setting.info.PreviewColumns[2] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderPostFilename", Text = "ファイル名（リネーム後）", Width = Setting.info.PreviewColumns[3] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderIDPart", Text = "記号番号", Width = Setting.info.PreviewColumns[4] });
                listViewRename.Columns.Add(new ColumnHeader() { Name = "columnHeaderComment", Text = "コメント", Width = Setting.info.PreviewColumns[5] });
                listViewRename.FullRowSelect = true;
                listViewRename.LabelEdit = false;
            }
            else
            {
                // Reached only for a ListViewMode value that none of the branches above handles.
                MessageBox.Show("ここには来ないはず。 InitializeListViewRename()");
            }
        }

        private void ToolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ToolStripMenuItemOption_Click(object sender, EventArgs e)
        {
            // The modal option dialog is disposed by using when it closes. DoEvents then processes
            // pending messages, such as repaints, before the handler returns.
            using (FormOption fo = new FormOption(this))
                fo.ShowDialog(this);
            Application.DoEvents();
        }

        private void ToolStripMenuItemToDesktop_Click(object sender, EventArgs e)
        {
            // The string argument selects the copy target handled inside prog.CopyInf; the
            // install-folder handler passes a different one.
            this.prog.CopyInf("ToDesktop");
        }

        private void ToolStripMenuItemToInstallFolder_Click(object sender, EventArgs e)
        {
            this.prog.CopyInf("ToApplicationFolder");
        }

        private void ToolStripMenuItemUsage_Click(object sender, EventArgs e)
        {
            // Each click creates a new modeless window and overwrites the field, so only the
            // latest one is closed when the main form closes.
            formUsage = new FormUsage();
            formUsage.Show();
        }

        private void ToolStripMenuItemApplicationPath_Click(object sender, EventArgs e)
        {
            this.prog.DisplayApplicationPath();
        }

        private void ToolStripMenuItemVersion_Click(object sender, EventArgs e)
        {
            FormVersion formVersion = new FormVersion();
            formVersion.ShowDialog(this);
        }

        private void ButtonOpenFolder_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while Setting.UIEventEnable is false or the folder text is blank.
            if (!Setting.UIEventEnable) return;
            if (String.IsNullOrWhiteSpace(comboBoxSourceFolder.Text)) return;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (Directory.Exists(comboBoxSourceFolder.Text))
                {
                    // The path is wrapped in quotes so a folder name with spaces reaches
                    // explorer.exe as one argument.
                    Process.Start("explorer.exe", "\"" + comboBoxSourceFolder.Text + "\"");
                }
                else
                {
                    MessageBox.Show("選択したフォルダーが存在しません。");
                }
            }
            catch (Exception ex)
            {
                // Start failures are reported, not rethrown, so the cursor reset that follows runs
                // in every case.
                MessageBox.Show("選択したフォルダーを開くことができません。" + "\n\n" + ex.Message);
            }
            Cursor.Current = Cursors.Arrow;
        }

        private void CheckBoxSearchSubFolder_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the check state straight into Setting.info, the shared settings object.
            if (this.checkBoxSearchSubFolder.Checked)
                Setting.info.SearchSubFolder = true;
            else
                Setting.info.SearchSubFolder = false;
        }

        private void ComboBoxSourceFolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validation runs both when focus leaves the combo box and, through the KeyDown
            // handler, when Enter is pressed.
            SourceFolderValidate();
        }

        private void ComboBoxSourceFolder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SourceFolderValidate();
            }
        }
    }
}
