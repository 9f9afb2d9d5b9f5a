/*
 * Orders list view rows by the text of one column, in the given order; cells that both read as
 * numbers compare as numbers, so 9 comes before 10. With SortOrder.None rows keep their order: they
 * compare by their index, as Mono's sort does not keep equal rows in place.
 */
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace BeldeNiaApp
{
	public class ListViewColumnSorter : IComparer
	{
		public int SortColumn = 0;
		public SortOrder Order = SortOrder.None;

		public int Compare(object x, object y)
		{
			if (Order == SortOrder.None)
			{
				return ((ListViewItem)x).Index.CompareTo(((ListViewItem)y).Index);
			}
			string a = ((ListViewItem)x).SubItems[SortColumn].Text;
			string b = ((ListViewItem)y).SubItems[SortColumn].Text;
			double da, db;
			int result;
			if (double.TryParse(a, NumberStyles.Float, CultureInfo.CurrentCulture, out da) && double.TryParse(b, NumberStyles.Float, CultureInfo.CurrentCulture, out db))
			{
				result = da.CompareTo(db);
			}
			else
			{
				result = string.Compare(a, b, true, CultureInfo.CurrentCulture);
			}
			return Order == SortOrder.Ascending ? result : -result;
		}
	}
}
