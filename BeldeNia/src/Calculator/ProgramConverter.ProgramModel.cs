/*
 * The program model that the parser (Calculator.ProgramParser) builds: a tree of subprogram scopes,
 * each holding the instructions of its lines. Values not programmed on a line stay NaN.
 */
using System.Collections.Generic;
using BeldeNia;

namespace Calculator
{
    internal partial class ProgramConverter
    {
        /// <summary>
        /// The parsed program: the root scope holds the main program, its children the subprograms
        /// and the bodies of the control blocks.
        /// </summary>
        internal class ProgramModel
        {
            internal TreeNode<Scope> Scopes = new TreeNode<Scope>(new Scope());
        }

        internal class TreeNode<T>
        {
            private readonly T data;
            private readonly List<TreeNode<T>> children = new List<TreeNode<T>>();
            private TreeNode<T> parent;

            internal TreeNode(T data)
            {
                this.data = data;
            }

            internal T Data() => data;

            internal List<TreeNode<T>> Children() => children;

            internal TreeNode<T> Parent() => parent;

            internal bool IsRoot() => parent == null;

            internal TreeNode<T> AddChild(T child)
            {
                TreeNode<T> node = new TreeNode<T>(child) { parent = this };
                children.Add(node);
                return node;
            }
        }

        /// <summary>
        /// A scope: the main program, a subprogram or a control block.
        /// </summary>
        internal class Scope
        {
            internal string name = string.Empty;
            internal List<Instruction> links = new List<Instruction>();
        }

        /// <summary>
        /// A value given as a number or as an expression text.
        /// </summary>
        internal class ValueExpression
        {
            internal double value = double.NaN;
            internal string expression = string.Empty;

            internal ValueExpression() { }

            internal ValueExpression(double value)
            {
                this.value = value;
            }

            internal ValueExpression(string expression)
            {
                this.expression = expression;
            }
        }

        /// <summary>
        /// Three axis values (NaN when not programmed), with their expression texts.
        /// </summary>
        internal class Point3
        {
            internal double X = double.NaN, Y = double.NaN, Z = double.NaN;
            internal string xExpression = string.Empty, yExpression = string.Empty, zExpression = string.Empty;
            internal bool isReferenceRelativeX, isReferenceRelativeY, isReferenceRelativeZ;

            internal Point3() { }

            internal Point3(double x, double y, double z)
            {
                X = x;
                Y = y;
                Z = z;
            }

            internal Point3 Duplicate() => (Point3)MemberwiseClone();
        }

        /// <summary>
        /// Drilling cycle retraction point and repetitions.
        /// </summary>
        internal class DrillingParameters
        {
            internal ValueExpression retractionPoint = new ValueExpression();
            internal ValueExpression repetitions = new ValueExpression();
        }

        /// <summary>
        /// Bevel head angles and how the B angle follows the path.
        /// </summary>
        internal class BevelAngles
        {
            internal enum AngleMode { None, B, Begin, End, ToNext, ToPrevious }
            internal double angleA;
            internal double angleB;
            internal AngleMode mode = AngleMode.None;

            internal BevelAngles Clone() => (BevelAngles)MemberwiseClone();
        }

        /// <summary>
        /// One instruction of a line.
        /// </summary>
        internal class Instruction
        {
            internal enum InstructionKind
            {
                Undefined, Move, Home, Reference, WorkOffset, OffsetSelect, Scale, Rotation, StockDim, Bevel, BevelSequence,
                Call, Control, Sub, SubEnd, Goto, ToolCall, Spindle, SetVar,
                MatSideNone, MatSideLeft, MatSideRight,
                SetXYZAbsolute, SetXYZRelative, SetIJKAbsolute, SetIJKRelative, SetRotAbsolute, SetRotRelative,
                SetWorkingPlaneXY, SetWorkingPlaneXZ, SetWorkingPlaneYZ,
                DrillCycleReset, DrillCycleRetractionIni, DrillCycleRetractionR
            }
            internal int rowNumber;
            internal int block;
            internal InstructionKind kind = InstructionKind.Undefined;
            /// <summary>
            /// Set when the instruction is complete and goes into its scope.
            /// </summary>
            internal bool appendToMaster;
            /// <summary>
            /// Set when the instruction is modal: a new one of its kind follows it.
            /// </summary>
            internal bool isModal;

