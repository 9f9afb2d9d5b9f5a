/*
 * Runs the tool library editor over clones of the given tools, so the caller's list is left
 * untouched and the edited set is read back through GetToolList. On Load, number buttons are built
 * from calls and the list view is filled, each row's Name holding its index into tools. Selecting
 * a row sets selID, which every button and the property grid handler use to find the tool they act
 * on. SelectTool puts a clone of that tool into the grid as a ToolEdit; grid changes are converted
 * back, written to tools[selID], replotted in the 3D view and copied into every row. Tool numbers
 * stay unique: whenever one is assigned, any other tool holding it is reset to -1, which shows as
 * an empty cell.
 */
using BeldeNia;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BeldeNia.View;
using System.Drawing;

namespace BeldeNiaApp
{
    public partial class ToolGUI : Form
    {
        /// <summary>
        /// Working copies made in the constructor; every edit lands here, and list rows point into
        /// it by index.
        /// </summary>
        private List<ncTool> tools;
        /// <summary>
        /// Call numbers offered as number buttons; null or empty gives only the clear button.
        /// </summary>
        private List<int> calls;
        /// <summary>
        /// Clipboard for tool paste; it holds a clone, so later edits to the source tool don't
        /// change it.
        /// </summary>
        private ncTool copyTool = null;
        private ncHolder copyHolder = null;
        /// <summary>
        /// Index into tools of the tool shown in the grid and the 3D view; -1 means none, and the
        /// handlers check it before indexing.
        /// </summary>
        private int selID = -1;
        private ToolList toolList;
        private Tool3D tool3D;
        private ToolProperties toolProp;
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Clone of the selected tool, rebuilt by SelectTool and by grid edits; it is not the entry
        /// held in tools.
        /// </summary>
        private ncTool tool;
        /// <summary>
        /// Object the property grid edits; type and holder-type changes replace it wholesale with
        /// defaults for the new type.
        /// </summary>
        private CustomPropertyGrid.ToolEdit toolEdit;

        public ToolGUI(List<ncTool> tools,List<int> calls ,interfaceOptions guiopts, string key, Language language)
        {
            // Cloning each tool keeps edits away from the caller's list.
            this.tools = new List<ncTool>();

            foreach(ncTool source in tools)
            {
                this.tools.Add(source.Clone());
            }

            // Kept by reference and read once, when the number strip is built on Load.
            this.calls = calls;

            InitializeComponent();

            this.Text = language.Items["TOOLDB"];

            applyButton.Image = Icons.GetBitmap("checkmark", 22, Color.Green);
            applyButton.Text = language.Items["APPLY"];
            cancelButton.Image = Icons.GetBitmap("cross", 22, Color.Red);
            cancelButton.Text = language.Items["CANCEL"];
            addToolButton.Text = language.Items["ADD_TOOL"];
            removeToolButton.Text = language.Items["REMOVE_TOOL"];
            copyToolParamsButton.Text = language.Items["COPY_TOOL"];
            pasteToolParamsButton.Text = language.Items["PASTE_TOOL"];
            addHolderButton.Text = language.Items["ADD_HOLDER"];
            removeHolderButton.Text = language.Items["REMOVE_HOLDER"];
            copyHolderButton.Text = language.Items["COPY_HOLDER"];
            pasteHolderButton.Text = language.Items["PASTE_HOLDER"]; 

            // TOOLS
            this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2015LightTheme();
            this.tool3D = new Tool3D(guiopts, key);
            this.tool3D.Show(this.dockPanel, DockState.Document);

            this.dockPanel.DockLeftPortion = 0.4;
            this.dockPanel.DockRightPortion = 0.4;

            this.toolList = new ToolList();
            this.toolList.Text = language.Items["TOOLS"];
            this.toolList.DockStateChanged += (object s, EventArgs ea) => { this.Focus(); };
            this.toolList.DockAreas = DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            this.toolList.Show(this.dockPanel, DockState.DockLeft);

            this.toolProp = new ToolProperties();
            this.toolProp.Text = language.Items["PROPERTIES"];
            this.toolProp.DockStateChanged += (object s, EventArgs ea) => { this.Focus(); };
            this.toolProp.DockAreas = DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop;
            this.toolProp.Show(this.dockPanel, DockState.DockRight);

            this.toolList.listView.Columns.Clear();
            this.toolList.listView.Columns.Add("NB");
            this.toolList.listView.Columns.Add(language.Items["COLOR"]);
            this.toolList.listView.Columns.Add(language.Items["NAME"]);

            // Handlers are wired here, but the list and the number strip are only filled on Load,
            // after the docked panes exist.
            IniEventsForm();
        }

