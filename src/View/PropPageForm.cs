/*
 * Edits one page's size, page type, direction, name spacing and CMYK flag, and records the change
 * as a single undo step. Load copies the page's BaseItem into the controls and then fills the size
 * combo from Util.getSizeList. Picking a size copies its width and height into the text boxes. The
 * add and edit buttons open AddSizeForm and then reread the list. OK validates both text boxes,
 * copies the page before and after writing the controls into it, and passes both copies to the
 * owner's ItemControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Project.Item.Dto;
using TorviTra.Common;
using TorviTra.Common.dto;
using TorviTra.Enum;
using TorviTra.Enums;
using TorviTra.Item;

namespace TorviTra.View
{
    /// <summary>
    /// ページ属性の編集画面 (サイズ、ページ種別、向き、姓名の字取り、CMYK)。
    /// 呼び出し元が Owner に帳票ウインドウを設定してから ShowDialog する。
    /// </summary>
    public partial class PropPageForm : Form
    {
        /// <summary>編集対象のページ</summary>
        private JaldarelPage page;

        /// <summary>Jaldarel.ini のサイズ対応表</summary>
        private List<SizeCorrelateDto> sizeList;

        public PropPageForm(JaldarelPage page)
        {
            InitializeComponent();
            this.page = page;
            // Every PageDirectionEnum value is added as the enum itself, not as text, so Load can
            // select by value and OK can cast SelectedItem straight back.
            foreach (PageDirectionEnum direction in System.Enum.GetValues(typeof(PageDirectionEnum)))
            {
                pageDircComboBox.Items.Add(direction);
            }
        }

        private void PropPageForm_Load(object sender, EventArgs e)
        {
            JaldarelPageDto dto = page.BaseItem;
            // The text boxes start with the page's own size; a size is taken from the list only
            // when the user picks one.
            widthTextBox.Text = Util.formatFloatString(dto.SIZE.Width, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            heightTextBox.Text = Util.formatFloatString(dto.SIZE.Height, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            pageTypeNumericUpDown.Value = dto.PAGETYPE;
            pageDircComboBox.SelectedItem = (PageDirectionEnum)dto.PAGEDIRC;
            nameSpcNumericUpDown.Value = dto.PAGENAMESPC;
            // Only the value 1 shows as checked; OK writes back 1 or 0.
            cmykCheckBox.Checked = dto.CMYK == 1;
            // The list is filled last and starts with no selection, so no SelectedIndexChanged
            // overwrites the page's size just loaded.
            loadSizeList();
        }

        /// <summary>
        /// サイズ対応表を読み直してコンボボックスに並べる
        /// </summary>
        private void loadSizeList()
        {
            sizeList = Util.getSizeList();
            sizeComboBox.Items.Clear();
            foreach (SizeCorrelateDto size in sizeList)
            {
                sizeComboBox.Items.Add(size.Name + " (" + Util.formatFloatString(size.width, ShosubuStyleEnum.SHOSUBU_SHORYAKU)
                    + " x " + Util.formatFloatString(size.height, ShosubuStyleEnum.SHOSUBU_SHORYAKU) + ")");
            }
            // Items.Clear drops any selection, so Edit stays off until SelectedIndexChanged sees
            // an index again.
            editSizeButton.Enabled = false;
        }

        private void sizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = sizeComboBox.SelectedIndex;
            // SelectedIndex is -1 when nothing is picked, for example right after a reload.
            editSizeButton.Enabled = index >= 0;
            if (index < 0)
            {
                return;
            }
            // The combo index is used directly on sizeList because loadSizeList fills both in the
            // same order.
            widthTextBox.Text = Util.formatFloatString(sizeList[index].width, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            heightTextBox.Text = Util.formatFloatString(sizeList[index].height, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
        }

        private void addSizeButton_Click(object sender, EventArgs e)
        {
            // A null target makes AddSizeForm add a new entry rather than edit one.
            showAddSizeForm(null);
        }

        private void editSizeButton_Click(object sender, EventArgs e)
        {
            if (sizeComboBox.SelectedIndex >= 0)
            {
                showAddSizeForm(sizeList[sizeComboBox.SelectedIndex]);
            }
        }

        private void showAddSizeForm(SizeCorrelateDto target)
        {
            using (AddSizeForm form = new AddSizeForm())
            {
                form.TargetDto = target;
                form.ShowDialog(this);
            }
            // The list is reread whatever the dialog returned, so added or changed entries appear;
            // this also clears the selection while the text boxes keep their values.
            loadSizeList();
        }

        /// <summary>
        /// 幅・高さ (mm) の入力チェック。正しければ 1/100mm の値を返す、誤りは -1
        /// </summary>
        private int checkSize(TextBox textBox)
        {
            float value;
            // The text must pass Util.isNumericString and float.TryParse and lie between 10 and
            // 999.9 inclusive; "9.9" is rejected and "10" passes. The returned value comes from
            // Util.convertValueFromFloatString on the text, not from the parsed float.
            if (!Util.isNumericString(textBox.Text) || !float.TryParse(textBox.Text, out value) || value < 10F || value > 999.9F)
            {
                JaldarelMessageBox.Show("10 から 999.9 までの数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Focus and selection put the user back in the wrong box, ready to type over it.
                textBox.Focus();
                textBox.SelectAll();
                return -1;
            }
            return Util.convertValueFromFloatString(textBox.Text);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Width is checked first, so when both boxes are wrong only the width message appears
            // and the dialog stays open.
            int width = checkSize(widthTextBox);
            if (width < 0)
            {
                return;
            }
            int height = checkSize(heightTextBox);
            if (height < 0)
            {
                return;
            }

            // dto is the page's live object, so the writes below change the page itself; the old
            // copy must be taken before them.
            JaldarelPageDto dto = page.BaseItem;
            // アンドゥには変更前と変更後の値を別々のページで渡す (履歴は BaseItem を参照で持つため)
            List<JaldarelItemBase> oldList = new List<JaldarelItemBase>() { copyPage(dto) };

            dto.SIZE = new System.Drawing.Size(width, height);
            dto.PAGETYPE = (int)pageTypeNumericUpDown.Value;
            dto.PAGEDIRC = (int)(PageDirectionEnum)pageDircComboBox.SelectedItem;
            dto.PAGENAMESPC = (int)nameSpcNumericUpDown.Value;
            dto.CMYK = cmykCheckBox.Checked ? 1 : 0;

            // The second copy holds the new values. It goes in as newList, ahead of oldList, so
            // undo can put the first copy back and redo the second.
            List<JaldarelItemBase> newList = new List<JaldarelItemBase>() { copyPage(dto) };
            ((JaldarelForm)this.Owner).ItemControl.RegistUndoRedo(CommandEnum.PAGE_CHANGE, newList, oldList);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static JaldarelPage copyPage(JaldarelPageDto dto)
        {
            // The constructor takes only position, size, type, direction and name spacing, so
            // ItemName and CMYK are set separately below.
            JaldarelPageDto copy = new JaldarelPageDto(dto.POS.X, dto.POS.Y, dto.SIZE.Width, dto.SIZE.Height,
                dto.PAGETYPE, (PageDirectionEnum)dto.PAGEDIRC, dto.PAGENAMESPC);
            copy.ItemName = dto.ItemName;
            copy.CMYK = dto.CMYK;
            return new JaldarelPage(copy);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Nothing was written to the page, because only OK copies the controls back.
            this.Close();
        }
    }
}
