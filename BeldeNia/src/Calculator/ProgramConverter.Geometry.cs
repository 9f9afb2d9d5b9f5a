/*
 * Geometry helpers of the converter: a double-precision vector, the 3x3 inverse, and the split
 * of a move into equal pieces.
 */
using System;
using System.Collections.Generic;
using BeldeNia;

namespace Calculator
{
    internal partial class ProgramConverter
    {
        /// <summary>
        /// Mutable value type of three doubles; the ncCoord constructors copy a point's axes or
        /// take the difference of two points.
        /// </summary>
        internal struct Vector3
        {
            internal double X, Y, Z;

            internal Vector3(double x, double y, double z)
            {
                X = x;
                Y = y;
                Z = z;
            }

            internal Vector3(ncCoord p) : this(p.X, p.Y, p.Z) { }

            // the vector from p0 to p1
            internal Vector3(ncCoord p0, ncCoord p1) : this(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z) { }

            /// <summary>
            /// Right-handed cross product, for example Cross((1,0,0),(0,1,0)) gives (0,0,1).
            /// </summary>
            internal static Vector3 Cross(Vector3 u, Vector3 v) =>
                new Vector3(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);

            internal static double Dot(Vector3 u, Vector3 v) => u.X * v.X + u.Y * v.Y + u.Z * v.Z;

            internal static double Length(Vector3 v) => Math.Sqrt(Dot(v, v));

            // the unit vector along v; a zero vector stays zero
            internal static Vector3 Normalize(Vector3 v)
            {
                double l = Length(v);
                // Only an exact zero length is returned unchanged, which avoids dividing by zero;
                // any nonzero length, however small, is scaled to one.
                return l == 0 ? v : Scale(v, 1 / l);
            }

            internal static Vector3 Scale(Vector3 v, double s) => new Vector3(v.X * s, v.Y * s, v.Z * s);

            internal static Vector3 Add(Vector3 u, Vector3 v) => new Vector3(u.X + v.X, u.Y + v.Y, u.Z + v.Z);

            // m * v, with v as a column
            internal static Vector3 Transform(double[,] m, Vector3 v) =>
                new Vector3(m[0, 0] * v.X + m[0, 1] * v.Y + m[0, 2] * v.Z,
                            m[1, 0] * v.X + m[1, 1] * v.Y + m[1, 2] * v.Z,
                            m[2, 0] * v.X + m[2, 1] * v.Y + m[2, 2] * v.Z);
        }

        internal static class Matrix3Math
        {
            // the inverse of a 3x3 matrix, by its adjugate
            internal static double[,] Invert(double[,] m)
            {
                // r[j,i] is the cofactor of m[i,j], which transposes it into the adjugate; the
                // cyclic indices (i+1)%3 and (i+2)%3 carry the cofactor sign without a (-1)^(i+j)
                // factor.
                double[,] r = new double[3, 3];
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                        r[j, i] = m[(i + 1) % 3, (j + 1) % 3] * m[(i + 2) % 3, (j + 2) % 3]
                                - m[(i + 1) % 3, (j + 2) % 3] * m[(i + 2) % 3, (j + 1) % 3];
                // Expansion along row 0: r[0,0], r[1,0] and r[2,0] are the cofactors of m[0,0],
                // m[0,1] and m[0,2].
                double det = m[0, 0] * r[0, 0] + m[0, 1] * r[1, 0] + m[0, 2] * r[2, 0];
                // Dividing the adjugate by the determinant gives the inverse.
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                        r[i, j] /= det;
                return r;
            }
        }

        /// <summary>
        /// Splits a move into n equal straight pieces: points, angles, progress range, offsets and
        /// bevel angles are interpolated, length and time shared out, and the progress time of each
        /// piece ends where the piece ends.
        /// </summary>
        internal static List<ncMove> SplitMove(ncMove move, int n)
        {
            List<ncMove> pieces = new List<ncMove>();
            // The B difference is wrapped into the half turn either side of zero so the head turns
            // the short way; for example, from 350° to 10° the raw difference of -340° becomes
            // +20°.
            double dB = move.BevelEnd.angleB - move.BevelStart.angleB;
            if (dB > Math.PI) dB -= 2 * Math.PI;
            else if (dB < -Math.PI) dB += 2 * Math.PI;
            for (int i = 0; i < n; i++)
            {
                // Fractions of the move at the piece's ends; with n = 4 and i = 1 they are 0.25
                // and 0.5. With n of zero or less the loop does not run and the list stays empty.
                double t0 = (double)i / n, t1 = (double)(i + 1) / n;
                ncMove piece = move.Clone();
                piece.P0 = PointAt(move.P0, move.P, t0);
                piece.P = PointAt(move.P0, move.P, t1);
                piece.A0 = PointAt(move.A0, move.A, t0);
                piece.A = PointAt(move.A0, move.A, t1);
                piece.RangeStart = move.RangeStart + t0 * (move.RangeEnd - move.RangeStart);
                piece.RangeEnd = move.RangeStart + t1 * (move.RangeEnd - move.RangeStart);
                piece.SideOffsetStart = move.SideOffsetStart + t0 * (move.SideOffsetEnd - move.SideOffsetStart);
                piece.SideOffsetEnd = move.SideOffsetStart + t1 * (move.SideOffsetEnd - move.SideOffsetStart);
                piece.BevelStart.angleA = move.BevelStart.angleA + t0 * (move.BevelEnd.angleA - move.BevelStart.angleA);
                piece.BevelEnd.angleA = move.BevelStart.angleA + t1 * (move.BevelEnd.angleA - move.BevelStart.angleA);
                piece.BevelStart.angleB = move.BevelStart.angleB + t0 * dB;
                piece.BevelEnd.angleB = move.BevelStart.angleB + t1 * dB;
                // Pieces are equal straight fractions of the move, so length and time divide
                // evenly.
                piece.Length = move.Length / n;
                piece.MoveTime = move.MoveTime / n;
                // ProgressTime is cumulative at the end of the move, so each piece subtracts the
                // time still left after it; with ProgressTime 10, MoveTime 4 and n = 2, the pieces
                // end at 8 and 10.
                piece.ProgressTime = move.ProgressTime - (1 - t1) * move.MoveTime;
                // Progress is scaled in proportion to time; when ProgressTime is not positive, the
                // piece keeps the Progress of the clone.
                if (move.ProgressTime > 0)
                    piece.Progress = move.Progress * piece.ProgressTime / move.ProgressTime;
                pieces.Add(piece);
            }
            return pieces;
        }

        /// <summary>
        /// Linear interpolation: t = 0 gives p0 and t = 1 gives p1.
        /// </summary>
        private static ncCoord PointAt(ncCoord p0, ncCoord p1, double t) =>
            new ncCoord(p0.X + t * (p1.X - p0.X), p0.Y + t * (p1.Y - p0.Y), p0.Z + t * (p1.Z - p0.Z));
    }
}
