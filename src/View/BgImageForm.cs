/*
 * Edits a caller's background image settings (file path, X/Y offset, rotation, display scale and
 * the two show flags) through a working copy. The constructor copies the caller's manager into
 * localShitajiImageManager, and every control handler writes to that copy. When ShitajiRealDisplay
 * is on, the handler also pushes the copy straight back with copyShitajiImageManager, which
 * invalidates the target form. Load fills the controls and takes a snapshot. OK and Apply validate
 * the input and compare it with that snapshot; only if something differs do they reload the
 * picture and register an undo step, and then they push the copy. The position and rotation boxes
 * keep their last accepted text in three string fields, and the step buttons build on those
 * fields.
 */
using System;
using System.Windows.Forms;

namespace TorviTra.View
{
    public partial class BgImageForm :Form
    {
        /// <summary>
        /// The caller's manager. It is written only by copyShitajiImageManager, so the caller sees
        /// edits only when live sync, the reference button, OK or Apply pushes them.
        /// </summary>
        private TorviTra.Common.ShitajiImageManager callShitajiImageManager = null;
        /// <summary>
        /// Working copy that every handler edits; isUpdateInfo compares it against undoItem.
        /// </summary>
        private TorviTra.Common.ShitajiImageManager localShitajiImageManager = new TorviTra.Common.ShitajiImageManager();

        /// <summary>
        /// Last accepted text of the X, Y and rotation boxes. A change handler updates its field
        /// only after validation passes, so after a rejected entry these still hold the previous
        /// valid text. The step buttons and resetValues work from these fields rather than from the
        /// boxes.
        /// </summary>
        private string backImageX;
        private string backImageY;
        private string kaitenHosei;
        /// <summary>
        /// Form that is invalidated after each push; undo steps are registered on it only when it
        /// is a JaldarelForm.
        /// </summary>
        private System.Windows.Forms.Form targetForm = null;

        /// <summary>
        /// Settings as of the last Load or registUndo. This value is the undo side of the next undo
        /// step and also the baseline for isUpdateInfo.
        /// </summary>
        private TorviTra.Item.JaldarelShitajiInfo undoItem = null;


        public BgImageForm( TorviTra.Common.ShitajiImageManager callShitajiImageManager ,System.Windows.Forms.Form callForm )
        {
            InitializeComponent();

            this.callShitajiImageManager = callShitajiImageManager;
            // targetForm is still null at this point, so this first copy skips the Invalidate call
            // inside copyShitajiImageManager.
            copyShitajiImageManager( callShitajiImageManager , localShitajiImageManager );
            this.targetForm = callForm;
        }
        /// <summary>
        ///　フォームロードイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgImageForm_Load(object sender, EventArgs e)
        {
            // Setting the show radio to true unchecks hidePictureRadioButton because both sit in
            // groupBox1. Setting it to false leaves the designer default, hide checked, in place.
            // Any change raises the radio handlers, which push to the caller if live sync is
            // already on in the local copy.
            this.showPictureRadioButton.Checked = localShitajiImageManager.ShitajiDisplay;
            this.imageDispCheckBox.Checked = localShitajiImageManager.ShitajiDisplay;
            this.imgSyncCheckBox.Checked = localShitajiImageManager.ShitajiRealDisplay;
            this.fnameTextBox.Text = localShitajiImageManager.ImageFilePath;
            // Setting the box text runs xPosTextBox_TextChanged, which parses the text back into
            // X. backImageX and backImageY are then assigned directly, so they hold the loaded
            // text even if no change event fired.
            xPosTextBox.Text = TorviTra.Common.Util.formatFloatString( localShitajiImageManager.X , TorviTra.Enums.ShosubuStyleEnum.SHOSUBU_SHORYAKU );
            yPosTextBox.Text = TorviTra.Common.Util.formatFloatString( localShitajiImageManager.Y, TorviTra.Enums.ShosubuStyleEnum.SHOSUBU_SHORYAKU );
            backImageX = xPosTextBox.Text;
            backImageY = yPosTextBox.Text;
            degreeTextBox.Text = localShitajiImageManager.KaitenHosei.ToString();
            kaitenHosei = degreeTextBox.Text;
            // NumericUpDown rejects a Value outside its 1 to 3000 limits with
            // ArgumentOutOfRangeException, so the stored DisplayScale must lie in that range for
            // Load to finish.
            zoomNumericUpDown.Value = (decimal)localShitajiImageManager.DisplayScale;

            // Snapshot of the state at load time; isUpdateInfo compares against it to decide
            // whether the picture must be reloaded.
            // Taken after every control is filled, so values echoed back by the change handlers
            // are part of the snapshot.
            undoItem = createShitajiInfo();
        }

