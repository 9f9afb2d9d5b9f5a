/*
 * Builds the Motion and Machining preset machines that FromPreset hands out. Each builder creates
 * a new ncMachine, sets a few fields on its Definition, and replaces Lexer.LexerEntries with a new
 * list. In that list each ncLexerEntry carries ncLexerLink objects that tie StringTable patterns
 * to ncLexerLink.CmdType actions. The Motion preset uses one color and a short list of motion,
 * subprogram and work-offset entries. The Machining preset also declares variables and bevel mode,
 * and colors its entries by group. Each call builds fresh machine and list objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using App.Resources;

namespace BeldeNia {

  public partial class ncMachine {

    /// <summary>
    /// Builds the Motion preset. In every entry the first link uses pattern GetString0 and names
    /// the command, and value links follow it. In the move entries those value links are numbered 1
    /// and 2, plus 3 for the arc radius.
    /// </summary>
    private static ncMachine BuildMotionMachine() {
      var machine = new ncMachine();
      // Set before the lexer list is built; the Machining builder below does not set IJKType at
      // all.
      machine.Definition.IJKType = ncMove.ArcType.TargetAngle;

      // This one color value goes to every entry in the list, so all Motion entries share it and
      // changing it here recolors them all.
      Color color = Color.Red;

      // The work-offset entry chains five command links: WorkOffset, Rotate, WorkOffset again,
      // SubCall and SubName. Each WorkOffset and each Rotate is followed by an AxisX and an AxisY
      // link with pattern GetString262 and flag false. RotateAngle is the only link in that entry
      // with an index other than 0. The two subprogram entries share GetString256 as their first
      // text: one holds SubStart followed by SubName, the other only SubEnd.
      machine.Lexer.LexerEntries = new List<ncLexerEntry>() {
        // Rapid positioning.
        new ncLexerEntry(color, StringTable.GetString249(), StringTable.GetString250(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.AxisX, true, 1),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.AxisY, true, 2)}},

        // Linear interpolation.
        new ncLexerEntry(color, StringTable.GetString252(), StringTable.GetString253(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, true, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.AxisX, true, 1),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.AxisY, true, 2)}},

        // Circular interpolation in a clockwise direction.
        new ncLexerEntry(color, StringTable.GetString254(), StringTable.GetString255(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCW, true, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.AxisX, true, 1),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.AxisY, true, 2),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.ArcRadius, true, 3)}},

        // Subprograms.
        new ncLexerEntry(color, StringTable.GetString256(), StringTable.GetString257(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubStart, true, 0),
              new ncLexerLink(StringTable.GetString258(), ncLexerLink.CmdType.SubName, true, 0)}},

        new ncLexerEntry(color, StringTable.GetString256(), StringTable.GetString259(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubEnd, true, 0)}},

        // Work offset, rotation and subprogram call.
        new ncLexerEntry(color, StringTable.GetString260(), StringTable.GetString261(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.WorkOffset, true, 0),
              new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.AxisX, false, 0),
              new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.AxisY, false, 0),
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rotate, true, 0),
              new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.AxisX, false, 0),
              new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.AxisY, false, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.RotateAngle, true, 3),
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.WorkOffset, true, 0),
              new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.AxisX, false, 0),
              new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.AxisY, false, 0),
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubCall, true, 0),
              new ncLexerLink(StringTable.GetString258(), ncLexerLink.CmdType.SubName, true, 0)}
          }
      };

      // Apart from what the ncMachine constructor sets, only IJKType and the lexer entries differ
      // from a bare machine.
      return machine;
    }

    /// <summary>
    /// Builds the Machining preset: a bevel-mode machine with four declared variables and a lexer
    /// for stock size, variables, tool calls, motion, axis and arc-center values, bevel angles and
    /// feed rate. Each variable name string (GetString263 to GetString266) is also the pattern of a
    /// SetVarName link below. So the declared variable and the link that targets it always read the
    /// same string.
    /// </summary>
    private static ncMachine BuildMachiningMachine() {
      var machine = new ncMachine();

      // Definition.
      machine.Definition.Vars.Add(new ncVar(StringTable.GetString263(), StringTable.GetString0(),
        false, ncVar.VariableKind.A));
      // Two entries below target GetString264 with identical links, SetVar, SetVarName and a
      // GetString277 value at index 1. The two entries differ only in their second text.
      machine.Definition.Vars.Add(new ncVar(StringTable.GetString264(), StringTable.GetString262(),
        false, ncVar.VariableKind.A));
      // GetString265 is set by two entries below: alone with value pattern GetString244, and
      // together with GetString266 using GetString230 for each.
      machine.Definition.Vars.Add(new ncVar(StringTable.GetString265(), StringTable.GetString230(),
        false, ncVar.VariableKind.A));
      // GetString266 is targeted by three SetVar groups below, with value patterns GetString244,
      // GetString230, and GetString230 again in the combined entry.
      machine.Definition.Vars.Add(new ncVar(StringTable.GetString266(), StringTable.GetString230(),
        false, ncVar.VariableKind.A));
      // Same mode as the BevelSubprograms preset sets.
      machine.Definition.Mode = ncMove.MachiningMode.Bevel;

      // 90-degree.
      machine.Definition.a = Math.PI / 2.0;

      // Lexer.
      Color color = Color.Black;

      // Colors are chained. Each color = Color.FromArgb(...) inside an argument both passes the
      // new color and stores it, so the entries that follow with plain color reuse it until the
      // next assignment. Color.Black is overwritten before any entry uses it. Links = { ... }
      // without new adds to the list the constructor already put on the entry, so it relies on
      // Links being non-null after construction. The seven-argument constructor takes one pattern,
      // command type, flag and index directly instead of a Links list.
      machine.Lexer.LexerEntries = new List<ncLexerEntry>() {

        new ncLexerEntry(color = Color.FromArgb(240, 60, 60), StringTable.GetString267(),
            StringTable.GetString268(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0),
              new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetYMaxMat, true, 0),
              new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetYMinMat, true, 1),
              new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetXMaxMat, true, 2),
              new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetXMinMat, true, 3),
              new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetZMaxMat, true, 4),
              new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0),
              new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetZMinMat, true, 5) }
          },

        new ncLexerEntry(color, StringTable.GetString270(),
            StringTable.GetString271(), false)
          { Links = new List<ncLexerLink>()
            { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.StartTangentTracking, true, 0)}
          },

        new ncLexerEntry(color, StringTable.GetString272(), StringTable.GetString273(),
            false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString263(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString274(),
                ncLexerLink.CmdType.SetVarValue, true, 0)
            }
          },

        new ncLexerEntry(color, StringTable.GetString275(),
            StringTable.GetString276(), false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString264(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString277(),
                ncLexerLink.CmdType.SetVarValue, true, 1)
            }
          },

        new ncLexerEntry(color, StringTable.GetString275(), StringTable.GetString278(),
            false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString264(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString277(),
                ncLexerLink.CmdType.SetVarValue, true, 1)
            }
          },

        new ncLexerEntry(color, StringTable.GetString279(), StringTable.GetString280(),
            false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString266(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString244(),
                ncLexerLink.CmdType.SetVarValue, false, 0)
            }
          },

        new ncLexerEntry(color, StringTable.GetString281(), StringTable.GetString282(),
            false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString266(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString230(),
                ncLexerLink.CmdType.SetVarValue, false, 0)
            }
          },

        new ncLexerEntry(color = Color.FromArgb(200, 0, 200), StringTable.GetString283(),
            StringTable.GetString284(), false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString265(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString244(),
                ncLexerLink.CmdType.SetVarValue, false, 0)
            }
          },

        new ncLexerEntry(color, StringTable.GetString285(), StringTable.GetString286(),
            false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString265(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString230(),
                ncLexerLink.CmdType.SetVarValue, false, 0),
              new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar, true, 0),
              new ncLexerLink(StringTable.GetString266(),
                ncLexerLink.CmdType.SetVarName, false, 0),
              new ncLexerLink(StringTable.GetString230(),
                ncLexerLink.CmdType.SetVarValue, false, 0)
            }
          },

        new ncLexerEntry(color, StringTable.GetString287(),
            StringTable.GetString288(), StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0),

        new ncLexerEntry(color = Color.FromArgb(140, 140, 140), StringTable.GetString56(),
            StringTable.GetString289(), StringTable.GetString290(),
            ncLexerLink.CmdType.BlockNumber, true, 0),

        new ncLexerEntry(color, StringTable.GetString291(), StringTable.GetString292(),
            StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0),

        new ncLexerEntry(color, StringTable.GetString291(), StringTable.GetString293(),
            StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0),

        new ncLexerEntry(color = Color.FromArgb(165, 88, 32),
          StringTable.GetString294(), StringTable.GetString295(), false)
          { Links = {
            new ncLexerLink(StringTable.GetString296(),
              ncLexerLink.CmdType.ToolCallByNumber, false, 0) }
          },

        new ncLexerEntry(color,
          StringTable.GetString297(), StringTable.GetString298(), false)
          { Links = {
            new ncLexerLink(StringTable.GetString299(),
              ncLexerLink.CmdType.ToolCallByNumber, false, 0) }
          },

        new ncLexerEntry(color = Color.FromArgb(255, 105, 0),
          StringTable.GetString300(), StringTable.GetString301(), StringTable.GetString0(),
          ncLexerLink.CmdType.Linear, true, 0),

        new ncLexerEntry(color,
          StringTable.GetString300(), StringTable.GetString302(), StringTable.GetString0(),
          ncLexerLink.CmdType.CircularCW, true, 0),

        new ncLexerEntry(color,
          StringTable.GetString300(), StringTable.GetString303(), StringTable.GetString0(),
          ncLexerLink.CmdType.CircularCCW, true, 0),

        new ncLexerEntry(color,
          StringTable.GetString300(), StringTable.GetString304(), StringTable.GetString0(),
          ncLexerLink.CmdType.Rapid, true, 0),

        new ncLexerEntry(color,
          StringTable.GetString300(), StringTable.GetString305(), StringTable.GetString0(),
          ncLexerLink.CmdType.MatSideNone, true, 0),

        new ncLexerEntry(color,
          StringTable.GetString300(), StringTable.GetString306(), StringTable.GetString0(),
          ncLexerLink.CmdType.MatSideRight, true, 0),

        new ncLexerEntry(color,
          StringTable.GetString300(), StringTable.GetString307(), StringTable.GetString0(),
          ncLexerLink.CmdType.MatSideLeft, true, 0),

        new ncLexerEntry(color = Color.FromArgb(255, 0, 0),
          StringTable.GetString40(), StringTable.GetString308(), StringTable.GetString309(),
          ncLexerLink.CmdType.AxisX, true, 0),

        new ncLexerEntry(color = Color.FromArgb(0, 128, 0),
          StringTable.GetString42(), StringTable.GetString310(), StringTable.GetString309(),
          ncLexerLink.CmdType.AxisY, true, 0),

        new ncLexerEntry(color = Color.FromArgb(255, 0, 0),
          StringTable.GetString46(), StringTable.GetString311(), StringTable.GetString309(),
          ncLexerLink.CmdType.ArcCenterX, true, 0),

        new ncLexerEntry(color = Color.FromArgb(0, 128, 0),
          StringTable.GetString48(), StringTable.GetString312(), StringTable.GetString309(),
          ncLexerLink.CmdType.ArcCenterY, true, 0),

        new ncLexerEntry(color = Color.FromArgb(0, 180, 180),
          StringTable.GetString209(), StringTable.GetString313(), false)
          { Links =
            {
              new ncLexerLink(StringTable.GetString309(),
                ncLexerLink.CmdType.SetBevelAngleA, true, 0)
            }
          },

        new ncLexerEntry(color,
          StringTable.GetString314(), StringTable.GetString315(), false)
          { Links = {
            new ncLexerLink(StringTable.GetString309(),
              ncLexerLink.CmdType.EndTangentTracking, true, 0),
            new ncLexerLink(StringTable.GetString309(),
              ncLexerLink.CmdType.SetBevelAngleB, true, 1)
            }
          },

        new ncLexerEntry(color = Color.FromArgb(127, 92, 199),
          StringTable.GetString316(), StringTable.GetString317(), false)
          { Links = {
            new ncLexerLink(StringTable.GetString318(),
              ncLexerLink.CmdType.SetFeedRate, true, 0)
            }
          },

        new ncLexerEntry(color = Color.FromArgb(20, 100, 255),
          StringTable.GetString319(),
          StringTable.GetString320(), StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0)
      };

      // Entries stay in listing order. The stock-size entry comes first: after SetStockDim it
      // reads six values indexed 0 to 5 in the order YMax, YMin, XMax, XMin, ZMax, ZMin, each
      // preceded by a NextIsScaled link with flag false. The last bevel entry holds
      // EndTangentTracking and SetBevelAngleB, both on pattern GetString309 with indexes 0 and 1.
      // StartTangentTracking sits on its own entry near the top, and the feed-rate entry and a
      // None entry close the list.
      return machine;
    }
  }
}
