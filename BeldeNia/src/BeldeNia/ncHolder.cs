/*
 * Holds a tool holder: an STL model, or a parametric holder drawn from its profile (nose, flange
 * and spindle taper). It sits on the tool at the tool's HeightComp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace BeldeNia
{
    public class ncHolder
    {
        public enum HolderType { PARAMETRIC, STL }
        public HolderType Type;

        [XmlIgnore]
        public Color Color;

        // the colour as ARGB, for saving
        public int ColorArgb { get { return Color.ToArgb(); } set { Color = Color.FromArgb(value); } }

        // STL holder: its height compensation and model file
        public double HeightComp;
        public string StlFileName = string.Empty;

        // parametric holder: D1, D2, D3, D4, F1, F2, TAPPER as given to the constructor
        public List<double> Parameters = new List<double>();
        // profile (x = radius, y = height above the holder's base)
        public List<ncProfile> HolderGeo = new List<ncProfile>();

        public ncHolder() { }

        public ncHolder(Color color, double heightComp, string stlFileName)
        {
            Type = HolderType.STL;
            Color = color;
            HeightComp = heightComp;
            StlFileName = stlFileName;
        }

        /// <summary>
        /// A parametric holder: a nose of diameter d1 and length f1, a flange of diameter d2 and
        /// height f2, then the spindle taper from diameter d3 to d4 at the half angle tapper
        /// (degrees).
        /// </summary>
        public ncHolder(Color color, double d1, double d2, double d3, double d4, double f1, double f2, double tapper)
        {
            Type = HolderType.PARAMETRIC;
            Color = color;
            Parameters = new List<double> { d1, d2, d3, d4, f1, f2, tapper };
            double top = f1 + f2 + (d3 - d4) / 2 / Math.Tan(tapper * Math.PI / 180);
            HolderGeo = new List<ncProfile>
            {
                new ncProfile(ncProfile.ProfileType.MoveTo, new ncCoord2d(0, 0), null),
                new ncProfile(ncProfile.ProfileType.LineTo, new ncCoord2d(d1 / 2, 0), null),
                new ncProfile(ncProfile.ProfileType.LineTo, new ncCoord2d(d1 / 2, f1), null),
                new ncProfile(ncProfile.ProfileType.LineTo, new ncCoord2d(d2 / 2, f1), null),
                new ncProfile(ncProfile.ProfileType.LineTo, new ncCoord2d(d2 / 2, f1 + f2), null),
                new ncProfile(ncProfile.ProfileType.LineTo, new ncCoord2d(d3 / 2, f1 + f2), null),
                new ncProfile(ncProfile.ProfileType.LineTo, new ncCoord2d(d4 / 2, top), null),
                new ncProfile(ncProfile.ProfileType.LineTo, new ncCoord2d(0, top), null)
            };
        }

        public ncHolder Clone()
        {
            ncHolder clone = (ncHolder)MemberwiseClone();
            clone.Parameters = Parameters.ToList();
            clone.HolderGeo = HolderGeo.ToList();
            return clone;
        }
    }
}
