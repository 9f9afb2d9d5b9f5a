namespace BeldeNiaApp
{
	partial class ToolGUI
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolGUI));
            this.bottomStrip = new System.Windows.Forms.ToolStrip();
            this.cancelButton = new System.Windows.Forms.ToolStripButton();
            this.applyButton = new System.Windows.Forms.ToolStripButton();
            this.topStrip = new System.Windows.Forms.ToolStrip();
            this.addToolButton = new System.Windows.Forms.ToolStripButton();
            this.removeToolButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolParamsButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolParamsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addHolderButton = new System.Windows.Forms.ToolStripButton();
            this.removeHolderButton = new System.Windows.Forms.ToolStripButton();
            this.copyHolderButton = new System.Windows.Forms.ToolStripButton();
            this.pasteHolderButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.bottomStrip.SuspendLayout();
            this.topStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomStrip
            // 
            this.bottomStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyButton,
            this.cancelButton});
            this.bottomStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.bottomStrip.Location = new System.Drawing.Point(0, 388);
            this.bottomStrip.Name = "bottomStrip";
            this.bottomStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.bottomStrip.Size = new System.Drawing.Size(784, 23);
            this.bottomStrip.TabIndex = 0;
            this.bottomStrip.Text = "toolStrip1";
            // 
            // cancelButton
            // 
            this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
            this.cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(66, 20);
            this.cancelButton.Text = "Cancel";
            // 
            // applyButton
            // 
            this.applyButton.Image = ((System.Drawing.Image)(resources.GetObject("applyButton.Image")));
            this.applyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(58, 20);
            this.applyButton.Text = "Apply";
            // 
            // topStrip
            // 
            this.topStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolButton,
            this.removeToolButton,
            this.copyToolParamsButton,
            this.pasteToolParamsButton,
            this.toolStripSeparator2,
            this.addHolderButton,
            this.removeHolderButton,
            this.copyHolderButton,
            this.pasteHolderButton,
            this.toolStripSeparator3});
            this.topStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.topStrip.Location = new System.Drawing.Point(0, 0);
            this.topStrip.Name = "topStrip";
            this.topStrip.Size = new System.Drawing.Size(784, 23);
            this.topStrip.TabIndex = 1;
            this.topStrip.Text = "toolStrip2";
            // 
            // addToolButton
            // 
            this.addToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addToolButton.Image = ((System.Drawing.Image)(resources.GetObject("addToolButton.Image")));
            this.addToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addToolButton.Name = "addToolButton";
            this.addToolButton.Size = new System.Drawing.Size(57, 19);
            this.addToolButton.Text = "Add tool";
            // 
            // removeToolButton
            // 
            this.removeToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.removeToolButton.Image = ((System.Drawing.Image)(resources.GetObject("removeToolButton.Image")));
            this.removeToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeToolButton.Name = "removeToolButton";
            this.removeToolButton.Size = new System.Drawing.Size(78, 19);
            this.removeToolButton.Text = "Remove tool";
            // 
            // copyToolParamsButton
            // 
            this.copyToolParamsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyToolParamsButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolParamsButton.Image")));
            this.copyToolParamsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolParamsButton.Name = "copyToolParamsButton";
            this.copyToolParamsButton.Size = new System.Drawing.Size(81, 19);
            this.copyToolParamsButton.Text = "Copy params";
            // 
            // pasteToolParamsButton
            // 
            this.pasteToolParamsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pasteToolParamsButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolParamsButton.Image")));
            this.pasteToolParamsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolParamsButton.Name = "pasteToolParamsButton";
            this.pasteToolParamsButton.Size = new System.Drawing.Size(81, 19);
            this.pasteToolParamsButton.Text = "Paste params";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // addHolderButton
            // 
            this.addHolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addHolderButton.Image = ((System.Drawing.Image)(resources.GetObject("addHolderButton.Image")));
            this.addHolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addHolderButton.Name = "addHolderButton";
            this.addHolderButton.Size = new System.Drawing.Size(70, 19);
            this.addHolderButton.Text = "Add holder";
            // 
            // removeHolderButton
            // 
            this.removeHolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.removeHolderButton.Image = ((System.Drawing.Image)(resources.GetObject("removeHolderButton.Image")));
            this.removeHolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeHolderButton.Name = "removeHolderButton";
            this.removeHolderButton.Size = new System.Drawing.Size(91, 19);
            this.removeHolderButton.Text = "Remove holder";
            // 
            // copyHolderButton
            // 
            this.copyHolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyHolderButton.Image = ((System.Drawing.Image)(resources.GetObject("copyHolderButton.Image")));
            this.copyHolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyHolderButton.Name = "copyHolderButton";
            this.copyHolderButton.Size = new System.Drawing.Size(78, 19);
            this.copyHolderButton.Text = "Copy Holder";
            // 
            // pasteHolderButton
            // 
            this.pasteHolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pasteHolderButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteHolderButton.Image")));
            this.pasteHolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteHolderButton.Name = "pasteHolderButton";
            this.pasteHolderButton.Size = new System.Drawing.Size(78, 19);
            this.pasteHolderButton.Text = "Paste Holder";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel.Location = new System.Drawing.Point(0, 23);
            this.dockPanel.Margin = new System.Windows.Forms.Padding(0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(784, 365);
            this.dockPanel.TabIndex = 5;
            // 
            // ToolGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.topStrip);
            this.Controls.Add(this.bottomStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ToolGUI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ToolGUI";
            this.bottomStrip.ResumeLayout(false);
            this.bottomStrip.PerformLayout();
            this.topStrip.ResumeLayout(false);
            this.topStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

        private System.Windows.Forms.ToolStrip bottomStrip;
        private System.Windows.Forms.ToolStrip topStrip;
        public System.Windows.Forms.ToolStripButton applyButton;
        public System.Windows.Forms.ToolStripButton cancelButton;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripButton addToolButton;
        private System.Windows.Forms.ToolStripButton removeToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton addHolderButton;
        private System.Windows.Forms.ToolStripButton removeHolderButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton copyToolParamsButton;
        private System.Windows.Forms.ToolStripButton pasteToolParamsButton;
        private System.Windows.Forms.ToolStripButton copyHolderButton;
        private System.Windows.Forms.ToolStripButton pasteHolderButton;
	}
}
