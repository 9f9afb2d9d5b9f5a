using System.Windows.Forms;

namespace BeldeNiaApp
{
  public partial class BeldeNiaGUI
  {
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
    /// Builds the ribbon (tabs, panels and their items), the track bar and the dock panel.
    /// Texts and images are set by IniRibbon, once the language is known.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.Ribbon = new Ribbon();
      this.fileTab = new RibbonTab();
      this.viewTab = new RibbonTab();
      this.machiningTab = new RibbonTab();
      this.filePanel = new RibbonPanel();
      this.editPanel = new RibbonPanel();
      this.aboutPanel = new RibbonPanel();
      this.simuPanel = new RibbonPanel();
      this.viewPanel = new RibbonPanel();
      this.showHidePanel = new RibbonPanel();
      this.partsPanel = new RibbonPanel();
      this.viewOptsPanel = new RibbonPanel();
      this.machPanel = new RibbonPanel();
      this.toolDBPanel = new RibbonPanel();
      this.settingsPanel = new RibbonPanel();
      this.newButton = new RibbonButton();
      this.openButton = new RibbonButton();
      this.saveButton = new RibbonButton();
      this.ribbonSeparator1 = new RibbonSeparator();
      this.saveAsButton = new RibbonButton();
      this.saveAllButton = new RibbonButton();
      this.ribbonSeparator2 = new RibbonSeparator();
      this.closeButton = new RibbonButton();
      this.closeAllButton = new RibbonButton();
      this.ribbonSeparator3 = new RibbonSeparator();
      this.reprocessButton = new RibbonButton();
      this.reloadButton = new RibbonButton();
      this.killButton = new RibbonButton();
      this.undoButton = new RibbonButton();
      this.redoButton = new RibbonButton();
      this.ribbonSeparator4 = new RibbonSeparator();
      this.copyButton = new RibbonButton();
      this.cutButton = new RibbonButton();
      this.pasteButton = new RibbonButton();
      this.ribbonSeparator5 = new RibbonSeparator();
      this.findReplaceButton = new RibbonButton();
      this.aboutButton = new RibbonButton();
      this.ribbonItemGroup1 = new RibbonItemGroup();
      this.play1Button = new RibbonButton();
      this.play2Button = new RibbonButton();
      this.play4Button = new RibbonButton();
      this.play8Button = new RibbonButton();
      this.stopButton = new RibbonButton();
      this.rewindButton = new RibbonButton();
      this.ribbonItemGroup2 = new RibbonItemGroup();
      this.prevToolButton = new RibbonButton();
      this.nextToolButton = new RibbonButton();
      this.prevMoveButton = new RibbonButton();
      this.nextMoveButton = new RibbonButton();
      this.prevRapidButton = new RibbonButton();
      this.nextRapidButton = new RibbonButton();
      this.recenterViewButton = new RibbonButton();
      this.ribbonSeparator6 = new RibbonSeparator();
      this.ribbonItemGroup3 = new RibbonItemGroup();
      this.XYviewButton = new RibbonButton();
      this.YZviewButton = new RibbonButton();
      this.XZviewButton = new RibbonButton();
      this.flipViewButton = new RibbonButton();
      this.ribbonItemGroup4 = new RibbonItemGroup();
      this.XYZview1Button = new RibbonButton();
      this.XYZview2Button = new RibbonButton();
      this.XYZview3Button = new RibbonButton();
      this.XYZview4Button = new RibbonButton();
      this.ribbonSeparator7 = new RibbonSeparator();
      this.ribbonItemGroup5 = new RibbonItemGroup();
      this.roll0Button = new RibbonButton();
      this.roll90Button = new RibbonButton();
      this.ribbonItemGroup6 = new RibbonItemGroup();
      this.roll180Button = new RibbonButton();
      this.roll270Button = new RibbonButton();
      this.ribbonItemGroup7 = new RibbonItemGroup();
      this.showKinButton = new RibbonButton();
      this.showToolButton = new RibbonButton();
      this.showRapidsButton = new RibbonButton();
      this.showPartsButton = new RibbonButton();
      this.ribbonItemGroup8 = new RibbonItemGroup();
      this.showRefButton = new RibbonButton();
      this.showAxisButton = new RibbonButton();
      this.showStockButton = new RibbonButton();
      this.addPartButton = new RibbonButton();
      this.removePartsButton = new RibbonButton();
      this.viewOptsButton = new RibbonButton();
      this.machComboBox = new RibbonComboBox();
      this.ribbonSeparator8 = new RibbonSeparator();
      this.ribbonItemGroup9 = new RibbonItemGroup();
      this.addMachButton = new RibbonButton();
      this.delMachButton = new RibbonButton();
      this.ribbonItemGroup10 = new RibbonItemGroup();
      this.exportMachButton = new RibbonButton();
      this.importMachButton = new RibbonButton();
      this.toolDBComboBox = new RibbonComboBox();
      this.ribbonSeparator9 = new RibbonSeparator();
      this.ribbonItemGroup11 = new RibbonItemGroup();
      this.addToolDBButton = new RibbonButton();
      this.delToolDBButton = new RibbonButton();
      this.ribbonItemGroup12 = new RibbonItemGroup();
      this.importToolDBButton = new RibbonButton();
      this.exportToolDBButton = new RibbonButton();
      this.toolsEditButton = new RibbonButton();
      this.ribbonSeparator10 = new RibbonSeparator();
      this.machEditButton = new RibbonButton();
      this.ribbonSeparator11 = new RibbonSeparator();
      this.lexerEditButton = new RibbonButton();
      this.kinEditButton = new RibbonButton();
      this.ribbonSeparator12 = new RibbonSeparator();
      this.toolLockButton = new RibbonButton();
      this.trackBar = new TrackBar();
      this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
      this.SuspendLayout();
      // 
      // Ribbon
      // 
      this.Ribbon.Dock = DockStyle.Top;
      this.Ribbon.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.Ribbon.Name = "Ribbon";
      this.Ribbon.TabIndex = 0;
      this.Ribbon.Tabs.AddRange(new RibbonTab[] { this.fileTab, this.viewTab, this.machiningTab });
      // 
      // fileTab
      // 
      this.fileTab.Panels.AddRange(new RibbonPanel[] { this.filePanel, this.editPanel, this.partsPanel, this.aboutPanel });
      this.filePanel.Items.AddRange(new RibbonItem[] { this.newButton, this.openButton, this.saveButton, this.ribbonSeparator1,
        this.saveAsButton, this.saveAllButton, this.ribbonSeparator2, this.closeButton, this.closeAllButton, this.ribbonSeparator3,
        this.reprocessButton, this.reloadButton, this.killButton });
      this.editPanel.Items.AddRange(new RibbonItem[] { this.undoButton, this.redoButton, this.ribbonSeparator4,
        this.copyButton, this.cutButton, this.pasteButton, this.ribbonSeparator5, this.findReplaceButton });
      this.aboutPanel.Items.Add(this.aboutButton);
      // 
      // viewTab
      // 
      this.viewTab.Panels.AddRange(new RibbonPanel[] { this.simuPanel, this.viewPanel, this.showHidePanel, this.viewOptsPanel });
      this.ribbonItemGroup1.Items.AddRange(new RibbonItem[] { this.play1Button, this.play2Button, this.play4Button, this.play8Button,
        this.stopButton, this.rewindButton });
      this.ribbonItemGroup2.Items.AddRange(new RibbonItem[] { this.prevToolButton, this.nextToolButton, this.prevMoveButton,
        this.nextMoveButton, this.prevRapidButton, this.nextRapidButton });
      this.simuPanel.Items.AddRange(new RibbonItem[] { this.ribbonItemGroup1, this.ribbonItemGroup2 });
      this.ribbonItemGroup3.Items.AddRange(new RibbonItem[] { this.XYviewButton, this.YZviewButton, this.XZviewButton, this.flipViewButton });
      this.ribbonItemGroup4.Items.AddRange(new RibbonItem[] { this.XYZview1Button, this.XYZview2Button, this.XYZview3Button, this.XYZview4Button });
      this.ribbonItemGroup5.Items.AddRange(new RibbonItem[] { this.roll0Button, this.roll90Button });
      this.ribbonItemGroup6.Items.AddRange(new RibbonItem[] { this.roll180Button, this.roll270Button });
      this.viewPanel.Items.AddRange(new RibbonItem[] { this.recenterViewButton, this.ribbonSeparator6, this.ribbonItemGroup3,
        this.ribbonItemGroup4, this.ribbonSeparator7, this.ribbonItemGroup5, this.ribbonItemGroup6 });
      this.ribbonItemGroup7.Items.AddRange(new RibbonItem[] { this.showKinButton, this.showToolButton, this.showRapidsButton, this.showPartsButton });
      this.ribbonItemGroup8.Items.AddRange(new RibbonItem[] { this.showRefButton, this.showAxisButton, this.showStockButton });
      this.showHidePanel.Items.AddRange(new RibbonItem[] { this.ribbonItemGroup7, this.ribbonItemGroup8 });
      this.partsPanel.Items.AddRange(new RibbonItem[] { this.addPartButton, this.removePartsButton });
      this.viewOptsPanel.Items.Add(this.viewOptsButton);
      // 
      // machiningTab
      // 
      this.machiningTab.Panels.AddRange(new RibbonPanel[] { this.machPanel, this.toolDBPanel, this.settingsPanel });
      this.ribbonItemGroup9.Items.AddRange(new RibbonItem[] { this.addMachButton, this.delMachButton });
      this.ribbonItemGroup10.Items.AddRange(new RibbonItem[] { this.exportMachButton, this.importMachButton });
      this.machPanel.Items.AddRange(new RibbonItem[] { this.machComboBox, this.ribbonSeparator8, this.ribbonItemGroup9, this.ribbonItemGroup10 });
      this.ribbonItemGroup11.Items.AddRange(new RibbonItem[] { this.addToolDBButton, this.delToolDBButton });
      this.ribbonItemGroup12.Items.AddRange(new RibbonItem[] { this.importToolDBButton, this.exportToolDBButton });
      this.toolDBPanel.Items.AddRange(new RibbonItem[] { this.toolDBComboBox, this.ribbonSeparator9, this.ribbonItemGroup11,
        this.ribbonItemGroup12, this.ribbonSeparator10, this.toolsEditButton });
      this.settingsPanel.Items.AddRange(new RibbonItem[] { this.machEditButton, this.ribbonSeparator11, this.lexerEditButton,
        this.kinEditButton, this.ribbonSeparator12, this.toolLockButton });
      // 
      // trackBar
      // 
      this.trackBar.Dock = DockStyle.Bottom;
      this.trackBar.Name = "trackBar";
      this.trackBar.TabIndex = 2;
      this.trackBar.TickStyle = TickStyle.None;
      // 
      // dockPanel
      // 
      this.dockPanel.Dock = DockStyle.Fill;
      this.dockPanel.DockLeftPortion = 0.3;
      this.dockPanel.DockRightPortion = 0.2;
      this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
      this.dockPanel.Name = "dockPanel";
      this.dockPanel.TabIndex = 1;
      // 
      // BeldeNiaGUI
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1200, 800);
      this.Controls.Add(this.dockPanel);
      this.Controls.Add(this.trackBar);
      this.Controls.Add(this.Ribbon);
      this.Name = "BeldeNiaGUI";
      this.StartPosition = FormStartPosition.Manual;
      ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
