/*
 * Holds a machine's definition: machining mode, coordinate and arc conventions, unit conversion
 * factors, home position, default stock, work offset tables, predefined variables and the
 * position of loaded parts.
 */
using System.Collections.Generic;
using System.Linq;

namespace BeldeNia
{
    public class ncMachineDef
    {
        public ncMove.MachiningMode Mode;
        public ncMove.CoordDefinition CoordDef;

        // arcs: how I, J, K are given, and whether absolute or relative is found from the values
        public ncMove.ArcType IJKType;
        public bool IJKModeAutoDetect = true;

        // XYZ words are incremental when a program starts
        public bool XYZRelative;

        // factors from program values to machine units
        public double ConversionFactorX = 1.0;
        public double ConversionFactorY = 1.0;
        public double ConversionFactorZ = 1.0;
        public double ConversionFactorI = 1.0;
        public double ConversionFactorJ = 1.0;
        public double ConversionFactorK = 1.0;
        public double ConversionFactorAngle = 1.0;
        public double ConversionFactorR = 1.0;
        public double ConversionFactorF = 1.0;

        // feed of rapid moves (units per minute), for their time
        public double RapidFeed = 10000.0;

        // angle in radians (a bevel machine sets 90 degrees)
        public double a;

        public ncCoord HomePosXYZ = new ncCoord(0.0, 0.0, 0.0);
        public ncStock DefaultStock = new ncStock();
        public List<ncOffsetTable> OffsetTables = new List<ncOffsetTable>();
        public List<ncVar> Vars = new List<ncVar>();
        public ncPartPos PartPositioning = new ncPartPos();

        public ncMachineDef Clone()
        {
            ncMachineDef clone = (ncMachineDef)MemberwiseClone();
            clone.HomePosXYZ = HomePosXYZ.Clone();
            clone.DefaultStock = DefaultStock.Clone();
            clone.OffsetTables = OffsetTables.Select(x => x.Clone()).ToList();
            clone.Vars = Vars.Select(x => x.Clone()).ToList();
            clone.PartPositioning = PartPositioning.Clone();
            return clone;
        }
    }
}
