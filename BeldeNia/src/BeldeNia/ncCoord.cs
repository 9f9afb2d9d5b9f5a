/*
 * Holds a point or vector in space (X, Y, Z): positions, axis directions, angles and scales.
 */
namespace BeldeNia
{
    public class ncCoord
    {
        public double X;
        public double Y;
        public double Z;

        public ncCoord() { }

        public ncCoord(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public ncCoord Clone()
        {
            return (ncCoord)MemberwiseClone();
        }
    }
}
