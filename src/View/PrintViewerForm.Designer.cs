namespace TorviTra.View {
  partial class PrintViewerForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
      this.printButton = new System.Windows.Forms.Button();
      this.kakudaiButton = new System.Windows.Forms.Button();
      this.syukuSyoButton = new System.Windows.Forms.Button();
      this.closeButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // printPreviewControl
      // 
      this.printPreviewControl.Location = new System.Drawing.Point(1, 31);
      this.printPreviewControl.Name = "printPreviewControl";
      this.printPreviewControl.Size = new System.Drawing.Size(482, 265);
      this.printPreviewControl.TabIndex = 0;
      this.printPreviewControl.Paint += new System.Windows.Forms.PaintEventHandler(this.printPreviewControl1_Paint);
      // 
      // printButton
      // 
      this.printButton.Location = new System.Drawing.Point(5, 2);
      this.printButton.Name = "printButton";
      this.printButton.Size = new System.Drawing.Size(64, 20);
      this.printButton.TabIndex = 1;
      this.printButton.Text = "印刷";
      this.printButton.UseVisualStyleBackColor = true;
      this.printButton.Click += new System.EventHandler(this.printButton_Click);
      // 
      // kakudaiButton
      // 
      this.kakudaiButton.Location = new System.Drawing.Point(68, 2);
      this.kakudaiButton.Name = "kakudaiButton";
      this.kakudaiButton.Size = new System.Drawing.Size(64, 20);
      this.kakudaiButton.TabIndex = 1;
      this.kakudaiButton.Text = "拡大";
      this.kakudaiButton.UseVisualStyleBackColor = true;
      this.kakudaiButton.Click += new System.EventHandler(this.kakudaiButton_Click);
      // 
      // syukuSyoButton
      // 
      this.syukuSyoButton.Enabled = false;
      this.syukuSyoButton.Location = new System.Drawing.Point(131, 2);
      this.syukuSyoButton.Name = "syukuSyoButton";
      this.syukuSyoButton.Size = new System.Drawing.Size(64, 20);
      this.syukuSyoButton.TabIndex = 1;
      this.syukuSyoButton.Text = "縮小";
      this.syukuSyoButton.UseVisualStyleBackColor = true;
      this.syukuSyoButton.Click += new System.EventHandler(this.syukuSyoButton_Click);
      // 
      // closeButton
      // 
      this.closeButton.Location = new System.Drawing.Point(194, 2);
      this.closeButton.Name = "closeButton";
      this.closeButton.Size = new System.Drawing.Size(64, 20);
      this.closeButton.TabIndex = 1;
      this.closeButton.Text = "閉じる";
      this.closeButton.UseVisualStyleBackColor = true;
      this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
      // 
      // PrintViewerForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(482, 293);
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.syukuSyoButton);
      this.Controls.Add(this.kakudaiButton);
      this.Controls.Add(this.printButton);
      this.Controls.Add(this.printPreviewControl);
      this.KeyPreview = true;
      this.Name = "PrintViewerForm";
      this.Text = "印刷プレビュー";
      this.Load += new System.EventHandler(this.PrintViewerForm_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.PrintViewerForm_Paint);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PrintViewerForm_KeyPress);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.PrintPreviewControl printPreviewControl;
    private System.Windows.Forms.Button printButton;
    private System.Windows.Forms.Button kakudaiButton;
    private System.Windows.Forms.Button syukuSyoButton;
    private System.Windows.Forms.Button closeButton;
  }
}