        /// <summary>
        /// 現在の設定のスナップショット (アンドゥ用)
        /// </summary>
        private TorviTra.Item.JaldarelShitajiInfo createShitajiInfo()
        {
            // Only the plain settings are captured; BgImage is left out, so undo steps and change
            // detection never look at the loaded image object.
            TorviTra.Item.Dto.JaldarelShitajiInfoDto dto = new TorviTra.Item.Dto.JaldarelShitajiInfoDto();
            dto.ShitajiDisplay = localShitajiImageManager.ShitajiDisplay;
            dto.ShitajiRealDisplay = localShitajiImageManager.ShitajiRealDisplay;
            dto.ImageFilePath = localShitajiImageManager.ImageFilePath;
            dto.X = localShitajiImageManager.X;
            dto.Y = localShitajiImageManager.Y;
            dto.KaitenHosei = localShitajiImageManager.KaitenHosei;
            dto.DisplayScale = localShitajiImageManager.DisplayScale;
            return new TorviTra.Item.JaldarelShitajiInfo( dto );
        }

        /// <summary>
        /// 変更を帳票のアンドゥに登録し、登録した状態を次の変更の基準にする
        /// </summary>
        private void registUndo()
        {
            // The new state becomes the redo side of a single SHITAJI_CHANGE command, and the
            // previous snapshot becomes its undo side.
            TorviTra.Item.JaldarelShitajiInfo redoItem = createShitajiInfo();
            if (targetForm is JaldarelForm)
            {
                ((JaldarelForm)targetForm).ItemControl.RegistUndoRedo(TorviTra.Enum.CommandEnum.SHITAJI_CHANGE,
                    new System.Collections.Generic.List<TorviTra.Item.JaldarelItemBase>() { redoItem },
                    new System.Collections.Generic.List<TorviTra.Item.JaldarelItemBase>() { undoItem });
            }
            // The baseline advances whatever the form type is. A second Apply with no further
            // edits therefore finds no difference and registers nothing.
            undoItem = redoItem;
        }
        /// <summary>
        /// 参照ボタンイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refButton_Click(object sender, EventArgs e)
        {
            // A null result counts as no selection and leaves the path unchanged.
            String fname = TorviTra.Common.Util.openPictureDialog();
            if (fname != null)
            {
                this.fnameTextBox.Text = fname;
                localShitajiImageManager.ImageFilePath = fname;
            }
            // Unlike the other handlers, this push ignores ShitajiRealDisplay and also runs when
            // no file was chosen. It sends only the path, because the picture itself is loaded by
            // loadPicture on OK or Apply.
            copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
        }

