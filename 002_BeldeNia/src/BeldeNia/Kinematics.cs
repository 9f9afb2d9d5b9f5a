/*
 * Holds a machine's kinematic model: the elements with their parts, the directions (Rot) and
 * origins (Ori) of the two rotary axes, and which linear axes move the table.
 */
using System.Collections.Generic;

namespace BeldeNia
{
    public class Kinematics
    {
        public List<ncKinElement> Elements = new List<ncKinElement>();

        public ncCoord[] Rot;
        public ncCoord[] Ori;

        public bool TableX;
        public bool TableY;
        public bool TableZ;
    }
}
