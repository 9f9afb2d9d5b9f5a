/*
 * Defines the option types for a machine-setup wizard and two more preset builders,
 * BuildBevelSubprogramsMachine and BuildMillMachine, which FromPreset calls for BevelSubprograms
 * and Mill. Each builder fills a local List<ncLexerEntry> by adding an entry and then assigning
 * Links on LexerEntries.Last(). Every Links assignment must therefore directly follow the Add it
 * belongs to. The finished list becomes Machine.Lexer.LexerEntries. The bevel builder assembles
 * entry texts from an AxisSet of three StringTable pieces through string helpers. Other overloads
 * of those helpers take AxisSetWithLines or AxisSetWithEntries, whose lists the two variable-link
 * helpers append to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using App.Resources;

namespace BeldeNia
{
    public partial class ncMachine
    {
        //----- Wizard Methods --------------------------------

        public enum WizardMachType
        {
            /// <summary>
            /// XYZ is the first member and so has value 0, which is what default(WizardMachType)
            /// yields and what a new WizardParams starts with.
            /// </summary>
            XYZ,
            XYZA_TABLE, XYZB_TABLE, XYZC_TABLE, XYZA_HEAD, XYZB_HEAD, XYZC_HEAD,
            XYZAB_TABLE_TABLE, XYZBA_TABLE_TABLE, XYZAC_TABLE_TABLE, XYZBC_TABLE_TABLE,
            XYZAB_TABLE_HEAD, XYZBA_TABLE_HEAD, XYZAC_TABLE_HEAD, XYZBC_TABLE_HEAD,
            XYZAB_HEAD_HEAD, XYZBA_HEAD_HEAD, XYZAC_HEAD_HEAD, XYZBC_HEAD_HEAD,
            PLASMA_XYZ, PLASMA_XYZAB, PLASMA_XYZBA, PLASMA_XYZAC, PLASMA_XYZBC
        }

        public enum WizardIsoType
        {
            /// <summary>
            /// GCODE_LIGHT has value 0, so default(WizardIsoType) is GCODE_LIGHT, while a new
            /// WizardParams starts with GCODE_EXTENDED instead.
            /// </summary>
            GCODE_LIGHT, GCODE_EXTENDED, GCODE_BMACROS, CL_DATA_FILE, TCP
        }

        /// <summary>
        /// Holds the wizard's choices as fields with initializers. A new instance starts as XYZ
        /// with GCODE_EXTENDED, every bool false, and a block stock built from the six numbers
        /// below.
        /// </summary>
        public class WizardParams
        {
            public string Name = StringTable.GetString11();
            public WizardMachType MachType = WizardMachType.XYZ;
            public WizardIsoType IsoType = WizardIsoType.GCODE_EXTENDED;
            public bool IncludeKinSample = false;
            /// <summary>
            /// The initializer runs for each instance, so every WorkDim is its own ncStock object.
            /// </summary>
            public ncStock WorkDim = new ncStock(ncStock.StockType.Block, -200.0, -200.0, 0.0, 200.0, 200.0, 150.0);
            public bool TableX = false, TableY = false, TableZ = false;
            public bool InvRot1 = false, InvRot2 = false;
            /// <summary>
            /// Internal, unlike the other fields, so only code in this assembly can set it.
            /// </summary>
            internal bool UseCustomStock = false;
        }

        /// <summary>
        /// Builds the BevelSubprograms preset: a bevel-mode machine whose entry texts are assembled
        /// from the Axes pieces and whose links reuse three shared patterns.
        /// </summary>
        private static ncMachine BuildBevelSubprogramsMachine()
        {
            // Declared without an initializer. C# requires First, Second and Third all to be
            // assigned before Axes is passed by ref below, so a field added to AxisSet must also
            // be set here or the helper calls stop compiling.
            AxisSet Axes;
            ncMachine Machine = new ncMachine();
            Machine.Definition.Mode = ncMove.MachiningMode.Bevel;

            List<ncLexerEntry> LexerEntries = new List<ncLexerEntry>();
            // col is reassigned before most groups. An entry added without a reassignment reuses
            // the last color, so the Subroutines entry after the blue SetBevelAngleA entry is also
            // blue.
            Color col = Color.Black;
            Axes.First = StringTable.GetString13();
            Axes.Second = StringTable.GetString14();
            Axes.Third = StringTable.GetString16();
            // Each pattern is read once and shared by several links, so a change to one
            // StringTable value reaches every link that uses it.
            string numberPattern = StringTable.GetString17(), toolPattern = StringTable.GetString18(), namePattern = StringTable.GetString19();
            // defaults
            col = Color.FromArgb(240, 60, 60); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString404(), StringTable.GetString405(), false));
            // This replaces whatever Links list the constructor left on the entry just added.
            // After the index-0 SetStockDim link it fills XMax, YMax and ZMin with indexes 1, 2
            // and 3. A NextIsScaled link with flag false appears only before the ZMin value.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0),
                    new ncLexerLink(numberPattern, ncLexerLink.CmdType.SetXMaxMat, true, 1), new ncLexerLink(numberPattern, ncLexerLink.CmdType.SetYMaxMat, true, 2),
                    new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0),
                    new ncLexerLink(numberPattern, ncLexerLink.CmdType.SetZMinMat, true, 3) };
            // kin config sample
            col = Color.FromArgb(140, 140, 140);
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString56(), Axes.First + StringTable.GetString57() + Axes.Second + StringTable.GetString58(), false));
            // The entry text and its BlockNumber link pattern both begin with Axes.First.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(Axes.First + StringTable.GetString59(), ncLexerLink.CmdType.BlockNumber, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString60(), Axes.First + StringTable.GetString406(), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString62(), Axes.First + StringTable.GetString63(), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
            // generated values
            col = Color.FromArgb(236, 155, 172); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString64(), Axes.First + StringTable.GetString65() + Axes.Second + StringTable.GetString66() + Axes.Second + StringTable.GetString67() + Axes.Second + StringTable.GetString68() + Axes.Second + StringTable.GetString69(), false));
            // One entry carries two links: ToolCallByNumber, whose pattern puts GetString407 in
            // front of toolPattern, then StartTangentTracking, both with index 0.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString407() + toolPattern, ncLexerLink.CmdType.ToolCallByNumber, true, 0),
                    new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.StartTangentTracking, true, 0)
            };
            // Movements - Orange 
            col = Color.FromArgb(255, 105, 0); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString71(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString73(), ref Axes), false));
            // The six orange movement entries each get one link, in the order Linear, CircularCW,
            // CircularCCW, Rapid, SetXYZAbsolute and SetXYZRelative. Their texts come from
            // FormatAxisCommand with the same first argument and a different second one.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString74(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString75(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCW, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString76(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString77(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCCW, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString78(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString79(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString408(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString83(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZAbsolute, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString409(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString85(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZRelative, true, 0) };
            // Axis - Red
            col = Color.FromArgb(255, 0, 0); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString39(), FormatAxisTriple(StringTable.GetString40(), ref Axes), false));
            // The AxisX, AxisY, ArcCenterX, ArcCenterY and SetBevelAngleA links all use Axes.Third
            // as their pattern; only the entry texts, built by FormatAxisTriple with different A0
            // values, differ between them.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(Axes.Third, ncLexerLink.CmdType.AxisX, true, 0) };
            // Axis - Green
            col = Color.FromArgb(0, 128, 0); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString41(), FormatAxisTriple(StringTable.GetString42(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(Axes.Third, ncLexerLink.CmdType.AxisY, true, 0) };
            // Axis - Red
            col = Color.FromArgb(255, 0, 0); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString45(), FormatAxisTriple(StringTable.GetString46(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(Axes.Third, ncLexerLink.CmdType.ArcCenterX, true, 0) };
            // Axis - Green
            col = Color.FromArgb(0, 128, 0); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString47(), FormatAxisTriple(StringTable.GetString48(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(Axes.Third, ncLexerLink.CmdType.ArcCenterY, true, 0) };
            // Axis - Blue
            col = Color.FromArgb(0, 0, 255); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString410(), FormatAxisTriple(StringTable.GetString32(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(Axes.Third, ncLexerLink.CmdType.SetBevelAngleA, true, 0) };
            // Subroutines
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString53(), FormatAxisTriple(StringTable.GetString53(), ref Axes), false));
            // This SubName link and the one on the SubStart entry below both use namePattern.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName, true, 0) };
            // Feed and speed
            col = Color.FromArgb(128, 128, 0); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString54(), FormatAxisTriple(StringTable.GetString54(), ref Axes), false));
            // SetFeedRate reads its value through numberPattern, the same pattern the stock-size
            // links use.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(numberPattern, ncLexerLink.CmdType.SetFeedRate, true, 0) };
            // Subroutines general exemples
            col = Color.FromArgb(100, 50, 100);
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString160(), Axes.First + StringTable.GetString161() + Axes.Second + StringTable.GetString162(), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubCall, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString163(), Axes.First + StringTable.GetString164() + Axes.Second + StringTable.GetString165(), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubEnd, true, 0) };
            col = Color.FromArgb(88, 155, 172);
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString166(), Axes.First + StringTable.GetString167() + Axes.Second + StringTable.GetString168(), false));
            // SubStart and SubName sit on one entry, start first, both with index 0.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubStart, true, 0), new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName, true, 0) };
            col = Color.FromArgb(100, 50, 100);
            // This entry and the next carry only a None link. They share FormatAxisCommand's
            // second argument but differ in the first argument and in color.
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString217(), FormatAxisCommand(StringTable.GetString200(), StringTable.GetString22(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
            // Feed and speed
            col = Color.FromArgb(255, 105, 0);
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString218(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString22(), ref Axes), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };

            // Lexer
            Machine.Lexer.LexerEntries = LexerEntries;

            return Machine;
        }

        /// <summary>
        /// Builds the Mill preset, whose value links all share clPattern. Its position and arc
        /// entries surround indexed value links with index-0 motion links whose flag is false.
        /// </summary>
        private static ncMachine BuildMillMachine()
        {
            ncMachine Machine = new ncMachine();
            List<ncLexerEntry> LexerEntries = new List<ncLexerEntry>();
            Color col = Color.Black;
            string clPattern = StringTable.GetString15();
            // G Code
            col = Color.FromArgb(240, 60, 60); LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString411(), StringTable.GetString412(), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString22(), ncLexerLink.CmdType.ToolCallByNumber, true, 0) };
            // Positions
            col = Color.FromArgb(100, 50, 100);
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString25(), StringTable.GetString26(), false));
            // Value links take indexes 0 to 5 in the order X, Y, Z, Rot1, Rot2, Rot3.
            // RapidOrLinear comes before them and Linear after them.
            LexerEntries.Last().Links = new List<ncLexerLink>() { 
                new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.RapidOrLinear, false, 0), 
                new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisX, true, 0),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisY, true, 1),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisZ, true, 2),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot1, true, 3),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot2, true, 4),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot3, true, 5),
                new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, false, 0),
            };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString23(), StringTable.GetString413(), false));
            // Same layout as the position entry, but it starts with CircularCW and adds ArcRadius
            // as index 6 after the six axis values.
            LexerEntries.Last().Links = new List<ncLexerLink>() {
                new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCW, false, 0),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisX, true, 0),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisY, true, 1),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisZ, true, 2),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot1, true, 3),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot2, true, 4),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot3, true, 5),
                new ncLexerLink(clPattern, ncLexerLink.CmdType.ArcRadius, true, 6),
                new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, false, 0)
            };
            // The Rapid entry uses one StringTable string for both of its texts.
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString27(), StringTable.GetString27(), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, false, 0) };
            // Feed and speed
            col = Color.FromArgb(255, 105, 0);
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString414(), StringTable.GetString29(), false));
            // Feed rate and spindle speed share the orange color and read their values through
            // clPattern.
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(clPattern, ncLexerLink.CmdType.SetFeedRate, true, 0) };
            LexerEntries.Add(new ncLexerEntry(col, StringTable.GetString415(), StringTable.GetString31(), false));
            LexerEntries.Last().Links = new List<ncLexerLink>() { new ncLexerLink(clPattern, ncLexerLink.CmdType.SetSpindleSpeed, true, 0) };
            // Lexer
            Machine.Lexer.LexerEntries = LexerEntries;

            return Machine;
        }

        // helper functions
        private static string FormatAxisTriple(string A0, ref AxisSetWithEntries Params)
        {
            // Joins First, A0, Second and Third with GetString8 between each pair: with pieces a,
            // x, b, c and separator s the result is a s x s b s c. Params comes by ref, so the
            // struct is not copied.
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString8() + Params.Second + StringTable.GetString8() + Params.Third;
        }

        private static string FormatAxisCommand(string A0, string A1, ref AxisSetWithEntries Params)
        {
            // Builds First, sep, A0, mid, Second, sep, A1, where sep is GetString8 and mid is
            // GetString416.
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString416() + Params.Second + StringTable.GetString8() + A1;
        }

        private static string FormatAxisRange(string A0, ref AxisSetWithEntries Params)
        {
            // Starts like FormatAxisTriple, but writes Second twice, followed in turn by
            // GetString417 and GetString418. Third is not used.
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString8() + Params.Second + StringTable.GetString417() + Params.Second + StringTable.GetString418();
        }

        private static string FormatIndexedCall(string A0, ref AxisSetWithEntries Params)
        {
            // A0 appears twice, framed by GetString419, GetString420 and GetString421; Second and
            // Third are not used.
            return Params.First + StringTable.GetString419() + A0 + StringTable.GetString420() + A0 + StringTable.GetString421();
        }

        private static void AddVariableLinks(string what, string A1, ref AxisSetWithEntries Params)
        {
            // Appends SetVar, SetVarName and SetVarExpression links, in that order, to the last
            // entry of Params.Entries. Last throws InvalidOperationException on an empty list and
            // ArgumentNullException on a null one.
            Params.Entries.Last().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0));
            Params.Entries.Last().Links.Add(new ncLexerLink(A1, ncLexerLink.CmdType.SetVarName, false, 0));
            // The expression pattern wraps what between GetString422 and GetString423, while A1
            // goes unchanged into the SetVarName link.
            Params.Entries.Last().Links.Add(new ncLexerLink(StringTable.GetString422() + what + StringTable.GetString423(), ncLexerLink.CmdType.SetVarExpression, true, 0));
        }

        private static string FormatAxisCommand(string A0, string A1, ref AxisSetWithLines Params)
        {
            // Same text as the other two FormatAxisCommand overloads; the compiler picks one by
            // the struct type of the ref argument.
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString416() + Params.Second + StringTable.GetString8() + A1;
        }

        private static string FormatAxisTriple(string A0, ref AxisSetWithLines Params)
        {
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString8() + Params.Second + StringTable.GetString8() + Params.Third;
        }

        private static string FormatAxisRange(string A0, ref AxisSetWithLines Params)
        {
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString8() + Params.Second + StringTable.GetString417() + Params.Second + StringTable.GetString418();
        }

        private static string FormatIndexedCall(string A0, ref AxisSetWithLines Params)
        {
            return Params.First + StringTable.GetString419() + A0 + StringTable.GetString420() + A0 + StringTable.GetString421();
        }

        private static void AddVariableLinksWithLines(string what, string A1, ref AxisSetWithLines Params)
        {
            // Same three links as AddVariableLinks, added to the last entry of Lines instead of
            // Entries.
            Params.Lines.Last().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0));
            Params.Lines.Last().Links.Add(new ncLexerLink(A1, ncLexerLink.CmdType.SetVarName, false, 0));
            Params.Lines.Last().Links.Add(new ncLexerLink(StringTable.GetString422() + what + StringTable.GetString423(), ncLexerLink.CmdType.SetVarExpression, true, 0));
        }

        private static string FormatAxisCommand(string A0, string A1, ref AxisSet Params)
        {
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString416() + Params.Second + StringTable.GetString8() + A1;
        }

        private static string FormatAxisTriple(string A0, ref AxisSet Params)
        {
            return Params.First + StringTable.GetString8() + A0 + StringTable.GetString8() + Params.Second + StringTable.GetString8() + Params.Third;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the fields. A struct with this layout cannot be
        /// marshalled to unmanaged code, so it has to stay in managed code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct AxisSet
        {
            public string First;
            public string Second;
            public string Third;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct AxisSetWithLines
        {
            public string First;
            public string Second;
            public string Third;
            /// <summary>
            /// Lines is a reference, so copies of this struct share one list.
            /// </summary>
            public List<ncLexerEntry> Lines;
        }

        [StructLayout(LayoutKind.Auto)]
        private struct AxisSetWithEntries
        {
            public string First;
            public string Second;
            public string Third;
            /// <summary>
            /// As with Lines, copies of the struct share this list, so links added through one copy
            /// show up through all of them.
            /// </summary>
            public List<ncLexerEntry> Entries;
        }
    }
}
