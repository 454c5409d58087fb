/*
 * Shows a print preview of a controller's items in a window sized to its parent form, drawing
 * pages through JaldarelPrintControler.outputPrinter. Paper and margins come from the given page
 * settings when any are passed. Buttons close the window with EndCode 1 for print or 0 for close,
 * and step the zoom between automatic fit and two larger levels. The mouse wheel scrolls the
 * preview through a non-public position reached by reflection.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Printing;

using TorviTra.Item;
using TorviTra.Control;
using TorviTra.Common;

namespace TorviTra.View {
  public partial class PrintViewerForm : Form {
    /// <summary>
    /// Height kept free above the preview for the button row.
    /// </summary>
    private const int MENU_HEIGHT = 25;
    private JaldarelItemControler itemControler = null;
    private Form parentForm = null;
    /// <summary>
    /// Zoom step: 0 is automatic fit, 1 and 2 are the enlarged levels handled by pushBairituButton.
    /// </summary>
    private int bairituCount = 0;
    
    /// <summary>
    /// 1 after the print button, 0 after the close button; Esc closes without setting it.
    /// </summary>
    public int EndCode { get; set; }
    private Type _type = null;

    MethodInfo _minfo = null;
    FieldInfo _finfo = null;
    System.Drawing.Printing.PageSettings _pageSettings = null;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="pForm"></param>
    public PrintViewerForm(JaldarelItemControler ctrl, Form pForm, System.Drawing.Printing.PageSettings pageSettings) {
      this.itemControler = ctrl;
      this.parentForm = pForm;
      InitializeComponent();
      _type = this.printPreviewControl.GetType();
      // Non-public members of PrintPreviewControl, looked up once here for the wheel handler.
      _finfo = _type.GetField("position", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.ExactBinding);
      _minfo = _type.GetMethod("SetPositionNoInvalidate", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.ExactBinding);
      _pageSettings = pageSettings;
    }

    /// <summary>
    /// Keeps the preview filling the client area below the button row; both the form's Paint and
    /// the preview's Paint run this.
    /// </summary>
    private void printPreviewControl1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
      Size s = ClientSize;
      this.printPreviewControl.Top = MENU_HEIGHT;
      this.printPreviewControl.Left = 0;
      this.printPreviewControl.Width = ClientSize.Width;
      this.printPreviewControl.Height = ClientSize.Height - MENU_HEIGHT;
    }

    private void PrintViewerForm_Load(object sender, EventArgs e) {
      System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
      doc.PrintPage += new PrintPageEventHandler(this.PrintPage);
      this.MouseWheel += new MouseEventHandler(this.PrintViewerForm_MouseWheel);
      if (_pageSettings != null) {
        // With OriginAtMargins set, page drawing coordinates start at the top-left margin rather
        // than the paper corner.
        doc.OriginAtMargins = true;
        doc.DefaultPageSettings.Landscape = _pageSettings.Landscape;
        doc.DefaultPageSettings.PaperSize = _pageSettings.PaperSize;
        doc.DefaultPageSettings.PaperSource = _pageSettings.PaperSource;
        doc.DefaultPageSettings.Margins = Util.getPrinterMarginPixcel(_pageSettings, true);
      }
      printPreviewControl.Document = doc;
      this.Top = this.parentForm.Top;
      this.Left = this.parentForm.Left;
      this.Width = this.parentForm.Width;
      this.Height = this.parentForm.Height;
    }

    void PrintViewerForm_MouseWheel(object sender, MouseEventArgs e) {
      //マウスホイール位置からズレを補正する
      Point pos = (Point)_finfo.GetValue(this.printPreviewControl);
      // A positive Delta lowers Y and scrolls up; for example, Y 300 with Delta 120 gives 180.
      _minfo.Invoke(this.printPreviewControl, new object[] { new Point(pos.X, pos.Y - e.Delta) });
    }

    private void PrintPage(Object sender, PrintPageEventArgs e) {
      TorviTra.Control.JaldarelPrintControler.outputPrinter(itemControler, e.Graphics, e.PageSettings, true);
    }

    /// <summary>
    /// 印刷ボタンをクリック
    /// </summary>
    private void printButton_Click(object sender, EventArgs e) {
      this.EndCode = 1;
      this.Close();
    }

    /// <summary>
    /// 閉じるボタンをクリック
    /// </summary>
    private void closeButton_Click(object sender, EventArgs e) {
      this.EndCode = 0;
      this.Close();
    }

    /// <summary>
    /// 拡大ボタンをクリック
    /// </summary>
    private void kakudaiButton_Click(object sender, EventArgs e) {
      bairituCount++;
      pushBairituButton(1);
    }

    /// <summary>
    /// 縮小ボタンをクリック
    /// </summary>
    private void syukuSyoButton_Click(object sender, EventArgs e) {
      bairituCount--;
      pushBairituButton(-1);
    }

    /// <summary>
    /// 倍率ボタンをクリック
    /// </summary>
    /// <param name="keisu"></param>
    private void pushBairituButton(int keisu) {
      // The count is moved before this runs. Enlarge from automatic fit reaches step 1 and adds
      // 0.5 to the zoom; enlarging again reaches step 2, adds 0.5 and disables enlarge. Shrink
      // subtracts 0.5 at step 1, and at step 0 returns to automatic fit and disables shrink. For
      // example, an auto zoom of 0.4 goes to 0.9, then 1.4, then back to 0.9, then to auto.
      switch (bairituCount) {
        case 1:
          this.printPreviewControl.Zoom += 0.5 * keisu;
          this.kakudaiButton.Enabled = true;
          this.syukuSyoButton.Enabled = true;
          break;
        case 2:
          this.printPreviewControl.Zoom += 0.5 * keisu;
          this.kakudaiButton.Enabled = false;
          break;
        default:
          this.printPreviewControl.AutoZoom = true;
          this.syukuSyoButton.Enabled = false;
          bairituCount = 0;
          break;
      }
    }

    private void PrintViewerForm_KeyPress(object sender, KeyPressEventArgs e) {
      if (e.KeyChar == 27) {  // ESCだったら
        this.Close();
      }
    }

    private void PrintViewerForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
      this.printPreviewControl1_Paint(sender, e);
    }
  }
}
