/*
 * Holds a machine's kinematic model: the elements with their parts, the directions (Rot) and
 * origins (Ori) of the two rotary axes, and which linear axes move the table. Without a wizard
 * the rotary axes turn about Z and Y through the origin.
 */
using System.Collections.Generic;
using System.Linq;

namespace BeldeNia
{
    public class Kinematics
    {
        public List<ncKinElement> Elements = new List<ncKinElement>();

        public ncCoord[] Rot = { new ncCoord(0.0, 0.0, 1.0), new ncCoord(0.0, 1.0, 0.0) };
        public ncCoord[] Ori = { new ncCoord(0.0, 0.0, 0.0), new ncCoord(0.0, 0.0, 0.0) };

        public bool TableX;
        public bool TableY;
        public bool TableZ;

        public Kinematics Clone()
        {
            Kinematics clone = (Kinematics)MemberwiseClone();
            clone.Elements = Elements.Select(x => x.Clone()).ToList();
            clone.Rot = Rot.Select(x => x.Clone()).ToArray();
            clone.Ori = Ori.Select(x => x.Clone()).ToArray();
            return clone;
        }
    }
}
