/*
 * Turns part geometry into a Mesh of triangles and line segments, then reshapes it in place.
 * LoadModel reads binary triangle files directly, or parses text triangles from a built-in sample
 * or a file. It then applies scale, rotation, centering and offset in that fixed
 * order, and centering measures the mesh only after it has been scaled and rotated. The two
 * revolve methods sweep profile points (P.X a radius, P.Y an axial position) around an axis, with
 * Circle splitting arcs into points. Every transform mutates the Mesh it is given, so every holder
 * of that instance sees the change.
 */
using OpenTK;
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StringStore;

namespace Lookup
{
	/// <summary>
	/// Static helpers only; every transform edits the Triangle and Segment objects inside the given
	/// Mesh rather than returning a copy.
	/// </summary>
	class MeshTools
	{
		/// <summary>
		/// Container filled by the loader and the revolve methods; triangles form surfaces,
		/// segments form outline rings, and each transform walks both lists.
		/// </summary>
		internal class Mesh
		{
			internal List<Triangle> Triangles = new List<Triangle>();
			internal List<Segment> Segments = new List<Segment>();

			/// <summary>
			/// Adds the outline as segments: every triangle edge except one that two triangles in
			/// the same plane share, so two triangles that make a quad show its four sides and not
			/// its diagonal.
			/// </summary>
			internal void AddOutline()
			{
				var edges = new Dictionary<(Vector3, Vector3), List<Triangle>>();
				foreach (Triangle t in Triangles)
				{
					foreach (var e in new[] { (t.V0, t.V1), (t.V1, t.V2), (t.V2, t.V0) })
					{
						// Both directions of an edge share one key: the smaller corner comes first.
						bool first = e.Item1.X != e.Item2.X ? e.Item1.X < e.Item2.X : e.Item1.Y != e.Item2.Y ? e.Item1.Y < e.Item2.Y : e.Item1.Z < e.Item2.Z;
						var key = first ? e : (e.Item2, e.Item1);
						if (!edges.TryGetValue(key, out List<Triangle> l)) {edges[key] = l = new List<Triangle>();}
						l.Add(t);
					}
				}
				foreach (var e in edges)
				{
					if (e.Value.Count != 2 || Vector3.Dot(e.Value[0].Normal.Normalized(), e.Value[1].Normal.Normalized()) < 0.999f)
					{Segments.Add(new Segment { Start = e.Key.Item1, End = e.Key.Item2 });}
				}
			}

			/// <summary>
			/// Readies a loaded mesh for drawing: the bounds of every triangle, and the outline for
			/// a mesh that has none yet.
			/// </summary>
			internal void Prepare()
			{
				foreach (Triangle t in Triangles) {t.ComputeBounds();}
				if (!Segments.Any() && Triangles.Count < 100000) {AddOutline();}
			}
		}

		/// <summary>
		/// Face with three corners, a normal and an axis-aligned box; the normal follows the
		/// winding V0, V1, V2 and has to be recomputed after the corners move.
		/// </summary>
		internal class Triangle
		{
			/// <summary>
			/// Shallow copy; the Vector3 fields are OpenTK structs, so the copy holds its own
			/// coordinates and later edits to this triangle don't reach it.
			/// </summary>
			internal Triangle Clone()
			{
				return (Triangle)this.MemberwiseClone();
			}

			/// <summary>
			/// The normal is the cross product of the edges V0 to V1 and V0 to V2, scaled to about
			/// unit length by NormalizeFast. Example: V0=(0,0,0), V1=(1,0,0), V2=(0,1,0) gives
			/// (0,0,1); swapping V1 and V2 gives (0,0,-1).
			/// </summary>
			internal void ComputeNormal()
			{
				Vector3 v1 = new Vector3(V1[0] - V0[0], V1[1] - V0[1], V1[2] - V0[2]);
				Vector3 v2 = new Vector3(V2[0] - V0[0], V2[1] - V0[1], V2[2] - V0[2]);
				this.Normal = Vector3.Cross(v1, v2);
				this.Normal.NormalizeFast();
			}

			/// <summary>
			/// Per-axis min and max over the three corners: corners (0,5,1), (2,-1,1), (1,0,3) give
			/// min (0,-1,1) and max (2,5,3). The transforms below don't call it, so the box
			/// reflects the corners at the last call.
			/// </summary>
			internal void ComputeBounds()
			{
				this.BoundsMin[0] = Math.Min(Math.Min(V0[0], V1[0]), V2[0]);
				this.BoundsMin[1] = Math.Min(Math.Min(V0[1], V1[1]), V2[1]);
				this.BoundsMin[2] = Math.Min(Math.Min(V0[2], V1[2]), V2[2]);

				this.BoundsMax[0] = Math.Max(Math.Max(V0[0], V1[0]), V2[0]);
				this.BoundsMax[1] = Math.Max(Math.Max(V0[1], V1[1]), V2[1]);
				this.BoundsMax[2] = Math.Max(Math.Max(V0[2], V1[2]), V2[2]);
			}

			internal Vector3 V0 = new Vector3(0, 0, 0);
			internal Vector3 V1 = new Vector3(0, 0, 0);
			internal Vector3 V2 = new Vector3(0, 0, 0);
			internal Vector3 Normal = new Vector3(0, 0, 0);
			internal Vector3 BoundsMin = new Vector3(0, 0, 0);
			internal Vector3 BoundsMax = new Vector3(0, 0, 0);
		}

