using BeldeNia;
using System;
using System.Windows.Forms;

namespace BeldeNiaApp
{
  /// <summary>
  /// Docked panel with the selected move's line, type, tool, feed, position, angles and time.
  /// </summary>
  public class JobProperties : ControlFormContainer
  {
    private ListView listView;

    public JobProperties()
    {
      listView = new ListView();
      listView.Dock = DockStyle.Fill;
      listView.View = View.Details;
      listView.HeaderStyle = ColumnHeaderStyle.None;
      listView.FullRowSelect = true;
      listView.Columns.Add(string.Empty, 60);
      listView.Columns.Add(string.Empty, 150);
      foreach (string name in new string[] { "Line", "Type", "Tool", "Feed", "X", "Y", "Z", "A", "B", "C", "Time" })
      {
        listView.Items.Add(new ListViewItem(new string[] { name, string.Empty }));
      }
      Controls.Add(listView);
    }

    /// <summary>
    /// Shows the move at the position xyz with the angles abc (A, B, C in X, Y, Z).
    /// </summary>
    public void SelectMove(ncMove move, ncCoord xyz, ncCoord abc)
    {
      if (xyz == null) xyz = move.P;
      string[] values = { (move.Line + 1).ToString(), move.Type.ToString(), move.ToolNb.ToString(), move.F.ToString("0.###"),
        xyz.X.ToString("0.###"), xyz.Y.ToString("0.###"), xyz.Z.ToString("0.###"),
        abc.X.ToString("0.###"), abc.Y.ToString("0.###"), abc.Z.ToString("0.###"),
        TimeSpan.FromMinutes(move.ProgressTime).ToString(@"hh\:mm\:ss\.ff") };
      listView.BeginUpdate();
      for (int i = 0; i < values.Length; i++)
      {
        listView.Items[i].SubItems[1].Text = values[i];
      }
      listView.EndUpdate();
    }
  }
}
