using System.Windows.Forms;
using System.Drawing;
#pragma warning disable 1591

namespace TorviTra.View
{
    public partial class JaldarelForm
    {
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip itemContextMenuStrip;
        private ToolStripMenuItem childEditPropToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem upLayerToolStripMenuItem;
        private ToolStripMenuItem downLayerToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem selectRelativePartToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem convertKoteiToolStripMenuItem;
        private ToolStripMenuItem convertKahenToolStripMenuItem;
        private Panel jaldarelPanel;

    	private ToolStripMenuItem allSelectToolStripMenuItem;
    	private ToolStripMenuItem heightSelectToolStripMenuItem;
    	private ToolStripMenuItem widthSelectToolStripMenuItem;
    	private ToolStripMenuItem positionToolStripMenuItem;
    	private ToolStripMenuItem leftArrangeToolStripMenuItem;
    	private ToolStripMenuItem rightArrangeToolStripMenuItem;
    	private ToolStripMenuItem upArrangeToolStripMenuItem;
    	private ToolStripMenuItem bottomArrangeToolStripMenuItem;
    	private ToolStripMenuItem blockToolStripMenuItem;
    	private ToolStripMenuItem releaseBlockToolStripMenuItem;
    	private ToolStripMenuItem deleteBlockToolStripMenuItem;
    	private ToolStripMenuItem rangeIntervalToolStripMenuItem;
    	private ToolStripMenuItem VRangeIntervalToolStripMenuItem;
    	private ToolStripMenuItem editPropToolStripMenuItem;

