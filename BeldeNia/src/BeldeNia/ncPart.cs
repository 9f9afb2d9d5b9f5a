/*
 * Holds one 3D part: its STL file name, colour, transparency and position. The view loads the
 * model from the file.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace BeldeNia
{
    public class ncPart
    {
        public string StlFileName;

        [XmlIgnore]
        public Color Color;

        // the colour as ARGB, for saving
        public int ColorArgb { get { return Color.ToArgb(); } set { Color = Color.FromArgb(value); } }

        public bool Transparent;

        public ncPartPos Position = new ncPartPos();

        public ncPart() { }

        /// <summary>
        /// Without a position the part keeps the default one.
        /// </summary>
        public ncPart(string filename, Color color, bool transparent, ncPartPos pos)
        {
            StlFileName = filename;
            Color = color;
            Transparent = transparent;
            if (pos != null)
                Position = pos;
        }

        public ncPart Clone()
        {
            ncPart clone = (ncPart)MemberwiseClone();
            clone.Position = Position.Clone();
            return clone;
        }
    }
}
