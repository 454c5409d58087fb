/*
 * Hosts one editable view of a document inside the MDI frame. The panel draws the items and passes
 * mouse, keyboard and context-menu input to WindowControl, while ItemControl holds the items, the
 * zoom scale and the edit flag. A view opened from another window gets its item controller from
 * that window's createViewItemControler and shares its ViewId, and the controller is disposed only
 * when the last open view with that ViewId closes. Ctrl plus the mouse wheel moves the zoom in 0.5
 * steps between 0.1 and 30 and keeps the scrolled spot in place. Closing with unsaved edits offers
 * a save, and a failed or cancelled save keeps the window open.
 */
using System;
using System.Collections.Generic;
using Gdip = System.Drawing.Graphics;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Media;

using TorviTra.Common;
using TorviTra.Control;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.Properties;
using TorviTra.View;

namespace TorviTra.View {
  public partial class JaldarelForm : Form {
  	/// <summary>
  	/// Creates a view of a new document with a fresh item controller at scale 2.5 and a 17-digit
  	/// ViewId built from the local time down to the millisecond.
  	/// </summary>
  	public JaldarelForm(MainFrame callWindow){
    	InitializeComponent();
      // ItemControl must exist before WindowControl is built, because the window controller is
      // given it.
      this.ItemControl = new JaldarelItemControler();
      this.WindowControl = new JaldarelWindowControler(callWindow, ItemControl, this);
      this.callWindow = callWindow;

      this.ItemControl.UpdateScale(2.5f);

      DateTime now = DateTime.Now;
      this.ViewId = now.ToString("yyyyMMddHHmmssfff");
    }
    /// <summary>
    /// Opens another view of srcWindow's document. The ViewId is copied so that FormClosed can tell
    /// whether other views still need the shared resources.
    /// </summary>
    public JaldarelForm(MainFrame callWindow, JaldarelForm srcWindow){
    	InitializeComponent();
      this.ItemControl = srcWindow.ItemControl.createViewItemControler();
      this.WindowControl = new JaldarelWindowControler(callWindow, ItemControl, this);
      this.callWindow = callWindow;

      // Reapplies the controller's own current scale, so this view starts at the same zoom.
      ItemControl.UpdateScale(ItemControl.Scale);
      this.ViewId = srcWindow.ViewId;
    }
    public JaldarelItemControler ItemControl{get; set;}
    public JaldarelWindowControler WindowControl {get; set;}
    /// <summary>
    /// The frame that opened this window; menu, zoom and undo/redo updates all go through it.
    /// </summary>
    public MainFrame callWindow = null;

    /// <summary>
    /// Stays null or empty until a save succeeds, and SaveFile uses that to choose between a dialog
    /// and a plain overwrite.
    /// </summary>
    public string FileName{get; set;}
    public string ViewId{get; set;}
    private void JaldarelForm_Load(object sender, EventArgs e) {
      // DoubleBuffered is protected on Panel, so it is set through reflection; together with the
      // two styles below it reduces flicker when the panel repaints.
      jaldarelPanel.GetType().InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, jaldarelPanel, new object[] { true });
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

      // Refreshes the frame's menus for this window, including undo and redo as reported by this
      // window's ItemControl.
      callWindow.ActiveMenu();
      callWindow.SelectCursorButton();
      callWindow.changeActiveMenu(null);
      callWindow.changeUndoRedoMenu(this.ItemControl.canRedo(), this.ItemControl.canUndo());

    }

    protected override void WndProc(ref Message m) {
      int scroll;
      switch(m.Msg) {
        case 0x020A:	// マウスホイールイベントを捕捉
          scroll = 0;
          // The signed wheel delta sits in the high 16 bits of WParam, and the arithmetic shift
          // keeps its sign, so one notch back gives -120.
          scroll = (Int32)m.WParam.ToInt64() >> 16;
          if (mouseWheel(scroll))
            return; 							// ホイール回転量を捕捉したら、以下の処理はしない。
          break;        
      }
      base.WndProc(ref m);
    }


    #region イベント処理

    private void jaldarelPanel_MouseDown(object sender, MouseEventArgs e) {
      // The second press of a double click goes only to OnDoubleClick and is not also treated as a
      // mouse-down.
      if (e.Clicks == 2){
        this.WindowControl.OnDoubleClick(e.X, e.Y);
        return;
      } else {
        this.Parent.Focus();
        this.WindowControl.OnMouseDown(e.X, e.Y, e.Button);
      }
    }

