/*
 * Holds a point in a plane (X, Y), used by the profiles of tools and stock outlines.
 */
namespace BeldeNia
{
    public class ncCoord2d
    {
        public double X;
        public double Y;

        public ncCoord2d() { }

        public ncCoord2d(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