        /// <summary>
        /// Returns the edited working list, not the list passed to the constructor.
        /// </summary>
        public List<ncTool> GetToolList()
        {
            return tools;
        }

        /// <summary>
        /// Rebuilds every row from tools; each row's Name is its index in tools, which keeps rows
        /// tied to tools after sorting, so this must run after any add or remove that shifts
        /// indices.
        /// </summary>
        private void LoadFileTools()
        {
            this.toolList.listView.Items.Clear();
            this.toolList.listView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            for (var k = 0; k < tools.Count; k++)
            {
                string nb = String.Empty;
                // A negative number means the tool has no call number; it shows as an empty cell.
                if(tools[k].Nb >= 0)
                {
                    nb = tools[k].Nb.ToString();
                }
                ListViewItem lwi = new ListViewItem(new string[] {nb, "",  tools[k].Name});
                lwi.Name = k.ToString();
                // Without this, subitems take the item's style and the color cell would not show
                // the tool color.
                lwi.UseItemStyleForSubItems = false;
                lwi.SubItems[1].BackColor = tools[k].Color;               
                this.toolList.listView.Items.Add(lwi);
            }

            this.toolList.listView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.toolList.listView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.toolList.listView.Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            // A fresh sorter resets any column sort after each rebuild.
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.toolList.listView.ListViewItemSorter = this.lvwColumnSorter;

            // Selecting the first row fires ItemSelectionChanged, which sets selID and fills the
            // grid; with no rows nothing is selected and selID is left as it was.
            if(this.toolList.listView.Items.Count > 0)
            {
                this.toolList.listView.Items[0].Selected = true;
                this.toolList.listView.Select();   
            }
        }

        /// <summary>
        /// Builds one button that clears the selected tool's number and one button per call number;
        /// the number is stored in the button's Name and parsed back on click.
        /// </summary>
        private void IniCurToolsStrip()
        {
            // toolchange
            ToolStripButton toolStripButton = new ToolStripButton();
            toolStripButton.Name = "-1";
            toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton.Text = "➧❌";
            toolStripButton.Click += (object s, EventArgs ea) =>
            {
                if (selID < 0 || selID > tools.Count - 1)
                {
                    return;
                }
                // -1 frees the number so no call maps to this tool, and the number cell of its
                // row, found by Name since sorting reorders rows, is blanked.
                tools[selID].Nb = -1;
                this.toolList.listView.Items[selID.ToString()].Text = String.Empty;               
            };
            topStrip.Items.Add(toolStripButton);

            if (calls != null)
            {
                if (calls.Count > 0)
                {
                    foreach (int call in calls)
                    {
                        toolStripButton = new ToolStripButton();
                        toolStripButton.Name = call.ToString();
                        toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        toolStripButton.Text = "➧" + call.ToString();
                        toolStripButton.Click += (object s, EventArgs ea) =>
                        {
                            if (selID < 0 || selID > tools.Count - 1)
                            {
                                return;
                            }

                            ToolStripButton tsb = (ToolStripButton)s;
                            if (tsb == null)
                            {
                                return;
                            }

                            int nb;
                            if(int.TryParse(tsb.Name, out nb))
                            {
                                // The grid is reloaded before the uniqueness pass, which only
                                // changes other tools.
                                tools[selID].Nb = nb;
                                SelectTool(tools[selID]);

                                // Keeps each number on one tool: if tool 0 holds 3 and tool 2 is
                                // selected, clicking ➧3 sets tool 2 to 3 and tool 0 to -1.
                                if (tools[selID].Nb >= 0)
                                {
                                    for (int i = 0; i < tools.Count; i++)
                                    {
                                        if (i != selID && tools[i].Nb == tools[selID].Nb)
                                        {
                                            tools[i].Nb = -1;
                                        }
                                    }
                                }
                                
                                // Rows are matched by Name rather than position because sorting
                                // reorders rows; every row is rewritten because another tool may
                                // have lost its number.
                                for (int i = 0; i < tools.Count; i++)
                                {
                                    foreach (ListViewItem lwi in this.toolList.listView.Items)
                                    {
                                        if (lwi.Name == i.ToString())
                                        {
                                            var nbText = String.Empty;
                                            if (tools[i].Nb >= 0)
                                            {
                                                nbText = tools[i].Nb.ToString();
                                            }
                                            lwi.SubItems[0].Text = nbText;
                                            lwi.SubItems[1].BackColor = tools[i].Color;
                                            lwi.SubItems[2].Text = tools[i].Name;
                                        }
                                    }
                                }
                            }
                        };
                        topStrip.Items.Add(toolStripButton);
                    }
                }
            }
        }