    		/// <summary>
		    /// Clean up any resources being used.
		    /// </summary>
		    protected override void Dispose( bool disposing )
		    {
		     	if( disposing && components != null )
		      {
		       	components.Dispose();
		      }
		      base.Dispose( disposing );
		    }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JaldarelForm));
      	  this.itemContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      	  this.editPropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
						this.childEditPropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomArrangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rangeIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VRangeIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.upLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.selectRelativePartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.allSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.heightSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.widthSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.convertKoteiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertKahenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jaldarelPanel = new System.Windows.Forms.Panel();
      	  this.itemContextMenuStrip.SuspendLayout();
					this.SuspendLayout();
          // 
          // itemContextMenuStrip
          // 
          this.itemContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.editPropToolStripMenuItem,
						this.childEditPropToolStripMenuItem,
            this.positionToolStripMenuItem,
            this.blockToolStripMenuItem,
            this.deleteBlockToolStripMenuItem,
            this.releaseBlockToolStripMenuItem,
            this.toolStripMenuItem1,
            this.upLayerToolStripMenuItem,
            this.downLayerToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem3,
            this.selectRelativePartToolStripMenuItem,
            this.toolStripMenuItem4,
            this.convertKoteiToolStripMenuItem,
            this.convertKahenToolStripMenuItem});
          this.itemContextMenuStrip.Name = "itemContextMenuStrip";
          this.itemContextMenuStrip.Size = new System.Drawing.Size(173, 292);
          // 
          // editPropToolStripMenuItem
          // 
          this.editPropToolStripMenuItem.Name = "editPropToolStripMenuItem";
          this.editPropToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.editPropToolStripMenuItem.Text = "属性の編集";
          this.editPropToolStripMenuItem.Click += new System.EventHandler(this.editPropToolStripMenuItem_Click);
          // 
          // childEditPropToolStripMenuItem
          // 
          this.childEditPropToolStripMenuItem.Name = "childEditPropToolStripMenuItem";
          this.childEditPropToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.childEditPropToolStripMenuItem.Text = "子属性の編集";
          this.childEditPropToolStripMenuItem.Click += new System.EventHandler(this.childEditPropToolStripMenuItem_Click);
          // 
          // positionToolStripMenuItem
          // 
          this.positionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftArrangeToolStripMenuItem,
            this.rightArrangeToolStripMenuItem,
            this.upArrangeToolStripMenuItem,
            this.bottomArrangeToolStripMenuItem,
            this.rangeIntervalToolStripMenuItem,
            this.VRangeIntervalToolStripMenuItem});
          this.positionToolStripMenuItem.Name = "positionToolStripMenuItem";
          this.positionToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.positionToolStripMenuItem.Text = "配置";
          // 
          // leftArrangeToolStripMenuItem
          // 
          this.leftArrangeToolStripMenuItem.Name = "leftArrangeToolStripMenuItem";
          this.leftArrangeToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
          this.leftArrangeToolStripMenuItem.Text = "左揃え";
          this.leftArrangeToolStripMenuItem.Click += new System.EventHandler(this.leftArrangeToolStripMenuItem_Click);
          // 
          // rightArrangeToolStripMenuItem
          // 
          this.rightArrangeToolStripMenuItem.Name = "rightArrangeToolStripMenuItem";
          this.rightArrangeToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
          this.rightArrangeToolStripMenuItem.Text = "右揃え";
          this.rightArrangeToolStripMenuItem.Click += new System.EventHandler(this.rightArrangeToolStripMenuItem_Click);
          // 
          // upArrangeToolStripMenuItem
          // 
          this.upArrangeToolStripMenuItem.Name = "upArrangeToolStripMenuItem";
          this.upArrangeToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
          this.upArrangeToolStripMenuItem.Text = "上揃え";
          this.upArrangeToolStripMenuItem.Click += new System.EventHandler(this.upArrangeToolStripMenuItem_Click);
          // 
          // bottomArrangeToolStripMenuItem
          // 
          this.bottomArrangeToolStripMenuItem.Name = "bottomArrangeToolStripMenuItem";
          this.bottomArrangeToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
          this.bottomArrangeToolStripMenuItem.Text = "下揃え";
          this.bottomArrangeToolStripMenuItem.Click += new System.EventHandler(this.bottomArrangeToolStripMenuItem_Click);
          // 
          // rangeIntervalToolStripMenuItem
          // 
          this.rangeIntervalToolStripMenuItem.Name = "rangeIntervalToolStripMenuItem";
          this.rangeIntervalToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
          this.rangeIntervalToolStripMenuItem.Text = "等間隔(横)";
          this.rangeIntervalToolStripMenuItem.Click += new System.EventHandler(this.intervalArrangeToolStripMenuItem_Click);
          // 
          // VRangeIntervalToolStripMenuItem
          // 
          this.VRangeIntervalToolStripMenuItem.Name = "VRangeIntervalToolStripMenuItem";
          this.VRangeIntervalToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
          this.VRangeIntervalToolStripMenuItem.Text = "等間隔(縦)";
          this.VRangeIntervalToolStripMenuItem.Click += new System.EventHandler(this.VRangeIntervalToolStripMenuItem_Click);
          // 
          // blockToolStripMenuItem
          // 
          this.blockToolStripMenuItem.Name = "blockToolStripMenuItem";
          this.blockToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.blockToolStripMenuItem.Text = "ブロック化";
          this.blockToolStripMenuItem.Click += new System.EventHandler(this.blockToolStripMenuItem_Click);
          // 
          // deleteBlockToolStripMenuItem
          // 
          this.deleteBlockToolStripMenuItem.Name = "deleteBlockToolStripMenuItem";
          this.deleteBlockToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.deleteBlockToolStripMenuItem.Text = "ブロックのみ削除";
          this.deleteBlockToolStripMenuItem.Click += new System.EventHandler(this.deleteBlockToolStripMenuItem_Click);
          // 
          // releaseBlockToolStripMenuItem
          // 
          this.releaseBlockToolStripMenuItem.Name = "releaseBlockToolStripMenuItem";
          this.releaseBlockToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.releaseBlockToolStripMenuItem.Text = "ブロック解除";
          this.releaseBlockToolStripMenuItem.Click += new System.EventHandler(this.releaseBlockToolStripMenuItem_Click);
          // 
          // toolStripMenuItem1
          // 
          this.toolStripMenuItem1.Name = "toolStripMenuItem1";
          this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 6);
          // 
          // upLayerToolStripMenuItem
          // 
          this.upLayerToolStripMenuItem.Name = "upLayerToolStripMenuItem";
          this.upLayerToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.upLayerToolStripMenuItem.Text = "上層へ移動";
          this.upLayerToolStripMenuItem.Click += new System.EventHandler(this.upLayerToolStripMenuItem_Click);
          // 
          // downLayerToolStripMenuItem
          // 
          this.downLayerToolStripMenuItem.Name = "downLayerToolStripMenuItem";
          this.downLayerToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.downLayerToolStripMenuItem.Text = "下層へ移動";
          this.downLayerToolStripMenuItem.Click += new System.EventHandler(this.downLayerToolStripMenuItem_Click);
          // 
          // toolStripMenuItem2
          // 
          this.toolStripMenuItem2.Name = "toolStripMenuItem2";
          this.toolStripMenuItem2.Size = new System.Drawing.Size(169, 6);
          // 
          // deleteToolStripMenuItem
          // 
          this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
          this.deleteToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.deleteToolStripMenuItem.Text = "削除";
          this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
          // 
          // toolStripMenuItem3
          // 
          this.toolStripMenuItem3.Name = "toolStripMenuItem3";
          this.toolStripMenuItem3.Size = new System.Drawing.Size(169, 6);
          // 
          // selectRelativePartToolStripMenuItem
          // 
          this.selectRelativePartToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        	this.allSelectToolStripMenuItem,
        	this.heightSelectToolStripMenuItem,
            this.widthSelectToolStripMenuItem});
          this.selectRelativePartToolStripMenuItem.Name = "selectRelativePartToolStripMenuItem";
          this.selectRelativePartToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.selectRelativePartToolStripMenuItem.Text = "相対部品を選択";
        	// 
        	// allSelectToolStripMenuItem
        	// 
        	this.allSelectToolStripMenuItem.Name = "allSelectToolStripMenuItem";
        	this.allSelectToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
        	this.allSelectToolStripMenuItem.Text = "全てを選択";
        	this.allSelectToolStripMenuItem.Click += new System.EventHandler(this.allSelectToolStripMenuItem_Click);
        	// 
        	// heightSelectToolStripMenuItem
        	// 
        	this.heightSelectToolStripMenuItem.Name = "heightSelectToolStripMenuItem";
        	this.heightSelectToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
        	this.heightSelectToolStripMenuItem.Text = "縦方向のみ選択";
        	this.heightSelectToolStripMenuItem.Click += new System.EventHandler(this.heightSelectToolStripMenuItem_Click);
        	// 
        	// widthSelectToolStripMenuItem
        	// 
        	this.widthSelectToolStripMenuItem.Name = "widthSelectToolStripMenuItem";
        	this.widthSelectToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
        	this.widthSelectToolStripMenuItem.Text = "横方向のみ選択";
        	this.widthSelectToolStripMenuItem.Click += new System.EventHandler(this.widthSelectToolStripMenuItem_Click);
          // 
          // toolStripMenuItem4
          // 
          this.toolStripMenuItem4.Name = "toolStripMenuItem4";
          this.toolStripMenuItem4.Size = new System.Drawing.Size(169, 6);
          // 
          // convertKoteiToolStripMenuItem
          // 
          this.convertKoteiToolStripMenuItem.Name = "convertKoteiToolStripMenuItem";
          this.convertKoteiToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.convertKoteiToolStripMenuItem.Text = "固定部品に変換";
          this.convertKoteiToolStripMenuItem.Click += new System.EventHandler(this.convertKoteiToolStripMenuItem_Click);
          // 
          // convertKahenToolStripMenuItem
          // 
          this.convertKahenToolStripMenuItem.Name = "convertKahenToolStripMenuItem";
          this.convertKahenToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
          this.convertKahenToolStripMenuItem.Text = "可変部品に変換";
          this.convertKahenToolStripMenuItem.Click += new System.EventHandler(this.convertKahenToolStripMenuItem_Click);
          // 
          // jaldarelPanel
          // 
          this.jaldarelPanel.Location = new System.Drawing.Point(0, 0);
          this.jaldarelPanel.Name = "jaldarelPanel";
          this.jaldarelPanel.Size = new System.Drawing.Size(200, 100);
          this.jaldarelPanel.TabIndex = 1;
          this.jaldarelPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.jaldarelPanel_Paint);
          this.jaldarelPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.jaldarelPanel_MouseDown);
          this.jaldarelPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.jaldarelPanel_MouseMove);
          this.jaldarelPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.jaldarelPanel_MouseUp);
          // 
          // JaldarelForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.AutoScroll = true;
          this.ClientSize = new System.Drawing.Size(784, 562);
          this.Controls.Add(this.jaldarelPanel);
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "JaldarelForm";
          this.Activated += new System.EventHandler(this.JaldarelForm_Activated);
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JaldarelForm_FormClosing);
          this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JaldarelForm_FormClosed);
          this.Load += new System.EventHandler(this.JaldarelForm_Load);
          this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.JaldarelForm_Scroll);
          this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.JaldarelForm_PreviewKeyDown);
      	  this.itemContextMenuStrip.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore 1591
