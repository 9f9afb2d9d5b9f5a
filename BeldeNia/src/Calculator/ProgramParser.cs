/*
 * Turns NC program text into a tree of scopes holding instruction objects. ParseText resets the
 * parser, feeds each line to ParseLine, raises progress events and ends with EnsureEntryCall.
 * ParseLine gets command and argument pairs from the lexer and passes each to the nine-argument
 * Parse, which adds simple instructions directly, starts a new pending instruction, or fills the
 * pending one. The three-argument Parse commits the pending instruction once it is complete and
 * enters or leaves child scopes for subprograms, bevel sequences and if or while blocks. The
 * model, current scope and working instructions persist across lines, so Reset must precede a new
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Globalization;

using BeldeNia;
using App.Resources;
using static Calculator.ProgramConverter;

namespace Calculator
{
    /// <summary>
    /// Each instance carries the state of one parse in its fields, and every method reads or writes
    /// them, so one instance parses one text at a time and its result is read from programModel
    /// afterwards.
    /// </summary>
    internal class ProgramParser
    {
        #region Internal property
        /// <summary>
        /// The program structure.
        /// </summary>
        internal ProgramModel programModel = new ProgramModel();
        #endregion

        #region Private fields
        /// <summary>
        /// Scope that receives committed instructions. Reset points it at the root. The commit step
        /// moves it to a new child for subprograms, bevel sequences, if, else-if, else and while.
        /// It moves back to the parent on sub end, end-if, end-while and on a control closed at
        /// line end.
        /// </summary>
        private TreeNode<Scope> currentBlock;
        /// <summary>
        /// Follow-on instruction prepared by the commit step. After every commit currentLink is set
        /// to this object, so both fields can refer to the same instance until the resolver
        /// replaces currentLink. RapidOrLinear reads it to learn the type of the previous move.
        /// </summary>
        private Instruction nextLink = new Instruction();
        /// <summary>
        /// Instruction being filled from the current command words; it reaches a scope only when
        /// its appendToMaster flag is true at the next commit, otherwise at most a numbered
        /// placeholder is stored for it.
        /// </summary>
        private Instruction currentLink = new Instruction();

        /// <summary>
        /// The Number style with the invariant culture accepts surrounding whitespace, a leading or
        /// trailing sign, '.' as decimal point and ',' as group separator, so "1,250.5" reads as
        /// 1250.5. Exponent forms such as "1e3" fail, and every caller ignores text that fails to
        /// parse.
        /// </summary>
        private static System.Globalization.NumberStyles numberStyles = System.Globalization.NumberStyles.Number;
        private static System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
        #endregion

        #region Internal events
        /// <summary>
        /// Generated while parsing progresses.
        /// </summary>
        private ProgressHandler progressHandler;
        /// <summary>
        /// Handlers are invoked synchronously by ParseText, on the thread doing the parse, between
        /// lines.
        /// </summary>
        internal delegate void ProgressHandler(object sender, ProgressEventArgs e);

        /// <summary>
        /// Adds a handler for the parsing progress.
        /// </summary>
        internal void AddProgress(ProgressHandler handler)
        {
            // Delegates combine, so adding the same handler twice makes it run twice per report,
            // and each RemoveProgress call drops one occurrence.
            progressHandler += handler;
        }

        /// <summary>
        /// Removes a handler for the parsing progress.
        /// </summary>
        internal void RemoveProgress(ProgressHandler handler)
        {
            progressHandler -= handler;
        }

        /// <summary>
        /// Provides the data for the parsing progress.
        /// </summary>
        internal class ProgressEventArgs : EventArgs
        {
            /// <summary>
            /// A whole percent from 0 to 100. Values below 100 come from the line loop, and exactly
            /// 100 is sent once at the end of ParseText.
            /// </summary>
            internal int Percent;

            internal ProgressEventArgs(int data)
            {
                Percent = data;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Parser's constructor.
        /// </summary>
        public ProgramParser()
        {

        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Parse a NC section with the best working resolver.
        /// </summary>
        /// <param name="text">Text to parse.</param>
        /// <param name="lexer">Lexer to use.</param>
        internal void ParseText(string text, ncLexer lexer)
        {
            string[] lines; //Lines of block/section to parse
            int progress; //Progress bar value
            int i;

            //Initializing lexer and variables
            this.Reset();
            // Splits only on Environment.NewLine, so other line break sequences stay inside one
            // line and are left to ParseLine. Empty text still gives one empty line, so ParseLine
            // runs once and its final commit still happens.
            lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            progress = 0;

            //Update the progress every line of the block
            for (i = 0; i <= lines.Count() - 1; i++)
            {
                //Updating progress - only if changed
                if (progress != ((i * 100) / lines.Count()))
                {
                    // Integer percent of lines already started, reported only when it changes.
                    // With 3 lines, i = 0 gives 0, which equals the starting value, so no event is
                    // raised; i = 1 gives 33 and i = 2 gives 66.
                    progress = ((i * 100) / lines.Count());
                    //Calling the progress update
                    if (progressHandler != null)
                        progressHandler(this, new ProgressEventArgs(progress));
                }

                //Analyze single line and get produced Link elements
                ParseLine(lines[i], i, lexer);
            }

            //If the main block does nothing, the first subprogram is called
            this.EnsureEntryCall();

            // The final 100 is sent after EnsureEntryCall, so a listener reacting to it sees the
            // finished model. It is sent even when the loop never reported anything, for example
            // with a single line.
            if (progressHandler != null)
                progressHandler(this, new ProgressEventArgs(100));
        }

        /// <summary>
        /// Initialize the program link working variables.
        /// </summary>
        internal void Reset()
        {
            // Fresh model, with the root of its scope tree as the current block and both working
            // instructions empty, so nothing from an earlier parse carries into the new one.
            programModel = new ProgramModel();
            currentBlock = programModel.Scopes;
            nextLink = new Instruction();
            currentLink = new Instruction();
        }

        /// <summary>
        /// Calls the first subprogram from the main block when the main block holds no moves, calls or controls.
        /// </summary>
        internal void EnsureEntryCall()
        {
            bool blnNothingToRun;

            // The main block counts as having nothing to run only when its own links hold no move,
            // no call and no control instruction. Links of other kinds, such as tool calls or
            // spindle settings, do not count.
            if (programModel.Scopes.Data().links.Count(x => x.kind == Instruction.InstructionKind.Move) == 0 &&
                programModel.Scopes.Data().links.Count(x => x.kind == Instruction.InstructionKind.Call) == 0)
                blnNothingToRun = programModel.Scopes.Data().links.Count(x => x.kind == Instruction.InstructionKind.Control) == 0;
            else
                blnNothingToRun = false;

            if (blnNothingToRun)
            {
                // Without any child scope there is nothing to call, so the root is left unchanged.
                if (programModel.Scopes.Children().Any())
                {
                    // The root's existing links are discarded before the call is added, so
                    // afterwards the root holds exactly one link, a call to its first child scope.
                    programModel.Scopes.Data().links.Clear();
                    // Row and block are both 0 because the call comes from no source line. The
                    // name taken is that of the first child, which can be a sub scope or a
                    // bevel-sequence scope.
                    CallInstruction call = new CallInstruction(0, 0);
                    call.subName = programModel.Scopes.Children().First().Data().name;
                    programModel.Scopes.Data().links.Add(call);
                }
            }
        }

        /// <summary>
        /// Parse a single line of NC code.
        /// </summary>
        /// <param name="text">Line to parse.</param>
        /// <param name="rowNumber">Row number.</param>
        /// <param name="lexer">Lexer to use.</param>
        internal void ParseLine(string text, int rowNumber, ncLexer lexer)
        {
            int i;    //Cursor to advance character by character
            int blockNumber = 0;  //Default element number
            // The loop indexes workLine but stops at text.Length, so the appended string-table
            // suffix is seen only by the lexer, which receives workLine.
            string workLine = text + StringTable.GetString8(); //The line + a return (to quit the loop also for last elemetn)
            bool closeControlAtLineEnd = false; //Control closed at line end
            // Set by a NextIsExpression command and read by the commands that follow it from the
            // same lexer call. It is cleared after every lexer call, so it never carries over into
            // the next element.
            bool nextIsExpression = false;
            // Local, so every line starts at 1. A NextIsScaled command sets it; the next axis or
            // value parse multiplies by it and then puts it back to 1.
            double scaling = 1; //Each code's part we can and add scaling (F...)
            int intShift = 0;
            int intLength = 0;

            //Setting parsing helpers
            currentLink.rowNumber = rowNumber;

            //For the fields delimiters (lexer'a actions)
            List<string> arguments = new List<string>();
            List<ncLexerLink.CmdType> commands = new List<ncLexerLink.CmdType>();

            //Scan each character of line of code
            for (i = 0; i <= text.Length - 1; i++)
            {
                //Ignore spaces
                if (workLine[i] != ' ')
                {
                    //If there is still space...
                    if (i < text.Length)
                    {
                        //Clearing
                        intShift = 0;
                        // Passed by ref together with the shift, so the lexer can report where the
                        // element it found lies. Both are reset before each call so that values
                        // from the previous element are not reused.
                        intLength = text.Length;
                        // New lists for each call, so commands from the previous element are not
                        // processed again.
                        arguments = new List<string>();
                        commands = new List<ncLexerLink.CmdType>();

                        //Send full line to lexer which recognize first command
                        lexer.ncLexerGetLink(workLine, i, ref intLength, ref intShift, ref arguments, ref commands);

                        //Analyze every command
                        for (int j = 0; j <= commands.Count() - 1; j++)
                        {
                            //For text command (and not sinlge command like 'G' or 'X' or 'X1'...)
                            if (j < arguments.Count)
                            {
                                //Perform link operation (set the link fields based on command string)
                                Parse(arguments[j], rowNumber, ref blockNumber, commands[j], ref currentLink, ref nextLink, ref currentBlock, ref nextIsExpression, ref scaling);
                            }

                            //Control closed at the end of the line
                            if (commands[j] == ncLexerLink.CmdType.ControlEndAtLineEnd)
                            {
                                // Checked after the command is resolved. The flag is set only when
                                // the pending instruction at that moment is a control instruction,
                                // and the scope is closed only after the line's final commit.
                                if (currentLink.kind == Instruction.InstructionKind.Control)
                                    closeControlAtLineEnd = true;
                            }
                        }

                        nextIsExpression = false;

                        //If a link element was parsed the cursor is advabced glowing of the parsed text
                        if (intShift > 0)
                        {
                            // Jumps past the element the lexer consumed, and the loop's own
                            // increment adds one more. Example: i = 4, shift 1, length 3 gives i =
                            // 7, and scanning resumes at 8. With a shift of 0 the cursor just
                            // moves on by one character.
                            i = i + intShift + intLength - 1;

                            //If reached end of text abort
                            if (i >= text.Length)
                            {
                                // Adds the number of '\n' characters found in the first i
                                // characters of workLine. The adjusted row is used for the closing
                                // control instruction and for the row left on currentLink.
                                rowNumber = rowNumber + workLine.Take(i).Count(c => c == '\n');
                                break;
                            }

                        }
                    }
                }
            }

            //Update the link structure
            this.Parse(ref currentLink, ref nextLink, ref currentBlock);

            // Steps from the current scope back to its parent and adds a plain Control instruction
            // there, with this line's row and block, to close a control that ends with its line.
            // At root nothing happens.
            if (closeControlAtLineEnd)
            {
                if (!currentBlock.IsRoot())
                {
                    currentBlock = currentBlock.Parent();
                    currentBlock.Data().links.Add(new Instruction(rowNumber, blockNumber, Instruction.InstructionKind.Control));
                }
            }

            // Leaves the row, including any line-feed adjustment, on the instruction carried to
            // the next line. The next ParseLine call overwrites it as soon as it starts.
            currentLink.rowNumber = rowNumber;
        }

        /// <summary>
        /// Semantic analysis of NC program - Resolver.
        /// </summary>
        /// <param name="text">Row text analyzed and divided in commands and arguments.</param>
        /// <param name="row">Row number.</param>
        /// <param name="block">Block value to set.</param>
        /// <param name="cmd">Current command.</param>
        /// <param name="linkNext">Link element being built.</param>
        /// <param name="link">Link element prepared to follow it.</param>
        /// <param name="linkMaster">Block that receives the completed elements.</param>
        /// <param name="nextIsExpression">If next value is an expression.</param>
        /// <param name="iScaling">Scaling value.</param>
        private void Parse(string text, int row, ref int block, ncLexerLink.CmdType cmd, ref Instruction linkNext, ref Instruction link, ref TreeNode<Scope> linkMaster, ref bool nextIsExpression, ref double iScaling)
        {
            // fResult is the argument text. The local functions below read it directly for their
            // empty check, and every call also passes it to them as their value.
            string fResult = text; //Value of parameter for single command
            // isNumber, dblResult and intResult are captured and overwritten by the local
            // functions, so each case must read them right after its own parse.
            bool isNumber = false;
            double dblResult = 0;
            int intResult = 0;

            // First pass: commands that set parser state, add a finished instruction straight to
            // the block, or commit the pending instruction and start a new one. Argument commands
            // such as axis words match no case here and are handled by the second switch.
            switch (cmd)
            {
                case ncLexerLink.CmdType.NextIsExpression:
                    nextIsExpression = true;
                    break;

                case ncLexerLink.CmdType.NextIsScaled:
                    // As in every numeric parse here, one string-table text is replaced by another
                    // before TryParse. Text that fails to parse leaves the current scaling factor
                    // as it is.
                    isNumber = Double.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out dblResult);

                    if (isNumber)
                        iScaling = dblResult;
                    break;

                //G - GENERIC G CODE
                case ncLexerLink.CmdType.BlockNumber:
                    // Block numbers must parse as integers. The value goes on the pending
                    // instruction and into ParseLine's blockNumber, so instructions created later
                    // on the same line carry it too.
                    isNumber = int.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out intResult);

                    if (isNumber)
                    {
                        linkNext.block = intResult;
                        block = intResult;
                    }
                    break;

                //G - G CODES
                case ncLexerLink.CmdType.Rapid:
                    // Common pattern: commit what is pending, then start a new instruction that
                    // stays incomplete (appendToMaster false) until one of its argument words
                    // parses in the second switch. Without the commit, the previous instruction
                    // would never reach the block once linkNext is replaced.
                    Parse(ref linkNext, ref link, ref linkMaster);
                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.Rapid, false);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.Linear:
                    Parse(ref linkNext, ref link, ref linkMaster);
                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.Linear, false);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.CircularCW:
                    Parse(ref linkNext, ref link, ref linkMaster);
                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.CircularCW, false);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.CircularCCW:
                    Parse(ref linkNext, ref link, ref linkMaster);
                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.CircularCCW, false);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.MachPos:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    // A machine-position move is a rapid move flagged to use machine coordinates.
                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.Rapid, false);
                    if (linkNext is MotionInstruction)
                    {
                        ((MotionInstruction)linkNext).machineCoordinates = true;
                    }
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.MacroMove:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    // A macro move starts with an undefined move type; its MacroMoveType argument
                    // fills feedTime in the second switch.
                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.Undefined, false);
                    linkNext.appendToMaster = false;
                    break;

                // Added directly, without committing the pending instruction, so it lands in the
                // block ahead of any instruction still being built on this line.
                case ncLexerLink.CmdType.SetHome:
                    //Set home is a special command, cannot accept rapid, linear or circular...
                    linkMaster.Data().links.Add(new HomeInstruction(row, block, HomeInstruction.HomeKind.Current));
                    break;

                case ncLexerLink.CmdType.Home:
                    linkMaster.Data().links.Add(new HomeInstruction(row, block, HomeInstruction.HomeKind.Target));
                    break;

                // Unlike Home and SetHome, a home by point collects its coordinates as arguments
                // and is stored only once one of them parses.
                case ncLexerLink.CmdType.HomeByPoint:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new HomeInstruction(row, block, HomeInstruction.HomeKind.ByPoint);
                    linkNext.appendToMaster = false;
                    break;

                // Arc centre and vector words never complete an APT arc on their own (see the
                // second switch), so it is stored only when some other argument, such as an axis
                // word, completes it.
                case ncLexerLink.CmdType.CircularAPT:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.CircularAPT, false);
                    linkNext.appendToMaster = false;
                    break;

                // Chooses the move type from the previous move held in link. An APT arc is
                // continued by duplicating it, a rapid stays rapid, and anything else, including
                // no previous instruction, becomes linear. If link is not a MotionInstruction, the
                // cast throws and the catch starts a rapid move.
                case ncLexerLink.CmdType.RapidOrLinear:
                    try
                    {
                        MotionInstruction previousMove = (MotionInstruction)link;
                        if (previousMove != null)
                        {
                            //In case of an Apt circular we don't want to split
                            if (previousMove.moveType == ncMove.MoveType.CircularAPT)
                            {
                                // The duplicate replaces the pending instruction without
                                // committing it, and break leaves the switch.
                                linkNext = previousMove.Duplicate();
                                break;
                            }

                            Parse(ref linkNext, ref link, ref linkMaster);

                            if (previousMove.moveType == ncMove.MoveType.Rapid)
                            {
                                linkNext = new MotionInstruction(row, block, ncMove.MoveType.Rapid, false);
                                linkNext.appendToMaster = false;
                            }
                            else
                            {
                                linkNext = new MotionInstruction(row, block, ncMove.MoveType.Linear, false);
                                linkNext.appendToMaster = false;
                            }
                        }
                        else
                        {
                            Parse(ref linkNext, ref link, ref linkMaster);

                            linkNext = new MotionInstruction(row, block, ncMove.MoveType.Linear, false);
                            linkNext.appendToMaster = false;
                        }
                    }
                    catch
                    {
                        Parse(ref linkNext, ref link, ref linkMaster);

                        linkNext = new MotionInstruction(row, block, ncMove.MoveType.Rapid, false);
                        linkNext.appendToMaster = false;
                    }
                    break;

                // Switch commands retype the pending move in place without committing it. They do
                // nothing when the pending instruction is not a MotionInstruction.
                case ncLexerLink.CmdType.SwitchToRapid:
                    if (linkNext is MotionInstruction)
                    {
                        ((MotionInstruction)linkNext).moveType = ncMove.MoveType.Rapid;
                    }
                    break;

                case ncLexerLink.CmdType.SwitchToLinear:
                    if (linkNext is MotionInstruction)
                    {
                        ((MotionInstruction)linkNext).moveType = ncMove.MoveType.Linear;
                    }
                    break;

                case ncLexerLink.CmdType.SwitchToCircularCW:
                    if (linkNext is MotionInstruction)
                    {
                        ((MotionInstruction)linkNext).moveType = ncMove.MoveType.CircularCW;
                    }
                    break;

                case ncLexerLink.CmdType.SwitchToCircularCCW:
                    if (linkNext is MotionInstruction)
                    {
                        ((MotionInstruction)linkNext).moveType = ncMove.MoveType.CircularCCW;
                    }
                    break;

                case ncLexerLink.CmdType.Dwell:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    // A dwell commits the pending instruction and replaces it with a plain
                    // Instruction that is marked incomplete.
                    linkNext = new Instruction();
                    linkNext.appendToMaster = false;
                    break;

                // Feed-rate mode changes are stored at once as spindle instructions with three
                // empty values; only the mode differs between the two cases.
                case ncLexerLink.CmdType.SetFeedRateModeInverted:
                    linkMaster.Data().links.Add(new SpindleInstruction(row, block, new ValueExpression(), new ValueExpression(), new ValueExpression(), SpindleInstruction.FeedMode.Inverted));
                    break;

                case ncLexerLink.CmdType.SetFeedRateModeNormal:
                    linkMaster.Data().links.Add(new SpindleInstruction(row, block, new ValueExpression(), new ValueExpression(), new ValueExpression(), SpindleInstruction.FeedMode.Normal));
                    break;

                //G - SUB G CODES
                case ncLexerLink.CmdType.SetFeedRate:
                    // Feed and speed go straight into the block, ahead of the pending instruction.
                    // In a line with a linear move, X10 and F100, the feed instruction is added
                    // when F is read, but the move is committed later, so the feed comes first in
                    // the block. Empty or unparsable text adds nothing.
                    if (nextIsExpression)
                    {
                        if (fResult != string.Empty)
                            linkMaster.Data().links.Add(new SpindleInstruction(row, block, new ValueExpression(fResult), new ValueExpression(), new ValueExpression(), SpindleInstruction.FeedMode.Unchanged));
                    }
                    else
                    {
                        isNumber = Double.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out dblResult);
                        if (isNumber)
                            linkMaster.Data().links.Add(new SpindleInstruction(row, block, new ValueExpression(dblResult), new ValueExpression(), new ValueExpression(), SpindleInstruction.FeedMode.Unchanged));
                    }
                    break;

                case ncLexerLink.CmdType.SetSpindleSpeed:
                    if (nextIsExpression)
                    {
                        if (fResult != string.Empty)
                            linkMaster.Data().links.Add(new SpindleInstruction(row, block, new ValueExpression(), new ValueExpression(fResult), new ValueExpression(), SpindleInstruction.FeedMode.Unchanged));
                    }
                    else
                    {
                        isNumber = Double.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out dblResult);
                        if (isNumber)
                            linkMaster.Data().links.Add(new SpindleInstruction(row, block, new ValueExpression(), new ValueExpression(dblResult), new ValueExpression(), SpindleInstruction.FeedMode.Unchanged));
                    }
                    break;

                case ncLexerLink.CmdType.SetReference:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ZeroShiftInstruction(row, block, false);
                    linkNext.appendToMaster = false;
                    break;

                // Reset commands create an instruction that is already complete and commit it at
                // once with a second call. The prepared follow-on instruction then becomes pending
                // again.
                case ncLexerLink.CmdType.ResetReference:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ZeroShiftInstruction(row, block, true);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.WorkOffset:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new LocalOffsetInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                // The offset table index must parse as an integer. Otherwise nothing is committed
                // and the pending instruction stays in place.
                case ncLexerLink.CmdType.WorkOffsetFromTable:
                    isNumber = int.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out intResult);

                    if (isNumber)
                    {
                        Parse(ref linkNext, ref link, ref linkMaster);

                        linkNext = new OffsetSelectInstruction(row, block, intResult);
                        linkNext.appendToMaster = true;
                        Parse(ref linkNext, ref link, ref linkMaster);
                    }
                    break;

                case ncLexerLink.CmdType.Scale:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ScaleInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.ResetScale:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ScaleInstruction(row, block);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.Rotate:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new RotationInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.ResetRotate:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new RotationInstruction(row, block);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.MatSideNone:
                    linkMaster.Data().links.Add(new Instruction(row, block, Instruction.InstructionKind.MatSideNone));
                    break;

                case ncLexerLink.CmdType.MatSideLeft:
                    linkMaster.Data().links.Add(new Instruction(row, block, Instruction.InstructionKind.MatSideLeft));
                    break;

                case ncLexerLink.CmdType.MatSideRight:
                    linkMaster.Data().links.Add(new Instruction(row, block, Instruction.InstructionKind.MatSideRight));
                    break;

                // A sub call is completed by its SubName argument or by a repetition count in the
                // second switch.
                case ncLexerLink.CmdType.SubCall:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new CallInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                // If, else-if and while start incomplete and become complete when a condition or
                // call-label argument arrives. The commit step then opens the child scope.
                case ncLexerLink.CmdType.ControlIf:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ConditionalCallInstruction(row, block, ConditionalCallInstruction.CallMode.If);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.ControlElseIf:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ConditionalCallInstruction(row, block, ConditionalCallInstruction.CallMode.ElseIf);
                    linkNext.appendToMaster = false;
                    break;

                // Else, end-if and end-while need no argument. They are marked complete here but
                // are committed only at the next commit, either when another command starts an
                // instruction or at the end of the line.
                case ncLexerLink.CmdType.ControlElse:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ConditionalCallInstruction(row, block, ConditionalCallInstruction.CallMode.Else);
                    linkNext.appendToMaster = true;
                    break;

                case ncLexerLink.CmdType.ControlEndIf:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ConditionalCallInstruction(row, block, ConditionalCallInstruction.CallMode.EndIf);
                    linkNext.appendToMaster = true;
                    break;

                case ncLexerLink.CmdType.ControlWhile:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ConditionalCallInstruction(row, block, ConditionalCallInstruction.CallMode.While);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.ControlEndWhile:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new ConditionalCallInstruction(row, block, ConditionalCallInstruction.CallMode.EndWhile);
                    linkNext.appendToMaster = true;
                    break;

                case ncLexerLink.CmdType.CallBevelSequence:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    // Each bevel sequence gets a new GUID text when it is created. When it is
                    // committed, the commit step names the child scope after the instruction's
                    // label.
                    linkNext = new BevelSequenceInstruction(row, block, Guid.NewGuid().ToString());
                    linkNext.appendToMaster = false;
                    break;

                // A sub start waits for its SubName argument. Once committed, it opens a new child
                // scope named after the sub.
                case ncLexerLink.CmdType.SubStart:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new SubStartInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                // A sub end is committed at once, which stores it in the sub's scope and steps
                // back to the parent.
                case ncLexerLink.CmdType.SubEnd:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SubEnd);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.Goto:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    // The jump target must parse as an integer. When it does, the goto is complete
                    // and is stored at the next commit; otherwise the follow-on instruction from
                    // the commit above stays pending.
                    isNumber = int.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out intResult);
                    if (isNumber)
                    {
                        linkNext = new GotoInstruction(row, block, intResult);
                        linkNext.appendToMaster = true;
                    }
                    break;

                case ncLexerLink.CmdType.ToolCallByNumber:
                    // Tool calls are stored directly, only for an integer tool number, and ahead
                    // of any pending instruction.
                    isNumber = int.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out intResult);

                    if (isNumber)
                    {
                        linkMaster.Data().links.Add(new ToolCallInstruction(row, block, intResult));
                    }
                    break;

                case ncLexerLink.CmdType.SetStockDim:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new StockDimInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.SetBevel:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new BevelInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                //M - SYSTEM M CODES
                case ncLexerLink.CmdType.SetXYZAbsolute:
                    // Mode switches like this one are committed at once, so they sit between the
                    // instruction pending before them and whatever follows on the line.
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetXYZAbsolute);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.SetIJKAbsolute:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetIJKAbsolute);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.SetRotAbsolute:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetRotAbsolute);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                //M - USER M CODES
                case ncLexerLink.CmdType.SetXYZRelative:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetXYZRelative);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.SetIJKRelative:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetIJKRelative);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.SetRotRelative:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetRotRelative);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.SetWorkingPlaneXY:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetWorkingPlaneXY);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.SetWorkingPlaneXZ:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetWorkingPlaneXZ);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.SetWorkingPlaneYZ:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.SetWorkingPlaneYZ);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                // Assignments start empty; name, value or expression arguments fill them in the
                // second switch.
                case ncLexerLink.CmdType.SetVar:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new AssignmentInstruction(row, block);
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.DrillCycle:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    // A drill cycle is a rapid move flagged as a drilling cycle. Only such moves
                    // accept the retraction and repetition arguments below, and a modal
                    // continuation keeps the flag.
                    linkNext = new MotionInstruction(row, block, ncMove.MoveType.Rapid, false);
                    if (linkNext is MotionInstruction)
                    {
                        ((MotionInstruction)linkNext).drillingCycle = true;
                    }
                    linkNext.appendToMaster = false;
                    break;

                case ncLexerLink.CmdType.DrillCycleReset:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.DrillCycleReset);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.DrillCycleRetractionIni:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.DrillCycleRetractionIni);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;

                case ncLexerLink.CmdType.DrillCycleRetractionR:
                    Parse(ref linkNext, ref link, ref linkMaster);

                    linkNext = new Instruction(row, block, Instruction.InstructionKind.DrillCycleRetractionR);
                    linkNext.appendToMaster = true;
                    Parse(ref linkNext, ref link, ref linkMaster);
                    break;
            }

            // Second pass: argument commands fill the pending instruction, chosen by its kind, and
            // most successful parses mark it complete. A command not listed under that kind is
            // ignored; for example, a ScaleX word on a pending move does nothing.
            switch (linkNext.kind)
            {
                case Instruction.InstructionKind.Move:
                    MotionInstruction lmove = linkNext as MotionInstruction;
                    if (lmove != null)
                    {
                        switch (cmd)
                        {
                            //P - X Y Z I J K ARC ANGLE AXIS POSITION
                            case ncLexerLink.CmdType.MacroMoveType:
                                // feedTime is set to a zero value before the count is parsed, so a
                                // macro move always has a non-null feedTime. Because of that, its
                                // modal continuation is an undefined-type move instead of a copy
                                // of its type.
                                lmove.feedTime = new ValueExpression(0d);
                                ParseCount(fResult, nextIsExpression, ref lmove.feedTime.expression, ref lmove.feedTime.value, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisX:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentPosition.xExpression, ref lmove.currentPosition.X, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisY:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentPosition.yExpression, ref lmove.currentPosition.Y, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisZ:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentPosition.zExpression, ref lmove.currentPosition.Z, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisXRel:
                                // Relative axis words parse like absolute ones. The axis is marked
                                // as relative to the reference only when the move counts as
                                // complete after the parse.
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentPosition.xExpression, ref lmove.currentPosition.X, ref iScaling, ref lmove.appendToMaster);
                                if (lmove.appendToMaster)
                                    lmove.currentPosition.isReferenceRelativeX = true;
                                break;
                            case ncLexerLink.CmdType.AxisYRel:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentPosition.yExpression, ref lmove.currentPosition.Y, ref iScaling, ref lmove.appendToMaster);
                                if (lmove.appendToMaster)
                                    lmove.currentPosition.isReferenceRelativeY = true;
                                break;
                            case ncLexerLink.CmdType.AxisZRel:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentPosition.zExpression, ref lmove.currentPosition.Z, ref iScaling, ref lmove.appendToMaster);
                                if (lmove.appendToMaster)
                                    lmove.currentPosition.isReferenceRelativeZ = true;
                                break;
                            case ncLexerLink.CmdType.Rot1:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentAngles.xExpression, ref lmove.currentAngles.X, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot2:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentAngles.yExpression, ref lmove.currentAngles.Y, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot3:
                                ParseAxis(fResult, nextIsExpression, ref lmove.currentAngles.zExpression, ref lmove.currentAngles.Z, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.ArcCenterX:
                                ParseAxis(fResult, nextIsExpression, ref lmove.arcCenter.xExpression, ref lmove.arcCenter.X, ref iScaling, ref lmove.appendToMaster);
                                // An APT arc's centre is recorded, but it never completes the move
                                // by itself.
                                if (lmove.moveType == ncMove.MoveType.CircularAPT)
                                    lmove.appendToMaster = false;
                                break;
                            case ncLexerLink.CmdType.ArcCenterY:
                                ParseAxis(fResult, nextIsExpression, ref lmove.arcCenter.yExpression, ref lmove.arcCenter.Y, ref iScaling, ref lmove.appendToMaster);
                                if (lmove.moveType == ncMove.MoveType.CircularAPT)
                                    lmove.appendToMaster = false;
                                break;
                            case ncLexerLink.CmdType.ArcCenterZ:
                                ParseAxis(fResult, nextIsExpression, ref lmove.arcCenter.zExpression, ref lmove.arcCenter.Z, ref iScaling, ref lmove.appendToMaster);
                                if (lmove.moveType == ncMove.MoveType.CircularAPT)
                                    lmove.appendToMaster = false;
                                break;
                            case ncLexerLink.CmdType.ArcVecX:
                                // The vector point is created on first use. Vector words accept
                                // numbers only, consume the scaling factor and always leave the
                                // move incomplete.
                                if (lmove.arcVec == null)
                                    lmove.arcVec = new Point3();
                                ParseAxisValue(fResult, ref lmove.arcVec.X, ref iScaling, ref lmove.appendToMaster);
                                lmove.appendToMaster = false;
                                break;
                            case ncLexerLink.CmdType.ArcVecY:
                                if (lmove.arcVec == null)
                                    lmove.arcVec = new Point3();
                                ParseAxisValue(fResult, ref lmove.arcVec.Y, ref iScaling, ref lmove.appendToMaster);
                                lmove.appendToMaster = false;
                                break;
                            case ncLexerLink.CmdType.ArcVecZ:
                                if (lmove.arcVec == null)
                                    lmove.arcVec = new Point3();
                                ParseAxisValue(fResult, ref lmove.arcVec.Z, ref iScaling, ref lmove.appendToMaster);
                                lmove.appendToMaster = false;
                                break;

                            case ncLexerLink.CmdType.ArcRadius:
                                ParseAxis(fResult, nextIsExpression, ref lmove.radius.expression, ref lmove.radius.value, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetBevelAngleA:
                                // The current and target bevel-angle holders are created together
                                // the first time the target is missing.
                                if (lmove.targetRotationEquipment == null)
                                {
                                    lmove.rotationEquipment = new ProgramConverter.BevelAngles();
                                    lmove.targetRotationEquipment = new ProgramConverter.BevelAngles();
                                }
                                ParseAxisValue(fResult, ref lmove.targetRotationEquipment.angleA, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetBevelAngleB:
                                if (lmove.targetRotationEquipment == null)
                                {
                                    lmove.rotationEquipment = new ProgramConverter.BevelAngles();
                                    lmove.targetRotationEquipment = new ProgramConverter.BevelAngles();
                                }
                                ParseAxisValue(fResult, ref lmove.targetRotationEquipment.angleB, ref iScaling, ref lmove.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.StartTangentTracking:
                                if (lmove.targetRotationEquipment == null)
                                {
                                    lmove.rotationEquipment = new ProgramConverter.BevelAngles();
                                    lmove.targetRotationEquipment = new ProgramConverter.BevelAngles();
                                }
                                // Tangent modes set the target's mode but do not mark the move
                                // complete.
                                lmove.targetRotationEquipment.mode = ProgramConverter.BevelAngles.AngleMode.Begin;
                                break;
                            case ncLexerLink.CmdType.EndTangentTracking:
                                if (lmove.targetRotationEquipment == null)
                                {
                                    lmove.rotationEquipment = new ProgramConverter.BevelAngles();
                                    lmove.targetRotationEquipment = new ProgramConverter.BevelAngles();
                                }
                                lmove.targetRotationEquipment.mode = ProgramConverter.BevelAngles.AngleMode.End;
                                break;
                            case ncLexerLink.CmdType.TangentToNext:
                                if (lmove.targetRotationEquipment == null)
                                {
                                    lmove.rotationEquipment = new ProgramConverter.BevelAngles();
                                    lmove.targetRotationEquipment = new ProgramConverter.BevelAngles();
                                }
                                lmove.targetRotationEquipment.mode = ProgramConverter.BevelAngles.AngleMode.ToNext;
                                break;
                            case ncLexerLink.CmdType.TangentToPrevious:
                                if (lmove.targetRotationEquipment == null)
                                {
                                    lmove.rotationEquipment = new ProgramConverter.BevelAngles();
                                    lmove.targetRotationEquipment = new ProgramConverter.BevelAngles();
                                }
                                lmove.targetRotationEquipment.mode = ProgramConverter.BevelAngles.AngleMode.ToPrevious;
                                break;
                            case ncLexerLink.CmdType.DrillCycleRetractionValue:
                                // Retraction and repetition words are ignored unless the move is a
                                // drilling cycle; the parameters are created on first use.
                                if (lmove.drillingCycle)
                                {
                                    if (lmove.drillingParameters == null)
                                        lmove.drillingParameters = new DrillingParameters();
                                    ParseAxis(fResult, nextIsExpression, ref lmove.drillingParameters.retractionPoint.expression,
                                                 ref lmove.drillingParameters.retractionPoint.value, ref iScaling, ref lmove.appendToMaster);
                                }
                                break;
                            case ncLexerLink.CmdType.DrillCycleRepetitions:
                                if (lmove.drillingCycle)
                                {
                                    if (lmove.drillingParameters == null)
                                        lmove.drillingParameters = new DrillingParameters();
                                    ParseCount(fResult, nextIsExpression, ref lmove.drillingParameters.repetitions.expression,
                                                 ref lmove.drillingParameters.repetitions.value, ref iScaling, ref lmove.appendToMaster);
                                }
                                break;
                        }
                    }
                    break;

                //H - X Y Z A C POSITION
                case Instruction.InstructionKind.Home:
                    HomeInstruction lhom = linkNext as HomeInstruction;
                    if (lhom != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.AxisX:
                                // Home by point reads numbers only, so text meant as an expression
                                // fails to parse and is ignored.
                                ParseAxisValue(fResult, ref lhom.position.X, ref iScaling, ref lhom.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisY:
                                ParseAxisValue(fResult, ref lhom.position.Y, ref iScaling, ref lhom.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisZ:
                                ParseAxisValue(fResult, ref lhom.position.Z, ref iScaling, ref lhom.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot1:
                                ParseAxisValue(fResult, ref lhom.rot.X, ref iScaling, ref lhom.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot2:
                                ParseAxisValue(fResult, ref lhom.rot.Y, ref iScaling, ref lhom.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot3:
                                ParseAxisValue(fResult, ref lhom.rot.Z, ref iScaling, ref lhom.appendToMaster);
                                break;
                        }
                    }
                    break;

                //R - X Y Z A C REFERENCE
                case Instruction.InstructionKind.Reference:
                    ZeroShiftInstruction zeroShift = linkNext as ZeroShiftInstruction;
                    if (zeroShift != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.AxisX:
                                // Reference offsets accept expressions or numbers for X, Y and Z,
                                // but numbers only for the three rotation angles.
                                ParseAxis(fResult, nextIsExpression, ref zeroShift.shiftOffset.xExpression, ref zeroShift.shiftOffset.X, ref iScaling, ref zeroShift.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisY:
                                ParseAxis(fResult, nextIsExpression, ref zeroShift.shiftOffset.yExpression, ref zeroShift.shiftOffset.Y, ref iScaling, ref zeroShift.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisZ:
                                ParseAxis(fResult, nextIsExpression, ref zeroShift.shiftOffset.zExpression, ref zeroShift.shiftOffset.Z, ref iScaling, ref zeroShift.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot1:
                                ParseAxisValue(fResult, ref zeroShift.rot.X, ref iScaling, ref zeroShift.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot2:
                                ParseAxisValue(fResult, ref zeroShift.rot.Y, ref iScaling, ref zeroShift.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot3:
                                ParseAxisValue(fResult, ref zeroShift.rot.Z, ref iScaling, ref zeroShift.appendToMaster);
                                break;
                        }
                    }
                    break;

                //O - OFFSET
                case Instruction.InstructionKind.WorkOffset:
                    LocalOffsetInstruction localOffset = linkNext as LocalOffsetInstruction;
                    if (localOffset != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.AxisX:
                                // Local offsets follow the same rules as reference offsets: the
                                // shift may be an expression, the angles must be numbers.
                                ParseAxis(fResult, nextIsExpression, ref localOffset.localShift.xExpression, ref localOffset.localShift.X, ref iScaling, ref localOffset.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisY:
                                ParseAxis(fResult, nextIsExpression, ref localOffset.localShift.yExpression, ref localOffset.localShift.Y, ref iScaling, ref localOffset.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisZ:
                                ParseAxis(fResult, nextIsExpression, ref localOffset.localShift.zExpression, ref localOffset.localShift.Z, ref iScaling, ref localOffset.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot1:
                                ParseAxisValue(fResult, ref localOffset.localAngle.X, ref iScaling, ref localOffset.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot2:
                                ParseAxisValue(fResult, ref localOffset.localAngle.Y, ref iScaling, ref localOffset.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.Rot3:
                                ParseAxisValue(fResult, ref localOffset.localAngle.Z, ref iScaling, ref localOffset.appendToMaster);
                                break;
                        }
                    }
                    break;

                //S - X Y Z POSITION I J K VECTOR
                case Instruction.InstructionKind.Scale:
                    ScaleInstruction scale = linkNext as ScaleInstruction;
                    if (scale != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.AxisX:
                                // The scale centre takes X, Y and Z words; the factors take
                                // ScaleX, ScaleY and ScaleZ, or ScaleUniform.
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleCenter.xExpression, ref scale.scaleCenter.X, ref iScaling, ref scale.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisY:
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleCenter.yExpression, ref scale.scaleCenter.Y, ref iScaling, ref scale.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisZ:
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleCenter.zExpression, ref scale.scaleCenter.Z, ref iScaling, ref scale.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.ScaleX:
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleFactor.xExpression, ref scale.scaleFactor.X, ref iScaling, ref scale.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.ScaleY:
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleFactor.yExpression, ref scale.scaleFactor.Y, ref iScaling, ref scale.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.ScaleZ:
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleFactor.zExpression, ref scale.scaleFactor.Z, ref iScaling, ref scale.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.ScaleUniform:
                                // ScaleUniform parses one value into all three factors. Each
                                // ParseAxis call resets scaling to 1, so the saved factor is
                                // restored before the next axis. Example: a scaling of 2 and the
                                // value 1.5 give X = Y = Z = 3, not 3, 1.5 and 1.5.
                                double scalingUniform = iScaling;
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleFactor.xExpression, ref scale.scaleFactor.X, ref iScaling, ref scale.appendToMaster);
                                iScaling = scalingUniform;
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleFactor.yExpression, ref scale.scaleFactor.Y, ref iScaling, ref scale.appendToMaster);
                                iScaling = scalingUniform;
                                ParseAxis(fResult, nextIsExpression, ref scale.scaleFactor.zExpression, ref scale.scaleFactor.Z, ref iScaling, ref scale.appendToMaster);
                                break;
                        }
                    }
                    break;

                //T - X Y Z ROT POSITION VECTOR
                case Instruction.InstructionKind.Rotation:
                    RotationInstruction rotation = linkNext as RotationInstruction;
                    if (rotation != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.AxisX:
                                ParseAxis(fResult, nextIsExpression, ref rotation.rotationCenter.xExpression, ref rotation.rotationCenter.X, ref iScaling, ref rotation.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisY:
                                ParseAxis(fResult, nextIsExpression, ref rotation.rotationCenter.yExpression, ref rotation.rotationCenter.Y, ref iScaling, ref rotation.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.AxisZ:
                                ParseAxis(fResult, nextIsExpression, ref rotation.rotationCenter.zExpression, ref rotation.rotationCenter.Z, ref iScaling, ref rotation.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.RotateAngle:
                                // The rotation angle goes through ParseAxis, so it can be an
                                // expression and is multiplied by any pending scaling factor.
                                ParseAxis(fResult, nextIsExpression, ref rotation.rotationAngle.expression, ref rotation.rotationAngle.value, ref iScaling, ref rotation.appendToMaster);
                                break;
                        }
                    }
                    break;
                case Instruction.InstructionKind.StockDim:
                    StockDimInstruction stockDim = linkNext as StockDimInstruction;
                    if (stockDim != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.SetXMinMat:
                                // Stock limits are numbers only, and any one of them completes the
                                // instruction.
                                ParseAxisValue(fResult, ref stockDim.stockMin.X, ref iScaling, ref stockDim.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetYMinMat:
                                ParseAxisValue(fResult, ref stockDim.stockMin.Y, ref iScaling, ref stockDim.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetZMinMat:
                                ParseAxisValue(fResult, ref stockDim.stockMin.Z, ref iScaling, ref stockDim.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetXMaxMat:
                                ParseAxisValue(fResult, ref stockDim.stockMax.X, ref iScaling, ref stockDim.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetYMaxMat:
                                ParseAxisValue(fResult, ref stockDim.stockMax.Y, ref iScaling, ref stockDim.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetZMaxMat:
                                ParseAxisValue(fResult, ref stockDim.stockMax.Z, ref iScaling, ref stockDim.appendToMaster);
                                break;
                        }
                    }
                    break;
                case Instruction.InstructionKind.Call:
                    CallInstruction lcall = linkNext as CallInstruction;
                    if (lcall != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.SubName:
                                // A name alone completes the call; the repetition count is
                                // optional.
                                lcall.subName = fResult;
                                lcall.appendToMaster = true;
                                break;
                            case ncLexerLink.CmdType.SubRepetitions:
                                // An expression count is kept as text; otherwise the count must be
                                // an integer.
                                ParseCount(fResult, nextIsExpression, ref lcall.count.expression, ref lcall.count.value, ref iScaling, ref lcall.appendToMaster);
                                break;
                        }
                    }
                    break;
                case Instruction.InstructionKind.BevelSequence:
                    BevelSequenceInstruction bevelSequence = linkNext as BevelSequenceInstruction;
                    if (bevelSequence != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.BevelSequenceTargetAngleA:
                                // Only target angle A is read, and parsing it completes the
                                // sequence instruction.
                                ParseAxisValue(fResult, ref bevelSequence.targetAngleA, ref iScaling, ref bevelSequence.appendToMaster);
                                break;
                        }
                    }
                    break;
                case Instruction.InstructionKind.Sub:
                    SubStartInstruction lsub = linkNext as SubStartInstruction;
                    if (lsub != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.SubName:
                                // The name completes the sub start, so the commit at the next
                                // command or at line end opens its scope.
                                lsub.subName = fResult;
                                lsub.appendToMaster = true;
                                break;
                        }
                    }
                    break;

                //P - PROCESSING
                case Instruction.InstructionKind.SetVar:
                    AssignmentInstruction assignment = linkNext as AssignmentInstruction;
                    if (assignment != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.SetVarName:
                                // An empty name is ignored and leaves any earlier name in place.
                                if (fResult != string.Empty)
                                    assignment.variableName = fResult;
                                break;
                            case ncLexerLink.CmdType.SetVarValue:
                                // A value needs non-empty text and a non-empty name. The
                                // assignment is marked complete even if the number fails to parse,
                                // in which case variableValue keeps its prior value.
                                if (fResult != string.Empty && assignment.variableName != string.Empty)
                                {
                                    isNumber = Double.TryParse(fResult.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out dblResult);
                                    if (isNumber)
                                    {
                                        assignment.variableValue = dblResult;
                                    }

                                    assignment.appendToMaster = true;
                                }
                                break;
                            case ncLexerLink.CmdType.SetVarExpression:
                                if (fResult != string.Empty && assignment.variableName != string.Empty)
                                {
                                    // An expression is stored as raw text and is not scaled.
                                    assignment.expression = fResult;
                                    assignment.appendToMaster = true;
                                }
                                break;
                        }
                    }
                    break;

                //X OTHER CODE
                case Instruction.InstructionKind.Bevel:
                    BevelInstruction lbev = linkNext as BevelInstruction;
                    if (lbev != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.SetBevelAngleB:
                                // Bevel angles are numbers only and complete the instruction.
                                // Tangent modes only set the angle mode and leave completion
                                // unchanged.
                                ParseAxisValue(fResult, ref lbev.angleB, ref iScaling, ref lbev.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.SetBevelAngleA:
                                ParseAxisValue(fResult, ref lbev.angleA, ref iScaling, ref lbev.appendToMaster);
                                break;
                            case ncLexerLink.CmdType.StartTangentTracking:
                                lbev.angleMode = ProgramConverter.BevelAngles.AngleMode.Begin;
                                break;
                            case ncLexerLink.CmdType.EndTangentTracking:
                                lbev.angleMode = ProgramConverter.BevelAngles.AngleMode.End;
                                break;
                            case ncLexerLink.CmdType.TangentToNext:
                                lbev.angleMode = ProgramConverter.BevelAngles.AngleMode.ToNext;
                                break;
                            case ncLexerLink.CmdType.TangentToPrevious:
                                lbev.angleMode = ProgramConverter.BevelAngles.AngleMode.ToPrevious;
                                break;
                        }
                    }
                    break;

                case Instruction.InstructionKind.Control:
                    ConditionalCallInstruction lctl = linkNext as ConditionalCallInstruction;
                    if (lctl != null)
                    {
                        switch (cmd)
                        {
                            case ncLexerLink.CmdType.ControlCondition:
                                // Conditions are appended in the order they are read. A condition
                                // or a call label completes the control instruction, and for if
                                // and while the commit step adds a generated label matched to the
                                // child scope it opens.
                                lctl.conditions.Add(fResult);
                                lctl.appendToMaster = true;
                                break;
                            case ncLexerLink.CmdType.ControlCall:
                                lctl.conditionLabels.Add(fResult);
                                lctl.appendToMaster = true;
                                break;
                        }
                    }
                    break;
            }

            //Function to calulcate the value for the x, y, z axis or a/c rotation.
            //An expression is kept as text together with the scaling, a number is scaled.
            void ParseAxis(string value, bool isExpression, ref string expressionText, ref double target, ref double scaling, ref bool complete)
            {
                // The emptiness check reads fResult, which is the same text every caller passes as
                // value. With an expression, the stored text combines the current scaling factor,
                // the value and two string-table pieces, and the numeric target is left untouched.
                if (isExpression)
                {
                    if (fResult != string.Empty)
                    {
                        expressionText = scaling.ToString() + StringTable.GetString474() + value + StringTable.GetString6();
                        // Resetting scaling after a successful parse keeps one factor from
                        // applying to more than one value.
                        scaling = 1;
                        complete = true;
                    }
                }
                else
                {
                    // Example: a scaling of 25.4 and the text "2" put 50.8 in target. A failed
                    // parse changes nothing: the pending scaling and the complete flag stay as
                    // they were.
                    isNumber = Double.TryParse(value.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out dblResult);
                    if (isNumber)
                    {
                        dblResult = dblResult * scaling;
                        scaling = 1;
                        target = dblResult;
                        complete = true;
                    }
                }
            }

            //Function to calulcate the numeric value for the x, y, z axis or a/c rotation.
            void ParseAxisValue(string value, ref double target, ref double scaling, ref bool complete)
            {
                // The same numeric path as ParseAxis, without the expression branch. Text that is
                // not a number leaves target, scaling and complete untouched.
                isNumber = Double.TryParse(value.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out dblResult);
                if (isNumber)
                {
                    dblResult = dblResult * scaling;
                    scaling = 1;
                    target = dblResult;
                    complete = true;
                }
            }

            //Function to calulcate the value for the integer value.
            void ParseCount(string value, bool isExpression, ref string expressionText, ref double target, ref double scaling, ref bool complete)
            {
                // Counts ignore scaling. An expression is stored as plain text and resets the
                // factor, while an integer is stored as it is and leaves the factor in place for
                // the next value.
                if (isExpression)
                {
                    if (fResult != string.Empty)
                    {
                        expressionText = value;
                        scaling = 1;
                        complete = true;
                    }
                }
                else
                {
                    // Parsed as a 32-bit integer into intResult, then stored in the double target.
                    isNumber = Int32.TryParse(value.Replace(StringTable.GetString473(), StringTable.GetString0()), numberStyles, culture, out intResult);
                    if (isNumber)
                    {
                        target = intResult;
                        complete = true;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the completed link element in its block and prepares the next one.
        /// </summary>
        /// <param name="link">The single Link previously parsed.</param>
        /// <param name="linkNext">The link element that follows.</param>
        /// <param name="linkMaster">The block that receives the element.</param>
        private void Parse(ref Instruction link, ref Instruction linkNext, ref TreeNode<Scope> linkMaster)
        {
            // If we are parsing a block, the appendToMaster property indicates if we are finished
            if (link.appendToMaster)
            {
                // A completed sub start opens a new child of the current scope, named after the
                // sub, and is stored as the first link inside that child. Later instructions go
                // into it until its sub end.
                if (link.kind == Instruction.InstructionKind.Sub)
                {
                    linkMaster = linkMaster.AddChild(new Scope());
                    linkMaster.Data().name = ((SubStartInstruction)link).subName;

                    linkMaster.Data().links.Add(link);
                    // The follow-on is a fresh motion instruction with the same row and block, so
                    // the next element starts from an empty move.
                    linkNext = new MotionInstruction(link.rowNumber, link.block);
                }
                else if (link.kind == Instruction.InstructionKind.BevelSequence)
                {
                    // A bevel sequence is stored in the current scope before its child scope is
                    // opened, unlike a sub start, which is stored inside its own scope.
                    linkMaster.Data().links.Add(link);
                    linkMaster = linkMaster.AddChild(new Scope());
                    linkMaster.Data().name = ((BevelSequenceInstruction)link).label;

                    linkNext = new MotionInstruction(link.rowNumber, link.block);
                }
                else if (link.kind == Instruction.InstructionKind.SubEnd)
                {
                    // A sub end is stored inside the sub's scope; the current scope then steps to
                    // its parent, or stays at root.
                    linkMaster.Data().links.Add(link);

                    if (!linkMaster.IsRoot())
                    {
                        linkMaster = linkMaster.Parent();
                    }

                    linkNext = new MotionInstruction(link.rowNumber, link.block);
                }
                else if (link.kind == Instruction.InstructionKind.Control)
                {
                    ConditionalCallInstruction linkControl = link as ConditionalCallInstruction;
                    if (linkControl != null)
                    {
                        #region Switch Gestisce il codice del'If
                        // If and while store the instruction in the current scope and open a child
                        // named after a newly generated label. Else-if and else climb to the
                        // parent and add a further condition and label to the last If found there.
                        // End-if and end-while climb to the parent and are stored there.
                        switch (linkControl.mode)
                        {
                            case ConditionalCallInstruction.CallMode.If:
                                // The generated label is appended to the If's own label list, and
                                // the child scope takes the last label, which is this new one.
                                linkControl.conditionLabels.Add(Guid.NewGuid().ToString());
                                linkMaster.Data().links.Add(link);
                                linkMaster = linkMaster.AddChild(new Scope());
                                linkMaster.Data().name = linkControl.conditionLabels.Last();

                                linkNext = new MotionInstruction(link.rowNumber, link.block);
                                break;
                            // Else-if adds its own instruction to the parent, copies its last
                            // condition onto the If, and opens a child under a new label, so each
                            // branch gets one condition, one label and one child scope. With no If
                            // in the parent, the scope stays at the parent and nothing is added.
                            case ConditionalCallInstruction.CallMode.ElseIf:
                                if (!linkMaster.IsRoot())
                                {
                                    linkMaster = linkMaster.Parent();
                                    if (linkMaster.Data().links.Any())
                                    {
                                        // Finds the most recent If stored in the parent scope;
                                        // that If collects the new branch.
                                        ConditionalCallInstruction lastOne = linkMaster.Data().links.OfType<ConditionalCallInstruction>().LastOrDefault(x => x.mode == ConditionalCallInstruction.CallMode.If);
                                        if (lastOne != null)
                                        {
                                            linkMaster.Data().links.Add(link);
                                            lastOne.conditions.Add(linkControl.conditions.Last());
                                            lastOne.conditionLabels.Add(Guid.NewGuid().ToString());
                                            linkMaster = linkMaster.AddChild(new Scope());
                                            linkMaster.Data().name = lastOne.conditionLabels.Last();
                                            linkNext = new MotionInstruction(link.rowNumber, link.block);
                                        }
                                    }
                                }
                                break;
                            case ConditionalCallInstruction.CallMode.Else:
                                if (!linkMaster.IsRoot())
                                {
                                    linkMaster = linkMaster.Parent();
                                    if (linkMaster.Data().links.Any())
                                    {
                                        ConditionalCallInstruction lastOne = linkMaster.Data().links.OfType<ConditionalCallInstruction>().LastOrDefault(x => x.mode == ConditionalCallInstruction.CallMode.If);
                                        if (lastOne != null)
                                        {
                                            linkMaster.Data().links.Add(link);
                                            // Else adds a fixed condition text from the string
                                            // table, giving the If one more branch whose child
                                            // scope holds the else code.
                                            lastOne.conditions.Add(StringTable.GetString296());
                                            lastOne.conditionLabels.Add(Guid.NewGuid().ToString());
                                            linkMaster = linkMaster.AddChild(new Scope());
                                            linkMaster.Data().name = lastOne.conditionLabels.Last();
                                            linkNext = new MotionInstruction(link.rowNumber, link.block);
                                        }
                                    }
                                }
                                break;
                            case ConditionalCallInstruction.CallMode.EndIf:
                                //Putting back to parent block
                                if (!linkMaster.IsRoot())
                                {
                                    // End-if is stored in the parent after leaving the branch
                                    // scope; at root it is stored in the root directly.
                                    linkMaster = linkMaster.Parent();
                                }

                                linkMaster.Data().links.Add(link);
                                linkNext = new MotionInstruction(link.rowNumber, link.block);
                                break;
                            case ConditionalCallInstruction.CallMode.While:
                                // While opens a single child scope under a generated label, and
                                // end-while leaves it.
                                linkControl.conditionLabels.Add(Guid.NewGuid().ToString());
                                linkMaster.Data().links.Add(link);
                                linkMaster = linkMaster.AddChild(new Scope());
                                linkMaster.Data().name = linkControl.conditionLabels.Last();

                                linkNext = new MotionInstruction(link.rowNumber, link.block);
                                break;
                            case ConditionalCallInstruction.CallMode.EndWhile:
                                if (!linkMaster.IsRoot())
                                {
                                    linkMaster = linkMaster.Parent();
                                }

                                linkMaster.Data().links.Add(link);
                                linkNext = new MotionInstruction(link.rowNumber, link.block);
                                break;
                        }
                        #endregion
                    }
                }
                else   //Generic other type of link
                {
                    // Other completed instructions are stored when they carry a positive block
                    // number or a defined kind.
                    if (link.block > 0 || link.kind != Instruction.InstructionKind.Undefined)
                    {
                        linkMaster.Data().links.Add(link);
                    }
                }
            }
            else
            {
                // An incomplete instruction is dropped, but if it carries a positive block number,
                // an Undefined placeholder with the same row and block is stored instead. Example:
                // when the pending instruction is incomplete and block number 10 was read, one
                // Undefined instruction with block 10 is stored.
                if (link.block > 0)
                {
                    linkMaster.Data().links.Add(new Instruction(link.rowNumber, link.block, Instruction.InstructionKind.Undefined));
                }
            }

            // Modal instructions carry over: the follow-on is rebuilt from the instruction just
            // handled, whether or not it was stored, so later lines with only axis words continue
            // the same kind of move. A modal instruction that is not a move yields a plain
            // Instruction.
            if (link.isModal)
            {
                linkNext = new Instruction();
                if (link.kind == Instruction.InstructionKind.Move)
                {
                    MotionInstruction previousMove = (MotionInstruction)link;
                    if (previousMove != null)
                    {
                        // A move with a feedTime, which is set by a macro-move argument, continues
                        // as an undefined-type move.
                        if (previousMove.feedTime != null)
                        {
                            linkNext = new MotionInstruction(link.rowNumber, link.block, ncMove.MoveType.Undefined, false);
                        }
                        else if (previousMove.moveType == ncMove.MoveType.CircularAPT)
                        {
                            // An APT arc continues with copies of its centre and vector, with the
                            // vector defaulting to (0, 0, 1). A duplicate of that arc becomes the
                            // follow-on, so later lines can give only end points.
                            linkNext = new MotionInstruction(link.rowNumber, link.block, ncMove.MoveType.CircularAPT, false);
                            MotionInstruction apt = (MotionInstruction)linkNext;
                            apt.arcCenter = previousMove.arcCenter.Duplicate();
                            if (previousMove.arcVec != null)
                                apt.arcVec = previousMove.arcVec.Duplicate();
                            else
                                apt.arcVec = new Point3(0d, 0d, 1d);
                            linkNext = apt.Duplicate();
                        }
                        else
                        {
                            // Any other move continues with the same move type and drilling-cycle
                            // flag. Example: after a linear move to X10, a following line with
                            // only Y5 fills a new linear move.
                            linkNext = new MotionInstruction(link.rowNumber, link.block, previousMove.moveType, previousMove.drillingCycle);
                        }
                    }
                }
            }

            // The caller's pending instruction becomes the follow-on. When no branch above
            // replaced linkNext, this is the object that was already held there.
            link = linkNext;
        }

        #endregion
    }
}
