/*
 * Checks geometry helpers on hand-built moves: the position at a fraction of a line or arc,
 * splitting a move into chained pieces, polygonizing head moves that rotate, the profiles built
 * from a mill's parameters, and the tools a move list takes from a database. Move gives each move
 * length 10, move time 2 and progress time 5, and a NaN centre unless one is passed, so the split
 * pieces can be checked against these numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Calculator;
using Xunit;

namespace BeldeNia.Tests
{
    public class MoveUtilitiesTests
    {
        static ncMove Move(ncMove.MoveType type, ncCoord p0, ncCoord p, ncCoord c = null, int tool = 0) =>
            new ncMove { Type = type, P0 = p0, P = p, C = c ?? new ncCoord(double.NaN, double.NaN, double.NaN), ToolNb = tool, Length = 10, MoveTime = 2, ProgressTime = 5 };

        static ncCoord Pos(ncMove move, double p)
        {
            ncCoord xyz = new ncCoord(0, 0, 0), abc = new ncCoord(0, 0, 0);
            // Both positions are filled through ref; only the XYZ part is returned.
            MoveUtilities.GetPosFromProgress(move, p, ref xyz, ref abc);
            return xyz;
        }

        [Fact]
        public void PositionHalfwayAlongLineAndArc()
        {
            var line = Pos(Move(ncMove.MoveType.Linear, new ncCoord(0, 0, 0), new ncCoord(10, 20, -4)), 0.5);
            // Halfway along from the origin to (10, 20, -4) is (5, 10, -2).
            Assert.Equal(new[] { 5.0, 10.0, -2.0 }, new[] { line.X, line.Y, line.Z });

            // quarter circle of radius 10 about the origin, counterclockwise in XY, going down 2 in Z
            var arc = Pos(Move(ncMove.MoveType.CircularCCW, new ncCoord(0, 10, 0), new ncCoord(-10, 0, -2), new ncCoord(0, 0, 0)), 0.5);
            // Counterclockwise from 90 degrees to 180 degrees, halfway is 135 degrees, which gives
            // (10 cos 135, 10 sin 135) = (-7.071, 7.071), with Z at half of -2.
            Assert.Equal(-7.071, arc.X, 2);
            Assert.Equal(7.071, arc.Y, 2);
            Assert.Equal(-1, arc.Z, 2);
            // clockwise the same end is three quarters round: halfway is on the far side
            var cw = Pos(Move(ncMove.MoveType.CircularCW, new ncCoord(0, 10, 0), new ncCoord(-10, 0, 0), new ncCoord(0, 0, 0)), 0.5);
            // Clockwise from 90 degrees, the 270-degree sweep is halfway at 90 - 135 = -45
            // degrees, which gives (7.071, -7.071).
            Assert.Equal(7.071, cw.X, 2);
            Assert.Equal(-7.071, cw.Y, 2);
        }

        [Fact]
        public void SplitPiecesChainAndAddUp()
        {
            var move = Move(ncMove.MoveType.Linear, new ncCoord(0, 0, 0), new ncCoord(12, 0, 3));
            move.A = new ncCoord(0.3, 0, 0);
            move.SideOffsetEnd = 4;
            move.BevelStart.angleB = 3.0;
            move.BevelEnd.angleB = -3.0; // the short way round, across ±pi
            // The move is split into three pieces, and the pieces are new moves.
            var pieces = ProgramConverter.SplitMove(move, 3);

            Assert.Equal(3, pieces.Count);
            for (int i = 1; i < 3; i++)
            {
                // Each piece starts where the one before it ends, in position, range and side
                // offset.
                Assert.Equal(pieces[i - 1].P.X, pieces[i].P0.X, 9);
                Assert.Equal(pieces[i - 1].RangeEnd, pieces[i].RangeStart, 9);
                Assert.Equal(pieces[i - 1].SideOffsetEnd, pieces[i].SideOffsetStart, 9);
            }
            Assert.Equal(new[] { 12.0, 3.0, 0.3 }, new[] { pieces[2].P.X, pieces[2].P.Z, pieces[2].A.X }.Select(v => System.Math.Round(v, 9)));
            // The piece lengths add up to the move's length of 10.
            Assert.Equal(10, pieces.Sum(p => p.Length), 9);
            Assert.Equal(5, pieces[2].ProgressTime, 9);
            // Each piece takes a third of the move time 2 and the last ends at progress 5, so the
            // first ends at 5 - 2 * 2 / 3, about 3.667.
            Assert.Equal(5 - 2.0 * 2 / 3, pieces[0].ProgressTime, 9);
            Assert.Equal(new[] { 0.0, 1.0 }, new[] { pieces[0].RangeStart, pieces[2].RangeEnd });
            // The angle goes from 3 to -3 the short way, through π, which is a total change of 2π
            // - 6, about 0.283; the first piece ends a third of the way along, at about 3.094.
            Assert.Equal(3.0 + (2 * System.Math.PI - 6) / 3, pieces[0].BevelEnd.angleB, 9);
            Assert.Equal(3.0, move.BevelStart.angleB); // the move itself is left as it was
        }

        [Fact]
        public void HeadOffsetFollowsTheAnglesAlongTheSegment()
        {
            var kin = new Kinematics();
            // The first rotation is about X and the second about Z.
            kin.Rot[0] = new ncCoord(1, 0, 0);
            kin.Rot[1] = new ncCoord(0, 0, 1);
            foreach (var mode in new[] { ncMove.MachiningMode.FourAxisHead, ncMove.MachiningMode.FiveAxisHeadHead })
            {
                // Each move is made at the rotation centre, with an offset of 10 along Z.
                Func<ncCoord, ncCoord, ncCoord, ncMove> head = (p0, a0, a) => new ncMove { Type = ncMove.MoveType.Linear, Mode = mode, P0 = p0, P = new ncCoord(10, 0, 0),
                    A0 = a0, A = a, AtRotationCentre = true, RotationCentreOffset = new ncCoord(0, 0, 10), C = new ncCoord(double.NaN, double.NaN, double.NaN) };
                // Rounding to 6 places and adding 0 lets the points compare equal despite floating
                // error and negative zeros.
                Func<ncCoord, IEnumerable<double>> xyz = c => new[] { c.X, c.Y, c.Z }.Select(v => Math.Round(v, 6) + 0);
                var end = new ncCoord(Math.PI / 2, Math.PI / 3, 0);
                var pieces = MoveUtilities.PolygonizeFiveAxis(new List<ncMove> { head(new ncCoord(0, 0, 0), new ncCoord(0, 0, 0), end) }, kin, 8);
                // the end point stands where a move resting at the end angles starts
                var placed = MoveUtilities.PolygonizeFiveAxis(new List<ncMove> { head(new ncCoord(10, 0, 0), end, end) }, kin, 8)[0].P0;

                Assert.True(pieces.Count > 1);
                for (int i = 1; i < pieces.Count; i++)
                    Assert.Equal(xyz(pieces[i - 1].P), xyz(pieces[i].P0));
                Assert.Equal(xyz(placed), xyz(pieces.Last().P));
            }
        }

        [Fact]
        public void MillProfilesSpanItsDiameterAndLength()
        {
            // a bull-nose mill of diameter 5 (flat radius 1.5, corner radius 1) on a shaft of 6
            var tool = new ncTool("BULL", 1, Color.Red, 80, 0, 40, 40, 5, 1.5, 1, 0, 0, 6, 80, null);
            // The cutter's widest point is half the diameter, 2.5, and its profile reaches up to
            // 40.
            Assert.Equal(2.5, tool.CutterGeo.Max(p => p.Start.X), 9);
            Assert.Equal(40, tool.CutterGeo.Max(p => p.Start.Y), 9);
            var arc = tool.CutterGeo.Single(p => p.Type == ncProfile.ProfileType.ArcCounterClockwiseTo);
            // The corner arc starts at (2.5, 1) and is centred at (1.5, 1), so its radius is 2.5 -
            // 1.5 = 1.
            Assert.Equal(new[] { 2.5, 1.0, 1.5, 1.0 }, new[] { arc.Start.X, arc.Start.Y, arc.Center.X, arc.Center.Y });
            // The shaft is half of 6 wide and spans from 40 to 80.
            Assert.Equal(3, tool.ShaftGeo.Max(p => p.Start.X), 9);
            Assert.Equal(80, tool.ShaftGeo.Max(p => p.Start.Y), 9);
            Assert.Equal(40, tool.ShaftGeo.Min(p => p.Start.Y), 9);
        }

        [Fact]
        public void ToolListTakesCalledToolsFromTheDatabase()
        {
            var db = new List<ncTool> { new ncTool("T1", 1, Color.Red), new ncTool("T2", 2, Color.Blue), new ncTool("T3", 3, Color.Green) };
            var moves = new[] { 2, 1, 2, 7 }.Select(t => Move(ncMove.MoveType.Linear, new ncCoord(0, 0, 0), new ncCoord(1, 0, 0), tool: t)).ToList();
            var tools = MoveUtilities.GetToolList(ref moves, db);

            // Tools are listed in the order they are first called, without repeats, and number 7
            // is kept even though the database does not have it.
            Assert.Equal(new[] { 2, 1, 7 }, tools.Select(t => t.Nb).ToArray());
            // A tool found in the database is the same instance, not a copy.
            Assert.Same(db[1], tools[0]);
            // Each move takes the colour of its tool.
            Assert.Equal(Color.Blue.ToArgb(), moves[0].Color.ToArgb());
            Assert.Equal(0, moves[3].Color.A); // a tool missing from the database gets a blank stand-in
        }
    }
}
