/*
 * Holds a tool of a tool database: its call number, colour and kind, and how it is drawn: a
 * point, an STL model, or cutter and shaft profiles built from its parameters (x = radius,
 * y = height from the tool tip along the tool axis), with an optional holder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace BeldeNia
{
    public class ncTool
    {
        // PROBE is a point (no solid), LATHE is drawn from an STL model, the others from profiles
        public enum ToolType { PROBE, LATHE, ENDMILL, BALLNOSE, CHAMFER, CONE, EMERALD, EMERALDCHAMFER, ENGRAVING, LENSCUTTER }

        // direction of the tool axis: along X, -X, Y, -Y, Z or -Z
        public enum ToolAxis { kTAX, kTAXN, kTAY, kTAYN, kTAZ, kTAZN }

        public string Name;
        // call number; -1 for none
        public int Nb;

        [XmlIgnore]
        public Color Color;

        // the colour as ARGB, for saving
        public int ColorArgb { get { return Color.ToArgb(); } set { Color = Color.FromArgb(value); } }

        public ToolType Type = ToolType.PROBE;
        public ToolAxis Axis = ToolAxis.kTAZ;
        // the profile's numeric constructor arguments, in their order (HeightComp and MountAngle apart)
        public List<double> Parameters = new List<double>();
        // height of the holder above the tool tip, and turn of the tool about its axis
        public double HeightComp;
        public double MountAngle;
        public string StlFileName = string.Empty;
        public List<ncProfile> CutterGeo = new List<ncProfile>();
        public List<ncProfile> ShaftGeo = new List<ncProfile>();
        public ncHolder Holder;

        public ncTool() { }

        /// <summary>
        /// A point tool.
        /// </summary>
        public ncTool(string name, int nb, Color color)
        {
            Name = name;
            Nb = nb;
            Color = color;
        }

        /// <summary>
        /// A tool drawn from an STL model.
        /// </summary>
        public ncTool(string name, int nb, Color color, double heightComp, double mountAngle, string stlFileName)
            : this(name, nb, color)
        {
            Type = ToolType.LATHE;
            HeightComp = heightComp;
            MountAngle = mountAngle;
            StlFileName = stlFileName;
        }

        /// <summary>
        /// A milling cutter. From the tip: a flat bottom of radius flatRadius, a corner arc of
        /// radius cornerRadius (cut at the cutter's radius), a side out to the diameter at
        /// taperAngle from the axis (0: straight out), the cut up to cuttingLength; then the neck
        /// up to neckLength, widening towards the shaft at neckAngle from the axis (0: straight),
        /// and the shaft of shaftDiameter up to shaftLength. Angles in degrees.
        /// </summary>
        public ncTool(string name, int nb, Color color, double heightComp, double mountAngle, double cuttingLength, double neckLength,
            double diameter, double flatRadius, double cornerRadius, double taperAngle, double neckAngle,
            double shaftDiameter, double shaftLength, ncHolder holder = null)
            : this(name, nb, color)
        {
            Type = ToolType.ENDMILL;
            Parameters = new List<double> { cuttingLength, neckLength, diameter, flatRadius, cornerRadius,
                taperAngle, neckAngle, shaftDiameter, shaftLength };
            HeightComp = heightComp;
            MountAngle = mountAngle;
            Holder = holder;

            double r = diameter / 2, e = Math.Min(flatRadius, r), rs = shaftDiameter / 2;
            CutterGeo.Add(ProfilePoint(ncProfile.ProfileType.MoveTo, 0, 0));
            CutterGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, e, 0));
            if (cornerRadius > 0 && e < r)
            {
                double x = Math.Min(e + cornerRadius, r);
                CutterGeo.Add(new ncProfile(ncProfile.ProfileType.ArcCounterClockwiseTo,
                    new ncCoord2d(x, cornerRadius - Math.Sqrt(cornerRadius * cornerRadius - (x - e) * (x - e))), new ncCoord2d(e, cornerRadius)));
            }
            ncCoord2d last = CutterGeo.Last().Start;
            if (last.X < r)
                CutterGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, r, last.Y + (taperAngle > 0 ? (r - last.X) / Math.Tan(taperAngle * Math.PI / 180) : 0)));
            CutterGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, r, cuttingLength));
            CutterGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, 0, cuttingLength));

            double t = Math.Tan(neckAngle * Math.PI / 180);
            double yn = t > 0 ? Math.Min(neckLength, cuttingLength + Math.Abs(rs - r) / t) : neckLength;
            ShaftGeo.Add(ProfilePoint(ncProfile.ProfileType.MoveTo, 0, cuttingLength));
            ShaftGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, r, cuttingLength));
            ShaftGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, r + Math.Sign(rs - r) * (yn - cuttingLength) * t, yn));
            ShaftGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, rs, yn));
            ShaftGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, rs, shaftLength));
            ShaftGeo.Add(ProfilePoint(ncProfile.ProfileType.LineTo, 0, shaftLength));
        }

        private static ncProfile ProfilePoint(ncProfile.ProfileType type, double x, double y)
        {
            return new ncProfile(type, new ncCoord2d(x, y), null);
        }

        public ncTool Clone()
        {
            ncTool clone = (ncTool)MemberwiseClone();
            clone.Parameters = Parameters.ToList();
            clone.CutterGeo = CutterGeo.ToList();
            clone.ShaftGeo = ShaftGeo.ToList();
            clone.Holder = Holder?.Clone();
            return clone;
        }
    }
}
