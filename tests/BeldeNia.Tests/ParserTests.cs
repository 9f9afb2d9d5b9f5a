/*
 * Runs NC program text through ProgramParser, using the lexer of an ncMachine built for one ISO
 * type, and checks the scope tree in the resulting program model. Each test calls Parse, then uses
 * Of to pick instructions of one type from a scope's links. The tests cover move kinds and
 * coordinates, subprogram and loop scopes, a main program made only of subprograms, and CL data
 * moves.
 */
using System.Collections.Generic;
using System.Linq;
using Calculator;
using Xunit;
using static Calculator.ProgramConverter;

namespace BeldeNia.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// The machine is built only to get its lexer for the chosen ISO type. When a list is
        /// passed, each percent the parser reports is appended, so a test can check their order.
        /// </summary>
        static ProgramModel Parse(ncMachine.WizardIsoType iso, string text, List<int> progress = null)
        {
            var lexer = new ncMachine(new ncMachine.WizardParams { IsoType = iso }).Lexer;
            var parser = new Calculator.ProgramParser();
            // The handler must be attached before ParseText, or no progress is recorded.
            if (progress != null) parser.AddProgress((s, e) => progress.Add(e.Percent));
            parser.ParseText(text, lexer);
            return parser.programModel;
        }

        /// <summary>
        /// Only the given scope's own links are searched, in program order, so instructions inside
        /// child scopes such as subprograms or loop bodies are not returned.
        /// </summary>
        static List<T> Of<T>(TreeNode<Scope> scope) => scope.Data().links.OfType<T>().ToList();

        [Fact]
        public void MovesKeepKindCoordinatesAndRows()
        {
            var progress = new List<int>();
            // "X10" has no G word, so it inherits G1 and gives a third Linear move. The G2 row
            // sets its centre through I/J, and the G3 row sets a radius through R.
            var root = Parse(ncMachine.WizardIsoType.GCODE_BMACROS, "G0 X0 Y0 Z5\nG1 Z-1 F100\nX10\nG2 X20 Y10 I0 J10\nG3 X10 Y20 R10", progress).Scopes;
            var moves = Of<MotionInstruction>(root);
            Assert.Equal(new[] { ncMove.MoveType.Rapid, ncMove.MoveType.Linear, ncMove.MoveType.Linear, ncMove.MoveType.CircularCW, ncMove.MoveType.CircularCCW },
                moves.Select(m => m.moveType).ToArray());
            // Row numbers are the zero-based line indexes of the text.
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, moves.Select(m => m.rowNumber).ToArray());
            Assert.Equal(10, moves[2].currentPosition.X);
            Assert.True(double.IsNaN(moves[2].currentPosition.Y)); // not programmed: kept from the modal position
            Assert.Equal(10, moves[3].arcCenter.Y);
            Assert.Equal(10, moves[4].radius.value);
            Assert.Equal(100, Of<SpindleInstruction>(root).Single().feed.value);
            // The reported percentages never go down and finish at 100.
            Assert.Equal(progress.OrderBy(p => p).ToList(), progress);
            Assert.Equal(100, progress.Last());
        }

        [Fact]
        public void SubprogramsControlsAndVariables()
        {
            // The main program calls O1000 twice and runs a WHILE loop that counts #1 from 0 to 3,
            // then an IF and M30. The subprogram O1000 ends with M99.
            string text = "G0 X0\nM98 P1000 L2\n#1 = 0\nWHILE [#1 LT 3] DO1\nG1 X#1\n#1 = #1 + 1\nEND1\nIF [#1 EQ 3] THEN #2 = 5\nM30\nO1000\nG1 X1\nM99";
            var root = Parse(ncMachine.WizardIsoType.GCODE_BMACROS, text).Scopes;

            var call = Of<CallInstruction>(root).Single();
            Assert.Equal("1000", call.subName);
            Assert.Equal(2, call.count.value);
            // A subprogram becomes a child scope of the root, named by its number without the O,
            // and its M99 ends it with a SubEnd link.
            var sub = root.Children().Single(c => c.Data().name == "1000");
            Assert.Equal(Instruction.InstructionKind.SubEnd, sub.Data().links.Last().kind);

            var controls = Of<ConditionalCallInstruction>(root);
            Assert.Equal(new[] { ConditionalCallInstruction.CallMode.While, ConditionalCallInstruction.CallMode.EndWhile, ConditionalCallInstruction.CallMode.If },
                controls.Select(c => c.mode).ToArray());
            // The WHILE body is a separate child scope, named by the condition label, so the
            // loop's motion and assignment are found there and not in the root.
            var body = root.Children().Single(c => c.Data().name == controls[0].conditionLabels.Single());
            Assert.Contains("#1 LT 3", controls[0].conditions.Single());
            Assert.Contains("#1", Of<MotionInstruction>(body).Single().currentPosition.xExpression);
            Assert.Equal("#1", Of<AssignmentInstruction>(body).Single().variableName);
            Assert.Equal("#1 + 1", Of<AssignmentInstruction>(body).Single().expression.Trim());
            // The THEN branch of the IF gets its own labelled scope in the same way.
            var then = root.Children().Single(c => c.Data().name == controls[2].conditionLabels.Single());
            Assert.Equal("#2", Of<AssignmentInstruction>(then).Single().variableName);
        }

        [Fact]
        public void MainWithOnlySubprogramsCallsTheFirst()
        {
            // No statements come before the first O block, so the root receives one call to the
            // first subprogram, and both blocks become child scopes.
            var root = Parse(ncMachine.WizardIsoType.GCODE_BMACROS, "%\nO1\nG0 X1\nM30\nO2\nG0 X2\nM99").Scopes;
            Assert.Equal("1", Of<CallInstruction>(root).Single().subName);
            Assert.Equal(2, root.Children().Count);
        }

        [Fact]
        public void ClDataGotoAndCircle()
        {
            // After LOADTL and RAPID, the first GOTO is a rapid and the second a linear feed. The
            // CIRCLE record and the GOTO after it make one CircularAPT move, which ends at that
            // GOTO and is centred on the CIRCLE's first three values.
            var root = Parse(ncMachine.WizardIsoType.CL_DATA_FILE,
                "LOADTL/1\nRAPID\nGOTO/0.0,0.0,10.0\nGOTO/10.0,0.0,0.0\nCIRCLE/10.0,20.0,0.0,0.0,0.0,1.0,10.0\nGOTO/20.0,20.0,0.0").Scopes;
            var moves = Of<MotionInstruction>(root);
            Assert.Equal(new[] { ncMove.MoveType.Rapid, ncMove.MoveType.Linear, ncMove.MoveType.CircularAPT }, moves.Select(m => m.moveType).ToArray());
            Assert.Equal(new[] { 20.0, 20.0, 0.0 }, new[] { moves[2].currentPosition.X, moves[2].currentPosition.Y, moves[2].currentPosition.Z });
            Assert.Equal(new[] { 10.0, 20.0 }, new[] { moves[2].arcCenter.X, moves[2].arcCenter.Y });
            Assert.Equal(1, Of<ToolCallInstruction>(root).Single().number);
        }
    }
}
