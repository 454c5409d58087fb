/*
 * Lets the user add or edit a named paper size (width and height in mm) stored as one entry in an
 * INI file. On load the boxes are filled from TargetDto if one was set, or else from default
 * values. OK checks the name and then each dimension in turn; the first failure shows a message,
 * puts the cursor on that box and keeps the form open. When all checks pass it writes "name width
 * height" under the DTO's own key, or under a new numbered key with the stored count raised by
 * one, and then closes. Cancel and Escape close the form without writing.
 */
using TorviTra.Common;
using TorviTra.Common.dto;
using TorviTra.Enums;

using System;
using System.Windows.Forms;

namespace TorviTra.View
{
    /// <summary>
    /// サイズ修正メニューを表すクラスです。
    /// </summary>
    public class AddSizeForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 対象dtoへの表示用エンティティ
        /// </summary>
        private SizeCorrelateDto hs;
        /// <summary>
        /// 対象dtoへの表示用エンティティ
        /// </summary>
        public SizeCorrelateDto TargetDto { get => hs; set => hs = value; }




		#region コンポーネント デザイナで管理されるデータ
        /// <summary>
        /// Names the INI file that is opened on each OK click.
        /// </summary>
        private string INI_FILE_NAME = "Jaldarel.ini";
        /// <summary>
        /// This one section holds both the size entries and the SIZE_CORRELATENO count.
        /// </summary>
        private string SECTION_SIZE = "SIZE_CORRELATE";
        /// <summary>
        /// These are the texts put in the width and height boxes when TargetDto is null. Both fall
        /// inside the 10–999.9 range that okButton_Click accepts.
        /// </summary>
        private string DEFAULT_WIDTH = "91";
        private string DEFAULT_HEIGHT = "55";
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion
		/// <summary>
		/// サイズ修正メニューを表すクラスのコンストラクタです。
		/// </summary>
		public AddSizeForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

        /// <summary>
        /// 使用されているリソースを解放します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only true when called from Dispose(), so the designer container is released just
            // once and never during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


