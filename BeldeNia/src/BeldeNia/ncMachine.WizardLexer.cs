/*
 * Builds the lexer's entry list and the definition's offset tables from the wizard's ISO type and
 * machine type, all within BuildLexerEntries. Each entry pairs a display color, a key string and a
 * match pattern with a list of ncLexerLink objects that map parts of the match to CmdType values.
 * Keys and patterns come from StringTable, either joined directly or through FormatAxisTriple,
 * FormatAxisCommand, FormatAxisRange and FormatIndexedCall, which all receive the same
 * AxisSetWithEntries by ref. CL_DATA_FILE takes a short branch of its own and returns early. Every
 * other type gets axis words, rotary words chosen per machine type, command words, six numbered
 * offset tables and extra entries for GCODE_EXTENDED and GCODE_BMACROS, and the finished list is
 * then assigned to Lexer.LexerEntries.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Resources;

namespace BeldeNia
{
  public partial class ncMachine
  {
    /// <summary>
    /// The offset-table indices assume Definition.OffsetTables is empty on entry. The table added
    /// first is then the one activated through index 0, and the six tables added by the loop near
    /// the end land at indices 1 to 6, the same numbers their WorkOffsetFromTable links carry.
    /// Calling this again on the same Definition appends more tables, while Lexer.LexerEntries is
    /// replaced by the new list.
    /// </summary>
    private void BuildLexerEntries(WizardParams wizardParams)
    {
      // axes is created with default and then has a field assigned directly, so it is a value
      // type. It is passed by ref to every Format helper and to AddVariableLinks, so any field
      // change they make is seen by the lines that follow. That matters because axes.Third is read
      // as a link pattern right after those calls.
      AxisSetWithEntries axes = default(AxisSetWithEntries);
      // This is the first offset table. The next line activates it through index 0. On the
      // CL_DATA_FILE path it is the only offset table this method adds, because that branch
      // returns before the numbered tables are created.
      Definition.OffsetTables.Add(new ncOffsetTable(StringTable.GetString12()));
      Definition.OffsetTables[0].Active = true;
      axes.Entries = new List<ncLexerEntry>();
      // color is a running value. Each Add call reads whatever was assigned last, so every entry
      // added after one assignment shares that color until the next assignment. Inserting an entry
      // between a color change and its intended entries therefore changes that entry's color.
      Color color = Color.Black;
      // First, Second and Third are stored on axes rather than in locals because the helpers
      // receive axes by ref. Later patterns also join First and Second around table strings, and
      // Third serves directly as the link pattern for single-value words.
      axes.First = StringTable.GetString13();
      axes.Second = StringTable.GetString14();
      // clPattern is read only inside the CL_DATA_FILE branch. There it is given repeatedly with
      // link indices 0 through 5, so only the index tells those links apart. numberPattern,
      // toolPattern and namePattern serve only the G-code entries further down.
      string clPattern = StringTable.GetString15();
      axes.Third = StringTable.GetString16();
      string numberPattern = StringTable.GetString17();
      string toolPattern = StringTable.GetString18();
      string namePattern = StringTable.GetString19();
      // CL_DATA_FILE builds just six entries, uses DirVector coordinates, marks every entry
      // KeepIfFound, hands the list to the lexer and returns. None of the axis, rotary, command,
      // offset-table or macro entries below are ever built for it.
      if (wizardParams.IsoType == ncMachine.WizardIsoType.CL_DATA_FILE)
      {
        // This is one of only two places in this method that set CoordDef. The other is the TCP
        // default branch, which sets TableTCP. Every other ISO type and machine type leaves
        // CoordDef as it was before the call.
        Definition.CoordDef = ncMove.CoordDefinition.DirVector;
        color = Color.FromArgb(240, 60, 60);
        // The tool entry has a single ToolCallByNumber link at index 0. Its pattern string is the
        // same one later passed as the second argument to FormatAxisCommand for the two trailing
        // None entries of the G-code path.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString20(), StringTable.GetString21(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString22(), ncLexerLink.CmdType.ToolCallByNumber, true, 0)
        };
        color = Color.FromArgb(100, 50, 100);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString23(), StringTable.GetString24(), false));
        // The circular entry starts with a CircularAPT link passed false. Six links on clPattern
        // follow, with indices 0 to 5 mapped in order to ArcCenterX, ArcCenterY, ArcCenterZ,
        // ArcVecX, ArcVecY and ArcVecZ. Changing an index swaps which value feeds which CmdType.
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularAPT, false, 0), new ncLexerLink(clPattern, ncLexerLink.CmdType.ArcCenterX, true, 0), new ncLexerLink(clPattern, ncLexerLink.CmdType.ArcCenterY, true, 1), new ncLexerLink(clPattern, ncLexerLink.CmdType.ArcCenterZ, true, 2), new ncLexerLink(clPattern, ncLexerLink.CmdType.ArcVecX, true, 3), new ncLexerLink(clPattern, ncLexerLink.CmdType.ArcVecY, true, 4), new ncLexerLink(clPattern, ncLexerLink.CmdType.ArcVecZ, true, 5) };
        // This entry reuses the color set just above. Its links open with RapidOrLinear, then map
        // indices 0 to 5 of clPattern to AxisX, AxisY, AxisZ, Rot1, Rot2 and Rot3 in order. They
        // close with a Linear link that, like the opening link, is passed false.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString25(), StringTable.GetString26(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.RapidOrLinear, false, 0), new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisX, true, 0), new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisY, true, 1), new ncLexerLink(clPattern, ncLexerLink.CmdType.AxisZ, true, 2), new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot1, true, 3), new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot2, true, 4), new ncLexerLink(clPattern, ncLexerLink.CmdType.Rot3, true, 5), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, false, 0) };
        // Key and pattern are the same table string here. The only link is Rapid, passed false
        // like the other mode links in this branch.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString27(), StringTable.GetString27(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, false, 0)
        };
        color = Color.FromArgb(255, 105, 0);
        // The feed-rate and spindle entries share one orange color. Each takes a single value at
        // index 0 of clPattern, linked to SetFeedRate and SetSpindleSpeed respectively.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString28(), StringTable.GetString29(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(clPattern, ncLexerLink.CmdType.SetFeedRate, true, 0)
        };
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString30(), StringTable.GetString31(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(clPattern, ncLexerLink.CmdType.SetSpindleSpeed, true, 0)
        };
        // KeepIfFound is set after all six entries exist, so the loop covers each of them. This
        // method sets the flag nowhere else, so it is the only way these entries get it.
        foreach (ncLexerEntry entry in axes.Entries)
        {
          entry.KeepIfFound = true;
        }
        // The branch returns here, before the numbered offset-table loop. CL_DATA_FILE therefore
        // ends with only the single table added at the start.
        Lexer.LexerEntries = axes.Entries;
        return;
      }
      // rotaryHandled records that the TCP switch has already added rotary entries. When it is
      // true, the three per-axis rotary switches below are skipped, so the rotary keys added under
      // TCP are not added a second time.
      bool rotaryHandled = false;
      if (wizardParams.IsoType == ncMachine.WizardIsoType.TCP)
      {
        // Under TCP, XYZ and PLASMA_XYZ add nothing and leave rotaryHandled false. The later
        // rotary switches have no case for either type, so both end up with no rotary entries at
        // all.
        switch (wizardParams.MachType)
        {
          case ncMachine.WizardMachType.XYZ:
          case ncMachine.WizardMachType.PLASMA_XYZ:
            break;
          // These four plasma types each get two bevel entries on the GetString32 and GetString33
          // keys. Each entry links SetBevel and then SetBevelAngleA or SetBevelAngleB on
          // axes.Third. Two more entries give StartTangentTracking and EndTangentTracking, and all
          // four entries share one magenta color.
          case ncMachine.WizardMachType.PLASMA_XYZAB:
          case ncMachine.WizardMachType.PLASMA_XYZBA:
          case ncMachine.WizardMachType.PLASMA_XYZAC:
          case ncMachine.WizardMachType.PLASMA_XYZBC:
            color = Color.FromArgb(255, 0, 255);
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString32(), FormatAxisTriple(StringTable.GetString32(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetBevel, true, 0),
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.SetBevelAngleA, true, 0)
            };
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString33(), FormatAxisTriple(StringTable.GetString33(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetBevel, true, 0),
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.SetBevelAngleB, true, 0)
            };
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString34(), StringTable.GetString35(), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.StartTangentTracking, true, 0)
            };
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString36(), StringTable.GetString37(), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.EndTangentTracking, true, 0)
            };
            rotaryHandled = true;
            break;
          // Every other machine type under TCP lands here, for example XYZA_TABLE or
          // XYZBC_HEAD_HEAD. Each gets the same pair: the GetString32 key mapped to Rot1 and the
          // GetString38 key mapped to Rot2, whatever letters the type name holds. CoordDef becomes
          // TableTCP.
          default:
            Definition.CoordDef = ncMove.CoordDefinition.TableTCP;
            color = Color.FromArgb(255, 0, 255);
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString32(), FormatAxisTriple(StringTable.GetString32(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot1, true, 0)
            };
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString38(), FormatAxisTriple(StringTable.GetString38(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot2, true, 0)
            };
            rotaryHandled = true;
            break;
        }
      }
      // The linear axis words are added for every type except CL_DATA_FILE. Each takes its pattern
      // from FormatAxisTriple and a single link on axes.Third at index 0. Like the rotary entries,
      // these pass true as the last constructor argument, unlike the word and command entries
      // further down.
      color = Color.FromArgb(255, 0, 0);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString39(), FormatAxisTriple(StringTable.GetString40(), ref axes), true));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(axes.Third, ncLexerLink.CmdType.AxisX, true, 0)
      };
      // Outside TCP, one rotary entry on the GetString32 key follows the AxisX entry and keeps its
      // red color, since color is not reassigned. The first group links it to Rot1 and the second
      // to Rot2. For example, XYZAC_HEAD_HEAD gets Rot1 here while XYZAC_TABLE_TABLE gets Rot2.
      // Types in neither group get no entry for this key.
      if (!rotaryHandled)
      {
        switch (wizardParams.MachType)
        {
          case ncMachine.WizardMachType.XYZA_TABLE:
          case ncMachine.WizardMachType.XYZA_HEAD:
          case ncMachine.WizardMachType.XYZAB_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZAB_TABLE_HEAD:
          case ncMachine.WizardMachType.XYZAB_HEAD_HEAD:
          case ncMachine.WizardMachType.XYZAC_HEAD_HEAD:
          case ncMachine.WizardMachType.PLASMA_XYZAB:
          case ncMachine.WizardMachType.PLASMA_XYZAC:
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString32(), FormatAxisTriple(StringTable.GetString32(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot1, true, 0)
            };
            break;
          case ncMachine.WizardMachType.XYZBA_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZAC_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZBA_TABLE_HEAD:
          case ncMachine.WizardMachType.XYZAC_TABLE_HEAD:
          case ncMachine.WizardMachType.XYZBA_HEAD_HEAD:
          case ncMachine.WizardMachType.PLASMA_XYZBA:
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString32(), FormatAxisTriple(StringTable.GetString32(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot2, true, 0)
            };
            break;
        }
      }
      // AxisY follows with green, and the rotary switch below reuses that green for its
      // GetString33 entry.
      color = Color.FromArgb(0, 128, 0);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString41(), FormatAxisTriple(StringTable.GetString42(), ref axes), true));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(axes.Third, ncLexerLink.CmdType.AxisY, true, 0)
      };
      // The GetString33 rotary entry follows AxisY. For example, XYZBC_HEAD_HEAD maps it to Rot1
      // and XYZBC_TABLE_TABLE to Rot2. Across the three switches, each two-rotary type listed gets
      // one key on Rot1 and one on Rot2. For instance, XYZBA_TABLE_TABLE gets GetString32 on Rot2
      // and GetString33 on Rot1.
      if (!rotaryHandled)
      {
        switch (wizardParams.MachType)
        {
          case ncMachine.WizardMachType.XYZB_TABLE:
          case ncMachine.WizardMachType.XYZB_HEAD:
          case ncMachine.WizardMachType.XYZBA_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZBA_TABLE_HEAD:
          case ncMachine.WizardMachType.XYZBA_HEAD_HEAD:
          case ncMachine.WizardMachType.XYZBC_HEAD_HEAD:
          case ncMachine.WizardMachType.PLASMA_XYZBA:
          case ncMachine.WizardMachType.PLASMA_XYZBC:
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString33(), FormatAxisTriple(StringTable.GetString33(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot1, true, 0)
            };
            break;
          case ncMachine.WizardMachType.XYZAB_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZBC_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZAB_TABLE_HEAD:
          case ncMachine.WizardMachType.XYZBC_TABLE_HEAD:
          case ncMachine.WizardMachType.XYZAB_HEAD_HEAD:
          case ncMachine.WizardMachType.PLASMA_XYZAB:
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString33(), FormatAxisTriple(StringTable.GetString33(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot2, true, 0)
            };
            break;
        }
      }
      // AxisZ follows with blue, and the last rotary switch reuses that blue for its GetString38
      // entry.
      color = Color.FromArgb(0, 0, 255);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString43(), FormatAxisTriple(StringTable.GetString44(), ref axes), true));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(axes.Third, ncLexerLink.CmdType.AxisZ, true, 0)
      };
      // The GetString38 rotary entry follows AxisZ. The table-side group maps it to Rot1 and the
      // head-head and plasma group to Rot2. So XYZAC_TABLE_TABLE ends with GetString32 on Rot2 and
      // GetString38 on Rot1, while XYZAC_HEAD_HEAD ends with GetString32 on Rot1 and GetString38
      // on Rot2.
      if (!rotaryHandled)
      {
        switch (wizardParams.MachType)
        {
          case ncMachine.WizardMachType.XYZC_TABLE:
          case ncMachine.WizardMachType.XYZC_HEAD:
          case ncMachine.WizardMachType.XYZAC_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZBC_TABLE_TABLE:
          case ncMachine.WizardMachType.XYZAC_TABLE_HEAD:
          case ncMachine.WizardMachType.XYZBC_TABLE_HEAD:
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString38(), FormatAxisTriple(StringTable.GetString38(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot1, true, 0)
            };
            break;
          case ncMachine.WizardMachType.XYZAC_HEAD_HEAD:
          case ncMachine.WizardMachType.XYZBC_HEAD_HEAD:
          case ncMachine.WizardMachType.PLASMA_XYZAC:
          case ncMachine.WizardMachType.PLASMA_XYZBC:
            axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString38(), FormatAxisTriple(StringTable.GetString38(), ref axes), true));
            axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
            {
              new ncLexerLink(axes.Third, ncLexerLink.CmdType.Rot2, true, 0)
            };
            break;
        }
      }
      // Each of these three entries links an ArcCenter CmdType on axes.Third at index 0. For
      // GCODE_EXTENDED and GCODE_BMACROS, the matching Scale CmdType is linked on the same pattern
      // and index, so one value can feed both. Other ISO types get only the ArcCenter link.
      color = Color.FromArgb(255, 0, 0);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString45(), FormatAxisTriple(StringTable.GetString46(), ref axes), true));
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_EXTENDED || wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcCenterX, true, 0),
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ScaleX, true, 0)
        };
      }
      else
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcCenterX, true, 0)
        };
      }
      color = Color.FromArgb(0, 128, 0);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString47(), FormatAxisTriple(StringTable.GetString48(), ref axes), true));
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_EXTENDED || wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcCenterY, true, 0),
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ScaleY, true, 0)
        };
      }
      else
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcCenterY, true, 0)
        };
      }
      color = Color.FromArgb(0, 0, 255);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString49(), FormatAxisTriple(StringTable.GetString50(), ref axes), true));
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_EXTENDED || wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcCenterZ, true, 0),
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ScaleZ, true, 0)
        };
      }
      else
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcCenterZ, true, 0)
        };
      }
      // Entries from here on pass false as the last constructor argument. ArcRadius and
      // DrillCycleRetractionValue are always linked. RotateAngle sits between them only for the
      // two extended ISO types, which keeps the relative order of the other two links the same.
      color = Color.FromArgb(255, 0, 255);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString51(), FormatAxisTriple(StringTable.GetString51(), ref axes), false));
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_EXTENDED || wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcRadius, true, 0),
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.RotateAngle, true, 0),
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.DrillCycleRetractionValue, true, 0)
        };
      }
      else
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.ArcRadius, true, 0),
          new ncLexerLink(axes.Third, ncLexerLink.CmdType.DrillCycleRetractionValue, true, 0)
        };
      }
      // The same numberPattern at index 0 is linked to both SubRepetitions and
      // DrillCycleRepetitions. Which one applies is left to the CmdType handling, not to the
      // pattern.
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString52(), FormatAxisTriple(StringTable.GetString52(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(numberPattern, ncLexerLink.CmdType.SubRepetitions, true, 0),
        new ncLexerLink(numberPattern, ncLexerLink.CmdType.DrillCycleRepetitions, true, 0)
      };
      // SubName takes namePattern for every ISO type. The extended types add a ScaleUniform link
      // on numberPattern, so this one key serves both meanings there.
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString53(), FormatAxisTriple(StringTable.GetString53(), ref axes), false));
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_EXTENDED || wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName, true, 0),
          new ncLexerLink(numberPattern, ncLexerLink.CmdType.ScaleUniform, true, 0)
        };
      }
      else
      {
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName, true, 0)
        };
      }
      // The feed-rate word links SetFeedRate on numberPattern. The spindle word below links
      // SetSpindleSpeed on axes.Third, so the two words are matched by different value patterns.
      color = Color.FromArgb(128, 128, 0);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString54(), FormatAxisTriple(StringTable.GetString54(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(numberPattern, ncLexerLink.CmdType.SetFeedRate, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString55(), FormatAxisTriple(StringTable.GetString55(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(axes.Third, ncLexerLink.CmdType.SetSpindleSpeed, true, 0)
      };
      // These three grey entries build their patterns by joining axes.First and axes.Second around
      // table strings rather than through a Format helper. Only the first maps a value, a
      // BlockNumber link on axes.First plus a table string. The other two carry a single None
      // link.
      color = Color.FromArgb(140, 140, 140);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString56(), axes.First + StringTable.GetString57() + axes.Second + StringTable.GetString58(), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(axes.First + StringTable.GetString59(), ncLexerLink.CmdType.BlockNumber, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString60(), axes.First + StringTable.GetString61(), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString62(), axes.First + StringTable.GetString63(), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0)
      };
      color = Color.FromArgb(236, 155, 172);
      // The tool pattern joins axes.Second between five table-string segments. Its only link
      // prefixes toolPattern with another table string and maps the result to ToolCallByNumber.
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString64(), axes.First + StringTable.GetString65() + axes.Second + StringTable.GetString66() + axes.Second + StringTable.GetString67() + axes.Second + StringTable.GetString68() + axes.Second + StringTable.GetString69(), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString70() + toolPattern, ncLexerLink.CmdType.ToolCallByNumber, true, 0)
      };
      color = Color.FromArgb(255, 105, 0);
      // The command entries all get their pattern from FormatAxisCommand with GetString72 as the
      // first argument and a per-command table string as the second. Each links the shared
      // GetString0 pattern to one or two CmdType values, all at index 0.
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString71(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString73(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString74(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString75(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCW, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString76(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString77(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCCW, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString78(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString79(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString80(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString81(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Dwell, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString82(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString83(), ref axes), false));
      // One entry drives two CmdTypes, so the same word sets the mode for both the XYZ axes and
      // the rotary axes. The entry below does the same for the relative mode.
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZAbsolute, true, 0),
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetRotAbsolute, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString84(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString85(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZRelative, true, 0),
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetRotRelative, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString86(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString87(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetIJKAbsolute, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString88(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString89(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetIJKRelative, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString90(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString91(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetWorkingPlaneXY, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString92(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString93(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetWorkingPlaneXZ, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString94(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString95(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetWorkingPlaneYZ, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString96(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString97(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MatSideNone, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString98(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString99(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MatSideLeft, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString100(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString101(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MatSideRight, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString102(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString103(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetHome, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString104(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString105(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Home, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString106(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString107(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.HomeByPoint, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString108(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString109(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetReference, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString110(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString111(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ResetReference, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString112(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString113(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.WorkOffset, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString114(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString115(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MachPos, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString116(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString117(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.DrillCycle, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString118(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString119(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.DrillCycleRetractionIni, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString120(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString121(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.DrillCycleRetractionR, true, 0)
      };
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString122(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString123(), ref axes), false));
      // The reset entry links DrillCycleReset and then Rapid, so the same word also sets the Rapid
      // motion type.
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.DrillCycleReset, true, 0),
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0)
      };
      // Adds six more offset tables with a matching work-offset entry for each. For i = 1 the
      // table name is GetString124 followed by 4, the key adds GetString125, and the link value is
      // "1". For i = 6 the suffix is 9 and the link is "6". So the link value equals the new
      // table's index in OffsetTables only when the list held just the first table before the
      // loop.
      for (int i = 1; i <= 6; i++)
      {
        Definition.OffsetTables.Add(new ncOffsetTable(StringTable.GetString124() + (3 + i)));
        // The parentheses make 3 + i an integer sum before concatenation. Without them, string + 3
        // + i would append the two digits separately, for example giving 31 instead of 4 for i =
        // 1, and the key would no longer match its table name.
        string key = StringTable.GetString124() + (3 + i) + StringTable.GetString125();
        string value = FormatAxisCommand(StringTable.GetString72(), StringTable.GetString126() + (3 + i) + StringTable.GetString127(), ref axes);
        axes.Entries.Add(new ncLexerEntry(color, key, value, false));
        // The link pattern is the loop number as text, not a lexer pattern, and it is passed
        // false. WorkOffsetFromTable therefore gets the table number from the link itself.
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(i.ToString(), ncLexerLink.CmdType.WorkOffsetFromTable, false, 0)
        };
      }
      // Scale, ResetScale, Rotate and ResetRotate commands exist only for GCODE_EXTENDED and
      // GCODE_BMACROS. They keep the current orange and use the same FormatAxisCommand form as the
      // other command entries.
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_EXTENDED || wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString128(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString129(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Scale, true, 0)
        };
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString130(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString131(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ResetScale, true, 0)
        };
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString132(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString133(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rotate, true, 0)
        };
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString134(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString135(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ResetRotate, true, 0)
        };
      }
      // GCODE_BMACROS adds expression-form versions of the words. Each entry's key comes from
      // FormatAxisRange. Its links start with NextIsExpression and then map a FormatIndexedCall
      // pattern, built from the same table string as the plain word, to the same CmdType as the
      // plain word.
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        color = Color.FromArgb(255, 105, 0);
        // The macro-move entry links MacroMove and NextIsExpression on the shared pattern,
        // followed by MacroMoveType on its own table string, in that order.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString136(), axes.First + StringTable.GetString137() + axes.Second + StringTable.GetString138(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MacroMove, true, 0),
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(StringTable.GetString139(), ncLexerLink.CmdType.MacroMoveType, true, 0)
        };
        color = Color.FromArgb(90, 180, 180);
        // The variable-assignment entry links SetVar, then SetVarName and SetVarExpression. The
        // last two are patterns built by prefixing axes.First to table strings.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString140(), axes.First + StringTable.GetString141() + axes.Second + StringTable.GetString142() + axes.Second + StringTable.GetString143(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
          new ncLexerLink(axes.First + StringTable.GetString144(), ncLexerLink.CmdType.SetVarName, true, 0),
          new ncLexerLink(axes.First + StringTable.GetString145(), ncLexerLink.CmdType.SetVarExpression, true, 0)
        };
        color = Color.FromArgb(255, 0, 0);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString146(), FormatAxisRange(StringTable.GetString40(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString40(), ref axes), ncLexerLink.CmdType.AxisX, true, 0)
        };
        // This list omits the plasma types, so they get no expression form of the GetString32
        // rotary word. XYZAC_HEAD_HEAD is in this Rot1 list, while XYZAC_TABLE_HEAD and
        // XYZAC_TABLE_TABLE are in the Rot2 list below. This matches the plain rotary entries for
        // those types.
        if (wizardParams.MachType == ncMachine.WizardMachType.XYZA_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZA_TABLE || wizardParams.MachType == ncMachine.WizardMachType.XYZAB_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAC_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAB_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAB_TABLE_TABLE)
        {
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString147(), FormatAxisRange(StringTable.GetString32(), ref axes), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
            new ncLexerLink(FormatIndexedCall(StringTable.GetString32(), ref axes), ncLexerLink.CmdType.Rot1, true, 0)
          };
        }
        if (wizardParams.MachType == ncMachine.WizardMachType.XYZBA_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBA_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAC_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBA_TABLE_TABLE || wizardParams.MachType == ncMachine.WizardMachType.XYZAC_TABLE_TABLE)
        {
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString147(), FormatAxisRange(StringTable.GetString32(), ref axes), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
            new ncLexerLink(FormatIndexedCall(StringTable.GetString32(), ref axes), ncLexerLink.CmdType.Rot2, true, 0)
          };
        }
        color = Color.FromArgb(0, 128, 0);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString148(), FormatAxisRange(StringTable.GetString42(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString42(), ref axes), ncLexerLink.CmdType.AxisY, true, 0)
        };
        // As with the GetString32 key, the plasma types are left out. Each listed type maps the
        // expression form of GetString33 to the same Rot1 or Rot2 as its plain entry, for example
        // Rot2 for XYZBC_TABLE_TABLE.
        if (wizardParams.MachType == ncMachine.WizardMachType.XYZB_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZB_TABLE || wizardParams.MachType == ncMachine.WizardMachType.XYZBA_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBC_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBA_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBA_TABLE_TABLE)
        {
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString149(), FormatAxisRange(StringTable.GetString33(), ref axes), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
            new ncLexerLink(FormatIndexedCall(StringTable.GetString33(), ref axes), ncLexerLink.CmdType.Rot1, true, 0)
          };
        }
        if (wizardParams.MachType == ncMachine.WizardMachType.XYZAB_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAB_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBC_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAB_TABLE_TABLE || wizardParams.MachType == ncMachine.WizardMachType.XYZBC_TABLE_TABLE)
        {
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString149(), FormatAxisRange(StringTable.GetString33(), ref axes), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
            new ncLexerLink(FormatIndexedCall(StringTable.GetString33(), ref axes), ncLexerLink.CmdType.Rot2, true, 0)
          };
        }
        color = Color.FromArgb(0, 0, 255);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString150(), FormatAxisRange(StringTable.GetString44(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString44(), ref axes), ncLexerLink.CmdType.AxisZ, true, 0)
        };
        // One entry covers both Rot1 and Rot2 through the conditional. The two HEAD_HEAD types map
        // GetString38 to Rot2, and the four table types map it to Rot1. For example,
        // XYZBC_TABLE_HEAD gets Rot1, the same as its plain entry.
        if (wizardParams.MachType == ncMachine.WizardMachType.XYZC_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZC_TABLE || wizardParams.MachType == ncMachine.WizardMachType.XYZAC_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBC_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAC_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBC_TABLE_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZAC_TABLE_TABLE || wizardParams.MachType == ncMachine.WizardMachType.XYZBC_TABLE_TABLE)
        {
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString151(), FormatAxisRange(StringTable.GetString38(), ref axes), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
            new ncLexerLink(FormatIndexedCall(StringTable.GetString38(), ref axes), (wizardParams.MachType == ncMachine.WizardMachType.XYZAC_HEAD_HEAD || wizardParams.MachType == ncMachine.WizardMachType.XYZBC_HEAD_HEAD ? ncLexerLink.CmdType.Rot2 : ncLexerLink.CmdType.Rot1), true, 0)
          };
        }
        // The expression forms of the three arc words always carry both the ArcCenter link and the
        // Scale link. Being inside GCODE_BMACROS, they match the extended variant of the plain
        // entries.
        color = Color.FromArgb(255, 0, 0);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString152(), FormatAxisRange(StringTable.GetString46(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString46(), ref axes), ncLexerLink.CmdType.ArcCenterX, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString46(), ref axes), ncLexerLink.CmdType.ScaleX, true, 0)
        };
        color = Color.FromArgb(0, 128, 0);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString153(), FormatAxisRange(StringTable.GetString48(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString48(), ref axes), ncLexerLink.CmdType.ArcCenterY, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString48(), ref axes), ncLexerLink.CmdType.ScaleY, true, 0)
        };
        color = Color.FromArgb(0, 0, 255);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString154(), FormatAxisRange(StringTable.GetString50(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString50(), ref axes), ncLexerLink.CmdType.ArcCenterZ, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString50(), ref axes), ncLexerLink.CmdType.ScaleZ, true, 0)
        };
        color = Color.FromArgb(255, 0, 255);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString155(), FormatAxisRange(StringTable.GetString51(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString51(), ref axes), ncLexerLink.CmdType.ArcRadius, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString51(), ref axes), ncLexerLink.CmdType.RotateAngle, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString51(), ref axes), ncLexerLink.CmdType.DrillCycleRetractionValue, true, 0)
        };
        // Unlike the plain entry for the same table string, the expression form links only
        // ScaleUniform and has no SubName link.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString156(), FormatAxisRange(StringTable.GetString53(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString53(), ref axes), ncLexerLink.CmdType.ScaleUniform, true, 0)
        };
        // Unlike the plain entry, which also links DrillCycleRepetitions, the expression form
        // links only SubRepetitions.
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString157(), FormatAxisRange(StringTable.GetString52(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString52(), ref axes), ncLexerLink.CmdType.SubRepetitions, true, 0)
        };
        color = Color.FromArgb(128, 128, 0);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString158(), FormatAxisRange(StringTable.GetString54(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString54(), ref axes), ncLexerLink.CmdType.SetFeedRate, true, 0)
        };
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString159(), FormatAxisRange(StringTable.GetString55(), ref axes), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0),
          new ncLexerLink(FormatIndexedCall(StringTable.GetString55(), ref axes), ncLexerLink.CmdType.SetSpindleSpeed, true, 0)
        };
      }
      // Subroutine call, end and start entries are added for both extended types. Their patterns
      // join axes.First and axes.Second around table strings. The start entry also captures the
      // name with namePattern as SubName.
      if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_EXTENDED || wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
      {
        color = Color.FromArgb(100, 50, 100);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString160(), axes.First + StringTable.GetString161() + axes.Second + StringTable.GetString162(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubCall, true, 0)
        };
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString163(), axes.First + StringTable.GetString164() + axes.Second + StringTable.GetString165(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubEnd, true, 0)
        };
        color = Color.FromArgb(88, 155, 172);
        axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString166(), axes.First + StringTable.GetString167() + axes.Second + StringTable.GetString168(), false));
        axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
        {
          new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubStart, true, 0),
          new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName, true, 0)
        };
        // GCODE_BMACROS alone adds Goto, If, While and EndWhile entries. If closes itself with
        // ControlEndAtLineEnd. While has no such link and relies on the separate EndWhile entry.
        if (wizardParams.IsoType == ncMachine.WizardIsoType.GCODE_BMACROS)
        {
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString169(), axes.First + StringTable.GetString170() + axes.Second + StringTable.GetString171(), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(namePattern, ncLexerLink.CmdType.Goto, true, 0)
          };
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString172(), axes.First + StringTable.GetString173() + axes.Second + StringTable.GetString174() + axes.Second + StringTable.GetString175(), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlIf, true, 0),
            new ncLexerLink(StringTable.GetString176(), ncLexerLink.CmdType.ControlCondition, true, 0),
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlEndAtLineEnd, true, 0)
          };
          // Part of the While pattern reuses table strings that also appear in the If and EndWhile
          // patterns.
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString177(), axes.First + StringTable.GetString178() + axes.Second + StringTable.GetString174() + axes.Second + StringTable.GetString179() + axes.Second + StringTable.GetString180(), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlWhile, true, 0),
            new ncLexerLink(StringTable.GetString176(), ncLexerLink.CmdType.ControlCondition, true, 0)
          };
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString181(), axes.First + StringTable.GetString182() + axes.Second + StringTable.GetString180(), false));
          axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
          {
            new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlEndWhile, true, 0)
          };
          color = Color.FromArgb(50, 200, 90);
          // This entry's links are extended in place rather than replaced with a new list.
          // NextIsExpression is appended first, then the 22 AddVariableLinks calls run with axes
          // by ref.
          axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString183(), axes.First + StringTable.GetString184() + axes.Second + StringTable.GetString185() + axes.Second + StringTable.GetString143(), false));
          axes.Entries.Last<ncLexerEntry>().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression, true, 0));
          AddVariableLinks(StringTable.GetString32(), StringTable.GetString186(), ref axes);
          AddVariableLinks(StringTable.GetString33(), StringTable.GetString187(), ref axes);
          AddVariableLinks(StringTable.GetString38(), StringTable.GetString188(), ref axes);
          AddVariableLinks(StringTable.GetString189(), StringTable.GetString190(), ref axes);
          AddVariableLinks(StringTable.GetString191(), StringTable.GetString192(), ref axes);
          AddVariableLinks(StringTable.GetString54(), StringTable.GetString193(), ref axes);
          AddVariableLinks(StringTable.GetString194(), StringTable.GetString195(), ref axes);
          AddVariableLinks(StringTable.GetString46(), StringTable.GetString196(), ref axes);
          AddVariableLinks(StringTable.GetString48(), StringTable.GetString197(), ref axes);
          AddVariableLinks(StringTable.GetString50(), StringTable.GetString198(), ref axes);
          AddVariableLinks(StringTable.GetString52(), StringTable.GetString199(), ref axes);
          AddVariableLinks(StringTable.GetString200(), StringTable.GetString201(), ref axes);
          AddVariableLinks(StringTable.GetString202(), StringTable.GetString203(), ref axes);
          AddVariableLinks(StringTable.GetString51(), StringTable.GetString204(), ref axes);
          AddVariableLinks(StringTable.GetString55(), StringTable.GetString205(), ref axes);
          AddVariableLinks(StringTable.GetString1(), StringTable.GetString206(), ref axes);
          AddVariableLinks(StringTable.GetString207(), StringTable.GetString208(), ref axes);
          AddVariableLinks(StringTable.GetString209(), StringTable.GetString210(), ref axes);
          AddVariableLinks(StringTable.GetString211(), StringTable.GetString212(), ref axes);
          AddVariableLinks(StringTable.GetString40(), StringTable.GetString213(), ref axes);
          AddVariableLinks(StringTable.GetString42(), StringTable.GetString214(), ref axes);
          AddVariableLinks(StringTable.GetString44(), StringTable.GetString215(), ref axes);
          // Last() is evaluated again here, after every AddVariableLinks call. SubCall and SubName
          // on GetString216 therefore go to whichever entry is last at this point, and after
          // anything those calls attached to it.
          axes.Entries.Last<ncLexerEntry>().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubCall, true, 0));
          axes.Entries.Last<ncLexerEntry>().Links.Add(new ncLexerLink(StringTable.GetString216(), ncLexerLink.CmdType.SubName, true, 0));
        }
      }
      color = Color.FromArgb(100, 50, 100);
      // This trailing entry is the only one whose FormatAxisCommand call takes GetString200 as its
      // first argument. Like the orange entry after it, it carries just a None link on the shared
      // pattern.
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString217(), FormatAxisCommand(StringTable.GetString200(), StringTable.GetString22(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0)
      };
      color = Color.FromArgb(255, 105, 0);
      axes.Entries.Add(new ncLexerEntry(color, StringTable.GetString218(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString22(), ref axes), false));
      axes.Entries.Last<ncLexerEntry>().Links = new List<ncLexerLink>
      {
        new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0)
      };
      // Assigns the list object itself, so the lexer holds the same instance that was built here.
      // Whatever entries the lexer had before are replaced.
      Lexer.LexerEntries = axes.Entries;
    }
  }
}