		/// <summary>
		/// Straight piece from Start to End used for outline rings; it carries no normal.
		/// </summary>
		internal class Segment
		{
			/// <summary>
			/// Shallow copy; Start and End are structs, so the copy keeps its own coordinates.
			/// </summary>
			internal Segment Clone()
			{
				return (Segment)this.MemberwiseClone();
			}

			internal Vector3 Start = new Vector3(0, 0, 0);
			internal Vector3 End = new Vector3(0, 0, 0);
		}

		/// <summary>
		/// Returns a new Mesh for the path or sample name, placed according to position. Any exception
		/// inside, from reading or from parsing a token, is swallowed and yields an empty Mesh, so
		/// callers never get an error or a partial text load.
		/// </summary>
		internal static Mesh LoadModel(string name, BeldeNia.ncPartPos position)
		{
			try
			{
				Mesh mesh = new Mesh();
				bool binary = false;

				// An existing file is first checked for binary content; a name that is not a file
				// goes straight to the sample lookup below.
				if (File.Exists(name))
				{
					// The whole file is read as text and counted as binary if any control
					// character other than CR or LF appears.
					if (File.ReadAllText(name).Any(c => char.IsControl(c) && c != '\r' && c != '\n'))
					{
						using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(name), System.Text.Encoding.ASCII))
						{
							// Binary layout: an 80-byte header and a 32-bit triangle count, both
							// skipped; the loop reads records until the stream ends rather than
							// relying on the count.
							binaryReader.ReadBytes(80);
							binaryReader.ReadInt32();
							// Each record is 50 bytes: twelve 32-bit floats (normal, then three
							// corners) and a 16-bit value. A short record at the end throws inside
							// the try and is dropped without adding a triangle.
							while (binaryReader.BaseStream.Position < binaryReader.BaseStream.Length)
							{
								try
								{
									Triangle triangle = new Triangle();
									triangle.Normal = new Vector3(binaryReader.ReadSingle(), binaryReader.ReadSingle(), binaryReader.ReadSingle());
									triangle.V0 = new Vector3(binaryReader.ReadSingle(), binaryReader.ReadSingle(), binaryReader.ReadSingle());
									triangle.V1 = new Vector3(binaryReader.ReadSingle(), binaryReader.ReadSingle(), binaryReader.ReadSingle());
									triangle.V2 = new Vector3(binaryReader.ReadSingle(), binaryReader.ReadSingle(), binaryReader.ReadSingle());
									// The stored normal is replaced by one computed from the
									// corners, so it always follows the winding.
									triangle.ComputeNormal();
									// The 16-bit value after the corners is read only to reach the
									// next record.
									binaryReader.ReadUInt16();
									mesh.Triangles.Add(triangle);
								}
								catch
								{
								}
							}
						}
						binary = true;
					}
				}

				// Sample text is written into this memory stream and rewound to position 0 so the
				// reader starts at its first character; without the Flush the writer's buffer
				// would leave the stream empty.
				MemoryStream sampleStream = new MemoryStream();
				StreamWriter sampleWriter = new StreamWriter(sampleStream);

				TextReader textReader;