		#region Windows フォーム デザイナで生成されたコード
        private System.Windows.Forms.Label SizeNameLabel;
        private System.Windows.Forms.Label HeightLabel;
        private System.Windows.Forms.TextBox sizeNameTextBox;
        private System.Windows.Forms.TextBox widthTextBox;
        private System.Windows.Forms.Label WidthLabel;
        private System.Windows.Forms.TextBox heightTextBox;
        private System.Windows.Forms.Label mmWidthLabel;
        private System.Windows.Forms.Label mmHeightLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SizeNameLabel = new System.Windows.Forms.Label();
            this.HeightLabel = new System.Windows.Forms.Label();
            this.sizeNameTextBox = new System.Windows.Forms.TextBox();
            this.widthTextBox = new System.Windows.Forms.TextBox();
            this.WidthLabel = new System.Windows.Forms.Label();
            this.heightTextBox = new System.Windows.Forms.TextBox();
            this.mmWidthLabel = new System.Windows.Forms.Label();
            this.mmHeightLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SizeNameLabel
            // 
            this.SizeNameLabel.AutoSize = true;
            this.SizeNameLabel.Location = new System.Drawing.Point(8, 24);
            this.SizeNameLabel.Name = "SizeNameLabel";
            this.SizeNameLabel.Size = new System.Drawing.Size(68, 12);
            this.SizeNameLabel.TabIndex = 0;
            this.SizeNameLabel.Text = "サイズの名称";
            // 
            // HeightLabel
            // 
            this.HeightLabel.AutoSize = true;
            this.HeightLabel.Location = new System.Drawing.Point(8, 72);
            this.HeightLabel.Name = "HeightLabel";
            this.HeightLabel.Size = new System.Drawing.Size(25, 12);
            this.HeightLabel.TabIndex = 0;
            this.HeightLabel.Text = "高さ";
            // 
            // sizeNameTextBox
            // 
            this.sizeNameTextBox.Location = new System.Drawing.Point(95, 21);
            this.sizeNameTextBox.MaxLength = 16;
            this.sizeNameTextBox.Name = "sizeNameTextBox";
            this.sizeNameTextBox.Size = new System.Drawing.Size(134, 19);
            this.sizeNameTextBox.TabIndex = 1;
            // 
            // widthTextBox
            // 
            this.widthTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.widthTextBox.Location = new System.Drawing.Point(95, 45);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.widthTextBox.Size = new System.Drawing.Size(54, 19);
            this.widthTextBox.TabIndex = 2;
            this.widthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // WidthLabel
            // 
            this.WidthLabel.AutoSize = true;
            this.WidthLabel.Location = new System.Drawing.Point(8, 48);
            this.WidthLabel.Name = "WidthLabel";
            this.WidthLabel.Size = new System.Drawing.Size(17, 12);
            this.WidthLabel.TabIndex = 0;
            this.WidthLabel.Text = "幅";
            // 
            // heightTextBox
            // 
            this.heightTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.heightTextBox.Location = new System.Drawing.Point(95, 69);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.heightTextBox.Size = new System.Drawing.Size(54, 19);
            this.heightTextBox.TabIndex = 3;
            this.heightTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // mmWidthLabel
            // 
            this.mmWidthLabel.AutoSize = true;
            this.mmWidthLabel.Location = new System.Drawing.Point(155, 48);
            this.mmWidthLabel.Name = "mmWidthLabel";
            this.mmWidthLabel.Size = new System.Drawing.Size(23, 12);
            this.mmWidthLabel.TabIndex = 0;
            this.mmWidthLabel.Text = "mm";
            // 
            // mmHeightLabel
            // 
            this.mmHeightLabel.AutoSize = true;
            this.mmHeightLabel.Location = new System.Drawing.Point(155, 72);
            this.mmHeightLabel.Name = "mmHeightLabel";
            this.mmHeightLabel.Size = new System.Drawing.Size(23, 12);
            this.mmHeightLabel.TabIndex = 0;
            this.mmHeightLabel.Text = "mm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "用紙は、横長になるように設定してください。\r\n注意）登録したものは、削除できません。";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(29, 143);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(79, 21);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(133, 143);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(79, 21);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // AddSizeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 176);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.heightTextBox);
            this.Controls.Add(this.widthTextBox);
            this.Controls.Add(this.sizeNameTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.HeightLabel);
            this.Controls.Add(this.mmHeightLabel);
            this.Controls.Add(this.mmWidthLabel);
            this.Controls.Add(this.WidthLabel);
            this.Controls.Add(this.SizeNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSizeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "サイズの追加";
            this.Load += new System.EventHandler(this.AddSizeForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddSizeForm_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Fills the boxes before the form is shown, so TargetDto must be assigned before the form
        /// is opened.
        /// </summary>
        private void AddSizeForm_Load(object sender, EventArgs e)
        {
            // The designer never sets ControlBox, so it starts at its default of true and this
            // line clears it. Escape and Cancel are then left as the ways to close the form.
            ControlBox = !ControlBox;
            if(TargetDto != null)
            {
                sizeNameTextBox.Text = TargetDto.Name;
                // Shows the stored float using the SHOSUBU_SHORYAKU style of
                // Util.formatFloatString.
                widthTextBox.Text = Util.formatFloatString(TargetDto.width, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
                heightTextBox.Text = Util.formatFloatString(TargetDto.height, ShosubuStyleEnum.SHOSUBU_SHORYAKU);
            }
            else
            {
                widthTextBox.Text = DEFAULT_WIDTH;
                heightTextBox.Text = DEFAULT_HEIGHT;
            }
        }


        /// <summary>
        /// Checks run in a fixed order: name, width digits, width range, height digits, height
        /// range. Only when all pass is anything written.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (sizeNameTextBox.Text.Trim().Equals(""))
            {
                JaldarelMessageBox.Show("サイズの名称が空です！", "JALDAREL",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                sizeNameTextBox.Focus();
                sizeNameTextBox.SelectAll();
            }
            else
            {
                IniFileControler ifc = new IniFileControler(INI_FILE_NAME);
                string sizeName = sizeNameTextBox.Text.Trim();

                // Reads the entry count on every OK click, even when the later checks fail or when
                // editing.
                string maxCorrelateNo = ifc.GetIniValue(SECTION_SIZE, "SIZE_CORRELATENO");
                int correlateNo = 0;
                try
                {
                    // A missing or unreadable count is caught and left at 0.
                    correlateNo = int.Parse(maxCorrelateNo);
                }
                catch
                {
                }

                // 半角数字チェック
                if (!Util.isNumericString(widthTextBox.Text))
                {
                    JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    widthTextBox.Focus();
                    widthTextBox.SelectAll();
                }
                else
                {
                    float width = 0F;
                    // The TryParse result is ignored. If parsing fails, width becomes 0 and the
                    // range check below rejects it.
                    float.TryParse(widthTextBox.Text, out width);
                    // Both bounds are inclusive. For example, "9.5" and "1000" are rejected, while
                    // "10" and "999.9" are accepted.
                    if (width < 10F || width > 999.9F)
                    {
                        JaldarelMessageBox.Show("10 から 999.9 までの数字を入力して下さい。", "JALDAREL",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        widthTextBox.Focus();
                        widthTextBox.SelectAll();
                    }
                    else
                    {
                        // 半角数字チェック
                        if (!Util.isNumericString(heightTextBox.Text))
                        {
                            JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            heightTextBox.Focus();
                            heightTextBox.SelectAll();
                        }
                        else
                        {
                            float height = 0F;
                            float.TryParse(heightTextBox.Text, out height);
                            if (height < 10F || height > 999.9F)
                            {
                                JaldarelMessageBox.Show("10 から 999.9 までの数字を入力して下さい。", "JALDAREL",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                                heightTextBox.Focus();
                                heightTextBox.SelectAll();
                            }
                            else
                            {
                                // The values written are the strings of what
                                // Util.convertValueFromFloatString returns, not the raw box text.
                                string widthValue = Util.convertValueFromFloatString(widthTextBox.Text).ToString();
                                string heightValue = Util.convertValueFromFloatString(heightTextBox.Text).ToString();
                                // If either converted value is "0", nothing is written and the
                                // form stays open with no message.
                                if (
                                    // ゼロじゃなければ
                                    !widthValue.Equals("0") && !heightValue.Equals("0"))
                                {
                                    string sizeKey, sizeValue;
                                    if (TargetDto != null)
                                    {
                                        sizeKey = TargetDto.Key;
                                        // In edit mode the DTO's existing key is rewritten in
                                        // place, so the entry count is left unchanged.
                                        sizeValue = sizeName + " " + widthValue + " " + heightValue;
                                        ifc.WriteIniFile(SECTION_SIZE, sizeKey, sizeValue);
                                    }
                                    else
                                    {
                                        // The new key uses the stored count as its suffix, so
                                        // the count acts as the next free index; e.g. a count of 3
                                        // writes SIZETBL3 and then stores 4. A missing count
                                        // counts as 0, which getSizeList reads as SIZETBL0.
                                        sizeKey = "SIZETBL" + correlateNo;
                                        sizeValue = sizeName + " " + widthValue + " " + heightValue;
                                        ifc.WriteIniFile(SECTION_SIZE, sizeKey, sizeValue);
                                        // 規格用紙数を更新
                                        ifc.WriteIniFile(SECTION_SIZE, "SIZE_CORRELATENO", (correlateNo + 1).ToString());
                                    }

                                    // The form closes only after a successful write. Every failed
                                    // check above returns with the form still open.
                                    this.Close();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes without touching the INI file.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion
        #endregion

        private void AddSizeForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees this key before the
            // focused box does. Escape (0x1B) therefore closes the form from any field, the same
            // as Cancel.
            if (e.KeyChar == '\x1b') Close();
        }
    }
}
