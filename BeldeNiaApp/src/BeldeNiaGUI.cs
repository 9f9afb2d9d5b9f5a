/*
 * Main form of an NC program viewer and editor. It keeps three lists: open jobs, machines and tool
 * databases, and each job points at a machine and a tool database by index. The constructor builds
 * the dock windows and restores saved state through DeSerializeAll. It then makes sure one machine
 * and one tool database exist, shows the 3D view, adds an empty job and opens the files it was
 * given. AddJob starts a job only when none is processing, and the end or kill of any job starts
 * the first job still in QUEUE state. jobId marks the current job: SelectJob moves it and syncs
 * the trackbar, editor, 3D view and job list, while SelectMove sends a chosen move to the view,
 * the properties and the editor.
 */
using BeldeNia;
using BeldeNia.View;
using ScintillaNET;
using ScintillaNET_FindReplaceDialog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using DockPanel = WeifenLuo.WinFormsUI.Docking.DockPanel;

namespace BeldeNiaApp
{
  public partial class BeldeNiaGUI : Form
  {
    /// <summary>
    /// Open jobs in list order; jobId, RemoveJob and SelectJob all index into this list, and a
    /// job's file name doubles as its key and as its editor's Name.
    /// </summary>
    private List<jobGUI> jobs = null;
    private List<ncMachine> machines = null;
    /// <summary>
    /// Each inner list is one tool database; a job refers to one by its dbtId.
    /// </summary>
    private List<List<ncTool>> toolDbs = null;
    private JobList jobList = null;
    private Job3D job3D = null;
    private JobEditContainer jobEditContainer = null;
    private JobProperties jobProperties = null;
    private ncViewOptions viewOpts = new ncViewOptions();
    private interfaceOptions guiOpts = new interfaceOptions();
    private FindReplace findReplace = null;
    /// <summary>
    /// Starts at -1 so curJob is null until the constructor sets it to 0 just before adding the
    /// first job.
    /// </summary>
    private int jobId = -1;
    /// <summary>
    /// While true, RemoveJob neither adds a replacement empty job nor reselects.
    /// </summary>
    private bool appClose = false;
    /// <summary>
    /// Set while the UpdateUI handler restyles the editor, so that step is not entered again before
    /// it finishes.
    /// </summary>
    private bool styling = false;
    /// <summary>
    /// While true, moving the caret in the editor does not select a move; SelectJob clears it.
    /// </summary>
    private bool simu = false;
    private double simuSpeed = 1.0;
    /// <summary>
    /// Last report per file name, four columns: blank, load state, progress percent and machine
    /// name. It is written under a lock because progress events come from worker threads.
    /// </summary>
    private Dictionary<string, string[]> jobListUpdt = new Dictionary<string, string[]>();
    //
    private jobGUI curJob
    {
      get
      {
        // Yields null whenever jobId is outside the list, e.g. -1 before the first job.
        if (jobId >= 0 & jobId < jobs.Count)
        {
          return jobs[jobId];
        }
        else return null;
      }
    }
    private ncMachine curMachine
    {
      // Null when there is no current job or its machId is outside the machine list.
      get
      {
        if (curJob == null)
        {
          return null;
        }
        else if (curJob.machId >= 0 & curJob.machId < machines.Count)
        {
          return machines[curJob.machId];
        }
        else return null;
      }
    }
    private List<ncTool> curToolDb
    {
      get
      {
        if (curJob == null)
        {
          return null;
        }
        else if (curJob.dbtId >= 0 & curJob.dbtId < toolDbs.Count)
        {
          return toolDbs[curJob.dbtId];
        }
        else return null;
      }
      // Replaces the whole tool list stored at the current job's dbtId; with no current job or an
      // invalid index the assignment is dropped.
      set
      {
        if (curJob == null)
        {
          return;
        }
        else if (curJob.dbtId >= 0 & curJob.dbtId < toolDbs.Count)
        {
          toolDbs[curJob.dbtId] = value;
        }
      }
    }
    //
    //Languages
    private Language language = new Language();
    /// <summary>
    /// Passed to the Job3D constructor.
    /// </summary>
    private string Key = @"YOUR_LICENSE_KEY";

