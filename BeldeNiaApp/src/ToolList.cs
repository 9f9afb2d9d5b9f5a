/*
 * Dockable pane holding the tool list view; its close button is disabled and hidden, so the pane
 * stays open.
 */
namespace BeldeNiaApp
{
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class ToolList : DockContent
    {
        public CustomListView listView;

        public ToolList()
        {
            InitializeComponent();

            this.CloseButton = false;
            this.CloseButtonVisible = false;
        }
    }
}
