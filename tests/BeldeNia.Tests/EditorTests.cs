/*
 * Builds each editor form from a machine definition, tool list, lexer or kinematics and drives it
 * through reflection helpers. Get reads a private field, Click presses a tool-strip button, and
 * Edit sets a property on the grid's selected object and then raises the grid's protected
 * value-changed handler with a hand-made Item. Results are read back with the form's Get method,
 * and several asserts also check that the object passed in is left unchanged. Two tests work
 * outside the editors: one runs a short program on a wizard machine and on a preset, the other
 * round-trips a machine and a tool list through the main window's Serialize and DeSerialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using BeldeNia;
using BeldeNiaApp;
using Xunit;

/// <summary>
/// The editors and the machines of the Machining tab, driven through the forms' own handlers: their
/// buttons are clicked, and grid values change the way a grid changes them (the edit object's
/// property, then the grid's PropertyValueChanged).
/// </summary>
[Collection("MainWindow")]
public class EditorTests
{
    /// <summary>
    /// Without NonPublic and Static, GetField and GetMethod would not find the forms' private
    /// buttons or the protected grid and list handlers, and each helper would fail on a null
    /// member.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public EditorTests()
    {
        // the icons are read from BaseDirectory + "RSC/…", as in MainWindowTests
        string rsc = AppDomain.CurrentDomain.BaseDirectory + "RSC";
        Directory.CreateDirectory(rsc);
        // Path.Combine adds a separator where plain concatenation does not, so when BaseDirectory
        // has no trailing separator the source is the RSC folder inside it and the target is a
        // sibling folder whose name ends in RSC.
        foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RSC")))
            File.Copy(f, Path.Combine(rsc, Path.GetFileName(f)), true);
    }

    /// <summary>
    /// Only fields are searched; an unknown name makes GetField return null, and the call then
    /// throws a NullReferenceException.
    /// </summary>
    static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

    /// <summary>
    /// PerformClick raises the item's Click event, so the form's own handler for that button runs.
    /// </summary>
    static void Click(object form, string button) { Get<ToolStripItem>(form, button).PerformClick(); }

    /// <summary>The grid item of a changed row, as the grid hands it to PropertyValueChanged.</summary>
    class Item : GridItem
    {
        /// <summary>
        /// The descriptor and the edit object are kept rather than a value, so Value reads the
        /// owner's current value on every call.
        /// </summary>
        readonly PropertyDescriptor pd;
        readonly object owner;
        public Item(PropertyDescriptor pd, object owner) { this.pd = pd; this.owner = owner; }
        public override GridItemCollection GridItems { get { return GridItemCollection.Empty; } }
        public override GridItemType GridItemType { get { return GridItemType.Property; } }
        public override string Label { get { return pd.DisplayName; } }
        public override GridItem Parent { get { return null; } }
        public override PropertyDescriptor PropertyDescriptor { get { return pd; } }
        public override object Value { get { return pd.GetValue(owner); } }
        public override bool Select() { return true; }
    }

    /// <summary>
    /// The old value is read before the new one is set, so the event args carry the previous value
    /// while Item.Value already shows the new one, as they would after a user edit. The name must
    /// exist on the grid's current selected object; otherwise the descriptor lookup returns null
    /// and GetValue throws.
    /// </summary>
    static void Edit(PropertyGrid grid, string name, object value)
    {
        object edit = grid.SelectedObject;
        PropertyDescriptor pd = TypeDescriptor.GetProperties(edit)[name];
        object old = pd.GetValue(edit);
        pd.SetValue(edit, value);
        // OnPropertyValueChanged is protected, so it is invoked by reflection; it raises
        // PropertyValueChanged and runs every handler the form attached to the grid.
        typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", Any).Invoke(grid, new object[] { new PropertyValueChangedEventArgs(new Item(pd, edit), old) });
    }

    /// <summary>
    /// The check goes through TypeDescriptor, so it sees the rows the edit object exposes rather
    /// than only its compiled properties.
    /// </summary>
    static bool Shows(PropertyGrid grid, string name) { return TypeDescriptor.GetProperties(grid.SelectedObject)[name] != null; }

    [Fact]
    public void DefGUIStockTypeOffsetValueAndActiveOffsetReachGetDef()
    {
        ncMachineDef def = new ncMachine(new ncMachine.WizardParams()).Definition;
        using (var gui = new DefGUI(def, new Language()))
        {
            PropertyGrid grid = gui.propertyGrid;
            // The stock button puts the stock edit object into the grid, and the following edits
            // go to that object.
            Click(gui, "stockButton");
            Edit(grid, "Type", ncStock.StockType.None);
            Assert.Equal(ncStock.StockType.None, gui.GetDef().DefaultStock.Type);
            // After the type becomes None the grid's object no longer has a MinX row, so the
            // editor rebuilds what it shows when the type changes.
            Assert.False(Shows(grid, "MinX"));

            Click(gui, "offsetsButton");
            // The second index is 1 when the active table is the first and 0 otherwise, so the
            // definition needs at least two offset tables.
            int active = def.OffsetTables.FindIndex(x => x.Active), other = active == 0 ? 1 : 0;
            // Offset rows are named by the table's name plus an axis suffix, for example a table
            // name followed by "_Y".
            Edit(grid, def.OffsetTables[active].Name + "_Y", 12.5);
            Edit(grid, "ActiveOffset", def.OffsetTables[other].Name);
            ncMachineDef result = gui.GetDef();
            Assert.Equal(12.5, result.OffsetTables[active].XYZ.Y);
            Assert.True(result.OffsetTables[other].Active);
            Assert.False(result.OffsetTables[active].Active);
            // After ActiveOffset switches, the grid still offers the newly active table's rows.
            Assert.True(Shows(grid, def.OffsetTables[other].Name + "_X"));
            // The definition passed in keeps Y at 0 while GetDef returns 12.5, so the editor works
            // on a copy.
            Assert.Equal(0, def.OffsetTables[active].XYZ.Y);
        }
    }

    [Fact]
    public void ToolGUIChangesTypesToolsHoldersAndTakesANumberFromAnotherTool()
    {
        // A and B carry the numbers 1 and 2; C has -1 and explicit geometry values.
        var tools = new List<ncTool> { new ncTool("A", 1, Color.Red), new ncTool("B", 2, Color.Green),
            new ncTool("C", -1, Color.Blue, 80, 0, 40, 40, 8, 4, 0, 0, 0, 8, 80) };
        using (var gui = new ToolGUI(tools, new List<int> { 1, 2 }, new interfaceOptions(), "", new Language()))
        {
            gui.Show();
            ListView list = Get<ToolList>(gui, "toolList").listView;
            PropertyGrid grid = Get<ToolProperties>(gui, "toolProp").propertyGrid;
            // List items are named by the tool's index in the list, not by its number, so row(2)
            // is always C until the list changes.
            Func<int, ListViewItem> row = id => list.Items.Cast<ListViewItem>().First(x => x.Name == id.ToString());
            row(0).Selected = true;
            // The edit goes to the tool selected in the list one step earlier; the name stays A
            // after the type becomes CONE.
            Edit(grid, "Type", ncTool.ToolType.CONE);
            Assert.Equal(ncTool.ToolType.CONE, gui.GetToolList()[0].Type);
            Assert.Equal("A", gui.GetToolList()[0].Name);
            Assert.True(Shows(grid, "Diameter"));

            // The holder buttons act on the selected tool, here A.
            Click(gui, "addHolderButton");
            Assert.NotNull(gui.GetToolList()[0].Holder);
            Click(gui, "removeHolderButton");
            Assert.Null(gui.GetToolList()[0].Holder);

            Click(gui, "addToolButton");
            Assert.Equal(4, gui.GetToolList().Count);
            Click(gui, "removeToolButton");
            // Remove takes the added tool, so the three original tools come back in their first
            // order.
            Assert.Equal(new[] { "A", "B", "C" }, gui.GetToolList().Select(x => x.Name));

            row(2).Selected = true;
            // The top strip holds one item per number, keyed by the number's text; clicking "1"
            // gives the selected tool C that number.
            Get<ToolStrip>(gui, "topStrip").Items["1"].PerformClick();
            Assert.Equal(1, gui.GetToolList()[2].Nb);
            // Number 1 moves from A to C: A's number becomes -1 and its row's number column turns
            // empty.
            Assert.Equal(-1, gui.GetToolList()[0].Nb);
            Assert.Equal(string.Empty, row(0).Text);
            // The caller's list still has A numbered 1, so GetToolList returns tools the editor
            // holds apart from the input.
            Assert.Equal(1, tools[0].Nb);

            // sorted by name, Z to A: the cleared number is the selected tool's own row
            for (int k = 0; k < 2; k++)
                typeof(ListView).GetMethod("OnColumnClick", Any).Invoke(list, new object[] { new ColumnClickEventArgs(2) });
            // Rows are still looked up by name, so after the sort row(2) is still C even though it
            // is shown in another place.
            row(2).Selected = true;
            Get<ToolStrip>(gui, "topStrip").Items["-1"].PerformClick();
            Assert.Equal(string.Empty, row(2).Text);
            Assert.Equal("2", row(1).Text);

            // pasting B into C keeps C's number, so that 2 stays on B alone, and shows B's name
            row(1).Selected = true;
            Click(gui, "copyToolParamsButton");
            row(2).Selected = true;
            Click(gui, "pasteToolParamsButton");
            // Only B keeps a number after the paste; A and C both stay at -1.
            Assert.Equal(new[] { -1, 2, -1 }, gui.GetToolList().Select(x => x.Nb));
            Assert.Equal(new[] { string.Empty, "B" }, new[] { row(2).Text, row(2).SubItems[2].Text });
        }
    }

    [Fact]
    public void ToolGUIListsTheToolsInTheDatabaseOrder()
    {
        // Names T0 to T31 sort differently as text, for example T10 before T2, so the check fails
        // if the list sorts by name on load.
        var tools = Enumerable.Range(0, 32).Select(k => new ncTool("T" + k, -1, Color.Red)).ToList();
        using (var gui = new ToolGUI(tools, new List<int>(), new interfaceOptions(), "", new Language()))
        {
            gui.Show();
            // DoEvents lets any queued window messages run before the rows are read.
            Application.DoEvents();
            // Sub-item 2 holds the tool name, and the rows must follow the list passed in.
            Assert.Equal(tools.Select(t => t.Name), Get<ToolList>(gui, "toolList").listView.Items.Cast<ListViewItem>().Select(x => x.SubItems[2].Text));
        }
    }

    [Fact]
    public void LexerGUIKeepsTreeAndLexerInStep()
    {
        var lexer = new ncLexer();
        foreach (string name in new[] { "A", "B", "C" })
            lexer.LexerEntries.Add(new ncLexerEntry(Color.Black, name, name, "", ncLexerLink.CmdType.Linear, true, 0));
        using (var gui = new LexerGUI(lexer, new interfaceOptions(), "G1 X10\n", new Language()))
        {
            gui.Show();
            TreeView tree = Get<LexerTree>(gui, "lexerTree").treeView;
            // The lexer returned by GetLexer and the tree are both formatted as "name:link link"
            // per entry; the two strings must match each other and the expected text after every
            // step.
            Action<string> inStep = expected =>
            {
                Func<IEnumerable<string>, string> join = x => string.Join(" ", x);
                Assert.Equal(expected, join(gui.GetLexer().LexerEntries.Select(e => e.CmdName + ":" + join(e.Links.Select(l => l.Cmd.ToString())))));
                Assert.Equal(expected, join(tree.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + join(n.Nodes.Cast<TreeNode>().Select(c => c.Text)))));
            };
            Click(gui, "addEntryButton");
            // A new entry is named NEW_ENTRY, goes to the top and has one link of type None.
            inStep("NEW_ENTRY:None A:Linear B:Linear C:Linear");
            Click(gui, "moveDownButton");
            Click(gui, "addLinkButton");
            // The new entry is still selected, so it moves below A, and the added link is appended
            // to it.
            inStep("A:Linear NEW_ENTRY:None None B:Linear C:Linear");
            tree.SelectedNode = tree.Nodes[1].Nodes[0];
            Click(gui, "moveDownButton");
            Click(gui, "removeLinkButton");
            // Moving the first link down and then removing it leaves the entry with one None link
            // again.
            inStep("A:Linear NEW_ENTRY:None B:Linear C:Linear");
            tree.SelectedNode = tree.Nodes[1];
            Click(gui, "toLastButton");
            // toLast sends the selected entry to the end of the list, past B and C.
            inStep("A:Linear B:Linear C:Linear NEW_ENTRY:None");
            Click(gui, "removeEntryButton");
            inStep("A:Linear B:Linear C:Linear");
            // The lexer passed to the form still has three entries, so all the edits went to a
            // copy.
            Assert.Equal(3, lexer.LexerEntries.Count);
        }
    }

    [Fact]
    public void KinGUIEditsACopyThatResetTakesBack()
    {
        // The XYZAC table-table wizard with the kinematic sample gives the starting element list,
        // whose count is kept for the final check.
        var kin = new ncMachine(new ncMachine.WizardParams { MachType = ncMachine.WizardMachType.XYZAC_TABLE_TABLE, IncludeKinSample = true }).Kin;
        int count = kin.Elements.Count;
        using (var gui = new KinGUI(kin, new Language()))
        {
            gui.Show();
            Click(gui, "addElementButton");
            PropertyGrid elementGrid = Get<PropertyGrid>(gui, "elementGrid");
            // The added element is selected in the element grid, so its type becomes Rotation1,
            // and it is the last element.
            Edit(elementGrid, "Type", ncKinElement.ElementType.Rotation1);
            // The grid row Ori1Z maps to Ori[0].Z, the first origin.
            Edit(Get<PropertyGrid>(gui, "kinGrid"), "Ori1Z", 25.0);
            Get<ListView>(gui, "elementList").Items[0].Selected = true;
            // Selecting the first list row loads that element into the element grid, and the
            // colour is written to its Part.
            Edit(elementGrid, "Color", Color.Orange);
            Assert.Equal(ncKinElement.ElementType.Rotation1, gui.GetKin().Elements.Last().Type);
            Assert.Equal(25.0, gui.GetKin().Ori[0].Z);
            Assert.Equal(Color.Orange.ToArgb(), gui.GetKin().Elements[0].Part.Color.ToArgb());
            Assert.Equal(count, kin.Elements.Count);
            Assert.NotEqual(Color.Orange.ToArgb(), kin.Elements[0].Part.Color.ToArgb());
            // The kinematics passed in keep their element count, first colour and origin, so the
            // editor works on a copy.
            Assert.Equal(0, kin.Ori[0].Z);

            // Reset brings back the element count and origin of the kinematics the form was given.
            Click(gui, "resetButton");
            Assert.Equal(count, gui.GetKin().Elements.Count);
            Assert.Equal(0, gui.GetKin().Ori[0].Z);
        }
    }

    [Fact]
    public void WizardAndPresetMachinesProcessAProgram()
    {
        string file = Path.GetTempFileName();
        // The G2 arc runs from X50 Y0 around the centre X50 Y25, which is I0 J25 from its start,
        // and ends at X50 Y50 while Z stays at -1 from the plunge.
        File.WriteAllText(file, "G0 X0 Y0 Z5\nG1 Z-1 F200\nG1 X50 Y0\nG2 X50 Y50 I0 J25\nM30\n");
        foreach (ncMachine machine in new[] { new ncMachine(new ncMachine.WizardParams()), ncMachine.FromPreset(ncMachine.Preset.GCode) })
        {
            var job = new ncJob(file);
            var done = new ManualResetEvent(false);
            // The handler is attached before ProcessAsync starts, so a job that finishes quickly
            // still sets the event.
            job.EndProcessing += (s, e) => done.Set();
            job.ProcessAsync(machine);
            // ProcessAsync returns before the work ends; the test waits up to 20 seconds for
            // EndProcessing.
            Assert.True(done.WaitOne(20000));
            ncCoord end = job.MoveList.Last().P;
            // The end coordinates are rounded to 6 places so that small floating errors from the
            // arc do not fail the comparison.
            Assert.Equal(new[] { 50.0, 50.0, -1.0 }, new[] { end.X, end.Y, end.Z }.Select(x => Math.Round(x, 6)));
        }
        // A preset machine is named after its enum value.
        Assert.Equal(ncMachine.Preset.Rotary.ToString(), ncMachine.FromPreset(ncMachine.Preset.Rotary).Name);
        File.Delete(file);
    }

    [Fact]
    public void AMachineAndAToolDatabaseSurviveExportAndImport()
    {
        // what the export and import buttons write and read, without the window's file dialogs
        object gui = FormatterServices.GetUninitializedObject(typeof(BeldeNiaGUI));
        // Suppressing the finalizer keeps the finalizer from running on an object whose
        // constructor never ran.
        GC.SuppressFinalize(gui);
        // Writes the object to a temporary file, reads it back as the given type and deletes the
        // file before returning the result.
        Func<object, Type, object> exportImport = (o, type) =>
        {
            string file = Path.GetTempFileName();
            typeof(BeldeNiaGUI).GetMethod("Serialize", Any).Invoke(gui, new object[] { o, file });
            object back = typeof(BeldeNiaGUI).GetMethod("DeSerialize", Any).Invoke(gui, new object[] { type, file });
            File.Delete(file);
            return back;
        };
        var machine = new ncMachine(new ncMachine.WizardParams { MachType = ncMachine.WizardMachType.XYZBC_HEAD_HEAD, IncludeKinSample = true });
        machine.Name = "EXPORTED";
        machine.Kin.Rot[1] = new ncCoord(1, 0, 0);
        machine.Kin.Elements[0].Part.Color = Color.Orange;
        var imported = (ncMachine)exportImport(machine, typeof(ncMachine));
        Assert.Equal("EXPORTED", imported.Name);
        // The XYZBC head-head wizard machine reads back with the five-axis head-head mode.
        Assert.Equal(ncMove.MachiningMode.FiveAxisHeadHead, imported.Definition.Mode);
        // Lexer entries are compared as the colour's ARGB number joined to the pattern, in order,
        // so both colour and pattern must survive the round trip.
        Assert.True(machine.Lexer.LexerEntries.Select(x => x.Color.ToArgb() + x.Pattern).SequenceEqual(imported.Lexer.LexerEntries.Select(x => x.Color.ToArgb() + x.Pattern)));
        Assert.Equal(1, imported.Kin.Rot[1].X);
        // The changed second rotation axis comes back, and the array keeps its two entries.
        Assert.Equal(2, imported.Kin.Rot.Length);
        Assert.Equal(Color.Orange.ToArgb(), imported.Kin.Elements[0].Part.Color.ToArgb());

        var tools = new List<ncTool> { new ncTool("T", 3, Color.Red, 80, 0, 40, 40, 8, 4, 0, 0, 0, 8, 80) { Type = ncTool.ToolType.CONE } };
        tools[0].Holder = new ncHolder(Color.Lime, 20, 40, 30, 20, 40, 10, 8);
        var db = (List<ncTool>)exportImport(tools, typeof(List<ncTool>));
        Assert.Equal(new object[] { "T", 3, Color.Red.ToArgb(), ncTool.ToolType.CONE, Color.Lime.ToArgb() },
            new object[] { db[0].Name, db[0].Nb, db[0].Color.ToArgb(), db[0].Type, db[0].Holder.Color.ToArgb() });
        // Parameters are compared with Assert.Equal, which compares collections item by item.
        Assert.Equal(tools[0].Parameters, db[0].Parameters);
        Assert.Equal(tools[0].Holder.Parameters, db[0].Holder.Parameters);
    }
}
