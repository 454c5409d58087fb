namespace TorviTra.View
{
    partial class PartsForm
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
            this.partsTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // partsTreeView
            // 
            this.partsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partsTreeView.Location = new System.Drawing.Point(0, 0);
            this.partsTreeView.Name = "partsTreeView";
            this.partsTreeView.Size = new System.Drawing.Size(247, 276);
            this.partsTreeView.TabIndex = 0;
            this.partsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.partsTreeView_AfterSelect);
            this.partsTreeView.Click += new System.EventHandler(this.partsTreeView_Click);
            // 
            // PartsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 276);
            this.Controls.Add(this.partsTreeView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartsForm";
            this.ShowInTaskbar = false;
            this.Text = "部品ウインドウ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PartsForm_FormClosing);
            this.Load += new System.EventHandler(this.PartsForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView partsTreeView;
    }
}
