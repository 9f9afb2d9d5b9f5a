/*
 * Loads and saves the user's settings as XML, wires the events of the form, the job list and the
 * 3D view, and colours the editor. It also builds the editor menu, asks for machine and tool
 * database ids, and saves or closes files. DeSerializeAll reads the machines, tool databases and
 * options; the FormClosing handler writes them back with SerializeAll, but only once every job has
 * closed. Worker threads leave reports in jobListUpdt, and a 100 ms timer copies them into the job
 * list on the UI thread.
 */
using BeldeNia;
using BeldeNia.View;
using ScintillaNET;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace BeldeNiaApp
{
  /// <summary>
  /// Which ids the dialog of GetIdsFromDialog asks for.
  /// </summary>
  public enum IdDialogType { All, Machine, ToolDb }

  public partial class BeldeNiaGUI
  {
    /// <summary>
    /// Folder of the user's settings: machines, tool databases, interface and view options.
    /// </summary>
    private static string settingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BeldeNia");

    //Settings
    private void DeSerializeAll(ref int machid, ref int dbtid)
    {
      // A missing file makes DeSerialize return null, so ?? keeps the value the field already
      // holds.
      machines = (List<ncMachine>)DeSerialize(typeof(List<ncMachine>), "machines.xml") ?? machines;
      toolDbs = (List<List<ncTool>>)DeSerialize(typeof(List<List<ncTool>>), "tooldbs.xml") ?? toolDbs;
      guiOpts = (interfaceOptions)DeSerialize(typeof(interfaceOptions), "options.xml") ?? guiOpts;
      viewOpts = (ncViewOptions)DeSerialize(typeof(ncViewOptions), "viewoptions.xml") ?? viewOpts;
      // These come from options.xml, or from the guiOpts already held when that file is missing.
      machid = guiOpts.machId;
      dbtid = guiOpts.dbtId;
      //Panes: editor and file list on the left, properties on the right
      jobEditContainer.Show(dockPanel, DockState.DockLeft);
      // The file list docks inside the editor container's pane, below it, and takes a quarter of
      // it.
      jobList.Show(jobEditContainer.Pane, DockAlignment.Bottom, 0.25);
      jobProperties.Show(dockPanel, DockState.DockRight);
    }
    private object DeSerialize(Type type, string file)
    {
      // Path.Combine returns file unchanged when it is a rooted path, so Import can pass the full
      // path chosen in its dialog.
      string path = Path.Combine(settingsFolder, file);
      if (!File.Exists(path))
      {
        // Callers read null as "keep the current value" or "nothing imported".
        return null;
      }
      using (XmlReader reader = XmlReader.Create(path))
      {
        return new XmlSerializer(type).Deserialize(reader);
      }
    }
    private void SerializeAll()
    {
      // A minimized window is stored as Normal, so the next start never opens minimized.
      guiOpts.windowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
      // Size and location are stored only in the Normal state, so a maximized window keeps its
      // last normal bounds for the next start.
      if (WindowState == FormWindowState.Normal)
      {
        guiOpts.windowSize = Size;
        guiOpts.windowLocation = Location;
      }
      // Ensures the folder exists before the first write; it does nothing if the folder is already
      // there.
      Directory.CreateDirectory(settingsFolder);
      Serialize(machines, "machines.xml");
      Serialize(toolDbs, "tooldbs.xml");
      Serialize(guiOpts, "options.xml");
      Serialize(viewOpts, "viewoptions.xml");
    }
    private void Serialize(object o, string file)
    {
      //Line ends are kept as they are (lexer patterns)
      XmlWriterSettings settings = new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize };
      // As in DeSerialize, a rooted file (from Export) is written where the dialog pointed, not in
      // the settings folder.
      using (XmlWriter writer = XmlWriter.Create(Path.Combine(settingsFolder, file), settings))
      {
        // The serializer uses the runtime type of o, so the same method writes any of the four
        // settings objects or an exported machine or tool list.
        new XmlSerializer(o.GetType()).Serialize(writer, o);
      }
    }

    //Events
    private void IniEventsForm()
    {
      //The selection (BeginInvoke) needs the window's handle while the constructor runs
      CreateHandle();
      WindowState = guiOpts.windowState;
      Size = guiOpts.windowSize;
      Location = guiOpts.windowLocation;
      jobList.listView.Columns[0].Text = language.Items["NAME"];
      jobList.listView.Columns[1].Text = language.Items["LOAD_STATUS"];
      jobList.listView.Columns[2].Text = language.Items["PROGRESS"];
      jobList.listView.Columns[3].Text = language.Items["MACHINE"];
      jobList.listView.MouseClick += (s, ea) =>
      {
        // Item names are the jobs' file names; clicking the current job's own item does not select
        // it again.
        if (jobList.listView.SelectedItems.Count > 0 && jobList.listView.SelectedItems[0].Name != curJob.jobNc.FileName)
        {
          SelectJob(jobList.listView.SelectedItems[0].Name);
        }
      };
      FormClosing += (s, ea) =>
      {
        // The current job's machine and tool database ids are read before FileCloseAll closes the
        // editors, and are stored as the defaults for the next start.
        int machid = curJob.machId;
        int dbtid = curJob.dbtId;
        appClose = true;
        FileCloseAll();
        // If any job is still open after close-all, closing is cancelled, appClose is reset and
        // nothing is saved.
        if (jobs.Any())
        {
          appClose = false;
          ea.Cancel = true;
          return;
        }
        guiOpts.machId = machid;
        guiOpts.dbtId = dbtid;
        SerializeAll();
      };
      //Reports of the jobs' threads reach the list on the UI thread
      Timer reportTimer = new Timer(components);
      reportTimer.Interval = 100;
      reportTimer.Tick += (s, ea) => UpdateJobList();
      reportTimer.Start();
    }
    private void UpdateJobList()
    {
      // jobListUpdt is shared with the job threads, so it is read and emptied under its lock.
      lock (jobListUpdt)
      {
        // The keys are copied because entries are removed inside the loop.
        foreach (string filename in jobListUpdt.Keys.ToList())
        {
          ListViewItem item = jobList.listView.Items[filename];
          if (item == null)
          {
            // A report whose file has no list item is skipped without being removed, so it stays
            // in the dictionary.
            continue;
          }
          string[] report = jobListUpdt[filename];
          // Column 0 holds the file name and is never overwritten; report[i] goes to subitem i.
          for (int i = 1; i < report.Length; i++)
          {
            item.SubItems[i].Text = report[i];
          }
          int progress;
          // Column 2 holds the progress, such as "42%": the % is trimmed, and 42 is clamped to
          // 0..100 for the progress bar, but only for the current job.
          if (curJob != null && curJob.jobNc.FileName == filename && int.TryParse(report[2].TrimEnd('%'), out progress))
          {
            jobEditContainer.progressBar.Value = Math.Max(0, Math.Min(100, progress));
          }
          jobListUpdt.Remove(filename);
        }
      }
    }
    private void IniEventsView()
    {
      trackBar.Scroll += (s, ea) =>
      {
        // The track bar's value indexes the move list; a value outside it selects nothing.
        if (trackBar.Value >= 0 && trackBar.Value < curJob.jobNc.MoveList.Count)
        {
          SelectMove(curJob.jobNc.MoveList[trackBar.Value], curMachine.Kin);
        }
      };
      job3D.view.MoveSelected += (s, ea) => SelectMove(ea.Move, curMachine.Kin);
    }

    //Scintilla
    /// <summary>
    /// Colours the editor's visible lines with the current machine's lexer: entry id gets style 50 + id.
    /// </summary>
    private void StyleVisible()
    {
      Scintilla scintilla = curJob.jobEdit.scintilla;
      ncLexer lexer = curMachine.Lexer;
      for (int id = 0; id < lexer.LexerEntries.Count; id++)
      {
        // Each lexer entry id gets style 50 + id, with the font, size, weight and background of
        // style 32, Scintilla's default style, and its own colour.
        scintilla.Styles[50 + id].Font = scintilla.Styles[32].Font;
        scintilla.Styles[50 + id].Bold = scintilla.Styles[32].Bold;
        scintilla.Styles[50 + id].Size = scintilla.Styles[32].Size;
        scintilla.Styles[50 + id].BackColor = scintilla.Styles[32].BackColor;
        scintilla.Styles[50 + id].ForeColor = lexer.LexerEntries[id].Color;
      }
      int firstLine = scintilla.FirstVisibleLine;
      // The last line is clamped to the document's last line when the screen reaches past the end.
      int lastLine = Math.Min(firstLine + scintilla.LinesOnScreen, scintilla.Lines.Count - 1);
      // Styling starts once, at the first visible line; each SetStyling continues where the
      // previous one ended.
      scintilla.StartStyling(scintilla.Lines[firstLine].Position);
      for (int line = firstLine; line <= lastLine; line++)
      {
        // Each line's runs need to cover its whole text, line end included, for the next line to
        // start at its own position.
        int[,] styleTable = lexer.GetLineStyleTable(scintilla.Lines[line].Text);
        for (int k = 0; k < styleTable.GetLength(0); k++)
        {
          // Row k gives a run length in column 1 and an entry id in column 2; a negative id falls
          // back to style 32. For example, the row (?, 3, 2) styles 3 characters with style 52.
          scintilla.SetStyling(styleTable[k, 1], styleTable[k, 2] >= 0 ? 50 + styleTable[k, 2] : 32);
        }
      }
    }
    private ContextMenuStrip IniContextMenuStrip()
    {
      ContextMenuStrip menu = new ContextMenuStrip();
      // SourceControl is read at click time, so one menu serves every editor it is attached to and
      // acts on the one that opened it.
      Func<Scintilla> editor = () => (Scintilla)menu.SourceControl;
      menu.Items.Add(language.Items["UNDO"], null, (s, ea) => editor().Undo());
      menu.Items.Add(language.Items["REDO"], null, (s, ea) => editor().Redo());
      menu.Items.Add(new ToolStripSeparator());
      menu.Items.Add(language.Items["CUT"], null, (s, ea) => editor().Cut());
      menu.Items.Add(language.Items["COPY"], null, (s, ea) => editor().Copy());
      menu.Items.Add(language.Items["PASTE"], null, (s, ea) => editor().Paste());
      menu.Items.Add(new ToolStripSeparator());
      menu.Items.Add(language.Items["SELECT_ALL"], null, (s, ea) => editor().SelectAll());
      return menu;
    }

    //Jobs
    /// <summary>
    /// True while a job is being parsed or computed: new jobs then wait in the queue.
    /// </summary>
    private bool IsAnyJobProcessing()
    {
      return jobs.Any(x => x.jobNc.State == ncJob.LoadState.PARSING || x.jobNc.State == ncJob.LoadState.COMPUTING);
    }
    /// <summary>
    /// The machine and tool database combo boxes show the current job's.
    /// </summary>
    private void UpdateStripMenu()
    {
      // Setting SelectedIndex raises the combo boxes' change handlers, which do nothing when the
      // index already equals the current job's id.
      machComboBox.Items.Clear();
      machComboBox.Items.AddRange(machines.Select(x => x.Name).ToArray());
      machComboBox.SelectedIndex = curJob.machId;
      toolDBComboBox.Items.Clear();
      for (int i = 0; i < toolDbs.Count; i++)
      {
        // Tool databases are listed from 1 while their ids start at 0: id 0 shows as "TOOLDB 1".
        toolDBComboBox.Items.Add(language.Items["TOOLDB"] + " " + (i + 1).ToString());
      }
      toolDBComboBox.SelectedIndex = curJob.dbtId;
    }
    /// <summary>
    /// Asks which machine (ids[0]) and tool database (ids[1]) the file uses; with a single
    /// machine and tool database there is nothing to ask.
    /// </summary>
    private void GetIdsFromDialog(string name, ref int[] ids, IdDialogType type)
    {
      if (machines.Count < 2 && toolDbs.Count < 2)
      {
        // ids keep their values only when there are fewer than two machines and fewer than two
        // tool databases.
        return;
      }
      using (Form dialog = new Form())
      {
        dialog.Text = name;
        dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
        dialog.StartPosition = FormStartPosition.CenterParent;
        dialog.MinimizeBox = false;
        dialog.MaximizeBox = false;
        dialog.ShowInTaskbar = false;
        dialog.ClientSize = new System.Drawing.Size(330, 105);
        ComboBox machBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 120, Top = 10, Width = 200 };
        machBox.Items.AddRange(machines.Select(x => x.Name).ToArray());
        // ids[0] and ids[1] must be valid indexes into the machines and tool databases.
        machBox.SelectedIndex = ids[0];
        // ToolDb locks the machine box and Machine locks the tool database box; All leaves both
        // open.
        machBox.Enabled = type != IdDialogType.ToolDb;
        ComboBox dbtBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 120, Top = 40, Width = 200 };
        for (int i = 0; i < toolDbs.Count; i++)
        {
          dbtBox.Items.Add(language.Items["TOOLDB"] + " " + (i + 1).ToString());
        }
        dbtBox.SelectedIndex = ids[1];
        dbtBox.Enabled = type != IdDialogType.Machine;
        Button okButton = new Button { Text = language.Items["APPLY"], DialogResult = DialogResult.OK, Left = 220, Top = 72, Width = 100 };
        dialog.AcceptButton = okButton;
        dialog.Controls.AddRange(new Control[] { new Label { Text = language.Items["MACHINE"], Left = 10, Top = 13, Width = 105 }, machBox,
          new Label { Text = language.Items["TOOLDB"], Left = 10, Top = 43, Width = 105 }, dbtBox, okButton });
        // Closing the dialog without Apply leaves ids unchanged.
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          ids[0] = machBox.SelectedIndex;
          ids[1] = dbtBox.SelectedIndex;
        }
      }
    }

    //Files
    private void FileCloseAll()
    {
      // A copy of jobs is walked so the loop survives jobs changing as editors close.
      foreach (jobGUI job in jobs.ToList())
      {
        job.jobEdit.Close();
      }
    }
    /// <summary>
    /// Saves the current file; a file that is not on disk yet (a new one) goes to save as.
    /// </summary>
    private void FileSave()
    {
      if (!File.Exists(curJob.jobNc.FileName))
      {
        FileSaveAs();
        return;
      }
      // Only the file and the modified flag change; jobNc.Text is not updated here.
      File.WriteAllText(curJob.jobNc.FileName, curJob.jobEdit.scintilla.Text);
      curJob.jobEdit.isModified = false;
    }
    private void FileSaveAs()
    {
      using (SaveFileDialog dialog = new SaveFileDialog())
      {
        dialog.Title = language.Items["SAVE_AS"];
        dialog.FileName = Path.GetFileName(curJob.jobNc.FileName);
        dialog.Filter = "NC (*.nc)|*.nc|*.*|*.*";
        if (dialog.ShowDialog(this) != DialogResult.OK)
        {
          return;
        }
        File.WriteAllText(dialog.FileName, curJob.jobEdit.scintilla.Text);
        // The list item is keyed by file name, so it is renamed; otherwise UpdateJobList and click
        // selection would no longer find it.
        ListViewItem item = jobList.listView.Items[curJob.jobNc.FileName];
        item.Name = dialog.FileName;
        item.Text = Path.GetFileName(dialog.FileName);
        curJob.jobNc.FileName = dialog.FileName;
        curJob.jobEdit.Name = dialog.FileName;
        curJob.jobEdit.Text = Path.GetFileName(dialog.FileName);
        curJob.jobEdit.isModified = false;
      }
    }
  }
}