            internal Instruction() { }

            internal Instruction(int row, int block, InstructionKind kind)
            {
                rowNumber = row;
                this.block = block;
                this.kind = kind;
            }
        }

        internal class MotionInstruction : Instruction
        {
            internal ncMove.MoveType moveType = ncMove.MoveType.Undefined;
            internal bool drillingCycle;
            internal bool machineCoordinates;
            internal Point3 currentPosition = new Point3();
            internal Point3 currentAngles = new Point3();
            internal Point3 arcCenter = new Point3();
            internal Point3 arcVec;
            internal ValueExpression radius = new ValueExpression();
            internal ValueExpression feedTime;
            internal BevelAngles rotationEquipment;
            internal BevelAngles targetRotationEquipment;
            internal DrillingParameters drillingParameters;

            internal MotionInstruction(int row, int block) : base(row, block, InstructionKind.Move)
            {
                isModal = true;
            }

            internal MotionInstruction(int row, int block, ncMove.MoveType type, bool drilling) : this(row, block)
            {
                moveType = type;
                drillingCycle = drilling;
            }

            internal MotionInstruction Duplicate()
            {
                MotionInstruction copy = (MotionInstruction)MemberwiseClone();
                copy.currentPosition = currentPosition.Duplicate();
                copy.currentAngles = currentAngles.Duplicate();
                copy.arcCenter = arcCenter.Duplicate();
                copy.arcVec = arcVec?.Duplicate();
                copy.rotationEquipment = rotationEquipment?.Clone();
                copy.targetRotationEquipment = targetRotationEquipment?.Clone();
                return copy;
            }
        }

        internal class HomeInstruction : Instruction
        {
            internal enum HomeKind { Current, Target, ByPoint }
            internal HomeKind homeKind;
            internal Point3 position = new Point3();
            internal Point3 rot = new Point3();

            internal HomeInstruction(int row, int block, HomeKind kind) : base(row, block, InstructionKind.Home)
            {
                homeKind = kind;
            }
        }

        /// <summary>
        /// Shift of the reference (G92), or its reset.
        /// </summary>
        internal class ZeroShiftInstruction : Instruction
        {
            internal bool reset;
            internal Point3 shiftOffset = new Point3();
            internal Point3 rot = new Point3();

            internal ZeroShiftInstruction(int row, int block, bool reset) : base(row, block, InstructionKind.Reference)
            {
                this.reset = reset;
            }
        }

        /// <summary>
        /// Local offset (G52).
        /// </summary>
        internal class LocalOffsetInstruction : Instruction
        {
            internal Point3 localShift = new Point3();
            internal Point3 localAngle = new Point3();

            internal LocalOffsetInstruction(int row, int block) : base(row, block, InstructionKind.WorkOffset) { }
        }

        /// <summary>
        /// Selects an offset of the machine definition's offset tables (G54...).
        /// </summary>
        internal class OffsetSelectInstruction : Instruction
        {
            internal int offsetIndex;

            internal OffsetSelectInstruction(int row, int block, int index) : base(row, block, InstructionKind.OffsetSelect)
            {
                offsetIndex = index;
            }
        }

        /// <summary>
        /// Scale about a centre (G51); without factors it resets the scale (G50).
        /// </summary>
        internal class ScaleInstruction : Instruction
        {
            internal Point3 scaleCenter = new Point3();
            internal Point3 scaleFactor = new Point3();

            internal ScaleInstruction(int row, int block) : base(row, block, InstructionKind.Scale) { }
        }

        /// <summary>
        /// Rotation of the coordinates about a point (G68); without an angle it resets it (G69).
        /// </summary>
        internal class RotationInstruction : Instruction
        {
            internal Point3 rotationCenter = new Point3();
            internal ValueExpression rotationAngle = new ValueExpression();

            internal RotationInstruction(int row, int block) : base(row, block, InstructionKind.Rotation) { }
        }