    private void jaldarelPanel_MouseMove(object sender, MouseEventArgs e) {
      this.WindowControl.OnMouseMove(e.X, e.Y, e.Button);
    }

    private void jaldarelPanel_MouseUp(object sender, MouseEventArgs e) {
      // The status is read before OnMouseUp runs, so the left-button check uses the status in
      // force for this press; the right-button check reads it again afterwards.
      EditStatusEnum status = JaldarelMenuManager.Status;
			this.WindowControl.OnMouseUp(e.Button, e.X, e.Y);
   		if(e.Button == MouseButtons.Left){
    		if (status == EditStatusEnum.JALDAREL_V_STRING) {
        	this.WindowControl.OnContextMenuClick(ContextMenuIdEnum.PROP);
        }
      } else if(e.Button == MouseButtons.Right){
        if (JaldarelMenuManager.Status == EditStatusEnum.HAND)
          return;
      	// The menu is rebuilt on each right click so that it matches the current selection, then
      	// shown at the cursor in screen coordinates.
      	createItemContextMenuStrip();
        this.itemContextMenuStrip.Show(Cursor.Position);
      }
    }

    #region "MouseWheelイベントで拡大縮小を実現"

    // Ctrlキーを押下している間のみ拡大縮小する

    private bool mouseWheel(int delta){
      // With Ctrl held, the wheel zooms and the method returns true even when the zoom does not
      // change, so WndProc swallows the message and nothing scrolls. Without Ctrl it returns false
      // and the wheel scrolls normally.
      if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control) {
        float zoom = this.ItemControl.Scale;
        bool isProcess = true;
        if(zoom >= 0.1f && zoom <= 30f){
          // The scroll offset is converted through Util and divided by the old zoom, giving a
          // zoom-free position that is scaled back below at the new zoom.
          int beforeScrollXPos = (int)(Util.ConvertPixcelXToMilMeterX(Math.Abs(this.AutoScrollPosition.X)) / zoom);
          int beforeScrollYPos = (int)(Util.ConvertPixcelYToMilMeterY(Math.Abs(this.AutoScrollPosition.Y)) / zoom);
          // Only a delta of at least 120 counts as zoom in; a smaller or negative delta takes the
          // zoom-out branch.
          if(delta/120 > 0){
            // At either limit isProcess is cleared, so a new value is computed but neither applied
            // nor scrolled to.
            if(zoom >= 30f) isProcess = false;
            // Zoom in adds 0.5 and then truncates to a multiple of 0.5, so 2.5 becomes 3.0 and 1.3
            // becomes 1.8 and then 1.5.
            zoom = zoom + 0.5f;
            zoom = (int)(zoom * 100) / 50 * 50 / 100.0f;
            zoom = zoom > 30f ? 30f : zoom;
          }else{
            if(zoom <= 0.1f) isProcess = false;
            // Zoom out subtracts 0.5 from a multiple of 0.5 and otherwise truncates to the
            // multiple below, so 2.5 becomes 2.0, 1.3 becomes 1.0, and 0.5 becomes 0 and is raised
            // to 0.1.
            if ((int)(zoom * 100) % 50 == 0){
              zoom = zoom - 0.5f;
            }else{
              zoom = (int)(zoom * 100) / 50 * 50 / 100.0f;
            }
            zoom = zoom < 0.1f ? 0.1f : zoom;
          }
          if(isProcess){
            // The scale is sent through the frame, and then the saved zoom-free position is
            // restored at the new zoom.
            this.callWindow.updateScale(zoom);
            this.AutoScrollPosition = new System.Drawing.Point(Util.ConvertMilMeterXToPixcelX(beforeScrollXPos, zoom),
                                                Util.ConvertMilMeterYToPixcelY(beforeScrollYPos, zoom));
          }
        }
        //スクロールが移動しないように偽装するためにtrue
        return true;
      } else {
        return false;
      }
    }
    #endregion

    private void jaldarelPanel_Paint(object sender, PaintEventArgs e) {
      Size clientSize = this.ClientSize;
      // In each axis the panel takes the larger of the client area and the document size, so
      // AutoScroll shows scroll bars only when the document is bigger than the window.
      int w = clientSize.Width > this.ItemControl.Size.Width ? clientSize.Width : this.ItemControl.Size.Width;
      int h = clientSize.Height > this.ItemControl.Size.Height ? clientSize.Height : this.ItemControl.Size.Height;
      this.jaldarelPanel.Width = w;
      this.jaldarelPanel.Height = h;
      // AutoScrollPosition is negative once scrolled, so Math.Abs gives the visible area in panel
      // coordinates; after scrolling 100 pixels to the right, the rectangle starts at X 100.
      this.WindowControl.OnPaint(e.Graphics, new Rectangle(Math.Abs(this.AutoScrollPosition.X), Math.Abs(this.AutoScrollPosition.Y), clientSize.Width, clientSize.Height));
    }
    #endregion
    #region "ファイル処理"
    private void JaldarelForm_Activated(object sender, EventArgs e) {
    	// Shows this window's zoom on the frame, reached through Parent.Parent, and calls
    	// PartsFormManager.UpdateWindow when this view becomes active.
    	string zoomString = Util.convertZoomString(ItemControl.Scale);
      if(this.Parent != null && this.Parent.Parent != null){
      	((MainFrame)this.Parent.Parent).setZoomValue(zoomString);
      }
      PartsFormManager.UpdateWindow();
    }
    private void JaldarelForm_FormClosing(object sender, FormClosingEventArgs e) {
      // With unsaved edits, Cancel keeps the window open, Yes saves and keeps it open if the save
      // fails or its dialog is cancelled, and No closes without saving. A window titled Sheet1
      // that has a file name is shown in the prompt as Sheet1.JALDAREL.
      if (this.ItemControl.EditFlg) {
        StringBuilder sb = new StringBuilder();
        sb.Append(this.Text);
        // The ".JALDAREL" suffix appears in the prompt only once the window has a file name.
        if(FileName != null && FileName.Length > 0){
          sb.Append(".JALDAREL");
        }
        DialogResult dr = MessageBox.Show(this, "'" + sb.ToString() + "'の変更内容を保存しますか？",
                                          "JALDAREL",
                                          MessageBoxButtons.YesNoCancel,
                                          MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        if(dr == DialogResult.Cancel){
          e.Cancel = true;
          return;
        }else if(dr == DialogResult.Yes){
          if(!SaveFile())
            e.Cancel = true;
        }
      }
    }
    private void JaldarelForm_FormClosed(object sender, FormClosedEventArgs e) {
      // 窓が閉じるときにItemControlのリソース情報を削除 (同じ帳票の別ビューが下地画像を共有しているときは残す)
      if (!callWindow.MdiChildren.Any(f => f != this && !f.IsDisposed && ((JaldarelForm)f).ViewId == ViewId)) {
        this.ItemControl.Dispose();
      }
      // PartsFormの破棄
      PartsFormManager.Clear();
      callWindow.NotActiveMenu();
    }
    #endregion
    #region "public method"
    // 窓ごとの倍率を変更する機能
    public void UpdateScale(float zoom) {
      // Invalidate also reaches the panel through OnInvalidated, so the items are redrawn at the
      // new scale.
      ItemControl.UpdateScale(zoom);
      Invalidate();
    }
    public bool SaveFile() {
      // An unnamed window first asks for a path, offering its title plus .JALDAREL, and cancelling
      // that dialog returns false without saving.
      if(FileName == null || FileName.Length == 0){
				string fileName = getFileName(this.Text + ".JALDAREL");
        if (null != fileName){
          if (!SaveData(fileName)) {
            return false;
          }
          FileName = fileName;
          // The title removes only an upper-case ".JALDAREL". A name ending in ".jaldarel" keeps its
          // extension in the title.
          this.Text = Path.GetFileName(fileName).Replace(".JALDAREL", "");
        	callWindow.updateFileRirekiMenu(fileName);
        	this.ItemControl.EditFlg = false;
        }else{
          return false;
        }
      }else{
        // A named window overwrites its file without asking. On either path, success calls
        // updateFileRirekiMenu and clears EditFlg, while failure leaves EditFlg set so that
        // closing still prompts.
        if (!SaveData()) {
          return false;
        }
        callWindow.updateFileRirekiMenu(FileName);
        this.ItemControl.EditFlg = false;
      }
      return true;
    }
    public void SaveAsFile() {

      // Always shows the dialog, starting from the current path or, when there is none, from the
      // title plus .JALDAREL. A cancelled dialog or a failed save changes nothing and reports
      // nothing to the caller.
      string defaultFileName = FileName;
      if (defaultFileName == null) {
        defaultFileName = this.Text + ".JALDAREL";
      }
      string fileName = getFileName(defaultFileName);
      if (null != fileName && SaveData(fileName)){
        FileName = fileName;
        this.Text = Path.GetFileName(fileName).Replace(".JALDAREL", "");
        callWindow.updateFileRirekiMenu(fileName);
        this.ItemControl.EditFlg = false;
      }
    }
    public bool SaveData(string fileName) {
      // The window takes the name only once the save succeeds, so a refused save leaves it unnamed.
      if (!this.ItemControl.Save(fileName)) {
        return false;
      }
      FileName = fileName;
      return true;
    }
    /// <summary>
    /// Writes to FileName as it stands, so callers must have set it first.
    /// </summary>
    public bool SaveData() {
      return this.ItemControl.Save(FileName);
    }
    /// <summary>
    /// Only loads the items; FileName is not set here.
    /// </summary>
    public bool LoadData(string filePath) {
      return this.ItemControl.Load(filePath);
    }
    
    public System.Windows.Forms.Control getPaintPanel(){
    	return jaldarelPanel;
    }
    
    #endregion

    #region "メニューイベント処理"
    private string getFileName(string defaultFileName) {
      SaveFileDialog saveFileDialog1 = new SaveFileDialog();
      // The Documents folder is only the fallback. A directory in the default name, or otherwise
      // the last opened folder when Util returns one, replaces it.
      saveFileDialog1.InitialDirectory = (Environment.GetFolderPath(Environment.SpecialFolder.Personal));
      saveFileDialog1.Filter = "JALDAREL ファイル (*.jaldarel)|*.jaldarel";
      string targetPath = null;
      targetPath = Path.GetDirectoryName(defaultFileName);
      // Count() counts characters, so it is zero when defaultFileName is a bare name such as
      // Sheet1.JALDAREL.
      if (targetPath.Count() != 0) {
        saveFileDialog1.InitialDirectory = targetPath;
      } else {
        string lastOpenFolder = Util.getLastOpenFolder();
        if(lastOpenFolder != null){
          saveFileDialog1.InitialDirectory = lastOpenFolder;
        }
      }
      // Only the name part goes into the box; the method returns the full chosen path, or null on
      // cancel.
      saveFileDialog1.FileName = Path.GetFileName(defaultFileName);
      
      if (DialogResult.OK == saveFileDialog1.ShowDialog(this)) {
        return saveFileDialog1.FileName;
      }else{
        return null;
      }
    }


    /// <summary>
    /// Each context-menu handler only forwards its ContextMenuIdEnum value to WindowControl, which
    /// does the work.
    /// </summary>
    private void editPropToolStripMenuItem_Click(object sender, EventArgs e) {
    	WindowControl.OnContextMenuClick(ContextMenuIdEnum.PROP);
    }

    private void childEditPropToolStripMenuItem_Click(object sender, EventArgs e) {
    	WindowControl.OnContextMenuClick(ContextMenuIdEnum.SELECT_CHILDITEM);
    }

    private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e) {
    	WindowControl.OnContextMenuClick(ContextMenuIdEnum.DELETE);
    }
    private void upLayerToolStripMenuItem_Click(object sender, EventArgs e) {
    	WindowControl.OnContextMenuClick(ContextMenuIdEnum.UP_LAYER);
    }
    private void downLayerToolStripMenuItem_Click(object sender, EventArgs e) {
    	WindowControl.OnContextMenuClick(ContextMenuIdEnum.DOWN_LAYER);
    }
    private void convertKoteiToolStripMenuItem_Click(object sender, EventArgs e) {
    	WindowControl.OnContextMenuClick(ContextMenuIdEnum.CONVERT_KOTEI);
    }
    private void convertKahenToolStripMenuItem_Click(object sender, EventArgs e) {
    	WindowControl.OnContextMenuClick(ContextMenuIdEnum.CONVERT_KAHEN);
    }

    /// <summary>
    /// コンテキストメニューを作成
    /// </summary>
    private void createItemContextMenuStrip(){

    	// The rules treat the first selected item as the representative; with nothing selected it
    	// stays null, and each use of it is guarded by a null or count check.
    	JaldarelItemBase item = null;
      List<JaldarelItemBase> selectedItemList = this.ItemControl.getSelectedItemList();
      if(selectedItemList.Count > 0){
      	item = selectedItemList[0];
      }
    	//編集メニューの編集可能ステータスを変更する
      foreach(ToolStripItem toolStripItem in itemContextMenuStrip.Items) {
      	// Every top-level entry starts disabled, separators and unmatched names stay that way, and
      	// each rule below turns its entry back on. Entries are matched by the Name strings set in
      	// InitializeComponent, so renaming one there needs the same change here.
      	toolStripItem.Enabled = false;
      	if(toolStripItem.Name.Equals("editPropToolStripMenuItem")){
      		toolStripItem.Enabled = true;
      	}else if(toolStripItem.Name.Equals("childEditPropToolStripMenuItem")){
      		if(selectedItemList.Count == 1){
      			if(item.ChildItemList.Count > 0){
			          toolStripItem.Enabled = true;
				    	}
				    }
			    }else if(toolStripItem.Name.Equals("upLayerToolStripMenuItem")){
	    			if(item != null){
		          toolStripItem.Enabled = true;
				    }
			    }else if(toolStripItem.Name.Equals("downLayerToolStripMenuItem")){
	    			if(item != null){
		          toolStripItem.Enabled = true;
				    }
			    }else if(toolStripItem.Name.Equals("selectRelativePartToolStripMenuItem")){
	          // The submenu itself stays enabled, but its entries work only with exactly one item
	          // selected; indexes 0 to 2 follow the designer order of all, height and width
	          // selection.
	          toolStripItem.Enabled = true;
						ToolStripMenuItem childToolStripMenuItem = (ToolStripMenuItem)toolStripItem;
		    		if(selectedItemList.Count == 1){
			          childToolStripMenuItem.DropDownItems[0].Enabled = true;
			          childToolStripMenuItem.DropDownItems[1].Enabled = true;
			          childToolStripMenuItem.DropDownItems[2].Enabled = true;
        		}else{
			          childToolStripMenuItem.DropDownItems[0].Enabled = false;
			          childToolStripMenuItem.DropDownItems[1].Enabled = false;
			          childToolStripMenuItem.DropDownItems[2].Enabled = false;
				    	}
			    }else if(toolStripItem.Name.Equals("deleteToolStripMenuItem")){
	    			if(item != null){
		          toolStripItem.Enabled = true;
				    }
			    }else if(toolStripItem.Name.Equals("convertKahenToolStripMenuItem")){
	    			// convertKahen needs one selected JaldarelString or JaldarelPicture whose
	    			// BaseItem is not an IVItem, while convertKotei needs one whose BaseItem is an
	    			// IVItem, so at most one of the two is enabled.
	    			if(selectedItemList.Count == 1){
			          if((item is JaldarelString || item is JaldarelPicture)){
					    		if(!(item.BaseItem is IVItem)){
		        				toolStripItem.Enabled = true;
				    			}
				    		}
				    	}
			    }else if(toolStripItem.Name.Equals("convertKoteiToolStripMenuItem")){
	    			if(selectedItemList.Count == 1){
			          if(item.BaseItem is IVItem){
		        			toolStripItem.Enabled = true;
				    		}
				    	}
			    }else if(toolStripItem.Name.Equals("positionToolStripMenuItem")){
	    			// The position and block entries are hidden, not just disabled, unless more
	    			// than one item is selected. With two items selected both are shown, while
	    			// child editing, the two convert entries and the relative-selection entries
	    			// are off.
	    			if(selectedItemList.Count > 1){
		          toolStripItem.Enabled = true;
		          toolStripItem.Visible = true;
		        }else{
              toolStripItem.Visible = false;
			    	}
			    }else if(toolStripItem.Name.Equals("blockToolStripMenuItem")){
	    			if(selectedItemList.Count > 1){
		          toolStripItem.Enabled = true;
		          toolStripItem.Visible = true;
		        }else{
              toolStripItem.Visible = false;
			    	}
			    }else if(toolStripItem.Name.Equals("releaseBlockToolStripMenuItem")){
	    			// releaseBlock shows when the first selected item has a parent, and
	    			// deleteBlock shows when the single selected item has children. Visibility is
	    			// set again on each opening, so an entry hidden last time reappears once its
	    			// rule holds.
	    			if(selectedItemList.Count > 0 && selectedItemList[0].ParentItem != null){
              toolStripItem.Enabled = true;
              toolStripItem.Visible = true;
		        }else{
              toolStripItem.Visible = false;
			    	}
			    }else if(toolStripItem.Name.Equals("deleteBlockToolStripMenuItem")){
	    			if(selectedItemList.Count == 1 && selectedItemList[0].ChildItemList.Count > 0){
              toolStripItem.Enabled = true;
              toolStripItem.Visible = true;
		        }else{
              toolStripItem.Visible = false;
			    	}
			    }
      }
    }

    #endregion

    protected override void OnInvalidated(InvalidateEventArgs e) {
      // Invalidating the form does not repaint its child panel on its own, so the panel, where all
      // drawing happens, is invalidated as well.
      jaldarelPanel.Invalidate();
      base.OnInvalidated(e);
    }

    private void JaldarelForm_Scroll(object sender, ScrollEventArgs e) {
      // The scrolled axis takes e.NewValue and the other axis keeps its current bar value, and
      // both are written back through AutoScrollPosition as positive values.
      if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) {
        this.AutoScrollPosition = new Point(this.HorizontalScroll.Value, e.NewValue);
      } else {
        this.AutoScrollPosition = new Point(e.NewValue, this.VerticalScroll.Value);
      }
    }





    private void JaldarelForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
      switch (e.KeyCode) {
        case Keys.Left:
        case Keys.Up:
        case Keys.Right:
        case Keys.Down:
          // Arrow keys are marked as input keys so that they reach key handling instead of moving
          // focus; every key, arrow or not, is then passed to OnKeyDown.
          e.IsInputKey = true;
          break;
      }
      this.WindowControl.OnKeyDown(e.KeyCode, e);
    }


    #region "位置調整メニュー"

    /// <summary>
    /// 縦方向のみ選択を処理する
    /// </summary>
    private void heightSelectToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.SELECT_SOTAI_TATE_ONLY);
    }
    /// <summary>
    /// 全て選択を処理する
    /// </summary>
    private void allSelectToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.SELECT_SOTAI_ALL);
    }
    /// <summary>
    /// 横方向のみ選択を処理する
    /// </summary>
    private void widthSelectToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.SELECT_SOTAI_YOKO_ONLY);
    }
    /// <summary>
    /// 左揃えを処理する
    /// </summary>
    private void leftArrangeToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.LEFT_ARRANGE);
    }
    /// <summary>
    /// 右揃えを処理する
    /// </summary>
    private void rightArrangeToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.RIGHT_ARRANGE);
    }
    /// <summary>
    /// 上揃えを処理する
    /// </summary>
    private void upArrangeToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.UP_ARRANGE);
    }
    /// <summary>
    /// 下揃えを処理する
    /// </summary>
    private void bottomArrangeToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.DOWN_ARRANGE);
    }
    /// <summary>
    /// 等間隔(横)を処理する
    /// </summary>
    private void intervalArrangeToolStripMenuItem_Click(object sender, EventArgs e){
			// This handler is wired to rangeIntervalToolStripMenuItem, whose name differs from the
			// handler's own.
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.YOKO_INTERVAL_ARRANGE);
    }
    /// <summary>
    /// 等間隔(縦)を処理する
    /// </summary>
    private void VRangeIntervalToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.TATE_INTERVAL_ARRANGE);
    }
    /// <summary>
    /// ブロック化を処理する
    /// </summary>
    private void blockToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.BLOCK);
    }
    /// <summary>
    /// ブロック解除を処理する
    /// </summary>
    private void releaseBlockToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.RELEASE_BLOCK);
    }
    /// <summary>
    /// ブロックのみ削除を処理する
    /// </summary>
    private void deleteBlockToolStripMenuItem_Click(object sender, EventArgs e){
			WindowControl.OnContextMenuClick(ContextMenuIdEnum.DELETE_BLOCK);
    }
    #endregion


  }
}