				// A binary mesh has no text to read. Otherwise name is compared against twelve sample
				// names, each paired with its own ResourceKeys
				// text; only when none matches is name opened as a file, and a missing file returns
				// the empty mesh.
				if (binary) {textReader = TextReader.Null;}
				else if (name == StringPool.Text0()) {sampleWriter.Write(ResourceKeys.Key0); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text1()) {sampleWriter.Write(ResourceKeys.Key1); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text2()) {sampleWriter.Write(ResourceKeys.Key2); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text3()) {sampleWriter.Write(ResourceKeys.Key3); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text4()) {sampleWriter.Write(ResourceKeys.Key4); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text5()) {sampleWriter.Write(ResourceKeys.Key5); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text6()) {sampleWriter.Write(ResourceKeys.Key6); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text7()) {sampleWriter.Write(ResourceKeys.Key7); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text8()) {sampleWriter.Write(ResourceKeys.Key8); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text9()) {sampleWriter.Write(ResourceKeys.Key9); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text10()) {sampleWriter.Write(ResourceKeys.Key10); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else if (name == StringPool.Text11()) {sampleWriter.Write(ResourceKeys.Key11); sampleWriter.Flush(); sampleStream.Position = 0; textReader = new StreamReader(sampleStream);}
				else {if (File.Exists(name)) {textReader = new StreamReader(name);} else {return mesh;}}

				// Holds the triangle being filled; vertexIndex counts how many of its corners have
				// been read, from 0 to 2.
				Triangle triangle1 = new Triangle();
				int vertexIndex = 0;

				// The reader is disposed when the text ends or a token fails to parse.
				using (textReader)
				while (textReader.Peek() >= 0)
				{
					// Tokens are split on the separator from StringPool.Text12 with empty entries
					// removed, so repeated separators add no blank tokens. An empty line gives no
					// tokens and is skipped.
					string[] tokens = textReader.ReadLine().Split(new string[] { StringPool.Text12() }, StringSplitOptions.RemoveEmptyEntries);
					if (tokens.Length == 0) {continue;}

					// A line whose first two tokens match Text13 and Text14 starts a fresh
					// triangle; tokens 2 to 4 are its normal, and the corner count restarts at 0.
					if (tokens[0] == StringPool.Text13() && tokens[1] == StringPool.Text14())
					{
						triangle1 = new Triangle();
						triangle1.Normal[0] = float.Parse(tokens[2], CultureInfo.InvariantCulture);
						triangle1.Normal[1] = float.Parse(tokens[3], CultureInfo.InvariantCulture);
						triangle1.Normal[2] = float.Parse(tokens[4], CultureInfo.InvariantCulture);
						vertexIndex = 0;
					}

					// A line starting with Text15 carries one corner in tokens 1 to 3, parsed in
					// invariant culture so a dot is always the decimal mark.
					if (tokens[0] == StringPool.Text15())
					{
						if (vertexIndex == 0)
						{
							triangle1.V0[0] = float.Parse(tokens[1], CultureInfo.InvariantCulture);
							triangle1.V0[1] = float.Parse(tokens[2], CultureInfo.InvariantCulture);
							triangle1.V0[2] = float.Parse(tokens[3], CultureInfo.InvariantCulture);
							vertexIndex += 1;
						}
						else if (vertexIndex == 1)
						{
							triangle1.V1[0] = float.Parse(tokens[1], CultureInfo.InvariantCulture);
							triangle1.V1[1] = float.Parse(tokens[2], CultureInfo.InvariantCulture);
							triangle1.V1[2] = float.Parse(tokens[3], CultureInfo.InvariantCulture);
							vertexIndex += 1;
						}
						else if (vertexIndex == 2)
						{
							triangle1.V2[0] = float.Parse(tokens[1], CultureInfo.InvariantCulture);
							triangle1.V2[1] = float.Parse(tokens[2], CultureInfo.InvariantCulture);
							triangle1.V2[2] = float.Parse(tokens[3], CultureInfo.InvariantCulture);
							vertexIndex += 1;
							// The third corner completes the triangle: its normal is recomputed
							// from the corners, replacing the parsed one, and it is added.
							triangle1.ComputeNormal();
							mesh.Triangles.Add(triangle1);
							vertexIndex = 0;
						}
					}
				}

				// Meshes of 100000 triangles or more skip AddOutline.
				if (mesh.Triangles.Count < 100000) {mesh.AddOutline();}

				// Scale runs when any of the three factors differs from 1 by more than 0.0001;
				// factors (2,0.5,1) run it.
				if (Math.Abs(position.Scale.X - 1) + Math.Abs(position.Scale.Y - 1) + Math.Abs(position.Scale.Z - 1) > 0.0001)
				{Scale(ref mesh, (float)position.Scale.X, (float)position.Scale.Y, (float)position.Scale.Z);}

				// Angles are in degrees; Rotate runs when the sum of their absolute values is
				// above 0.0001, and it turns about X, then Y, then Z.
				if (Math.Abs(position.Rotation.X) + Math.Abs(position.Rotation.Y) + Math.Abs(position.Rotation.Z) > 0.0001)
				{
					Rotate(ref mesh, (float)position.Rotation.X, (float)position.Rotation.Y, (float)position.Rotation.Z);
				}

				// Each axis picks its own centering mode, and an axis set to TurnOff keeps its
				// shift at 0.
				if (position.CenteringTypeX != BeldeNia.ncPartPos.CenteringType.TurnOff || position.CenteringTypeY != BeldeNia.ncPartPos.CenteringType.TurnOff || position.CenteringTypeZ != BeldeNia.ncPartPos.CenteringType.TurnOff)
				{
					float shiftX = 0f, shiftY = 0f, shiftZ = 0f;

					// MinModel moves the minimum to 0, MaxModel the maximum, Both the midpoint.
					// Example: X from -10 to 30 gives shiftX = 10 for MinModel, -30 for MaxModel and
					// -10 for Both, which puts the range at -20..20.
					if (position.CenteringTypeX == BeldeNia.ncPartPos.CenteringType.MinModel) {shiftX = -MinX(mesh);}
					else if (position.CenteringTypeX == BeldeNia.ncPartPos.CenteringType.MaxModel) {shiftX = -MaxX(mesh);}
					else if (position.CenteringTypeX == BeldeNia.ncPartPos.CenteringType.Both) {shiftX = -(MinX(mesh) + MaxX(mesh)) / 2f;}

					if (position.CenteringTypeY == BeldeNia.ncPartPos.CenteringType.MinModel) {shiftY = -MinY(mesh);}
					else if (position.CenteringTypeY == BeldeNia.ncPartPos.CenteringType.MaxModel) {shiftY = -MaxY(mesh);}
					else if (position.CenteringTypeY == BeldeNia.ncPartPos.CenteringType.Both) {shiftY = -(MinY(mesh) + MaxY(mesh)) / 2f;}

					if (position.CenteringTypeZ == BeldeNia.ncPartPos.CenteringType.MinModel) {shiftZ = -MinZ(mesh);}
					else if (position.CenteringTypeZ == BeldeNia.ncPartPos.CenteringType.MaxModel) {shiftZ = -MaxZ(mesh);}
					else if (position.CenteringTypeZ == BeldeNia.ncPartPos.CenteringType.Both) {shiftZ = -(MinZ(mesh) + MaxZ(mesh)) / 2f;}

					// All three shifts are applied in one Translate pass.
					Translate(ref mesh, shiftX, shiftY, shiftZ);
				}

				// The user offset is added last, on top of any centering; a sum of absolute
				// components up to 0.000001 skips it.
				if (Math.Abs(position.Translation.X) + Math.Abs(position.Translation.Y) + Math.Abs(position.Translation.Z) > 0.000001)
				{Translate(ref mesh, (float)position.Translation.X, (float)position.Translation.Y, (float)position.Translation.Z);}

				return mesh;
			}
			catch
			{
				return new Mesh();
			}
		}