    private System.ComponentModel.IContainer components = null;
    private TrackBar trackBar;
    private Ribbon Ribbon;
    private RibbonTab fileTab;
    private RibbonTab viewTab;
    private RibbonTab machiningTab;
    private RibbonPanel filePanel;
    private RibbonPanel editPanel;
    private RibbonPanel aboutPanel;
    private RibbonPanel simuPanel;
    private RibbonPanel viewPanel;
    private RibbonPanel showHidePanel;
    private RibbonPanel machPanel;
    private RibbonButton newButton;
    private RibbonButton openButton;
    private RibbonButton saveButton;
    private RibbonSeparator ribbonSeparator1;
    private RibbonButton saveAsButton;
    private RibbonButton saveAllButton;
    private RibbonSeparator ribbonSeparator2;
    private RibbonButton closeButton;
    private RibbonButton closeAllButton;
    private RibbonSeparator ribbonSeparator3;
    private RibbonButton reprocessButton;
    private RibbonButton reloadButton;
    private RibbonButton killButton;
    private RibbonButton undoButton;
    private RibbonButton redoButton;
    private RibbonSeparator ribbonSeparator4;
    private RibbonButton copyButton;
    private RibbonButton cutButton;
    private RibbonButton pasteButton;
    private RibbonSeparator ribbonSeparator5;
    private RibbonButton findReplaceButton;
    private RibbonButton aboutButton;
    private RibbonItemGroup ribbonItemGroup1;
    private RibbonButton play1Button;
    private RibbonButton play2Button;
    private RibbonButton play4Button;
    private RibbonButton play8Button;
    private RibbonButton stopButton;
    private RibbonButton rewindButton;
    private RibbonItemGroup ribbonItemGroup2;
    private RibbonButton prevToolButton;
    private RibbonButton nextToolButton;
    private RibbonButton prevMoveButton;
    private RibbonButton nextMoveButton;
    private RibbonButton prevRapidButton;
    private RibbonButton nextRapidButton;
    private RibbonButton recenterViewButton;
    private RibbonSeparator ribbonSeparator6;
    private RibbonItemGroup ribbonItemGroup3;
    private RibbonButton XYviewButton;
    private RibbonButton YZviewButton;
    private RibbonButton XZviewButton;
    private RibbonButton flipViewButton;
    private RibbonItemGroup ribbonItemGroup4;
    private RibbonButton XYZview1Button;
    private RibbonButton XYZview2Button;
    private RibbonButton XYZview3Button;
    private RibbonButton XYZview4Button;
    private RibbonSeparator ribbonSeparator7;
    private RibbonItemGroup ribbonItemGroup5;
    private RibbonButton roll0Button;
    private RibbonButton roll90Button;
    private RibbonItemGroup ribbonItemGroup6;
    private RibbonButton roll180Button;
    private RibbonButton roll270Button;
    private RibbonItemGroup ribbonItemGroup7;
    private RibbonButton showKinButton;
    private RibbonButton showToolButton;
    private RibbonButton showRapidsButton;
    private RibbonButton showPartsButton;
    private RibbonItemGroup ribbonItemGroup8;
    private RibbonButton showRefButton;
    private RibbonButton showAxisButton;
    private RibbonButton showStockButton;
    private RibbonPanel partsPanel;
    private RibbonButton addPartButton;
    private RibbonButton removePartsButton;
    private RibbonPanel viewOptsPanel;
    private RibbonButton viewOptsButton;
    private RibbonComboBox machComboBox;
    private RibbonSeparator ribbonSeparator8;
    private RibbonItemGroup ribbonItemGroup9;
    private RibbonButton addMachButton;
    private RibbonButton delMachButton;
    private RibbonItemGroup ribbonItemGroup10;
    private RibbonButton exportMachButton;
    private RibbonButton importMachButton;
    private RibbonPanel toolDBPanel;
    private RibbonComboBox toolDBComboBox;
    private RibbonSeparator ribbonSeparator9;
    private RibbonItemGroup ribbonItemGroup11;
    private RibbonButton addToolDBButton;
    private RibbonButton delToolDBButton;
    private RibbonItemGroup ribbonItemGroup12;
    private RibbonButton importToolDBButton;
    private RibbonButton exportToolDBButton;
    private RibbonButton toolsEditButton;
    private RibbonSeparator ribbonSeparator10;
    private RibbonPanel settingsPanel;
    private RibbonButton machEditButton;
    private RibbonSeparator ribbonSeparator11;
    private RibbonButton lexerEditButton;
    private RibbonButton kinEditButton;
    private RibbonSeparator ribbonSeparator12;
    private RibbonButton toolLockButton;
    private DockPanel dockPanel;