        /// <summary>
        /// Wires all form, list, grid and button handlers; they share selID, tools and the two
        /// clipboard fields.
        /// </summary>
        private void IniEventsForm()
        {
            // EVENTS
            this.Load += (object s, EventArgs ea) => {
                // Strip first, then rows: loading selects row 0, so both are ready when the user
                // first acts.
                this.IniCurToolsStrip();
                this.LoadFileTools();
            };
  
            // Turns grid edits into a tool stored at selID, so it relies on selID pointing at the
            // tool SelectTool last showed.
            this.toolProp.propertyGrid.PropertyValueChanged += (object s, PropertyValueChangedEventArgs ea) => {

                // A type change can't be made in place: a new tool is built with that type's
                // default parameters, keeping name, number and color.
                if (ea.ChangedItem.Value.GetType() == typeof(ncTool.ToolType))
                {
                    ncTool.ToolType t = (ncTool.ToolType)ea.ChangedItem.Value;
                    ncTool newTool;

                    switch (t)
                    {
                        case (ncTool.ToolType.BALLNOSE):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color);
                            break;
                        case (ncTool.ToolType.LATHE):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 60.0, 0.0, "Probe.stl");
                            break;
                        case (ncTool.ToolType.CHAMFER):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 80.0, 2.5, 40.0, 40.0, 5.0, 2.5, 0.0, 0.0, 0.0, 6.0, 80.0);
                            break;
                        case (ncTool.ToolType.CONE):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 80.0, 0.0, 40.0, 40.0, 5.0, 0.0, 2.5, 0.0, 0.0, 6.0, 80.0);
                            break;
                        case (ncTool.ToolType.ENDMILL):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 80.0, 2.5, 40.0, 40.0, 5.0, 1.5, 1.0, 0.0, 0.0, 6.0, 80.0);
                            break;
                        case (ncTool.ToolType.EMERALD):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 80.0, 1.25, 5.0, 20.0, 2.5, 1.25, 0.0, 0.0, 15.0, 6.0, 80.0);
                            break;
                        case (ncTool.ToolType.EMERALDCHAMFER):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 80.0, 0.0, 5.0, 20.0, 2.5, 0.0, 1.25, 0.0, 15.0, 6.0, 80.0);
                            break;
                        case (ncTool.ToolType.ENGRAVING):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 80.0, 0.0, 40.0, 40.0, 5.0, 0.0, 5.0, 0.0, 0.0, 6.0, 80.0);
                            break;
                        case (ncTool.ToolType.LENSCUTTER):
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color, 80.0, 0.0, 40.0, 40.0, 5.0, 2.5, 2.5, 45.0, 0.0, 6.0, 80.0);
                            break;
                        default:
                            newTool = new ncTool(toolEdit.Name, toolEdit.Nb, toolEdit.Color);
                            break;
                    }
                    // The constructors give only PROBE, LATHE or ENDMILL, so the chosen type is set.
                    newTool.Type = t;

                    // The holder is rebuilt on the new tool from the edit fields, as an STL or a
                    // parametric holder, unless the edit has no holder.
                    if (toolEdit.nullHolder == false)
                    {
                        if (toolEdit.HolderType == ncHolder.HolderType.STL)
                        {
                            newTool.Holder = new ncHolder(toolEdit.HolderColor, toolEdit.HolderHeightCompensation, toolEdit.HolderStlFileName);
                        }
                        else
                        {
                            newTool.Holder = new ncHolder(toolEdit.HolderColor, toolEdit.D1, toolEdit.D2, toolEdit.D3, toolEdit.D4, toolEdit.F1, toolEdit.F2, toolEdit.TAPPER);
                        }
                    }

                    // Rebuilding the edit from the new tool makes the grid show the new type's
                    // parameters.
                    toolEdit = new CustomPropertyGrid.ToolEdit(newTool);
                }
                else if (ea.ChangedItem.Value.GetType() == typeof(ncHolder.HolderType))
                {
                    ncHolder.HolderType t = (ncHolder.HolderType)ea.ChangedItem.Value;

                    // Switching holder type keeps the color and, for STL, the height compensation;
                    // the other holder values restart at defaults.
                    ncTool newTool = toolEdit.ncToolConvert();

                    if (t == ncHolder.HolderType.STL)
                    {
                        newTool.Holder = new ncHolder(newTool.Holder.Color, newTool.Holder.HeightComp, "Holder.stl");
                    }
                    else
                    {
                        // These are the same values the add-holder button gives when diameter = 8.
                        newTool.Holder = new ncHolder(newTool.Holder.Color, 20, 40, 30, 20, 40, 10, 8);
                    }

                    toolEdit = new CustomPropertyGrid.ToolEdit(newTool);
                }

                // Every edit, type changes included, is written back as a fresh tool replacing the
                // entry; SelectTool then rebuilds the grid so its fields match the new tool.
                tool = toolEdit.ncToolConvert();
                tools[selID] = tool;
                SelectTool(tools[selID]);
                tool3D.PlotTool(tools[selID]);
                          
                // Same uniqueness rule as the number buttons: a number typed into the grid is
                // taken away from any other tool.
                if (tools[selID].Nb >= 0)
                {
                    for (int i = 0; i < tools.Count; i++)
                    {
                        if (i != selID && tools[i].Nb == tools[selID].Nb)
                        {
                            tools[i].Nb = -1;
                        }
                    }
                }
                // Rows are refreshed by Name, as in the number buttons, since name, color or
                // number may have changed.
                for (int i = 0; i < tools.Count; i++)
                {
                    foreach (ListViewItem lwi in this.toolList.listView.Items)
                    {
                        if (lwi.Name == i.ToString())
                        {
                            var nbText = String.Empty;
                            
                            if (tools[i].Nb >= 0)
                            {
                                nbText = tools[i].Nb.ToString();
                            }
                            
                            lwi.SubItems[0].Text = nbText;
                            lwi.SubItems[1].BackColor = tools[i].Color;
                            lwi.SubItems[2].Text = tools[i].Name;
                        }
                    }
                }
            };

            this.toolList.listView.ColumnClick += new ColumnClickEventHandler((object s, ColumnClickEventArgs ea) =>
            {
                // Determine if clicked column is already the column that is being sorted.
                if (ea.Column == lvwColumnSorter.SortColumn)
                {
                    // Reverse the current sort direction for this column.
                    if (lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that is to be sorted; default to ascending.
                    lvwColumnSorter.SortColumn = ea.Column;
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort with these new sort options.
                this.toolList.listView.Sort();
            });

            // The chosen row is marked by a grey backcolor on its number and name cells; the color
            // cell keeps the tool color.
            this.toolList.listView.ItemSelectionChanged += (object s, ListViewItemSelectionChangedEventArgs ea) =>
            {
                foreach (ListViewItem lwi in this.toolList.listView.Items)
                {
                    lwi.SubItems[0].BackColor = this.toolList.listView.BackColor;
                    lwi.SubItems[2].BackColor = this.toolList.listView.BackColor;
                }

                int index;
                // Name holds the tool index set by LoadFileTools.
                if(int.TryParse(ea.Item.Name, out index))
                {
                    // Only a change of index reloads the grid and the 3D view, so re-entering this
                    // handler for the same row does no work.
                    if (selID != index)
                    {
                        selID = index;
                        SelectTool(tools[selID]);
                        tool3D.PlotTool(tools[selID]);
                    }
                }
                
                foreach (ListViewItem lwi in this.toolList.listView.Items)
                {
                    if (lwi.Name == selID.ToString())
                    {
                        lwi.SubItems[0].BackColor = Color.FromArgb(220, 220, 220);
                        lwi.SubItems[2].BackColor = Color.FromArgb(220, 220, 220);
                    }
                }
                // Clearing the native selection runs this handler again for the same row; selID is
                // unchanged, so only the highlight is repainted, and clicking the row later
                // selects it anew.
                ea.Item.Selected = false;
            };


            addToolButton.Click += (object s, EventArgs ea) =>
            {
                // -1 gives the new tool no call number.
                tools.Add(new ncTool("NEW_TOOL", -1, Color.Red));
                this.LoadFileTools();
                // Selecting the last row after the rebuild moves selID to the tool in that row,
                // replacing the first-row selection LoadFileTools made.
                this.toolList.listView.Items[toolList.listView.Items.Count - 1].Selected = true;
            };

            removeToolButton.Click += (object s, EventArgs ea) =>
            {
                if (selID >= 0)
                {
                    // RemoveAt shifts later tools down by one, so the rows must be rebuilt with
                    // new indices.
                    tools.RemoveAt(selID);
                    // Resetting selID makes the reload's selection of row 0 count as a change:
                    // after removing tool 0 with selID 0, the grid would otherwise keep showing
                    // the removed tool.
                    selID = -1;
                    this.LoadFileTools();
                    // With no tools left no row gets selected, so the grid and the preview are
                    // cleared here.
                    if (tools.Count == 0)
                    {
                        selID = -1;
                        SelectTool(null);
                        tool3D.PlotTool(null);
                    }
                }
            };

            copyToolParamsButton.Click += (object s, EventArgs ea) =>
            {
                // toolStrip copy
                if (selID < 0)
                {
                    return;
                }
                // Clone, so later edits to the source don't alter the copy.
                copyTool = tools[selID].Clone();
            };

            pasteToolParamsButton.Click += (object s, EventArgs ea) =>
            {
                // toolStrip paste
                if (copyTool == null || selID < 0)
                {
                    return;
                }

                // Only the color and the call number, which stays on one tool, are kept from the
                // target; everything else comes from the copy.
                Color color = tools[selID].Color;
                int nb = tools[selID].Nb;
                
                // A fresh clone per paste lets the same copy go into several tools independently.
                tools[selID] = copyTool.Clone();
                tools[selID].Color = color;
                tools[selID].Nb = nb;
                this.toolList.listView.Items[selID.ToString()].SubItems[2].Text = tools[selID].Name;
                SelectTool(tools[selID]);
                tool3D.PlotTool(tools[selID]);
            };

            addHolderButton.Click += (object s, EventArgs ea) =>
            {
                if (selID < 0)
                {
                    return;
                }

                // diameter scales the default holder: it is 8 for lathe, ball-nose and probe tools, and
                // Parameters[2] of the tool otherwise.
                double diameter = 8.0;
                if ((tools[selID].Type != ncTool.ToolType.LATHE) && (tools[selID].Type != ncTool.ToolType.BALLNOSE) && (tools[selID].Type != ncTool.ToolType.PROBE))
                {
                    diameter = tools[selID].Parameters[2];
                }
                                
                // Each holder size is scaled by diameter/8: diameter = 16 gives 40, 80, 60, 40, 80 and 20, while
                // the last value stays 8.
                tools[selID].Holder = new ncHolder(Color.Lime, 20.0 * diameter / 8.0, 40.0 * diameter / 8.0, 30.0 * diameter / 8.0, 20.0 * diameter / 8.0, 40.0 * diameter / 8.0, 10.0 * diameter / 8.0, 8.0);
                SelectTool(tools[selID]);
                tool3D.PlotTool(tools[selID]);
            };

            removeHolderButton.Click += (object s, EventArgs ea) =>
            {
                if (selID >= 0)
                {
                    // The grid and the preview are reloaded so the holder disappears from both.
                    tools[selID].Holder = null;
                    SelectTool(tools[selID]);
                    tool3D.PlotTool(tools[selID]);
                }
            };

            copyHolderButton.Click += (object s, EventArgs ea) =>
            {
                if (selID >= 0)
                {
                    if (tools[selID].Holder == null)
                    {
                        return;
                    }
                    // Clone, so later edits to the source holder don't change the copy; a tool
                    // without a holder leaves the clipboard as it was.
                    copyHolder = tools[selID].Holder.Clone();
                }
            };

            pasteHolderButton.Click += (object s, EventArgs ea) =>
            {
                if (copyHolder == null || selID < 0)
                {
                    return;
                }
                
                // The stored holder is placed on the selected tool, then the grid and the preview
                // are reloaded.
                tools[selID].Holder = copyHolder;
                SelectTool(tools[selID]);
                tool3D.PlotTool(tools[selID]);
            };
        }

        /// <summary>
        /// Shows a clone of t in the grid through a fresh ToolEdit, so grid edits reach tools only
        /// through the PropertyValueChanged handler; null empties the grid.
        /// </summary>
        public void SelectTool(ncTool t)
        {
            if (t != null)
            {
                tool = t.Clone();

                toolEdit = new CustomPropertyGrid.ToolEdit(tool);
                CustomPropertyGrid.ToolEditUpdateAttributes(toolEdit);
                CustomPropertyGrid.UpdateAttributes(toolEdit);
                this.toolProp.propertyGrid.SelectedObject = toolEdit;
            }
            else
            {
                this.toolProp.propertyGrid.SelectedObject = null;
            }
        }
    }
}