		/// <summary>
		/// Appends triangles to mesh by sweeping each profile step around the axis. Element q+1
		/// decides how p[q] joins p[q+1]: LineTo gives one band, while ArcClockwiseTo and ArcCounterClockwiseTo give an
		/// arc split by Circle, with arcStep as its step angle; other types add nothing. The type
		/// of p[0] is never read.
		/// </summary>
		internal static void RevolveProfileSurface(List<BeldeNia.ncProfile> p, ref Mesh mesh, int axisView, float sectorRadian, float arcStep)
		{
			Vector3 a = new Vector3(0, 0, 0);
			Vector3 b = new Vector3(0, 0, 0);
			Vector3 c = new Vector3(0, 0, 0);
			Vector3 d = new Vector3(0, 0, 0);

			// z is the sector count for a full turn; the loops take 2*z steps of pi/z each, half a
			// sector. Example: sectorRadian = pi/4 gives z = 8 and 16 steps of pi/8.
			int z = (int)Math.Ceiling(Math.Abs(2 * Math.PI / sectorRadian));

			for (int q = 0; q < p.Count - 1; q++)
			{
				if (p[q + 1].Type == BeldeNia.ncProfile.ProfileType.LineTo)
				{
					// Each step builds a quad: a and b on the ring of p[q] at steps w and w+1, c
					// and d on the ring of p[q+1] at w+1 and w.
					for (int w = 0; w < 2 * z; w++)
					{
						// P.X is the radius and P.Y the axial position, so the sweep axis is Z
						// before the remap below.
						a = new Vector3((float)(p[q].Start.X * Math.Cos((w + 0) * 2 * Math.PI / z / 2)), (float)(p[q].Start.X * Math.Sin((w + 0) * 2 * Math.PI / z / 2)), (float)p[q].Start.Y);
						b = new Vector3((float)(p[q].Start.X * Math.Cos((w + 1) * 2 * Math.PI / z / 2)), (float)(p[q].Start.X * Math.Sin((w + 1) * 2 * Math.PI / z / 2)), (float)p[q].Start.Y);
						c = new Vector3((float)(p[q + 1].Start.X * Math.Cos((w + 1) * 2 * Math.PI / z / 2)), (float)(p[q + 1].Start.X * Math.Sin((w + 1) * 2 * Math.PI / z / 2)), (float)p[q + 1].Start.Y);
						d = new Vector3((float)(p[q + 1].Start.X * Math.Cos((w + 0) * 2 * Math.PI / z / 2)), (float)(p[q + 1].Start.X * Math.Sin((w + 0) * 2 * Math.PI / z / 2)), (float)p[q + 1].Start.Y);

						// axisView 0 maps (x,y,z) to (z,x,y), making X the sweep axis; 1 maps it
						// to (x,z,y), making it Y; any other value keeps Z.
						if (axisView == 0)
						{
							a = new Vector3(a[2], a[0], a[1]);
							b = new Vector3(b[2], b[0], b[1]);
							c = new Vector3(c[2], c[0], c[1]);
							d = new Vector3(d[2], d[0], d[1]);
						}
						else if (axisView == 1)
						{
							a = new Vector3(a[0], a[2], a[1]);
							b = new Vector3(b[0], b[2], b[1]);
							c = new Vector3(c[0], c[2], c[1]);
							d = new Vector3(d[0], d[2], d[1]);
						}

						// When p[q] lies on the axis, a and b coincide and triangle a,b,c has no
						// area, so it is skipped; the next check does the same for p[q+1] and
						// triangle a,c,d.
						if (p[q].Start.X > 0.000001)
						{
							var t = new Triangle();
							t.V0 = a; t.V1 = b; t.V2 = c;
							// The normal follows the winding a, b, c; ComputeNormal then derives
							// it again from the same corners.
							t.Normal = Vector3.Cross(b - a, c - a);
							t.Normal.NormalizeFast();
							t.ComputeNormal();
							mesh.Triangles.Add(t);
						}

						if (p[q + 1].Start.X > 0.000001)
						{
							var t = new Triangle();
							t.V0 = a; t.V1 = c; t.V2 = d;
							t.Normal = Vector3.Cross(c - a, d - a);
							t.Normal.NormalizeFast();
							t.ComputeNormal();
							mesh.Triangles.Add(t);
						}
					}
				}
				else if (p[q + 1].Type == BeldeNia.ncProfile.ProfileType.ArcClockwiseTo || p[q + 1].Type == BeldeNia.ncProfile.ProfileType.ArcCounterClockwiseTo)
				{
					// counterClockwise is true for ArcCounterClockwiseTo and false for ArcClockwiseTo, and it is passed to Circle
					// as the direction.
					bool counterClockwise = true;
					if (p[q + 1].Type == BeldeNia.ncProfile.ProfileType.ArcClockwiseTo){counterClockwise = false;}

					// Circle works in the profile plane: the center C and both endpoints get z =
					// 0, and each row of arcPoints holds the radius in column 0 and the axial position in
					// column 1.
					float[,] arcPoints = Circle(new Vector3((float)p[q + 1].Center.X, (float)p[q + 1].Center.Y, 0), new Vector3((float)p[q].Start.X, (float)p[q].Start.Y, 0), new Vector3((float)p[q + 1].Start.X, (float)p[q + 1].Start.Y, 0), counterClockwise, arcStep);

					var pointCount = arcPoints.GetLength(0);

					// Each pair of neighbouring arc points i and i+1 is swept like a LineTo element.
					for (int i = 0; i < pointCount - 1; i++)
					{
						for (int j = 0; j < 2 * z; j++)
						{
							a = new Vector3((float)(arcPoints[i, 0] * Math.Cos((j + 0) * 2 * Math.PI / z / 2)), (float)(arcPoints[i, 0] * Math.Sin((j + 0) * 2 * Math.PI / z / 2)), arcPoints[i, 1]);
							b = new Vector3((float)(arcPoints[i, 0] * Math.Cos((j + 1) * 2 * Math.PI / z / 2)), (float)(arcPoints[i, 0] * Math.Sin((j + 1) * 2 * Math.PI / z / 2)), arcPoints[i, 1]);
							c = new Vector3((float)(arcPoints[i + 1, 0] * Math.Cos((j + 1) * 2 * Math.PI / z / 2)), (float)(arcPoints[i + 1, 0] * Math.Sin((j + 1) * 2 * Math.PI / z / 2)), arcPoints[i + 1, 1]);
							d = new Vector3((float)(arcPoints[i + 1, 0] * Math.Cos((j + 0) * 2 * Math.PI / z / 2)), (float)(arcPoints[i + 1, 0] * Math.Sin((j + 0) * 2 * Math.PI / z / 2)), arcPoints[i + 1, 1]);

							if (axisView == 0)
							{
								a = new Vector3(a[2], a[0], a[1]);
								b = new Vector3(b[2], b[0], b[1]);
								c = new Vector3(c[2], c[0], c[1]);
								d = new Vector3(d[2], d[0], d[1]);
							}
							else if (axisView == 1)
							{
								a = new Vector3(a[0], a[2], a[1]);
								b = new Vector3(b[0], b[2], b[1]);
								c = new Vector3(c[0], c[2], c[1]);
								d = new Vector3(d[0], d[2], d[1]);
							}

							// Only the first arc point can be p[q] itself, so the on-axis skip
							// applies only at i = 0; inner points always produce both triangles.
							if (p[q].Start.X > 0.000001 || i > 0)
							{
								var t = new Triangle();
								t.V0 = a; t.V1 = b; t.V2 = c;
								t.Normal = Vector3.Cross(b - a, c - a);
								t.Normal.NormalizeFast();
								t.ComputeNormal();
								mesh.Triangles.Add(t);
							}

							// Only the last pair, i = pointCount-2, ends on p[q+1], so the on-axis skip for
							// the second triangle applies only there.
							if (p[q + 1].Start.X > 0.000001 || i < pointCount - 2)
							{
								var t = new Triangle();
								t.V0 = a; t.V1 = c; t.V2 = d;
								t.Normal = Vector3.Cross(c - a, d - a);
								t.Normal.NormalizeFast();
								t.ComputeNormal();
								mesh.Triangles.Add(t);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends outline rings: for every profile point after the first, a circle of 2*z segments
		/// at radius P.X and axial position P.Y, with the same step and axis remap as
		/// RevolveProfileSurface. Profile types are not read, so arcs give rings only at their
		/// endpoints.
		/// </summary>
		internal static void RevolveProfileSegments(List<BeldeNia.ncProfile> p, ref Mesh mesh, int axisView, float sectorRadian)
		{
			Vector3 a = new Vector3(0, 0, 0);
			Vector3 b = new Vector3(0, 0, 0);
			int z = (int)Math.Ceiling(Math.Abs(2 * Math.PI / sectorRadian));

			// q stops at Count-2 and uses p[q+1], so p[0] never gets a ring and a one-point list
			// adds nothing.
			for (int q = 0; q < p.Count - 1; q++)
			{
				for (int w = 0; w < 2 * z; w++)
				{
					// A point with radius 0 still adds 2*z segments of zero length.
					a = new Vector3((float)(p[q + 1].Start.X * Math.Cos((w + 0) * 2 * Math.PI / z / 2)), (float)(p[q + 1].Start.X * Math.Sin((w + 0) * 2 * Math.PI / z / 2)), (float)p[q + 1].Start.Y);
					b = new Vector3((float)(p[q + 1].Start.X * Math.Cos((w + 1) * 2 * Math.PI / z / 2)), (float)(p[q + 1].Start.X * Math.Sin((w + 1) * 2 * Math.PI / z / 2)), (float)p[q + 1].Start.Y);

					if (axisView == 0)
					{
						a = new Vector3(a[2], a[0], a[1]);
						b = new Vector3(b[2], b[0], b[1]);
					}
					else if (axisView == 1)
					{
						a = new Vector3(a[0], a[2], a[1]);
						b = new Vector3(b[0], b[2], b[1]);
					}

					var t = new Segment();
					t.Start = a; t.End = b;
					mesh.Segments.Add(t);
				}
			}
		}

		/// <summary>
		/// Rotates every triangle corner and segment end by angles given in degrees, first about X,
		/// then Y, then Z; the order matters because rotations about different axes don't commute.
		/// </summary>
		internal static void Rotate(ref Mesh mesh, float rx, float ry, float rz)
		{
			// Degrees to radians: 90 becomes about 1.5708.
			rx = (float)(rx * Math.PI / 180);
			ry = (float)(ry * Math.PI / 180);
			rz = (float)(rz * Math.PI / 180);

			// About X: y' = y cos + z sin and z' = -y sin + z cos. Example with rx = 90: (0,1,0)
			// becomes (0,0,-1). Each pass reads the values left by the previous axis.
			foreach (Triangle w in mesh.Triangles) {w.V0 = new Vector3(w.V0[0], (float)(w.V0[1] * Math.Cos(rx) + w.V0[2] * Math.Sin(rx)), (float)(-w.V0[1] * Math.Sin(rx) + w.V0[2] * Math.Cos(rx)));}
			foreach (Triangle w in mesh.Triangles) {w.V1 = new Vector3(w.V1[0], (float)(w.V1[1] * Math.Cos(rx) + w.V1[2] * Math.Sin(rx)), (float)(-w.V1[1] * Math.Sin(rx) + w.V1[2] * Math.Cos(rx)));}
			foreach (Triangle w in mesh.Triangles) {w.V2 = new Vector3(w.V2[0], (float)(w.V2[1] * Math.Cos(rx) + w.V2[2] * Math.Sin(rx)), (float)(-w.V2[1] * Math.Sin(rx) + w.V2[2] * Math.Cos(rx)));}

			foreach (Triangle w in mesh.Triangles) {w.V0 = new Vector3(w.V0[0] * (float)Math.Cos(ry) + w.V0[2] * (float)Math.Sin(ry), w.V0[1], -w.V0[0] * (float)Math.Sin(ry) + w.V0[2] * (float)Math.Cos(ry));}
			foreach (Triangle w in mesh.Triangles) {w.V1 = new Vector3(w.V1[0] * (float)Math.Cos(ry) + w.V1[2] * (float)Math.Sin(ry), w.V1[1], -w.V1[0] * (float)Math.Sin(ry) + w.V1[2] * (float)Math.Cos(ry));}
			foreach (Triangle w in mesh.Triangles) {w.V2 = new Vector3(w.V2[0] * (float)Math.Cos(ry) + w.V2[2] * (float)Math.Sin(ry), w.V2[1], -w.V2[0] * (float)Math.Sin(ry) + w.V2[2] * (float)Math.Cos(ry));}

			foreach (Triangle w in mesh.Triangles) {w.V0 = new Vector3(w.V0[0] * (float)Math.Cos(rz) + w.V0[1] * (float)Math.Sin(rz), -w.V0[0] * (float)Math.Sin(rz) + w.V0[1] * (float)Math.Cos(rz), w.V0[2]);}
			foreach (Triangle w in mesh.Triangles) {w.V1 = new Vector3(w.V1[0] * (float)Math.Cos(rz) + w.V1[1] * (float)Math.Sin(rz), -w.V1[0] * (float)Math.Sin(rz) + w.V1[1] * (float)Math.Cos(rz), w.V1[2]);}
			foreach (Triangle w in mesh.Triangles) {w.V2 = new Vector3(w.V2[0] * (float)Math.Cos(rz) + w.V2[1] * (float)Math.Sin(rz), -w.V2[0] * (float)Math.Sin(rz) + w.V2[1] * (float)Math.Cos(rz), w.V2[2]);}

			foreach (Segment w in mesh.Segments) {w.Start = new Vector3(w.Start[0], (float)(w.Start[1] * Math.Cos(rx) + w.Start[2] * Math.Sin(rx)), (float)(-w.Start[1] * Math.Sin(rx) + w.Start[2] * Math.Cos(rx)));}
			foreach (Segment w in mesh.Segments) {w.End = new Vector3(w.End[0], (float)(w.End[1] * Math.Cos(rx) + w.End[2] * Math.Sin(rx)), (float)(-w.End[1] * Math.Sin(rx) + w.End[2] * Math.Cos(rx)));}

			foreach (Segment w in mesh.Segments) {w.Start = new Vector3(w.Start[0] * (float)Math.Cos(ry) + w.Start[2] * (float)Math.Sin(ry), w.Start[1], -w.Start[0] * (float)Math.Sin(ry) + w.Start[2] * (float)Math.Cos(ry));}
			foreach (Segment w in mesh.Segments) {w.End = new Vector3(w.End[0] * (float)Math.Cos(ry) + w.End[2] * (float)Math.Sin(ry), w.End[1], -w.End[0] * (float)Math.Sin(ry) + w.End[2] * (float)Math.Cos(ry));}

			foreach (Segment w in mesh.Segments) {w.Start = new Vector3(w.Start[0] * (float)Math.Cos(rz) + w.Start[1] * (float)Math.Sin(rz), -w.Start[0] * (float)Math.Sin(rz) + w.Start[1] * (float)Math.Cos(rz), w.Start[2]);}
			foreach (Segment w in mesh.Segments) {w.End = new Vector3(w.End[0] * (float)Math.Cos(rz) + w.End[1] * (float)Math.Sin(rz), -w.End[0] * (float)Math.Sin(rz) + w.End[1] * (float)Math.Cos(rz), w.End[2]);}

			// Normals are recomputed from the rotated corners; BoundsMin and BoundsMax are left as
			// they were.
			foreach (Triangle w in mesh.Triangles) {w.ComputeNormal();}
		}

		/// <summary>
		/// Adds (px,py,pz) to every corner and segment end; a shift doesn't change a direction, so
		/// normals are left as they are.
		/// </summary>
		internal static void Translate(ref Mesh mesh, float px, float py, float pz)
		{
			foreach (Triangle w in mesh.Triangles) {w.V0 = new Vector3(w.V0[0] + px, w.V0[1] + py, w.V0[2] + pz);}
			foreach (Triangle w in mesh.Triangles) {w.V1 = new Vector3(w.V1[0] + px, w.V1[1] + py, w.V1[2] + pz);}
			foreach (Triangle w in mesh.Triangles) {w.V2 = new Vector3(w.V2[0] + px, w.V2[1] + py, w.V2[2] + pz);}

			foreach (Segment w in mesh.Segments) {w.Start = new Vector3(w.Start[0] + px, w.Start[1] + py, w.Start[2] + pz);}
			foreach (Segment w in mesh.Segments) {w.End = new Vector3(w.End[0] + px, w.End[1] + py, w.End[2] + pz);}
		}

		/// <summary>
		/// Multiplies each coordinate by its axis factor; normals are recomputed from the scaled
		/// corners, bounds are not touched.
		/// </summary>
		internal static void Scale(ref Mesh mesh, float sx, float sy, float sz)
		{
			foreach (Triangle w in mesh.Triangles) {w.V0 = new Vector3(w.V0[0] * sx, w.V0[1] * sy, w.V0[2] * sz);}
			foreach (Triangle w in mesh.Triangles) {w.V1 = new Vector3(w.V1[0] * sx, w.V1[1] * sy, w.V1[2] * sz);}
			foreach (Triangle w in mesh.Triangles) {w.V2 = new Vector3(w.V2[0] * sx, w.V2[1] * sy, w.V2[2] * sz);}

			foreach (Segment w in mesh.Segments) {w.Start = new Vector3(w.Start[0] * sx, w.Start[1] * sy, w.Start[2] * sz);}
			foreach (Segment w in mesh.Segments) {w.End = new Vector3(w.End[0] * sx, w.End[1] * sy, w.End[2] * sz);}

			foreach (Triangle w in mesh.Triangles) {w.ComputeNormal();}
		}

		/// <summary>
		/// Exchanges X and Z of every corner, normal and segment end.
		/// </summary>
		internal static void SwapXZAxes(ref Mesh mesh)
		{
			Triangle a;
			Segment b;

			foreach (Triangle w in mesh.Triangles)
			{
				// The clone is a snapshot of this triangle before the step, and each new vector is
				// built from it.
				a = w.Clone();
				w.V0 = new Vector3(a.V0[2], a.V0[1], a.V0[0]);
				w.V1 = new Vector3(a.V1[2], a.V1[1], a.V1[0]);
				w.V2 = new Vector3(a.V2[2], a.V2[1], a.V2[0]);
				w.Normal = new Vector3(a.Normal[2], a.Normal[1], a.Normal[0]);
			}

			foreach (Segment w in mesh.Segments)
			{
				b = w.Clone();
				w.Start = new Vector3(b.Start[2], b.Start[1], b.Start[0]);
				w.End = new Vector3(b.End[2], b.End[1], b.End[0]);
			}
		}

		/// <summary>
		/// Exchanges Y and Z of every corner, normal and segment end, reading from a snapshot as
		/// SwapXZAxes does.
		/// </summary>
		internal static void SwapYZAxes(ref Mesh mesh)
		{
			Triangle a;
			Segment b;

			foreach (Triangle w in mesh.Triangles)
			{
				a = w.Clone();
				w.V0 = new Vector3(a.V0[0], a.V0[2], a.V0[1]);
				w.V1 = new Vector3(a.V1[0], a.V1[2], a.V1[1]);
				w.V2 = new Vector3(a.V2[0], a.V2[2], a.V2[1]);
				w.Normal = new Vector3(a.Normal[0], a.Normal[2], a.Normal[1]);
			}

			foreach (Segment w in mesh.Segments)
			{
				b = w.Clone();
				w.Start = new Vector3(b.Start[0], b.Start[2], b.Start[1]);
				w.End = new Vector3(b.End[0], b.End[2], b.End[1]);
			}
		}

		/// <summary>
		/// Negates Z of every corner, normal and segment end; the corner order is kept.
		/// </summary>
		internal static void MirrorZ(ref Mesh mesh)
		{
			Triangle a;
			Segment b;

			foreach (Triangle w in mesh.Triangles)
			{
				a = w.Clone();
				w.V0 = new Vector3(a.V0[0], a.V0[1], -a.V0[2]);
				w.V1 = new Vector3(a.V1[0], a.V1[1], -a.V1[2]);
				w.V2 = new Vector3(a.V2[0], a.V2[1], -a.V2[2]);
				w.Normal = new Vector3(a.Normal[0], a.Normal[1], -a.Normal[2]);
			}

			foreach (Segment w in mesh.Segments)
			{
				b = w.Clone();
				w.Start = new Vector3(b.Start[0], b.Start[1], -b.Start[2]);
				w.End = new Vector3(b.End[0], b.End[1], -b.End[2]);
			}
		}

		/// <summary>
		/// Negates Y of every corner, normal and segment end; the corner order is kept.
		/// </summary>
		internal static void MirrorY(ref Mesh mesh)
		{
			Triangle a;
			Segment b;

			foreach (Triangle w in mesh.Triangles)
			{
				a = w.Clone();
				w.V0 = new Vector3(a.V0[0], -a.V0[1], a.V0[2]);
				w.V1 = new Vector3(a.V1[0], -a.V1[1], a.V1[2]);
				w.V2 = new Vector3(a.V2[0], -a.V2[1], a.V2[2]);
				w.Normal = new Vector3(a.Normal[0], -a.Normal[1], a.Normal[2]);
			}

			foreach (Segment w in mesh.Segments)
			{
				b = w.Clone();
				w.Start = new Vector3(b.Start[0], -b.Start[1], b.Start[2]);
				w.End = new Vector3(b.End[0], -b.End[1], b.End[2]);
			}
		}

		/// <summary>
		/// Negates X of every corner, normal and segment end; the corner order is kept.
		/// </summary>
		internal static void MirrorX(ref Mesh mesh)
		{
			Triangle a;
			Segment b;

			foreach (Triangle w in mesh.Triangles)
			{
				a = w.Clone();
				w.V0 = new Vector3(-a.V0[0], a.V0[1], a.V0[2]);
				w.V1 = new Vector3(-a.V1[0], a.V1[1], a.V1[2]);
				w.V2 = new Vector3(-a.V2[0], a.V2[1], a.V2[2]);
				w.Normal = new Vector3(-a.Normal[0], a.Normal[1], a.Normal[2]);
			}

			foreach (Segment w in mesh.Segments)
			{
				b = w.Clone();
				w.Start = new Vector3(-b.Start[0], b.Start[1], b.Start[2]);
				w.End = new Vector3(-b.End[0], b.End[1], b.End[2]);
			}
		}

		/// <summary>
		/// Smallest X over all triangle corners; segments are not included. Seeding with the first
		/// V0 keeps the result from being held at 0, and an empty mesh returns 0. The other Min and
		/// Max helpers follow the same rules on their own axis.
		/// </summary>
		internal static float MinX(Mesh mesh)
		{
			float a = 0;
			if (mesh.Triangles.Any()) {a = mesh.Triangles.First().V0[0];}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V0[0]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V1[0]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V2[0]);}
			return a;
		}

		internal static float MaxX(Mesh mesh)
		{
			float a = 0;
			if (mesh.Triangles.Any()) {a = mesh.Triangles.First().V0[0];}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V0[0]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V1[0]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V2[0]);}
			return a;
		}

		internal static float MinY(Mesh mesh)
		{
			float a = 0;
			if (mesh.Triangles.Any()) {a = mesh.Triangles.First().V0[1];}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V0[1]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V1[1]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V2[1]);}
			return a;
		}

