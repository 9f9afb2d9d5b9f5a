/*
 * Opens the main window on temporary G-code files and drives it through ribbon buttons pressed by
 * reflection, while Pump runs the message loop until a condition holds. Each test gets its own
 * temporary folder, which the constructor also sets as the window's static settings folder, and a
 * program file in it. Dispose disposes every window the test opened and deletes that folder.
 * Answer starts its timer before the click that shows a message box, because the click does not
 * return until the box's modal loop ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BeldeNia;
using BeldeNiaApp;
using Xunit;

// Mono crashed once loading classes on parallel test threads: the collections run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
/// <summary>
/// EditorTests uses the same collection name, so those tests never run at the same time as these.
/// </summary>
[CollectionDefinition("MainWindow", DisableParallelization = true)]
public class MainWindowCollection { }

/// <summary>
/// The main window's own code under Xvfb: its private members are reached by reflection, its
/// message boxes are answered by a timer that runs inside their modal loop.
/// </summary>
[Collection("MainWindow")]
public class MainWindowTests : IDisposable
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own folder.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "BeldeNiaGUI" + Guid.NewGuid().ToString("N"));
    readonly string file;
    /// <summary>
    /// Every window a test creates is kept here so that Dispose can dispose it, even after a failed
    /// assert.
    /// </summary>
    readonly List<BeldeNiaGUI> windows = new List<BeldeNiaGUI>();

    public MainWindowTests()
    {
        // the window reads BaseDirectory + "RSC/…", and the test runner's BaseDirectory has no
        // trailing separator: the files are copied where that path points
        string rsc = AppDomain.CurrentDomain.BaseDirectory + "RSC";
        Directory.CreateDirectory(rsc);
        foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RSC")))
            File.Copy(f, Path.Combine(rsc, Path.GetFileName(f)), true);
        Directory.CreateDirectory(dir);
        file = Path.Combine(dir, "part.nc");
        File.WriteAllText(file, "G0 X0 Y0 Z5\nG1 Z-1 F200\nG1 X50 Y0\nG0 Z5\nG0 X0 Y50\nT2 M6\nG1 Z-1\nG1 X50 Y50\nM30\n");
        // The static settings folder is set before any window is created, so saved and loaded
        // settings stay in the test folder.
        typeof(BeldeNiaGUI).GetField("settingsFolder", Any).SetValue(null, dir);
    }

    public void Dispose()
    {
        foreach (BeldeNiaGUI gui in windows) gui.Dispose();
        Directory.Delete(dir, true);
    }

    static T Get<T>(object o, string name)
    {
        FieldInfo f = o.GetType().GetField(name, Any);
        // A private field is tried first, then a property of the same name.
        return (T)(f != null ? f.GetValue(o) : o.GetType().GetProperty(name, Any).GetValue(o));
    }

    static void Click(BeldeNiaGUI gui, string button)
    {
        // RibbonButton's PerformClick is not public, so it is invoked by reflection.
        typeof(RibbonButton).GetMethod("PerformClick", Any).Invoke(Get<RibbonButton>(gui, button), null);
    }

    /// <summary>Runs the window's messages until done holds (at most 30 s).</summary>
    static void Pump(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        // The loop checks every 10 ms and stops after 30 seconds; the final assert fails the test
        // if the condition still does not hold.
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    /// <summary>Answers the next message box with the given result; tells whether one was asked.</summary>
    static Func<bool> Answer(DialogResult result)
    {
        bool asked = false;
        // A Windows Forms timer ticks on the UI thread, and it also ticks inside a message box's
        // modal loop.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, ea) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            // Ticks before the box appears do nothing, so the timer keeps checking.
            if (box == null) return;
            asked = true;
            // The timer stops after the first answer, so later boxes are not answered.
            timer.Stop();
            // Setting DialogResult on a modal form closes it, and the call that showed the box
            // returns.
            box.DialogResult = result;
        };
        timer.Start();
        return () => asked;
    }

    static jobGUI CurJob(BeldeNiaGUI gui) { return Get<jobGUI>(gui, "curJob"); }
    static int SelId(BeldeNiaGUI gui) { return Get<Job3D>(gui, "job3D").view.SelId; }

    BeldeNiaGUI Open()
    {
        var gui = new BeldeNiaGUI(new[] { file });
        windows.Add(gui);
        gui.Show();
        // Opening is complete when the job is processed, the track bar spans every move and the
        // editor has finished its first visit.
        Pump(() => CurJob(gui).jobNc.FileName == file && CurJob(gui).jobNc.State == ncJob.LoadState.PROCESSED
            && Get<TrackBar>(gui, "trackBar").Maximum == CurJob(gui).jobNc.MoveList.Count - 1 && !CurJob(gui).jobEdit.firstVisit);
        return gui;
    }

    [Fact]
    public void OpeningAFileProcessesItAndFillsTheListAndTheView()
    {
        BeldeNiaGUI gui = Open();
        Assert.Single(Get<List<jobGUI>>(gui, "jobs"));
        // The nine-line program produces 7 moves.
        Assert.Equal(7, CurJob(gui).jobNc.MoveList.Count);
        ListView list = Get<JobList>(gui, "jobList").listView;
        // The list item is keyed by the file path, and its second column shows the load state.
        Pump(() => list.Items[file] != null && list.Items[file].SubItems[1].Text == "PROCESSED");
        Assert.Single(list.Items.Cast<ListViewItem>());
    }

    [Fact]
    public void SelectingALineSelectsItsMoveAndStepsFindMovesAndRapids()
    {
        BeldeNiaGUI gui = Open();
        List<ncMove> moves = CurJob(gui).jobNc.MoveList;
        // Lines count from zero, so the caret moves to the third program line, and the view must
        // select the move made from it.
        CurJob(gui).jobEdit.scintilla.Lines[2].Goto();
        Pump(() => SelId(gui) == moves.FindIndex(m => m.Line == 2));
        Click(gui, "nextMoveButton");
        // The expected indexes come from the 7-move list and count moves, rapids and tool changes
        // in that list.
        Assert.Equal(3, SelId(gui));
        Click(gui, "nextRapidButton");
        Assert.Equal(4, SelId(gui));
        Click(gui, "prevMoveButton");
        Assert.Equal(3, SelId(gui));
        Click(gui, "prevRapidButton");
        Assert.Equal(0, SelId(gui));
        Click(gui, "nextToolButton");
        Assert.Equal(5, SelId(gui));
        Click(gui, "prevToolButton");
        Assert.Equal(0, SelId(gui));
    }

    [Fact]
    public void PlayAdvancesThroughTheMovesAndStopEndsIt()
    {
        BeldeNiaGUI gui = Open();
        Click(gui, "rewindButton");
        Click(gui, "play8Button");
        Pump(() => SelId(gui) >= 1);
        Click(gui, "stopButton");
        // Stop counts as done when the simulation timer is disabled.
        Pump(() => !Get<System.Windows.Forms.Timer>(gui, "simuTimer").Enabled);
    }

    [Fact]
    public void ClosingAModifiedFileAsksFirst()
    {
        BeldeNiaGUI gui = Open();
        // Adding text marks the job as modified, so closing asks first.
        CurJob(gui).jobEdit.scintilla.Text += "G1 X10\n";
        Func<bool> asked = Answer(DialogResult.Cancel);
        Click(gui, "closeButton");
        Assert.True(asked());
        // Cancel leaves the job open and current.
        Assert.Equal(file, CurJob(gui).jobNc.FileName);
        asked = Answer(DialogResult.No);
        Click(gui, "closeButton");
        Assert.True(asked());
        // No closes the job without saving, so it is no longer in the list.
        Assert.DoesNotContain(Get<List<jobGUI>>(gui, "jobs"), j => j.jobNc.FileName == file);
    }

    [Fact]
    public void EachSelectedFileShowsItsTextAndSaveKeepsIt()
    {
        string[] files = new[] { "a", "b", "c" }.Select(n => Path.Combine(dir, n + ".nc")).ToArray();
        foreach (string f in files) File.WriteAllText(f, "G0 X0 Y0\nG1 X" + f.Length + " F100\nM30\n");
        var gui = new BeldeNiaGUI(files);
        windows.Add(gui);
        gui.Show();
        Pump(() => Get<List<jobGUI>>(gui, "jobs").All(j => j.jobNc.State == ncJob.LoadState.PROCESSED));
        foreach (string f in files)
        {
            string text = File.ReadAllText(f);
            // SelectJob is private and takes the file path of the job to show.
            typeof(BeldeNiaGUI).GetMethod("SelectJob", Any).Invoke(gui, new object[] { f });
            Pump(() => CurJob(gui).jobEdit.scintilla.Text == text);
            Click(gui, "saveButton");
            // Saving writes the editor's text back unchanged.
            Assert.Equal(text, File.ReadAllText(f));
        }
    }

    [Fact]
    public void AMissingFileIsSkippedAtTheStart()
    {
        var gui = new BeldeNiaGUI(new[] { Path.Combine(dir, "missing.nc"), file });
        windows.Add(gui);
        // A path that does not exist is skipped, and the existing file becomes the only and
        // current job.
        Assert.Equal(file, Assert.Single(Get<List<jobGUI>>(gui, "jobs")).jobNc.FileName);
        Assert.Equal(file, Get<jobGUI>(gui, "curJob").jobNc.FileName);
        var alone = new BeldeNiaGUI(new[] { Path.Combine(dir, "missing.nc") });
        windows.Add(alone);
        // With only a missing path, the window still has one job, and it is the current one.
        Assert.Same(Assert.Single(Get<List<jobGUI>>(alone, "jobs")), Get<jobGUI>(alone, "curJob"));
    }

    [Fact]
    public void SettingsSavedOnCloseComeBackAtTheNextStart()
    {
        BeldeNiaGUI gui = Open();
        Get<List<ncMachine>>(gui, "machines")[0].Name = "RENAMED";
        Get<interfaceOptions>(gui, "guiOpts").invertedWheel = true;
        var view = Get<BeldeNia.View.ncViewOptions>(gui, "viewOpts");
        view.BackColor = System.Drawing.Color.FromArgb(1, 2, 3);
        view.ShowRapids = false;
        view.ToolLock = true;
        // Closing saves the machines, interface options and view options into the settings folder,
        // and the next window reads them back.
        gui.Close();
        BeldeNiaGUI next = Open();
        Assert.Equal("RENAMED", Get<List<ncMachine>>(next, "machines")[0].Name);
        Assert.True(Get<interfaceOptions>(next, "guiOpts").invertedWheel);
        view = Get<BeldeNia.View.ncViewOptions>(next, "viewOpts");
        Assert.Equal(System.Drawing.Color.FromArgb(1, 2, 3).ToArgb(), view.BackColor.ToArgb());
        Assert.False(view.ShowRapids || view.ToolLock);
        // The show-rapids ribbon button is set from the loaded view options.
        Assert.False(Get<RibbonButton>(next, "showRapidsButton").Checked);
    }
}
