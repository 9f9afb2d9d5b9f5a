using BeldeNia;
using System.Windows.Forms;

namespace BeldeNiaApp
{
  /// <summary>
  /// Docked list of the open files with their name, load status, progress and machine; each row
  /// is keyed by the file's full name.
  /// </summary>
  public class JobList : ControlFormContainer
  {
    public ListView listView;

    public JobList()
    {
      listView = new ListView();
      listView.Dock = DockStyle.Fill;
      listView.View = View.Details;
      listView.FullRowSelect = true;
      listView.MultiSelect = false;
      listView.HideSelection = false;
      listView.Columns.Add(string.Empty, 150);
      listView.Columns.Add(string.Empty, 90);
      listView.Columns.Add(string.Empty, 60);
      listView.Columns.Add(string.Empty, 100);
      Controls.Add(listView);
    }

    public void AddJob(ncJob job)
    {
      ListViewItem item = new ListViewItem(new string[] { System.IO.Path.GetFileName(job.FileName),
        job.State.ToString().ToUpper(), string.Empty, string.Empty });
      item.Name = job.FileName;
      listView.Items.Add(item);
    }

    public void RemoveJob(string filename)
    {
      listView.Items.RemoveByKey(filename);
    }
  }
}
