/*
 * Dockable pane holding the property grid for the selected tool; its close button is disabled and
 * hidden, so it stays open.
 */
namespace BeldeNiaApp
{
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class ToolProperties : DockContent
    {
        public PropertyGrid propertyGrid;
        public ToolProperties()
        {
            InitializeComponent();

            this.CloseButton = false;
            this.CloseButtonVisible = false;
        }
    }
}
