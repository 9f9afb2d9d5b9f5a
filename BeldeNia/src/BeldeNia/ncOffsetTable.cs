/*
 * Holds one work offset table (G54 and the like): its name, whether it is shown, and its linear
 * (XYZ) and rotary (ABC) offsets.
 */
namespace BeldeNia
{
    public class ncOffsetTable
    {
        public string Name;
        public bool Active;
        public ncCoord XYZ = new ncCoord(0.0, 0.0, 0.0);
        public ncCoord ABC = new ncCoord(0.0, 0.0, 0.0);

        public ncOffsetTable() { }

        public ncOffsetTable(string name)
        {
            Name = name;
        }

        public ncOffsetTable Clone()
        {
            ncOffsetTable clone = (ncOffsetTable)MemberwiseClone();
            clone.XYZ = XYZ.Clone();
            clone.ABC = ABC.Clone();
            return clone;
        }
    }
}
