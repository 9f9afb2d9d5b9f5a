/*
 * Builds a preset ncMachine for a G-code dialect. It registers three variables, then assembles a
 * list of lexer entries, each pairing a display color, a name and a match pattern with one or more
 * ncLexerLink objects that tie a match to a command type, and finally assigns that list to the
 * machine's lexer. The three flags widen the set: extended adds scale/rotate commands, extra links
 * on value entries and subprogram entries; withExpressions adds expression forms of the value
 * entries; withRotaryAxes adds two rotary entries and rotary links on the absolute/relative mode
 * entries. A local AxisSetWithLines named parts carries the growing entry list and three string
 * pieces through every helper, which receive it by ref.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Resources;
//---------------------------------------------------------------------------
//---------------------------------------------------------------------------
namespace BeldeNia
{
//---------------------------------------------------------------------------
public partial class ncMachine
{
//---------------------------------------------------------------------------
private static ncMachine BuildGCodeMachine(bool extended, bool withExpressions, bool withRotaryAxes){var parts = default(AxisSetWithLines);

// Variables and offset tables go straight into machine.Definition as they are created, while lexer
// entries collect in parts.Lines and are attached to machine.Lexer only in the last step before
// the return.
var machine = new ncMachine(); // Erstelle eine neue Maschine

// These three variables, all VariableKind.A with false, are referred to again in the Set Var block
// at the end. The names GetString229, GetString231 and GetString30 reappear there as SetVarName
// link patterns, and GetString230 and GetString232 reappear as SetVarValue patterns.
machine.Definition.Vars.Add(new ncVar(StringTable.GetString229(), StringTable.GetString230(), false, ncVar.VariableKind.A));
machine.Definition.Vars.Add(new ncVar(StringTable.GetString231(), StringTable.GetString230(), false, ncVar.VariableKind.A));
machine.Definition.Vars.Add(new ncVar(StringTable.GetString30(), StringTable.GetString232(), false, ncVar.VariableKind.A));

// parts starts from default(AxisSetWithLines), so Lines has no list until this assignment, and
// every Add below depends on it having run first.
parts.Lines = new List<ncLexerEntry>();
// color is a running value: each entry takes whatever color was assigned last, so all entries
// between two assignments share one color. For example, every motion and mode entry from G1 onward
// uses (255, 105, 0) until the axis block resets it.
Color color=Color.Black;

// First, Second and Third are set before the first helper call, so any helper that reads them from
// parts sees these values. In the hand-built patterns below, First starts the pattern and Second
// sits between each pair of pieces. Third is the link pattern for most single-value entries (axes,
// arc center, radius, spindle speed).
parts.First = StringTable.GetString13();
parts.Second = StringTable.GetString14();
parts.Third = StringTable.GetString233();
// These three patterns are reused as link patterns further down: numberPattern for repetitions,
// uniform scale and feed rate; toolPattern, after GetString70, for the tool call; namePattern for
// subprogram names and Goto.
string numberPattern = StringTable.GetString17();
string toolPattern = StringTable.GetString18();
string namePattern = StringTable.GetString19();
 
// Basis Befehle

color = Color.FromArgb(140, 140, 140);

	// The first hand-built entry has the pattern First + GetString57 + Second + GetString58, and
	// its single link matches First + GetString59 as BlockNumber. The true passed as the third
	// ncLexerLink argument appears on nearly every link here. The offset-table links and the Set
	// Var name/value links pass false instead.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString56(), parts.First + StringTable.GetString57() + parts.Second + StringTable.GetString58()));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.First+StringTable.GetString59(), ncLexerLink.CmdType.BlockNumber,true) } ;  

	// Both entries are linked to CmdType.None through the shared GetString0 pattern rather than to
	// a command type.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString60(), parts.First + StringTable.GetString61()));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None,true) } ; 
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString62(), parts.First + StringTable.GetString63()));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None,true) } ; 

	// The tool-call entry has its own color. Its pattern joins five pieces with Second, and its
	// link pattern is GetString70 followed by toolPattern, typed ToolCallByNumber.
	color = Color.FromArgb(236, 155, 172);
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString64(), parts.First + StringTable.GetString65() + parts.Second + StringTable.GetString66()  + parts.Second + StringTable.GetString67() + parts.Second + StringTable.GetString68() + parts.Second + StringTable.GetString69()));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString70()+toolPattern, ncLexerLink.CmdType.ToolCallByNumber,true)  } ;  


// From here each motion and mode entry builds its pattern with FormatAxisCommand(GetString72, x,
// ref parts), differing only in x. Each links the shared GetString0 pattern to one command type.
color = Color.FromArgb(255, 105, 0);

// G1-G3 Fahrbefehle
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString71(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString73(), ref parts)));
	// Each Links assignment replaces the list on parts.Lines.Last(), the entry added just before
	// it. An Add and its Links line must therefore stay adjacent, or the links land on the wrong
	// entry.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Linear,true)};

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString74(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString75(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCW,true)};

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString76(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString77(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.CircularCCW,true)};

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString78(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString79(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rapid,true)};


// absolute Koordinaten einstellen
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString82(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString83(), ref parts)));
	// With rotary axes, the absolute-mode entry carries two links, so one match yields both
	// SetXYZAbsolute and SetRotAbsolute. Without them, only SetXYZAbsolute is linked.
	if (withRotaryAxes)
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZAbsolute,true), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetRotAbsolute,true) } ;  
	else
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZAbsolute,true) } ;  

// relative Koordinaten einstellen
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString84(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString85(), ref parts)));
	// Relative mode follows the same rule: SetRotRelative is added only when withRotaryAxes is
	// true.
	if (withRotaryAxes)
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZRelative,true), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetRotRelative,true) } ; 
	else
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetXYZRelative,true) } ; 


// Kreismittelpunkt absolut relativ einstellen
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString86(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString87(), ref parts)));
	// The arc-center mode pair follows: this entry links SetIJKAbsolute and the next one links
	// SetIJKRelative.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetIJKAbsolute,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString88(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString89(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetIJKRelative,true) } ; 


// Arbeitsebene XY einstellen
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString90(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString91(), ref parts)));
	// The XY, XZ and YZ working-plane entries are added whatever the flags, each with its own
	// SetWorkingPlane type.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetWorkingPlaneXY,true) } ; 

		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString92(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString93(), ref parts)));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetWorkingPlaneXZ,true) } ; 

		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString94(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString95(), ref parts)));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetWorkingPlaneYZ,true) } ; 


	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString96(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString97(), ref parts)));
	// Three material-side entries (None, Left, Right) are added in a row, each with one link of
	// the matching type.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MatSideNone,true) } ; 
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString98(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString99(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MatSideLeft,true) } ; 
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString100(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString101(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MatSideRight,true) } ; 
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString102(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString103(), ref parts)));
	// SetHome, Home, HomeByPoint, SetReference and ResetReference each get a single-link entry
	// built the same way.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetHome,true) } ; 


	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString104(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString105(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Home,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString106(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString107(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.HomeByPoint,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString108(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString109(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetReference,true) } ; 


	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString110(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString111(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ResetReference,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString112(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString113(), ref parts)));
	// WorkOffset and MachPos entries follow, still in the motion color.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.WorkOffset,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString114(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString115(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.MachPos,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString234(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString235(), ref parts)));
	// This entry links SetFeedRateModeNormal and is the last fixed entry before the offset-table
	// loop.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetFeedRateModeNormal,true) } ; 

	// The loop makes six passes, with i from 1 to 6. Each pass adds an offset table named
	// GetString124 plus (3 + i), so the suffixes run from 4 to 9, and a lexer entry whose
	// WorkOffsetFromTable link pattern is i itself. For i = 1, the table is GetString124 + "4",
	// the entry name is GetString124 + "4" + GetString125, the pattern is built from GetString126
	// + "4" + GetString127, and the link is "1". Each table and its entry are created in the same
	// pass.
	for ( int i=1;i<7;i++) 
	{
		machine.Definition.OffsetTables.Add(new ncOffsetTable(StringTable.GetString124()+(3+i).ToString()));
		string name = StringTable.GetString124()+(3+i).ToString()+StringTable.GetString125();
		string pattern = FormatAxisCommand(StringTable.GetString72(), StringTable.GetString126()+(3+i).ToString()+StringTable.GetString127(), ref parts);
		parts.Lines.Add(new ncLexerEntry(color, name, pattern));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(i.ToString(), ncLexerLink.CmdType.WorkOffsetFromTable,false) } ; 
	}
	

// Only extended machines get the Scale, ResetScale, Rotate and ResetRotate entries.
if (extended)
{
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString128(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString129(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Scale,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString130(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString131(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ResetScale,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString132(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString133(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.Rotate,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString134(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString135(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ResetRotate,true) } ; 

}

// Achsen Definitionen 
//---------------------
	color = Color.FromArgb(255, 0, 0);

	// Value entries build their pattern with FormatAxisTriple on a single string and link
	// parts.Third to an axis type. The X entry links AxisX.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString39(), FormatAxisTriple(StringTable.GetString40(), ref parts)));
	if (extended)
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.AxisX,true) } ; 
			else
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.AxisX,true) } ; 
	
	// The rotary entry uses GetString32 both as its name and as the FormatAxisTriple argument, and
	// links Rot1. It is added while color is still the X red, so it is shown in red.
	if (withRotaryAxes)
	{
		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString32(), FormatAxisTriple(StringTable.GetString32(), ref parts)));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.Rot1,true) } ; 	
	}

	// Green is set for the Y group. The Rot2 entry below is added after this assignment and is
	// therefore green.
	color = Color.FromArgb(0, 128, 0);
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString41(), FormatAxisTriple(StringTable.GetString42(), ref parts)));
	if (extended)
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.AxisY,true) } ; 
			else
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.AxisY,true) } ; 

	if (withRotaryAxes)
	{
		// This entry mirrors the Rot1 entry, using GetString33 and Rot2.
		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString33(), FormatAxisTriple(StringTable.GetString33(), ref parts)));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.Rot2,true) } ; 	
	}
	// Blue for the Z axis entry, which links AxisZ.
	color = Color.FromArgb(0, 0, 255);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString43(), FormatAxisTriple(StringTable.GetString44(), ref parts)));
	if (extended)
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.AxisZ,true) } ; 
			else
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.AxisZ,true) } ; 


	// The arc-center entries reuse the red, green and blue of X, Y and Z.
	color = Color.FromArgb(255, 0, 0);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString45(), FormatAxisTriple(StringTable.GetString46(), ref parts)));
	// With extended, the same match is linked to both ArcCenterX and ScaleX through parts.Third.
	// Otherwise only ArcCenterX is linked. Y and Z below follow the same rule.
	if (extended)
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcCenterX,true), new ncLexerLink(parts.Third, ncLexerLink.CmdType.ScaleX,true) } ; 
			else
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcCenterX,true) } ; 

	color = Color.FromArgb(0, 128, 0);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString47(), FormatAxisTriple(StringTable.GetString48(), ref parts)));
	if (extended)
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcCenterY,true), new ncLexerLink(parts.Third, ncLexerLink.CmdType.ScaleY,true) } ; 
			else
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcCenterY,true) } ; 


	color = Color.FromArgb(0, 0, 255);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString49(), FormatAxisTriple(StringTable.GetString50(), ref parts)));
	if (extended)
				parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcCenterZ,true), new ncLexerLink(parts.Third, ncLexerLink.CmdType.ScaleZ,true) } ; 
			else
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcCenterZ,true) } ; 


	color = Color.FromArgb(255, 0, 255);

	// GetString51 is both the name and the FormatAxisTriple argument. This entry links ArcRadius,
	// and also RotateAngle when extended is set.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString51(), FormatAxisTriple(StringTable.GetString51(), ref parts)));
	if ( extended )
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcRadius,true), new ncLexerLink(parts.Third, ncLexerLink.CmdType.RotateAngle,true) } ; 
	else
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.ArcRadius,true) } ; 
 
	// SubRepetitions uses numberPattern as its link pattern rather than parts.Third.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString52(), FormatAxisTriple(StringTable.GetString52(), ref parts)));
	if ( extended )
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(numberPattern, ncLexerLink.CmdType.SubRepetitions,true) } ; 
	else
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(numberPattern, ncLexerLink.CmdType.SubRepetitions,true) } ; 


	// This entry links SubName through namePattern. With extended it also links ScaleUniform
	// through numberPattern, so one entry carries two links with different patterns.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString53(), FormatAxisTriple(StringTable.GetString53(), ref parts)));
	if ( extended )
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName,true), new ncLexerLink(numberPattern, ncLexerLink.CmdType.ScaleUniform,true) } ; 
	else
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName,true) } ; 

	// The feed entry links numberPattern to SetFeedRate, while the spindle entry links parts.Third
	// to SetSpindleSpeed.
	color=Color.FromArgb(128, 128, 0);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString54(), FormatAxisTriple(StringTable.GetString54(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(numberPattern, ncLexerLink.CmdType.SetFeedRate,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString55(), FormatAxisTriple(StringTable.GetString55(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(parts.Third, ncLexerLink.CmdType.SetSpindleSpeed,true) } ; 


// Each entry in this block pairs with a plain value entry above. Its pattern comes from
// FormatAxisRange on the same string that was given to FormatAxisTriple there (for example
// GetString40 for X). Its first link is NextIsExpression on GetString0, and its next links use
// FormatIndexedCall on that string for the same command types.
if (withExpressions) // Expression Berechnung vorhanden
{
	color=Color.FromArgb(90, 180, 180);

	// The assignment entry's pattern is First + GetString141 + Second + GetString142 + Second +
	// GetString143. Its three links are SetVar, then SetVarName via First + GetString144, then
	// SetVarExpression via First + GetString145.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString140(), parts.First  + StringTable.GetString141() + parts.Second + StringTable.GetString142() + parts.Second + StringTable.GetString143()));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar,true),new ncLexerLink(parts.First + StringTable.GetString144(), ncLexerLink.CmdType.SetVarName,true),new ncLexerLink(parts.First + StringTable.GetString145(), ncLexerLink.CmdType.SetVarExpression,true) };  
   
	color = Color.FromArgb(255, 0, 0);		// Farbe rot

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString146(), FormatAxisRange(StringTable.GetString40(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString40(), ref parts), ncLexerLink.CmdType.AxisX,true) } ; 
	color = Color.FromArgb(0, 128, 0);		// Farbe grün

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString148(), FormatAxisRange(StringTable.GetString42(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString42(), ref parts), ncLexerLink.CmdType.AxisY,true) } ; 

	color = Color.FromArgb(0, 0, 255);		// Farbe blau

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString150(), FormatAxisRange(StringTable.GetString44(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString44(), ref parts), ncLexerLink.CmdType.AxisZ,true) } ; 



	color = Color.FromArgb(255, 0, 0);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString152(), FormatAxisRange(StringTable.GetString46(), ref parts)));
	// Unlike the plain arc-center entries, the expression forms link ScaleX, ScaleY and ScaleZ
	// whether or not extended is set. FormatIndexedCall is called once per link.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString46(), ref parts), ncLexerLink.CmdType.ArcCenterX,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString46(), ref parts), ncLexerLink.CmdType.ScaleX,true) } ; 

	color = Color.FromArgb(0, 128, 0);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString153(), FormatAxisRange(StringTable.GetString48(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString48(), ref parts), ncLexerLink.CmdType.ArcCenterY,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString48(), ref parts), ncLexerLink.CmdType.ScaleY,true) } ; 

	color = Color.FromArgb(0, 0, 255);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString154(), FormatAxisRange(StringTable.GetString50(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString50(), ref parts), ncLexerLink.CmdType.ArcCenterZ,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString50(), ref parts), ncLexerLink.CmdType.ScaleZ,true) } ; 


	color = Color.FromArgb(255, 0, 255);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString155(), FormatAxisRange(StringTable.GetString51(), ref parts)));
	// RotateAngle is likewise linked here without checking extended.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString51(), ref parts), ncLexerLink.CmdType.ArcRadius,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString51(), ref parts), ncLexerLink.CmdType.RotateAngle,true) } ; 
 
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString156(), FormatAxisRange(StringTable.GetString53(), ref parts)));
	// This expression entry links only ScaleUniform, not SubName, and it is added before the
	// repetitions entry, which is the reverse of the plain block's order.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString53(), ref parts), ncLexerLink.CmdType.ScaleUniform,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString157(), FormatAxisRange(StringTable.GetString52(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString52(), ref parts), ncLexerLink.CmdType.SubRepetitions,true) } ; 


	color=Color.FromArgb(128, 128, 0);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString158(), FormatAxisRange(StringTable.GetString54(), ref parts)));
	// The expression forms of feed and spindle speed follow the same two-link shape:
	// NextIsExpression first, then the value link.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString54(), ref parts), ncLexerLink.CmdType.SetFeedRate,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString159(), FormatAxisRange(StringTable.GetString55(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true), new ncLexerLink(FormatIndexedCall(StringTable.GetString55(), ref parts), ncLexerLink.CmdType.SetSpindleSpeed,true) } ; 
}

// Sub Invocation
//----------------

if ( extended ) // Unterprogrammdefintionen
{
	// Subprogram entries exist only when extended is set. SubCall and SubEnd share one color.
	color = Color.FromArgb(100, 50, 100);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString160(), parts.First + StringTable.GetString161()    + parts.Second + StringTable.GetString162()));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubCall,true) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString163(), parts.First + StringTable.GetString164() + parts.Second + StringTable.GetString165()));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubEnd,true) } ; 

	color = Color.FromArgb(88, 155, 172);

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString166(), parts.First + StringTable.GetString167()  + parts.Second + StringTable.GetString168()));
	// SubStart carries two links: the command itself on GetString0, and SubName through
	// namePattern.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubStart,true),new ncLexerLink(namePattern, ncLexerLink.CmdType.SubName,true) } ; 

	// The control-flow entries require both extended and withExpressions. The If and While
	// patterns share GetString174 as a middle piece, and While and EndWhile share GetString180 as
	// the last piece.
	if ( withExpressions ) // Expression Berechnung vorhanden
	{

		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString169(), parts.First + StringTable.GetString170()   + parts.Second + StringTable.GetString171()));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(namePattern, ncLexerLink.CmdType.Goto,true) } ; 

		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString236(), parts.First + StringTable.GetString173()  + parts.Second + StringTable.GetString174() + parts.Second + StringTable.GetString175()));
		// If has three links: ControlIf, ControlCondition via GetString176, and
		// ControlEndAtLineEnd. While, below, has no line-end link and relies on the separate
		// EndWhile entry.
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlIf,true), new ncLexerLink(StringTable.GetString176(), ncLexerLink.CmdType.ControlCondition,true) , new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlEndAtLineEnd,true) } ; 

		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString177(), parts.First  + StringTable.GetString178() + parts.Second + StringTable.GetString174() + parts.Second + StringTable.GetString179() + parts.Second + StringTable.GetString180()));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlWhile,true), new ncLexerLink(StringTable.GetString176(), ncLexerLink.CmdType.ControlCondition,true) } ; 

		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString181(), parts.First + StringTable.GetString182()     + parts.Second + StringTable.GetString180()));
		parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.ControlEndWhile,true) } ; 

		color = Color.FromArgb(50, 200, 90);
		// This entry is not given a new Links list. NextIsExpression is appended to whatever list
		// the new ncLexerEntry already holds.
		parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString183(), parts.First + StringTable.GetString184() + parts.Second + StringTable.GetString185() +	parts.Second + StringTable.GetString143()));
		parts.Lines.Last().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.NextIsExpression,true));
		// Each AddVariableLinksWithLines call takes a pair of strings and parts by ref. These
		// calls run whatever withRotaryAxes is, even though GetString32 and GetString33 are the
		// rotary entry strings.
		AddVariableLinksWithLines(StringTable.GetString32(), StringTable.GetString186(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString33(), StringTable.GetString187(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString38(), StringTable.GetString188(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString189(), StringTable.GetString190(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString191(), StringTable.GetString192(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString54(), StringTable.GetString193(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString194(), StringTable.GetString195(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString46(), StringTable.GetString196(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString48(), StringTable.GetString197(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString50(), StringTable.GetString198(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString52(), StringTable.GetString199(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString200(), StringTable.GetString201(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString202(), StringTable.GetString203(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString51(), StringTable.GetString204(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString55(), StringTable.GetString205(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString1(), StringTable.GetString206(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString207(), StringTable.GetString208(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString209(), StringTable.GetString210(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString211(), StringTable.GetString212(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString40(), StringTable.GetString213(), ref parts);

		AddVariableLinksWithLines(StringTable.GetString42(), StringTable.GetString214(), ref parts);
		AddVariableLinksWithLines(StringTable.GetString44(), StringTable.GetString215(), ref parts);

		// These two links go to parts.Lines.Last() after all the helper calls. That is the entry
		// added just before the calls unless a helper appended entries, so the order of the calls
		// decides which entry receives SubCall and SubName via GetString216.
		parts.Lines.Last().Links.Add(new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SubCall,true));
		parts.Lines.Last().Links.Add(new ncLexerLink(StringTable.GetString216(), ncLexerLink.CmdType.SubName,true));

	}




}
//------------
// Set Var
//------------
	color = Color.FromArgb(100, 50, 100);

	// The Set Var block is added whatever the flags. Each entry uses
	// FormatAxisCommand(GetString200, ...) and links SetVar, then a SetVarName and a SetVarValue,
	// both with false. This first one names the variable registered as GetString30 and gives it
	// GetString232, the same value it was registered with.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString237(),   FormatAxisCommand(StringTable.GetString200(), StringTable.GetString238(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar,true),new ncLexerLink(StringTable.GetString30(), ncLexerLink.CmdType.SetVarName,false),new ncLexerLink(StringTable.GetString232(), ncLexerLink.CmdType.SetVarValue,false) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString239(),   FormatAxisCommand(StringTable.GetString200(), StringTable.GetString240(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar,true),new ncLexerLink(StringTable.GetString30(), ncLexerLink.CmdType.SetVarName,false),new ncLexerLink(StringTable.GetString241(), ncLexerLink.CmdType.SetVarValue,false) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString242(),   FormatAxisCommand(StringTable.GetString200(), StringTable.GetString243(), ref parts)));
	// These two entries set the variables registered as GetString229 and GetString231 to the same
	// pattern GetString244.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar,true),new ncLexerLink(StringTable.GetString229(), ncLexerLink.CmdType.SetVarName,false),new ncLexerLink(StringTable.GetString244(), ncLexerLink.CmdType.SetVarValue,false) } ; 

	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString245(),   FormatAxisCommand(StringTable.GetString200(), StringTable.GetString246(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar,true),new ncLexerLink(StringTable.GetString231(), ncLexerLink.CmdType.SetVarName,false),new ncLexerLink(StringTable.GetString244(), ncLexerLink.CmdType.SetVarValue,false) } ; 


	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString247(),   FormatAxisCommand(StringTable.GetString200(), StringTable.GetString248(), ref parts)));
	// One entry holds two SetVar groups, six links in total. It names GetString231 and then
	// GetString229, each with GetString230, which is the pair the first two variables were
	// registered with.
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar,true),new ncLexerLink(StringTable.GetString231(), ncLexerLink.CmdType.SetVarName,false),new ncLexerLink(StringTable.GetString230(), ncLexerLink.CmdType.SetVarValue,false), new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.SetVar,true),new ncLexerLink(StringTable.GetString229(), ncLexerLink.CmdType.SetVarName,false),new ncLexerLink(StringTable.GetString230(), ncLexerLink.CmdType.SetVarValue,false) } ; 

	// GetString22 is paired with GetString200 here and with GetString72 in the next entry. Both
	// entries are linked to None.
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString217(),   FormatAxisCommand(StringTable.GetString200(), StringTable.GetString22(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None,true) } ; 

	// The last entry goes back to the motion color, matching its GetString72 prefix.
	color = Color.FromArgb(255, 105, 0);
	parts.Lines.Add(new ncLexerEntry(color, StringTable.GetString218(), FormatAxisCommand(StringTable.GetString72(), StringTable.GetString22(), ref parts)));
	parts.Lines.Last().Links = new List<ncLexerLink> { new ncLexerLink(StringTable.GetString0(), ncLexerLink.CmdType.None,true) } ; 




machine.Lexer.LexerEntries = parts.Lines;

return machine;
}
//---------------------------------------------------------------------------
//---------------------------------------------------------------------------
}
//---------------------------------------------------------------------------
//---------------------------------------------------------------------------
}
