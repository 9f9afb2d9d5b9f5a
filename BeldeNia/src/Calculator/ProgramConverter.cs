/*
 * Runs the program model that the parser (Calculator.ProgramParser) builds with a machine's
 * definition and gives the tool moves: the modal state (positions, modes, offsets, scale and
 * rotation, feed, tool, bevel angles) and the program flow (calls, returns, jumps, conditions,
 * loops, variables) as the instructions set them. Angles of the moves are in radians.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BeldeNia;

namespace Calculator
{
    internal partial class ProgramConverter
    {
        // loops, backward jumps and call repetitions, and nested calls, stay below these
        const int MaxLoops = 100000, MaxDepth = 100;

        readonly ncMachineDef def;
        readonly Kinematics kin;
        readonly Action<int> progress;
        readonly ExpressionEvaluator evaluator = new ExpressionEvaluator(Math.PI / 180.0);
        readonly Dictionary<string, double> vars = new Dictionary<string, double>();
        readonly List<ncMove> moves = new List<ncMove>();
        readonly double[] xyzFactor, ijkFactor, angFactor;
        TreeNode<Scope> root;

        /// <summary>
        /// The stock: the definition's default one with the dimensions that the program gives.
        /// </summary>
        internal ncStock Stock;

        // tool position in machine (pos, ang) and in program coordinates (prog, progAng)
        double[] pos, ang = new double[3], prog, progAng = new double[3];
        bool relXYZ, relIJK, relRot, inverseFeed, retractToR, drilling;
        ncMove.MoveType motion = ncMove.MoveType.Rapid;
        ncMove.WorkingPlane plane = ncMove.WorkingPlane.XY;
        ncMove.MaterialSide side = ncMove.MaterialSide.None;
        double feed;
        int tool;
        double[] home, homeAng = new double[3];
        // offsets of the selected table, G52 and G92 (linear and rotary); scale and rotation about their centres
        double[] table = new double[3], local = new double[3], shift = new double[3];
        double[] tableAng = new double[3], localAng = new double[3], shiftAng = new double[3];
        double[] scale = { 1, 1, 1 }, scaleCenter = new double[3], rotCenter = new double[3], rotAxis = { 0, 0, 1 };
        double rotation;
        // drilling cycle: initial level, R level and bottom, in program coordinates
        double drillStart, drillR, drillZ;
        // bevel head angles, the one-shot mode of the next move, and the direction across the path at the last move's end
        BevelAngles bevel = new BevelAngles();
        BevelAngles.AngleMode once;
        double across = double.NaN;
        // program flow: loops done, subprograms running, block of a pending GOTO (-1: none), M99 and end
        int loops, calls, jump = -1, percent;
        bool returning, ended;

        /// <summary>
        /// A converter for a machine definition; progress is called for each instruction run with the
        /// percentage of the main program done. With the machine's kinematics, the tool directions of
        /// CL data become the rotary angles.
        /// </summary>
        internal ProgramConverter(ncMachineDef def, Action<int> progress = null, Kinematics kin = null)
        {
            this.def = def;
            this.kin = kin;
            this.progress = progress;
            xyzFactor = new[] { def.ConversionFactorX, def.ConversionFactorY, def.ConversionFactorZ };
            ijkFactor = new[] { def.ConversionFactorI, def.ConversionFactorJ, def.ConversionFactorK };
            double f = def.ConversionFactorAngle * Math.PI / 180.0;
            angFactor = new[] { f, f, f };
            pos = Arr(def.HomePosXYZ);
            home = Arr(def.HomePosXYZ);
            relXYZ = def.XYZRelative;
            relIJK = def.IJKType == ncMove.ArcType.Relative;
            Stock = def.DefaultStock.Clone();
            SelectTable(def.OffsetTables.FindIndex(x => x.Active));
            foreach (ncVar v in def.Vars)
                vars[v.Name] = Eval(v.Value);
        }

        /// <summary>
        /// Runs the program from its main scope and gives its moves, with their cumulative times.
        /// </summary>
        internal List<ncMove> Convert(ProgramModel program)
        {
            root = program.Scopes;
            Run(root, 0);
            double total = moves.Sum(x => x.MoveTime), time = 0;
            foreach (ncMove m in moves)
            {
                time += m.MoveTime;
                m.ProgressTime = time;
                m.Progress = total > 0 ? time / total * 100.0 : 0;
            }
            return moves;
        }

        #region Program flow
        void Run(TreeNode<Scope> scope, int depth)
        {
            List<Instruction> links = scope.Data().links;
            if (depth > MaxDepth)
                return;
            for (int i = 0; i < links.Count && !ended && !returning; i++)
            {
                if (scope == root)
                    percent = i * 100 / links.Count;
                progress?.Invoke(percent);
                Execute(links, i, depth);
                if (jump >= 0)
                {
                    int k = links.FindIndex(x => x.block == jump);
                    if (k < 0)
                        return;
                    jump = -1;
                    if (k > i || Loop())
                        i = k - 1;
                }
            }
        }

        void Execute(List<Instruction> links, int i, int depth)
        {
            Instruction ins = links[i];
            switch (ins.kind)
            {
                case Instruction.InstructionKind.Move: Move((MotionInstruction)ins); break;
                case Instruction.InstructionKind.Home: Home((HomeInstruction)ins); break;
                case Instruction.InstructionKind.Reference: Reference((ZeroShiftInstruction)ins); break;
                case Instruction.InstructionKind.WorkOffset:
                    LocalOffsetInstruction wo = (LocalOffsetInstruction)ins;
                    local = Target(wo.localShift, local, false, xyzFactor);
                    localAng = Target(wo.localAngle, localAng, false, angFactor);
                    Sync();
                    break;
                case Instruction.InstructionKind.OffsetSelect: SelectTable(((OffsetSelectInstruction)ins).offsetIndex); break;
                case Instruction.InstructionKind.Scale:
                    ScaleInstruction sc = (ScaleInstruction)ins;
                    // without factors (G50) the scale is 1
                    scale = Target(sc.scaleFactor, new double[] { 1, 1, 1 }, false, new double[] { 1, 1, 1 });
                    scaleCenter = Target(sc.scaleCenter, prog, false, xyzFactor);
                    Sync();
                    break;
                case Instruction.InstructionKind.Rotation:
                    RotationInstruction ro = (RotationInstruction)ins;
                    double angle = Value(ro.rotationAngle) * angFactor[0];
                    // without an angle (G69) there is no rotation
                    rotation = double.IsNaN(angle) ? 0 : angle;
                    rotCenter = Target(ro.rotationCenter, prog, false, xyzFactor);
                    rotAxis = Normal(plane);
                    Sync();
                    break;
                case Instruction.InstructionKind.StockDim:
                    StockDimInstruction wa = (StockDimInstruction)ins;
                    Stock.Min = C3(Target(wa.stockMin, Arr(Stock.Min), false, xyzFactor));
                    Stock.Max = C3(Target(wa.stockMax, Arr(Stock.Max), false, xyzFactor));
                    if (Stock.Type == ncStock.StockType.None)
                        Stock.Type = ncStock.StockType.Block;
                    break;
                case Instruction.InstructionKind.Bevel:
                    BevelInstruction be = (BevelInstruction)ins;
                    if (!double.IsNaN(be.angleA))
                        bevel.angleA = be.angleA * angFactor[0];
                    if (!double.IsNaN(be.angleB))
                        bevel.angleB = be.angleB * angFactor[0];
                    SetBevelMode(be.angleMode);
                    break;
                case Instruction.InstructionKind.BevelSequence: BevelSequence((BevelSequenceInstruction)ins, depth); break;
                case Instruction.InstructionKind.Call:
                    CallInstruction call = (CallInstruction)ins;
                    TreeNode<Scope> sub = Find(call.subName);
                    for (int n = (int)Value(call.count); n > 0 && sub != null && !ended && jump < 0 && Loop(); n--)
                        Call(sub, depth);
                    break;
                case Instruction.InstructionKind.Control: Control(links, i, depth); break;
                case Instruction.InstructionKind.SubEnd:
                    if (calls > 0)
                        returning = true;
                    else
                        ended = true;
                    break;
                case Instruction.InstructionKind.Goto: jump = ((GotoInstruction)ins).targetBlock; break;
                case Instruction.InstructionKind.ToolCall: tool = ((ToolCallInstruction)ins).number; break;
                case Instruction.InstructionKind.Spindle:
                    SpindleInstruction sp = (SpindleInstruction)ins;
                    // the spindle speed has no member in the moves
                    if (!double.IsNaN(Value(sp.feed)))
                        feed = Value(sp.feed) * def.ConversionFactorF;
                    if (sp.mode != SpindleInstruction.FeedMode.Unchanged)
                        inverseFeed = sp.mode == SpindleInstruction.FeedMode.Inverted;
                    break;
                case Instruction.InstructionKind.SetVar:
                    AssignmentInstruction set = (AssignmentInstruction)ins;
                    vars[set.variableName] = set.expression != string.Empty ? Eval(set.expression) : set.variableValue;
                    break;
                case Instruction.InstructionKind.MatSideNone: side = ncMove.MaterialSide.None; break;
                case Instruction.InstructionKind.MatSideLeft: side = ncMove.MaterialSide.Left; break;
                case Instruction.InstructionKind.MatSideRight: side = ncMove.MaterialSide.Right; break;
                case Instruction.InstructionKind.SetXYZAbsolute: relXYZ = false; break;
                case Instruction.InstructionKind.SetXYZRelative: relXYZ = true; break;
                case Instruction.InstructionKind.SetIJKAbsolute: relIJK = false; break;
                case Instruction.InstructionKind.SetIJKRelative: relIJK = true; break;
                case Instruction.InstructionKind.SetRotAbsolute: relRot = false; break;
                case Instruction.InstructionKind.SetRotRelative: relRot = true; break;
                case Instruction.InstructionKind.SetWorkingPlaneXY: plane = ncMove.WorkingPlane.XY; break;
                case Instruction.InstructionKind.SetWorkingPlaneXZ: plane = ncMove.WorkingPlane.XZ; break;
                case Instruction.InstructionKind.SetWorkingPlaneYZ: plane = ncMove.WorkingPlane.YZ; break;
                case Instruction.InstructionKind.DrillCycleReset: drilling = false; break;
                case Instruction.InstructionKind.DrillCycleRetractionIni: retractToR = false; break;
                case Instruction.InstructionKind.DrillCycleRetractionR: retractToR = true; break;
            }
        }

        // IF runs the scope of its first true condition (it holds the conditions of its ELSE IF and
        // ELSE too); WHILE runs its scope while its condition holds
        void Control(List<Instruction> links, int i, int depth)
        {
            ConditionalCallInstruction ctl = links[i] as ConditionalCallInstruction;
            if (ctl?.mode == ConditionalCallInstruction.CallMode.While)
            {
                TreeNode<Scope> body = Find(ctl.conditionLabels.Last());
                while (!ended && !returning && jump < 0 && Eval(ctl.conditions[0]) != 0 && Loop())
                    Run(body, depth + 1);
            }
            else if (ctl?.mode == ConditionalCallInstruction.CallMode.If)
            {
                foreach (var branch in ctl.conditions.Zip(ctl.conditionLabels, (x, y) => new { x, y }))
                    if (Eval(branch.x) != 0)
                    {
                        Run(Find(branch.y), depth + 1);
                        return;
                    }
            }
        }

        // a bevel sequence runs its scope while the bevel angle A goes to the target along the moves
        void BevelSequence(BevelSequenceInstruction seq, int depth)
        {
            int first = moves.Count;
            double start = bevel.angleA, target = seq.targetAngleA * angFactor[0];
            Call(Find(seq.label), depth);
            double total = moves.Skip(first).Sum(x => x.Length), done = 0;
            Func<double> angle = () => start + (target - start) * (total > 0 ? done / total : 1);
            foreach (ncMove m in moves.Skip(first))
            {
                m.BevelStart.angleA = angle();
                done += m.Length;
                m.BevelEnd.angleA = angle();
            }
            bevel.angleA = target;
        }

        // runs a subprogram until its end or its return (M99)
        void Call(TreeNode<Scope> sub, int depth)
        {
            calls++;
            Run(sub, depth + 1);
            calls--;
            returning = false;
        }

        // counts a loop, a backward jump or a call; past the limit the program ends
        bool Loop() => !(ended |= ++loops > MaxLoops);

        // the scope of a subprogram or a control block by name (O0100 is called by P100)
        TreeNode<Scope> Find(string name)
        {
            var open = new Queue<TreeNode<Scope>>(new[] { root });
            while (open.Count > 0)
            {
                var node = open.Dequeue();
                if (node != root && node.Data().name.TrimStart('0') == name.TrimStart('0'))
                    return node;
                node.Children().ForEach(open.Enqueue);
            }
            return null;
        }

        // the value of an expression with the #variables in it
        double Eval(string expression)
        {
            foreach (var v in vars.OrderByDescending(x => x.Key.Length))
                expression = expression.Replace(v.Key, "[" + v.Value.ToString("0.##########", CultureInfo.InvariantCulture) + "]");
            return evaluator.Evaluate(expression);
        }

        double Value(ValueExpression v) => v.expression != string.Empty ? Eval(v.expression) : v.value;
        #endregion

        #region Modal state
        void SelectTable(int index)
        {
            if (index >= 0)
            {
                table = Arr(def.OffsetTables[index].XYZ);
                tableAng = Arr(def.OffsetTables[index].ABC).Select(x => x * Math.PI / 180.0).ToArray();
            }
            Sync();
        }

        // G92 sets the programmed position of the given axes; its reset drops the shift
        void Reference(ZeroShiftInstruction zs)
        {
            if (zs.reset)
            {
                shift = new double[3];
                shiftAng = new double[3];
            }
            else
            {
                double[] p = ToMachine(Target(zs.shiftOffset, prog, false, xyzFactor)), a = Target(zs.rot, progAng, false, angFactor);
                for (int k = 0; k < 3; k++)
                {
                    shift[k] += pos[k] - p[k];
                    shiftAng[k] += progAng[k] - a[k];
                }
            }
            Sync();
        }

        // the programmed position of the tool after the offsets, the scale or the rotation change
        void Sync()
        {
            prog = ToProgram(pos);
            for (int k = 0; k < 3; k++)
                progAng[k] = ang[k] - tableAng[k] - localAng[k] - shiftAng[k];
        }

        double[] ToMachine(double[] p)
        {
            double[] q = new double[3];
            for (int k = 0; k < 3; k++)
                q[k] = (p[k] - scaleCenter[k]) * scale[k] + scaleCenter[k] - rotCenter[k];
            q = Rotate(q, rotAxis, rotation);
            for (int k = 0; k < 3; k++)
                q[k] += rotCenter[k] + table[k] + local[k] + shift[k];
            return q;
        }

        double[] ToProgram(double[] m)
        {
            double[] q = new double[3];
            for (int k = 0; k < 3; k++)
                q[k] = m[k] - rotCenter[k] - table[k] - local[k] - shift[k];
            q = Rotate(q, rotAxis, -rotation);
            for (int k = 0; k < 3; k++)
                q[k] = (q[k] + rotCenter[k] - scaleCenter[k]) / scale[k] + scaleCenter[k];
            return q;
        }

        double[] ToMachineAngles(double[] a) => Enumerable.Range(0, 3).Select(k => a[k] + tableAng[k] + localAng[k] + shiftAng[k]).ToArray();

        void SetBevelMode(BevelAngles.AngleMode mode)
        {
            if (mode == BevelAngles.AngleMode.Begin)
                bevel.mode = BevelAngles.AngleMode.B;
            else if (mode == BevelAngles.AngleMode.End)
                bevel.mode = BevelAngles.AngleMode.None;
        }
        #endregion

        #region Moves
        void Move(MotionInstruction mi)
        {
            if (mi.moveType != ncMove.MoveType.Undefined)
                motion = mi.moveType;
            double[] endAng = ToMachineAngles(progAng = Target(mi.currentAngles, progAng, relRot, def.CoordDef == ncMove.CoordDefinition.DirVector ? new double[] { 1, 1, 1 } : angFactor));
            if (def.CoordDef == ncMove.CoordDefinition.DirVector && kin != null && Norm(progAng) > 0)
                endAng = DirectionAngles(Unit(progAng)) ?? endAng;
            if (mi.targetRotationEquipment != null)
            {
                if (mi.targetRotationEquipment.mode == BevelAngles.AngleMode.None)
                {
                    bevel.angleA = mi.targetRotationEquipment.angleA * angFactor[0];
                    bevel.angleB = mi.targetRotationEquipment.angleB * angFactor[0];
                }
                SetBevelMode(mi.targetRotationEquipment.mode);
                if (mi.targetRotationEquipment.mode == BevelAngles.AngleMode.ToNext || mi.targetRotationEquipment.mode == BevelAngles.AngleMode.ToPrevious)
                    once = mi.targetRotationEquipment.mode;
            }
            double time = mi.feedTime != null ? Value(mi.feedTime) : double.NaN;
            if (mi.drillingCycle)
                Drill(mi);
            else if (mi.machineCoordinates)
            {
                // machine coordinates: no offsets
                drilling = false;
                Emit(mi.rowNumber, motion, Target(mi.currentPosition, pos, false, xyzFactor), endAng, time);
                Sync();
            }
            else
            {
                drilling = false;
                double[] target = Target(mi.currentPosition, prog, relXYZ, xyzFactor);
                if (motion == ncMove.MoveType.Rapid || motion == ncMove.MoveType.Linear)
                {
                    Emit(mi.rowNumber, motion, ToMachine(target), endAng, time);
                    prog = target;
                }
                else
                    Arc(mi, target, endAng, time);
            }
        }

        // The rotary angles that turn the tool (Z) into the direction d by the forward kinematics of
        // MoveUtilities.PolygonizeFiveAxis: d = Rotate(Rotate(Z, inner, angle), outer, angle), each axis
        // signed so that the angle turns it right-handed. Of the two solutions, the one nearest the last
        // angles; null without rotary axes.
        double[] DirectionAngles(double[] d)
        {
            double[] n = Unit(Arr(kin.Rot[0])), f = Unit(Arr(kin.Rot[1])), z = { 0, 0, 1 }, o, i = null, best = null;
            int ko = 0, ki = 1;
            Func<double[], double> turn = r => Math.Abs(r[0] - ang[0]) + Math.Abs(r[1] - ang[1]);
            switch (def.Mode)
            {
                case ncMove.MachiningMode.FourAxisTable: o = Mul(n, -1); break;
                case ncMove.MachiningMode.FourAxisHead: o = n; break;
                case ncMove.MachiningMode.FiveAxisTableTable: o = Mul(n, -1); i = Mul(f, -1); break;
                case ncMove.MachiningMode.FiveAxisTableHead: o = Mul(n, -1); i = f; break;
                case ncMove.MachiningMode.FiveAxisHeadHead: o = f; i = n; ko = 1; ki = 0; break;
                default: return null;
            }
            foreach (int sign in new[] { 1, -1 })
            {
                double[] r = (double[])ang.Clone(), w = z;
                if (i != null)
                {
                    // the inner angle keeps the part of d along the outer axis: a cos + b sin = c
                    double t = Dot(i, z) * Dot(o, i), a = Dot(o, z) - t, b = Dot(o, Cross(i, z)), c = Dot(o, d) - t;
                    r[ki] = Near(Math.Atan2(b, a) + sign * Math.Acos(Math.Max(-1, Math.Min(1, c / Math.Sqrt(a * a + b * b)))), ang[ki]);
                    w = Rotate(z, i, r[ki]);
                }
                r[ko] = Near(Math.Atan2(Dot(o, Cross(w, d)), Dot(w, d) - Dot(o, w) * Dot(o, d)), ang[ko]);
                if (best == null || turn(r) < turn(best))
                    best = r;
            }
            return best;
        }

        // the angle a, within half a turn of the last angle l
        static double Near(double a, double l) => l + Math.IEEERemainder(a - l, 2 * Math.PI);

        void Arc(MotionInstruction mi, double[] end, double[] endAng, double time)
        {
            ncMove.MoveType type = motion;
            double[] n = Normal(plane), c;
            if (type == ncMove.MoveType.CircularAPT)
            {
                // CL data: absolute centre and the axis of the circle, which runs counterclockwise about it
                n = Unit(mi.arcVec == null ? new double[] { 0, 0, 1 } : new[] { mi.arcVec.X, mi.arcVec.Y, mi.arcVec.Z });
                c = Target(mi.arcCenter, prog, false, xyzFactor);
            }
            else
            {
                double[] pt = Target(mi.arcCenter, prog, relIJK, ijkFactor), other = Target(mi.arcCenter, prog, !relIJK, ijkFactor);
                if (def.IJKModeAutoDetect && Mismatch(other, end, n) < Mismatch(pt, end, n))
                    pt = other;
                double value = Value(mi.radius);
                double[] chord = InPlane(Sub(end, prog), n);
                double d = Norm(chord), offset = double.NaN;
                if (def.IJKType == ncMove.ArcType.ThreePoints)
                {
                    // centre of the circle through the start, the point I, J, K and the end
                    double[] a = InPlane(Sub(pt, prog), n), axb = Cross(a, chord);
                    double[] u = Cross(Sub(Mul(chord, Dot(a, a)), Mul(a, Dot(chord, chord))), axb);
                    c = Add(prog, Mul(u, 0.5 / Dot(axb, axb)));
                    type = Dot(axb, n) > 0 ? ncMove.MoveType.CircularCCW : ncMove.MoveType.CircularCW;
                }
                else if (def.IJKType == ncMove.ArcType.CenterAngle)
                {
                    // centre and swept angle: the end is the start turned about the centre
                    value *= angFactor[0];
                    c = pt;
                    double w = Dot(end, n);
                    end = Add(c, Rotate(Sub(prog, c), n, value));
                    end = Add(end, Mul(n, w - Dot(end, n)));
                    type = value >= 0 ? ncMove.MoveType.CircularCCW : ncMove.MoveType.CircularCW;
                }
                else
                {
                    if (def.IJKType == ncMove.ArcType.TargetAngle)
                    {
                        // end and swept angle
                        value *= angFactor[0];
                        type = value >= 0 ? ncMove.MoveType.CircularCCW : ncMove.MoveType.CircularCW;
                        offset = d / 2 / Math.Tan(value / 2);
                    }
                    else if (!double.IsNaN(value))
                    {
                        // radius: the centre on the left of the chord for a short counterclockwise arc
                        value *= def.ConversionFactorR;
                        offset = Math.Sqrt(Math.Max(0, value * value - d * d / 4)) * Math.Sign(value) * (type == ncMove.MoveType.CircularCCW ? 1 : -1);
                    }
                    c = double.IsNaN(offset) ? pt : Add(Add(prog, Mul(chord, 0.5)), Mul(Cross(n, chord), offset / d));
                }
            }
            // the centre in the plane of the start
            c = Add(c, Mul(n, Dot(Sub(prog, c), n)));
            ncMove m = Emit(mi.rowNumber, type, ToMachine(end), endAng, time, ToMachine(c), Rotate(n, rotAxis, rotation));
            if (type == ncMove.MoveType.CircularAPT)
            {
                m.WorkPlane = ncMove.WorkingPlane.RKIN;
                m.PlaneNormal = C3(n);
            }
            prog = end;
        }

        // how far a centre is from being as far from the end as from the start
        double Mismatch(double[] c, double[] end, double[] n) => Math.Abs(Norm(InPlane(Sub(prog, c), n)) - Norm(InPlane(Sub(end, c), n)));

        // a drilling cycle at each hole: rapid above it, rapid to R, feed to the bottom, rapid back to R or the initial level
        void Drill(MotionInstruction mi)
        {
            if (!drilling)
                drillStart = drillR = drillZ = prog[2];
            drilling = true;
            double r = mi.drillingParameters == null ? double.NaN : Value(mi.drillingParameters.retractionPoint) * xyzFactor[2];
            double z = Get(mi.currentPosition, 2, xyzFactor[2]);
            double reps = mi.drillingParameters == null || double.IsNaN(Value(mi.drillingParameters.repetitions)) ? 1 : Value(mi.drillingParameters.repetitions);
            if (!double.IsNaN(r))
                drillR = relXYZ ? drillStart + r : r;
            if (!double.IsNaN(z))
                drillZ = relXYZ ? drillR + z : z;
            Point3 hole = mi.currentPosition.Duplicate();
            hole.Z = double.NaN;
            hole.zExpression = string.Empty;
            for (int n = 0; n < reps; n++)
            {
                double[] p = Target(hole, prog, relXYZ, xyzFactor);
                foreach (var step in new[] { new { z = prog[2], t = ncMove.MoveType.Rapid }, new { z = drillR, t = ncMove.MoveType.Rapid },
                    new { z = drillZ, t = ncMove.MoveType.Linear }, new { z = retractToR ? drillR : drillStart, t = ncMove.MoveType.Rapid } })
                {
                    p[2] = step.z;
                    Emit(mi.rowNumber, step.t, ToMachine(p), ang);
                    prog = (double[])p.Clone();
                }
            }
        }

        // set home, go home, or go home through a point (only the given axes)
        void Home(HomeInstruction hi)
        {
            if (hi.homeKind == HomeInstruction.HomeKind.Current)
            {
                home = (double[])pos.Clone();
                homeAng = (double[])ang.Clone();
                return;
            }
            double[] end = home, endAng = homeAng;
            if (hi.homeKind == HomeInstruction.HomeKind.ByPoint)
            {
                double[] p = Target(hi.position, prog, relXYZ, xyzFactor), a = Target(hi.rot, progAng, relRot, angFactor);
                Emit(hi.rowNumber, ncMove.MoveType.Rapid, ToMachine(p), ToMachineAngles(a));
                end = Enumerable.Range(0, 3).Select(k => double.IsNaN(Get(hi.position, k, 1)) ? pos[k] : home[k]).ToArray();
                endAng = Enumerable.Range(0, 3).Select(k => double.IsNaN(Get(hi.rot, k, 1)) ? ang[k] : homeAng[k]).ToArray();
            }
            Emit(hi.rowNumber, ncMove.MoveType.Rapid, (double[])end.Clone(), (double[])endAng.Clone());
            Sync();
        }

        // adds a move from the current position; an arc has a centre and the normal of its plane
        ncMove Emit(int row, ncMove.MoveType type, double[] end, double[] endAng, double time = double.NaN, double[] centre = null, double[] n = null)
        {
            ncMove m = new ncMove
            {
                Line = row, Type = type, P0 = C3(pos), P = C3(end), A0 = C3(ang), A = C3(endAng), ToolNb = tool,
                WorkPlane = plane, MatSide = side, Mode = def.Mode, MoveGuid = Guid.NewGuid().ToString(),
                Length = Norm(Sub(end, pos))
            };
            // directions across the path (left of it, in XY) at the start and the end, for the bevel head
            double[] move = Sub(end, pos);
            double t0 = Math.Atan2(move[1], move[0]) + Math.PI / 2, t1 = t0;
            bool along = Math.Abs(move[0]) + Math.Abs(move[1]) > 1e-9;
            if (centre != null)
            {
                double[] a = InPlane(Sub(pos, centre), n), b = InPlane(Sub(end, centre), n);
                double sweep = Math.Atan2(Dot(n, Cross(a, b)), Dot(a, b)) * (type == ncMove.MoveType.CircularCW ? -1 : 1);
                if (sweep < 1e-6)
                    sweep += 2 * Math.PI;
                m.C = C3(centre);
                m.R = Norm(a);
                m.Length = Math.Sqrt(m.R * m.R * sweep * sweep + Math.Pow(Dot(move, n), 2));
                double turn = type == ncMove.MoveType.CircularCW ? 0 : Math.PI;
                t0 = Math.Atan2(a[1], a[0]) + turn;
                t1 = Math.Atan2(b[1], b[0]) + turn;
                along = m.R > 1e-9;
            }
            // a move to the next one turns the head across this path; tangent tracking keeps it across the path
            ncMove last = moves.LastOrDefault();
            if (along && last?.BevelEnd.mode == BevelAngles.AngleMode.ToNext)
                last.BevelEnd.angleB = bevel.angleB = t0;
            m.BevelStart = bevel.Clone();
            if (bevel.mode == BevelAngles.AngleMode.B && along)
            {
                m.BevelStart.angleB = t0;
                bevel.angleB = t1;
            }
            // a move from the previous one keeps the head across that path
            if (once == BevelAngles.AngleMode.ToPrevious && !double.IsNaN(across))
                m.BevelStart.angleB = bevel.angleB = across;
            m.BevelEnd = bevel.Clone();
            if (once != BevelAngles.AngleMode.None)
                m.BevelEnd.mode = once;
            once = BevelAngles.AngleMode.None;
            if (along)
                across = t1;
            if (!double.IsNaN(time))
            {
                m.MoveTime = time;
                m.F = time > 0 ? m.Length / time : 0;
            }
            else if (inverseFeed && type != ncMove.MoveType.Rapid)
            {
                m.MoveTime = feed > 0 ? 1 / feed : 0;
                m.F = m.Length * feed;
            }
            else
            {
                m.F = type == ncMove.MoveType.Rapid ? def.RapidFeed : feed;
                m.MoveTime = m.F > 0 ? m.Length / m.F : 0;
            }
            moves.Add(m);
            pos = end;
            ang = endAng;
            return m;
        }
        #endregion

        #region Values and vectors
        // the programmed axes of a point from a position, incremental or absolute, times the factors
        double[] Target(Point3 p, double[] from, bool relative, double[] factor)
        {
            double[] t = (double[])from.Clone();
            bool[] rel = { p.isReferenceRelativeX, p.isReferenceRelativeY, p.isReferenceRelativeZ };
            for (int k = 0; k < 3; k++)
            {
                double v = Get(p, k, factor[k]);
                if (!double.IsNaN(v))
                    t[k] = relative || rel[k] ? t[k] + v : v;
            }
            return t;
        }

        // the value of an axis of a point (NaN when not programmed), times a factor
        double Get(Point3 p, int k, double factor)
        {
            string e = k == 0 ? p.xExpression : k == 1 ? p.yExpression : p.zExpression;
            return (e != string.Empty ? Eval(e) : k == 0 ? p.X : k == 1 ? p.Y : p.Z) * factor;
        }

        static double[] Normal(ncMove.WorkingPlane wp) =>
            wp == ncMove.WorkingPlane.XZ ? new double[] { 0, 1, 0 } : wp == ncMove.WorkingPlane.YZ ? new double[] { 1, 0, 0 } : new double[] { 0, 0, 1 };

        static double[] Arr(ncCoord c) => new[] { c.X, c.Y, c.Z };
        static ncCoord C3(double[] v) => new ncCoord(v[0], v[1], v[2]);
        static double[] Add(double[] a, double[] b) => new[] { a[0] + b[0], a[1] + b[1], a[2] + b[2] };
        static double[] Sub(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
        static double[] Mul(double[] a, double s) => new[] { a[0] * s, a[1] * s, a[2] * s };
        static double Dot(double[] a, double[] b) => a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        static double[] Cross(double[] a, double[] b) => new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        static double Norm(double[] a) => Math.Sqrt(Dot(a, a));
        static double[] Unit(double[] a) => Mul(a, 1 / Norm(a));
        static double[] InPlane(double[] a, double[] n) => Sub(a, Mul(n, Dot(a, n)));

        // a vector turned by an angle about a unit axis (right hand)
        static double[] Rotate(double[] v, double[] n, double angle) =>
            Add(Add(Mul(v, Math.Cos(angle)), Mul(Cross(n, v), Math.Sin(angle))), Mul(n, Dot(n, v) * (1 - Math.Cos(angle))));
        #endregion
    }
}