    public BeldeNiaGUI(string[] files)
    {
      InitializeComponent();
      Text = "BeldeNia V2";
      Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "RSC/icon.ico");
      //Setting structure
      jobs = new List<jobGUI>();
      machines = new List<ncMachine>();
      toolDbs = new List<List<ncTool>>();
      //Interface items
      findReplace = new FindReplace();
      dockPanel.Theme = new VS2015LightTheme();
      dockPanel.UpdateDockWindowZOrder(DockStyle.Left, true);
      jobEditContainer = new JobEditContainer(guiOpts);
      jobEditContainer.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
      jobProperties = new JobProperties();
      jobProperties.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
      jobList = new JobList();
      jobList.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
      //Deserialization
      int machid = 0;
      int dbtid = 0;
      // Must run before guiOpts.singleFile is read below; machid and dbtid receive the saved
      // machine and tool database ids.
      DeSerializeAll(ref machid, ref dbtid);
      // Single-file mode hides the job list and shows one editor at a time; otherwise the
      // container's own strip and progress bar are hidden.
      if (guiOpts.singleFile)
      {
        jobList.Hide();
        jobEditContainer.dockPanel.DocumentStyle = DocumentStyle.DockingSdi;
      }
      else
      {
        jobEditContainer.botStrip.Visible = false;
        jobEditContainer.progressBar.Visible = false;
        jobList.Show();
      }
      //Forzado visibilidad
      viewOpts.ToolLock = false;

