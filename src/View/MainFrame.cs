/*
 * Acts as the MDI parent window that hosts document child forms and sends menu, toolbar,
 * clipboard, zoom and keyboard commands to the active child's ItemControl and WindowControl. The
 * constructor maps tool buttons to edit modes and initializes the DPI and colour utilities. It
 * then creates the parts window, builds the history menu and starts with the document menus
 * disabled. Child forms and the parts window call the public methods back to keep enabled states,
 * undo/redo, zoom text and history in step. Page settings, the paste offset counter and the
 * new-file counter are shared across commands for the whole session.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using TorviTra.Common;
using TorviTra.Control;
using TorviTra.Enums;
using TorviTra.Item;

namespace TorviTra.View
{
    /// <summary>
    /// 親フレーム (MDI)。子ウインドウは JaldarelForm のみ。
    /// </summary>
    public partial class MainFrame : Form
    {
        /// <summary>履歴の最大数</summary>
        private const int RIREKI_MAX = 8;

        /// <summary>印刷制御</summary>
        private JaldarelPrintControler printControl = new JaldarelPrintControler();

        /// <summary>新規作成の通し番号</summary>
        private int newFileCount = 0;

        /// <summary>貼り付け回数 (貼り付けるたびに 1mm ずつずらす)</summary>
        private int pasteCount = 0;

        /// <summary>ツールボタンと編集モードの対応</summary>
        private Dictionary<ToolStripButton, EditStatusEnum> toolButtonTable;

        /// <summary>
        /// Each step depends on the designer controls existing, so InitializeComponent has to run
        /// before the button table and menu updates.
        /// </summary>
        public MainFrame()
        {
            InitializeComponent();

            // This table is the one source for which buttons count as tools. Click dispatch, check
            // marks and enabling all iterate it, so a new tool button only takes part once it is
            // added here.
            toolButtonTable = new Dictionary<ToolStripButton, EditStatusEnum>() {
                { cursorToolStripButton, EditStatusEnum.CURSOR },
                { handToolStripButton, EditStatusEnum.HAND },
                { stringToolStripButton, EditStatusEnum.JALDAREL_STRING },
                { vStringToolStripButton, EditStatusEnum.JALDAREL_V_STRING },
                { pictureToolStripButton, EditStatusEnum.JALDAREL_PICTURE },
                { vPictureToolStripButton, EditStatusEnum.JALDAREL_V_PICTURE },
                { ruledLineToolStripButton, EditStatusEnum.JALDAREL_RULEDLINE },
                { blockToolStripButton, EditStatusEnum.BLOCK },
            };
            foreach (ToolStripButton button in toolButtonTable.Keys)
            {
                // Every tool button shares one handler, which finds its edit mode by looking the
                // sender up in the table.
                button.Click += new EventHandler(toolButton_Click);
            }

            // 画面のDPIを取得 (mm ⇔ pixel 変換に使う)
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                // Util needs the screen DPI from a real Graphics before any mm to pixel conversion
                // happens. The Graphics is disposed right after Init.
                Util.Init(g);
            }
            Util.ApplicationWindow = this;
            // Paired with CMYKColorUtil.Exit in MainFrame_FormClosed.
            CMYKColorUtil.Init();

            // The parts window is created first, the history menu is only rebuilt (null adds
            // nothing), the cursor tool is selected, and with no children open the document menus
            // end up disabled.
            createPartsForm();
            updateFileRirekiMenu(null);
            SelectCursorButton();
            NotActiveMenu();
        }

        /// <summary>アクティブな帳票ウインドウ</summary>
        private JaldarelForm ActiveJaldarelForm
        {
            // Null when no child is open or when the active child is not a JaldarelForm, so every
            // command handler checks for null first.
            get { return this.ActiveMdiChild as JaldarelForm; }
        }

        #region 呼び出し元 (JaldarelForm, JaldarelWindowControler, PartsForm) 用

        /// <summary>
        /// 帳票が開いているときのメニューを有効にする
        /// </summary>
        public void ActiveMenu()
        {
            // Only the document-level items and tool buttons change here. Selection-dependent
            // items are left to changeActiveMenu.
            setDocumentMenuEnabled(true);
        }

        /// <summary>
        /// 帳票がすべて閉じられたらメニューを無効にする。閉じている子はまだ MdiChildren にあるため、
        /// 閉じ終わってから数える
        /// </summary>
        public void NotActiveMenu()
        {
            // While a child is closing it still appears in MdiChildren, so the count is deferred
            // with BeginInvoke until after the current message. Before the handle exists, as in
            // the constructor, BeginInvoke cannot be used, so the count runs at once.
            if (this.IsHandleCreated && !this.IsDisposed && !this.Disposing)
            {
                this.BeginInvoke(new Action(updateDocumentMenu));
            }
            else
            {
                updateDocumentMenu();
            }
        }

        private void updateDocumentMenu()
        {
            // A deferred call can arrive after the main window itself was disposed.
            if (this.IsDisposed)
            {
                return;
            }
            bool open = false;
            foreach (Form child in this.MdiChildren)
            {
                // Children already disposed are ignored. The result is true if at least one live
                // child remains.
                open |= !child.IsDisposed;
            }
            setDocumentMenuEnabled(open);
            if (!open)
            {
                // setDocumentMenuEnabled(false) has just cleared saveToolStripMenuItem.Enabled,
                // which changeActiveMenu reads as its "document open" flag. With that order,
                // paste, select all and properties are disabled as well.
                changeActiveMenu(null);
                changeUndoRedoMenu(false, false);
                zoomToolStripComboBox.Text = "";
            }
        }

        /// <summary>
        /// 選択ツールに戻す (描画ツールは一回ごと)
        /// </summary>
        public void SelectCursorButton()
        {
            setStatus(EditStatusEnum.CURSOR);
        }

        /// <summary>
        /// 選択中の部品に合わせて編集メニューを切り替える
        /// </summary>
        public void changeActiveMenu(List<JaldarelItemBase> selectItemList)
        {
            // A null list counts as an empty selection, so callers can pass null to clear every
            // selection-based item.
            int count = selectItemList == null ? 0 : selectItemList.Count;
            JaldarelItemBase item = count > 0 ? selectItemList[0] : null;
            // The Save item's enabled state stands in for "a document is open". It is only correct
            // if setDocumentMenuEnabled ran before this call.
            bool document = saveToolStripMenuItem.Enabled;

            cutToolStripMenuItem.Enabled = count > 0;
            copyToolStripMenuItem.Enabled = count > 0;
            pasteToolStripMenuItem.Enabled = document;
            deleteToolStripMenuItem.Enabled = count > 0;
            selectAllToolStripMenuItem.Enabled = document;
            propToolStripMenuItem.Enabled = document;
            // Only the first selected item is inspected for child, parent and type checks. Where
            // count is 0, the count test short-circuits before item (null) is used.
            childPropToolStripMenuItem.Enabled = count == 1 && item.ChildItemList.Count > 0;
            arrangeToolStripMenuItem.Enabled = count > 1;
            parentSideToolStripMenuItem.Enabled = count > 0;
            upLayerToolStripMenuItem.Enabled = count > 0;
            downLayerToolStripMenuItem.Enabled = count > 0;
            blockToolStripMenuItem.Enabled = count > 1;
            releaseBlockToolStripMenuItem.Enabled = count > 0 && item.ParentItem != null;
            deleteBlockToolStripMenuItem.Enabled = count == 1 && item.ChildItemList.Count > 0;
            // Converting to variable is offered for a single string or picture whose BaseItem is
            // not already an IVItem. Converting back to fixed (next line) needs the opposite, so
            // at most one of the two is enabled.
            convertKahenToolStripMenuItem.Enabled = count == 1 && (item is JaldarelString || item is JaldarelPicture) && !(item.BaseItem is IVItem);
            convertKoteiToolStripMenuItem.Enabled = count == 1 && item.BaseItem is IVItem;
            selectRelativeToolStripMenuItem.Enabled = count == 1;
        }

        /// <summary>
        /// 元に戻す・やり直しメニューを切り替える (やり直しが先)
        /// </summary>
        public void changeUndoRedoMenu(bool canRedo, bool canUndo)
        {
            // The argument order is redo first, then undo, and callers pass canRedo() before
            // canUndo() to match.
            redoToolStripMenuItem.Enabled = canRedo;
            undoToolStripMenuItem.Enabled = canUndo;
        }

        /// <summary>
        /// アクティブな帳票の倍率を変更する
        /// </summary>
        public void updateScale(float zoom)
        {
            JaldarelForm form = ActiveJaldarelForm;
            // Calls with no active form or with a non-positive zoom are ignored.
            if (form == null || zoom <= 0)
            {
                return;
            }
            form.UpdateScale(zoom);
            // The text is rebuilt from the Scale the form ended up with, not from the requested
            // value.
            setZoomValue(Util.convertZoomString(form.ItemControl.Scale));
        }

        /// <summary>
        /// 倍率表示を更新する
        /// </summary>
        public void setZoomValue(string zoomString)
        {
            zoomToolStripComboBox.Text = zoomString;
        }

        /// <summary>
        /// ファイル履歴を更新する (null はメニューの作り直しのみ)
        /// </summary>
        public void updateFileRirekiMenu(string filePath)
        {
            // The history is always reread from Util, so the menu reflects the stored list even
            // when nothing new is added.
            List<string> history = Util.getOpenFileHistory();
            if (filePath != null)
            {
                // Removing existing entries case-insensitively makes reopening a file move it to
                // the top. Example: [a, b, c] after opening B becomes [B, a, c].
                history.RemoveAll(path => string.Equals(path, filePath, StringComparison.OrdinalIgnoreCase));
                history.Insert(0, filePath);
                // The list is trimmed to RIREKI_MAX entries. With 9 entries, one is removed
                // starting at index 8.
                if (history.Count > RIREKI_MAX)
                {
                    history.RemoveRange(RIREKI_MAX, history.Count - RIREKI_MAX);
                }
                // Storage is written only when a path was added. A null call just rebuilds the
                // menu.
                Util.updateIniFileHistory(history);
            }

            // History items are everything between rirekiSeparator and exitSeparator. The loop
            // depends on exitSeparator coming after rirekiSeparator in the File menu, because it
            // deletes items until it reaches it.
            int index = fileToolStripMenuItem.DropDownItems.IndexOf(rirekiSeparator) + 1;
            while (fileToolStripMenuItem.DropDownItems[index] != exitSeparator)
            {
                fileToolStripMenuItem.DropDownItems.RemoveAt(index);
            }
            for (int i = 0; i < history.Count; i++)
            {
                // The label shows a 1-based number and the path, for example "1
                // C:\doc\a.jaldarel". The Tag keeps the bare path for the click handler.
                ToolStripMenuItem rirekiItem = new ToolStripMenuItem((i + 1) + " " + history[i]);
                rirekiItem.Tag = history[i];
                rirekiItem.Click += new EventHandler(rirekiToolStripMenuItem_Click);
                fileToolStripMenuItem.DropDownItems.Insert(index + i, rirekiItem);
            }
            // The separator is hidden while the history is empty.
            rirekiSeparator.Visible = history.Count > 0;
        }

        /// <summary>
        /// 部品ウインドウのメニューのチェックを切り替える
        /// </summary>
        public void ViewPartsWndToolStripMenuItemCheck(bool check)
        {
            partsWindowToolStripMenuItem.Checked = check;
        }

        #endregion

        #region ファイル

        /// <summary>
        /// 新規作成
        /// </summary>
        public JaldarelForm NewFile()
        {
            JaldarelForm form = new JaldarelForm(this);
            // The counter never goes down within a session, so new documents get increasing
            // suffixes 1, 2, 3 even after earlier ones were closed.
            newFileCount++;
            form.Text = "無題" + newFileCount;
            showChild(form);
            return form;
        }

        /// <summary>
        /// 指定ファイルを開く
        /// </summary>
        public JaldarelForm OpenFile(string filePath)
        {
            JaldarelForm form = new JaldarelForm(this);
            // If loading fails, the unshown form is disposed and null is returned. No child is
            // added and the history is not touched.
            if (!form.LoadData(filePath))
            {
                form.Dispose();
                return null;
            }
            form.FileName = filePath;
            // The title is the file name without its extension. For example, C:\x\report.jaldarel
            // gives "report".
            form.Text = Path.GetFileNameWithoutExtension(filePath);
            showChild(form);
            updateFileRirekiMenu(filePath);
            return form;
        }

        private void showChild(JaldarelForm form)
        {
            // MdiParent is set before Show so the form opens inside the client area. After that
            // the zoom box and parts window are synced to the new active child.
            form.MdiParent = this;
            form.Show();
            setZoomValue(Util.convertZoomString(form.ItemControl.Scale));
            PartsFormManager.UpdateWindow();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewFile();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "JALDAREL ファイル (*.jaldarel)|*.jaldarel|すべてのファイル (*.*)|*.*";
                string lastOpenFolder = Util.getLastOpenFolder();
                // With no remembered folder, the dialog opens in its default directory.
                if (lastOpenFolder != null)
                {
                    dialog.InitialDirectory = lastOpenFolder;
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenFile(dialog.FileName);
                }
            }
        }

        private void rirekiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = (string)((ToolStripMenuItem)sender).Tag;
            // A missing file only produces a warning. Its entry stays in the history.
            if (!File.Exists(filePath))
            {
                JaldarelMessageBox.Show("ファイルが見つかりません。\n" + filePath, "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            OpenFile(filePath);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                ActiveJaldarelForm.Close();
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                ActiveJaldarelForm.SaveFile();
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                ActiveJaldarelForm.SaveAsFile();
            }
        }

        /// <summary>
        /// ページ設定 (初回はプリンタの既定値)
        /// </summary>
        private bool preparePageSettings()
        {
            // Page settings are created lazily once and then reused by page setup, preview and
            // print. The PageSettings constructor throws InvalidPrinterException when no usable
            // printer exists, and the false return makes callers abort.
            if (printControl.PageSettings == null)
            {
                try
                {
                    printControl.PageSettings = new PageSettings();
                }
                catch (InvalidPrinterException ex)
                {
                    JaldarelMessageBox.Show(ex.Message, "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!preparePageSettings())
            {
                return;
            }
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                // The dialog edits a clone, so cancelling leaves the stored settings unchanged.
                dialog.PageSettings = (PageSettings)printControl.PageSettings.Clone();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    printControl.PageSettings = dialog.PageSettings;
                }
            }
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null && preparePageSettings())
            {
                printControl.openPrintPreviewDialog(ActiveJaldarelForm.ItemControl, this);
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null && preparePageSettings())
            {
                printControl.openPrintDialog(ActiveJaldarelForm.ItemControl);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MainFrame_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases what CMYKColorUtil.Init set up in the constructor.
            CMYKColorUtil.Exit();
        }

        #endregion

        #region 編集

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                ActiveJaldarelForm.WindowControl.Undo();
            }
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                ActiveJaldarelForm.WindowControl.Redo();
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldarelForm form = ActiveJaldarelForm;
            if (form == null || form.ItemControl.getSelectedItemList().Count == 0)
            {
                return;
            }
            // The selection goes to the clipboard before it is deleted. The delete itself goes
            // through the same context-menu command as the Delete item.
            ClipBoardManager.setData(form.ItemControl.getSelectedItemList());
            // 切り取った位置にそのまま貼り付ける
            pasteCount = 0;
            form.WindowControl.OnContextMenuClick(ContextMenuIdEnum.DELETE);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldarelForm form = ActiveJaldarelForm;
            if (form == null || form.ItemControl.getSelectedItemList().Count == 0)
            {
                return;
            }
            ClipBoardManager.setData(form.ItemControl.getSelectedItemList());
            pasteCount = 1;
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldarelForm form = ActiveJaldarelForm;
            if (form == null || !ClipBoardManager.isClipBoadData())
            {
                return;
            }
            // pasteCount is passed as the offset for this paste and raised afterwards, so repeated
            // pastes step further each time.
            form.ItemControl.copyItemList(ClipBoardManager.getData(), pasteCount);
            pasteCount++;
            refreshActiveForm(form);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            contextMenuCommand(ContextMenuIdEnum.DELETE);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldarelForm form = ActiveJaldarelForm;
            if (form != null)
            {
                // Select all is done by sending a synthetic Ctrl+A key event to the window
                // controller.
                form.WindowControl.OnKeyDown(Keys.A, new PreviewKeyDownEventArgs(Keys.A | Keys.Control));
            }
        }

        private void propToolStripMenuItem_Click(object sender, EventArgs e)
        {
            contextMenuCommand(ContextMenuIdEnum.PROP);
        }

        private void childPropToolStripMenuItem_Click(object sender, EventArgs e)
        {
            contextMenuCommand(ContextMenuIdEnum.SELECT_CHILDITEM);
        }

        /// <summary>
        /// 編集メニューのうちコンテキストメニューと同じ処理 (Tag が ContextMenuIdEnum)
        /// </summary>
        private void contextMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item's Tag must hold a ContextMenuIdEnum. Any other Tag makes the cast throw.
            contextMenuCommand((ContextMenuIdEnum)((ToolStripMenuItem)sender).Tag);
        }

        private void contextMenuCommand(ContextMenuIdEnum menuId)
        {
            JaldarelForm form = ActiveJaldarelForm;
            if (form != null)
            {
                // This runs the same command the child's context menu would.
                form.WindowControl.OnContextMenuClick(menuId);
                // ページ属性の画面 (何も選択していないとき) からはメニューが更新されないため
                changeUndoRedoMenu(form.ItemControl.canRedo(), form.ItemControl.canUndo());
            }
        }

        /// <summary>
        /// 親の端へ移動 (Tag が ArrangeEnum)
        /// </summary>
        private void parentSideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldarelForm form = ActiveJaldarelForm;
            if (form == null || form.ItemControl.getSelectedItemList().Count == 0)
            {
                return;
            }
            // The item's Tag must be an ArrangeEnum. The move does not set the modified flag
            // itself, so EditFlg is set explicitly here.
            form.ItemControl.MoveParentSide(form.ItemControl.getSelectedItemList(), (ArrangeEnum)((ToolStripMenuItem)sender).Tag);
            form.ItemControl.EditFlg = true;
            refreshActiveForm(form);
        }

        private void refreshActiveForm(JaldarelForm form)
        {
            // Repaints the child, refreshes the parts window and recomputes the selection and
            // undo/redo menus after a command run from here.
            form.Refresh();
            PartsFormManager.UpdateWindow();
            changeActiveMenu(form.ItemControl.getSelectedItemList());
            changeUndoRedoMenu(form.ItemControl.canRedo(), form.ItemControl.canUndo());
        }

        #endregion

        #region 表示

        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Check marks are read from the GridManager singleton each time the View menu opens,
            // so they follow changes made elsewhere.
            gridDispToolStripMenuItem.Checked = GridManager.getInstance().Grid;
            gridFitToolStripMenuItem.Checked = GridManager.getInstance().OnGridLine;
        }

        private void gridDispToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridManager grid = GridManager.getInstance();
            // The grid setting is global and saved immediately. Every child is invalidated so all
            // open documents redraw with or without it.
            grid.Grid = !grid.Grid;
            grid.writeIniFile();
            foreach (Form child in this.MdiChildren)
            {
                child.Invalidate();
            }
        }

        private void gridFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridManager grid = GridManager.getInstance();
            // Snapping only affects later edits, so nothing is repainted.
            grid.OnGridLine = !grid.OnGridLine;
            grid.writeIniFile();
        }

        private void partsWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu check mark doubles as the "parts window is open" state, and the parts
            // window keeps it updated through ViewPartsWndToolStripMenuItemCheck.
            if (partsWindowToolStripMenuItem.Checked)
            {
                PartsFormManager.PartsFormWindow.Close();
            }
            else
            {
                createPartsForm();
            }
        }

        /// <summary>
        /// 部品ウインドウを作る (閉じられた後も作り直す)
        /// </summary>
        private void createPartsForm()
        {
            PartsForm partsForm = PartsFormManager.PartsFormWindow;
            // A new parts window is built when there is none, when it was disposed by closing, or
            // when it is owned by another window. Otherwise the existing one is shown again.
            if (partsForm == null || partsForm.IsDisposed || partsForm.Owner != this)
            {
                partsForm = new PartsForm();
                partsForm.Owner = this;
                PartsFormManager.PartsFormWindow = partsForm;
            }
            partsForm.Show();
            ViewPartsWndToolStripMenuItemCheck(true);
        }

        private void bgImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldarelForm form = ActiveJaldarelForm;
            if (form != null)
            {
                // The dialog works on the form's background image manager. The form is invalidated
                // afterwards whatever the dialog result was.
                using (BgImageForm dialog = new BgImageForm(form.ItemControl.ShitajiImageManager, form))
                {
                    dialog.ShowDialog(this);
                }
                form.Invalidate();
            }
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                // Each step adds 0.5 to Scale, capped at 30. For example, 29.8 becomes 30.
                updateScale(Math.Min(30f, ActiveJaldarelForm.ItemControl.Scale + 0.5f));
            }
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                // Each step subtracts 0.5, with 0.1 as the floor. For example, 0.4 gives -0.1,
                // which is raised to 0.1.
                updateScale(Math.Max(0.1f, ActiveJaldarelForm.ItemControl.Scale - 0.5f));
            }
        }

        private void zoomFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveJaldarelForm != null)
            {
                updateScale(ActiveJaldarelForm.WindowControl.calcScaleFromWindowSize());
            }
        }

        /// <summary>
        /// 倍率ボックスの値 ("250％" や "250") を適用する
        /// </summary>
        private void applyZoomBox()
        {
            // Values outside the 0.1 to 30 range used by the zoom buttons are rejected, and the
            // box is reset to the current scale.
            float zoom = Util.convertZoomValue(zoomToolStripComboBox.Text);
            if (ActiveJaldarelForm == null)
            {
                return;
            }
            if (zoom < 0.1f || zoom > 30f)
            {
                setZoomValue(Util.convertZoomString(ActiveJaldarelForm.ItemControl.Scale));
                return;
            }
            updateScale(zoom);
        }

        private void zoomToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            applyZoomBox();
        }

        private void zoomToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                applyZoomBox();
                // SuppressKeyPress stops Enter from being handled again after the zoom has been
                // applied.
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #region ウインドウ

        private void newWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JaldarelForm src = ActiveJaldarelForm;
            if (src != null)
            {
                // The second window is built from the source form and copies its file name and
                // title. The history is not changed.
                JaldarelForm form = new JaldarelForm(this, src);
                form.FileName = src.FileName;
                form.Text = src.Text;
                showChild(form);
            }
        }

        #endregion

        #region ツール

        private void toolButton_Click(object sender, EventArgs e)
        {
            // Only buttons registered in toolButtonTable reach this handler.
            setStatus(toolButtonTable[(ToolStripButton)sender]);
        }

        /// <summary>
        /// 編集モードを設定し、対応するツールボタンだけをチェックする
        /// </summary>
        private void setStatus(EditStatusEnum status)
        {
            // The edit mode is global state in JaldarelMenuManager. The loop checks only the
            // matching button, so exactly one tool appears selected for any mode in the table.
            JaldarelMenuManager.Status = status;
            foreach (KeyValuePair<ToolStripButton, EditStatusEnum> pair in toolButtonTable)
            {
                pair.Key.Checked = pair.Value == status;
            }
        }

        #endregion

        /// <summary>
        /// 帳票をクリックするとフォーカスは MDI クライアントに移るため、矢印キーと Esc は
        /// ここからアクティブな帳票へ渡す (帳票にフォーカスがあれば帳票の PreviewKeyDown が受ける)
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 倍率ボックスに入力中のキーはショートカットにしない
            if (zoomToolStripComboBox.Focused && (keyData & Keys.Modifiers) == Keys.None)
            {
                // Returning false lets unmodified keys reach the zoom box as typing instead of
                // being taken as shortcuts. Keys with Ctrl, Alt or Shift still go through shortcut
                // handling.
                return false;
            }
            JaldarelForm form = ActiveJaldarelForm;
            // Only exact arrow or Esc keys are forwarded, and only while the MDI client holds
            // focus. With modifiers such as Shift+Left, keyData no longer matches and normal
            // processing continues.
            if (form != null && this.ActiveControl is MdiClient && !form.IsDisposed
                && (keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Escape))
            {
                form.WindowControl.OnKeyDown(keyData, new PreviewKeyDownEventArgs(keyData));
                form.Refresh();
                PartsFormManager.UpdateWindow();
                // Returning true marks the key as handled, so it is not processed further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 帳票に対するメニューとツールの有効・無効
        /// </summary>
        private void setDocumentMenuEnabled(bool enabled)
        {
            // These items only make sense with an open document and are switched together. The
            // tool buttons follow in the next loop.
            foreach (ToolStripItem item in new ToolStripItem[] {
                closeToolStripMenuItem, saveToolStripMenuItem, saveAsToolStripMenuItem,
                printPreviewToolStripMenuItem, printToolStripMenuItem,
                bgImageToolStripMenuItem, zoomInToolStripMenuItem, zoomOutToolStripMenuItem, zoomFitToolStripMenuItem,
                newWindowToolStripMenuItem, zoomToolStripComboBox })
            {
                item.Enabled = enabled;
            }
            foreach (ToolStripButton button in toolButtonTable.Keys)
            {
                button.Enabled = enabled;
            }
        }
    }
}
