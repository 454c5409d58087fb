namespace TorviTra.View
{
    partial class MainFrame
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
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rirekiSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.propToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.childPropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.arrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.intervalArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vRangeIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parentSideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftSideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightSideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topSideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomSideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.blockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.convertKahenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertKoteiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectRelativeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heightSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.widthSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridDispToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.partsWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bgImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.handToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stringToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.vStringToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pictureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.vPictureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ruledLineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.blockToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.mainMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.windowToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.MdiWindowListItem = this.windowToolStripMenuItem;
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(800, 24);
            this.mainMenuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.fileSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.fileSeparator2,
            this.pageSetupToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem,
            this.rirekiSeparator,
            this.exitSeparator,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Text = "新規作成(&N)";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Text = "開く(&O)...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Text = "閉じる(&C)";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // fileSeparator1
            // 
            this.fileSeparator1.Name = "fileSeparator1";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Text = "上書き保存(&S)";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "名前を付けて保存(&A)...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // fileSeparator2
            // 
            this.fileSeparator2.Name = "fileSeparator2";
            // 
            // pageSetupToolStripMenuItem
            // 
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Text = "ページ設定(&U)...";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Text = "印刷プレビュー(&V)";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printToolStripMenuItem.Text = "印刷(&P)...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // rirekiSeparator
            // 
            this.rirekiSeparator.Name = "rirekiSeparator";
            // 
            // exitSeparator
            // 
            this.exitSeparator.Name = "exitSeparator";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "終了(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.editSeparator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.editSeparator2,
            this.propToolStripMenuItem,
            this.childPropToolStripMenuItem,
            this.editSeparator3,
            this.arrangeToolStripMenuItem,
            this.parentSideToolStripMenuItem,
            this.upLayerToolStripMenuItem,
            this.downLayerToolStripMenuItem,
            this.editSeparator4,
            this.blockToolStripMenuItem,
            this.releaseBlockToolStripMenuItem,
            this.deleteBlockToolStripMenuItem,
            this.editSeparator5,
            this.convertKahenToolStripMenuItem,
            this.convertKoteiToolStripMenuItem,
            this.selectRelativeToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "編集(&E)";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Text = "元に戻す(&U)";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Text = "やり直し(&R)";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // editSeparator1
            // 
            this.editSeparator1.Name = "editSeparator1";
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Text = "切り取り(&T)";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Text = "コピー(&C)";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Text = "貼り付け(&P)";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Delete)));
            this.deleteToolStripMenuItem.Text = "削除(&D)";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Text = "すべて選択(&A)";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // editSeparator2
            // 
            this.editSeparator2.Name = "editSeparator2";
            // 
            // propToolStripMenuItem
            // 
            this.propToolStripMenuItem.Name = "propToolStripMenuItem";
            this.propToolStripMenuItem.Text = "属性の編集(&I)...";
            this.propToolStripMenuItem.Click += new System.EventHandler(this.propToolStripMenuItem_Click);
            // 
            // childPropToolStripMenuItem
            // 
            this.childPropToolStripMenuItem.Name = "childPropToolStripMenuItem";
            this.childPropToolStripMenuItem.Text = "子属性の編集...";
            this.childPropToolStripMenuItem.Click += new System.EventHandler(this.childPropToolStripMenuItem_Click);
            // 
            // editSeparator3
            // 
            this.editSeparator3.Name = "editSeparator3";
            // 
            // arrangeToolStripMenuItem
            // 
            this.arrangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftArrangeToolStripMenuItem,
            this.rightArrangeToolStripMenuItem,
            this.upArrangeToolStripMenuItem,
            this.bottomArrangeToolStripMenuItem,
            this.intervalArrangeToolStripMenuItem,
            this.vRangeIntervalToolStripMenuItem});
            this.arrangeToolStripMenuItem.Name = "arrangeToolStripMenuItem";
            this.arrangeToolStripMenuItem.Text = "配置";
            // 
            // leftArrangeToolStripMenuItem
            // 
            this.leftArrangeToolStripMenuItem.Name = "leftArrangeToolStripMenuItem";
            this.leftArrangeToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.LEFT_ARRANGE;
            this.leftArrangeToolStripMenuItem.Text = "左揃え";
            this.leftArrangeToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // rightArrangeToolStripMenuItem
            // 
            this.rightArrangeToolStripMenuItem.Name = "rightArrangeToolStripMenuItem";
            this.rightArrangeToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.RIGHT_ARRANGE;
            this.rightArrangeToolStripMenuItem.Text = "右揃え";
            this.rightArrangeToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // upArrangeToolStripMenuItem
            // 
            this.upArrangeToolStripMenuItem.Name = "upArrangeToolStripMenuItem";
            this.upArrangeToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.UP_ARRANGE;
            this.upArrangeToolStripMenuItem.Text = "上揃え";
            this.upArrangeToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // bottomArrangeToolStripMenuItem
            // 
            this.bottomArrangeToolStripMenuItem.Name = "bottomArrangeToolStripMenuItem";
            this.bottomArrangeToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.DOWN_ARRANGE;
            this.bottomArrangeToolStripMenuItem.Text = "下揃え";
            this.bottomArrangeToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // intervalArrangeToolStripMenuItem
            // 
            this.intervalArrangeToolStripMenuItem.Name = "intervalArrangeToolStripMenuItem";
            this.intervalArrangeToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.YOKO_INTERVAL_ARRANGE;
            this.intervalArrangeToolStripMenuItem.Text = "等間隔(横)";
            this.intervalArrangeToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // vRangeIntervalToolStripMenuItem
            // 
            this.vRangeIntervalToolStripMenuItem.Name = "vRangeIntervalToolStripMenuItem";
            this.vRangeIntervalToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.TATE_INTERVAL_ARRANGE;
            this.vRangeIntervalToolStripMenuItem.Text = "等間隔(縦)";
            this.vRangeIntervalToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // parentSideToolStripMenuItem
            // 
            this.parentSideToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftSideToolStripMenuItem,
            this.rightSideToolStripMenuItem,
            this.topSideToolStripMenuItem,
            this.bottomSideToolStripMenuItem});
            this.parentSideToolStripMenuItem.Name = "parentSideToolStripMenuItem";
            this.parentSideToolStripMenuItem.Text = "親の端へ移動";
            // 
            // leftSideToolStripMenuItem
            // 
            this.leftSideToolStripMenuItem.Name = "leftSideToolStripMenuItem";
            this.leftSideToolStripMenuItem.Tag = TorviTra.Enums.ArrangeEnum.LEFT;
            this.leftSideToolStripMenuItem.Text = "左端";
            this.leftSideToolStripMenuItem.Click += new System.EventHandler(this.parentSideToolStripMenuItem_Click);
            // 
            // rightSideToolStripMenuItem
            // 
            this.rightSideToolStripMenuItem.Name = "rightSideToolStripMenuItem";
            this.rightSideToolStripMenuItem.Tag = TorviTra.Enums.ArrangeEnum.RIGHT;
            this.rightSideToolStripMenuItem.Text = "右端";
            this.rightSideToolStripMenuItem.Click += new System.EventHandler(this.parentSideToolStripMenuItem_Click);
            // 
            // topSideToolStripMenuItem
            // 
            this.topSideToolStripMenuItem.Name = "topSideToolStripMenuItem";
            this.topSideToolStripMenuItem.Tag = TorviTra.Enums.ArrangeEnum.TOP;
            this.topSideToolStripMenuItem.Text = "上端";
            this.topSideToolStripMenuItem.Click += new System.EventHandler(this.parentSideToolStripMenuItem_Click);
            // 
            // bottomSideToolStripMenuItem
            // 
            this.bottomSideToolStripMenuItem.Name = "bottomSideToolStripMenuItem";
            this.bottomSideToolStripMenuItem.Tag = TorviTra.Enums.ArrangeEnum.BOTTOM;
            this.bottomSideToolStripMenuItem.Text = "下端";
            this.bottomSideToolStripMenuItem.Click += new System.EventHandler(this.parentSideToolStripMenuItem_Click);
            // 
            // upLayerToolStripMenuItem
            // 
            this.upLayerToolStripMenuItem.Name = "upLayerToolStripMenuItem";
            this.upLayerToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.UP_LAYER;
            this.upLayerToolStripMenuItem.Text = "前面へ";
            this.upLayerToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // downLayerToolStripMenuItem
            // 
            this.downLayerToolStripMenuItem.Name = "downLayerToolStripMenuItem";
            this.downLayerToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.DOWN_LAYER;
            this.downLayerToolStripMenuItem.Text = "背面へ";
            this.downLayerToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // editSeparator4
            // 
            this.editSeparator4.Name = "editSeparator4";
            // 
            // blockToolStripMenuItem
            // 
            this.blockToolStripMenuItem.Name = "blockToolStripMenuItem";
            this.blockToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.BLOCK;
            this.blockToolStripMenuItem.Text = "ブロック化";
            this.blockToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // releaseBlockToolStripMenuItem
            // 
            this.releaseBlockToolStripMenuItem.Name = "releaseBlockToolStripMenuItem";
            this.releaseBlockToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.RELEASE_BLOCK;
            this.releaseBlockToolStripMenuItem.Text = "ブロック解除";
            this.releaseBlockToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // deleteBlockToolStripMenuItem
            // 
            this.deleteBlockToolStripMenuItem.Name = "deleteBlockToolStripMenuItem";
            this.deleteBlockToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.DELETE_BLOCK;
            this.deleteBlockToolStripMenuItem.Text = "ブロックのみ削除";
            this.deleteBlockToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // editSeparator5
            // 
            this.editSeparator5.Name = "editSeparator5";
            // 
            // convertKahenToolStripMenuItem
            // 
            this.convertKahenToolStripMenuItem.Name = "convertKahenToolStripMenuItem";
            this.convertKahenToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.CONVERT_KAHEN;
            this.convertKahenToolStripMenuItem.Text = "可変部品に変換";
            this.convertKahenToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // convertKoteiToolStripMenuItem
            // 
            this.convertKoteiToolStripMenuItem.Name = "convertKoteiToolStripMenuItem";
            this.convertKoteiToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.CONVERT_KOTEI;
            this.convertKoteiToolStripMenuItem.Text = "固定部品に変換";
            this.convertKoteiToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // selectRelativeToolStripMenuItem
            // 
            this.selectRelativeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allSelectToolStripMenuItem,
            this.heightSelectToolStripMenuItem,
            this.widthSelectToolStripMenuItem});
            this.selectRelativeToolStripMenuItem.Name = "selectRelativeToolStripMenuItem";
            this.selectRelativeToolStripMenuItem.Text = "相対部品を選択";
            // 
            // allSelectToolStripMenuItem
            // 
            this.allSelectToolStripMenuItem.Name = "allSelectToolStripMenuItem";
            this.allSelectToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.SELECT_SOTAI_ALL;
            this.allSelectToolStripMenuItem.Text = "全て";
            this.allSelectToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // heightSelectToolStripMenuItem
            // 
            this.heightSelectToolStripMenuItem.Name = "heightSelectToolStripMenuItem";
            this.heightSelectToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.SELECT_SOTAI_TATE_ONLY;
            this.heightSelectToolStripMenuItem.Text = "縦方向のみ";
            this.heightSelectToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // widthSelectToolStripMenuItem
            // 
            this.widthSelectToolStripMenuItem.Name = "widthSelectToolStripMenuItem";
            this.widthSelectToolStripMenuItem.Tag = TorviTra.Enums.ContextMenuIdEnum.SELECT_SOTAI_YOKO_ONLY;
            this.widthSelectToolStripMenuItem.Text = "横方向のみ";
            this.widthSelectToolStripMenuItem.Click += new System.EventHandler(this.contextMenuToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridDispToolStripMenuItem,
            this.gridFitToolStripMenuItem,
            this.viewSeparator1,
            this.partsWindowToolStripMenuItem,
            this.bgImageToolStripMenuItem,
            this.viewSeparator2,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.zoomFitToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "表示(&V)";
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // gridDispToolStripMenuItem
            // 
            this.gridDispToolStripMenuItem.Name = "gridDispToolStripMenuItem";
            this.gridDispToolStripMenuItem.Text = "グリッド表示(&G)";
            this.gridDispToolStripMenuItem.Click += new System.EventHandler(this.gridDispToolStripMenuItem_Click);
            // 
            // gridFitToolStripMenuItem
            // 
            this.gridFitToolStripMenuItem.Name = "gridFitToolStripMenuItem";
            this.gridFitToolStripMenuItem.Text = "グリッドに合わせる(&F)";
            this.gridFitToolStripMenuItem.Click += new System.EventHandler(this.gridFitToolStripMenuItem_Click);
            // 
            // viewSeparator1
            // 
            this.viewSeparator1.Name = "viewSeparator1";
            // 
            // partsWindowToolStripMenuItem
            // 
            this.partsWindowToolStripMenuItem.Name = "partsWindowToolStripMenuItem";
            this.partsWindowToolStripMenuItem.Text = "部品ウインドウ(&P)";
            this.partsWindowToolStripMenuItem.Click += new System.EventHandler(this.partsWindowToolStripMenuItem_Click);
            // 
            // bgImageToolStripMenuItem
            // 
            this.bgImageToolStripMenuItem.Name = "bgImageToolStripMenuItem";
            this.bgImageToolStripMenuItem.Text = "下地画像(&B)...";
            this.bgImageToolStripMenuItem.Click += new System.EventHandler(this.bgImageToolStripMenuItem_Click);
            // 
            // viewSeparator2
            // 
            this.viewSeparator2.Name = "viewSeparator2";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Text = "拡大(&I)";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Text = "縮小(&O)";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // zoomFitToolStripMenuItem
            // 
            this.zoomFitToolStripMenuItem.Name = "zoomFitToolStripMenuItem";
            this.zoomFitToolStripMenuItem.Text = "ウインドウに合わせる(&W)";
            this.zoomFitToolStripMenuItem.Click += new System.EventHandler(this.zoomFitToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newWindowToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Text = "ウインドウ(&W)";
            // 
            // newWindowToolStripMenuItem
            // 
            this.newWindowToolStripMenuItem.Name = "newWindowToolStripMenuItem";
            this.newWindowToolStripMenuItem.Text = "新しいウインドウを開く(&N)";
            this.newWindowToolStripMenuItem.Click += new System.EventHandler(this.newWindowToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cursorToolStripButton,
            this.handToolStripButton,
            this.stringToolStripButton,
            this.vStringToolStripButton,
            this.pictureToolStripButton,
            this.vPictureToolStripButton,
            this.ruledLineToolStripButton,
            this.blockToolStripButton,
            this.toolSeparator1,
            this.zoomToolStripComboBox});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(800, 25);
            this.toolStrip.TabIndex = 1;
            // 
            // cursorToolStripButton
            // 
            this.cursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cursorToolStripButton.Name = "cursorToolStripButton";
            this.cursorToolStripButton.Text = "選択";
            // 
            // handToolStripButton
            // 
            this.handToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.handToolStripButton.Name = "handToolStripButton";
            this.handToolStripButton.Text = "ハンド";
            // 
            // stringToolStripButton
            // 
            this.stringToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stringToolStripButton.Name = "stringToolStripButton";
            this.stringToolStripButton.Text = "固定文字";
            // 
            // vStringToolStripButton
            // 
            this.vStringToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.vStringToolStripButton.Name = "vStringToolStripButton";
            this.vStringToolStripButton.Text = "可変文字";
            // 
            // pictureToolStripButton
            // 
            this.pictureToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pictureToolStripButton.Name = "pictureToolStripButton";
            this.pictureToolStripButton.Text = "固定画像";
            // 
            // vPictureToolStripButton
            // 
            this.vPictureToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.vPictureToolStripButton.Name = "vPictureToolStripButton";
            this.vPictureToolStripButton.Text = "可変画像";
            // 
            // ruledLineToolStripButton
            // 
            this.ruledLineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ruledLineToolStripButton.Name = "ruledLineToolStripButton";
            this.ruledLineToolStripButton.Text = "罫線";
            // 
            // blockToolStripButton
            // 
            this.blockToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.blockToolStripButton.Name = "blockToolStripButton";
            this.blockToolStripButton.Text = "ブロック";
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            // 
            // zoomToolStripComboBox
            // 
            this.zoomToolStripComboBox.Items.AddRange(new object[] {
            "50％",
            "100％",
            "150％",
            "200％",
            "250％",
            "300％",
            "400％",
            "500％",
            "800％",
            "1000％"});
            this.zoomToolStripComboBox.Name = "zoomToolStripComboBox";
            this.zoomToolStripComboBox.Size = new System.Drawing.Size(90, 25);
            this.zoomToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.zoomToolStripComboBox_SelectedIndexChanged);
            this.zoomToolStripComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.zoomToolStripComboBox_KeyDown);
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainFrame";
            this.Text = "TorviTra";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFrame_FormClosed);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileSeparator2;
        private System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator rirekiSeparator;
        private System.Windows.Forms.ToolStripSeparator exitSeparator;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator editSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator editSeparator2;
        private System.Windows.Forms.ToolStripMenuItem propToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem childPropToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator editSeparator3;
        private System.Windows.Forms.ToolStripMenuItem arrangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leftArrangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightArrangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upArrangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomArrangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem intervalArrangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vRangeIntervalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parentSideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leftSideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightSideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topSideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomSideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator editSeparator4;
        private System.Windows.Forms.ToolStripMenuItem blockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator editSeparator5;
        private System.Windows.Forms.ToolStripMenuItem convertKahenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertKoteiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectRelativeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem heightSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem widthSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridDispToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridFitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator viewSeparator1;
        private System.Windows.Forms.ToolStripMenuItem partsWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bgImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator viewSeparator2;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomFitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton cursorToolStripButton;
        private System.Windows.Forms.ToolStripButton handToolStripButton;
        private System.Windows.Forms.ToolStripButton stringToolStripButton;
        private System.Windows.Forms.ToolStripButton vStringToolStripButton;
        private System.Windows.Forms.ToolStripButton pictureToolStripButton;
        private System.Windows.Forms.ToolStripButton vPictureToolStripButton;
        private System.Windows.Forms.ToolStripButton ruledLineToolStripButton;
        private System.Windows.Forms.ToolStripButton blockToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripComboBox zoomToolStripComboBox;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
    }
}
