/*
 * Builds four preset machines. Each preset takes a new ncMachine, sets some fields of its
 * Definition, fills an ordered list of lexer entries and assigns that list to the machine's Lexer.
 * ProcessAsync later hands machine.Lexer to the parser and machine.Definition to the converter.
 * Entry order matters: FindEntry takes the longest match at a position, and among equally long
 * matches the one earliest in the list, so moving an entry can change which one wins. Every
 * pattern, name and link argument comes from StringTable; colours only set editor highlighting.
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
    /// Bevel preset. When skipBevelSetup is true, the three entries inside the if block are left
    /// out and everything else is the same. Their tokens then go to whichever remaining entry
    /// matches longest, or stay unmatched so that ncLexerGetLink adds nothing for them.
    /// </summary>
    static ncMachine CreateBevelMachine(bool skipBevelSetup = false)
    {
      // A fresh machine for each call, so callers can change the returned preset without touching
      // any other.
      ncMachine machine = new ncMachine();
      // Entries are collected here and attached only at the end, which makes list order equal to
      // call order.
      List<ncLexerEntry> entries = new List<ncLexerEntry>();
      Color color = Color.Black;
      // Because auto-detection is turned off, the IJKType set further down decides how arc centre
      // words are read.
      machine.Definition.Mode = ncMove.MachiningMode.Bevel;
      machine.Definition.IJKModeAutoDetect = false;
      // Coordinate, arc, angle and radius words all get the factor 0.1, while F gets 1.0 and keeps
      // the value as written. Changing one factor scales only that kind of word.
      machine.Definition.ConversionFactorX = 0.1;
      machine.Definition.ConversionFactorY = 0.1;
      machine.Definition.ConversionFactorZ = 0.1;
      machine.Definition.ConversionFactorI = 0.1;
      machine.Definition.ConversionFactorJ = 0.1;
      machine.Definition.ConversionFactorK = 0.1;
      machine.Definition.ConversionFactorAngle = 0.1;
      machine.Definition.ConversionFactorR = 0.1;
      machine.Definition.ConversionFactorF = 1.0;
      // Axis words and arc centres are both taken as incremental: XYZRelative is set, and IJKType
      // is Relative.
      machine.Definition.XYZRelative = true;
      machine.Definition.IJKType = ncMove.ArcType.Relative;
      color = Color.FromArgb(140, 140, 140);
      // This entry's only link is CmdType.None. Its token is consumed and coloured but gives the
      // parser no real command.
      entries.Add(new ncLexerEntry(color, StringTable.GetString321(), StringTable.GetString322(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
      color = Color.FromArgb(50, 180, 255);
      // Stock entry. The links add their commands in list order: SetStockDim first, then
      // NextIsScaled, then SetZMinMat. The third link uses MatchNumber 1, so GetNthMatch skips the
      // first match of its pattern and Z min comes from the second.
      entries.Add(new ncLexerEntry(color, StringTable.GetString323(), StringTable.GetString324(), false));
      // NextIsScaled has IsRegex false, so GetArgument returns its pattern string itself as the
      // argument, whatever the token holds.
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0), new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0), new ncLexerLink(StringTable.GetString325(), ncLexerLink.CmdType.SetZMinMat, true, 1) };
      // The block of bevel setup entries that skipBevelSetup leaves out.
      if (!skipBevelSetup)
      {
        // The tool number and bevel angle A here are fixed arguments (IsRegex false). Only
        // SetBevel takes text from the token.
        entries.Add(new ncLexerEntry(color, StringTable.GetString326(), StringTable.GetString327(), false));
        entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString296(), ncLexerLink.CmdType.ToolCallByNumber, false, 0), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetBevel, true, 0), new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.SetBevelAngleA, false, 0) };
        // This entry and the next share a name but have different patterns and different fixed
        // tool numbers. Both read angle A from the first match of the same number pattern.
        entries.Add(new ncLexerEntry(color, StringTable.GetString328(), StringTable.GetString329(), false));
        entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString299(), ncLexerLink.CmdType.ToolCallByNumber, false, 0), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetBevel, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.SetBevelAngleA, true, 0) };
        entries.Add(new ncLexerEntry(color, StringTable.GetString328(), StringTable.GetString331(), false));
        entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString238(), ncLexerLink.CmdType.ToolCallByNumber, false, 0), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetBevel, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.SetBevelAngleA, true, 0) };
      }
      // Bevel sequence calls. The tool number is fixed, and the target angle A comes from the
      // first match of the number pattern in the token.
      entries.Add(new ncLexerEntry(color, StringTable.GetString332(), StringTable.GetString333(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString238(), ncLexerLink.CmdType.ToolCallByNumber, false, 0), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CallBevelSequence, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.BevelSequenceTargetAngleA, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString332(), StringTable.GetString334(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString299(), ncLexerLink.CmdType.ToolCallByNumber, false, 0), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CallBevelSequence, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.BevelSequenceTargetAngleA, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString335(), StringTable.GetString336(), false));
      // Each of the following entries carries a single link that turns the whole token into one
      // command: SubEnd here, then the tangent commands.
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubEnd, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString337(), StringTable.GetString338(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.TangentToNext, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString339(), StringTable.GetString340(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.TangentToPrevious, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString341(), StringTable.GetString342(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.StartTangentTracking, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString343(), StringTable.GetString344(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.EndTangentTracking, true, 0) };
      color = Color.FromArgb(0, 255, 0);
      // Rapid and Linear entries share a name and differ only by pattern.
      entries.Add(new ncLexerEntry(color, StringTable.GetString27(), StringTable.GetString345(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString27(), StringTable.GetString346(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, true, 0) };
      color = Color.FromArgb(255, 0, 0);
      // One token gives three commands. RapidOrLinear comes first, then X and Y as matches 0 and 1
      // of the same pattern. For a token holding two numbers, the first becomes X and the second
      // Y. With only one number, NextMatch fails, so Y gets an empty argument.
      entries.Add(new ncLexerEntry(color, StringTable.GetString347(), StringTable.GetString348(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.RapidOrLinear, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.AxisX, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.AxisY, true, 1) };
      color = Color.FromArgb(0, 0, 255);
      // Clockwise arc: the end point X and Y are matches 0 and 1, and the arc centre X and Y are
      // matches 2 and 3 of the same pattern. The numbers must therefore come in that order in the
      // token, and a token with only two numbers gives empty centre arguments.
      entries.Add(new ncLexerEntry(color, StringTable.GetString349(), StringTable.GetString350(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCW, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.AxisX, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.AxisY, true, 1), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.ArcCenterX, true, 2), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.ArcCenterY, true, 3) };
      color = Color.FromArgb(0, 0, 255);
      // Counter-clockwise arc with the same layout of matches as the clockwise entry above.
      entries.Add(new ncLexerEntry(color, StringTable.GetString351(), StringTable.GetString352(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCCW, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.AxisX, true, 0), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.AxisY, true, 1), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.ArcCenterX, true, 2), new ncLexerLink(StringTable.GetString330(), ncLexerLink.CmdType.ArcCenterY, true, 3) };
      color = Color.FromArgb(255, 0, 255);
      // Tool calls whose numbers are fixed link arguments (IsRegex false). The second and third
      // entries share a name but differ in pattern and in tool number.
      entries.Add(new ncLexerEntry(color, StringTable.GetString294(), StringTable.GetString353(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString296(), ncLexerLink.CmdType.ToolCallByNumber, false, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString297(), StringTable.GetString354(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString240(), ncLexerLink.CmdType.ToolCallByNumber, false, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString297(), StringTable.GetString355(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString126(), ncLexerLink.CmdType.ToolCallByNumber, false, 0) };
      color = Color.FromArgb(0, 255, 255);
      // The feed rate is the first match of its pattern inside the token.
      entries.Add(new ncLexerEntry(color, StringTable.GetString28(), StringTable.GetString356(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString325(), ncLexerLink.CmdType.SetFeedRate, true, 0) };
      color = Color.FromArgb(140, 140, 140);
      // Two entries under one name, both linked to None, so their tokens are consumed without any
      // command.
      entries.Add(new ncLexerEntry(color, StringTable.GetString357(), StringTable.GetString358(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString357(), StringTable.GetString359(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
      // The assignment replaces whatever list the new machine's lexer held, rather than adding to
      // it.
      machine.Lexer.LexerEntries = entries;
      return machine;
    }
    /// <summary>
    /// Three-point arc preset. No conversion factors or relative modes are set here, so those
    /// Definition fields stay as a new ncMachine has them.
    /// </summary>
    static ncMachine CreateThreePointArcMachine()
    {
      ncMachine machine = new ncMachine();
      machine.Definition.Mode = ncMove.MachiningMode.Bevel;
      machine.Definition.IJKModeAutoDetect = false;
      machine.Definition.IJKType = ncMove.ArcType.ThreePoints;
      List<ncLexerEntry> entries = new List<ncLexerEntry>();
      Color color = Color.Black;
      entries.Add(new ncLexerEntry(color, StringTable.GetString360(), StringTable.GetString361(), false));
      // Stock entry: SetStockDim, then a fixed NextIsScaled, then Z max from the first match of
      // its pattern.
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0), new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0), new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetZMaxMat, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString362(), StringTable.GetString363(), false));
      // A second stock entry, where X max and Y max are the first and second matches of one
      // pattern in the same token.
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0), new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetXMaxMat, true, 0), new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetYMaxMat, true, 1) };
      color = Color.FromArgb(255, 105, 0);
      // These use the single-link constructor, which creates the entry and adds one link in one
      // call. The six entries share a name, and each pattern gives a different command: Linear,
      // CircularCW, Rapid, or one of the three material sides.
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString301(), StringTable.GetString0(), ncLexerLink.CmdType.Linear, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString364(), StringTable.GetString0(), ncLexerLink.CmdType.CircularCW, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString304(), StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString305(), StringTable.GetString0(), ncLexerLink.CmdType.MatSideNone, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString306(), StringTable.GetString0(), ncLexerLink.CmdType.MatSideRight, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString307(), StringTable.GetString0(), ncLexerLink.CmdType.MatSideLeft, true, 0));
      color = Color.FromArgb(255, 0, 0);
      // Axis words, each with its value taken from the first match of the same value pattern.
      entries.Add(new ncLexerEntry(color, StringTable.GetString40(), StringTable.GetString365(), StringTable.GetString309(), ncLexerLink.CmdType.AxisX, true, 0));
      color = Color.FromArgb(0, 128, 0);
      entries.Add(new ncLexerEntry(color, StringTable.GetString42(), StringTable.GetString366(), StringTable.GetString309(), ncLexerLink.CmdType.AxisY, true, 0));
      color = Color.FromArgb(0, 0, 255);
      // This entry's link is None, so its token is highlighted and consumed but adds no axis
      // command.
      entries.Add(new ncLexerEntry(color, StringTable.GetString44(), StringTable.GetString367(), StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0));
      color = Color.FromArgb(255, 0, 0);
      // Arc centre X and Y use the same value pattern as the axes. The third entry after them
      // links to None, so its token adds no command.
      entries.Add(new ncLexerEntry(color, StringTable.GetString368(), StringTable.GetString369(), StringTable.GetString309(), ncLexerLink.CmdType.ArcCenterX, true, 0));
      color = Color.FromArgb(0, 128, 0);
      entries.Add(new ncLexerEntry(color, StringTable.GetString370(), StringTable.GetString371(), StringTable.GetString309(), ncLexerLink.CmdType.ArcCenterY, true, 0));
      color = Color.FromArgb(0, 0, 255);
      entries.Add(new ncLexerEntry(color, StringTable.GetString372(), StringTable.GetString373(), StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0));
      color = Color.FromArgb(0, 180, 180);
      // The four-argument constructor leaves Links as an empty list, so Add gives the entry
      // exactly one link: bevel angle A here and angle B in the next entry.
      entries.Add(new ncLexerEntry(color, StringTable.GetString33(), StringTable.GetString374(), false));
      entries.Last().Links.Add(new ncLexerLink(StringTable.GetString309(), ncLexerLink.CmdType.SetBevelAngleA, true, 0));
      color = Color.FromArgb(0, 180, 180);
      entries.Add(new ncLexerEntry(color, StringTable.GetString38(), StringTable.GetString375(), false));
      entries.Last().Links.Add(new ncLexerLink(StringTable.GetString309(), ncLexerLink.CmdType.SetBevelAngleB, true, 0));
      color = Color.Black;
      // Two more entries that only consume their tokens, each linked to None.
      entries.Add(new ncLexerEntry(color, StringTable.GetString194(), StringTable.GetString376(), false));
      entries.Last().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString377(), StringTable.GetString378(), false));
      entries.Last().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0));
      machine.Lexer.LexerEntries = entries;
      return machine;
    }
    /// <summary>
    /// Centre-angle arc preset. It has no stock entries and no tool entries, and only the clockwise
    /// arc command.
    /// </summary>
    static ncMachine CreateCenterAngleArcMachine()
    {
      ncMachine machine = new ncMachine();
      machine.Definition.Mode = ncMove.MachiningMode.Bevel;
      machine.Definition.IJKModeAutoDetect = false;
      machine.Definition.IJKType = ncMove.ArcType.CenterAngle;
      List<ncLexerEntry> entries = new List<ncLexerEntry>();
      Color color = Color.Black;
      color = Color.FromArgb(0, 255, 0);
      // Separate Rapid and Linear entries, each turning the whole token into one command.
      entries.Add(new ncLexerEntry(color, StringTable.GetString379(), StringTable.GetString380(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString381(), StringTable.GetString382(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear, true, 0) };
      color = Color.FromArgb(255, 0, 0);
      // The same three-command layout as the bevel preset, but the numbers are read with a
      // different pattern.
      entries.Add(new ncLexerEntry(color, StringTable.GetString347(), StringTable.GetString383(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.RapidOrLinear, true, 0), new ncLexerLink(StringTable.GetString15(), ncLexerLink.CmdType.AxisX, true, 0), new ncLexerLink(StringTable.GetString15(), ncLexerLink.CmdType.AxisY, true, 1) };
      color = Color.FromArgb(0, 0, 255);
      entries.Add(new ncLexerEntry(color, StringTable.GetString384(), StringTable.GetString385(), false));
      // The arc centre X and Y and the arc radius are matches 0, 1 and 2 of one pattern. A token
      // with fewer numbers leaves the later arguments empty.
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCW, true, 0), new ncLexerLink(StringTable.GetString15(), ncLexerLink.CmdType.ArcCenterX, true, 0), new ncLexerLink(StringTable.GetString15(), ncLexerLink.CmdType.ArcCenterY, true, 1), new ncLexerLink(StringTable.GetString15(), ncLexerLink.CmdType.ArcRadius, true, 2) };
      machine.Lexer.LexerEntries = entries;
      return machine;
    }
    /// <summary>
    /// Rotary preset. Definition is left as a new ncMachine has it, and only the lexer entries are
    /// set.
    /// </summary>
    static ncMachine CreateRotaryMachine()
    {
      ncMachine machine = new ncMachine();
      List<ncLexerEntry> entries = new List<ncLexerEntry>();
      Color color = Color.Black;
      color = Color.FromArgb(240, 60, 60);
      // Both the tool number and the spindle speed are read from the same token by two regex
      // links.
      entries.Add(new ncLexerEntry(color, StringTable.GetString386(), StringTable.GetString387(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString388(), ncLexerLink.CmdType.ToolCallByNumber, true, 0), new ncLexerLink(StringTable.GetString389(), ncLexerLink.CmdType.SetSpindleSpeed, true, 0) };
      // The same tool link, but here the spindle speed is a fixed argument (IsRegex false) rather
      // than text from the token.
      entries.Add(new ncLexerEntry(color, StringTable.GetString390(), StringTable.GetString391(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString388(), ncLexerLink.CmdType.ToolCallByNumber, true, 0), new ncLexerLink(StringTable.GetString262(), ncLexerLink.CmdType.SetSpindleSpeed, false, 0) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString392(), StringTable.GetString393(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
      // Stock entries each take their dimension from match 1, the second match of the pattern. A
      // token with a single number therefore gives an empty dimension.
      entries.Add(new ncLexerEntry(color, StringTable.GetString394(), StringTable.GetString395(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0), new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetXMaxMat, true, 1) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString396(), StringTable.GetString397(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0), new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetYMaxMat, true, 1) };
      // Here NextIsScaled, a fixed argument, comes between SetStockDim and the Z min value, in the
      // same order as the bevel preset's stock entry.
      entries.Add(new ncLexerEntry(color, StringTable.GetString398(), StringTable.GetString399(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetStockDim, true, 0), new ncLexerLink(StringTable.GetString269(), ncLexerLink.CmdType.NextIsScaled, false, 0), new ncLexerLink(StringTable.GetString251(), ncLexerLink.CmdType.SetZMinMat, true, 1) };
      entries.Add(new ncLexerEntry(color, StringTable.GetString400(), StringTable.GetString401(), false));
      entries.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0) };
      color = Color.FromArgb(140, 140, 140);
      // The block number comes from its own link pattern. The next two entries share a name and
      // only consume their tokens.
      entries.Add(new ncLexerEntry(color, StringTable.GetString56(), StringTable.GetString289(), StringTable.GetString290(), ncLexerLink.CmdType.BlockNumber, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString291(), StringTable.GetString292(), StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString291(), StringTable.GetString402(), StringTable.GetString0(), ncLexerLink.CmdType.None, true, 0));
      color = Color.FromArgb(255, 105, 0);
      // Move and material-side entries built with the single-link constructor. Unlike the
      // three-point preset, there is no circular entry here.
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString301(), StringTable.GetString0(), ncLexerLink.CmdType.Linear, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString304(), StringTable.GetString0(), ncLexerLink.CmdType.Rapid, true, 0));
      entries.Add(new ncLexerEntry(color, StringTable.GetString300(), StringTable.GetString305(), StringTable.GetString0(), ncLexerLink.CmdType.MatSideNone, true, 0));
      color = Color.FromArgb(255, 0, 0);
      // X, Y and Z each take the first match of one shared value pattern. Unlike the three-point
      // preset, Z here gives a real AxisZ command.
      entries.Add(new ncLexerEntry(color, StringTable.GetString40(), StringTable.GetString308(), StringTable.GetString309(), ncLexerLink.CmdType.AxisX, true, 0));
      color = Color.FromArgb(0, 128, 0);
      entries.Add(new ncLexerEntry(color, StringTable.GetString42(), StringTable.GetString310(), StringTable.GetString309(), ncLexerLink.CmdType.AxisY, true, 0));
      color = Color.FromArgb(0, 0, 255);
      entries.Add(new ncLexerEntry(color, StringTable.GetString44(), StringTable.GetString403(), StringTable.GetString309(), ncLexerLink.CmdType.AxisZ, true, 0));
      color = Color.FromArgb(0, 180, 180);
      // The same entry pattern that gives bevel angle A in the three-point preset, here linked to
      // the first rotary axis.
      entries.Add(new ncLexerEntry(color, StringTable.GetString33(), StringTable.GetString374(), false));
      entries.Last().Links.Add(new ncLexerLink(StringTable.GetString309(), ncLexerLink.CmdType.Rot1, true, 0));
      color = Color.FromArgb(127, 92, 199);
      // The feed rate is taken from the first match of its own link pattern.
      entries.Add(new ncLexerEntry(color, StringTable.GetString316(), StringTable.GetString317(), false));
      entries.Last().Links.Add(new ncLexerLink(StringTable.GetString318(), ncLexerLink.CmdType.SetFeedRate, true, 0));
      // As in the other presets, the finished list replaces the lexer's entries before the machine
      // is returned.
      machine.Lexer.LexerEntries = entries;
      return machine;
    }
  }
}