      //
      language.UpdateLanguage(guiOpts.language);
      jobEditContainer.Text = language.Items["EDITOR"];
      jobProperties.Text = language.Items["PROPERTIES"];
      jobList.Text = language.Items["FILE_LIST"];
      //Manejo de preferencias, siempre debe existir máquina y herramenta
      if (!machines.Any())
      {
        // Guarantees machines[0] exists, because a new job with no current job to copy from gets
        // machine index 0.
        ncMachine.WizardParams wizardParams = new ncMachine.WizardParams();
        wizardParams.Name = "ISO_GCODE";
        machines.Add(new ncMachine(wizardParams));
        machid = 0;
      }
      if (!toolDbs.Any())
      {
        // Builds 32 default tools, a cylindrical and a ball mill for each of 16 diameters. For dia
        // 10 the cylindrical mill gets 120, 0, 60, 60, 10, 5, 0, and the ball mill moves the 5
        // into the next slot. Channel values from Next(100, 255) fall in 100 to 254, so the
        // colours stay light.
        Random rnd = new Random();
        List<ncTool> defaultTools = new List<ncTool>();
        double[] diams = { 0.5, 1, 1.5, 2, 3, 4, 5, 6, 8, 10, 12, 14, 16, 20, 30, 40 };
        foreach (double dia in diams)
        {
          // dia.ToString() uses the current culture, so the name of the 0.5 tool depends on the
          // decimal separator.
          defaultTools.Add(new ncTool("CYL_MILL_D" + dia.ToString(), -1, System.Drawing.Color.FromArgb(rnd.Next(100, 255),
          rnd.Next(100, 255), rnd.Next(100, 255)), dia * 2 * 6, 0, dia * 6, dia * 6, dia, dia / 2, 0, 0, 0, dia, dia * 2 * 6, null));
        }
        foreach (double dia in diams)
        {
          defaultTools.Add(new ncTool("BALL_MILL_D" + dia.ToString(), -1, System.Drawing.Color.FromArgb(rnd.Next(100, 255),
          rnd.Next(100, 255), rnd.Next(100, 255)), dia * 2 * 6, 0, dia * 6, dia * 6, dia, 0, dia / 2, 0, 0, dia, dia * 2 * 6, null));
        }
        toolDbs.Add(defaultTools);
        dbtid = 0;
      }
      //3D view y eventos
      job3D = new Job3D(viewOpts, guiOpts, Key);
      job3D.DockAreas = DockAreas.Document;
      job3D.Show(dockPanel, DockState.Document);
      IniEventsForm();
      IniRibbon();
      IniEventsView();
      //Add first file
      jobId = 0;
      AddJob(new ncJob(), false);
      //Set IDs and update toolList
      curJob.machId = machid;
      curJob.dbtId = dbtid;
      // Refreshes the job's tool list from the saved database, then processes it again against the
      // saved machine.
      curJob.jobNc.UpdateToolList(curToolDb);
      curJob.jobNc.ProcessAsync(curMachine);
      //Load machine
      MachineChange(machid, true);
      // Runs after the empty job exists, so the first opened file can take that job's place (see
      // AddJob).
      LoadFiles(files.ToList());
    }

