/*
 * Tests the view layer: building tool models from a tool and its holder, loading ASCII and binary
 * STL files with scaling and centring, revolving profiles with arcs, building cylinder stock
 * outlines, and loading a processed job into ncView and then selecting one of its moves. Most
 * checks compare bounding extents, so the expected numbers come from tracing the input coordinates
 * through the placement applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BeldeNia.View;
using Lookup;
using Xunit;

namespace BeldeNia.Tests
{
    public class ViewTests
    {
        [Fact]
        public void ToolModelsOfProfileToolWithHolderAndOfPointTool()
        {
            var tool = new ncTool("EM10", 3, Color.Orange, 50, 0, 20, 30, 10, 5, 0, 0, 0, 10, 40, new ncHolder(Color.Gray, 20, 40, 30, 15, 10, 5, 8));
            var parts = ToolpathBuilder.BuildToolModels(tool, Color.White);
            // The expected extents show the cutter from Z 0 to 20 with radius 5, a shaft reaching
            // Z 40, and a holder starting at Z 50.
            Assert.Equal(3, parts.Count); // cutter, shaft, holder
            Assert.All(parts, p => Assert.Equal(3, p.ToolNumber));
            Assert.Equal(0, parts[0].ComputeMinimum().Z, 3);
            Assert.Equal(5, parts[0].ComputeMaximum().X, 2);
            Assert.Equal(20, parts[0].ComputeMaximum().Z, 3);
            Assert.Equal(40, parts[1].ComputeMaximum().Z, 3);
            Assert.Equal(50, parts[2].ComputeMinimum().Z, 3); // the holder sits at HeightComp
            // The shaft is drawn in a fixed light grey, not in the tool's orange.
            Assert.Equal(new OpenTK.Vector3(0.8f, 0.8f, 0.8f), parts[1].Color);

            // A tool with Color.Empty and no dimensions yields a single wire model: no triangles,
            // 18 edge indices, and the fallback colour red as its tint.
            var point = ToolpathBuilder.BuildToolModels(new ncTool("P", 1, Color.Empty), Color.Red).Single();
            Assert.Equal(0, point.TriangleIndexCount);
            Assert.Equal(18, point.EdgeIndexCount);
            Assert.Equal(new OpenTK.Vector3(1, 0, 0), point.Tint);
        }

        [Fact]
        public void LoadModelReadsAsciiAndBinaryWithPlacement()
        {
            // A unique temporary folder keeps parallel runs apart, and the finally block deletes
            // it even when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                // a square of two triangles, 10 x 20 at z = 5
                string[] v = { "0 0 5", "10 0 5", "10 20 5", "0 20 5" };
                string ascii = Path.Combine(dir, "a.stl");
                // The two facets share the diagonal from vertex 0 to vertex 2.
                File.WriteAllText(ascii, "solid a\n" + string.Concat(new[] { new[] { 0, 1, 2 }, new[] { 0, 2, 3 } }.Select(t =>
                    "  facet normal 0 0 1\n    outer loop\n" + string.Concat(t.Select(i => "      vertex " + v[i] + "\n")) + "    endloop\n  endfacet\n\n")) + "endsolid a\n\n");
                var pos = new ncPartPos { Scale = new ncCoord(2, 2, 2) };
                pos.CenteringTypeX = ncPartPos.CenteringType.Both;
                pos.CenteringTypeZ = ncPartPos.CenteringType.MaxModel;
                // Scaling by 2 gives X 0..20, Y 0..40 and Z 10. Centring X on both sides moves it
                // to -10..10, MaxModel on Z moves the top to 0, and Y is left at 0..40.
                var mesh = MeshTools.LoadModel(ascii, pos);
                Assert.Equal(2, mesh.Triangles.Count);
                Assert.Equal(4, mesh.Segments.Count); // the outline, without the shared diagonal
                Assert.Equal(-10, MeshTools.MinX(mesh), 4);
                Assert.Equal(10, MeshTools.MaxX(mesh), 4);
                Assert.Equal(40, MeshTools.MaxY(mesh), 4);
                Assert.Equal(0, MeshTools.MaxZ(mesh), 4);
                // factors whose product is one still scale each axis
                mesh = MeshTools.LoadModel(ascii, new ncPartPos { Scale = new ncCoord(2, 0.5, 1) });
                // 10 * 2 = 20 on X and 20 * 0.5 = 10 on Y.
                Assert.Equal(new[] { 20f, 10f }, new[] { MeshTools.MaxX(mesh), MeshTools.MaxY(mesh) });

                string binary = Path.Combine(dir, "b.stl");
                using (var w = new BinaryWriter(File.Create(binary)))
                {
                    // Binary STL layout: an 80-byte header, a 32-bit triangle count, then per
                    // triangle a zero normal, three vertices at z = 5 and a 16-bit attribute.
                    w.Write(new byte[80]);
                    w.Write(1);
                    foreach (float f in new float[] { 0, 0, 0, 0, 0, 5, 10, 0, 5, 10, 20, 5 })
                        w.Write(f);
                    w.Write((ushort)0);
                }
                mesh = MeshTools.LoadModel(binary, pos);
                Assert.Equal(1, mesh.Triangles.Single().Normal.Z, 2); // computed from the corners
                Assert.Equal(-10, MeshTools.MinX(mesh), 4); // placed as the text file is
                Assert.Equal(0, MeshTools.MaxZ(mesh), 4);
                // A single triangle has no shared edges, so all three of its edges are outline
                // segments.
                Assert.Equal(3, mesh.Segments.Count);
                mesh.Prepare();
                // BoundsMax is read after Prepare, and 20 * 2 gives the Y bound of 40.
                Assert.Equal(40, mesh.Triangles[0].BoundsMax.Y);

                Assert.Equal(12, MeshTools.LoadModel("Probe.stl", new ncPartPos()).Triangles.Count); // built-in sample: placeholder box
                // A file that does not exist gives an empty mesh, not an exception.
                Assert.Empty(MeshTools.LoadModel(Path.Combine(dir, "missing.stl"), new ncPartPos()).Triangles);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RevolvedArcsSweepTheirOwnWay()
        {
            // quarter arcs about (0, 0) from the radius 10 at height 0: clockwise goes down, counterclockwise up
            foreach (var arc in new[] { Tuple.Create(ncProfile.ProfileType.ArcClockwiseTo, -10f, 0f), Tuple.Create(ncProfile.ProfileType.ArcCounterClockwiseTo, 0f, 10f) })
            {
                var mesh = new MeshTools.Mesh();
                var profile = new List<ncProfile> { new ncProfile(ncProfile.ProfileType.MoveTo, new ncCoord2d(10, 0), null),
                    new ncProfile(arc.Item1, new ncCoord2d(0, arc.Item2 + arc.Item3), new ncCoord2d(0, 0)) };
                MeshTools.RevolveProfileSurface(profile, ref mesh, 2, 0.5f, 0.1f);
                // The expected values are the profile's height range in Z and its start radius 10
                // as the largest X, and rounding to three places absorbs float error.
                Assert.Equal(new[] { arc.Item2, arc.Item3, 10f }, new[] { MeshTools.MinZ(mesh), MeshTools.MaxZ(mesh), MeshTools.MaxX(mesh) }.Select(f => (float)Math.Round(f, 3)));
            }
        }

        [Fact]
        public void CylinderStocksLieAlongTheirAxes()
        {
            var x = new ToolpathBuilder.StockModel(Color.White, new ncStock(ncStock.StockType.CylinderX, -100, 0, 0, 100, 0, 20)).EdgeVertices;
            // The X cylinder spans -100..100 along X and reaches 20 in both Y and Z.
            Assert.Equal(new[] { -100.0, 100, 20, 20 }, new[] { x.Min(v => v.X), x.Max(v => v.X), x.Max(v => v.Y), x.Max(v => v.Z) }.Select(f => Math.Round(f) + 0));
            var z = new ToolpathBuilder.StockModel(Color.White, new ncStock(ncStock.StockType.CylinderZ, 0, 0, -20, 50, 0, 30)).EdgeVertices;
            // The Z cylinder spans -20..30 along Z and reaches 50 in both X and Y.
            Assert.Equal(new[] { -20.0, 30, 50, 50 }, new[] { z.Min(v => v.Z), z.Max(v => v.Z), z.Max(v => v.X), z.Max(v => v.Y) }.Select(f => Math.Round(f) + 0));
        }

        [Fact]
        public async Task ViewLoadsProcessedJobAndSelectsItsMoves()
        {
            // IncludeKinSample supplies the machine.Kin passed to the view below.
            var machine = new ncMachine(new ncMachine.WizardParams { IncludeKinSample = true });
            var job = new ncJob { Text = "G0 X0 Y0 Z5\nG1 Z-1 F100\nX20\nG2 X40 Y0 I10 J0\nG0 Z5\n" };
            var done = new ManualResetEventSlim();
            job.EndProcessing += (s, e) => done.Set();
            // ProcessAsync is not awaited, so completion is detected through EndProcessing, with a
            // ten second limit.
            job.ProcessAsync(machine);
            Assert.True(done.Wait(10000));
            job.UpdateToolList(new List<ncTool>());

            // With rapids hidden and no stock, the boxes cover only the feed moves.
            var view = new ncView(new ncViewOptions { ShowRapids = false, ShowStock = false }, string.Empty);
            var progress = new List<int>();
            view.ReportProgressLoading += (s, e) => progress.Add(e.progress);
            await view.LoadJobAsync(job, machine.Kin);
            // the feeds only: the plunge, the line and the arc through its top (30, 10)
            var boxes = view.Boxes().ToList();
            // The plunge from Z 5 to -1 at the origin sets the minimum, and the arc from (20, 0)
            // to (40, 0) about (30, 0) reaches X 40 and Y 10.
            Assert.Equal(new OpenTK.Vector3(0, 0, -1), boxes.Select(b => b.Min).Aggregate(OpenTK.Vector3.ComponentMin));
            var max = boxes.Select(b => b.Max).Aggregate(OpenTK.Vector3.ComponentMax);
            Assert.Equal(40, max.X, 3);
            Assert.Equal(10, max.Y, 3);
            Assert.Equal(5, max.Z, 3);
            Assert.NotEmpty(progress);

            // The first clockwise arc is selected at its midpoint, found with GetPosFromProgress
            // at 0.5, and the view then reports its index in MoveList and its MoveGuid.
            int arc = job.MoveList.FindIndex(m => m.Type == ncMove.MoveType.CircularCW);
            ncCoord xyz = new ncCoord(), abc = new ncCoord();
            MoveUtilities.GetPosFromProgress(job.MoveList[arc], 0.5, ref xyz, ref abc);
            view.SelectMove(job.MoveList[arc], xyz, abc, 0.5, machine.Kin);
            Assert.Equal(arc, view.SelId);
            Assert.Equal(job.MoveList[arc].MoveGuid, view.SelGuid);
            // A new move that is not part of the job clears the selection index to -1.
            view.SelectMove(new ncMove(machine.Definition), xyz, abc, 1, machine.Kin);
            Assert.Equal(-1, view.SelId);
        }
    }
}
