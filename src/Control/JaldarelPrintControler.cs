/*
 * Prints the items held by a JaldarelItemControler, either straight through a print dialog or
 * after a preview form. openPrintDialog stores the controller in a field and copies PageSettings
 * into a new PrintDocument. When the dialog is confirmed, PrintPage moves the origin to the page
 * margin and calls outputPrinter. outputPrinter is public and static with an isPreview switch; it
 * sizes a bitmap to the paper minus its margins, draws the items into it at scale 1 and copies the
 * bitmap to the target Graphics.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.View;

namespace TorviTra.Control {
    /// <summary>
    /// 印刷とプレビューを制御するクラス
    /// </summary>
    class JaldarelPrintControler {
        /// <summary>ページ設定</summary>
        public PageSettings PageSettings { get; set; }

        /// <summary>印刷対象要素を管理するコントロールクラス</summary>
        private JaldarelItemControler itemControler = null;

        /// <summary>
        /// 印刷ダイアログを開いて、印刷出力を行う。
        /// </summary>
        /// <param name="itemControl">印刷対象図形コントロールクラス</param>
        public void openPrintDialog(JaldarelItemControler itemControl) {
            // Kept in a field because PrintPage, called back during PrintDocument.Print, has no
            // other way to reach the controller.
            itemControler = itemControl;
            //印刷ドキュメントの取得
            PrintDocument _printDocument = new PrintDocument();
            //印刷イベントのコールバック関数の登録
            _printDocument.PrintPage += new PrintPageEventHandler(PrintPage);

            //印刷ダイアログの取得
            PrintDialog _printDialog = new PrintDialog();
            _printDialog.UseEXDialog = true;

            //印刷ダイアログに印刷ドキュメントを代入
            _printDialog.Document = _printDocument;

            //===印刷の初期設定を行う===
            // 原点は PrintPage で余白の位置に移す (OriginAtMargins を使わない Mono でも同じ位置になる)
            _printDocument.OriginAtMargins = false;
            // PageSettings must be set before this call; its orientation, paper size and paper
            // source are copied onto the new document, and its margins are converted by Util
            // first.
            _printDocument.DefaultPageSettings.Landscape = PageSettings.Landscape;
            _printDocument.DefaultPageSettings.PaperSize = PageSettings.PaperSize;
            _printDocument.DefaultPageSettings.PaperSource = PageSettings.PaperSource;
            _printDocument.DefaultPageSettings.Margins = Util.getPrinterMarginPixcel(PageSettings, false);

            //==印刷ダイアログを開き、OKボタンが押された時に印刷を行う===
            if (_printDialog.ShowDialog() == DialogResult.OK) {
                // Print raises PrintPage before it returns; PrintPage never sets HasMorePages, so
                // one page is printed, and the dialog and document are disposed afterwards.
                _printDocument.Print();
            }
            _printDialog.Dispose();
            _printDocument.Dispose();
        }

        /// <summary>
        /// 印刷プレビューダイアログを開く。
        /// </summary>
        /// <param name="itemControl">印刷対象図形コントロールクラス</param>
        /// <param name="parentForm">呼び出し元の親フォーム</param>
        public void openPrintPreviewDialog(JaldarelItemControler itemControl, Form parentForm) {
            // The preview form decides what happens next: an EndCode of 1 opens the print dialog
            // with the same controller, and any other value just closes the preview.
            using (PrintViewerForm frm = new PrintViewerForm(itemControl, parentForm, PageSettings)) {
                frm.ShowDialog();
                if (frm.EndCode == 1) {
                    openPrintDialog(itemControl);
                }
            }
        }

        /// <summary>
        /// 図形データを使用して印刷出力を行う。
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e) {
            // Margins and hard margins are both in hundredths of an inch, so their difference
            // times DPI/100 gives pixels. A margin of 100 with a hard margin of 25 at 600 DPI
            // moves the origin 75 × 6 = 450 pixels.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            // 印刷可能領域の原点から余白の位置へ (単位は 1/100 インチ)
            e.Graphics.TranslateTransform((e.PageSettings.Margins.Left - e.PageSettings.HardMarginX) * e.Graphics.DpiX / 100f,
                (e.PageSettings.Margins.Top - e.PageSettings.HardMarginY) * e.Graphics.DpiY / 100f);
            // 描画する
            outputPrinter(itemControler, e.Graphics, e.PageSettings, false);
        }

        /// <summary>
        /// 図形データを使用して、指定のプリンタに印刷出力を行う。
        /// </summary>
        public static void outputPrinter(JaldarelItemControler control, Graphics printerGraphic
            , PageSettings pageSetting, bool isPreview) {
            // インチをユニットに合わせる。
            int sizePageWidth = (int)(pageSetting.PaperSize.Width / 3.937f * 100f);
            // Both sides go from hundredths of an inch to hundredths of a millimetre: dividing by
            // 3.937 gives millimetres and ×100 keeps two decimals, so a width of 827 becomes
            // 21005.
            int sizePageHeight = (int)(pageSetting.PaperSize.Height / 3.937f * 100f);
            // ミリメートル化 ⇒ ピクセル化
            int imageX = Util.ConvertMilMeterXToPixcelX(sizePageWidth, 1f, !isPreview);
            // Both dimensions go through the same X conversion; the third argument is true when
            // printing and false for preview.
            int imageY = Util.ConvertMilMeterXToPixcelX(sizePageHeight, 1f, !isPreview);
            // 横向き設定の場合は、X,Yを反対にする。
            if (pageSetting.Landscape) {
                // PaperSize is given in portrait orientation, so landscape swaps the two
                // dimensions before the margins, which follow the page's orientation, are taken.
                int tmp = imageX;
                imageX = imageY;
                imageY = tmp;
            }
            // マージンを描画サイズから削る
            imageX -= (pageSetting.Margins.Right + pageSetting.Margins.Left);
            imageY -= (pageSetting.Margins.Top + pageSetting.Margins.Bottom);
            // 表示倍率によらず実寸で描く
            float scale = control.Scale;
            // The controller's zoom is saved and set to 1 so that the drawing matches the paper
            // size; it is put back after drawing.
            control.UpdateScale(1f);
            // 指定プリンタでの印刷情報でビットマップを作成する。
            if (isPreview) {
                // プレビューの場合
                using (var image = new Bitmap(imageX, imageY)) {
                    using (var imageGraphics = Graphics.FromImage(image)) {
                        imageGraphics.PageUnit = GraphicsUnit.Pixel;
                        // 同じGraphics経由で描画する
                        control.Paint(imageGraphics, false, !isPreview, Rectangle.Empty);
                        // ピクセル化した図形情報
                        printerGraphic.DrawImage(image, 0, 0);
                    }
                }
            }
            else {
                // 非プレビューの場合
                using (var image = new Bitmap(imageX, imageY, printerGraphic)) {
                    using (var imageGraphics = Graphics.FromImage(image)) {
                        imageGraphics.PageUnit = GraphicsUnit.Pixel;
                        // 同じGraphics経由で描画する
                        control.Paint(imageGraphics, false, !isPreview, Rectangle.Empty);
                        // ピクセル化した図形情報
                        printerGraphic.DrawImage(image, 0, 0);
                    }
                }
            }
            // Restores the zoom saved before drawing so the view outside printing keeps its scale.
            control.UpdateScale(scale);
        }
    }
}
