/*
 * Holds the raw stock: its shape and the Min and Max corners of its bounding box. None is a
 * machine without stock, and nothing is drawn for it.
 */
namespace BeldeNia
{
    public class ncStock
    {
        public enum StockType { None, Block, CylinderX, CylinderY, CylinderZ }
        public StockType Type;

        public ncCoord Min = new ncCoord(0.0, 0.0, 0.0);
        public ncCoord Max = new ncCoord(0.0, 0.0, 0.0);

        public ncStock() { }

        public ncStock(StockType type, double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
        {
            Type = type;
            Min = new ncCoord(minX, minY, minZ);
            Max = new ncCoord(maxX, maxY, maxZ);
        }

        public ncStock Clone()
        {
            return new ncStock(Type, Min.X, Min.Y, Min.Z, Max.X, Max.Y, Max.Z);
        }
    }
}
