/*
 * List view of the tool list, double-buffered so that recolouring rows does not flicker.
 */
using System.Windows.Forms;

namespace BeldeNiaApp
{
	public class CustomListView : ListView
	{
		public CustomListView()
		{
			DoubleBuffered = true;
		}
	}
}