    //Jobs management
    private void AddJob(ncJob newjob, bool selectids = false)
    {
      // In single-file mode every document is closed first; if the current one is still modified
      // afterwards, the user declined to lose it and nothing is opened.
      if (guiOpts.singleFile)
      {
        if (curJob != null)
        {
          FileCloseAll();
          if (curJob.jobEdit.isModified)
          {
            return;
          }
        }
      }
      //Activate
      this.TopMost = true;
      this.Activate();
      this.TopMost = false;
      //Job edit for scintilla
      JobEdit jobedit;
      // An unnamed job gets the lowest free C:\NEW_FILE_k.nc. With _0 and _1 open it becomes _2.
      // On reaching k = 999 the loop stops and keeps _999.
      if (newjob.FileName == string.Empty)
      {
        int k = 0;
        newjob.FileName = @"C:\NEW_FILE_" + k.ToString() + ".nc";
        while (jobs.Find(x => x.jobNc.FileName == newjob.FileName) != null)
        {
          if (k == 999) break;
          k += 1;
          newjob.FileName = @"C:\NEW_FILE_" + k.ToString() + ".nc";
        }
      }
      else
      {
        // A named file that does not exist adds nothing; LoadFiles checks the list afterwards to
        // learn this.
        if (!System.IO.File.Exists(newjob.FileName))
        {
          return;
        }
      }
      jobedit = new JobEdit(newjob.FileName);
      jobedit.scintilla.ContextMenuStrip = IniContextMenuStrip();
      //Asign machine, if any
      int[] ids = new int[2];
      if (curJob != null)
      {
        ids[0] = curJob.machId;
        ids[1] = curJob.dbtId;
        if (selectids)
        {
          GetIdsFromDialog(System.IO.Path.GetFileName(jobedit.Name), ref ids, IdDialogType.All);
          if (ids[0] != jobs.Find(x => x.jobNc.FileName == curJob.jobNc.FileName).machId)
          {
            MachineChange(ids[0], false);
          }
        }
      }
      jobGUI jgui = new jobGUI(ids[0], ids[1], newjob, jobedit);
      // These handlers run on the job's worker thread, so they only record a report; the list view
      // is not touched here.
      jgui.jobNc.ReportProgressParsing += (js, jea) =>
      {
        JobListReport(jgui.jobNc.FileName, new string[] { string.Empty, ncJob.LoadState.PARSING.ToString().ToUpper(),
(jea.progress).ToString() + "%", machines[jgui.machId].Name});
      };
      jgui.jobNc.ReportProgressComputing += (js, jea) =>
      {
        JobListReport(jgui.jobNc.FileName, new string[] { string.Empty, ncJob.LoadState.COMPUTING.ToString().ToUpper(),
(jea.progress).ToString() + "%", machines[jgui.machId].Name});
      };
      // Ending a job marshals the UI refresh to the form thread and then starts the first queued
      // job, so queued jobs are processed one after another.
      jgui.jobNc.EndProcessing += (js, jea) =>
      {
        JobListReport(jgui.jobNc.FileName, new string[] { string.Empty, ncJob.LoadState.PROCESSED.ToString().ToUpper(),
"100%", machines[jgui.machId].Name});
        EndJobProcessing(jgui);
        foreach (jobGUI jx in jobs)
        {
          if (jx.jobNc.State == ncJob.LoadState.QUEUE)
          {
            jx.jobNc.ProcessAsync(machines[jx.machId]);
            break;
          }
        }
      };
      // A killed job hands over to the next queued job in the same way as a finished one.
      jgui.jobNc.ProcessKilled += (js, jea) =>
      {
        JobListReport(jgui.jobNc.FileName, new string[] { string.Empty, ncJob.LoadState.KILLED.ToString().ToUpper(),
"", machines[jgui.machId].Name});
        EndJobProcessing(jgui);
        foreach (jobGUI jx in jobs)
        {
          if (jx.jobNc.State == ncJob.LoadState.QUEUE)
          {
            jx.jobNc.ProcessAsync(machines[jx.machId]);
            break;
          }
        }
      };
      //Safe exit and select error
      jgui.jobEdit.FormClosing += (s, ea) =>
      {
        var sender = s as JobEdit;
        if (jgui.jobEdit.isModified)
        {
          DialogResult dr = System.Windows.Forms.MessageBox.Show(jgui.jobEdit.Text +
": " + language.Items["SAVE_CHANGES"] + " ?", jgui.jobEdit.Text, MessageBoxButtons.YesNoCancel);
          if (dr == DialogResult.Yes)
          {
            SelectJob(jgui.jobNc.FileName);
            FileSave();
          }
          else if (dr == DialogResult.Cancel)
          {
            ea.Cancel = true;
            return;
          }
        }
        RemoveJob(jobs.FindIndex(x => x.jobNc.FileName == sender.Name));
      };
      // Focusing an editor makes its job the current one.
      jgui.jobEdit.Enter += (s, ea) =>
      {
        if (curJob == null)
        {
          return;
        }
        var sender = s as JobEdit;
        if (curJob.jobNc.FileName != sender.Name)
        {
          SelectJob(sender.Name);
        }
      };
      // Runs only for the current job's editor.
      jgui.jobEdit.scintilla.UpdateUI += (s, ea) =>
      {
        if (jgui.jobEdit.Name != curJob.jobNc.FileName)
        {
          //Not update
        }
        else
        {
          // On the first visit the job's text is loaded and the undo buffer cleared so the load
          // cannot be undone. isModified is reset afterwards because the insertion has already set
          // it through InsertCheck.
          if (jgui.jobEdit.firstVisit)
          {
            jgui.jobEdit.scintilla.Text = jgui.jobNc.Text;
            jgui.jobEdit.scintilla.EmptyUndoBuffer();
            jgui.jobEdit.firstVisit = false;
            jgui.jobEdit.isModified = false;
          }
          if (!styling)
          {
            styling = true;
            SetCaret();
            SetMargins();
            if (!jgui.jobEdit.customExtension)
            {
              StyleVisible();
            }
            styling = false;
          }
          // A caret at the very start of the document selects no move.
          if (jgui.jobEdit.scintilla.CurrentLine == 0 & jgui.jobEdit.scintilla.CurrentPosition == 0)
          {
            return;
          }
          //Actualiza selección en objetos
          if (!simu)
          {
            // Takes the first move on the caret line. It reselects only when there is no valid
            // selection or the selected move is on another line, so a selection made elsewhere on
            // the same line stays.
            var move = curJob.jobNc.MoveList.Find(x => x.Line == jgui.jobEdit.scintilla.CurrentLine);
            if (job3D.view.SelId == -1 || job3D.view.SelId >= curJob.jobNc.MoveList.Count)
            {
              if (move != null)
              {
                SelectMove(move, curMachine.Kin);
              }
            }
            else if (curJob.jobNc.MoveList[job3D.view.SelId].Line != jgui.jobEdit.scintilla.CurrentLine)
            {
              if (move != null) SelectMove(move, curMachine.Kin);
            }
          }
        }
      };
      //Scintilla errors
      jgui.jobEdit.scintilla.InsertCheck += (s, ea) =>
      {
        jgui.jobEdit.isModified = true;
        //Remove weird characters
        ea.Text = new string(ea.Text.Where(c => !char.IsControl(c) | c == '\r' | c == '\n' | c == '\t').ToArray());
      };
      jgui.jobEdit.scintilla.BeforeDelete += (s, ea) =>
      {
        jgui.jobEdit.isModified = true;
      };
      //
      jgui.jobEdit.AllowEndUserDocking = false;
      jgui.jobEdit.DockAreas = DockAreas.Document;
      jgui.jobEdit.Show(jobEditContainer.dockPanel, DockState.Document);
      //
      JobListReport(jgui.jobNc.FileName, new string[] { string.Empty, ncJob.LoadState.QUEUE.ToString().ToUpper(),
        string.Empty, machines[jgui.machId].Name});
      // The job is first reported as queued; if another job is processing, it waits until an end
      // or kill handler picks it.
      if (!IsAnyJobProcessing())
      {
        jgui.jobNc.ProcessAsync(machines[jgui.machId]);
      }
      //
      if (jobs.Count() == 1)
      {
        // When the only open job is the untouched empty one, the new job is added and the empty
        // editor is closed. Its FormClosing handler then removes the empty job, so the first
        // opened file takes its place.
        if (curJob.jobEdit.scintilla.Text == string.Empty && curJob.jobNc.Text == string.Empty && !curJob.jobEdit.scintilla.CanUndo)
        {
          //siendo el primer elemento y estar vacío, no lo agrego
          jobs.Add(jgui);
          jobList.AddJob(jgui.jobNc);
          if (guiOpts.singleFile)
          {
            jobEditContainer.Text = System.IO.Path.GetFileName(jgui.jobNc.FileName);
          }
          curJob.jobEdit.Close();
          return;
        }
      }
      jobs.Add(jgui);
      jobList.AddJob(jgui.jobNc);
    }
    /// <summary>
    /// Reloads the job's tool list from its database and, if it is the current job, reselects it so
    /// the view and trackbar show the processed moves.
    /// </summary>
    private void EndJobProcessing(jobGUI job)
    {
      //The jobs' events come from their worker threads
      if (InvokeRequired)
      {
        BeginInvoke((MethodInvoker)(() => EndJobProcessing(job)));
        return;
      }
      job.jobNc.UpdateToolList(toolDbs[job.dbtId]);
      if (curJob.jobNc.FileName == job.jobNc.FileName)
      {
        SelectJob(job.jobNc.FileName);
      }
    }

