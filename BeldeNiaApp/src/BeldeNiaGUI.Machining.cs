/*
 * The Machining tab and the View tab's view options. The current job takes the machine and the
 * tool database chosen in the combo boxes; machines and tool databases are added, deleted (never
 * the last one), exported and imported as XML files. The settings editors work on copies, and
 * their Apply writes the copy back, after which the current job is processed again.
 */
using BeldeNia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BeldeNiaApp
{
  public partial class BeldeNiaGUI
  {
    private void IniRibbonMachining()
    {
      //Machines
      machComboBox.SelectedIndexChanged += (s, ea) =>
      {
        if (machComboBox.SelectedIndex >= 0 && machComboBox.SelectedIndex != curJob.machId)
        {
          curJob.machId = machComboBox.SelectedIndex;
          ProcessAgain();
        }
      };
      addMachButton.Click += (s, ea) => AddMachine(GetMachineFromDialog());
      delMachButton.Click += (s, ea) =>
      {
        int id = curJob.machId;
        if (machines.Count < 2 || MessageBox.Show(this, language.Items["DELETE_MACH"] + ": " + curMachine.Name + " ?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
          return;
        }
        machines.RemoveAt(id);
        foreach (jobGUI job in jobs)
        {
          //The jobs of the deleted machine are processed again with the one before it
          if (job.machId == id)
          {
            job.jobNc.State = ncJob.LoadState.QUEUE;
          }
          job.machId = DeletedId(job.machId, id);
        }
        ProcessAgain();
      };
      exportMachButton.Click += (s, ea) => Export(curMachine, curMachine.Name);
      importMachButton.Click += (s, ea) => AddMachine((ncMachine)Import(typeof(ncMachine)));

      //Tool databases
      toolDBComboBox.SelectedIndexChanged += (s, ea) =>
      {
        if (toolDBComboBox.SelectedIndex >= 0 && toolDBComboBox.SelectedIndex != curJob.dbtId)
        {
          curJob.dbtId = toolDBComboBox.SelectedIndex;
          ToolDbChange();
        }
      };
      addToolDBButton.Click += (s, ea) =>
      {
        AddToolDb(new List<ncTool>());
        MessageBox.Show(this, language.Items["NEW_TOOLDB"] + ": " + toolDBComboBox.SelectedItem, Text);
      };
      delToolDBButton.Click += (s, ea) =>
      {
        int id = curJob.dbtId;
        if (toolDbs.Count < 2 || MessageBox.Show(this, language.Items["DELETE_TOOLDB"] + ": " + toolDBComboBox.SelectedItem + " ?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
          return;
        }
        toolDbs.RemoveAt(id);
        foreach (jobGUI job in jobs)
        {
          job.dbtId = DeletedId(job.dbtId, id);
          job.jobNc.UpdateToolList(toolDbs[job.dbtId]);
        }
        ToolDbChange();
      };
      exportToolDBButton.Click += (s, ea) => Export(curToolDb, toolDBComboBox.SelectedItem.ToString());
      importToolDBButton.Click += (s, ea) => AddToolDb((List<ncTool>)Import(typeof(List<ncTool>)));
      toolsEditButton.Click += (s, ea) =>
      {
        //The tool numbers that the current job calls
        ToolGUI toolGUI = new ToolGUI(curToolDb, curJob.jobNc.ToolList.Select(x => x.Nb).ToList(), guiOpts, Key, language);
        ShowEditor(toolGUI, toolGUI.applyButton, toolGUI.cancelButton, () =>
        {
          curToolDb = toolGUI.GetToolList();
          ToolDbChange();
        });
      };

      //Settings
      machEditButton.Click += (s, ea) =>
      {
        DefGUI defGUI = new DefGUI(curMachine.Definition, language);
        ShowEditor(defGUI, defGUI.applyButton, defGUI.cancelButton, () =>
        {
          curMachine.Definition = defGUI.GetDef();
          ProcessAgain();
        });
      };
      lexerEditButton.Click += (s, ea) =>
      {
        LexerGUI lexerGUI = new LexerGUI(curMachine.Lexer, guiOpts, curJob.jobEdit.scintilla.Text, language);
        ShowEditor(lexerGUI, lexerGUI.applyButton, lexerGUI.cancelButton, () =>
        {
          curMachine.Lexer = lexerGUI.GetLexer();
          ProcessAgain();
        });
      };
      kinEditButton.Click += (s, ea) =>
      {
        KinGUI kinGUI = new KinGUI(curMachine.Kin, language);
        ShowEditor(kinGUI, kinGUI.applyButton, kinGUI.cancelButton, () =>
        {
          curMachine.Kin = kinGUI.GetKin();
          ProcessAgain();
        });
      };
      toolLockButton.Click += (s, ea) =>
      {
        viewOpts.ToolLock = !viewOpts.ToolLock;
        toolLockButton.Checked = viewOpts.ToolLock;
        job3D.view.Redraw();
      };

      //View options: the view follows each change; the Show/Hide buttons show the result
      viewOptsButton.Click += (s, ea) =>
      {
        using (Form dialog = new Form())
        {
          dialog.Text = language.Items["VIEW_OPTIONS"];
          dialog.FormBorderStyle = FormBorderStyle.SizableToolWindow;
          dialog.StartPosition = FormStartPosition.CenterParent;
          dialog.ShowInTaskbar = false;
          dialog.ClientSize = new System.Drawing.Size(300, 400);
          PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false, SelectedObject = viewOpts };
          grid.PropertyValueChanged += (gs, gea) => job3D.view.Redraw();
          dialog.Controls.Add(grid);
          dialog.ShowDialog(this);
        }
        foreach (var show in new (RibbonButton, bool)[] { (showKinButton, viewOpts.ShowKin), (showToolButton, viewOpts.ShowTool),
          (showRapidsButton, viewOpts.ShowRapids), (showPartsButton, viewOpts.ShowParts), (showRefButton, viewOpts.ShowReference),
          (showAxisButton, viewOpts.ShowAxis), (showStockButton, viewOpts.ShowStock), (toolLockButton, viewOpts.ToolLock) })
        {
          show.Item1.Checked = show.Item2;
        }
        //Colours of the paths and the stock are taken when the job is loaded
        job3D.view.LoadJobAsync(curJob.jobNc, curMachine.Kin);
      };
    }

    /// <summary>
    /// The current job is processed again, with the text of its editor, on its machine, whose
    /// kinematics the view loads and whose lexer colours the editor.
    /// </summary>
    private void ProcessAgain()
    {
      MachineChange(curJob.machId, false);
      UpdateStripMenu();
      curJob.jobNc.Text = curJob.jobEdit.scintilla.Text;
      curJob.jobNc.ProcessAsync(curMachine);
      StyleVisible();
    }

    /// <summary>
    /// The current job takes the tools of its tool database.
    /// </summary>
    private void ToolDbChange()
    {
      curJob.jobNc.UpdateToolList(curToolDb);
      SelectJob(curJob.jobNc.FileName);
    }

    /// <summary>
    /// The id that a job's machine or tool database (current) keeps when the one with id deleted is deleted: the
    /// ones after it move down, and the deleted one's jobs take the one before it.
    /// </summary>
    private static int DeletedId(int current, int deleted)
    {
      return current > deleted || (current == deleted && deleted > 0) ? current - 1 : current;
    }

    private void AddMachine(ncMachine machine)
    {
      if (machine != null)
      {
        machines.Add(machine);
        curJob.machId = machines.Count - 1;
        ProcessAgain();
      }
    }

    private void AddToolDb(List<ncTool> toolDb)
    {
      if (toolDb != null)
      {
        toolDbs.Add(toolDb);
        curJob.dbtId = toolDbs.Count - 1;
        ToolDbChange();
      }
    }

    /// <summary>
    /// Shows an editor whose Apply and Cancel are left to its caller; Apply runs applied. The window
    /// waits, disabled, until the editor closes: in a modal loop Mono drops the clicks on docked
    /// panes, which are forms of their own.
    /// </summary>
    private void ShowEditor(Form editor, ToolStripButton apply, ToolStripButton cancel, Action applied)
    {
      apply.Click += (s, ea) =>
      {
        applied();
        editor.Close();
      };
      cancel.Click += (s, ea) => editor.Close();
      editor.FormClosed += (s, ea) => Enabled = true;
      Enabled = false;
      editor.Show(this);
    }

    /// <summary>
    /// Asks for a new machine: the wizard's, from the parameters in the grid, or a preset machine
    /// chosen in the list above it; null when the dialog is closed.
    /// </summary>
    private ncMachine GetMachineFromDialog()
    {
      using (Form dialog = new Form())
      {
        dialog.Text = language.Items["NEW_MACH"];
        dialog.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        dialog.StartPosition = FormStartPosition.CenterParent;
        dialog.ShowInTaskbar = false;
        dialog.ClientSize = new System.Drawing.Size(320, 460);
        CustomPropertyGrid.WizardEdit wizardEdit = new CustomPropertyGrid.WizardEdit();
        PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false, SelectedObject = wizardEdit };
        ComboBox presetBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        presetBox.Items.Add("Wizard");
        presetBox.Items.AddRange(Enum.GetNames(typeof(ncMachine.Preset)));
        presetBox.SelectedIndex = 0;
        presetBox.SelectedIndexChanged += (s, ea) => grid.Enabled = presetBox.SelectedIndex == 0;
        Button okButton = new Button { Dock = DockStyle.Bottom, Text = language.Items["APPLY"], DialogResult = DialogResult.OK };
        dialog.AcceptButton = okButton;
        dialog.Controls.AddRange(new Control[] { grid, presetBox, okButton });
        if (dialog.ShowDialog(this) != DialogResult.OK)
        {
          return null;
        }
        return presetBox.SelectedIndex == 0 ? new ncMachine(wizardEdit.wizardParams) : ncMachine.FromPreset((ncMachine.Preset)(presetBox.SelectedIndex - 1));
      }
    }

    //Files of machines and tool databases
    private void Export(object o, string name)
    {
      using (SaveFileDialog dialog = new SaveFileDialog())
      {
        dialog.Title = language.Items["EXPORT"];
        dialog.FileName = name + ".xml";
        dialog.Filter = "XML (*.xml)|*.xml";
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          Serialize(o, dialog.FileName);
        }
      }
    }
    private object Import(Type type)
    {
      using (OpenFileDialog dialog = new OpenFileDialog())
      {
        dialog.Title = language.Items["IMPORT"];
        dialog.Filter = "XML (*.xml)|*.xml";
        return dialog.ShowDialog(this) == DialogResult.OK ? DeSerialize(type, dialog.FileName) : null;
      }
    }
  }
}
