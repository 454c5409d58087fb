/*
 * Validates the color and text-property inputs of a parts property form and writes them into the
 * DTOs behind the selected item or items, and shifts items whose X or Y position is anchored to a
 * moved item. A single selection is held in BaseItem; a multiple selection is held in ItemList,
 * and there empty boxes mean "leave unchanged". setColor and setMojiProp each run their check
 * method first and return false without touching any DTO when a check fails. The color code keeps
 * the RGB and CMYK text boxes in step through CMYKColorUtil, and which side wins depends on the
 * color mode from Common.Util.GetColorMode, with CMYKFLG forcing mode 0. The list overloads
 * recurse into JaldarelBlock children, so nested strings and ruled lines are updated too.
 */
using TorviTra.Common;
using TorviTra.Common.dto;
using TorviTra.Item;
using TorviTra.Item.Dto;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace TorviTra.View
{
    public partial class PropPartsForm : Form
    {

        #region private

        /// <summary>
        /// Propagates a horizontal move or resize of item to every item in OffsetItemList whose X
        /// offset is anchored to item's Index, then recurses so items anchored to those items move
        /// as well. diffPos is the change in item's X position and diffSize is the change in its
        /// width. processedList holds the items already moved in this chain.
        /// </summary>
        private void moveAlignOffsetItem(JaldarelItemBase item, int diffPos, int diffSize, List<JaldarelItemBase> offsetItemList, List<JaldarelItemBase> processedList)
        {
            int posX;
            int posY;

            // Each candidate is taken from the form's OffsetItemList. Entries already in
            // processedList are skipped, so an item is moved at most once per chain even if
            // anchors form a cycle.
            foreach (JaldarelItemBase otherItem in OffsetItemList)
            {
                if (processedList.Contains(otherItem))
                {
                    continue;
                }

                posX = otherItem.BaseItem.POS.X;
                posY = otherItem.BaseItem.POS.Y;

                // 指定したオブジェクトを配置座標判断に使っているものか？
                bool chkFlg = false;
                int moveX = 0;
                // chkFlg ends up true only when otherItem's X offset object index equals item's
                // Index, meaning otherItem is positioned relative to item.
                foreach (JaldarelItemBase item2 in OffsetItemList)
                {
                    if (otherItem.BaseItem.OffsetXOBJIndex == item.Index)
                    {
                        chkFlg = true;
                    }
                }

                if (chkFlg)
                {
                    // 配置基準
                    switch (otherItem.BaseItem.OffsetXORG)
                    {
                        case "left":
                            posX += diffPos;
                            moveX = diffPos;
                            break;
                        case "center":
                            // diffSize / 2 is integer division, so an odd width change rounds
                            // toward zero, e.g. diffSize 5 gives 2 and diffSize -5 gives -2.
                            posX += (diffPos + diffSize / 2);
                            moveX = (diffPos + diffSize / 2);
                            break;
                        case "right":
                            posX += (diffPos + diffSize);
                            moveX = (diffPos + diffSize);
                            break;
                    }

                    // POS is replaced with a new Point because System.Drawing.Point is a value
                    // type, so its X returned through a property getter cannot be changed in
                    // place.
                    otherItem.BaseItem.POS = new System.Drawing.Point(posX, posY);

                    // The item is recorded before the recursive call so that the nested walk does
                    // not come back to it.
                    processedList.Add(otherItem);

                    // The dependent item was only translated and did not change size, so diffSize
                    // is passed as 0. Items anchored to it therefore move by exactly moveX
                    // whatever their own origin, e.g. a moveX of 30 shifts a left-, center- or
                    // right-anchored grandchild by 30.
                    moveAlignOffsetItem(otherItem, moveX, 0, offsetItemList, processedList);
                }
            }
        }

        /// <summary>
        /// Entry point for a vertical chain; it starts with an empty processed list so every
        /// anchored item can be moved once.
        /// </summary>
        private void moveVAlignOffsetItem(JaldarelItemBase item, int diffPos, int diffSize, List<JaldarelItemBase> offsetItemList)
        {
            moveVAlignOffsetItem(item, diffPos, diffSize, offsetItemList, new List<JaldarelItemBase>());
        }

        /// <summary>
        /// Vertical counterpart of moveAlignOffsetItem: it uses the Y offset object index and the
        /// top/middle/bottom origin, and only changes POS.Y. diffPos and diffSize are the change in
        /// Y position and in height of item.
        /// </summary>
        private void moveVAlignOffsetItem(JaldarelItemBase item, int diffPos, int diffSize, List<JaldarelItemBase> offsetItemList, List<JaldarelItemBase> processedList)
        {
            int posX;
            int posY;

            foreach (JaldarelItemBase otherItem in OffsetItemList)
            {
                if (processedList.Contains(otherItem))
                {
                    continue;
                }

                posX = otherItem.BaseItem.POS.X;
                posY = otherItem.BaseItem.POS.Y;

                // 指定したオブジェクトを配置座標判断に使っているものか？
                bool chkFlg = false;
                int moveY = 0;
                foreach (JaldarelItemBase item2 in OffsetItemList)
                {
                    // Marks otherItem as dependent when its Y offset object index equals item's
                    // Index.
                    if (otherItem.BaseItem.OffsetYOBJIndex == item.Index)
                    {
                        chkFlg = true;
                    }
                }

                if (chkFlg)
                {
                    // 配置基準
                    switch (otherItem.BaseItem.OffsetYORG)
                    {
                        // Example with diffPos 8 and diffSize 6: top moves it 8, middle moves it 8
                        // + 3 = 11, bottom moves it 8 + 6 = 14.
                        case "top":
                            posY += diffPos;
                            moveY = diffPos;
                            break;
                        case "middle":
                            posY += (diffPos + diffSize / 2);
                            moveY = (diffPos + diffSize / 2);
                            break;
                        case "bottom":
                            posY += (diffPos + diffSize);
                            moveY = (diffPos + diffSize);
                            break;
                    }

                    otherItem.BaseItem.POS = new System.Drawing.Point(posX, posY);

                    processedList.Add(otherItem);

                    // As in the horizontal case, descendants receive the applied shift with
                    // diffSize 0, so they are translated by moveY.
                    moveVAlignOffsetItem(otherItem, moveY, 0, offsetItemList, processedList);
                }
            }
        }

        /// <summary>
        /// 表全色、裏文字色のチェック
        /// </summary>
        /// <returns>
        /// チェック結果
        /// true：入力値正常
        /// false：入力値不正
        /// </returns>
        private bool checkRGBColor()
        {
            int red;
            int green;
            int blue;

            // Empty RGB boxes are only accepted when nothing is selected as BaseItem (a multiple
            // selection) and all three boxes are empty, i.e. no color was chosen. Otherwise each
            // box must pass Common.Util.isNumberString and lie in 0..255. The first failing box
            // gets a warning, focus and a full selection, and false is returned.
            bool isItemListDefaultColor = BaseItem == null;
            if (isItemListDefaultColor)
            {
                isItemListDefaultColor = redTextBox.Text.Length == 0 && greenTextBox.Text.Length == 0 && blueTextBox.Text.Length == 0;
            }

            if (!Common.Util.isNumberString(redTextBox.Text))
            {
                // In the accepted empty case the code falls through to TryParse, which yields 0
                // for an empty string, so the range check below passes.
                if (isItemListDefaultColor && redTextBox.Text.Length == 0)
                {
                    // ピッカーで未指定。初期値のまま
                }
                else
                {
                    JaldarelMessageBox.Show("正の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    redTextBox.Focus();
                    redTextBox.SelectAll();
                    return false;
                }
            }
            // The TryParse result is not checked. After the numeric test above, a failed parse can
            // only come from the accepted empty case and leaves 0.
            int.TryParse(redTextBox.Text, out red);
            // RGB components are limited to the byte range, e.g. 256 or -1 is rejected with the
            // range message.
            if (red < 0 || red > 255)
            {
                JaldarelMessageBox.Show("0 から 255までの整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                redTextBox.Focus();
                redTextBox.SelectAll();
                return false;
            }

            if (!Common.Util.isNumberString(greenTextBox.Text))
            {
                if (isItemListDefaultColor && greenTextBox.Text.Length == 0)
                {
                    // ピッカーで未指定。初期値のまま
                }
                else
                {
                    JaldarelMessageBox.Show("正の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    greenTextBox.Focus();
                    greenTextBox.SelectAll();
                    return false;
                }
            }
            int.TryParse(greenTextBox.Text, out green);
            if (green < 0 || green > 255)
            {
                JaldarelMessageBox.Show("0 から 255までの整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                greenTextBox.Focus();
                greenTextBox.SelectAll();
                return false;
            }

            if (!Common.Util.isNumberString(blueTextBox.Text))
            {
                if (isItemListDefaultColor && blueTextBox.Text.Length == 0)
                {
                    // ピッカーで未指定。初期値のまま
                }
                else
                {
                    JaldarelMessageBox.Show("正の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    blueTextBox.Focus();
                    blueTextBox.SelectAll();
                    return false;
                }

            }
            int.TryParse(blueTextBox.Text, out blue);
            if (blue < 0 || blue > 255)
            {
                JaldarelMessageBox.Show("0 から 255までの整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                blueTextBox.Focus();
                blueTextBox.SelectAll();
                return false;
            }

            return true;
        }

        /// <summary>
        /// CMYKのチェック
        /// </summary>
        /// <returns></returns>
        private bool checkCMYKColor()
        {
            int c;
            int m;
            int y;
            int k;

            // Same rules as checkRGBColor but for the four CMYK boxes. Empty is accepted only for
            // a multiple selection with all four boxes empty.
            bool isItemListDefaultColor = BaseItem == null;
            if (isItemListDefaultColor)
            {
                isItemListDefaultColor = cyanTextBox.Text.Length == 0 && magentaTextBox.Text.Length == 0 && yellowTextBox.Text.Length == 0 && keyPlateTextBox.Text.Length == 0;
            }

            if (!Common.Util.isNumberString(cyanTextBox.Text))
            {
                if (isItemListDefaultColor && cyanTextBox.Text.Length == 0)
                {
                    // ピッカーで未指定。初期値のまま
                }
                else
                {
                    JaldarelMessageBox.Show("正の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cyanTextBox.Focus();
                    cyanTextBox.SelectAll();
                    return false;
                }
            }
            int.TryParse(cyanTextBox.Text, out c);
            // CMYK components are percentages, so 0..100 is enforced. For example, 101 fails.
            if (c < 0 || c > 100)
            {
                JaldarelMessageBox.Show("0 から 100までの整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cyanTextBox.Focus();
                cyanTextBox.SelectAll();
                return false;
            }

            if (!Common.Util.isNumberString(magentaTextBox.Text))
            {
                if (isItemListDefaultColor && magentaTextBox.Text.Length == 0)
                {
                    // ピッカーで未指定。初期値のまま
                }
                else
                {
                    JaldarelMessageBox.Show("正の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    magentaTextBox.Focus();
                    magentaTextBox.SelectAll();
                    return false;
                }
            }
            int.TryParse(magentaTextBox.Text, out m);
            if (m < 0 || m > 100)
            {
                JaldarelMessageBox.Show("0 から 100までの整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                magentaTextBox.Focus();
                magentaTextBox.SelectAll();
                return false;
            }

            if (!Common.Util.isNumberString(yellowTextBox.Text))
            {
                if (isItemListDefaultColor && yellowTextBox.Text.Length == 0)
                {
                    // ピッカーで未指定。初期値のまま
                }
                else
                {
                    JaldarelMessageBox.Show("正の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    yellowTextBox.Focus();
                    yellowTextBox.SelectAll();
                    return false;
                }

            }
            int.TryParse(yellowTextBox.Text, out y);
            if (y < 0 || y > 100)
            {
                JaldarelMessageBox.Show("0 から 100までの整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                yellowTextBox.Focus();
                yellowTextBox.SelectAll();
                return false;
            }

            if (!Common.Util.isNumberString(keyPlateTextBox.Text))
            {
                if (isItemListDefaultColor && keyPlateTextBox.Text.Length == 0)
                {
                    // ピッカーで未指定。初期値のまま
                }
                else
                {
                    JaldarelMessageBox.Show("正の整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    keyPlateTextBox.Focus();
                    keyPlateTextBox.SelectAll();
                    return false;
                }
            }
            int.TryParse(keyPlateTextBox.Text, out k);
            if (k < 0 || k > 100)
            {
                JaldarelMessageBox.Show("0 から 100までの整数を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                keyPlateTextBox.Focus();
                keyPlateTextBox.SelectAll();
                return false;
            }

            return true;
        }

        private bool checkColor()
        {
            // Color input only matters when the single item, or at least one item in ItemList, is
            // a JaldarelString, JaldarelVString or JaldarelRuledLine. Otherwise validation is
            // skipped and true is returned.
            bool check = BaseItem is JaldarelString || BaseItem is JaldarelRuledLine;
            if (!check)
            {
                check = (Common.Util.isClassInList(ItemList, typeof(JaldarelString)) || Common.Util.isClassInList(ItemList, typeof(JaldarelVString))) || Common.Util.isClassInList(ItemList, typeof(JaldarelRuledLine));
            }
            if (!check)
            {
                // 色指定対象項目なし
                return true;
            }

            // && short-circuits, so the CMYK boxes are only checked after all RGB boxes pass, and
            // only one warning is shown per call.
            return checkRGBColor() && checkCMYKColor();
        }

        /// <summary>
        /// 色系の項目設定
        /// </summary>
        /// <returns></returns>
        private bool setColor()
        {
            int red = 0;
            int green = 0;
            int blue = 0;
            int cyan = 0;
            int magenta = 0;
            int yellow = 0;
            int keyPlate = 0;

            // CMYKに変更した場合のRGB値を設定して返す。
            ColorDto colorDtoRgbResult = null;

            // Runs the same applicability test as checkColor. When no color-bearing item is
            // selected it returns true without changing anything.
            bool check = BaseItem is JaldarelString || BaseItem is JaldarelRuledLine;
            if (!check)
            {
                check = (Common.Util.isClassInList(ItemList, typeof(JaldarelString)) || Common.Util.isClassInList(ItemList, typeof(JaldarelVString))) || Common.Util.isClassInList(ItemList, typeof(JaldarelRuledLine));
            }

            if (check)
            {
                if (!checkColor())
                {
                    return false;
                }

                // 色相設定
                int colorMode = Common.Util.GetColorMode();
                // CMYKFLG overrides the configured mode with 0. Mode 0 treats CMYK as the source,
                // mode 1 treats RGB as the source, and mode 2 stores both boxes exactly as typed.
                colorMode = CMYKFLG ? 0 : colorMode;

                // CMYKFLGが指定されたら、ColorModeの設定値に関わらずCMYKフラグをオンにする
                if (colorMode == 0 || colorMode == 2)
                {
                    // Both color spaces are read because mode 2 stores them unchanged and mode 0
                    // needs the RGB values to tell whether the user edited CMYK.
                    int.TryParse(cyanTextBox.Text, out cyan);
                    int.TryParse(magentaTextBox.Text, out magenta);
                    int.TryParse(yellowTextBox.Text, out yellow);
                    int.TryParse(keyPlateTextBox.Text, out keyPlate);
                    int.TryParse(redTextBox.Text, out red);
                    int.TryParse(greenTextBox.Text, out green);
                    int.TryParse(blueTextBox.Text, out blue);
                    if (colorMode == 0)
                    {
                        colorDtoRgbResult = CMYKColorUtil.CmykToRgb(cyan, magenta, yellow, keyPlate);

                        // RGBフォームに入力された値から、CMYKを求める
                        ColorDto colorDtoCmyk = CMYKColorUtil.rgbToCmyk(red, green, blue);

                        // The RGB boxes are converted back to CMYK and compared with the CMYK
                        // boxes. If they agree, the typed RGB is kept. If any plate differs, the
                        // CMYK boxes are taken as authoritative and RGB is replaced by the
                        // CMYK-derived color.
                        if (colorDtoCmyk.COLOR_C != cyan || colorDtoCmyk.COLOR_M != magenta || colorDtoCmyk.COLOR_Y != yellow || colorDtoCmyk.COLOR_K != keyPlate)
                        {
                            // CMYKのフォームの値で上書き
                            red = colorDtoRgbResult.COLOR_R;
                            green = colorDtoRgbResult.COLOR_G;
                            blue = colorDtoRgbResult.COLOR_B;
                        }
                    }
                }

                // 色相設定
                if (colorMode == 1)
                {
                    // In RGB mode the CMYK values stored in the DTO are always recomputed from
                    // RGB, whatever the CMYK boxes contain.
                    int.TryParse(redTextBox.Text, out red);
                    int.TryParse(greenTextBox.Text, out green);
                    int.TryParse(blueTextBox.Text, out blue);
                    if (colorMode == 1)
                    {
                        colorDtoRgbResult = CMYKColorUtil.rgbToCmyk(red, green, blue);
                        cyan = colorDtoRgbResult.COLOR_C;
                        magenta = colorDtoRgbResult.COLOR_M;
                        yellow = colorDtoRgbResult.COLOR_Y;
                        keyPlate = colorDtoRgbResult.COLOR_K;
                    }
                }
            }
            else
            {
                // 色指定対象項目なし
                return true;
            }

            // A single string or ruled line gets all seven components written to its DTO. The
            // casts assume BaseItem.BaseItem holds the DTO type matching the item class.
            if (BaseItem is JaldarelString)
            {
                // For a single selection, every component is written even if its box was empty, in
                // which case it was parsed as 0.
                JaldarelStringDto jaldarelStringDto = (JaldarelStringDto)BaseItem.BaseItem;
                jaldarelStringDto.COLOR_R = red;
                jaldarelStringDto.COLOR_G = green;
                jaldarelStringDto.COLOR_B = blue;
                jaldarelStringDto.COLOR_K = keyPlate;
                jaldarelStringDto.COLOR_Y = yellow;
                jaldarelStringDto.COLOR_C = cyan;
                jaldarelStringDto.COLOR_M = magenta;

            }
            else if (BaseItem is JaldarelRuledLine)
            {
                JaldarelRuledLineDto jaldarelRuledLine = (JaldarelRuledLineDto)BaseItem.BaseItem;
                jaldarelRuledLine.COLOR_R = red;
                jaldarelRuledLine.COLOR_G = green;
                jaldarelRuledLine.COLOR_B = blue;
                jaldarelRuledLine.COLOR_K = keyPlate;
                jaldarelRuledLine.COLOR_Y = yellow;
                jaldarelRuledLine.COLOR_C = cyan;
                jaldarelRuledLine.COLOR_M = magenta;
            }
            else if (ItemList != null)
            {
                // 複数選択時
                updateColor(ItemList, red, green, blue, cyan, magenta, yellow, keyPlate);
            }

            return true;
        }
        /// <summary>
        /// Writes one color to every JaldarelString and JaldarelRuledLine in itemList and, through
        /// recursion, in the child lists of JaldarelBlock items. Other item types are ignored.
        /// </summary>
        private void updateColor(List<JaldarelItemBase> itemList, int r, int g, int b, int c, int m, int y, int k)
        {
            // 色相設定
            int colorMode = Common.Util.GetColorMode();
            colorMode = CMYKFLG ? 0 : colorMode;

            if (colorMode == 0 || colorMode == 2)
            {
                // In a multiple selection an incomplete color set means "no color chosen", so no
                // item is touched. CMYK modes require all four CMYK boxes, and RGB mode requires
                // all three RGB boxes.
                if (cyanTextBox.Text.Length == 0 || magentaTextBox.Text.Length == 0 || yellowTextBox.Text.Length == 0 || keyPlateTextBox.Text.Length == 0)
                {
                    return;
                }
            }
            if (colorMode == 1)
            {
                if (redTextBox.Text.Length == 0 || greenTextBox.Text.Length == 0 || blueTextBox.Text.Length == 0)
                {
                    return;
                }
            }

            // Items are updated in list order. Block children get the same values through the
            // recursive call.
            foreach (JaldarelItemBase item in itemList)
            {
                if (item is JaldarelString)
                {
                    JaldarelStringDto jaldarelStringDto = (JaldarelStringDto)item.BaseItem;
                    jaldarelStringDto.COLOR_R = r;
                    jaldarelStringDto.COLOR_G = g;
                    jaldarelStringDto.COLOR_B = b;
                    jaldarelStringDto.COLOR_K = k;
                    jaldarelStringDto.COLOR_Y = y;
                    jaldarelStringDto.COLOR_C = c;
                    jaldarelStringDto.COLOR_M = m;
                }
                else if (item is JaldarelRuledLine)
                {
                    JaldarelRuledLineDto jaldarelRuledLine = (JaldarelRuledLineDto)item.BaseItem;
                    jaldarelRuledLine.COLOR_R = r;
                    jaldarelRuledLine.COLOR_G = g;
                    jaldarelRuledLine.COLOR_B = b;
                    jaldarelRuledLine.COLOR_K = k;
                    jaldarelRuledLine.COLOR_Y = y;
                    jaldarelRuledLine.COLOR_C = c;
                    jaldarelRuledLine.COLOR_M = m;
                }
                else if (item is JaldarelBlock)
                {
                    updateColor(item.ChildItemList, r, g, b, c, m, y, k);
                }
            }
        }
        /// <summary>
        /// RGBの値からCMYKの値を計算しテキストボックスにセットする
        /// </summary>
        private void convertRGBToCMYK()
        {
            // Refreshes the CMYK boxes from the RGB boxes. It does nothing unless all three RGB
            // boxes are filled, so a partly entered color never overwrites CMYK.
            if (redTextBox.Text.Length == 0 || greenTextBox.Text.Length == 0 || blueTextBox.Text.Length == 0)
            {
                // RGBの値がないため変換処理を行わない
                return;
            }

            int red;
            int.TryParse(redTextBox.Text, out red);
            int green;
            int.TryParse(greenTextBox.Text, out green);
            int blue;
            int.TryParse(blueTextBox.Text, out blue);
            ColorDto colorDto = CMYKColorUtil.rgbToCmyk(red, green, blue);

            // The computed values replace whatever was typed in the CMYK boxes.
            cyanTextBox.Text = colorDto.COLOR_C.ToString();
            magentaTextBox.Text = colorDto.COLOR_M.ToString();
            yellowTextBox.Text = colorDto.COLOR_Y.ToString();
            keyPlateTextBox.Text = colorDto.COLOR_K.ToString();
        }

        /// <summary>
        /// CMYKの値からRGBの値を計算しテキストボックスにセットする
        /// </summary>
        private void convertCMYKToRGB()
        {
            // Refreshes the RGB boxes from the CMYK boxes, and only when all four CMYK boxes are
            // filled.
            if (cyanTextBox.Text.Length == 0 || magentaTextBox.Text.Length == 0 || yellowTextBox.Text.Length == 0 || keyPlateTextBox.Text.Length == 0)
            {
                // CMYKの値がないため変換処理を行わない
                return;
            }

            int cyan;
            int.TryParse(cyanTextBox.Text, out cyan);
            int magenta;
            int.TryParse(magentaTextBox.Text, out magenta);
            int yellow;
            int.TryParse(yellowTextBox.Text, out yellow);
            int keyPlate;
            int.TryParse(keyPlateTextBox.Text, out keyPlate);

            ColorDto colorDto = CMYKColorUtil.CmykToRgb(cyan, magenta, yellow, keyPlate);

            redTextBox.Text = colorDto.COLOR_R.ToString();
            greenTextBox.Text = colorDto.COLOR_G.ToString();
            blueTextBox.Text = colorDto.COLOR_B.ToString();

            // With the key plate at 100 the cyan, magenta and yellow boxes are reset to 0 after
            // RGB has been computed, so a full-black entry is shown as only K=100.
            if(keyPlate == 100)
            {
                cyanTextBox.Text = "0";
                magentaTextBox.Text = "0";
                yellowTextBox.Text = "0";
            }
        }

        /// <summary>
        /// 文字項目プロパティチェック
        /// </summary>
        /// <returns>
        /// チェック結果
        /// true：入力値正常
        /// false：入力値不正
        /// </returns>
        private bool checkMojiProp()
        {
            // isItemListDefault is true whenever the single item is not a JaldarelString, which
            // allows empty boxes in the multiple-selection case. Checks run only when a string or
            // vertical string is selected, and the first failing box stops with a warning and
            // false.
            bool isItemListDefault = !(BaseItem is JaldarelString);
            bool check = BaseItem is JaldarelString;
            if (!check)
            {
                check = Common.Util.isClassInList(ItemList, typeof(JaldarelString)) || Common.Util.isClassInList(ItemList, typeof(JaldarelVString));
            }
            if (check)
            {
                float chkFloatVal = 0f;

                // Only the three font size boxes are trimmed, and the trimmed text is written
                // back, so later reads in updateMojiPropDto see the trimmed value.
                wabunFontSizeTextBox.Text = wabunFontSizeTextBox.Text.Trim();
                oubunFontSizeTextBox.Text = oubunFontSizeTextBox.Text.Trim();
                sujiFontSizeTextBox.Text = sujiFontSizeTextBox.Text.Trim();
                // A non-numeric entry fails unless it is the empty box allowed for a multiple
                // selection. A numeric entry must then be between 0.1 and 50 inclusive, so 0 or
                // 50.5 is rejected.
                if (!Common.Util.isNumericString(wabunFontSizeTextBox.Text))
                {
                    if (isItemListDefault && wabunFontSizeTextBox.Text.Length == 0)
                    {
                        // ピッカーで未指定。初期値のまま
                    }
                    else
                    {
                        JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        wabunFontSizeTextBox.Focus();
                        wabunFontSizeTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    float.TryParse(wabunFontSizeTextBox.Text, out chkFloatVal);
                    if (chkFloatVal < 0.1f || chkFloatVal > 50f)
                    {
                        JaldarelMessageBox.Show("0.1 から 50 の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        wabunFontSizeTextBox.Focus();
                        wabunFontSizeTextBox.SelectAll();
                        return false;
                    }
                }

                if (!Common.Util.isNumericString(oubunFontSizeTextBox.Text))
                {
                    if (isItemListDefault && oubunFontSizeTextBox.Text.Length == 0)
                    {
                        // ピッカーで未指定。初期値のまま
                    }
                    else
                    {
                        JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        oubunFontSizeTextBox.Focus();
                        oubunFontSizeTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    float.TryParse(oubunFontSizeTextBox.Text, out chkFloatVal);
                    if (chkFloatVal < 0.1f || chkFloatVal > 50f)
                    {
                        JaldarelMessageBox.Show("0.1 から 50 の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        oubunFontSizeTextBox.Focus();
                        oubunFontSizeTextBox.SelectAll();
                        return false;
                    }
                }

                if (!Common.Util.isNumericString(sujiFontSizeTextBox.Text))
                {
                    if (isItemListDefault && sujiFontSizeTextBox.Text.Length == 0)
                    {
                        // ピッカーで未指定。初期値のまま
                    }
                    else
                    {
                        JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        sujiFontSizeTextBox.Focus();
                        sujiFontSizeTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    float.TryParse(sujiFontSizeTextBox.Text, out chkFloatVal);
                    if (chkFloatVal < 0.1f || chkFloatVal > 50f)
                    {
                        JaldarelMessageBox.Show("0.1 から 50 の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        sujiFontSizeTextBox.Focus();
                        sujiFontSizeTextBox.SelectAll();
                        return false;
                    }
                }

                float chkFloatVal2 = 0f;
                // Baseline offsets may be negative and are limited to -50..50 inclusive.
                if (!Common.Util.isNumericString(wabunBaseLineTextBox.Text))
                {
                    if (isItemListDefault && wabunBaseLineTextBox.Text.Length == 0)
                    {
                        // ピッカーで未指定。初期値のまま
                    }
                    else
                    {
                        JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        wabunBaseLineTextBox.Focus();
                        wabunBaseLineTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    float.TryParse(wabunBaseLineTextBox.Text, out chkFloatVal2);
                    if (chkFloatVal2 < -50f || chkFloatVal2 > 50f)
                    {
                        JaldarelMessageBox.Show("-50 から 50 の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        wabunBaseLineTextBox.Focus();
                        wabunBaseLineTextBox.SelectAll();
                        return false;
                    }
                }

                if (!Common.Util.isNumericString(oubunBaseLineTextBox.Text))
                {
                    if (isItemListDefault && oubunBaseLineTextBox.Text.Length == 0)
                    {
                        // ピッカーで未指定。初期値のまま
                    }
                    else
                    {
                        JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        oubunBaseLineTextBox.Focus();
                        oubunBaseLineTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    float.TryParse(oubunBaseLineTextBox.Text, out chkFloatVal2);
                    if (chkFloatVal2 < -50f || chkFloatVal2 > 50f)
                    {
                        JaldarelMessageBox.Show("-50 から 50 の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        oubunBaseLineTextBox.Focus();
                        oubunBaseLineTextBox.SelectAll();
                        return false;
                    }
                }

                if (!Common.Util.isNumericString(sujiBaseLineTextBox.Text))
                {
                    if (isItemListDefault && sujiBaseLineTextBox.Text.Length == 0)
                    {
                        // ピッカーで未指定。初期値のまま
                    }
                    else
                    {
                        JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        sujiBaseLineTextBox.Focus();
                        sujiBaseLineTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    float.TryParse(sujiBaseLineTextBox.Text, out chkFloatVal2);
                    if (chkFloatVal2 < -50f || chkFloatVal2 > 50f)
                    {
                        JaldarelMessageBox.Show("-50 から 50 の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        sujiBaseLineTextBox.Focus();
                        sujiBaseLineTextBox.SelectAll();
                        return false;
                    }
                }

                float chkFloatVal3;
                if (!Common.Util.isNumericString(charSpacingTextBox.Text))
                {
                    if (isItemListDefault && charSpacingTextBox.Text.Length == 0)
                    {
                        // ピッカーで未指定。初期値のまま
                    }
                    else
                    {
                        JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        charSpacingTextBox.Focus();
                        charSpacingTextBox.SelectAll();
                        return false;
                    }
                }
                else
                {
                    chkFloatVal3 = 0f;
                    float.TryParse(charSpacingTextBox.Text, out chkFloatVal3);
                    // Character spacing is limited to -100..100 inclusive. The upper bound is
                    // compared as a double, which gives the same result for these values.
                    if (chkFloatVal3 < -100f || chkFloatVal3 > 100.0)
                    {
                        JaldarelMessageBox.Show("-100 から 100 の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        charSpacingTextBox.Focus();
                        charSpacingTextBox.SelectAll();
                        return false;
                    }
                }

                // The three text parts are checked as one string. Any UTF-16 surrogate code unit,
                // which is what a character outside the Basic Multilingual Plane produces,
                // triggers one warning and stops the scan.
                string text = frontTextBox.Text + stringTextBox.Text + backTextBox.Text;
                char[] array = text.ToCharArray();
                foreach (char c in array)
                {
                    // サロゲートペア対応 出力対象文字判定
                    if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.Surrogate)
                    {
                        JaldarelMessageBox.Show("文字列にDTF未対応の文字が含まれています。\nDTF上では文字化けして表示される可能性があります。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                }
            }
            // The surrogate warning is informational only, so the check still returns true and the
            // text is saved as entered.
            return true;
        }
        /// <summary>
        /// 文字項目へのプロパティ設定
        /// </summary>
        /// <returns></returns>
        private bool setMojiProp()
        {
            // Runs the text checks and applies the text properties. For a single selection
            // BaseItem.BaseItem is cast to JaldarelStringDto; otherwise ItemList is updated
            // recursively. It returns true without changes when no string item is selected.
            bool isItemListDefault = !(BaseItem is JaldarelString);
            bool check = BaseItem is JaldarelString;
            if (!check)
            {
                check = Common.Util.isClassInList(ItemList, typeof(JaldarelString)) || Common.Util.isClassInList(ItemList, typeof(JaldarelVString));
            }
            if (check)
            {
                // Validation happens before any DTO is touched, so a rejected value leaves all
                // items unchanged.
                if (!checkMojiProp())
                {
                    return false;
                }

                // The cast to JaldarelStringDto relies on the earlier check, which makes a
                // non-null BaseItem reach this branch only when it is a JaldarelString.
                if (BaseItem != null)
                {
                    JaldarelStringDto jaldarelStringDto = (JaldarelStringDto)BaseItem.BaseItem;
                    updateMojiPropDto(jaldarelStringDto);
                }
                else if (ItemList != null)
                {
                    // 複数選択時
                    updateMojiPropDto(ItemList);

                }
            }
            return true;
        }

        /// <summary>
        /// Applies the text properties to each JaldarelString in the list and, recursively, to
        /// strings inside JaldarelBlock children. Ruled lines and other items are left alone.
        /// </summary>
        private void updateMojiPropDto(List<JaldarelItemBase> itemList)
        {
            foreach (JaldarelItemBase item in itemList)
            {
                if (item is JaldarelString)
                {
                    JaldarelStringDto jaldarelStringDto = (JaldarelStringDto)item.BaseItem;
                    updateMojiPropDto(jaldarelStringDto);
                }
                else if (item is JaldarelBlock)
                {
                    updateMojiPropDto(item.ChildItemList);
                }
            }
        }

        /// <summary>
        /// Copies the form's text settings into one string DTO. Throughout, an empty text box or a
        /// combo key equal to EMPTY_VALUE means "leave this property unchanged", which is how a
        /// multiple selection keeps each item's own values.
        /// </summary>
        private void updateMojiPropDto(JaldarelStringDto jaldarelStringDto)
        {
            int chkIndex = 0;
            // A null selection also leaves the font unchanged. The key is parsed as the font
            // number, and a key that does not parse yields 0 rather than EMPTY_VALUE.
            ItemValue itemValue = (ItemValue)wabunFontComboBox.SelectedItem;
            if (itemValue != null)
            {
                int.TryParse(itemValue.Key, out chkIndex);
                if (chkIndex != EMPTY_VALUE)
                {
                    jaldarelStringDto.FontNOJ = chkIndex;
                }
            }
            // Sizes and baselines go through Common.Util.convertValueFromFloatString. They are
            // only written when the box is non-empty, because an empty box has already been
            // accepted as "unchanged" by checkMojiProp.
            if (wabunFontSizeTextBox.Text.Length != 0)
            {
                jaldarelStringDto.FontSizeJ = Common.Util.convertValueFromFloatString(wabunFontSizeTextBox.Text);
            }

            ItemValue itemValue2 = (ItemValue)oubunFontComboBox.SelectedItem;
            if (itemValue2 != null)
            {
                int.TryParse(itemValue2.Key, out chkIndex);
                if (chkIndex != EMPTY_VALUE)
                {
                    jaldarelStringDto.FontNOE = chkIndex;
                }
            }
            if (oubunFontSizeTextBox.Text.Length != 0)
            {
                jaldarelStringDto.FontSizeE = Common.Util.convertValueFromFloatString(oubunFontSizeTextBox.Text);
            }

            ItemValue itemValue3 = (ItemValue)sujiFontComboBox.SelectedItem;
            if (itemValue3 != null)
            {
                int.TryParse(itemValue3.Key, out chkIndex);
                if (chkIndex != EMPTY_VALUE)
                {
                    jaldarelStringDto.FontNON = chkIndex;
                }
            }
            if (sujiFontSizeTextBox.Text.Length != 0)
            {
                jaldarelStringDto.FontSizeN = Common.Util.convertValueFromFloatString(sujiFontSizeTextBox.Text);
            }

            if (wabunBaseLineTextBox.Text.Length != 0)
            {
                jaldarelStringDto.FontBaseJ = Common.Util.convertValueFromFloatString(wabunBaseLineTextBox.Text);
            }
            if (oubunBaseLineTextBox.Text.Length != 0)
            {
                jaldarelStringDto.FontBaseE = Common.Util.convertValueFromFloatString(oubunBaseLineTextBox.Text);
            }
            if (sujiBaseLineTextBox.Text.Length != 0)
            {
                jaldarelStringDto.FontBaseN = Common.Util.convertValueFromFloatString(sujiBaseLineTextBox.Text);
            }

            int alinmentIdx = 0;
            // This combo box is cast and dereferenced without a null check, as are the direction,
            // arrangement and transform combos, so each is expected to have a selected item.
            int.TryParse(((ItemValue)stringPositionComboBox.SelectedItem).Key, out alinmentIdx);
            if (alinmentIdx != EMPTY_VALUE)
            {
                jaldarelStringDto.ALINEMENT = alinmentIdx;
            }

            int direction = 0;
            int.TryParse(((ItemValue)textDirectionComboBox.SelectedItem).Key, out direction);
            if (direction != EMPTY_VALUE)
            {
                jaldarelStringDto.StrDirection = direction;

                // Setting the direction also fixes StrLine: direction 1 sets 2700 and every other
                // direction sets 0.
                if (jaldarelStringDto.StrDirection == 1)
                {
                    jaldarelStringDto.StrLine = 2700;
                }
                else
                {
                    jaldarelStringDto.StrLine = 0;
                }
            }

            // ①固定入力文字列
            if (frontTextBox.Text.Length != 0 || ItemList == null)
            {
                // For a single selection (ItemList null) each of the three text parts is written
                // even when empty, so the user can clear it. For a multiple selection an empty box
                // keeps each item's existing text.
                jaldarelStringDto.PreString = frontTextBox.Text;
            }
            // ②外字入力文字列
            if (stringTextBox.Text.Length != 0 || ItemList == null)
            {
                jaldarelStringDto.String = stringTextBox.Text;
            }
            // ③固定入力文字列（以降）
            if (backTextBox.Text.Length != 0 || ItemList == null)
            {
                jaldarelStringDto.SfxString = backTextBox.Text;
            }

            int chkIndex2;
            int.TryParse(((ItemValue)charPacementComboBox.SelectedItem).Key, out chkIndex2);
            // The spacing value is only applied together with a concrete arrangement choice. If
            // the arrangement is EMPTY_VALUE, pitch is left alone even when the spacing box has
            // text.
            if (chkIndex2 != EMPTY_VALUE)
            {
                jaldarelStringDto.ArrangeMent = chkIndex2;
                if (charSpacingTextBox.Text.Length != 0)
                {
                    jaldarelStringDto.pitch = Common.Util.convertValueFromFloatString(charSpacingTextBox.Text);
                }
            }


            // The transform key selects the sign of the angle: key 1 stores the negated value and
            // key 2 the positive value, and the (int) cast drops any fraction, so 12.7 becomes 12
            // or -12. EMPTY_VALUE leaves the transform unchanged, and any other key resets it to
            // 0. The early return is harmless because this is the last step.
            string henkeiKbn = ((ItemValue)henkeiComboBox.SelectedItem).Key;
            // 変形角度は整数に切り捨てて設定する
            if (henkeiKbn.Equals(1.ToString()))
            {
                // 反時計回り
                jaldarelStringDto.transform = (int)henkeiNumericUpDown.Value * -1;
            }
            else if (henkeiKbn.Equals(2.ToString()))
            {
                // 時計回り
                jaldarelStringDto.transform = (int)henkeiNumericUpDown.Value;
            }
            else if (henkeiKbn.Equals(EMPTY_VALUE.ToString()))
            {
                // プロパティ変更なし
                return;
            }
            else
            {
                // A key that is neither direction nor EMPTY_VALUE means no transform.
                jaldarelStringDto.transform = 0;
            }
        }

        #endregion
    }
}
