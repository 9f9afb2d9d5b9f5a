/*
 * Holds one tool move: where it starts and ends, how it runs (type, plane, feed, tool, axis
 * angles) and its place in the program (line, length, time, progress). The converter makes the
 * moves of a program; MoveUtilities, the 3D view and the main window read them.
 */
using System.Drawing;
using Calculator;

namespace BeldeNia
{
    public partial class ncMove
    {
        // kind of machine: 3-axis mill (Standard) or lathe (ThreeAxis), 4 and 5 axes with the
        // rotary axes on the table and/or the head, bevel cutting
        public enum MachiningMode
        {
            Standard, ThreeAxis, FourAxisTable, FourAxisHead,
            FiveAxisTableTable, FiveAxisTableHead, FiveAxisHeadHead, Bevel
        }

        // how rotary positions are given: as axis angles, with tool centre point on the table,
        // or as a tool direction vector (CL data)
        public enum CoordDefinition { ABSOLUTE, TableTCP, DirVector }

        // how an arc is given: centre relative to the start or absolute, three points,
        // centre and angle, or target and angle
        public enum ArcType { Relative, Absolute, ThreePoints, CenterAngle, TargetAngle }

        // kind of move: undefined (modal or macro move), rapid, linear, arcs in the working plane
        // and APT circles of CL data
        public enum MoveType { Undefined, Rapid, Linear, CircularCW, CircularCCW, CircularAPT }

        // plane of the arcs: XY (G17), XZ (G18), YZ (G19), or any plane given by the normal PlaneNormal (RKIN)
        public enum WorkingPlane { XY, XZ, YZ, RKIN }

        // side of the path where the material is (no offset, left, right)
        public enum MaterialSide { None, Left, Right }

        // 0-based row of the editor that made the move
        public int Line;
        public MoveType Type = MoveType.Undefined;
        // start and end point
        public ncCoord P0 = new ncCoord(0, 0, 0);
        public ncCoord P = new ncCoord(0, 0, 0);
        // arc centre; NaN for a move that has no centre
        public ncCoord C = new ncCoord(double.NaN, double.NaN, double.NaN);
        // rotary axis angles (radians) at the start and end
        public ncCoord A0 = new ncCoord(0, 0, 0);
        public ncCoord A = new ncCoord(0, 0, 0);
        // arc radius
        public double R;
        // feed
        public double F;
        public int ToolNb;
        public WorkingPlane WorkPlane = WorkingPlane.XY;
        public MaterialSide MatSide = MaterialSide.None;
        public MachiningMode Mode;
        // path length and time of this move
        public double Length;
        public double MoveTime;
        // time from the program start to the end of this move, and that time as a percentage of
        // the whole program's time
        public double ProgressTime;
        public double Progress;
        // key of the move, set by the converter to a new Guid for each move it makes; empty for
        // the start position made from a machine definition
        public string MoveGuid = string.Empty;
        // colour of the move's tool (MoveUtilities.GetToolList)
        public Color Color;

        // normal of the arc's plane for RKIN arcs
        public ncCoord PlaneNormal = new ncCoord(0, 0, 1);
        // the move's own progress range: 0 and 1 for a whole move, a sub-range for a piece of it
        public double RangeStart = 0;
        public double RangeEnd = 1;
        // offset across the path, towards the material side, at the start and at the end
        public double SideOffsetStart;
        public double SideOffsetEnd;
        // bevel head angles at the start and at the end
        internal ProgramConverter.BevelAngles BevelStart = new ProgramConverter.BevelAngles();
        internal ProgramConverter.BevelAngles BevelEnd = new ProgramConverter.BevelAngles();
        // the move's points are those of the head's rotation centre, and the offset from the tool
        // point to that centre at zero angles (PolygonizeFiveAxis turns it with the head angles)
        public bool AtRotationCentre;
        public ncCoord RotationCentreOffset = new ncCoord(0, 0, 0);

        public ncMove() { }

        /// <summary>
        /// The start position of a program: at the definition's home position, in its mode.
        /// </summary>
        public ncMove(ncMachineDef def)
        {
            P0 = def.HomePosXYZ.Clone();
            P = def.HomePosXYZ.Clone();
            Mode = def.Mode;
        }

        public ncMove Clone()
        {
            ncMove clone = (ncMove)MemberwiseClone();
            clone.P0 = P0.Clone();
            clone.P = P.Clone();
            clone.C = C.Clone();
            clone.A0 = A0.Clone();
            clone.A = A.Clone();
            clone.PlaneNormal = PlaneNormal.Clone();
            clone.RotationCentreOffset = RotationCentreOffset.Clone();
            clone.BevelStart = BevelStart.Clone();
            clone.BevelEnd = BevelEnd.Clone();
            return clone;
        }
    }
}
