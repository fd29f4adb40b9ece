namespace FileRenamerSpecific
{
    public partial class FormMain
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.labelSourceFolder = new System.Windows.Forms.Label();
            this.buttonSelectFolder = new System.Windows.Forms.Button();
            this.listViewRename = new System.Windows.Forms.ListView();
            this.columnHeaderCondition = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFolderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPreFilename = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPostFilename = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIDPart = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderComment = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripFileNameEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemOpenIDPart = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpenIDPartByProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator02 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemSupplement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator03 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemOrderByWithoutIDPart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator04 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemResetText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator05 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemReplaceSpecialCTX = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUtoMBarCTX = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMtoUBarCTX = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator06 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemInsertNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.buttonFileNameEdit = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemTool = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOption = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCopyInf = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemToDesktop = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemToInstallFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUsage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemApplicationPath = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBoxSearchSubFolder = new System.Windows.Forms.CheckBox();
            this.buttonOpenFolder = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonUndo = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.buttonClearFind = new System.Windows.Forms.Button();
            this.labelMode = new System.Windows.Forms.Label();
            this.labelSourceFolder2 = new System.Windows.Forms.Label();
            this.buttonExec = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabelHeader = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelRegex = new System.Windows.Forms.Label();
            this.textBoxRegex = new System.Windows.Forms.TextBox();
            this.labelRegexComment = new System.Windows.Forms.Label();
            this.buttonOpenOption = new System.Windows.Forms.Button();
            this.contextMenuStripCommon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemOpenFolderCom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemOpenFileCom = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpenFileByProgramCom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemToggleRename = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRenameEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRenameDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxSourceFolder = new System.Windows.Forms.ComboBox();
            this.comboBoxFind = new System.Windows.Forms.ComboBox();
            this.buttonFolderView = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.labelFind = new System.Windows.Forms.Label();
            this.contextMenuStripFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemOpenFolderFo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemOpenFileFo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpenFileByProgramFo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemReplaceSpecialFo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUtoMBarFo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemMtoUBarFo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemCopyFileFo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItemRenameFo = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripFileNameEdit.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStripCommon.SuspendLayout();
            this.contextMenuStripFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSourceFolder
            // 
            this.labelSourceFolder.AutoSize = true;
            this.labelSourceFolder.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSourceFolder.Location = new System.Drawing.Point(12, 34);
            this.labelSourceFolder.Margin = new System.Windows.Forms.Padding(0);
            this.labelSourceFolder.Name = "labelSourceFolder";
            this.labelSourceFolder.Size = new System.Drawing.Size(55, 12);
            this.labelSourceFolder.TabIndex = 0;
            this.labelSourceFolder.Text = "フォルダー";
            // 
            // buttonSelectFolder
            // 
            this.buttonSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectFolder.Location = new System.Drawing.Point(443, 48);
            this.buttonSelectFolder.Name = "buttonSelectFolder";
            this.buttonSelectFolder.Size = new System.Drawing.Size(23, 23);
            this.buttonSelectFolder.TabIndex = 2;
            this.buttonSelectFolder.Text = "...";
            this.toolTip1.SetToolTip(this.buttonSelectFolder, "フォルダーを選択する");
            this.buttonSelectFolder.UseVisualStyleBackColor = true;
            this.buttonSelectFolder.Click += new System.EventHandler(this.ButtonSelectFolder_Click);
            // 
            // listViewRename
            // 
            this.listViewRename.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewRename.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCondition,
            this.columnHeaderFolderName,
            this.columnHeaderPreFilename,
            this.columnHeaderPostFilename,
            this.columnHeaderIDPart,
            this.columnHeaderComment});
            this.listViewRename.FullRowSelect = true;
            this.listViewRename.GridLines = true;
            this.listViewRename.HideSelection = false;
            this.listViewRename.Location = new System.Drawing.Point(12, 240);
            this.listViewRename.Name = "listViewRename";
            this.listViewRename.ShowGroups = false;
            this.listViewRename.Size = new System.Drawing.Size(593, 211);
            this.listViewRename.TabIndex = 16;
            this.listViewRename.UseCompatibleStateImageBehavior = false;
            this.listViewRename.View = System.Windows.Forms.View.Details;
            this.listViewRename.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ListViewRename_AfterLabelEdit);
            this.listViewRename.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListViewRename_ColumnClick);
            this.listViewRename.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListViewRename_DragDrop);
            this.listViewRename.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListViewRename_DragEnter);
            this.listViewRename.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.ListViewRename_QueryContinueDrag);
            this.listViewRename.DoubleClick += new System.EventHandler(this.ListViewRename_DoubleClick);
            this.listViewRename.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListViewRename_KeyUp);
            this.listViewRename.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListViewRename_MouseDown);
            this.listViewRename.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListViewRename_MouseMove);
            this.listViewRename.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListViewRename_MouseUp);
            // 
            // columnHeaderCondition
            // 
            this.columnHeaderCondition.Text = "状況";
            this.columnHeaderCondition.Width = 40;
            // 
            // columnHeaderFolderName
            // 
            this.columnHeaderFolderName.Text = "フォルダー名";
            this.columnHeaderFolderName.Width = 150;
            // 
            // columnHeaderPreFilename
            // 
            this.columnHeaderPreFilename.Text = "ファイル名（リネーム前）";
            this.columnHeaderPreFilename.Width = 150;
            // 
            // columnHeaderPostFilename
            // 
            this.columnHeaderPostFilename.Text = "ファイル名（リネーム後）";
            this.columnHeaderPostFilename.Width = 150;
            // 
            // columnHeaderIDPart
            // 
            this.columnHeaderIDPart.Text = "記号番号";
            // 
            // columnHeaderComment
            // 
            this.columnHeaderComment.Text = "コメント";
            this.columnHeaderComment.Width = 100;
            // 
            // contextMenuStripFileNameEdit
            // 
            this.contextMenuStripFileNameEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemOpenFolder,
            this.toolStripSeparator01,
            this.ToolStripMenuItemOpenIDPart,
            this.ToolStripMenuItemOpenIDPartByProgram,
            this.toolStripSeparator02,
            this.ToolStripMenuItemSupplement,
            this.toolStripSeparator03,
            this.ToolStripMenuItemOrderByWithoutIDPart,
            this.toolStripSeparator04,
            this.ToolStripMenuItemResetText,
            this.toolStripSeparator05,
            this.ToolStripMenuItemReplaceSpecialCTX,
            this.toolStripSeparator06,
            this.ToolStripMenuItemCut,
            this.ToolStripMenuItemCopy,
            this.ToolStripMenuItemInsert,
            this.ToolStripMenuItemAdd,
            this.ToolStripMenuItemInsertNew,
            this.ToolStripMenuItemAddNew,
            this.ToolStripMenuItemDelete});
            this.contextMenuStripFileNameEdit.Name = "contextMenuStripListView";
            this.contextMenuStripFileNameEdit.Size = new System.Drawing.Size(239, 348);
            this.contextMenuStripFileNameEdit.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripListEdit_Opening);
            // 
            // ToolStripMenuItemOpenFolder
            // 
            this.ToolStripMenuItemOpenFolder.Name = "ToolStripMenuItemOpenFolder";
            this.ToolStripMenuItemOpenFolder.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemOpenFolder.Text = "フォルダーを開く(&F)...";
            this.ToolStripMenuItemOpenFolder.Click += new System.EventHandler(this.ToolStripMenuItemOpenFolder_Click);
            // 
            // toolStripSeparator01
            // 
            this.toolStripSeparator01.Name = "toolStripSeparator01";
            this.toolStripSeparator01.Size = new System.Drawing.Size(235, 6);
            // 
            // ToolStripMenuItemOpenIDPart
            // 
            this.ToolStripMenuItemOpenIDPart.Name = "ToolStripMenuItemOpenIDPart";
            this.ToolStripMenuItemOpenIDPart.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemOpenIDPart.Text = "開く(&O)...　(Ctrl+O)";
            this.ToolStripMenuItemOpenIDPart.Click += new System.EventHandler(this.ToolStripMenuItemOpenIDPart_Click);
            // 
            // ToolStripMenuItemOpenIDPartByProgram
            // 
            this.ToolStripMenuItemOpenIDPartByProgram.Name = "ToolStripMenuItemOpenIDPartByProgram";
            this.ToolStripMenuItemOpenIDPartByProgram.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemOpenIDPartByProgram.Text = "プログラムから開く(&H)...";
            this.ToolStripMenuItemOpenIDPartByProgram.Click += new System.EventHandler(this.ToolStripMenuItemOpenIDPartByProgram_Click);
            // 
            // toolStripSeparator02
            // 
            this.toolStripSeparator02.Name = "toolStripSeparator02";
            this.toolStripSeparator02.Size = new System.Drawing.Size(235, 6);
            // 
            // ToolStripMenuItemSupplement
            // 
            this.ToolStripMenuItemSupplement.Name = "ToolStripMenuItemSupplement";
            this.ToolStripMenuItemSupplement.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemSupplement.Text = "フォルダーからファイル名を追加(&S)...";
            this.ToolStripMenuItemSupplement.Click += new System.EventHandler(this.ToolStripMenuItemSupplement_Click);
            // 
            // toolStripSeparator03
            // 
            this.toolStripSeparator03.Name = "toolStripSeparator03";
            this.toolStripSeparator03.Size = new System.Drawing.Size(235, 6);
            // 
            // ToolStripMenuItemOrderByWithoutIDPart
            // 
            this.ToolStripMenuItemOrderByWithoutIDPart.Name = "ToolStripMenuItemOrderByWithoutIDPart";
            this.ToolStripMenuItemOrderByWithoutIDPart.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemOrderByWithoutIDPart.Text = "記号番号を無視して並べ替え(&W)";
            this.ToolStripMenuItemOrderByWithoutIDPart.Click += new System.EventHandler(this.ToolStripMenuItemOrderByWithoutIDPart_Click);
            // 
            // toolStripSeparator04
            // 
            this.toolStripSeparator04.Name = "toolStripSeparator04";
            this.toolStripSeparator04.Size = new System.Drawing.Size(235, 6);
            // 
            // ToolStripMenuItemResetText
            // 
            this.ToolStripMenuItemResetText.Name = "ToolStripMenuItemResetText";
            this.ToolStripMenuItemResetText.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemResetText.Text = "初期名に戻す(&R)...";
            this.ToolStripMenuItemResetText.Click += new System.EventHandler(this.ToolStripMenuItemResetText_Click);
            // 
            // toolStripSeparator05
            // 
            this.toolStripSeparator05.Name = "toolStripSeparator05";
            this.toolStripSeparator05.Size = new System.Drawing.Size(235, 6);
            // 
            // ToolStripMenuItemReplaceSpecialCTX
            // 
            this.ToolStripMenuItemReplaceSpecialCTX.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemUtoMBarCTX,
            this.ToolStripMenuItemMtoUBarCTX});
            this.ToolStripMenuItemReplaceSpecialCTX.Name = "ToolStripMenuItemReplaceSpecialCTX";
            this.ToolStripMenuItemReplaceSpecialCTX.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemReplaceSpecialCTX.Text = "記号番号の特殊置換(&B)";
            // 
            // ToolStripMenuItemUtoMBarCTX
            // 
            this.ToolStripMenuItemUtoMBarCTX.Name = "ToolStripMenuItemUtoMBarCTX";
            this.ToolStripMenuItemUtoMBarCTX.Size = new System.Drawing.Size(252, 22);
            this.ToolStripMenuItemUtoMBarCTX.Text = "記号番号に含まれる_を-に置換(&U)...";
            this.ToolStripMenuItemUtoMBarCTX.Click += new System.EventHandler(this.ToolStripMenuItemUtoMBarCTX_Click);
            // 
            // ToolStripMenuItemMtoUBarCTX
            // 
            this.ToolStripMenuItemMtoUBarCTX.Name = "ToolStripMenuItemMtoUBarCTX";
            this.ToolStripMenuItemMtoUBarCTX.Size = new System.Drawing.Size(252, 22);
            this.ToolStripMenuItemMtoUBarCTX.Text = "記号番号に含まれる-を_に置換(&M)...";
            this.ToolStripMenuItemMtoUBarCTX.Click += new System.EventHandler(this.ToolStripMenuItemMtoUBarCTX_Click);
            // 
            // toolStripSeparator06
            // 
            this.toolStripSeparator06.Name = "toolStripSeparator06";
            this.toolStripSeparator06.Size = new System.Drawing.Size(235, 6);
            // 
            // ToolStripMenuItemCut
            // 
            this.ToolStripMenuItemCut.Name = "ToolStripMenuItemCut";
            this.ToolStripMenuItemCut.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemCut.Text = "切り取り(&T)";
            this.ToolStripMenuItemCut.Click += new System.EventHandler(this.ToolStripMenuItemCut_Click);
            // 
            // ToolStripMenuItemCopy
            // 
            this.ToolStripMenuItemCopy.Name = "ToolStripMenuItemCopy";
            this.ToolStripMenuItemCopy.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemCopy.Text = "コピー(&C)";
            this.ToolStripMenuItemCopy.Click += new System.EventHandler(this.ToolStripMenuItemCopy_Click);
            // 
            // ToolStripMenuItemInsert
            // 
            this.ToolStripMenuItemInsert.Name = "ToolStripMenuItemInsert";
            this.ToolStripMenuItemInsert.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemInsert.Text = "挿入(&I)";
            this.ToolStripMenuItemInsert.Click += new System.EventHandler(this.ToolStripMenuItemInsert_Click);
            // 
            // ToolStripMenuItemAdd
            // 
            this.ToolStripMenuItemAdd.Name = "ToolStripMenuItemAdd";
            this.ToolStripMenuItemAdd.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemAdd.Text = "追加(&A)";
            this.ToolStripMenuItemAdd.Click += new System.EventHandler(this.ToolStripMenuItemAdd_Click);
            // 
            // ToolStripMenuItemInsertNew
            // 
            this.ToolStripMenuItemInsertNew.Name = "ToolStripMenuItemInsertNew";
            this.ToolStripMenuItemInsertNew.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemInsertNew.Text = "新しい行の挿入(&L)";
            this.ToolStripMenuItemInsertNew.Click += new System.EventHandler(this.ToolStripMenuItemInsertNew_Click);
            // 
            // ToolStripMenuItemAddNew
            // 
            this.ToolStripMenuItemAddNew.Name = "ToolStripMenuItemAddNew";
            this.ToolStripMenuItemAddNew.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemAddNew.Text = "新しい行の追加(&N)";
            this.ToolStripMenuItemAddNew.Click += new System.EventHandler(this.ToolStripMenuItemAddNew_Click);
            // 
            // ToolStripMenuItemDelete
            // 
            this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
            this.ToolStripMenuItemDelete.Size = new System.Drawing.Size(238, 22);
            this.ToolStripMenuItemDelete.Text = "削除(&D)";
            this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
            // 
            // buttonPreview
            // 
            this.buttonPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPreview.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonPreview.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.buttonPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPreview.Location = new System.Drawing.Point(410, 211);
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(94, 30);
            this.buttonPreview.TabIndex = 14;
            this.buttonPreview.Text = "プレビュー";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.ButtonPreview_Click);
            // 
            // buttonFileNameEdit
            // 
            this.buttonFileNameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFileNameEdit.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonFileNameEdit.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.buttonFileNameEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFileNameEdit.Location = new System.Drawing.Point(309, 211);
            this.buttonFileNameEdit.Name = "buttonFileNameEdit";
            this.buttonFileNameEdit.Size = new System.Drawing.Size(94, 30);
            this.buttonFileNameEdit.TabIndex = 13;
            this.buttonFileNameEdit.Text = "ファイル名編集";
            this.buttonFileNameEdit.UseVisualStyleBackColor = false;
            this.buttonFileNameEdit.Click += new System.EventHandler(this.ButtonFileNameEdit_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemFile,
            this.ToolStripMenuItemTool,
            this.ToolStripMenuItemHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(614, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // ToolStripMenuItemFile
            // 
            this.ToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemExit});
            this.ToolStripMenuItemFile.Name = "ToolStripMenuItemFile";
            this.ToolStripMenuItemFile.Size = new System.Drawing.Size(67, 20);
            this.ToolStripMenuItemFile.Text = "ファイル(&F)";
            // 
            // ToolStripMenuItemExit
            // 
            this.ToolStripMenuItemExit.Name = "ToolStripMenuItemExit";
            this.ToolStripMenuItemExit.Size = new System.Drawing.Size(113, 22);
            this.ToolStripMenuItemExit.Text = "終了(&X)";
            this.ToolStripMenuItemExit.Click += new System.EventHandler(this.ToolStripMenuItemExit_Click);
            // 
            // ToolStripMenuItemTool
            // 
            this.ToolStripMenuItemTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemOption,
            this.ToolStripMenuItemCopyInf});
            this.ToolStripMenuItemTool.Name = "ToolStripMenuItemTool";
            this.ToolStripMenuItemTool.Size = new System.Drawing.Size(60, 20);
            this.ToolStripMenuItemTool.Text = "ツール(&T)";
            // 
            // ToolStripMenuItemOption
            // 
            this.ToolStripMenuItemOption.Name = "ToolStripMenuItemOption";
            this.ToolStripMenuItemOption.Size = new System.Drawing.Size(182, 22);
            this.ToolStripMenuItemOption.Text = "オプション(&O)...";
            this.ToolStripMenuItemOption.Click += new System.EventHandler(this.ToolStripMenuItemOption_Click);
            // 
            // ToolStripMenuItemCopyInf
            // 
            this.ToolStripMenuItemCopyInf.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemToDesktop,
            this.ToolStripMenuItemToInstallFolder});
            this.ToolStripMenuItemCopyInf.Name = "ToolStripMenuItemCopyInf";
            this.ToolStripMenuItemCopyInf.Size = new System.Drawing.Size(182, 22);
            this.ToolStripMenuItemCopyInf.Text = "設定ファイルのコピー(&C)";
            // 
            // ToolStripMenuItemToDesktop
            // 
            this.ToolStripMenuItemToDesktop.Name = "ToolStripMenuItemToDesktop";
            this.ToolStripMenuItemToDesktop.Size = new System.Drawing.Size(305, 22);
            this.ToolStripMenuItemToDesktop.Text = "このアプリのフォルダーから デスクトップへコピー(&D)...";
            this.ToolStripMenuItemToDesktop.Click += new System.EventHandler(this.ToolStripMenuItemToDesktop_Click);
            // 
            // ToolStripMenuItemToInstallFolder
            // 
            this.ToolStripMenuItemToInstallFolder.Name = "ToolStripMenuItemToInstallFolder";
            this.ToolStripMenuItemToInstallFolder.Size = new System.Drawing.Size(305, 22);
            this.ToolStripMenuItemToInstallFolder.Text = "デスクトップからこのアプリのフォルダーへコピー(&A)...";
            this.ToolStripMenuItemToInstallFolder.Click += new System.EventHandler(this.ToolStripMenuItemToInstallFolder_Click);
            // 
            // ToolStripMenuItemHelp
            // 
            this.ToolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemUsage,
            this.ToolStripMenuItemApplicationPath,
            this.ToolStripMenuItemVersion});
            this.ToolStripMenuItemHelp.Name = "ToolStripMenuItemHelp";
            this.ToolStripMenuItemHelp.Size = new System.Drawing.Size(65, 20);
            this.ToolStripMenuItemHelp.Text = "ヘルプ(&H)";
            // 
            // ToolStripMenuItemUsage
            // 
            this.ToolStripMenuItemUsage.Name = "ToolStripMenuItemUsage";
            this.ToolStripMenuItemUsage.Size = new System.Drawing.Size(214, 22);
            this.ToolStripMenuItemUsage.Text = "使用方法(&E)...";
            this.ToolStripMenuItemUsage.Click += new System.EventHandler(this.ToolStripMenuItemUsage_Click);
            // 
            // ToolStripMenuItemApplicationPath
            // 
            this.ToolStripMenuItemApplicationPath.Name = "ToolStripMenuItemApplicationPath";
            this.ToolStripMenuItemApplicationPath.Size = new System.Drawing.Size(214, 22);
            this.ToolStripMenuItemApplicationPath.Text = "このアプリケーションのパス(&P)...";
            this.ToolStripMenuItemApplicationPath.Click += new System.EventHandler(this.ToolStripMenuItemApplicationPath_Click);
            // 
            // ToolStripMenuItemVersion
            // 
            this.ToolStripMenuItemVersion.Name = "ToolStripMenuItemVersion";
            this.ToolStripMenuItemVersion.Size = new System.Drawing.Size(214, 22);
            this.ToolStripMenuItemVersion.Text = "バージョン情報(&A)...";
            this.ToolStripMenuItemVersion.Click += new System.EventHandler(this.ToolStripMenuItemVersion_Click);
            // 
            // checkBoxSearchSubFolder
            // 
            this.checkBoxSearchSubFolder.AutoSize = true;
            this.checkBoxSearchSubFolder.Location = new System.Drawing.Point(18, 72);
            this.checkBoxSearchSubFolder.Name = "checkBoxSearchSubFolder";
            this.checkBoxSearchSubFolder.Size = new System.Drawing.Size(149, 16);
            this.checkBoxSearchSubFolder.TabIndex = 3;
            this.checkBoxSearchSubFolder.Text = "サブフォルダーも対象にする";
            this.checkBoxSearchSubFolder.UseVisualStyleBackColor = true;
            this.checkBoxSearchSubFolder.CheckedChanged += new System.EventHandler(this.CheckBoxSearchSubFolder_CheckedChanged);
            // 
            // buttonOpenFolder
            // 
            this.buttonOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenFolder.Image = global::FileRenamerSpecific.Properties.Resources.OpenFolder_16x;
            this.buttonOpenFolder.Location = new System.Drawing.Point(443, 25);
            this.buttonOpenFolder.Name = "buttonOpenFolder";
            this.buttonOpenFolder.Size = new System.Drawing.Size(23, 23);
            this.buttonOpenFolder.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonOpenFolder, "このフォルダーを開く");
            this.buttonOpenFolder.UseVisualStyleBackColor = true;
            this.buttonOpenFolder.Click += new System.EventHandler(this.ButtonOpenFolder_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            // 
            // buttonUndo
            // 
            this.buttonUndo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUndo.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonUndo.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.buttonUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUndo.Image = global::FileRenamerSpecific.Properties.Resources.Undo_16x;
            this.buttonUndo.Location = new System.Drawing.Point(582, 189);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(23, 23);
            this.buttonUndo.TabIndex = 11;
            this.toolTip1.SetToolTip(this.buttonUndo, "\"リネーム実行\"を元に戻す");
            this.buttonUndo.UseVisualStyleBackColor = false;
            this.buttonUndo.Click += new System.EventHandler(this.ButtonUndo_Click);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(15, 178);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(42, 21);
            this.buttonFind.TabIndex = 6;
            this.buttonFind.Text = "検索";
            this.toolTip1.SetToolTip(this.buttonFind, "ファイル名を検索");
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.ButtonFind_Click);
            // 
            // buttonClearFind
            // 
            this.buttonClearFind.Location = new System.Drawing.Point(57, 178);
            this.buttonClearFind.Name = "buttonClearFind";
            this.buttonClearFind.Size = new System.Drawing.Size(16, 21);
            this.buttonClearFind.TabIndex = 7;
            this.buttonClearFind.Text = "c";
            this.toolTip1.SetToolTip(this.buttonClearFind, "検索をクリア");
            this.buttonClearFind.UseVisualStyleBackColor = true;
            this.buttonClearFind.Click += new System.EventHandler(this.ButtonClearFind_Click);
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.BackColor = System.Drawing.Color.Wheat;
            this.labelMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelMode.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMode.Location = new System.Drawing.Point(12, 225);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(44, 15);
            this.labelMode.TabIndex = 0;
            this.labelMode.Text = "モード";
            // 
            // labelSourceFolder2
            // 
            this.labelSourceFolder2.AutoSize = true;
            this.labelSourceFolder2.Location = new System.Drawing.Point(66, 34);
            this.labelSourceFolder2.Margin = new System.Windows.Forms.Padding(0);
            this.labelSourceFolder2.Name = "labelSourceFolder2";
            this.labelSourceFolder2.Size = new System.Drawing.Size(198, 12);
            this.labelSourceFolder2.TabIndex = 0;
            this.labelSourceFolder2.Text = "（リネーム元ファイルが存在するフォルダー）";
            // 
            // buttonExec
            // 
            this.buttonExec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExec.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonExec.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.buttonExec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExec.Location = new System.Drawing.Point(511, 211);
            this.buttonExec.Name = "buttonExec";
            this.buttonExec.Size = new System.Drawing.Size(94, 30);
            this.buttonExec.TabIndex = 15;
            this.buttonExec.Text = "リネーム実行";
            this.buttonExec.UseVisualStyleBackColor = false;
            this.buttonExec.Click += new System.EventHandler(this.ButtonExec_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelHeader,
            this.statusLabelMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 454);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(614, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabelHeader
            // 
            this.statusLabelHeader.BackColor = System.Drawing.Color.Yellow;
            this.statusLabelHeader.Name = "statusLabelHeader";
            this.statusLabelHeader.Size = new System.Drawing.Size(43, 17);
            this.statusLabelHeader.Text = "処理中";
            // 
            // statusLabelMessage
            // 
            this.statusLabelMessage.Name = "statusLabelMessage";
            this.statusLabelMessage.Size = new System.Drawing.Size(115, 17);
            this.statusLabelMessage.Text = "しばらくお待ちください...";
            // 
            // labelRegex
            // 
            this.labelRegex.AutoSize = true;
            this.labelRegex.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelRegex.Location = new System.Drawing.Point(13, 107);
            this.labelRegex.Margin = new System.Windows.Forms.Padding(0);
            this.labelRegex.Name = "labelRegex";
            this.labelRegex.Size = new System.Drawing.Size(168, 12);
            this.labelRegex.TabIndex = 0;
            this.labelRegex.Text = "記号番号にマッチする正規表現";
            // 
            // textBoxRegex
            // 
            this.textBoxRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRegex.Location = new System.Drawing.Point(15, 122);
            this.textBoxRegex.Name = "textBoxRegex";
            this.textBoxRegex.ReadOnly = true;
            this.textBoxRegex.Size = new System.Drawing.Size(423, 19);
            this.textBoxRegex.TabIndex = 4;
            // 
            // labelRegexComment
            // 
            this.labelRegexComment.AutoSize = true;
            this.labelRegexComment.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelRegexComment.Location = new System.Drawing.Point(18, 144);
            this.labelRegexComment.Margin = new System.Windows.Forms.Padding(0);
            this.labelRegexComment.Name = "labelRegexComment";
            this.labelRegexComment.Size = new System.Drawing.Size(38, 12);
            this.labelRegexComment.TabIndex = 0;
            this.labelRegexComment.Text = "コメント";
            // 
            // buttonOpenOption
            // 
            this.buttonOpenOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenOption.Location = new System.Drawing.Point(443, 120);
            this.buttonOpenOption.Name = "buttonOpenOption";
            this.buttonOpenOption.Size = new System.Drawing.Size(70, 23);
            this.buttonOpenOption.TabIndex = 5;
            this.buttonOpenOption.Text = "オプション...";
            this.buttonOpenOption.UseVisualStyleBackColor = true;
            this.buttonOpenOption.Click += new System.EventHandler(this.ButtonOpenOption_Click);
            // 
            // contextMenuStripCommon
            // 
            this.contextMenuStripCommon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemOpenFolderCom,
            this.toolStripSeparator1,
            this.ToolStripMenuItemOpenFileCom,
            this.ToolStripMenuItemOpenFileByProgramCom,
            this.toolStripSeparator2,
            this.ToolStripMenuItemToggleRename});
            this.contextMenuStripCommon.Name = "contextMenuStripCommon";
            this.contextMenuStripCommon.Size = new System.Drawing.Size(212, 104);
            this.contextMenuStripCommon.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripCommon_Opening);
            // 
            // ToolStripMenuItemOpenFolderCom
            // 
            this.ToolStripMenuItemOpenFolderCom.Name = "ToolStripMenuItemOpenFolderCom";
            this.ToolStripMenuItemOpenFolderCom.Size = new System.Drawing.Size(211, 22);
            this.ToolStripMenuItemOpenFolderCom.Text = "フォルダーを開く(&F)";
            this.ToolStripMenuItemOpenFolderCom.Click += new System.EventHandler(this.ToolStripMenuItemOpenFolderCom_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(208, 6);
            // 
            // ToolStripMenuItemOpenFileCom
            // 
            this.ToolStripMenuItemOpenFileCom.Name = "ToolStripMenuItemOpenFileCom";
            this.ToolStripMenuItemOpenFileCom.Size = new System.Drawing.Size(211, 22);
            this.ToolStripMenuItemOpenFileCom.Text = "開く(&O)　(Ctrl+O)";
            this.ToolStripMenuItemOpenFileCom.Click += new System.EventHandler(this.ToolStripMenuItemOpenFileCom_Click);
            // 
            // ToolStripMenuItemOpenFileByProgramCom
            // 
            this.ToolStripMenuItemOpenFileByProgramCom.Name = "ToolStripMenuItemOpenFileByProgramCom";
            this.ToolStripMenuItemOpenFileByProgramCom.Size = new System.Drawing.Size(211, 22);
            this.ToolStripMenuItemOpenFileByProgramCom.Text = "プログラムから開く(&H)...";
            this.ToolStripMenuItemOpenFileByProgramCom.Click += new System.EventHandler(this.ToolStripMenuItemOpenFileByProgramCom_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // ToolStripMenuItemToggleRename
            // 
            this.ToolStripMenuItemToggleRename.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemRenameEnable,
            this.ToolStripMenuItemRenameDisable});
            this.ToolStripMenuItemToggleRename.Name = "ToolStripMenuItemToggleRename";
            this.ToolStripMenuItemToggleRename.Size = new System.Drawing.Size(211, 22);
            this.ToolStripMenuItemToggleRename.Text = "リネーム実行の有効・無効(&T)";
            // 
            // ToolStripMenuItemRenameEnable
            // 
            this.ToolStripMenuItemRenameEnable.Name = "ToolStripMenuItemRenameEnable";
            this.ToolStripMenuItemRenameEnable.Size = new System.Drawing.Size(206, 22);
            this.ToolStripMenuItemRenameEnable.Text = "選択行を\"有効\"にする(&E)...";
            this.ToolStripMenuItemRenameEnable.Click += new System.EventHandler(this.ToolStripMenuItemRenameEnable_Click);
            // 
            // ToolStripMenuItemRenameDisable
            // 
            this.ToolStripMenuItemRenameDisable.Name = "ToolStripMenuItemRenameDisable";
            this.ToolStripMenuItemRenameDisable.Size = new System.Drawing.Size(206, 22);
            this.ToolStripMenuItemRenameDisable.Text = "選択行を\"無効\"にする(&D)...";
            this.ToolStripMenuItemRenameDisable.Click += new System.EventHandler(this.ToolStripMenuItemRenameDisable_Click);
            // 
            // comboBoxSourceFolder
            // 
            this.comboBoxSourceFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSourceFolder.FormattingEnabled = true;
            this.comboBoxSourceFolder.Location = new System.Drawing.Point(15, 49);
            this.comboBoxSourceFolder.MaxDropDownItems = 10;
            this.comboBoxSourceFolder.Name = "comboBoxSourceFolder";
            this.comboBoxSourceFolder.Size = new System.Drawing.Size(423, 20);
            this.comboBoxSourceFolder.TabIndex = 1;
            this.comboBoxSourceFolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxSourceFolder_KeyDown);
            this.comboBoxSourceFolder.Resize += new System.EventHandler(this.ComboBoxSourceFolder_Resize);
            this.comboBoxSourceFolder.Validating += new System.ComponentModel.CancelEventHandler(this.ComboBoxSourceFolder_Validating);
            // 
            // comboBoxFind
            // 
            this.comboBoxFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFind.FormattingEnabled = true;
            this.comboBoxFind.Location = new System.Drawing.Point(73, 178);
            this.comboBoxFind.Name = "comboBoxFind";
            this.comboBoxFind.Size = new System.Drawing.Size(266, 20);
            this.comboBoxFind.TabIndex = 8;
            this.comboBoxFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxFind_KeyDown);
            this.comboBoxFind.Resize += new System.EventHandler(this.ComboBoxFind_Resize);
            this.comboBoxFind.Validating += new System.ComponentModel.CancelEventHandler(this.ComboBoxFind_Validating);
            // 
            // buttonFolderView
            // 
            this.buttonFolderView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFolderView.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonFolderView.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.buttonFolderView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFolderView.Location = new System.Drawing.Point(208, 211);
            this.buttonFolderView.Name = "buttonFolderView";
            this.buttonFolderView.Size = new System.Drawing.Size(94, 30);
            this.buttonFolderView.TabIndex = 12;
            this.buttonFolderView.Text = "フォルダ内一覧";
            this.buttonFolderView.UseVisualStyleBackColor = false;
            this.buttonFolderView.Click += new System.EventHandler(this.ButtonFolderView_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.Location = new System.Drawing.Point(73, 198);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(21, 21);
            this.buttonPrev.TabIndex = 9;
            this.buttonPrev.Text = "<";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new System.EventHandler(this.ButtonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(94, 198);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(21, 21);
            this.buttonNext.TabIndex = 10;
            this.buttonNext.Text = ">";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.ButtonNext_Click);
            // 
            // labelFind
            // 
            this.labelFind.AutoSize = true;
            this.labelFind.BackColor = System.Drawing.Color.White;
            this.labelFind.Location = new System.Drawing.Point(117, 203);
            this.labelFind.Name = "labelFind";
            this.labelFind.Size = new System.Drawing.Size(79, 12);
            this.labelFind.TabIndex = 0;
            this.labelFind.Text = "100,000件一致";
            this.labelFind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // contextMenuStripFolder
            // 
            this.contextMenuStripFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemOpenFolderFo,
            this.toolStripSeparator3,
            this.ToolStripMenuItemOpenFileFo,
            this.ToolStripMenuItemOpenFileByProgramFo,
            this.toolStripSeparator4,
            this.ToolStripMenuItemReplaceSpecialFo,
            this.toolStripSeparator5,
            this.ToolStripMenuItemCopyFileFo,
            this.toolStripSeparator6,
            this.ToolStripMenuItemRenameFo});
            this.contextMenuStripFolder.Name = "contextMenuStripCommon";
            this.contextMenuStripFolder.Size = new System.Drawing.Size(196, 160);
            this.contextMenuStripFolder.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripFolder_Opening);
            // 
            // ToolStripMenuItemOpenFolderFo
            // 
            this.ToolStripMenuItemOpenFolderFo.Name = "ToolStripMenuItemOpenFolderFo";
            this.ToolStripMenuItemOpenFolderFo.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemOpenFolderFo.Text = "フォルダーを開く(&F)";
            this.ToolStripMenuItemOpenFolderFo.Click += new System.EventHandler(this.ToolStripMenuItemOpenFolderCom_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(192, 6);
            // 
            // ToolStripMenuItemOpenFileFo
            // 
            this.ToolStripMenuItemOpenFileFo.Name = "ToolStripMenuItemOpenFileFo";
            this.ToolStripMenuItemOpenFileFo.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemOpenFileFo.Text = "開く(&O)　(Ctrl+O)";
            this.ToolStripMenuItemOpenFileFo.Click += new System.EventHandler(this.ToolStripMenuItemOpenFileCom_Click);
            // 
            // ToolStripMenuItemOpenFileByProgramFo
            // 
            this.ToolStripMenuItemOpenFileByProgramFo.Name = "ToolStripMenuItemOpenFileByProgramFo";
            this.ToolStripMenuItemOpenFileByProgramFo.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemOpenFileByProgramFo.Text = "プログラムから開く(&H)...";
            this.ToolStripMenuItemOpenFileByProgramFo.Click += new System.EventHandler(this.ToolStripMenuItemOpenFileByProgramCom_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
            // 
            // ToolStripMenuItemReplaceSpecialFo
            // 
            this.ToolStripMenuItemReplaceSpecialFo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemUtoMBarFo,
            this.ToolStripMenuItemMtoUBarFo});
            this.ToolStripMenuItemReplaceSpecialFo.Name = "ToolStripMenuItemReplaceSpecialFo";
            this.ToolStripMenuItemReplaceSpecialFo.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemReplaceSpecialFo.Text = "記号番号の特殊置換(&B)";
            // 
            // ToolStripMenuItemUtoMBarFo
            // 
            this.ToolStripMenuItemUtoMBarFo.Name = "ToolStripMenuItemUtoMBarFo";
            this.ToolStripMenuItemUtoMBarFo.Size = new System.Drawing.Size(252, 22);
            this.ToolStripMenuItemUtoMBarFo.Text = "記号番号に含まれる_を-に置換(&U)...";
            this.ToolStripMenuItemUtoMBarFo.Click += new System.EventHandler(this.ToolStripMenuItemUtoMBarFo_Click);
            // 
            // ToolStripMenuItemMtoUBarFo
            // 
            this.ToolStripMenuItemMtoUBarFo.Name = "ToolStripMenuItemMtoUBarFo";
            this.ToolStripMenuItemMtoUBarFo.Size = new System.Drawing.Size(252, 22);
            this.ToolStripMenuItemMtoUBarFo.Text = "記号番号に含まれる-を_に置換(&M)...";
            this.ToolStripMenuItemMtoUBarFo.Click += new System.EventHandler(this.ToolStripMenuItemMtoUBarFo_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(192, 6);
            // 
            // ToolStripMenuItemCopyFileFo
            // 
            this.ToolStripMenuItemCopyFileFo.Name = "ToolStripMenuItemCopyFileFo";
            this.ToolStripMenuItemCopyFileFo.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemCopyFileFo.Text = "コピー - ファイル名(&C)";
            this.ToolStripMenuItemCopyFileFo.Click += new System.EventHandler(this.ToolStripMenuItemCopyFileFo_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(192, 6);
            // 
            // ToolStripMenuItemRenameFo
            // 
            this.ToolStripMenuItemRenameFo.Name = "ToolStripMenuItemRenameFo";
            this.ToolStripMenuItemRenameFo.Size = new System.Drawing.Size(195, 22);
            this.ToolStripMenuItemRenameFo.Text = "ファイル名の変更(&M)";
            this.ToolStripMenuItemRenameFo.Click += new System.EventHandler(this.ToolStripMenuItemRenameFo_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 476);
            this.Controls.Add(this.labelFind);
            this.Controls.Add(this.comboBoxFind);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonClearFind);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.comboBoxSourceFolder);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonUndo);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.checkBoxSearchSubFolder);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.buttonFolderView);
            this.Controls.Add(this.buttonFileNameEdit);
            this.Controls.Add(this.buttonExec);
            this.Controls.Add(this.buttonPreview);
            this.Controls.Add(this.listViewRename);
            this.Controls.Add(this.buttonOpenOption);
            this.Controls.Add(this.buttonOpenFolder);
            this.Controls.Add(this.buttonSelectFolder);
            this.Controls.Add(this.textBoxRegex);
            this.Controls.Add(this.labelSourceFolder2);
            this.Controls.Add(this.labelSourceFolder);
            this.Controls.Add(this.labelRegexComment);
            this.Controls.Add(this.labelRegex);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new System.Drawing.Size(630, 515);
            this.Name = "FormMain";
            this.Text = "FileRenamerSpecific";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.contextMenuStripFileNameEdit.ResumeLayout(false);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStripCommon.ResumeLayout(false);
            this.contextMenuStripFolder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