    /// <summary>
    /// Keeps jobId on the same job when an earlier one is removed. With A, B, C open and C current
    /// (2), removing B gives jobId 1, still C. Removing a current C instead makes B current. Reads
    /// curJob before removal, so a current job must exist.
    /// </summary>
    private void RemoveJob(int id)
    {
      bool wasCurrent = false;
      if (jobId == id)
      {
        wasCurrent = true;
      }
      int oldMachId = curJob.machId;
      jobList.RemoveJob(jobs[id].jobNc.FileName);
      jobs.RemoveAt(id);
      if (id > jobId)
      {
        //mantengo joboutput
      }
      else
      {
        jobId -= 1;
      }
      if (jobId < 0)
      {
        jobId = 0;
      }
      // Outside application close the list is never left empty; a fresh empty job is added and
      // made current.
      if (!appClose)
      {
        if (!jobs.Any())
        {
          AddJob(new ncJob());
          jobId = jobs.Count() - 1;
        }
        // Only when the current job was removed is the new current one reselected, through
        // MachineChange if its machine differs.
        if (wasCurrent)
        {
          if (curJob.machId != oldMachId)
          {
            MachineChange(curJob.machId, true);
          }
          else
          {
            SelectJob(curJob.jobNc.FileName);
          }
        }
      }
    }
    /// <summary>
    /// An unknown name does nothing. A different machine is loaded without reselecting, because the
    /// rest of this method does the reselect.
    /// </summary>
    private void SelectJob(string name)
    {
      simu = false;
      if (jobs.Find(x => x.jobNc.FileName == name) != null)
      {
        var job2select = jobs.Find(x => x.jobNc.FileName == name);
        int mach2select = job2select.machId;
        if (curJob.machId != mach2select)
        {
          MachineChange(mach2select, false);
        }
        jobId = jobs.FindIndex(x => x.jobNc.FileName == name);
      }
      else
      {
        return;
      }
      //TrackBar
      this.trackBar.Maximum = curJob.jobNc.MoveList.Count() - 1;
      this.trackBar.Value = trackBar.Minimum;
      this.trackBar.LargeChange = trackBar.Maximum / 20;
      jobs.Find(x => x.jobNc.FileName == name).jobEdit.Show(jobEditContainer.dockPanel, DockState.Document);
      UpdateStripMenu();
      findReplace.Scintilla = curJob.jobEdit.scintilla;
      job3D.view.LoadJobAsync(curJob.jobNc, curMachine.Kin);
      // A new move built from the machine definition has an empty MoveGuid, so SelectMove takes
      // its reset branch.
      SelectMove(new ncMove(curMachine.Definition), curMachine.Kin, 1);

      // Shades every column of the current job's row grey and restores the list colour on all
      // other rows.
      foreach (ListViewItem lvitem in jobList.listView.Items)
      {
        for (int i = 0; i < lvitem.SubItems.Count; i++)
        {
          if (lvitem.Name == curJob.jobNc.FileName)
          {
            lvitem.Focused = true;
            lvitem.Selected = true;
            lvitem.SubItems[i].BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
          }
          else
          {
            lvitem.SubItems[i].BackColor = jobList.listView.BackColor;
          }
        }
      }
    }
    /// <summary>
    /// pos is the progress along the move from which GetPosFromProgress derives the XYZ and ABC
    /// coordinates. The properties, trackbar and editor updates are posted with BeginInvoke, so
    /// they run after the current handler.
    /// </summary>
    private void SelectMove(ncMove move, Kinematics kin = null, double pos = 1)
    {
      ncCoord xyz = new ncCoord(0, 0, 0), abc = new ncCoord(0, 0, 0);
      MoveUtilities.GetPosFromProgress(move, pos, ref xyz, ref abc);
      // The reset move shows its own P and A with progress 0.001. Its time is that progress times
      // the last move's ProgressTime over 100.
      if (move.MoveGuid == string.Empty)
      {
        job3D.view.SelectMove(move, xyz, abc, pos, kin);
        this.BeginInvoke((MethodInvoker)(() =>
        {
          //Define progress time
          if (curJob.jobNc.MoveList.Any())
          {
            move.Progress = 0.001;
            move.ProgressTime = move.Progress * curJob.jobNc.MoveList.Last().ProgressTime / 100;
          }
          jobProperties.SelectMove(move, move.P, move.A);
        }));
      }
      else if (job3D.view.SelGuid != move.MoveGuid | Math.Abs(job3D.view.SelPos - pos) > 1e-6)
      {
        job3D.view.SelectMove(move, xyz, abc, pos, kin);
        this.BeginInvoke((MethodInvoker)(() =>
        {
          try
          {
            jobProperties.SelectMove(move, xyz, abc);
            if (trackBar.Value != job3D.view.SelId)
            {
              trackBar.Value = job3D.view.SelId;
            }
            if (curJob.jobEdit.scintilla.CurrentLine != move.Line)
            {
              curJob.jobEdit.scintilla.Lines[move.Line].Goto();
            }
          }
          catch
          {
          }
        }));
      }
    }
    /// <summary>
    /// Called from worker threads; only the latest report per file is kept.
    /// </summary>
    private void JobListReport(string filename, string[] report)
    {
      lock (jobListUpdt)
      {
      if (!jobListUpdt.ContainsKey(filename))
      {
        jobListUpdt.Add(filename, null);
      }
      jobListUpdt[filename] = report;
      }
    }

