namespace TorviTra.View
{
    partial class PropPageForm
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
            this.sizeLabel = new System.Windows.Forms.Label();
            this.sizeComboBox = new System.Windows.Forms.ComboBox();
            this.addSizeButton = new System.Windows.Forms.Button();
            this.editSizeButton = new System.Windows.Forms.Button();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthTextBox = new System.Windows.Forms.TextBox();
            this.mmWidthLabel = new System.Windows.Forms.Label();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightTextBox = new System.Windows.Forms.TextBox();
            this.mmHeightLabel = new System.Windows.Forms.Label();
            this.pageTypeLabel = new System.Windows.Forms.Label();
            this.pageTypeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.pageDircLabel = new System.Windows.Forms.Label();
            this.pageDircComboBox = new System.Windows.Forms.ComboBox();
            this.nameSpcLabel = new System.Windows.Forms.Label();
            this.nameSpcNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cmykCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pageTypeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameSpcNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Location = new System.Drawing.Point(12, 15);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(80, 12);
            this.sizeLabel.TabIndex = 0;
            this.sizeLabel.Text = "用紙サイズ";
            // 
            // sizeComboBox
            // 
            this.sizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sizeComboBox.Location = new System.Drawing.Point(100, 12);
            this.sizeComboBox.Name = "sizeComboBox";
            this.sizeComboBox.Size = new System.Drawing.Size(220, 20);
            this.sizeComboBox.TabIndex = 1;
            this.sizeComboBox.SelectedIndexChanged += new System.EventHandler(this.sizeComboBox_SelectedIndexChanged);
            // 
            // addSizeButton
            // 
            this.addSizeButton.Location = new System.Drawing.Point(100, 40);
            this.addSizeButton.Name = "addSizeButton";
            this.addSizeButton.Size = new System.Drawing.Size(75, 23);
            this.addSizeButton.TabIndex = 2;
            this.addSizeButton.Text = "追加...";
            this.addSizeButton.Click += new System.EventHandler(this.addSizeButton_Click);
            // 
            // editSizeButton
            // 
            this.editSizeButton.Location = new System.Drawing.Point(181, 40);
            this.editSizeButton.Name = "editSizeButton";
            this.editSizeButton.Size = new System.Drawing.Size(75, 23);
            this.editSizeButton.TabIndex = 3;
            this.editSizeButton.Text = "編集...";
            this.editSizeButton.Click += new System.EventHandler(this.editSizeButton_Click);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(12, 75);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(80, 12);
            this.widthLabel.TabIndex = 4;
            this.widthLabel.Text = "幅";
            // 
            // widthTextBox
            // 
            this.widthTextBox.Location = new System.Drawing.Point(100, 72);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new System.Drawing.Size(80, 19);
            this.widthTextBox.TabIndex = 5;
            // 
            // mmWidthLabel
            // 
            this.mmWidthLabel.AutoSize = true;
            this.mmWidthLabel.Location = new System.Drawing.Point(186, 75);
            this.mmWidthLabel.Name = "mmWidthLabel";
            this.mmWidthLabel.Size = new System.Drawing.Size(30, 12);
            this.mmWidthLabel.TabIndex = 6;
            this.mmWidthLabel.Text = "mm";
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(12, 100);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(80, 12);
            this.heightLabel.TabIndex = 7;
            this.heightLabel.Text = "高さ";
            // 
            // heightTextBox
            // 
            this.heightTextBox.Location = new System.Drawing.Point(100, 97);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.Size = new System.Drawing.Size(80, 19);
            this.heightTextBox.TabIndex = 8;
            // 
            // mmHeightLabel
            // 
            this.mmHeightLabel.AutoSize = true;
            this.mmHeightLabel.Location = new System.Drawing.Point(186, 100);
            this.mmHeightLabel.Name = "mmHeightLabel";
            this.mmHeightLabel.Size = new System.Drawing.Size(30, 12);
            this.mmHeightLabel.TabIndex = 9;
            this.mmHeightLabel.Text = "mm";
            // 
            // pageTypeLabel
            // 
            this.pageTypeLabel.AutoSize = true;
            this.pageTypeLabel.Location = new System.Drawing.Point(12, 128);
            this.pageTypeLabel.Name = "pageTypeLabel";
            this.pageTypeLabel.Size = new System.Drawing.Size(80, 12);
            this.pageTypeLabel.TabIndex = 10;
            this.pageTypeLabel.Text = "ページ種別";
            // 
            // pageTypeNumericUpDown
            // 
            this.pageTypeNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.pageTypeNumericUpDown.Location = new System.Drawing.Point(100, 125);
            this.pageTypeNumericUpDown.Name = "pageTypeNumericUpDown";
            this.pageTypeNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.pageTypeNumericUpDown.TabIndex = 11;
            // 
            // pageDircLabel
            // 
            this.pageDircLabel.AutoSize = true;
            this.pageDircLabel.Location = new System.Drawing.Point(12, 155);
            this.pageDircLabel.Name = "pageDircLabel";
            this.pageDircLabel.Size = new System.Drawing.Size(80, 12);
            this.pageDircLabel.TabIndex = 12;
            this.pageDircLabel.Text = "向き";
            // 
            // pageDircComboBox
            // 
            this.pageDircComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageDircComboBox.Location = new System.Drawing.Point(100, 152);
            this.pageDircComboBox.Name = "pageDircComboBox";
            this.pageDircComboBox.Size = new System.Drawing.Size(120, 20);
            this.pageDircComboBox.TabIndex = 13;
            // 
            // nameSpcLabel
            // 
            this.nameSpcLabel.AutoSize = true;
            this.nameSpcLabel.Location = new System.Drawing.Point(12, 182);
            this.nameSpcLabel.Name = "nameSpcLabel";
            this.nameSpcLabel.Size = new System.Drawing.Size(80, 12);
            this.nameSpcLabel.TabIndex = 14;
            this.nameSpcLabel.Text = "姓名の字取り";
            // 
            // nameSpcNumericUpDown
            // 
            this.nameSpcNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nameSpcNumericUpDown.Location = new System.Drawing.Point(100, 179);
            this.nameSpcNumericUpDown.Name = "nameSpcNumericUpDown";
            this.nameSpcNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.nameSpcNumericUpDown.TabIndex = 15;
            // 
            // cmykCheckBox
            // 
            this.cmykCheckBox.Location = new System.Drawing.Point(100, 206);
            this.cmykCheckBox.Name = "cmykCheckBox";
            this.cmykCheckBox.Size = new System.Drawing.Size(120, 16);
            this.cmykCheckBox.TabIndex = 16;
            this.cmykCheckBox.Text = "CMYK";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(164, 236);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 17;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(245, 236);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 18;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // PropPageForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(334, 271);
            this.Controls.Add(this.sizeLabel);
            this.Controls.Add(this.sizeComboBox);
            this.Controls.Add(this.addSizeButton);
            this.Controls.Add(this.editSizeButton);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.widthTextBox);
            this.Controls.Add(this.mmWidthLabel);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.heightTextBox);
            this.Controls.Add(this.mmHeightLabel);
            this.Controls.Add(this.pageTypeLabel);
            this.Controls.Add(this.pageTypeNumericUpDown);
            this.Controls.Add(this.pageDircLabel);
            this.Controls.Add(this.pageDircComboBox);
            this.Controls.Add(this.nameSpcLabel);
            this.Controls.Add(this.nameSpcNumericUpDown);
            this.Controls.Add(this.cmykCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropPageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ページ属性";
            this.Load += new System.EventHandler(this.PropPageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pageTypeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameSpcNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label sizeLabel;
        private System.Windows.Forms.ComboBox sizeComboBox;
        private System.Windows.Forms.Button addSizeButton;
        private System.Windows.Forms.Button editSizeButton;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.TextBox widthTextBox;
        private System.Windows.Forms.Label mmWidthLabel;
        private System.Windows.Forms.Label heightLabel;
        private System.Windows.Forms.TextBox heightTextBox;
        private System.Windows.Forms.Label mmHeightLabel;
        private System.Windows.Forms.Label pageTypeLabel;
        private System.Windows.Forms.NumericUpDown pageTypeNumericUpDown;
        private System.Windows.Forms.Label pageDircLabel;
        private System.Windows.Forms.ComboBox pageDircComboBox;
        private System.Windows.Forms.Label nameSpcLabel;
        private System.Windows.Forms.NumericUpDown nameSpcNumericUpDown;
        private System.Windows.Forms.CheckBox cmykCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
