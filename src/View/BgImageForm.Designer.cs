namespace TorviTra.View
{
    partial class BgImageForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PicFileLabel = new System.Windows.Forms.Label();
            this.fnameTextBox = new System.Windows.Forms.TextBox();
            this.refButton = new System.Windows.Forms.Button();
            this.dispPostionGroupBox = new System.Windows.Forms.GroupBox();
            this.yPosTextBox = new System.Windows.Forms.TextBox();
            this.xPosTextBox = new System.Windows.Forms.TextBox();
            this.rightButton = new System.Windows.Forms.Button();
            this.leftButton = new System.Windows.Forms.Button();
            this.downButton = new System.Windows.Forms.Button();
            this.mmYPoslabel = new System.Windows.Forms.Label();
            this.mmXPoslabel = new System.Windows.Forms.Label();
            this.yPoslabel = new System.Windows.Forms.Label();
            this.xPosLabel = new System.Windows.Forms.Label();
            this.upButton = new System.Windows.Forms.Button();
            this.kaitenGroupBox = new System.Windows.Forms.GroupBox();
            this.degreeTextBox = new System.Windows.Forms.TextBox();
            this.kaitenRight2Button = new System.Windows.Forms.Button();
            this.kaitenRightButton = new System.Windows.Forms.Button();
            this.kaitenLeftButton = new System.Windows.Forms.Button();
            this.kaitenLeft2Button = new System.Windows.Forms.Button();
            this.degreeLabel = new System.Windows.Forms.Label();
            this.zoomGroupBox = new System.Windows.Forms.GroupBox();
            this.zoomNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.zoomLabel = new System.Windows.Forms.Label();
            this.updateButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.showPictureRadioButton = new System.Windows.Forms.RadioButton();
            this.hidePictureRadioButton = new System.Windows.Forms.RadioButton();
            this.imageDispCheckBox = new System.Windows.Forms.CheckBox();
            this.imgSyncCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dispPostionGroupBox.SuspendLayout();
            this.kaitenGroupBox.SuspendLayout();
            this.zoomGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicFileLabel
            // 
            this.PicFileLabel.AutoSize = true;
            this.PicFileLabel.Location = new System.Drawing.Point(12, 16);
            this.PicFileLabel.Name = "PicFileLabel";
            this.PicFileLabel.Size = new System.Drawing.Size(63, 12);
            this.PicFileLabel.TabIndex = 1;
            this.PicFileLabel.Text = "画像ファイル";
            // 
            // fnameTextBox
            // 
            this.fnameTextBox.Location = new System.Drawing.Point(81, 13);
            this.fnameTextBox.Name = "fnameTextBox";
            this.fnameTextBox.Size = new System.Drawing.Size(296, 19);
            this.fnameTextBox.TabIndex = 3;
            this.fnameTextBox.TextChanged += new System.EventHandler(this.fnameTextBox_TextChanged);
            // 
            // refButton
            // 
            this.refButton.Location = new System.Drawing.Point(383, 10);
            this.refButton.Name = "refButton";
            this.refButton.Size = new System.Drawing.Size(41, 23);
            this.refButton.TabIndex = 4;
            this.refButton.Text = "参照";
            this.refButton.UseVisualStyleBackColor = true;
            this.refButton.Click += new System.EventHandler(this.refButton_Click);
            // 
            // dispPostionGroupBox
            // 
            this.dispPostionGroupBox.Controls.Add(this.yPosTextBox);
            this.dispPostionGroupBox.Controls.Add(this.xPosTextBox);
            this.dispPostionGroupBox.Controls.Add(this.rightButton);
            this.dispPostionGroupBox.Controls.Add(this.leftButton);
            this.dispPostionGroupBox.Controls.Add(this.downButton);
            this.dispPostionGroupBox.Controls.Add(this.mmYPoslabel);
            this.dispPostionGroupBox.Controls.Add(this.mmXPoslabel);
            this.dispPostionGroupBox.Controls.Add(this.yPoslabel);
            this.dispPostionGroupBox.Controls.Add(this.xPosLabel);
            this.dispPostionGroupBox.Controls.Add(this.upButton);
            this.dispPostionGroupBox.Location = new System.Drawing.Point(14, 38);
            this.dispPostionGroupBox.Name = "dispPostionGroupBox";
            this.dispPostionGroupBox.Size = new System.Drawing.Size(240, 106);
            this.dispPostionGroupBox.TabIndex = 5;
            this.dispPostionGroupBox.TabStop = false;
            this.dispPostionGroupBox.Text = "表示位置";
            // 
            // yPosTextBox
            // 
            this.yPosTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.yPosTextBox.Location = new System.Drawing.Point(154, 61);
            this.yPosTextBox.Name = "yPosTextBox";
            this.yPosTextBox.Size = new System.Drawing.Size(56, 19);
            this.yPosTextBox.TabIndex = 10;
            this.yPosTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.yPosTextBox.TextChanged += new System.EventHandler(this.yPosTextBox_TextChanged);
            // 
            // xPosTextBox
            // 
            this.xPosTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.xPosTextBox.Location = new System.Drawing.Point(154, 34);
            this.xPosTextBox.Name = "xPosTextBox";
            this.xPosTextBox.Size = new System.Drawing.Size(56, 19);
            this.xPosTextBox.TabIndex = 9;
            this.xPosTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.xPosTextBox.TextChanged += new System.EventHandler(this.xPosTextBox_TextChanged);
            // 
            // rightButton
            // 
            this.rightButton.Location = new System.Drawing.Point(58, 44);
            this.rightButton.Name = "rightButton";
            this.rightButton.Size = new System.Drawing.Size(35, 25);
            this.rightButton.TabIndex = 7;
            this.rightButton.Text = "→";
            this.rightButton.UseVisualStyleBackColor = true;
            this.rightButton.Click += new System.EventHandler(this.rightButton_Click);
            // 
            // leftButton
            // 
            this.leftButton.Location = new System.Drawing.Point(6, 44);
            this.leftButton.Name = "leftButton";
            this.leftButton.Size = new System.Drawing.Size(35, 25);
            this.leftButton.TabIndex = 6;
            this.leftButton.Text = "←";
            this.leftButton.UseVisualStyleBackColor = true;
            this.leftButton.Click += new System.EventHandler(this.leftButton_Click);
            // 
            // downButton
            // 
            this.downButton.Location = new System.Drawing.Point(32, 70);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(35, 25);
            this.downButton.TabIndex = 8;
            this.downButton.Text = "↓";
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // mmYPoslabel
            // 
            this.mmYPoslabel.AutoSize = true;
            this.mmYPoslabel.Location = new System.Drawing.Point(211, 64);
            this.mmYPoslabel.Name = "mmYPoslabel";
            this.mmYPoslabel.Size = new System.Drawing.Size(23, 12);
            this.mmYPoslabel.TabIndex = 1;
            this.mmYPoslabel.Text = "mm";
            // 
            // mmXPoslabel
            // 
            this.mmXPoslabel.AutoSize = true;
            this.mmXPoslabel.Location = new System.Drawing.Point(211, 37);
            this.mmXPoslabel.Name = "mmXPoslabel";
            this.mmXPoslabel.Size = new System.Drawing.Size(23, 12);
            this.mmXPoslabel.TabIndex = 1;
            this.mmXPoslabel.Text = "mm";
            // 
            // yPoslabel
            // 
            this.yPoslabel.AutoSize = true;
            this.yPoslabel.Location = new System.Drawing.Point(110, 64);
            this.yPoslabel.Name = "yPoslabel";
            this.yPoslabel.Size = new System.Drawing.Size(41, 12);
            this.yPoslabel.TabIndex = 1;
            this.yPoslabel.Text = "縦方向";
            // 
            // xPosLabel
            // 
            this.xPosLabel.AutoSize = true;
            this.xPosLabel.Location = new System.Drawing.Point(110, 37);
            this.xPosLabel.Name = "xPosLabel";
            this.xPosLabel.Size = new System.Drawing.Size(41, 12);
            this.xPosLabel.TabIndex = 1;
            this.xPosLabel.Text = "横方向";
            // 
            // upButton
            // 
            this.upButton.Location = new System.Drawing.Point(32, 18);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(35, 25);
            this.upButton.TabIndex = 5;
            this.upButton.Text = "↑";
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // kaitenGroupBox
            // 
            this.kaitenGroupBox.Controls.Add(this.degreeTextBox);
            this.kaitenGroupBox.Controls.Add(this.kaitenRight2Button);
            this.kaitenGroupBox.Controls.Add(this.kaitenRightButton);
            this.kaitenGroupBox.Controls.Add(this.kaitenLeftButton);
            this.kaitenGroupBox.Controls.Add(this.kaitenLeft2Button);
            this.kaitenGroupBox.Controls.Add(this.degreeLabel);
            this.kaitenGroupBox.Location = new System.Drawing.Point(260, 39);
            this.kaitenGroupBox.Name = "kaitenGroupBox";
            this.kaitenGroupBox.Size = new System.Drawing.Size(175, 106);
            this.kaitenGroupBox.TabIndex = 6;
            this.kaitenGroupBox.TabStop = false;
            this.kaitenGroupBox.Text = "回転補正";
            // 
            // degreeTextBox
            // 
            this.degreeTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.degreeTextBox.Location = new System.Drawing.Point(47, 64);
            this.degreeTextBox.Name = "degreeTextBox";
            this.degreeTextBox.Size = new System.Drawing.Size(56, 19);
            this.degreeTextBox.TabIndex = 15;
            this.degreeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.degreeTextBox.TextChanged += new System.EventHandler(this.degreeTextBox_TextChanged);
            // 
            // kaitenRight2Button
            // 
            this.kaitenRight2Button.Location = new System.Drawing.Point(130, 23);
            this.kaitenRight2Button.Name = "kaitenRight2Button";
            this.kaitenRight2Button.Size = new System.Drawing.Size(35, 25);
            this.kaitenRight2Button.TabIndex = 14;
            this.kaitenRight2Button.Text = "≫";
            this.kaitenRight2Button.UseVisualStyleBackColor = true;
            this.kaitenRight2Button.Click += new System.EventHandler(this.kaitenRight2Button_Click);
            // 
            // kaitenRightButton
            // 
            this.kaitenRightButton.Location = new System.Drawing.Point(89, 23);
            this.kaitenRightButton.Name = "kaitenRightButton";
            this.kaitenRightButton.Size = new System.Drawing.Size(35, 25);
            this.kaitenRightButton.TabIndex = 13;
            this.kaitenRightButton.Text = ">";
            this.kaitenRightButton.UseVisualStyleBackColor = true;
            this.kaitenRightButton.Click += new System.EventHandler(this.kaitenRightButton_Click);
            // 
            // kaitenLeftButton
            // 
            this.kaitenLeftButton.Location = new System.Drawing.Point(48, 23);
            this.kaitenLeftButton.Name = "kaitenLeftButton";
            this.kaitenLeftButton.Size = new System.Drawing.Size(35, 25);
            this.kaitenLeftButton.TabIndex = 12;
            this.kaitenLeftButton.Text = "<";
            this.kaitenLeftButton.UseVisualStyleBackColor = true;
            this.kaitenLeftButton.Click += new System.EventHandler(this.kaitenLeftButton_Click);
            // 
            // kaitenLeft2Button
            // 
            this.kaitenLeft2Button.Location = new System.Drawing.Point(7, 23);
            this.kaitenLeft2Button.Name = "kaitenLeft2Button";
            this.kaitenLeft2Button.Size = new System.Drawing.Size(35, 25);
            this.kaitenLeft2Button.TabIndex = 11;
            this.kaitenLeft2Button.Text = "≪";
            this.kaitenLeft2Button.UseVisualStyleBackColor = true;
            this.kaitenLeft2Button.Click += new System.EventHandler(this.kaitenLeft2Button_Click);
            // 
            // degreeLabel
            // 
            this.degreeLabel.AutoSize = true;
            this.degreeLabel.Location = new System.Drawing.Point(109, 68);
            this.degreeLabel.Name = "degreeLabel";
            this.degreeLabel.Size = new System.Drawing.Size(17, 12);
            this.degreeLabel.TabIndex = 1;
            this.degreeLabel.Text = "度";
            // 
            // zoomGroupBox
            // 
            this.zoomGroupBox.Controls.Add(this.zoomNumericUpDown);
            this.zoomGroupBox.Controls.Add(this.zoomLabel);
            this.zoomGroupBox.Location = new System.Drawing.Point(14, 151);
            this.zoomGroupBox.Name = "zoomGroupBox";
            this.zoomGroupBox.Size = new System.Drawing.Size(240, 71);
            this.zoomGroupBox.TabIndex = 7;
            this.zoomGroupBox.TabStop = false;
            this.zoomGroupBox.Text = "表示倍率";
            // 
            // zoomNumericUpDown
            // 
            this.zoomNumericUpDown.Location = new System.Drawing.Point(45, 30);
            this.zoomNumericUpDown.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.zoomNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.zoomNumericUpDown.Name = "zoomNumericUpDown";
            this.zoomNumericUpDown.Size = new System.Drawing.Size(56, 19);
            this.zoomNumericUpDown.TabIndex = 16;
            this.zoomNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.zoomNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.zoomNumericUpDown.ValueChanged += new System.EventHandler(this.zoomNumericUpDown_ValueChanged);
            // 
            // zoomLabel
            // 
            this.zoomLabel.AutoSize = true;
            this.zoomLabel.Location = new System.Drawing.Point(110, 32);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(11, 12);
            this.zoomLabel.TabIndex = 1;
            this.zoomLabel.Text = "%";
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(346, 232);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(89, 31);
            this.updateButton.TabIndex = 17;
            this.updateButton.Text = "適用";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(251, 232);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(89, 31);
            this.cancelButton.TabIndex = 17;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(156, 232);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(89, 31);
            this.okButton.TabIndex = 17;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // showPictureRadioButton
            // 
            this.showPictureRadioButton.AutoSize = true;
            this.showPictureRadioButton.Location = new System.Drawing.Point(10, 22);
            this.showPictureRadioButton.Name = "showPictureRadioButton";
            this.showPictureRadioButton.Size = new System.Drawing.Size(66, 16);
            this.showPictureRadioButton.TabIndex = 18;
            this.showPictureRadioButton.Text = "表示する";
            this.showPictureRadioButton.UseVisualStyleBackColor = true;
            this.showPictureRadioButton.CheckedChanged += new System.EventHandler(this.showPictureRadioButton_CheckedChanged);
            // 
            // hidePictureRadioButton
            // 
            this.hidePictureRadioButton.AutoSize = true;
            this.hidePictureRadioButton.Checked = true;
            this.hidePictureRadioButton.Location = new System.Drawing.Point(79, 22);
            this.hidePictureRadioButton.Name = "hidePictureRadioButton";
            this.hidePictureRadioButton.Size = new System.Drawing.Size(76, 16);
            this.hidePictureRadioButton.TabIndex = 18;
            this.hidePictureRadioButton.TabStop = true;
            this.hidePictureRadioButton.Text = "表示しない";
            this.hidePictureRadioButton.UseVisualStyleBackColor = true;
            this.hidePictureRadioButton.CheckedChanged += new System.EventHandler(this.hidePictureRadioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.hidePictureRadioButton);
            this.groupBox1.Controls.Add(this.showPictureRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(260, 151);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(175, 55);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "下地画像";
            // 
            // imageDispCheckBox
            // 
            this.imageDispCheckBox.AutoSize = true;
            this.imageDispCheckBox.Location = new System.Drawing.Point(14, 214);
            this.imageDispCheckBox.Name = "imageDispCheckBox";
            this.imageDispCheckBox.Size = new System.Drawing.Size(84, 16);
            this.imageDispCheckBox.TabIndex = 20;
            this.imageDispCheckBox.Text = "画像を表示";
            this.imageDispCheckBox.UseVisualStyleBackColor = true;
            this.imageDispCheckBox.CheckedChanged += new System.EventHandler(this.imageDispCheckBox_CheckedChanged);
            // 
            // imgSyncCheckBox
            // 
            this.imgSyncCheckBox.AutoSize = true;
            this.imgSyncCheckBox.Location = new System.Drawing.Point(14, 240);
            this.imgSyncCheckBox.Name = "imgSyncCheckBox";
            this.imgSyncCheckBox.Size = new System.Drawing.Size(120, 16);
            this.imgSyncCheckBox.TabIndex = 21;
            this.imgSyncCheckBox.Text = "変更をすぐに反映";
            this.imgSyncCheckBox.UseVisualStyleBackColor = true;
            this.imgSyncCheckBox.CheckedChanged += new System.EventHandler(this.imgSyncCheckBox_CheckedChanged);
            // 
            // BgImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 272);
            this.Controls.Add(this.kaitenGroupBox);
            this.Controls.Add(this.zoomGroupBox);
            this.Controls.Add(this.dispPostionGroupBox);
            this.Controls.Add(this.refButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.fnameTextBox);
            this.Controls.Add(this.PicFileLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.imageDispCheckBox);
            this.Controls.Add(this.imgSyncCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BgImageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "下地画像の設定";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BgImageForm_FormClosed);
            this.Load += new System.EventHandler(this.BgImageForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BgImageForm_KeyPress);
            this.dispPostionGroupBox.ResumeLayout(false);
            this.dispPostionGroupBox.PerformLayout();
            this.kaitenGroupBox.ResumeLayout(false);
            this.kaitenGroupBox.PerformLayout();
            this.zoomGroupBox.ResumeLayout(false);
            this.zoomGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label PicFileLabel;
        private System.Windows.Forms.TextBox fnameTextBox;
        private System.Windows.Forms.Button refButton;
        private System.Windows.Forms.GroupBox dispPostionGroupBox;
        private System.Windows.Forms.TextBox xPosTextBox;
        private System.Windows.Forms.Button rightButton;
        private System.Windows.Forms.Button leftButton;
        private System.Windows.Forms.Button downButton;
        private System.Windows.Forms.Label mmXPoslabel;
        private System.Windows.Forms.Label yPoslabel;
        private System.Windows.Forms.Label xPosLabel;
        private System.Windows.Forms.Button upButton;
        private System.Windows.Forms.TextBox yPosTextBox;
        private System.Windows.Forms.Label mmYPoslabel;
        private System.Windows.Forms.GroupBox kaitenGroupBox;
        private System.Windows.Forms.TextBox degreeTextBox;
        private System.Windows.Forms.Button kaitenRight2Button;
        private System.Windows.Forms.Button kaitenRightButton;
        private System.Windows.Forms.Button kaitenLeftButton;
        private System.Windows.Forms.Button kaitenLeft2Button;
        private System.Windows.Forms.Label degreeLabel;
        private System.Windows.Forms.GroupBox zoomGroupBox;
        private System.Windows.Forms.NumericUpDown zoomNumericUpDown;
        private System.Windows.Forms.Label zoomLabel;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.RadioButton showPictureRadioButton;
        private System.Windows.Forms.RadioButton hidePictureRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox imageDispCheckBox;
        private System.Windows.Forms.CheckBox imgSyncCheckBox;
    }
}