    //Files
    private void LoadFiles(List<string> files)
    {
      bool first = true;
      foreach (string file in files)
      {
        if (string.Equals(System.IO.Path.GetExtension(file), ".stl", StringComparison.OrdinalIgnoreCase))
        {
          curJob.jobNc.PartList.Add(new ncPart(file, System.Drawing.Color.White, false, curMachine.Definition.PartPositioning));
          job3D.view.LoadParts(curJob.jobNc.PartList);
          job3D.view.Recenter();
        }
        else //nc file
        {
          if (!first)
          {
            if (guiOpts.singleFile)
            {
              return;
            }
          }
          if (jobs.Find(x => x.jobNc.FileName == file) == null)
          {
            AddJob(new ncJob(file), first);
            // When AddJob added nothing, first stays true, so the next file is still treated as
            // the first.
            if (jobs.Find(x => x.jobNc.FileName == file) == null) continue;
            if (first)
            {
              if (!guiOpts.singleFile)
              {
                jobId = jobs.FindIndex(x => x.jobNc.FileName == file);
              }
            }
            first = false;
          }
          else
          {
            // Asking for a single file that is already open only brings its editor forward.
            if (files.Count() == 1)
            {
              jobs.Find(x => x.jobEdit.Name == file).jobEdit.Show();
              return;
            }
          }
        }
      }
    }
    /// <summary>
    /// Loads the given machine's kinematics into the view. With selectjob set it also reselects the
    /// current job and resets the move selection with the current job's machine.
    /// </summary>
    private void MachineChange(int machid, bool selectjob)
    {
      job3D.view.LoadKin(machines[machid].Kin);
      job3D.view.Recenter();
      if (selectjob)
      {
        SelectJob(curJob.jobNc.FileName);
        SelectMove(new ncMove(curMachine.Definition), curMachine.Kin, 1);
      }
    }

    //Scintilla
    private void SetCaret()
    {
      //Update line caret
      curJob.jobEdit.scintilla.MarkerDeleteAll(5);
      // Marker 5 flags the caret line and the line above it.
      curJob.jobEdit.scintilla.Lines[curJob.jobEdit.scintilla.CurrentLine - 1].MarkerAdd(5);
      curJob.jobEdit.scintilla.Lines[curJob.jobEdit.scintilla.CurrentLine].MarkerAdd(5);
    }
    private void SetMargins()
    {
      int start = curJob.jobEdit.scintilla.FirstVisibleLine;
      int end = start + curJob.jobEdit.scintilla.LinesOnScreen;
      int widthNumbers = end.ToString().Count();
      curJob.jobEdit.scintilla.Margins[0].Width = curJob.jobEdit.scintilla.TextWidth(33, new string('0', widthNumbers + 2));
    }
  }
}