        /// <summary>
        /// Stock dimensions given by the program.
        /// </summary>
        internal class StockDimInstruction : Instruction
        {
            internal Point3 stockMin = new Point3();
            internal Point3 stockMax = new Point3();

            internal StockDimInstruction(int row, int block) : base(row, block, InstructionKind.StockDim) { }
        }

        /// <summary>
        /// Bevel head angles for the following moves: the tilt (A word, angleA) and the direction
        /// (B word, angleB), and the tangent tracking mode.
        /// </summary>
        internal class BevelInstruction : Instruction
        {
            internal double angleA = double.NaN;
            internal double angleB = double.NaN;
            internal BevelAngles.AngleMode angleMode = BevelAngles.AngleMode.None;

            internal BevelInstruction(int row, int block) : base(row, block, InstructionKind.Bevel) { }
        }

        /// <summary>
        /// Call of a bevel sequence: its moves form the child scope named by label.
        /// </summary>
        internal class BevelSequenceInstruction : Instruction
        {
            internal string label;
            internal double targetAngleA = double.NaN;

            internal BevelSequenceInstruction(int row, int block, string label) : base(row, block, InstructionKind.BevelSequence)
            {
                this.label = label;
            }
        }

        /// <summary>
        /// Call of a subprogram by name, count times.
        /// </summary>
        internal class CallInstruction : Instruction
        {
            internal string subName = string.Empty;
            internal ValueExpression count = new ValueExpression(1d);

            internal CallInstruction(int row, int block) : base(row, block, InstructionKind.Call) { }
        }

        /// <summary>
        /// IF / ELSE IF / ELSE / END IF and WHILE / END: the conditions and the scopes they run.
        /// </summary>
        internal class ConditionalCallInstruction : Instruction
        {
            internal enum CallMode { If, ElseIf, Else, EndIf, While, EndWhile }
            internal CallMode mode;
            internal List<string> conditions = new List<string>();
            internal List<string> conditionLabels = new List<string>();

            internal ConditionalCallInstruction(int row, int block, CallMode mode) : base(row, block, InstructionKind.Control)
            {
                this.mode = mode;
            }
        }

        /// <summary>
        /// Start of a subprogram, named by subName.
        /// </summary>
        internal class SubStartInstruction : Instruction
        {
            internal string subName = string.Empty;

            internal SubStartInstruction(int row, int block) : base(row, block, InstructionKind.Sub) { }
        }

        /// <summary>
        /// Jump to a block number (GOTO).
        /// </summary>
        internal class GotoInstruction : Instruction
        {
            internal int targetBlock;

            internal GotoInstruction(int row, int block, int target) : base(row, block, InstructionKind.Goto)
            {
                targetBlock = target;
            }
        }

        /// <summary>
        /// Tool call by number.
        /// </summary>
        internal class ToolCallInstruction : Instruction
        {
            internal int number;

            internal ToolCallInstruction(int row, int block, int number) : base(row, block, InstructionKind.ToolCall)
            {
                this.number = number;
            }
        }

        /// <summary>
        /// Feed, spindle speed and feed mode.
        /// </summary>
        internal class SpindleInstruction : Instruction
        {
            internal enum FeedMode { Unchanged, Normal, Inverted }
            internal ValueExpression feed;
            internal ValueExpression speed;
            internal ValueExpression third;
            internal FeedMode mode;

            internal SpindleInstruction(int row, int block, ValueExpression feed, ValueExpression speed, ValueExpression third, FeedMode mode)
                : base(row, block, InstructionKind.Spindle)
            {
                this.feed = feed;
                this.speed = speed;
                this.third = third;
                this.mode = mode;
            }
        }

        /// <summary>
        /// Assignment of a #variable, by value or expression.
        /// </summary>
        internal class AssignmentInstruction : Instruction
        {
            internal string variableName = string.Empty;
            internal double variableValue = double.NaN;
            internal string expression = string.Empty;

            internal AssignmentInstruction(int row, int block) : base(row, block, InstructionKind.SetVar) { }
        }
    }
}
