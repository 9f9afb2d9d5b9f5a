using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BeldeNiaApp
{
  /// <summary>
  /// Docked pane holding the editors (JobEdit documents) in its own dock panel; the bottom strip
  /// with the progress bar is shown in single-file mode, where the file list is hidden.
  /// </summary>
  public class JobEditContainer : ControlFormContainer
  {
    public DockPanel dockPanel;
    public ToolStrip botStrip;
    public ToolStripProgressBar progressBar;

    public JobEditContainer(interfaceOptions guiopts)
    {
      dockPanel = new DockPanel();
      dockPanel.Dock = DockStyle.Fill;
      dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
      dockPanel.Theme = new VS2015LightTheme();
      progressBar = new ToolStripProgressBar();
      botStrip = new ToolStrip(progressBar);
      botStrip.Dock = DockStyle.Bottom;
      botStrip.GripStyle = ToolStripGripStyle.Hidden;
      Controls.Add(dockPanel);
      Controls.Add(botStrip);
    }
  }
}
