/*
 * Holds how a 3D part is placed: scale, rotation (degrees), translation, and per axis whether the
 * model is first moved so that its minimum, maximum or middle lies on zero.
 */
namespace BeldeNia
{
    public class ncPartPos
    {
        public enum CenteringType { TurnOff, MinModel, MaxModel, Both }

        public ncCoord Scale = new ncCoord(1.0, 1.0, 1.0);
        public ncCoord Rotation = new ncCoord(0.0, 0.0, 0.0);
        public ncCoord Translation = new ncCoord(0.0, 0.0, 0.0);

        public CenteringType CenteringTypeX;
        public CenteringType CenteringTypeY;
        public CenteringType CenteringTypeZ;

        public ncPartPos Clone()
        {
            ncPartPos clone = (ncPartPos)MemberwiseClone();
            clone.Scale = Scale.Clone();
            clone.Rotation = Rotation.Clone();
            clone.Translation = Translation.Clone();
            return clone;
        }
    }
}
