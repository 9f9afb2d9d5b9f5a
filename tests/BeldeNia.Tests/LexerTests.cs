/*
 * Builds machine lexers with the wizard, runs them over single lines and checks the commands and
 * argument texts they produce, the style table used for highlighting, and that Clone copies
 * deeply. Lex walks a line one character at a time, calls ncLexerGetLink at each position that is
 * not a space, pairs the commands with their trimmed arguments, and then moves past the matched
 * text.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Cmd = BeldeNia.ncLexerLink.CmdType;

namespace BeldeNia.Tests
{
    public class LexerTests
    {
        static ncLexer MachineLexer(ncMachine.WizardIsoType iso)
        {
            return new ncMachine(new ncMachine.WizardParams { IsoType = iso }).Lexer;
        }

        // Scans a line the way the parser does: spaces are skipped, a token is not scanned again.
        static List<(Cmd, string)> Lex(ncLexer lexer, string text)
        {
            var result = new List<(Cmd, string)>();
            // The lexer sees the line ending in a newline, while the loop stops at the end of the
            // original text.
            string line = text + "\n";
            for (int i = 0; i < text.Length; i++)
            {
                if (line[i] == ' ') continue;
                // length starts at the text length and shift starts at 0; ncLexerGetLink updates
                // both as ref values, and the command and argument lists fill in the same way.
                int shift = 0, length = text.Length;
                var arguments = new List<string>();
                var commands = new List<Cmd>();
                lexer.ncLexerGetLink(line, i, ref length, ref shift, ref arguments, ref commands);
                // Zip pairs commands and arguments by position and stops at the shorter list.
                result.AddRange(commands.Zip(arguments, (c, a) => (c, a.Trim())));
                // When shift stays 0, nothing is skipped and the scan goes on at the next
                // character; otherwise i is set to the last character the match covers, and the
                // loop's increment moves past it.
                if (shift > 0) i = i + shift + length - 1;
            }
            return result;
        }

        [Fact]
        public void GCodeLineGivesCommandsAndSkipsCommentAndUnknownWords()
        {
            var lexer = MachineLexer(ncMachine.WizardIsoType.GCODE_EXTENDED);
            var expected = new List<(Cmd, string)> {
                (Cmd.BlockNumber, "10"), (Cmd.SetWorkingPlaneXY, ""), (Cmd.Linear, ""),
                (Cmd.AxisX, "10.5"), (Cmd.AxisY, "-20"), (Cmd.SetFeedRate, "100"), (Cmd.None, "") };
            // G17 is read whole although G1 comes first in the list; the comment's X9 is not read.
            Assert.Equal(expected, Lex(lexer, "N10 G17 G1 X10.5 QQQ Y-20 F100 (up X9)"));
            Assert.Equal(new[] { (Cmd.CircularCW, ""), (Cmd.AxisX, "5"), (Cmd.AxisY, "6") }, Lex(lexer, "G2X5Y6"));
        }

        [Fact]
        public void ClDataLinksPickTheNthNumberOrPassTheirValue()
        {
            var lexer = MachineLexer(ncMachine.WizardIsoType.CL_DATA_FILE);
            var got = Lex(lexer, "GOTO/10.0,20.0,30.0");
            // One GOTO record gives RapidOrLinear first and Linear last, with the three numbers on
            // X, Y and Z and empty arguments on the three rotations.
            Assert.Equal(new[] { Cmd.RapidOrLinear, Cmd.AxisX, Cmd.AxisY, Cmd.AxisZ, Cmd.Rot1, Cmd.Rot2, Cmd.Rot3, Cmd.Linear }, got.Select(x => x.Item1).ToArray());
            Assert.Equal(new[] { "", "10.0", "20.0", "30.0", "", "", "", "" }, got.Select(x => x.Item2).ToArray());
            Assert.Equal(new[] { (Cmd.ToolCallByNumber, "3") }, Lex(lexer, "LOADTL/3"));
            // A PPRINT line gives no commands at all.
            Assert.Empty(Lex(lexer, "PPRINT hello"));

            var entry = lexer.LexerEntries.First(e => e.Links.Any(l => l.Cmd == Cmd.RapidOrLinear));
            // GetMatch gives the start and length of the link's text: in "GOTO/10.0,20.0,30.0" the
            // second number "20.0" starts at index 10 and is 4 characters long.
            Assert.Equal(new[] { 10, 4 }, entry.Links.First(l => l.Cmd == Cmd.AxisY).GetMatch("GOTO/10.0,20.0,30.0"));
            // A link that takes no number gives start 0 and length 0.
            Assert.Equal(new[] { 0, 0 }, entry.Links.First(l => l.Cmd == Cmd.RapidOrLinear).GetMatch("GOTO/10.0,20.0,30.0"));
        }

        [Fact]
        public void StyleTableCoversTheLineInOrder()
        {
            var lexer = MachineLexer(ncMachine.WizardIsoType.GCODE_EXTENDED);
            // Each row holds a start index, a length and the index of the entry that styles it, or
            // -1 where no entry applies.
            int[,] table = lexer.GetLineStyleTable("G0 Z5 (up) QQ");
            var rows = Enumerable.Range(0, table.GetLength(0)).Select(r => new[] { table[r, 0], table[r, 1], table[r, 2] }).ToList();
            // The rows cover "G0", the space, "Z5 " with its trailing space, "(up)" and " QQ" in
            // order, with no gaps.
            Assert.Equal(new[] { 0, 2, 3, 6, 10 }, rows.Select(r => r[0]).ToArray());
            Assert.Equal(new[] { 2, 1, 3, 4, 3 }, rows.Select(r => r[1]).ToArray());
            Assert.Equal(new[] { Cmd.Rapid, Cmd.AxisZ, Cmd.None }, new[] { rows[0], rows[2], rows[3] }.Select(r => lexer.LexerEntries[r[2]].Links[0].Cmd).ToArray());
            Assert.Equal(new[] { -1, -1 }, new[] { rows[1][2], rows[4][2] });
        }

        [Fact]
        public void CloneIsDeep()
        {
            var lexer = MachineLexer(ncMachine.WizardIsoType.GCODE_LIGHT);
            var clone = lexer.Clone();
            // Changing the clone's patterns and removing one of its entries must leave the
            // original untouched, and the original still lexes X10 and keeps its 49 entries.
            clone.LexerEntries[0].Pattern = "Q";
            clone.LexerEntries[0].Links[0].Pattern = "Q";
            clone.LexerEntries.RemoveAt(1);
            Assert.Equal((Cmd.AxisX, "10"), Lex(lexer, "X10").Single());
            Assert.Equal(49, lexer.LexerEntries.Count);
        }
    }
}
