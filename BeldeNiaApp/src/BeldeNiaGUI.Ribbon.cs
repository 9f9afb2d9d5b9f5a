/*
 * Builds the ribbon and wires most of its buttons. The panels and buttons first get localized
 * texts and icons. Then come the handlers for files, editing, playback, camera views, show/hide
 * toggles and parts, and finally the Machining tab through IniRibbonMachining. Playback shares the
 * simu flag and simuSpeed with simuTimer: every 40 ms SimuStep moves the view's selected position
 * forward by machining time. StepMove instead jumps to the next or previous move that matches a
 * test. Buttons act on curJob and curMachine at the moment they are clicked.
 */
using BeldeNia;
using BeldeNia.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BeldeNiaApp
{
  public partial class BeldeNiaGUI
  {
    /// <summary>
    /// Steps the playback through the moves by time.
    /// </summary>
    private Timer simuTimer = null;

    private void IniRibbon()
    {
      //Texts and images
      Color iconColor = Color.FromArgb(60, 60, 60);
      fileTab.Text = language.Items["FILE"];
      viewTab.Text = language.Items["VIEW"];
      machiningTab.Text = language.Items["MACHINING"];
      // Each panel's text is looked up in the language table by its key.
      foreach (var panel in new (RibbonPanel, string)[] { (filePanel, "FILE"), (editPanel, "EDIT"), (aboutPanel, "ABOUT"),
        (simuPanel, "SIMULATION"), (viewPanel, "VIEW"), (showHidePanel, "SHOW_HIDE"), (partsPanel, "PARTS"), (viewOptsPanel, "SETTINGS"),
        (machPanel, "MACHINE"), (toolDBPanel, "TOOLDB"), (settingsPanel, "SETTINGS") })
      {
        panel.Item1.Text = language.Items[panel.Item2];
      }
      // Large buttons take a language key and a 32 px icon.
      foreach (var button in new (RibbonButton, string, string)[] { (newButton, "NEW", "new"), (openButton, "OPEN", "folder"),
        (saveButton, "SAVE", "save"), (saveAsButton, "SAVE_AS", "saveas"), (saveAllButton, "SAVE_ALL", "saveall"),
        (closeButton, "CLOSE", "close"), (closeAllButton, "CLOSE_ALL", "closeall"), (reprocessButton, "REPROCESS", "refresh"),
        (reloadButton, "RELOAD", "reopen"), (killButton, "KILL", "blocked"), (undoButton, "UNDO", "undo"), (redoButton, "REDO", "redo"),
        (copyButton, "COPY", "copy"), (cutButton, "CUT", "cut"), (pasteButton, "PASTE", "paste"), (findReplaceButton, "FIND", "search"),
        (aboutButton, "ABOUT", "about"), (recenterViewButton, "RECENTER", "viewrecenter"), (addPartButton, "ADD_PART", "addpart"),
        (removePartsButton, "CLEAR_PARTS", "removepart"), (viewOptsButton, "VIEW_OPTIONS", "graphicoptions"),
        (toolsEditButton, "TOOLS", "ball_mill"), (machEditButton, "MACHINE", "machineoptions"), (lexerEditButton, "LEXER", "lexeroptions"),
        (kinEditButton, "KIN", "KinOpts"), (toolLockButton, "TOOL_LOCK", "lock") })
      {
        button.Item1.Text = language.Items[button.Item2];
        button.Item1.Image = Icons.GetBitmap(button.Item3, 32, iconColor);
      }
      // Small buttons take their text as given (a literal or an already translated item) and a 16
      // px icon.
      foreach (var button in new (RibbonButton, string, string)[] { (play1Button, "×1", "play"), (play2Button, "×2", "play"),
        (play4Button, "×4", "play"), (play8Button, "×8", "play"), (stopButton, language.Items["STOP"], "stop"),
        (rewindButton, language.Items["REWIND"], "first"), (prevToolButton, "◀ " + language.Items["TOOL"], "backward"),
        (nextToolButton, language.Items["TOOL"] + " ▶", "forward_2"), (prevMoveButton, "◀ " + language.Items["MOVE"], "previousmove"),
        (nextMoveButton, language.Items["MOVE"] + " ▶", "nextmove"), (prevRapidButton, "◀ " + language.Items["RAPID"], "previous"),
        (nextRapidButton, language.Items["RAPID"] + " ▶", "next"), (XYviewButton, "XY", "cameraxy"), (YZviewButton, "YZ", "camerayz"),
        (XZviewButton, "XZ", "cameraxz"), (flipViewButton, language.Items["FLIP"], "cameraisflipped"), (XYZview1Button, "XYZ 1", "camera"),
        (XYZview2Button, "XYZ 2", "camera"), (XYZview3Button, "XYZ 3", "camera"), (XYZview4Button, "XYZ 4", "camera"),
        (roll0Button, "0°", "pitch0"), (roll90Button, "90°", "pitch90"),
        (roll180Button, "180°", "pitch180"), (roll270Button, "270°", "pitch270"),
        (showKinButton, language.Items["KIN"], "kin"), (showToolButton, language.Items["TOOLS"], "flat_mill"),
        (showRapidsButton, language.Items["RAPIDS"], "rapid"), (showPartsButton, language.Items["PARTS"], "panepart"),
        (showRefButton, language.Items["REF"], "ref"), (showAxisButton, language.Items["AXIS"], "axis"),
        (showStockButton, language.Items["STOCK"], "material"), (addMachButton, language.Items["ADD"], "machinenew"),
        (delMachButton, language.Items["REMOVE"], "machineremove"), (exportMachButton, language.Items["EXPORT"], "machineexport"),
        (importMachButton, language.Items["IMPORT"], "machineimport"), (addToolDBButton, language.Items["ADD"], "box-add"),
        (delToolDBButton, language.Items["REMOVE"], "box-remove"), (importToolDBButton, language.Items["IMPORT"], "download"),
        (exportToolDBButton, language.Items["EXPORT"], "upload") })
      {
        button.Item1.Text = button.Item2;
        button.Item1.SmallImage = Icons.GetBitmap(button.Item3, 16, iconColor);
      }
      machComboBox.Text = language.Items["MACHINE"];
      toolDBComboBox.Text = language.Items["TOOLDB"];

      //File
      newButton.Click += (s, ea) =>
      {
        // The new job is the last in jobs, so it is selected by that job's file name.
        AddJob(new ncJob());
        SelectJob(jobs.Last().jobNc.FileName);
      };
      openButton.Click += (s, ea) =>
      {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
          dialog.Title = language.Items["OPEN"];
          dialog.Multiselect = true;
          if (dialog.ShowDialog(this) == DialogResult.OK)
          {
            // Every chosen file is passed in one list to LoadFiles, which Add part also uses.
            LoadFiles(dialog.FileNames.ToList());
          }
        }
      };
      saveButton.Click += (s, ea) => FileSave();
      saveAsButton.Click += (s, ea) => FileSaveAs();
      saveAllButton.Click += (s, ea) =>
      {
        // FileSave and the isModified test work on curJob, so jobId is stepped over every index
        // and restored afterwards. A file not yet on disk opens the save-as dialog.
        int id = jobId;
        for (jobId = 0; jobId < jobs.Count; jobId++)
        {
          if (curJob.jobEdit.isModified) FileSave();
        }
        jobId = id;
      };
      closeButton.Click += (s, ea) => curJob.jobEdit.Close();
      closeAllButton.Click += (s, ea) => FileCloseAll();
      reprocessButton.Click += (s, ea) =>
      {
        // The editor's current text is processed without being saved.
        curJob.jobNc.Text = curJob.jobEdit.scintilla.Text;
        curJob.jobNc.ProcessAsync(curMachine);
      };
      reloadButton.Click += (s, ea) =>
      {
        // Only a file on disk can be reloaded. Its text replaces the editor's, and the emptied
        // undo buffer stops undo from returning to the text before the reload.
        if (File.Exists(curJob.jobNc.FileName))
        {
          curJob.jobNc.Text = File.ReadAllText(curJob.jobNc.FileName);
          curJob.jobEdit.scintilla.Text = curJob.jobNc.Text;
          curJob.jobEdit.scintilla.EmptyUndoBuffer();
          curJob.jobEdit.isModified = false;
          curJob.jobNc.ProcessAsync(curMachine);
        }
      };
      killButton.Click += (s, ea) => curJob.jobNc.Kill();

      //Edit
      undoButton.Click += (s, ea) => curJob.jobEdit.scintilla.Undo();
      redoButton.Click += (s, ea) => curJob.jobEdit.scintilla.Redo();
      copyButton.Click += (s, ea) => curJob.jobEdit.scintilla.Copy();
      cutButton.Click += (s, ea) => curJob.jobEdit.scintilla.Cut();
      pasteButton.Click += (s, ea) => curJob.jobEdit.scintilla.Paste();
      findReplaceButton.Click += (s, ea) =>
      {
        findReplace.Scintilla = curJob.jobEdit.scintilla;
        findReplace.ShowFind();
      };

      //About
      aboutButton.Click += (s, ea) => MessageBox.Show(this, Text, language.Items["ABOUT"]);

      //Simulation
      simuTimer = new Timer(components);
      // The tick length is also the real time that one playback step represents.
      simuTimer.Interval = 40;
      simuTimer.Tick += (s, ea) => SimuStep();
      foreach (var play in new (RibbonButton, double)[] { (play1Button, 1), (play2Button, 2), (play4Button, 4), (play8Button, 8) })
      {
        play.Item1.Click += (s, ea) =>
        {
          // Play sets the speed and starts the timer; Stop only clears simu, and the next tick
          // stops the timer in SimuStep.
          simuSpeed = play.Item2;
          simu = true;
          simuTimer.Start();
        };
      }
      stopButton.Click += (s, ea) => simu = false;
      rewindButton.Click += (s, ea) =>
      {
        simu = false;
        trackBar.Value = trackBar.Minimum;
        // Rewind selects a new ncMove built from the machine definition, at position 1, rather
        // than a move from the list.
        SelectMove(new ncMove(curMachine.Definition), curMachine.Kin, 1);
      };
      prevMoveButton.Click += (s, ea) => StepMove(-1, id => true);
      nextMoveButton.Click += (s, ea) => StepMove(1, id => true);
      prevRapidButton.Click += (s, ea) => StepMove(-1, id => curJob.jobNc.MoveList[id].Type == ncMove.MoveType.Rapid);
      nextRapidButton.Click += (s, ea) => StepMove(1, id => curJob.jobNc.MoveList[id].Type == ncMove.MoveType.Rapid);
      // A tool change is the first move or any move whose tool number differs from the one before
      // it.
      prevToolButton.Click += (s, ea) => StepMove(-1, id => id == 0 || curJob.jobNc.MoveList[id].ToolNb != curJob.jobNc.MoveList[id - 1].ToolNb);
      nextToolButton.Click += (s, ea) => StepMove(1, id => id == 0 || curJob.jobNc.MoveList[id].ToolNb != curJob.jobNc.MoveList[id - 1].ToolNb);

      //View
      recenterViewButton.Click += (s, ea) => job3D.view.Recenter();
      foreach (var view in new (RibbonButton, ncView.StandardView)[] { (XYviewButton, ncView.StandardView.XY), (YZviewButton, ncView.StandardView.YZ),
        (XZviewButton, ncView.StandardView.XZ), (XYZview1Button, ncView.StandardView.Iso1), (XYZview2Button, ncView.StandardView.Iso2),
        (XYZview3Button, ncView.StandardView.Iso3), (XYZview4Button, ncView.StandardView.Iso4) })
      {
        // The foreach variable is captured anew on each pass, so each button keeps its own
        // standard view.
        view.Item1.Click += (s, ea) => job3D.view.SetView(view.Item2);
      }
      flipViewButton.Click += (s, ea) => job3D.view.FlipView();
      foreach (var roll in new (RibbonButton, int)[] { (roll0Button, 0), (roll90Button, 90), (roll180Button, 180), (roll270Button, 270) })
      {
        roll.Item1.Click += (s, ea) => job3D.view.SetRoll(roll.Item2);
      }

      //Show/Hide: toggles of the view options
      foreach (var show in new (RibbonButton, Func<bool>, Action<bool>)[] {
        (showKinButton, () => viewOpts.ShowKin, v => viewOpts.ShowKin = v), (showToolButton, () => viewOpts.ShowTool, v => viewOpts.ShowTool = v),
        (showRapidsButton, () => viewOpts.ShowRapids, v => viewOpts.ShowRapids = v), (showPartsButton, () => viewOpts.ShowParts, v => viewOpts.ShowParts = v),
        (showRefButton, () => viewOpts.ShowReference, v => viewOpts.ShowReference = v), (showAxisButton, () => viewOpts.ShowAxis, v => viewOpts.ShowAxis = v),
        (showStockButton, () => viewOpts.ShowStock, v => viewOpts.ShowStock = v) })
      {
        // Each button starts checked as the option is. A click inverts the option through its
        // setter, reads it back into the button and redraws.
        show.Item1.Checked = show.Item2();
        show.Item1.Click += (s, ea) =>
        {
          show.Item3(!show.Item2());
          show.Item1.Checked = show.Item2();
          job3D.view.Redraw();
        };
      }

      //Parts
      addPartButton.Click += (s, ea) =>
      {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
          dialog.Title = language.Items["ADD_PART"];
          dialog.Filter = "STL (*.stl)|*.stl";
          dialog.Multiselect = true;
          if (dialog.ShowDialog(this) == DialogResult.OK)
          {
            LoadFiles(dialog.FileNames.ToList());
          }
        }
      };
      removePartsButton.Click += (s, ea) =>
      {
        // The view is given the emptied list so the parts disappear from the display.
        curJob.jobNc.PartList.Clear();
        job3D.view.LoadParts(curJob.jobNc.PartList);
      };
      // The Machining tab's handlers are wired last.
      IniRibbonMachining();
    }

    /// <summary>
    /// One tick of the playback: advances the selected position by the tick's time at the
    /// playback speed; at the end of the program the playback stops.
    /// </summary>
    private void SimuStep()
    {
      List<ncMove> moves = curJob.jobNc.MoveList;
      // Playback ends when Stop cleared simu or the job has no moves.
      if (!simu || !moves.Any())
      {
        simu = false;
        simuTimer.Stop();
        return;
      }
      int id = job3D.view.SelId;
      double pos = job3D.view.SelPos;
      // With no valid selection, playback starts at the first move's range start.
      if (id < 0 || id >= moves.Count)
      {
        id = 0;
        pos = moves[0].RangeStart;
      }
      //Feeds are per minute
      MoveUtilities.TimeIntervalIncrement(moves, simuSpeed * simuTimer.Interval / 60000.0, ref id, ref pos);
      // A negative id marks the end of the program: the last move is selected at position 1 and
      // playback stops.
      if (id < 0)
      {
        simu = false;
        SelectMove(moves.Last(), curMachine.Kin, 1);
        return;
      }
      SelectMove(moves[id], curMachine.Kin, pos);
    }

    /// <summary>
    /// Selects the first move from the selected one in the direction step (1 or -1) that matches.
    /// </summary>
    private void StepMove(int step, Func<int, bool> match)
    {
      // Stepping stops the playback. The search starts next to SelId: from -1 with step 1 it
      // starts at move 0, and from 0 with step -1 it searches nothing.
      simu = false;
      for (int id = job3D.view.SelId + step; id >= 0 && id < curJob.jobNc.MoveList.Count; id += step)
      {
        if (match(id))
        {
          // If no move matches before either end, the selection stays where it was.
          SelectMove(curJob.jobNc.MoveList[id], curMachine.Kin);
          return;
        }
      }
    }
  }
}