        /// <summary>
        /// ファイル名テキストボックスのテキスト変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fnameTextBox_TextChanged(object sender, EventArgs e)
        {
            localShitajiImageManager.ImageFilePath = fnameTextBox.Text;
            // The same guard appears in every edit handler. With live sync on, the caller is
            // updated on every keystroke; with it off, the caller waits for OK or Apply.
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
        }
        /// <summary>
        /// OKボタンイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // A box may still show text its change handler rejected while the copy keeps the old
            // value; checkInput stops OK here so that state is not accepted.
            if (!checkInput())
            {
                return;
            }
            if ( isUpdateInfo() )
            {
                // The picture is loaded into the local copy before the push below, so the caller
                // receives the newly loaded image along with the settings.
                loadPicture();
                registUndo();
            }
            // The push runs even when nothing changed, in which case it only rewrites the caller
            // with the values it already has and redraws.
            copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            this.Close();
        }
        /// <summary>
        /// キャンセルボタンイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Closing does not restore the caller from the snapshot, so anything already pushed by
            // live sync or the reference button stays in place.
            this.Close();
        }
        /// <summary>
        /// 適用ボタンイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateButton_Click(object sender, EventArgs e)
        {
            if (!checkInput())
            {
                return;
            }
            // Apply runs the same sequence as OK without closing. Because registUndo moves the
            // baseline, each Apply records only the edits made since the previous one.
            if ( isUpdateInfo() )
            {
                loadPicture();
                registUndo();
            }
            copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
        }
        /// <summary>
        /// 横方向入力ボックスのテキスト変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xPosTextBox_TextChanged(object sender, EventArgs e)
        {
            // On rejection the text stays in the box and focus returns to it, but X and backImageX
            // keep their last valid values.
            if (!TorviTra.Common.Util.isNumericString(xPosTextBox.Text))
            {

                TorviTra.View.JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                xPosTextBox.Focus();
                xPosTextBox.SelectAll();
                return;
            }

            // The converted value is an int, and the step buttons use the same helper to turn
            // backImageX back into a number.
            localShitajiImageManager.X = TorviTra.Common.Util.convertValueFromFloatString(xPosTextBox.Text);
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
            backImageX = xPosTextBox.Text;

        }

        /// <summary>
        /// 縦方向入力ボックスのテキスト変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yPosTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!TorviTra.Common.Util.isNumericString(yPosTextBox.Text))
            {

                TorviTra.View.JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                yPosTextBox.Focus();
                yPosTextBox.SelectAll();
                return;

            }

            localShitajiImageManager.Y = TorviTra.Common.Util.convertValueFromFloatString(yPosTextBox.Text);
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
            backImageY = yPosTextBox.Text;
        }
        /// <summary>
        /// 回転補正入力ボックスのテキスト変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void degreeTextBox_TextChanged(object sender, EventArgs e)
        {
            // Rotation is checked with isNumberString rather than the isNumericString used for X
            // and Y. The value must then lie in -360 to 360 inclusive.
            if (!TorviTra.Common.Util.isNumberString(degreeTextBox.Text))
            {

                TorviTra.View.JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                degreeTextBox.Focus();
                degreeTextBox.SelectAll();
                return;

            }

            int iDeg = 0;
            int.TryParse( degreeTextBox.Text, out iDeg ) ;
            if ( iDeg < -360 || iDeg > 360 )
            {

                TorviTra.View.JaldarelMessageBox.Show("-360 から 360 の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                degreeTextBox.Focus();
                degreeTextBox.SelectAll();
                return;

            }

            localShitajiImageManager.KaitenHosei = iDeg;

            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
            kaitenHosei = degreeTextBox.Text;

        }
        /// <summary>
        /// 画像表示チェックボックスのチェック状態変化イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageDispCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.CheckBox checkBox = ( System.Windows.Forms.CheckBox )sender;
            // This check box and the radio pair both write ShitajiDisplay without updating each
            // other, so the flag follows whichever control changed last.
            localShitajiImageManager.ShitajiDisplay = checkBox.Checked;
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
        }
        /// <summary>
        /// 画像同期表示チェックボックスのチェック状態変化イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgSyncCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.CheckBox checkBox = (System.Windows.Forms.CheckBox)sender;
            localShitajiImageManager.ShitajiRealDisplay = checkBox.Checked;
            // Turning sync on pushes the whole copy at once, which brings the caller up to date
            // with edits made while sync was off. Turning it off pushes nothing, so the caller
            // keeps ShitajiRealDisplay true until the next push.
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
        }
        /// <summary>
        /// 表示倍率拡大縮小ボタンのテキスト変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoomNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.NumericUpDown numDown = (System.Windows.Forms.NumericUpDown)sender;
            // The cast truncates toward zero. The designer limits keep the result between 1 and
            // 3000.
            int iVal = (int)numDown.Value;
            localShitajiImageManager.DisplayScale = iVal;
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
        }
        /// <summary>
        /// 縦座標　−100ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upButton_Click(object sender, EventArgs e)
        {
            // Steps start from backImageY, not from the box text, so a rejected entry is ignored;
            // a value of 250 becomes 150. Setting the box runs its change handler, which stores
            // the new Y and pushes it under live sync.
            int iY = TorviTra.Common.Util.convertValueFromFloatString(backImageY) ;
            iY -= 100;
            yPosTextBox.Text = TorviTra.Common.Util.formatFloatString(iY, TorviTra.Enums.ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            backImageY = yPosTextBox.Text;
            // resetValues rewrites all three boxes from their backing strings, which replaces any
            // rejected text still shown in the X or rotation box.
            resetValues();

        }
        /// <summary>
        /// 縦座標　＋100ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downButton_Click(object sender, EventArgs e)
        {
            // Mirror of upButton_Click: adds 100 to the last accepted Y.
            int iY = TorviTra.Common.Util.convertValueFromFloatString(backImageY);
            iY += 100 ;
            yPosTextBox.Text = TorviTra.Common.Util.formatFloatString(iY, TorviTra.Enums.ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            backImageY = yPosTextBox.Text;
            resetValues();

        }
        /// <summary>
        /// 横座標　−100ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void leftButton_Click(object sender, EventArgs e)
        {
            // Horizontal counterpart of the vertical steps: subtracts 100 from backImageX, or adds
            // 100 in rightButton_Click.
            int iX = TorviTra.Common.Util.convertValueFromFloatString( backImageX );
            iX -= 100 ;
            xPosTextBox.Text = TorviTra.Common.Util.formatFloatString(iX, TorviTra.Enums.ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            backImageX = xPosTextBox.Text;
            resetValues();

        }
        /// <summary>
        /// 横座標　＋100ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rightButton_Click(object sender, EventArgs e)
        {
            int iX = TorviTra.Common.Util.convertValueFromFloatString(backImageX);
            iX += 100 ;
            xPosTextBox.Text = TorviTra.Common.Util.formatFloatString(iX, TorviTra.Enums.ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            backImageX = xPosTextBox.Text;
            resetValues();

        }
        /// <summary>
        /// 回転補正　左回りボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kaitenRightButton_Click(object sender, EventArgs e)
        {
            int iVal = 0;
            // Backing text that cannot be parsed leaves iVal at 0. One step up wraps at 360, so
            // 359 becomes 0.
            int.TryParse(kaitenHosei, out iVal);
            iVal++;
            if (iVal >= 360)
            {
                iVal -= 360;
            }
            degreeTextBox.Text = iVal.ToString();
            kaitenHosei = degreeTextBox.Text;
            resetValues();
        }
        /// <summary>
        /// 回転補正　左回り２ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kaitenRight2Button_Click(object sender, EventArgs e)
        {
            int iVal = 0;
            Int32.TryParse(kaitenHosei, out iVal);
            // Adds a quarter turn and wraps once: 300 becomes 390 and then 30.
            iVal += 90;
            if (iVal >= 360)
            {
                iVal -= 360;
            }
            degreeTextBox.Text = iVal.ToString();
            kaitenHosei = degreeTextBox.Text;
            resetValues();
        }
        /// <summary>
        /// 回転補正　右回りボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kaitenLeftButton_Click(object sender, EventArgs e)
        {
            int iVal = 0;
            Int32.TryParse(kaitenHosei, out iVal);
            iVal--;
            if (iVal < -180)
            {
                // Values below -180 wrap to the positive side: -181 gives 180 + (-1) = 179. The
                // increment buttons wrap at 360 instead.
                iVal = 180 + (iVal + 180);
            }
            degreeTextBox.Text = iVal.ToString();
            kaitenHosei = degreeTextBox.Text;
            resetValues();
        }
        /// <summary>
        /// 回転補正　右回り２ボタンのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kaitenLeft2Button_Click(object sender, EventArgs e)
        {
            int iVal = 0;
            Int32.TryParse(kaitenHosei, out iVal);
            iVal -= 90;
            if (iVal < -180)
            {
                // -150 minus 90 is -240, which maps to 180 + (-60) = 120.
                iVal = 180 + (iVal + 180);
            }
            degreeTextBox.Text = iVal.ToString();
            kaitenHosei = degreeTextBox.Text;
            resetValues();
        }

        private void BgImageForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private bool isUpdateInfo()
        {
            // Each field is checked against the snapshot in turn, and the first difference returns
            // true; BgImage is not compared.
            TorviTra.Item.Dto.JaldarelShitajiInfoDto baseInfo = undoItem.BaseItem;

            if (localShitajiImageManager.X != baseInfo.X)
            {
                return true;
            }
            if (localShitajiImageManager.Y != baseInfo.Y)
            {
                return true;
            }
            if (localShitajiImageManager.ShitajiDisplay != baseInfo.ShitajiDisplay )
            {
                return true;
            }
            if (localShitajiImageManager.ShitajiRealDisplay != baseInfo.ShitajiRealDisplay )
            {
                return true;
            }
            if (localShitajiImageManager.KaitenHosei != baseInfo.KaitenHosei )
            {
                return true;
            }
            if (localShitajiImageManager.DisplayScale != baseInfo.DisplayScale )
            {
                return true;
            }
            // Equals is called on the current path, so this check needs ImageFilePath to be
            // non-null.
            if (!localShitajiImageManager.ImageFilePath.Equals(baseInfo.ImageFilePath ))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every setting, BgImage included, is assigned from src to dst. Both directions of copying
        /// in this class go through here, and each one ends by invalidating targetForm so it
        /// repaints.
        /// </summary>
        private void copyShitajiImageManager(TorviTra.Common.ShitajiImageManager src, TorviTra.Common.ShitajiImageManager dst)
        {
            dst.ShitajiDisplay = src.ShitajiDisplay;
            dst.ShitajiRealDisplay = src.ShitajiRealDisplay;
            dst.ImageFilePath = src.ImageFilePath;
            dst.KaitenHosei = src.KaitenHosei;
            dst.DisplayScale = src.DisplayScale;
            dst.X = src.X;
            dst.Y = src.Y;
            dst.BgImage = src.BgImage;
            if (targetForm != null)
            {
                targetForm.Invalidate();
            }
        }

        private void loadPicture()
        {
            // The picture is loaded into the local copy only; the caller gets the result through
            // the next copyShitajiImageManager.
            localShitajiImageManager.loadPicture();
        }

        private void resetValues()
        {
            // Each assignment raises the box's change handler when the text differs, which
            // re-validates the value and pushes it under live sync.
            xPosTextBox.Text = backImageX;
            yPosTextBox.Text = backImageY;
            degreeTextBox.Text = kaitenHosei;
        }

        private void BgImageForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on in the designer, so Escape reaches this handler even when a child
            // control has focus. It closes the form just as Cancel does.
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 必須入力チェック
        /// </summary>
        private bool checkInput()
        {
            // Repeats the change-handler checks in the same order (X, Y, then rotation) and stops
            // at the first failure with focus on that box.
            if (!TorviTra.Common.Util.isNumericString(xPosTextBox.Text))
            {

                TorviTra.View.JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                xPosTextBox.Focus();
                xPosTextBox.SelectAll();
                return false;
            }

            if (!TorviTra.Common.Util.isNumericString( yPosTextBox.Text ) )
            {

                TorviTra.View.JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                yPosTextBox.Focus();
                yPosTextBox.SelectAll();
                return false;

            }

            if (!TorviTra.Common.Util.isNumberString( degreeTextBox.Text ) )
            {

                TorviTra.View.JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                degreeTextBox.Focus();
                degreeTextBox.SelectAll();
                return false;

            }

            int iDeg = 0;
            int.TryParse( degreeTextBox.Text, out iDeg ) ;
            // Uses the same inclusive -360 to 360 range as degreeTextBox_TextChanged, so OK and
            // Apply accept exactly what the live handler accepts.
            if ( iDeg < -360 || iDeg > 360 )
            {
                TorviTra.View.JaldarelMessageBox.Show("-360 から 360 の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // エラー発生
                degreeTextBox.Focus();
                degreeTextBox.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both radio buttons read showPictureRadioButton, so whichever one raises the event, the
        /// stored flag matches the visible choice. Under live sync the caller follows at once.
        /// </summary>
        private void hidePictureRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            localShitajiImageManager.ShitajiDisplay = this.showPictureRadioButton.Checked;
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
        }

        private void showPictureRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            localShitajiImageManager.ShitajiDisplay = this.showPictureRadioButton.Checked;
            if (localShitajiImageManager.ShitajiRealDisplay)
            {
                copyShitajiImageManager(localShitajiImageManager, callShitajiImageManager);
            }
        }
    }
}
