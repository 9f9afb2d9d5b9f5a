/*
 * Holds one tool move. For now only the modes that a machine definition names.
 */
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
    }
}
