/*
 * Dockable 3D view of the tool editor: the Job3D panel with its own ncView options, showing one
 * tool alone.
 */
using BeldeNia;
using BeldeNia.View;

namespace BeldeNiaApp
{
	public class Tool3D : Job3D
	{
		public Tool3D(interfaceOptions guiopts, string key) : base(new ncViewOptions(), guiopts, key)
		{
			view.SetView(ncView.StandardView.Iso1);
		}

		/// <summary>
		/// Shows the tool alone; null clears the view.
		/// </summary>
		public void PlotTool(ncTool tool)
		{
			view.LoadTool(tool);
		}
	}
}
