/*
 * Turns machining moves into short straight or arc pieces, maps five-axis segment points through
 * the machine's rotary axes, finds a tool position and orientation at a fraction of a move, steps
 * a playback cursor through a move list by time or by distance, and builds the tool list with move
 * colours. GetPosFromProgress relies on PolygonizeArc to break arcs into chords before measuring
 * along them. PolygonizeFiveAxis uses RotationMatrix for every rotary transform.
 * TimeIntervalIncrement and LengthIntervalIncrement share one cursor convention: an index into the
 * list plus a position fraction that runs from a move's RangeStart to its RangeEnd, with id = -1
 * and pos = 1 meaning the end of the list. All methods are static and keep no state between calls.
 */
using App.Resources;
using Calculator;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static Calculator.ProgramConverter;

namespace BeldeNia
{

    /// <summary>
    /// Static helpers only; the class holds no fields.
    /// </summary>
    public class MoveUtilities
    {
        /// <summary>
        /// Splits an arc into niter pieces of equal angle, each at most 2π/arcSectors. It builds a
        /// local frame with the start radius as the first axis and the plane normal as the third.
        /// In that frame it measures the start angle alpha and end angle beta, then rebuilds each
        /// piece end point from the centre through the inverse frame. An arcSectors of zero or
        /// below gives an infinite or negative step, niter of zero and an empty list.
        /// </summary>
        public static List<ncMove> PolygonizeArc(ncMove move, int arcSectors, bool keepArcs = false)
        {
            List<ncMove> polygonarc = new List<ncMove>();
            // These unprojected radius vectors and their cross product are kept only for planes
            // other than XY, XZ, YZ and RKIN; the branches below replace them for those four
            // planes.
            Vector3 vPC = new Vector3(move.C, move.P0);
            Vector3 vPD = new Vector3(move.C, move.P);
            Vector3 vNorm = Vector3.Cross(vPC, vPD);

            if (move.WorkPlane == ncMove.WorkingPlane.XY)
            {
                // Centre and end are moved to the start's Z, so both radius vectors lie in the
                // arc's plane and any helical Z travel is left out of the angle; Z is interpolated
                // linearly later.
                vPC = new Vector3(new ncCoord(move.C.X, move.C.Y, move.P0.Z), move.P0);
                vPD = new Vector3(new ncCoord(move.C.X, move.C.Y, move.P0.Z), new ncCoord(move.P.X, move.P.Y, move.P0.Z));
                vNorm = Vector3.Cross(vPC, vPD);
            }
            else if (move.WorkPlane == ncMove.WorkingPlane.XZ)
            {
                vPC = new Vector3(new ncCoord(move.C.X, move.P0.Y, move.C.Z), move.P0);
                vPD = new Vector3(new ncCoord(move.C.X, move.P0.Y, move.C.Z), new ncCoord(move.P.X, move.P0.Y, move.P.Z));
                vNorm = Vector3.Cross(vPC, vPD);
            }
            else if (move.WorkPlane == ncMove.WorkingPlane.YZ)
            {
                vPC = new Vector3(new ncCoord(move.P0.X, move.C.Y, move.C.Z), move.P0);
                vPD = new Vector3(new ncCoord(move.P0.X, move.C.Y, move.C.Z), new ncCoord(move.P0.X, move.P.Y, move.P.Z));
                vNorm = Vector3.Cross(vPC, vPD);
            }
            else if (move.WorkPlane == ncMove.WorkingPlane.RKIN)
            {
                // RKIN takes its normal from the move rather than from the radius vectors, so arcs
                // in a tilted plane get the correct axis even when start and end are collinear
                // with the centre.
                vNorm = new Vector3(move.PlaneNormal);
            }
            vNorm = Vector3.Normalize(vNorm);

            double[,] matA = new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
            // XY, XZ and YZ get a fixed axis normal here, replacing the cross product computed
            // above. Because these normals point along +Z, +Y and +X, the sign test below never
            // flips them.
            if (move.WorkPlane == ncMove.WorkingPlane.XY)
            {
                vNorm = new Vector3(new ncCoord(0, 0, 0), new ncCoord(0, 0, 1));
            }
            else if (move.WorkPlane == ncMove.WorkingPlane.XZ)
            {
                vNorm = new Vector3(new ncCoord(0, 0, 0), new ncCoord(0, 1, 0));
            }
            else if (move.WorkPlane == ncMove.WorkingPlane.YZ)
            {
                vNorm = new Vector3(new ncCoord(0, 0, 0), new ncCoord(1, 0, 0));
            }
            // A zero-length normal leaves no plane to measure angles in, so the move is returned
            // unchanged as a single cloned piece.
            if (Vector3.Length(Vector3.Normalize(vNorm)) != 0)
            {
                Vector3 vZAxis = Vector3.Normalize(vPC);
                Vector3 vYAxis = Vector3.Normalize(vNorm);
                // Only for a cross-product normal on planes other than RKIN: a normal whose
                // components sum below zero is reversed. This keeps the frame's handedness tied to
                // a fixed direction instead of to the arc's own turning direction; that direction
                // is applied through beta below.
                double vc3 = Vector3.Dot(new Vector3(new ncCoord(1, 1, 1)), vNorm);
                if (vc3 < 0 && !(move.WorkPlane == ncMove.WorkingPlane.RKIN))
                {
                    vYAxis = Vector3.Scale(vYAxis, -1);
                }
                // Rows of matA are the start radius direction, the in-plane perpendicular (normal
                // × radius) and the normal. For XY, XZ and YZ the radius lies in the plane, so the
                // rows are orthonormal. Example: XY, centre (0,0), start (1,0) gives rows (1,0,0),
                // (0,1,0), (0,0,1).
                Vector3 vXAxis = Vector3.Cross(vYAxis, vZAxis);
                matA[0, 0] = vZAxis.X;
                matA[0, 1] = vZAxis.Y;
                matA[0, 2] = vZAxis.Z;
                matA[1, 0] = vXAxis.X;
                matA[1, 1] = vXAxis.Y;
                matA[1, 2] = vXAxis.Z;
                matA[2, 0] = vYAxis.X;
                matA[2, 1] = vYAxis.Y;
                matA[2, 2] = vYAxis.Z;
            }
            else
            {
                polygonarc.Add(move.Clone());
                return polygonarc;
            }

            // In the frame, mu lies along the first axis, so alpha is near zero and beta is the
            // end angle measured from the start.
            Vector3 mu = Vector3.Transform(matA, vPC);
            Vector3 mv = Vector3.Transform(matA, vPD);

            double r = Vector3.Length(mu);
            double alpha = Math.Atan2(mu.Y, mu.X);
            double beta = Math.Atan2(mv.Y, mv.X);
            // An end angle of about zero means start and end coincide, so the arc is read as a
            // full circle: -2π for CW and +2π otherwise. An end of about +π is a half circle,
            // signed by direction.
            if (Math.Abs(beta) < 1e-06)
            {
                if (move.Type == ncMove.MoveType.CircularCW)
                    beta = -2 * Math.PI;
                else
                    beta = 2 * Math.PI;
            }
            else if (Math.Abs(beta - Math.PI) < 1e-06)
            {
                if (move.Type == ncMove.MoveType.CircularCW)
                    beta = -Math.PI;
                else
                    beta = Math.PI;
            }
            else
            {
                // In all other cases beta is wrapped so its sign matches the direction. Example:
                // CCW from (1,0) to (0,1) about (0,0) gives beta = π/2, but as CW it becomes π/2 −
                // 2π = −3π/2.
                if (move.Type == ncMove.MoveType.CircularCW)
                {
                    if (beta > 0)
                        beta = beta - 2 * Math.PI;
                }
                else
                {
                    if (beta < 0)
                        beta = beta + 2 * Math.PI;
                }
            }

            // Example: with arcSectors = 8 the step is π/4, so a CCW quarter arc gives niter =
            // ceil((π/2)/(π/4)) = 2. The same points as CW sweep 3π/2 and give niter = 6.
            double deltaAngle = (2 * Math.PI) / arcSectors;
            int niter = (int)Math.Ceiling((Math.Abs(beta - alpha) / deltaAngle));

            // The previous end point and previous rotary end are carried through the loop, so each
            // piece starts exactly where the last one ended.
            ncCoord prev_P = new ncCoord(move.P0.X, move.P0.Y, move.P0.Z);
            ncCoord prev_A = new ncCoord(move.A0.X, move.A0.Y, move.A0.Z);
            ProgramConverter.BevelAngles prevBevelEnd = new ProgramConverter.BevelAngles();

            // The bevel start of the first piece is seeded from the arc's own BevelStart.
            if (move.BevelEnd != null)
            {
                prevBevelEnd.angleB = move.BevelStart.angleB;
                prevBevelEnd.angleA = move.BevelStart.angleA;
            }

            // The inverse maps frame coordinates (r·cos θ, r·sin θ) back to world offsets from the
            // centre.
            double[,] matAInverse = Matrix3Math.Invert(matA);

            for (int i = 1; i <= niter; i++)
            {
                ncMove newmove = move.Clone();
                // Unless keepArcs is set, each piece becomes a straight chord with R cleared. With
                // keepArcs the pieces keep the arc type and centre and form shorter arcs.
                if (keepArcs == false)
                {
                    newmove.Type = ncMove.MoveType.Linear;
                    newmove.R = 0;
                }

                // For each plane, the two in-plane coordinates come from angle alpha + i·(beta −
                // alpha)/niter on radius r. The out-of-plane coordinate is stepped linearly from
                // P0 to P, so a helix climbs evenly. Example: a CCW quarter arc with niter 2,
                // centre (0,0), radius 1 gives piece ends (0.707, 0.707) and (0, 1).
                if (move.WorkPlane == ncMove.WorkingPlane.YZ)
                {
                    newmove.P = new ncCoord(move.P0.X + i * (move.P.X - move.P0.X) / niter,
                    matAInverse[1, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[1, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.Y,
                    matAInverse[2, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[2, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.Z);
                }
                else if (move.WorkPlane == ncMove.WorkingPlane.XZ)
                {
                    newmove.P = new ncCoord(matAInverse[0, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[0, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.X,
                    move.P0.Y + i * (move.P.Y - move.P0.Y) / niter,
                    matAInverse[2, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[2, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.Z);
                }
                else if (move.WorkPlane == ncMove.WorkingPlane.XY)
                {
                    newmove.P = new ncCoord(matAInverse[0, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[0, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.X,
                    matAInverse[1, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[1, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.Y,
                    move.P0.Z + i * (move.P.Z - move.P0.Z) / niter);
                }
                else if (move.WorkPlane == ncMove.WorkingPlane.RKIN)
                {
                    // RKIN rebuilds all three coordinates from the frame, because its plane is not
                    // aligned with a world axis.
                    newmove.P = new ncCoord(
                        matAInverse[0, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[0, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.X,
                        matAInverse[1, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[1, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.Y,
                        matAInverse[2, 0] * (r * Math.Cos(alpha + i * (beta - alpha) / niter)) + matAInverse[2, 1] * (r * Math.Sin(alpha + i * (beta - alpha) / niter)) + move.C.Z);

                    // d is the start-to-end travel along the unit normal. Each piece is lifted by
                    // the fraction i/niter of d, which gives the helical rise for a tilted plane.
                    double d = (vNorm.X * (move.P.X - move.P0.X) + vNorm.Y * (move.P.Y - move.P0.Y) + vNorm.Z * (move.P.Z - move.P0.Z)) / Vector3.Length(vNorm);

                    newmove.P.X = newmove.P.X + (double)i / niter * d * vNorm.X;
                    newmove.P.Y = newmove.P.Y + (double)i / niter * d * vNorm.Y;
                    newmove.P.Z = newmove.P.Z + (double)i / niter * d * vNorm.Z;
                }

                newmove.Length = Math.Abs(2 * r * Math.Sin((beta - alpha) / niter / 2));

                // The tilt angleA is stepped linearly from the arc's start value to its end value
                // across the pieces.
                if (move.BevelEnd != null)
                {
                    newmove.BevelEnd.angleA = move.BevelStart.angleA + i * (move.BevelEnd.angleA - move.BevelStart.angleA) / niter;
                    // In mode B the direction follows the path. The last piece takes the angle of
                    // the line between centre and end, reversed for CCW. Earlier pieces take the
                    // chord heading plus π/2.
                    if (move.BevelEnd.mode == ProgramConverter.BevelAngles.AngleMode.B)
                    {
                        if (i == niter)
                        {
                            if (move.Type == ncMove.MoveType.CircularCCW)
                            {
                                newmove.BevelEnd.angleB = Math.Atan2(move.C.Y - move.P.Y, move.C.X - move.P.X);
                            }
                            else
                            {
                                newmove.BevelEnd.angleB = Math.Atan2(move.P.Y - move.C.Y, move.P.X - move.C.X);
                            }
                        }
                        else
                        {
                            newmove.BevelEnd.angleB = Math.Atan2(newmove.P.Y - prev_P.Y, newmove.P.X - prev_P.X) + Math.PI / 2;
                        }
                    }
                    else
                    {
                        // Otherwise angleB is stepped along the shorter way round. Example: start
                        // 3.0, end −3.0 gives a delta of −6.0, which becomes about 0.283, so the
                        // angle passes through π instead of zero.
                        double deltaAngleB = move.BevelEnd.angleB - move.BevelStart.angleB;
                        if (deltaAngleB > Math.PI) deltaAngleB -= 2 * Math.PI;
                        else if (deltaAngleB < -Math.PI) deltaAngleB += 2 * Math.PI;
                        newmove.BevelEnd.angleB = move.BevelStart.angleB + i * deltaAngleB / niter;
                    }
                    // Each piece's bevel start is the previous piece's bevel end, so the angles
                    // stay continuous across the chain.
                    newmove.BevelStart = prevBevelEnd.Clone();
                    prevBevelEnd = newmove.BevelEnd.Clone();
                }

                // The end rotary value A is not interpolated. Every piece keeps the arc's A, so
                // from the second piece on, A0 equals that end value.
                newmove.P0 = prev_P.Clone();
                newmove.A0 = prev_A.Clone();

                prev_P = newmove.P.Clone();
                prev_A = newmove.A.Clone();

                // Length and MoveTime are split evenly over the pieces, so their sums match the
                // original move.
                newmove.Length = move.Length / niter;
                newmove.MoveTime = move.MoveTime / niter;

                polygonarc.Add(newmove.Clone());
            }


            return polygonarc;
        }

        /// <summary>
        /// Maps the endpoints and arc centre of a run of segments through the machine kinematics,
        /// with the rotary angles spread evenly across the run. Segments are first split when one
        /// segment would turn more than 2π/arcSectors. The points are written back into the segment
        /// objects, then clones are returned. An empty list gives an empty result.
        /// </summary>
        public static List<ncMove> PolygonizeFiveAxis(List<ncMove> segmove, Kinematics kin, int arcSectors)
        {
            List<ncMove> polygonfive = new List<ncMove>();

            if (segmove.Any())
            {
                Vector3 arcCenter = new Vector3(segmove[0].C);
                Vector3 n, f, a, b, centreOffset, offset;
                double[,] rotationMatrix, rotationMatrix2;
                bool atRotationCentre = segmove.First().AtRotationCentre;
                centreOffset = new Vector3(segmove.First().RotationCentreOffset);
                // kin.Rot holds the two rotary axis directions and kin.Ori their pivot points. A
                // near-zero axis falls back to X for the first axis and Z for the second, and an
                // axis is normalised because RotationMatrix expects a unit axis.
                n = new Vector3(kin.Rot[0]);
                if (Vector3.Length(n) < 1e-09)
                    n = new Vector3(1, 0, 0);
                else
                    n = Vector3.Normalize(n);
                a = new Vector3(kin.Ori[0]);

                f = new Vector3(kin.Rot[1]);
                if (Vector3.Length(f) < 1e-09)
                    f = new Vector3(0, 0, 1);
                else
                    f = Vector3.Normalize(f);
                b = new Vector3(kin.Ori[1]);

                // Only the total change of the first two rotary values, from the first start to
                // the last end, is used. Each segment's own A is ignored in favour of an even
                // share.
                double deltaA = (segmove[segmove.Count() - 1].A.X - segmove[0].A0.X);
                double deltaB = (segmove[segmove.Count() - 1].A.Y - segmove[0].A0.Y);
                double maxAngle = Math.Max(Math.Abs(deltaA), Math.Abs(deltaB));

                double maxangularstep = (2 * Math.PI) / arcSectors;
                // Example: two segments with deltaA = π/2 and arcSectors = 36 give a step of π/18
                // and π/4 per segment, so segmentdivision = ceil(4.5) = 5. Each segment is split
                // into 5 pieces, 10 in all.
                int segmentdivision = (int)Math.Ceiling(Math.Abs((maxAngle / segmove.Count())) / maxangularstep);
                if (segmentdivision > 1)
                {
                    List<ncMove> totalmoves = new List<ncMove>();
                    for (int moveid = 0; moveid < segmove.Count(); moveid++)
                    {
                        totalmoves.AddRange(ProgramConverter.SplitMove(segmove[moveid], segmentdivision));
                    }
                    segmove = new List<ncMove>(totalmoves);
                }

                double A0, A1;
                double B0, B1;
                for (int moveid = 0; moveid < segmove.Count(); moveid++)
                {
                    // Piece k turns from A0 + k·deltaA/count to A0 + (k+1)·deltaA/count, so the
                    // pieces share their boundary angles.
                    A0 = segmove[0].A0.X + moveid * (deltaA / segmove.Count());
                    A1 = segmove[0].A0.X + (moveid + 1) * (deltaA / segmove.Count());
                    B0 = segmove[0].A0.Y + moveid * (deltaB / segmove.Count());
                    B1 = segmove[0].A0.Y + (moveid + 1) * (deltaB / segmove.Count());

                    Vector3 tpP0 = new Vector3(segmove[moveid].P0);
                    // Table modes rotate the point about each table axis through its pivot. Head
                    // modes only add the tool's centre offset, rotated by the head angles about
                    // the reversed axes, and only when AtRotationCentre is set. The mode, flag and
                    // offset are all read from the first segment.
                    switch (segmove.First().Mode)
                    {
                        case ncMove.MachiningMode.FourAxisTable:
                            rotationMatrix = RotationMatrix(n, A0);
                            tpP0 = Vector3.Add(tpP0, Vector3.Scale(a, -1));
                            tpP0 = Vector3.Transform(rotationMatrix, tpP0);
                            tpP0 = Vector3.Add(tpP0, a);
                            break;
                        case ncMove.MachiningMode.FourAxisHead:
                            if (atRotationCentre)
                            {
                                rotationMatrix = RotationMatrix(Vector3.Scale(n, -1), A0);
                                offset = Vector3.Transform(rotationMatrix, Vector3.Scale(centreOffset, -1));
                                tpP0 = Vector3.Add(tpP0, offset);
                            }
                            break;
                        case ncMove.MachiningMode.FiveAxisTableTable:
                            rotationMatrix = RotationMatrix(n, A0);
                            // For two tables the second axis is first carried by the first
                            // rotation, so B turns about the already tilted table axis through
                            // pivot b.
                            rotationMatrix2 = RotationMatrix(Vector3.Transform(rotationMatrix, f), B0);
                            tpP0 = Vector3.Add(tpP0, Vector3.Scale(a, -1));
                            tpP0 = Vector3.Transform(rotationMatrix, tpP0);
                            tpP0 = Vector3.Add(tpP0, a);
                            tpP0 = Vector3.Add(tpP0, Vector3.Scale(b, -1));
                            tpP0 = Vector3.Transform(rotationMatrix2, tpP0);
                            tpP0 = Vector3.Add(tpP0, b);
                            break;
                        // Table-head mode applies the head offset with B about the reversed second
                        // axis first, then rotates the result with the table about the first axis
                        // through pivot a.
                        case ncMove.MachiningMode.FiveAxisTableHead:
                            rotationMatrix = RotationMatrix(n, A0);
                            rotationMatrix2 = RotationMatrix(Vector3.Scale(f, -1), B0);
                            if (atRotationCentre)
                            {
                                offset = Vector3.Transform(rotationMatrix2, Vector3.Scale(centreOffset, -1));
                                tpP0 = Vector3.Add(tpP0, offset);
                            }
                            tpP0 = Vector3.Add(tpP0, Vector3.Scale(a, -1));
                            tpP0 = Vector3.Transform(rotationMatrix, tpP0);
                            tpP0 = Vector3.Add(tpP0, a);
                            break;
                        // Head-head mode rotates the reversed centre offset by A, then by B, and
                        // adds it to the point.
                        case ncMove.MachiningMode.FiveAxisHeadHead:
                            if (atRotationCentre)
                            {
                                rotationMatrix = RotationMatrix(Vector3.Scale(n, -1), A0);
                                rotationMatrix2 = RotationMatrix(Vector3.Scale(f, -1), B0);
                                offset = Vector3.Transform(rotationMatrix, Vector3.Scale(centreOffset, -1));
                                offset = Vector3.Transform(rotationMatrix2, offset);
                                tpP0 = Vector3.Add(tpP0, offset);
                            }
                            break;

                    }
                    // When no splitting took place, these writes change the caller's own move
                    // objects.
                    segmove[moveid].P0 = new ncCoord(tpP0.X, tpP0.Y, tpP0.Z);

                    Vector3 tpP1 = new Vector3(segmove[moveid].P);
                    switch (segmove.First().Mode)
                    {
                        case ncMove.MachiningMode.FourAxisTable:
                            rotationMatrix = RotationMatrix(n, A1);
                            tpP1 = Vector3.Add(tpP1, Vector3.Scale(a, -1));
                            tpP1 = Vector3.Transform(rotationMatrix, tpP1);
                            tpP1 = Vector3.Add(tpP1, a);
                            break;
                        case ncMove.MachiningMode.FourAxisHead:
                            if (atRotationCentre)
                            {
                                rotationMatrix = RotationMatrix(Vector3.Scale(n, -1), A1);
                                offset = Vector3.Transform(rotationMatrix, Vector3.Scale(centreOffset, -1));
                                tpP1 = Vector3.Add(tpP1, offset);
                            }
                            break;
                        case ncMove.MachiningMode.FiveAxisTableTable:
                            rotationMatrix = RotationMatrix(n, A1);
                            rotationMatrix2 = RotationMatrix(Vector3.Transform(rotationMatrix, f), B1);
                            tpP1 = Vector3.Add(tpP1, Vector3.Scale(a, -1));
                            tpP1 = Vector3.Transform(rotationMatrix, tpP1);
                            tpP1 = Vector3.Add(tpP1, a);
                            tpP1 = Vector3.Add(tpP1, Vector3.Scale(b, -1));
                            tpP1 = Vector3.Transform(rotationMatrix2, tpP1);
                            tpP1 = Vector3.Add(tpP1, b);
                            break;
                        case ncMove.MachiningMode.FiveAxisTableHead:
                            rotationMatrix = RotationMatrix(n, A1);
                            rotationMatrix2 = RotationMatrix(Vector3.Scale(f, -1), B1);
                            if (atRotationCentre)
                            {
                                offset = Vector3.Transform(rotationMatrix2, Vector3.Scale(centreOffset, -1));
                                tpP1 = Vector3.Add(tpP1, offset);
                            }
                            tpP1 = Vector3.Add(tpP1, Vector3.Scale(a, -1));
                            tpP1 = Vector3.Transform(rotationMatrix, tpP1);
                            tpP1 = Vector3.Add(tpP1, a);
                            break;
                        case ncMove.MachiningMode.FiveAxisHeadHead:
                            if (atRotationCentre)
                            {
                                rotationMatrix = RotationMatrix(Vector3.Scale(n, -1), A1);
                                rotationMatrix2 = RotationMatrix(Vector3.Scale(f, -1), B1);
                                offset = Vector3.Transform(rotationMatrix, Vector3.Scale(centreOffset, -1));
                                offset = Vector3.Transform(rotationMatrix2, offset);
                                tpP1 = Vector3.Add(tpP1, offset);
                            }
                            break;
                    }
                    segmove[moveid].P = new ncCoord(tpP1.X, tpP1.Y, tpP1.Z);

                    // The centre is transformed once, on the first piece, with that piece's end
                    // angles A1/B1. A NaN centre X marks a move with no centre and is left
                    // untouched.
                    if (moveid == 0)
                    {
                        if (!Double.IsNaN(arcCenter.X))
                        {
                            switch (segmove.First().Mode)
                            {
                                case ncMove.MachiningMode.FourAxisTable:
                                    rotationMatrix = RotationMatrix(n, A1);
                                    arcCenter = Vector3.Add(arcCenter, Vector3.Scale(a, -1));
                                    arcCenter = Vector3.Transform(rotationMatrix, arcCenter);
                                    arcCenter = Vector3.Add(arcCenter, a);
                                    break;
                                case ncMove.MachiningMode.FourAxisHead:
                                    if (atRotationCentre)
                                    {
                                        rotationMatrix = RotationMatrix(Vector3.Scale(n, -1), A1);
                                        offset = Vector3.Transform(rotationMatrix, Vector3.Scale(centreOffset, -1));
                                        arcCenter = Vector3.Add(arcCenter, offset);
                                    }
                                    break;
                                case ncMove.MachiningMode.FiveAxisTableTable:
                                    rotationMatrix = RotationMatrix(n, A1);
                                    rotationMatrix2 = RotationMatrix(Vector3.Transform(rotationMatrix, f), B1);
                                    arcCenter = Vector3.Add(arcCenter, Vector3.Scale(a, -1));
                                    arcCenter = Vector3.Transform(rotationMatrix, arcCenter);
                                    arcCenter = Vector3.Add(arcCenter, a);
                                    arcCenter = Vector3.Add(arcCenter, Vector3.Scale(b, -1));
                                    arcCenter = Vector3.Transform(rotationMatrix2, arcCenter);
                                    arcCenter = Vector3.Add(arcCenter, b);
                                    break;
                                case ncMove.MachiningMode.FiveAxisTableHead:
                                    rotationMatrix = RotationMatrix(n, A1);
                                    rotationMatrix2 = RotationMatrix(Vector3.Scale(f, -1), B1);
                                    if (atRotationCentre)
                                    {
                                        offset = Vector3.Transform(rotationMatrix2, Vector3.Scale(centreOffset, -1));
                                        arcCenter = Vector3.Add(arcCenter, offset);
                                    }
                                    arcCenter = Vector3.Add(arcCenter, Vector3.Scale(a, -1));
                                    arcCenter = Vector3.Transform(rotationMatrix, arcCenter);
                                    arcCenter = Vector3.Add(arcCenter, a);
                                    break;
                                case ncMove.MachiningMode.FiveAxisHeadHead:
                                    if (atRotationCentre)
                                    {
                                        rotationMatrix = RotationMatrix(Vector3.Scale(n, -1), A1);
                                        rotationMatrix2 = RotationMatrix(Vector3.Scale(f, -1), B1);
                                        offset = Vector3.Transform(rotationMatrix, Vector3.Scale(centreOffset, -1));
                                        offset = Vector3.Transform(rotationMatrix2, offset);
                                        arcCenter = Vector3.Add(arcCenter, offset);
                                    }
                                    break;
                            }
                        }
                    }
                    // Every piece receives the same centre computed on the first iteration.
                    segmove[moveid].C = new ncCoord(arcCenter.X, arcCenter.Y, arcCenter.Z);

                    polygonfive.Add(segmove[moveid].Clone());
                }

            }

            return polygonfive;
        }

        /// <summary>
        /// Finds the tool tip position xyz and orientation abc at fraction p of a move, measured
        /// along path length. p above 1 places the tool past the end, turning around the end point
        /// by the extra distance. If the arc yields no pieces, xyz becomes null and abc is left as
        /// passed in.
        /// </summary>
        public static void GetPosFromProgress(ncMove move, double p, ref ncCoord xyz, ref ncCoord abc)
        {
            List<ncMove> calcmove;
            // Arcs are broken into chords with 256 sectors, so the length and interpolation below
            // work on straight pieces.
            if (move.Type == ncMove.MoveType.CircularCCW || move.Type == ncMove.MoveType.CircularCW || move.Type == ncMove.MoveType.CircularAPT)
                calcmove = PolygonizeArc(move.Clone(), 256);
            else
                calcmove = new List<ncMove>() { move.Clone() };

            if (calcmove.Any())
            {
                double piecelength;
                double moveslength = 0;

                // The total is the sum of chord lengths, which is slightly shorter than the true
                // arc.
                foreach (ncMove item in calcmove)
                {
                    piecelength = Math.Sqrt((item.P.X - item.P0.X) * (item.P.X - item.P0.X) + (item.P.Y - item.P0.Y) * (item.P.Y - item.P0.Y) + (item.P.Z - item.P0.Z) * (item.P.Z - item.P0.Z));
                    moveslength += piecelength;
                }

                // Default result is the end point, shifted below by the side offset.
                xyz = calcmove.Last().P.Clone();
                abc = new ncCoord(0, 0, 0);
                Vector3 motionvect = new Vector3(0, 0, 0);
                Vector3 offsetDirection;

                ncMove.WorkingPlane wp = calcmove.First().WorkPlane;
                ncMove.MaterialSide ms = calcmove.First().MatSide;
                // In XY the side-offset direction is the right-hand normal (dy, −dx) of the last
                // piece, normalised. Other planes get no side offset.
                motionvect = new Vector3(calcmove.Last().P0.Clone(), calcmove.Last().P.Clone());

                if (wp == ncMove.WorkingPlane.XY)
                {
                    if (Vector3.Length(new Vector3(motionvect.Y, -motionvect.X, 0)) > 1e-09)
                        motionvect = Vector3.Normalize(new Vector3(motionvect.Y, -motionvect.X, 0));
                    else
                        motionvect = new Vector3(0, 0, 0);
                }
                else if (wp == ncMove.WorkingPlane.XZ)
                {
                    motionvect = new Vector3(0, 0, 0);
                }
                else if (wp == ncMove.WorkingPlane.YZ)
                {
                    motionvect = new Vector3(0, 0, 0);
                }

                // Beyond the end, the offset direction is rotated by an angle in radians equal to
                // the overshoot distance. The sign depends on material side.
                if (p > 1)
                {
                    // Example: moveslength 10 and p = 1.1 give alpha·2π = −1 rad on the left side,
                    // or +1 rad when material is on the right.
                    double alpha = (1 - p) * moveslength / 2 / Math.PI;

                    if (wp == ncMove.WorkingPlane.XY)
                    {
                        if (ms == ncMove.MaterialSide.Right)
                            alpha *= -1;
                        offsetDirection = new Vector3(motionvect.X * Math.Cos(alpha * 2 * Math.PI) - motionvect.Y * Math.Sin(alpha * 2 * Math.PI), motionvect.X * Math.Sin(alpha * 2 * Math.PI) + motionvect.Y * Math.Cos(alpha * 2 * Math.PI), 0);
                    }
                    else if (wp == ncMove.WorkingPlane.XZ)
                    {
                        offsetDirection = new Vector3(0, 0, 0);
                    }
                    else if (wp == ncMove.WorkingPlane.YZ)
                    {
                        offsetDirection = new Vector3(0, 0, 0);
                    }
                    else
                        offsetDirection = new Vector3(0, 0, 0);

                    xyz.X += offsetDirection.X * calcmove.Last().SideOffsetEnd;
                    xyz.Y += offsetDirection.Y * calcmove.Last().SideOffsetEnd;
                    xyz.Z += offsetDirection.Z * calcmove.Last().SideOffsetEnd;
                }
                else
                {
                    xyz.X += motionvect.X * calcmove.Last().SideOffsetEnd;
                    xyz.Y += motionvect.Y * calcmove.Last().SideOffsetEnd;
                    xyz.Z += motionvect.Z * calcmove.Last().SideOffsetEnd;
                }

                // Three-axis moves leave abc at zero. Bevel gives a tool direction vector; other
                // modes give interpolated rotary angles.
                if (calcmove.First().Mode != ncMove.MachiningMode.ThreeAxis)
                {

                    if (calcmove.First().Mode == ncMove.MachiningMode.Bevel)
                    {
                        // Tilt and direction are interpolated, with direction taking the shorter
                        // way round. abc becomes the unit tool axis (cos dir·sin tilt, sin dir·sin
                        // tilt, cos tilt); a tilt of 0 gives (0,0,1).
                        double deltaTilt = calcmove.Last().BevelEnd.angleA - calcmove.First().BevelStart.angleA;
                        double deltaDirection = calcmove.Last().BevelEnd.angleB - calcmove.First().BevelStart.angleB;
                        if (deltaDirection > Math.PI)
                            deltaDirection = -2 * Math.PI + deltaDirection;
                        if (deltaDirection < -Math.PI)
                            deltaDirection = +2 * Math.PI + deltaDirection;
                        double cosTilt = Math.Cos(calcmove.First().BevelStart.angleA + p * deltaTilt);
                        double sinTilt = Math.Sin(calcmove.First().BevelStart.angleA + p * deltaTilt);
                        double cosDirection = Math.Cos(calcmove.First().BevelStart.angleB + p * deltaDirection);
                        double sinDirection = Math.Sin(calcmove.First().BevelStart.angleB + p * deltaDirection);
                        abc.X = cosDirection * sinTilt;
                        abc.Y = sinDirection * sinTilt;
                        abc.Z = cosTilt;
                    }
                    else
                    {
                        // The rotary values are interpolated from the first start to the last end.
                        // For p above 1 they extrapolate past the end.
                        double deltaRot1 = calcmove.Last().A.X - calcmove.First().A0.X;
                        double deltaRot2 = calcmove.Last().A.Y - calcmove.First().A0.Y;
                        double deltaRot3 = calcmove.Last().A.Z - calcmove.First().A0.Z;


                        // Head modes take the shorter way round, so a change of 350° is treated as
                        // −10°.
                        if (calcmove.First().Mode == ncMove.MachiningMode.FiveAxisHeadHead || calcmove.First().Mode == ncMove.MachiningMode.FourAxisHead)
                        {
                            if (deltaRot1 > Math.PI)
                                deltaRot1 -= 2 * Math.PI;
                            if (deltaRot1 < -Math.PI)
                                deltaRot1 += 2 * Math.PI;
                            if (deltaRot2 > Math.PI)
                                deltaRot2 -= 2 * Math.PI;
                            if (deltaRot2 < -Math.PI)
                                deltaRot2 += 2 * Math.PI;
                            if (deltaRot3 > Math.PI)
                                deltaRot3 -= 2 * Math.PI;
                            if (deltaRot3 < -Math.PI)
                                deltaRot3 += 2 * Math.PI;
                        }

                        abc.X = calcmove.First().A0.X + p * deltaRot1;
                        // Four-axis modes set only abc.X. abc.Z is never filled here and stays 0.
                        if (calcmove.First().Mode != ncMove.MachiningMode.FourAxisTable && calcmove.First().Mode != ncMove.MachiningMode.FourAxisHead)
                            abc.Y = calcmove.First().A0.Y + p * deltaRot2;
                    }
                }


                // Walks the pieces until the cumulative length passes p·moveslength, then
                // interpolates inside that piece. At p = 1 exactly, no piece passes the strict
                // test, so the offset end point from above is kept.
                if (p <= 1)
                {
                    double partlength = 0;
                    foreach (ncMove item in calcmove)
                    {
                        piecelength = Math.Sqrt((item.P.X - item.P0.X) * (item.P.X - item.P0.X) + (item.P.Y - item.P0.Y) * (item.P.Y - item.P0.Y) + (item.P.Z - item.P0.Z) * (item.P.Z - item.P0.Z));
                        if (partlength + piecelength > moveslength * p)
                        {
                            motionvect = new Vector3(item.P0, item.P);

                            if (wp == ncMove.WorkingPlane.XY)
                            {
                                if (Vector3.Length(new Vector3(motionvect.Y, -motionvect.X, 0)) > 1e-09)
                                    motionvect = Vector3.Normalize(new Vector3(motionvect.Y, -motionvect.X, 0));
                                else
                                    motionvect = new Vector3(0, 0, 0);

                            }
                            else if (wp == ncMove.WorkingPlane.XZ)
                            {
                                motionvect = new Vector3(0, 0, 0);
                            }
                            else if (wp == ncMove.WorkingPlane.YZ)
                            {
                                motionvect = new Vector3(0, 0, 0);
                            }

                            // The local fraction is (target − length before piece) / piece length.
                            // The side offset is interpolated between the piece's start and end
                            // offsets along the piece's right-hand normal.
                            xyz.X = item.P0.X + (p * moveslength - partlength) / piecelength * (item.P.X - item.P0.X);
                            xyz.Y = item.P0.Y + (p * moveslength - partlength) / piecelength * (item.P.Y - item.P0.Y);
                            xyz.Z = item.P0.Z + (p * moveslength - partlength) / piecelength * (item.P.Z - item.P0.Z);
                            xyz.X += motionvect.X * (item.SideOffsetStart + (p * moveslength - partlength) / piecelength * (item.SideOffsetEnd - item.SideOffsetStart));
                            xyz.Y += motionvect.Y * (item.SideOffsetStart + (p * moveslength - partlength) / piecelength * (item.SideOffsetEnd - item.SideOffsetStart));
                            xyz.Z += motionvect.Z * (item.SideOffsetStart + (p * moveslength - partlength) / piecelength * (item.SideOffsetEnd - item.SideOffsetStart));
                            break;
                        }
                        else
                            partlength += piecelength;
                    }
                }
            }
            else
            {
                xyz = null;
            }
        }

        /// <summary>
        /// Advances the cursor (id, pos) by interval time. Time for a move is Length / F times the
        /// fraction left up to RangeEnd; whole moves are skipped while the interval exceeds the
        /// time left. At most 1000 moves are skipped per call; after that the remainder is added to
        /// the current move, and pos may pass RangeEnd.
        /// </summary>
        public static void TimeIntervalIncrement(List<ncMove> moves, double interval, ref int id, ref double pos)
        {
            // A zero or negative interval becomes 0.001, so the cursor always moves forward.
            if (interval <= 0)
                interval = 0.001;
            if (id < moves.Count())
            {
                double feed = moves[id].F;
                // A feed below 0.0001 is treated as 10, so stationary moves take finite time and
                // the division cannot be by zero.
                if (feed < 0.0001)
                    feed = 10;
                // Example: Length 10, F 5 gives 2 time units per full move. At pos 0.5 with
                // RangeEnd 1, one unit is left, so an interval of 0.5 ends at pos 0.5 + 0.5/2 =
                // 0.75.
                double piecetime = moves[id].Length / feed * (moves[id].RangeEnd - pos);

                int itermax = 0;
                while (interval > piecetime && itermax < 1000)
                {
                    if (id + 1 < moves.Count())
                    {
                        itermax++;
                        id++;
                        pos = moves[id].RangeStart;
                        interval -= piecetime;
                        feed = moves[id].F;
                        if (feed < 0.0001)
                            feed = 10;
                        piecetime = moves[id].Length / feed * (moves[id].RangeEnd - pos);
                    }
                    else
                    {
                        // Running past the last move signals the end with id = -1 and pos = 1.
                        id = -1;
                        pos = 1;
                        return;
                    }
                }
                // The remaining interval is converted to a fraction of the current move's full
                // duration.
                pos = pos + interval / (moves[id].Length / feed);
            }
            else
            {
                id = -1;
                pos = 1;
            }
        }

        /// <summary>
        /// Same cursor walk as TimeIntervalIncrement, but measured in distance: Length times the
        /// fraction left. There is no clamp on l and no feed. Example: Length 4 at pos 0.25 with
        /// RangeEnd 1 leaves 3, so l = 1 ends at pos 0.5.
        /// </summary>
        public static void LengthIntervalIncrement(List<ncMove> moves, double l, ref int id, ref double pos)
        {
            if (id < moves.Count())
            {
                double piecelength = moves[id].Length * (moves[id].RangeEnd - pos);

                int itermax = 0;
                while (l > piecelength && itermax < 1000)
                {
                    if (id + 1 < moves.Count())
                    {
                        itermax++;
                        id++;
                        pos = moves[id].RangeStart;
                        l -= piecelength;
                        piecelength = moves[id].Length * (moves[id].RangeEnd - pos);
                    }
                    else
                    {
                        id = -1;
                        pos = 1;
                        return;
                    }
                }
                pos = pos + l / moves[id].Length;
            }
            else
            {
                id = -1;
                pos = 1;
            }
        }

        /// <summary>
        /// Returns one tool per distinct ToolNb, in the order the tools first appear in moves. Each
        /// tool comes from toolDBT when its number is found there. Then every move's Color is set
        /// to its tool's colour. A null toolDBT is treated as empty, so every tool becomes a
        /// placeholder.
        /// </summary>
        public static List<ncTool> GetToolList(ref List<ncMove> moves, List<ncTool> toolDBT = null)
        {
            if (toolDBT == null)
                toolDBT = new List<ncTool>();

            List<ncTool> tooldist = new List<ncTool>();
            List<int> toolIDdist = new List<int>();

            foreach (ncMove move in moves)
            {
                if (!toolIDdist.Contains(move.ToolNb))
                {
                    toolIDdist.Add(move.ToolNb);
                    if (tooldist.Find(x => x.Nb == move.ToolNb) == null)
                    {
                        if (toolDBT.Find(x => x.Nb == move.ToolNb) == null)
                        {
                            // An unknown number gets a tool named with StringTable.GetString1()
                            // followed by the number, and a fully transparent colour (all ARGB
                            // components 0).
                            tooldist.Add(new ncTool(StringTable.GetString1() + move.ToolNb.ToString(), move.ToolNb, Color.FromArgb(0, 0, 0, 0)));
                        }
                        else
                        {
                            tooldist.Add(toolDBT.Find(x => x.Nb == move.ToolNb));
                        }
                    }
                }
            }
            // This second pass runs after all tools are collected, so each move gets a colour; the
            // moves are changed in place.
            foreach (ncMove move in moves)
            {
                if (tooldist.Find(x => x.Nb == move.ToolNb) != null)
                {
                    move.Color = tooldist.Find(x => x.Nb == move.ToolNb).Color;
                }
            }

            return tooldist;
        }

        /// <summary>
        /// Builds the axis–angle (Rodrigues) rotation for angle in radians. axis must already be
        /// unit length, as it is not normalised here. Entry [i,j] holds the usual Rodrigues term
        /// for row j and column i, so the turn direction follows from how Vector3.Transform indexes
        /// the array. Angle 0 gives the identity, and angle π about (0,0,1) gives diagonal (−1, −1,
        /// 1).
        /// </summary>
        internal static double[,] RotationMatrix(Vector3 axis, double angle)
        {
            double[,] matrix = new double[3, 3];
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            matrix[0, 0] = cos + axis.X * axis.X * (1 - cos);
            matrix[1, 0] = axis.X * axis.Y * (1 - cos) - axis.Z * sin;
            matrix[2, 0] = axis.X * axis.Z * (1 - cos) + axis.Y * sin;
            matrix[0, 1] = axis.Y * axis.X * (1 - cos) + axis.Z * sin;
            matrix[1, 1] = cos + axis.Y * axis.Y * (1 - cos);
            matrix[2, 1] = axis.Y * axis.Z * (1 - cos) - axis.X * sin;
            matrix[0, 2] = axis.Z * axis.X * (1 - cos) - axis.Y * sin;
            matrix[1, 2] = axis.Z * axis.Y * (1 - cos) + axis.X * sin;
            matrix[2, 2] = cos + axis.Z * axis.Z * (1 - cos);
            return matrix;
        }
    }

}