		internal static float MaxY(Mesh mesh)
		{
			float a = 0;
			if (mesh.Triangles.Any()) {a = mesh.Triangles.First().V0[1];}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V0[1]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V1[1]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V2[1]);}
			return a;
		}

		internal static float MinZ(Mesh mesh)
		{
			float a = 0;
			if (mesh.Triangles.Any()) {a = mesh.Triangles.First().V0[2];}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V0[2]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V1[2]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Min(a, w.V2[2]);}
			return a;
		}

		internal static float MaxZ(Mesh mesh)
		{
			float a = 0;
			if (mesh.Triangles.Any()) {a = mesh.Triangles.First().V0[2];}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V0[2]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V1[2]);}
			foreach (Triangle w in mesh.Triangles) {a = Math.Max(a, w.V2[2]);}
			return a;
		}

		/// <summary>
		/// Returns n+1 points along the arc from p0 to p1 around center, one row (x, y, 0) each,
		/// with no step wider than sectorRadian. Only x and y of the inputs are used.
		/// </summary>
		private static float[,] Circle(Vector3 center, Vector3 p0, Vector3 p1, bool direction, float sectorRadian)
		{
			// The radius comes from p0 alone; the last point is placed at angle a1 with that
			// radius, so it equals p1 only when p1 lies at the same distance from center.
			int n; float
			r = (new Vector3(p0[0], p0[1], 0) - new Vector3(center[0], center[1], 0)).Length,
			a0 = (float)Math.Atan2(p0[1] - center[1], p0[0] - center[0]),
			a1 = (float)Math.Atan2(p1[1] - center[1], p1[0] - center[0]);

			// direction true (counterclockwise) moves both angles into (-2pi, 0] and false into
			// [0, 2pi); a1 then moves a full turn where needed, so that the sweep from a0 to a1
			// runs up for true and down for false. Example with false: p0 at -pi/2 becomes 3pi/2,
			// p1 at 0 stays 0, so the arc spans 3pi/2.
			if (direction)
			{if (a0 > 0) {a0 -= (float)(2 * Math.PI);} if (a1 > 0) {a1 -= (float)(2 * Math.PI);} if (a1 < a0) {a1 += (float)(2 * Math.PI);}}
			else
			{if (a0 < 0) {a0 += (float)(2 * Math.PI);} if (a1 < 0) {a1 += (float)(2 * Math.PI);} if (a1 > a0) {a1 -= (float)(2 * Math.PI);}}
			// Equal angles mean the arc closes on itself, so a0 is moved by a full turn and a
			// complete circle results.
			if (a0 == a1) {a0 = (float)(a0 + 2 * Math.PI);}

			// n is the smallest segment count whose step does not exceed sectorRadian. Example: a
			// span of 3pi/2, about 4.712, with sectorRadian 0.1 gives 47.1, so n = 48 and 49
			// points.
			n = (int)Math.Ceiling(Math.Abs((a1 - a0) / sectorRadian));

			var e = new float[n + 1, 3];
			e[0, 0] = (float)(r * Math.Cos(a0) + center[0]);
			e[0, 1] = (float)(r * Math.Sin(a0) + center[1]);
			e[0, 2] = (float)0;

			// Point i sits at angle a0 + i*(a1-a0)/n, so i = n lands exactly on a1.
			for (int i = 1; i < n + 1; i++)
			{e[i, 0] = (float)(r * Math.Cos(a0 + i * (a1 - a0) / n) + center[0]); e[i, 1] = (float)(r * Math.Sin(a0 + i * (a1 - a0) / n) + center[1]); e[i, 2] = (float)0;}

			return e;
		}
	}
}
