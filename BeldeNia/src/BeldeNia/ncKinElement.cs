/*
 * Holds one kinematic element's motion type, tool flag and display part, and copies elements.
 */
using System.Drawing;

namespace BeldeNia
{
    public class ncKinElement
    {
        public bool IsTool;

        public enum ElementType
        {
            Origin, AxisX, AxisY, AxisZ, PlaneXY, PlaneXZ, PlaneYZ, AllAxes, Rotation1, Rotation2
        }
        public ElementType Type;

        public ncPart Part;

        public ncKinElement() { }
        /// <summary>
        /// Only this constructor builds Part, from the file; the empty one leaves defaults.
        /// </summary>
        public ncKinElement(string filename, Color color, ElementType type, bool istool = false, bool transparent = false, ncPartPos pos = null)
        {
            Type = type;
            IsTool = istool;
            Part = new ncPart(filename, color, transparent, pos);
        }

        public ncKinElement Clone()
        {
            // The part is copied too; no file is reloaded.
            ncKinElement clone = (ncKinElement)MemberwiseClone();
            clone.Part = Part.Clone();
            return clone;
        }
    }
}
