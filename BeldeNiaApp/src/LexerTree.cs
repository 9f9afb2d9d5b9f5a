/*
 * Dockable pane with the tree of lexer entries and their links; its image list holds the
 * entries' colour squares. The pane stays open.
 */
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BeldeNiaApp
{
	public class LexerTree : DockContent
	{
		public CustomTreeView treeView;

		public LexerTree()
		{
			treeView = new CustomTreeView();
			treeView.Dock = DockStyle.Fill;
			treeView.HideSelection = false;
			treeView.ImageList = new ImageList();
			treeView.ImageList.ColorDepth = ColorDepth.Depth32Bit;
			treeView.ImageList.ImageSize = new Size(16, 16);
			Controls.Add(treeView);
			CloseButton = false;
			CloseButtonVisible = false;
		}
	}
}
