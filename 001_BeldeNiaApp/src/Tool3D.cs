/*
 * Dockable 3D view of the tool editor: a GLControl with its own ncView that shows one tool alone,
 * with the mouse buttons of interfaceOptions for pan, rotate and zoom, as Job3D does.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BeldeNia;
using BeldeNia.View;

namespace BeldeNiaApp
{
	public class Tool3D : DockContent
	{
		public ncView view;
		OpenTK.GLControl glControl;

		/// <summary>
		/// Anchor of the current drag; the view receives it by reference during pan and rotate.
		/// </summary>
		int DownMouseX = 0, DownMouseY = 0;

		public Tool3D(interfaceOptions guiopts, string key)
		{
			CloseButton = false;
			CloseButtonVisible = false;
			glControl = new OpenTK.GLControl();
			glControl.BackColor = System.Drawing.Color.Black;
			glControl.Dock = DockStyle.Fill;
			Controls.Add(glControl);

			view = new ncView(new ncViewOptions(), key);
			view.SetView(ncView.StandardView.Iso1);
			IniEventsView(guiopts);
		}

		/// <summary>
		/// Shows the tool alone; null clears the view.
		/// </summary>
		public void PLotTool(ncTool tool)
		{
			view.LoadTool(tool);
		}

		private void IniEventsView(interfaceOptions guiopts)
		{
			glControl.Resize += (s, ea) => view.ViewChangeSize(glControl.Width, glControl.Height);
			glControl.Load += (s, ea) => view.ViewPortLoad(glControl.Width, glControl.Height);
			glControl.Paint += (s, ea) => {
				view.ViewPortPaint();
				glControl.SwapBuffers();
			};
			glControl.MouseDown += (s, ea) => {
				DownMouseX = ea.X;
				DownMouseY = ea.Y;
			};
			glControl.MouseWheel += (s, ea) => view.WheelZoom(ea.X, ea.Y, guiopts.invertedWheel ? -ea.Delta : ea.Delta);
			glControl.MouseMove += (s, ea) => {
				if (ea.Button == guiopts.panButton)
				{
					view.MousePan(ref DownMouseX, ref DownMouseY, ea.X - DownMouseX, ea.Y - DownMouseY);
				}
				else if (ea.Button == guiopts.rotButton)
				{
					view.MouseRotate(ref DownMouseX, ref DownMouseY, ea.X - DownMouseX, ea.Y - DownMouseY);
				}
			};
			glControl.MouseDoubleClick += (s, ea) => view.Recenter();
			view.Refresh += (s, ea) => glControl.Invalidate();
		}
	}
}
