/*
 * Builds drawable models for a machining view and keeps the vertex, normal and index lists a
 * renderer reads from them. BuildToolModels is the main entry: it turns one tool into a list of
 * AxesModel parts (cutter, shaft, holder, or crossed axis lines for a point tool). It gets the
 * shapes from MeshTools calls and reorients them for the tool axis. RenderableModel is the shared
 * base: each subclass fills flat triangle lists or line-pair lists and tracks their counts by
 * hand. Bounds are taken through the world transform. SetMatrix and UpdateScale let markers,
 * letters and arrows recompute their placement and their homogeneous w scale whenever the view
 * changes. LinePath and RibbonMesh turn a run of moves into a line list or a vertical strip.
 */
namespace Lookup {
    /// <summary>
    /// Container for the builder entry point and all the nested model types; the instance
    /// constructor holds no state, and all building goes through the static method and the nested
    /// classes.
    /// </summary>
    internal class ToolpathBuilder {
        /// <summary>
        /// Returns one AxesModel per visible tool part, all stamped with the tool's Nb so they can
        /// be grouped later. A point tool gives a single axis-cross model colored from pointColor. Any other
        /// tool gives a cutter model, then a grey shaft model unless the cutter came from an STL
        /// file. A holder model is appended in both cases when the tool has a holder. The list is
        /// never empty: for a point tool without a holder it holds one entry; for a profile tool
        /// with a holder it holds three, in the order cutter, shaft, holder.
        /// </summary>
        internal static System.Collections.Generic.List<ToolpathBuilder.AxesModel> BuildToolModels(BeldeNia.ncTool tool, System.Drawing.Color pointColor) {
            System.Collections.Generic.List<ToolpathBuilder.AxesModel> models = new System.Collections.Generic.List<ToolpathBuilder.AxesModel>();
            global::Lookup.MeshTools.Mesh mesh;
            // Passed as both step arguments to every revolve call in this method; TripodModel,
            // StockModel and ArrowModel each declare their own copy of the same literal, so
            // editing one leaves the others unchanged.
            float sectorRadian = 0.09817477f;
            BeldeNia.ncHolder holder;
            // A point tool has no solid geometry, so only the crossed axis lines are built, and
            // tint and color both come from the caller's color rather than the tool's own Color.
            if (tool.Type == BeldeNia.ncTool.ToolType.PROBE) {
                ToolpathBuilder.AxesModel pointModel = new ToolpathBuilder.AxesModel();
                pointModel.IsVisible = true;
                pointModel.ToolNumber = tool.Nb;
                // Each 0..255 byte channel is divided by 255 to give a 0..1 float, so R = 255
                // becomes 1.0 and R = 51 becomes 0.2.
                pointModel.Tint = new OpenTK.Vector3(((float) pointColor.R) / 255f, ((float) pointColor.G) / 255f, ((float) pointColor.B) / 255f);
                pointModel.Color = new OpenTK.Vector3(((float) pointColor.R) / 255f, ((float) pointColor.G) / 255f, ((float) pointColor.B) / 255f);
                // Far extent 1E+06 and near extent 1 make each axis reach far out in both
                // directions, with a separate central piece from -1 to 1.
                pointModel.AddAxisLines(1E+06f, 1f);
                models.Add(pointModel);
            } else {
                ToolpathBuilder.AxesModel cutterModel = new ToolpathBuilder.AxesModel();
                cutterModel.IsVisible = true;
                cutterModel.ToolNumber = tool.Nb;
                // A fresh mesh is needed because the revolve calls below write into mesh by reference
                // and would otherwise add to older content.
                mesh = new global::Lookup.MeshTools.Mesh();
                // An STL cutter is loaded as is with a default part position and prepared; every
                // other type is built from its cutter profile. The STL path replaces mesh entirely,
                // so the mesh created just above is dropped.
                if (tool.Type == BeldeNia.ncTool.ToolType.LATHE) {
                    mesh = global::Lookup.MeshTools.LoadModel(tool.StlFileName, new BeldeNia.ncPartPos());
                    mesh.Prepare();
                } else {
                    // Surface and segment revolves both write into the same mesh, so mesh ends up
                    // holding triangles for shading and segments for the outline; AddGeometry
                    // later copies both kinds.
                    global::Lookup.MeshTools.RevolveProfileSurface(tool.CutterGeo, ref mesh, 2, sectorRadian, sectorRadian);
                    global::Lookup.MeshTools.RevolveProfileSegments(tool.CutterGeo, ref mesh, 2, sectorRadian);
                }
                // The mount-angle rotation is applied before any axis swap or mirror, so the angle
                // is always measured in the tool's own frame; reordering these calls would spin
                // the part about a different axis once it has been swapped.
                global::Lookup.MeshTools.Rotate(ref mesh, 0f, 0f, (float) tool.MountAngle);
                // Each axis value triggers at most one of the following five calls, since they all
                // compare the same enum field. kTAX swaps X with Z, kTAY swaps Y with Z, kTAXN
                // mirrors Z, kTAYN mirrors Y and kTAZN mirrors X. Any other axis value leaves the
                // mesh as built. The same five-way chain is repeated for the shaft and the holder
                // so that all parts stay aligned.
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAX) {
                    global::Lookup.MeshTools.SwapXZAxes(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAY) {
                    global::Lookup.MeshTools.SwapYZAxes(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAXN) {
                    global::Lookup.MeshTools.MirrorZ(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAYN) {
                    global::Lookup.MeshTools.MirrorY(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAZN) {
                    global::Lookup.MeshTools.MirrorX(ref mesh);
                }
                // Copies the mesh's triangles and segments into flat lists with sequential
                // indices; it is called once on this fresh model, which keeps one index per
                // vertex.
                cutterModel.AddGeometry(mesh);
                // Solid parts get a zero tint and take their shading color from the tool's own
                // Color, unlike the point tool, which uses the caller's color for both.
                cutterModel.Tint = new OpenTK.Vector3(0f, 0f, 0f);
                cutterModel.Color = new OpenTK.Vector3(((float) tool.Color.R) / 255f, ((float) tool.Color.G) / 255f, ((float) tool.Color.B) / 255f);
                models.Add(cutterModel);
                // STL cutters are taken as complete, so only profile-built tools get a separate
                // shaft mesh from ShaftGeo.
                if (!(tool.Type == BeldeNia.ncTool.ToolType.LATHE)) {
                    ToolpathBuilder.AxesModel shaftModel = new ToolpathBuilder.AxesModel();
                    shaftModel.IsVisible = true;
                    shaftModel.ToolNumber = tool.Nb;
                    // Reset again so the shaft mesh does not inherit the cutter's triangles, which
                    // are still in mesh at this point.
                    mesh = new global::Lookup.MeshTools.Mesh();
                    global::Lookup.MeshTools.RevolveProfileSurface(tool.ShaftGeo, ref mesh, 2, sectorRadian, sectorRadian);
                    global::Lookup.MeshTools.RevolveProfileSegments(tool.ShaftGeo, ref mesh, 2, sectorRadian);
                    global::Lookup.MeshTools.Rotate(ref mesh, 0f, 0f, (float) tool.MountAngle);
                    if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAX) {
                        global::Lookup.MeshTools.SwapXZAxes(ref mesh);
                    }
                    if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAY) {
                        global::Lookup.MeshTools.SwapYZAxes(ref mesh);
                    }
                    if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAXN) {
                        global::Lookup.MeshTools.MirrorZ(ref mesh);
                    }
                    if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAYN) {
                        global::Lookup.MeshTools.MirrorY(ref mesh);
                    }
                    if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAZN) {
                        global::Lookup.MeshTools.MirrorX(ref mesh);
                    }
                    shaftModel.AddGeometry(mesh);
                    shaftModel.Tint = new OpenTK.Vector3(0f, 0f, 0f);
                    // The shaft always gets a fixed light grey of 0.8 on each channel, regardless
                    // of the tool or holder color.
                    shaftModel.Color = new OpenTK.Vector3(0.8f, 0.8f, 0.8f);
                    models.Add(shaftModel);
                }
            }
            // The holder is optional and is checked for point tools as well, so a point tool with
            // a holder yields two models.
            if (null != (holder = tool.Holder)) {
                ToolpathBuilder.AxesModel holderModel = new ToolpathBuilder.AxesModel();
                holderModel.IsVisible = true;
                holderModel.ToolNumber = tool.Nb;
                mesh = new global::Lookup.MeshTools.Mesh();
                // Only an exactly empty file name falls back to the HolderGeo profile; any other
                // string is handed to LoadModel as a path.
                if (holder.StlFileName != string.Empty) {
                    mesh = global::Lookup.MeshTools.LoadModel(holder.StlFileName, new BeldeNia.ncPartPos());
                    mesh.Prepare();
                } else {
                    global::Lookup.MeshTools.RevolveProfileSurface(holder.HolderGeo, ref mesh, 2, sectorRadian, sectorRadian);
                    global::Lookup.MeshTools.RevolveProfileSegments(holder.HolderGeo, ref mesh, 2, sectorRadian);
                }
                // The HeightComp shift along Z happens before the rotation and axis changes, so
                // the holder sits HeightComp above the tool's own origin and moves together with
                // the cutter when the axis is swapped or mirrored. For example, HeightComp = 50
                // with axis kTAX places the holder 50 along X once the XZ swap has run.
                global::Lookup.MeshTools.Translate(ref mesh, 0f, 0f, (float) tool.HeightComp);
                global::Lookup.MeshTools.Rotate(ref mesh, 0f, 0f, (float) tool.MountAngle);
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAX) {
                    global::Lookup.MeshTools.SwapXZAxes(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAY) {
                    global::Lookup.MeshTools.SwapYZAxes(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAXN) {
                    global::Lookup.MeshTools.MirrorZ(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAYN) {
                    global::Lookup.MeshTools.MirrorY(ref mesh);
                }
                if (tool.Axis == BeldeNia.ncTool.ToolAxis.kTAZN) {
                    global::Lookup.MeshTools.MirrorX(ref mesh);
                }
                holderModel.AddGeometry(mesh);
                holderModel.Tint = new OpenTK.Vector3(0f, 0f, 0f);
                // The holder's color comes from the holder object, not the tool, so a tool and its
                // holder can be shaded differently.
                holderModel.Color = new OpenTK.Vector3(((float) holder.Color.R) / 255f, ((float) holder.Color.G) / 255f, ((float) holder.Color.B) / 255f);
                models.Add(holderModel);
            }
            return models;
        }
        public ToolpathBuilder() {
        }
        /// <summary>
        /// Line-list geometry for a run of moves. Vertices hold the start point followed by each
        /// move's end point, and Indices pairs neighbors into segments. The counts are kept in step
        /// with the lists by hand. Mesh is null until some other code assigns a strip to it.
        /// </summary>
        internal class LinePath {
            internal OpenTK.Vector3 Color;
            internal string MoveKey;
            internal int IndexCount;
            internal int VertexCount;
            internal int Spare;
            internal System.Collections.Generic.List<int> Indices;
            internal System.Collections.Generic.List<OpenTK.Vector3> Vertices;
            internal ToolpathBuilder.RibbonMesh Mesh;
            /// <summary>
            /// Creates an empty path that carries only its key; Color keeps its default zero value
            /// and no geometry is added, so the bounds methods return their start values.
            /// </summary>
            internal LinePath(string moveKey) {
                this.IndexCount = 0;
                this.VertexCount = 0;
                this.Spare = 0;
                this.Indices = new System.Collections.Generic.List<System.Int32>();
                this.Vertices = new System.Collections.Generic.List<OpenTK.Vector3>();
                this.Mesh = null;
                this.MoveKey = moveKey;
            }
            /// <summary>
            /// When the move list is empty, nothing is set: Color stays zero, MoveKey stays null
            /// and both lists stay empty. Otherwise the key is the first move's MoveGuid and the
            /// geometry is built at once.
            /// </summary>
            internal LinePath(System.Collections.Generic.List<BeldeNia.ncMove> moves, System.Drawing.Color color) {
                this.IndexCount = 0;
                this.VertexCount = 0;
                this.Spare = 0;
                this.Indices = new System.Collections.Generic.List<System.Int32>();
                this.Vertices = new System.Collections.Generic.List<OpenTK.Vector3>();
                this.Mesh = null;
                if (System.Linq.Enumerable.Any<BeldeNia.ncMove>(moves)) {
                    this.Color = new OpenTK.Vector3(((float) color.R) / 255f, ((float) color.G) / 255f, ((float) color.B) / 255f);
                    this.MoveKey = System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).MoveGuid;
                    this.BuildGeometry(moves);
                }
            }
            /// <summary>
            /// Builds n + 1 vertices and 2n indices for n moves, one segment per move. For three
            /// moves the vertices are P0 of the first move followed by P of moves 0, 1 and 2. The
            /// index list is 0,1, 1,2, 2,3. The indices start at 0 and do not allow for vertices
            /// already in the list, so this runs only once, from the constructor, on empty lists.
            /// </summary>
            private void BuildGeometry(System.Collections.Generic.List<BeldeNia.ncMove> moves) {
                int h;
                // Only the first move's start point is used; each later move is assumed to start
                // where the one before ended, so the path is drawn as one connected line.
                this.Vertices.Add(new OpenTK.Vector3((float) System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.X, (float) System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.Y, (float) System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.Z));
                this.VertexCount++;
                h = 0;
                while (h < System.Linq.Enumerable.Count<BeldeNia.ncMove>(moves)) {
                    this.Vertices.Add(new OpenTK.Vector3((float) moves[h].P.X, (float) moves[h].P.Y, (float) moves[h].P.Z));
                    this.VertexCount++;
                    // Move h runs from vertex h to vertex h + 1, because vertex 0 is the extra
                    // start point.
                    this.Indices.Add(h);
                    this.Indices.Add(h + 1);
                    this.IndexCount += 2;
                    h += 1;
                }
            }
            /// <summary>
            /// Scans the vertices reached through the index list and keeps the smallest X, Y and Z
            /// separately. It starts from 1E+09 on each axis, so an empty path returns (1E+09,
            /// 1E+09, 1E+09) instead of failing. Unlike RenderableModel.ComputeMinimum, no
            /// transform is applied, so the result is in path coordinates.
            /// </summary>
            internal OpenTK.Vector3 GetMinimum() {
                OpenTK.Vector3 f = new OpenTK.Vector3(1E+09f, 1E+09f, 1E+09f);
                OpenTK.Vector3[] g = this.Vertices.ToArray();
                // GetIndices already returns a new array, so ToArray makes one more copy; with an
                // offset of 0 the entries are the raw indices.
                int[] h = System.Linq.Enumerable.ToArray<System.Int32>(this.GetIndices(0));
                OpenTK.Vector4 v;
                int k;
                k = 0;
                while (k < this.IndexCount) {
                    // The w = 1 component is set but never used in the comparisons that follow.
                    v = new OpenTK.Vector4(g[h[k]], 1f);
                    f.X = (float) System.Math.Min((double) v.X, (double) f.X);
                    f.Y = (float) System.Math.Min((double) v.Y, (double) f.Y);
                    f.Z = (float) System.Math.Min((double) v.Z, (double) f.Z);
                    k += 1;
                }
                return f;
            }
            /// <summary>
            /// Mirror of GetMinimum using Max and a -1E+09 start, so an empty path returns (-1E+09,
            /// -1E+09, -1E+09). Each vertex in the middle of the path is visited twice through the
            /// index pairs, which does not change the result.
            /// </summary>
            internal OpenTK.Vector3 GetMaximum() {
                OpenTK.Vector3 f = new OpenTK.Vector3(-1E+09f, -1E+09f, -1E+09f);
                OpenTK.Vector3[] g = this.Vertices.ToArray();
                int[] h = System.Linq.Enumerable.ToArray<System.Int32>(this.GetIndices(0));
                int j;
                j = 0;
                while (j < this.IndexCount) {
                    OpenTK.Vector4 v = new OpenTK.Vector4(g[h[j]], 1f);
                    f.X = (float) System.Math.Max((double) v.X, (double) f.X);
                    f.Y = (float) System.Math.Max((double) v.Y, (double) f.Y);
                    f.Z = (float) System.Math.Max((double) v.Z, (double) f.Z);
                    j += 1;
                }
                return f;
            }
            /// <summary>
            /// Returns a copy of the first IndexCount indices with offset added to each, so the path can
            /// be appended to a shared vertex buffer. If this path's vertices start at position 100
            /// in that buffer, offset = 100 turns index pair 0,1 into 100,101. An empty path returns a
            /// zero-length array.
            /// </summary>
            internal int[] GetIndices(int offset = 0) {
                int[] g;
                if (this.IndexCount < 1) {
                    return new int[0];
                }
                g = new int[this.IndexCount];
                int h = 0;
                while (h < this.IndexCount) {
                    g[h] = this.Indices[h] + offset;
                    h += 1;
                }
                return g;
            }
        }
        /// <summary>
        /// A vertical strip under a run of moves: each point gets a top vertex and a bottom vertex
        /// 20 units lower in Z. The strip is stored as paired vertices, one normal per vertex and
        /// two triangles per step. Like LinePath, it keeps its counts in step with the lists by
        /// hand.
        /// </summary>
        internal class RibbonMesh {
            internal int IndexCount;
            internal int VertexCount;
            internal int Spare;
            internal System.Collections.Generic.List<int> Indices;
            internal System.Collections.Generic.List<OpenTK.Vector3> Vertices;
            internal System.Collections.Generic.List<OpenTK.Vector3> Normals;
            public RibbonMesh() {
                this.IndexCount = 0;
                this.VertexCount = 0;
                this.Spare = 0;
                this.Indices = new System.Collections.Generic.List<System.Int32>();
                this.Vertices = new System.Collections.Generic.List<OpenTK.Vector3>();
                this.Normals = new System.Collections.Generic.List<OpenTK.Vector3>();
            }
            /// <summary>
            /// Same offset copy as LinePath.GetIndices, so strip indices can be appended after
            /// other geometry in one buffer; a strip that has no triangles returns a zero-length
            /// array.
            /// </summary>
            internal int[] GetIndices(int offset = 0) {
                int[] g;
                if (this.IndexCount < 1) {
                    return new int[0];
                }
                g = new int[this.IndexCount];
                int h = 0;
                while (h < this.IndexCount) {
                    g[h] = this.Indices[h] + offset;
                    h += 1;
                }
                return g;
            }
            /// <summary>
            /// For n moves this adds 2n + 2 vertices, 2n + 2 normals and 6n indices. Indices are
            /// counted from 0 and the normal loop reads vertices by absolute position, so it must
            /// run once on a fresh instance. An empty list throws from First before anything is
            /// added.
            /// </summary>
            internal void BuildGeometry(System.Collections.Generic.List<BeldeNia.ncMove> moves) {
                int h;
                OpenTK.Vector3 i;
                OpenTK.Vector3 j;
                OpenTK.Vector3 n;
                // If the first move is a rapid, the whole run gets no strip, even when later moves
                // in the list are not rapids.
                if (System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).Type == BeldeNia.ncMove.MoveType.Rapid) {
                    return;
                }
                // Vertex 0 is the start point and vertex 1 lies 20 below it; every later pair
                // follows the same top-then-bottom order, which both loops below depend on.
                this.Vertices.Add(new OpenTK.Vector3((float) (System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.X + 0.0), (float) (System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.Y + 0.0), (float) (System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.Z + 0.0)));
                this.VertexCount++;
                this.Vertices.Add(new OpenTK.Vector3((float) (System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.X + 0.0), (float) (System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.Y + 0.0), (float) (System.Linq.Enumerable.First<BeldeNia.ncMove>(moves).P0.Z - 20.0)));
                this.VertexCount++;
                // Pairs for move k land at positions 2k + 2 (top) and 2k + 3 (bottom).
                foreach (BeldeNia.ncMove m in moves) {
                    this.Vertices.Add(new OpenTK.Vector3((float) (m.P.X + 0.0), (float) (m.P.Y + 0.0), (float) (m.P.Z + 0.0)));
                    this.VertexCount++;
                    this.Vertices.Add(new OpenTK.Vector3((float) (m.P.X + 0.0), (float) (m.P.Y + 0.0), (float) (m.P.Z - 20.0)));
                    this.VertexCount++;
                }
                // Walks the top vertex of each pair and gives both vertices of the pair the same
                // face normal. For a pair that is not the last, the two edges come from that
                // pair's top vertex: one goes to its own bottom vertex and one goes to the next
                // top vertex.
                h = 0;
                while (h < 2 * System.Linq.Enumerable.Count<BeldeNia.ncMove>(moves) + 2) {
                    // The last pair has no next top vertex, so it reuses the previous pair
                    // instead: the edges run from the previous top to the previous bottom and from
                    // the previous top to this top. For n = 2 this happens at h = 4, which reads
                    // vertices 2, 3 and 4.
                    if (h == 2 * System.Linq.Enumerable.Count<BeldeNia.ncMove>(moves)) {
                        i = this.Vertices[h - 1] - this.Vertices[h - 2];
                        j = this.Vertices[h] - this.Vertices[h - 2];
                    } else {
                        i = this.Vertices[h + 1] - this.Vertices[h];
                        j = this.Vertices[h + 2] - this.Vertices[h];
                    }
                    // The first edge is always (0, 0, -20), so the normal is horizontal and at
                    // right angles to the step in XY. A step of (10, 0, 0) gives
                    // (0,0,-20) × (10,0,0) = (0, -200, 0), which
                    // normalizes to (0, -1, 0). A step with no XY change gives a zero cross
                    // product, and normalizing it gives no finite direction.
                    n = OpenTK.Vector3.Cross(i, j);
                    n.Normalize();
                    this.Normals.Add(n);
                    this.Normals.Add(n);
                    h += 2;
                }
                // Each step between neighboring pairs becomes two triangles over the four vertices
                // h-3..h. For n = 2 the loop runs h = 3 and h = 5 and emits (0,1,2), (3,2,1),
                // (2,3,4) and (5,4,3).
                h = 3;
                while (h < 2 * System.Linq.Enumerable.Count<BeldeNia.ncMove>(moves) + 2) {
                    this.Indices.Add(h - 3);
                    this.Indices.Add(h - 2);
                    this.Indices.Add(h - 1);
                    this.Indices.Add(h);
                    this.Indices.Add(h - 1);
                    this.Indices.Add(h - 2);
                    this.IndexCount += 6;
                    h += 2;
                }
            }
        }
        /// <summary>
        /// Base for every drawable model. Triangles and edges each have their own vertex list,
        /// index list and hand-kept count; the base class only reads these, and subclasses fill
        /// them. Normals line up one-to-one with TriangleVertices. WorldTransform feeds the bounds,
        /// while LocalTransform is only stored and returned here. The virtual transform methods let
        /// markers and letters replace how they are placed.
        /// </summary>
        internal abstract class RenderableModel {
            internal bool IsVisible;
            internal bool IsFromFile;
            /// <summary>
            /// These counts are what the bounds and index methods loop over, not the list lengths,
            /// so any code that adds vertices or indices must also raise the matching count.
            /// </summary>
            internal int TriangleIndexCount;
            internal int VertexCount;
            internal int EdgeIndexCount;
            internal int LineVertexCount;
            internal int PaddingCount;
            internal int SpareCount;
            /// <summary>
            /// Both start as identity. Several subclasses write into element [3,3], the w scale,
            /// and into row 3, the translation, instead of replacing the whole matrix.
            /// </summary>
            internal OpenTK.Matrix4 WorldTransform;
            internal OpenTK.Matrix4 LocalTransform;
            /// <summary>
            /// Subclasses fill these as 0..1 RGB triples; solid parts mostly use Color with a zero
            /// Tint, while line-only models such as stock and letters set Tint.
            /// </summary>
            internal OpenTK.Vector3 Color;
            internal OpenTK.Vector3 Tint;
            internal System.Collections.Generic.List<int> TriangleIndices;
            internal System.Collections.Generic.List<OpenTK.Vector3> TriangleVertices;
            internal System.Collections.Generic.List<OpenTK.Vector3> Normals;
            internal System.Collections.Generic.List<int> EdgeIndices;
            internal System.Collections.Generic.List<OpenTK.Vector3> EdgeVertices;
            /// <summary>
            /// Models start hidden; BuildToolModels sets IsVisible on the tool parts it creates.
            /// LineVertexCount, PaddingCount and SpareCount rely on the default zero of int fields.
            /// </summary>
            protected RenderableModel() {
                this.IsVisible = false;
                this.IsFromFile = false;
                this.TriangleIndexCount = 0;
                this.VertexCount = 0;
                this.EdgeIndexCount = 0;
                this.WorldTransform = OpenTK.Matrix4.Identity;
                this.LocalTransform = OpenTK.Matrix4.Identity;
                this.TriangleIndices = new System.Collections.Generic.List<System.Int32>();
                this.TriangleVertices = new System.Collections.Generic.List<OpenTK.Vector3>();
                this.Normals = new System.Collections.Generic.List<OpenTK.Vector3>();
                this.EdgeIndices = new System.Collections.Generic.List<System.Int32>();
                this.EdgeVertices = new System.Collections.Generic.List<OpenTK.Vector3>();
            }
            /// <summary>
            /// Returns the smallest world-space X, Y and Z over triangle vertices (when includeTriangles is true)
            /// and edge vertices (when includeEdges is true). Each vertex is reached through its index list
            /// and transformed by WorldTransform with w = 1. The first point found seeds the
            /// result, so no sentinel value leaks out. Example: with an identity transform and
            /// vertices (1,2,3) and (-1,5,0), the result is (-1,2,0).
            /// </summary>
            internal OpenTK.Vector3 ComputeMinimum(bool includeTriangles = true, bool includeEdges = true) {
                bool h;
                OpenTK.Vector3[] v;
                OpenTK.Vector3 i;
                int[] n;
                OpenTK.Vector4 j;
                int k;
                h = false;
                // If both flags are false, or the chosen lists are empty, no point seeds the
                // result and the zero vector is returned, so an empty model reports its minimum at
                // the origin.
                i = default(OpenTK.Vector3);
                if (includeTriangles) {
                    v = this.TriangleVertices.ToArray();
                    n = System.Linq.Enumerable.ToArray<System.Int32>(this.GetTriangleIndices(0));
                    k = 0;
                    while (k < this.TriangleIndexCount) {
                        // Only x, y and z of the transformed point are kept; w, which UpdateScale
                        // changes through element [3,3] in some subclasses, is discarded rather
                        // than divided out, so the bounds are in undivided coordinates.
                        j = OpenTK.Vector4.Transform(new OpenTK.Vector4(v[n[k]], 1f), this.WorldTransform);
                        if (!h) {
                            i = new OpenTK.Vector3(j.X, j.Y, j.Z);
                            h = true;
                        }
                        i.X = (float) System.Math.Min((double) j.X, (double) i.X);
                        i.Y = (float) System.Math.Min((double) j.Y, (double) i.Y);
                        i.Z = (float) System.Math.Min((double) j.Z, (double) i.Z);
                        k += 1;
                    }
                }
                // The seed flag carries over from the triangle pass, so the edge points extend the
                // same running minimum instead of starting a new one.
                if (includeEdges) {
                    v = this.EdgeVertices.ToArray();
                    n = System.Linq.Enumerable.ToArray<System.Int32>(this.GetEdgeIndices(0));
                    k = 0;
                    while (k < this.EdgeIndexCount) {
                        j = OpenTK.Vector4.Transform(new OpenTK.Vector4(v[n[k]], 1f), this.WorldTransform);
                        if (!h) {
                            i = new OpenTK.Vector3(j.X, j.Y, j.Z);
                            h = true;
                        }
                        i.X = (float) System.Math.Min((double) j.X, (double) i.X);
                        i.Y = (float) System.Math.Min((double) j.Y, (double) i.Y);
                        i.Z = (float) System.Math.Min((double) j.Z, (double) i.Z);
                        k += 1;
                    }
                }
                return i;
            }
            /// <summary>
            /// Same two-pass scan as ComputeMinimum with Max in place of Min, including the
            /// zero-vector result when no point is visited and w being dropped.
            /// </summary>
            internal OpenTK.Vector3 ComputeMaximum(bool includeTriangles = true, bool includeEdges = true) {
                bool h;
                OpenTK.Vector3[] v;
                OpenTK.Vector3 i;
                int[] n;
                OpenTK.Vector4 j;
                int k;
                h = false;
                i = default(OpenTK.Vector3);
                if (includeTriangles) {
                    v = this.TriangleVertices.ToArray();
                    n = System.Linq.Enumerable.ToArray<System.Int32>(this.GetTriangleIndices(0));
                    k = 0;
                    while (k < this.TriangleIndexCount) {
                        j = OpenTK.Vector4.Transform(new OpenTK.Vector4(v[n[k]], 1f), this.WorldTransform);
                        if (!h) {
                            i = new OpenTK.Vector3(j.X, j.Y, j.Z);
                            h = true;
                        }
                        i.X = (float) System.Math.Max((double) j.X, (double) i.X);
                        i.Y = (float) System.Math.Max((double) j.Y, (double) i.Y);
                        i.Z = (float) System.Math.Max((double) j.Z, (double) i.Z);
                        k += 1;
                    }
                }
                if (includeEdges) {
                    v = this.EdgeVertices.ToArray();
                    n = System.Linq.Enumerable.ToArray<System.Int32>(this.GetEdgeIndices(0));
                    k = 0;
                    while (k < this.EdgeIndexCount) {
                        j = OpenTK.Vector4.Transform(new OpenTK.Vector4(v[n[k]], 1f), this.WorldTransform);
                        if (!h) {
                            i = new OpenTK.Vector3(j.X, j.Y, j.Z);
                            h = true;
                        }
                        i.X = (float) System.Math.Max((double) j.X, (double) i.X);
                        i.Y = (float) System.Math.Max((double) j.Y, (double) i.Y);
                        i.Z = (float) System.Math.Max((double) j.Z, (double) i.Z);
                        k += 1;
                    }
                }
                return i;
            }
            /// <summary>
            /// Copies the first TriangleIndexCount indices with offset added to each, so several models
            /// can share one vertex buffer; a model with no triangles gets a zero-length array.
            /// </summary>
            internal int[] GetTriangleIndices(int offset = 0) {
                int[] g;
                if (this.TriangleIndexCount < 1) {
                    return new int[0];
                }
                g = new int[this.TriangleIndexCount];
                int h = 0;
                while (h < this.TriangleIndexCount) {
                    g[h] = this.TriangleIndices[h] + offset;
                    h += 1;
                }
                return g;
            }
            /// <summary>
            /// Edge counterpart of GetTriangleIndices, bounded by EdgeIndexCount; the offset must
            /// be counted in edge vertices, not triangle vertices.
            /// </summary>
            internal int[] GetEdgeIndices(int offset = 0) {
                int[] g;
                if (this.EdgeIndexCount < 1) {
                    return new int[0];
                }
                g = new int[this.EdgeIndexCount];
                int h = 0;
                while (h < this.EdgeIndexCount) {
                    g[h] = this.EdgeIndices[h] + offset;
                    h += 1;
                }
                return g;
            }
            /// <summary>
            /// With OpenTK's row-vector order, WorldTransform * parent applies this model's world
            /// transform first and then parent; TripodModel and AxisLetterModel override this to ignore parent.
            /// </summary>
            internal virtual OpenTK.Matrix4 MultiplyTransform(OpenTK.Matrix4 parent) {
                return this.WorldTransform * parent;
            }
            /// <summary>
            /// Returns the stored local matrix as is; SetMatrix and the subclass UpdateScale
            /// overrides are what change it.
            /// </summary>
            internal virtual OpenTK.Matrix4 GetMatrix() {
                return this.LocalTransform;
            }
            /// <summary>
            /// Passes the matrix through unchanged; no subclass here overrides it.
            /// </summary>
            internal virtual OpenTK.Matrix4 ApplyTransform(OpenTK.Matrix4 matrix) {
                return matrix;
            }
            /// <summary>
            /// The base version just stores rotation and ignores the three floats; TripodModel and
            /// AxisLetterModel use them to place themselves.
            /// </summary>
            internal virtual void SetMatrix(OpenTK.Matrix4 rotation, float scale = 0f, float width = 0f, float height = 0f) {
                this.LocalTransform = rotation;
            }
            /// <summary>
            /// Does nothing in the base class, so plain models keep their w scale at 1 whatever the
            /// view passes in.
            /// </summary>
            internal virtual void UpdateScale(OpenTK.Matrix4 rotation, float scale = 0f, float width = 0f, float height = 0f) {
            }
        }
        /// <summary>
        /// Draws the raw stock as lines only: it fills edge lists and never triangles, so
        /// VertexCount and TriangleIndexCount stay zero. The stock's Type picks an axis-aligned box
        /// drawn from its Min and Max corners, or a revolved outline for the three cylinder types.
        /// </summary>
        internal class StockModel : ToolpathBuilder.RenderableModel {
            internal StockModel(System.Drawing.Color color, BeldeNia.ncStock stock) {
                float h = 0.09817477f;
                // Only Tint is set; Color keeps its default zero for stock models.
                this.Tint = new OpenTK.Vector3(((float) color.R) / 255f, ((float) color.G) / 255f, ((float) color.B) / 255f);
                // None leaves every list empty, so the model draws nothing and its bounds come
                // back as the zero vector.
                if (stock.Type == BeldeNia.ncStock.StockType.None) {
                    return;
                } else if (stock.Type == BeldeNia.ncStock.StockType.Block) {
                    // Corners 0–3 go round the bottom face at Min.Z, and 4–7 repeat the same XY
                    // order on the top face at Max.Z; the index pairs below rely on this order.
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Min.X, (float) stock.Min.Y, (float) stock.Min.Z));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Max.X, (float) stock.Min.Y, (float) stock.Min.Z));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Max.X, (float) stock.Max.Y, (float) stock.Min.Z));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Min.X, (float) stock.Max.Y, (float) stock.Min.Z));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Min.X, (float) stock.Min.Y, (float) stock.Max.Z));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Max.X, (float) stock.Min.Y, (float) stock.Max.Z));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Max.X, (float) stock.Max.Y, (float) stock.Max.Z));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) stock.Min.X, (float) stock.Max.Y, (float) stock.Max.Z));
                    this.LineVertexCount += 8;
                    // Twelve pairs give the twelve box edges: pairs 0–3 close the bottom loop,
                    // pairs 4–7 close the top loop, and pairs 8–11 join each bottom corner to the
                    // corner directly above it.
                    this.EdgeIndices.Add(0);
                    this.EdgeIndices.Add(1);
                    this.EdgeIndices.Add(1);
                    this.EdgeIndices.Add(2);
                    this.EdgeIndices.Add(2);
                    this.EdgeIndices.Add(3);
                    this.EdgeIndices.Add(3);
                    this.EdgeIndices.Add(0);
                    this.EdgeIndices.Add(4);
                    this.EdgeIndices.Add(5);
                    this.EdgeIndices.Add(5);
                    this.EdgeIndices.Add(6);
                    this.EdgeIndices.Add(6);
                    this.EdgeIndices.Add(7);
                    this.EdgeIndices.Add(7);
                    this.EdgeIndices.Add(4);
                    this.EdgeIndices.Add(0);
                    this.EdgeIndices.Add(4);
                    this.EdgeIndices.Add(1);
                    this.EdgeIndices.Add(5);
                    this.EdgeIndices.Add(2);
                    this.EdgeIndices.Add(6);
                    this.EdgeIndices.Add(3);
                    this.EdgeIndices.Add(7);
                    this.EdgeIndexCount += 24;
                    return;
                }
                // Only segments are built for the cylinders, with no surface revolve, so the
                // cylinder stock shows as an outline like the box. A Type not matched below leaves
                // this mesh empty.
                global::Lookup.MeshTools.Mesh j = new global::Lookup.MeshTools.Mesh();
                // The three cylinder profiles use the same pattern: a MoveTo start followed by
                // two LineTo entries. In every case the first entry's second value is Min.X. For
                // CylinderX the other entries are (Max.Z, Min.X) and (Max.Z, Max.X), and axis
                // argument 0 is passed.
                if (stock.Type == BeldeNia.ncStock.StockType.CylinderX) {
                    BeldeNia.ncProfile[] k = new BeldeNia.ncProfile[3];
                    k[0] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.MoveTo, new BeldeNia.ncCoord2d(0.0, (double) stock.Min.X), new BeldeNia.ncCoord2d(0.0, 0.0));
                    k[1] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) stock.Max.Z, (double) stock.Min.X), new BeldeNia.ncCoord2d(0.0, 0.0));
                    k[2] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) stock.Max.Z, (double) stock.Max.X), new BeldeNia.ncCoord2d(0.0, 0.0));
                    global::Lookup.MeshTools.RevolveProfileSegments(new System.Collections.Generic.List<BeldeNia.ncProfile>(k), ref j, 0, h);
                } else if (stock.Type == BeldeNia.ncStock.StockType.CylinderY) {
                    BeldeNia.ncProfile[] m = new BeldeNia.ncProfile[3];
                    m[0] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.MoveTo, new BeldeNia.ncCoord2d(0.0, (double) stock.Min.X), new BeldeNia.ncCoord2d(0.0, 0.0));
                    m[1] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) stock.Max.Z, (double) stock.Min.Y), new BeldeNia.ncCoord2d(0.0, 0.0));
                    m[2] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) stock.Max.Z, (double) stock.Max.Y), new BeldeNia.ncCoord2d(0.0, 0.0));
                    global::Lookup.MeshTools.RevolveProfileSegments(new System.Collections.Generic.List<BeldeNia.ncProfile>(m), ref j, 1, h);
                } else if (stock.Type == BeldeNia.ncStock.StockType.CylinderZ) {
                    BeldeNia.ncProfile[] n = new BeldeNia.ncProfile[3];
                    n[0] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.MoveTo, new BeldeNia.ncCoord2d(0.0, (double) stock.Min.X), new BeldeNia.ncCoord2d(0.0, 0.0));
                    n[1] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) stock.Max.X, (double) stock.Min.Z), new BeldeNia.ncCoord2d(0.0, 0.0));
                    n[2] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) stock.Max.X, (double) stock.Max.Z), new BeldeNia.ncCoord2d(0.0, 0.0));
                    global::Lookup.MeshTools.RevolveProfileSegments(new System.Collections.Generic.List<BeldeNia.ncProfile>(n), ref j, 2, h);
                }
                // Each segment becomes its own pair of edge vertices, so neighboring segments
                // repeat their shared points instead of sharing an index.
                foreach (global::Lookup.MeshTools.Segment o in j.Segments) {
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) o.Start[0], (float) o.Start[1], (float) o.Start[2]));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) o.End[0], (float) o.End[1], (float) o.End[2]));
                    this.LineVertexCount += 2;
                }
                // Sequential indices 0..LineVertexCount-1 turn each stored vertex pair into one
                // line.
                int p = 0;
                while (p < this.LineVertexCount) {
                    this.EdgeIndices.Add(p);
                    this.EdgeIndexCount += 1;
                    p += 1;
                }
                // Four more line pairs are added at fixed vertex positions (0–256, 64–320,
                // 128–384, 192–448). They are only valid when the segment list above produced at
                // least 449 edge vertices.
                this.EdgeIndices.Add(0);
                this.EdgeIndices.Add(256);
                this.EdgeIndices.Add(64);
                this.EdgeIndices.Add(320);
                this.EdgeIndices.Add(128);
                this.EdgeIndices.Add(384);
                this.EdgeIndices.Add(192);
                this.EdgeIndices.Add(448);
                this.EdgeIndexCount += 8;
            }
        }
        /// <summary>
        /// A cursor-style marker that is placed from view numbers rather than by a parent
        /// transform. When g is negative it holds a fixed built-in solid; otherwise it holds a
        /// surface revolved from a profile sized by h. Both forms produce unindexed triangle lists
        /// with one normal per vertex.
        /// </summary>
        internal class TripodModel : ToolpathBuilder.RenderableModel {
            internal TripodModel(OpenTK.Vector3 color, int axis, float size = 1f) {
                global::Lookup.MeshTools.Mesh j = new global::Lookup.MeshTools.Mesh();
                float i = 0.09817477f;
                this.Color = color;
                this.Tint = new OpenTK.Vector3(0f, 0f, 0f);
                // A negative axis picks the built-in table; zero or positive axis is both the selector
                // and the axis argument for the revolve in the other branch.
                if (axis < 0) {
                    // The table is read in threes, one triangle per three entries, and its normals
                    // are added below in the same order, one value repeated three times per
                    // triangle. Any added or removed vertex must be matched by a normal group, or
                    // Normals will stop lining up with TriangleVertices.
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.5f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, 0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.35f, -0.2633975f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, -0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, -0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, 0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, 0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, 0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.5f, -0.2633975f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.35f, -0.2633975f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.5f, 0.35f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(0.2633975f, -0.35f, 0.5f));
                    this.TriangleVertices.Add(new OpenTK.Vector3(-0.2633975f, -0.35f, 0.5f));
                    // 276 vertices, which makes 92 triangles; this must equal the number of Add
                    // calls above, because the scaling and index loops are bounded by this count.
                    this.VertexCount += 276;
                    int x = 0;
                    while (x < this.VertexCount) {
                        // Scales the table by 5, so coordinates in -0.5..0.5 become -2.5..2.5; the
                        // size argument has no effect on this branch.
                        this.TriangleVertices[x] = this.TriangleVertices[x] * 5f;
                        x += 1;
                    }
                    // 92 groups of three give 276 normals, one per table vertex, so the normal for
                    // triangle t is at the same positions 3t..3t+2 as its vertices.
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, -0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, 0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.5773503f, -0.5773503f, 0.5773503f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, -1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, -0.9999999f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, -1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, -1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, -0.9999999f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, -1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-1f, -0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.9999999f, 0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-1f, -0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-1f, 0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.9999999f, -0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-1f, 0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, -0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, -0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, 0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, 0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(1f, -0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.9999999f, 0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(1f, -0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(1f, 0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.9999999f, -0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(1f, 0f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, 1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0.9999999f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, 1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, 0.9999999f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 1f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, 0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, 0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, -0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, -0.7071068f, 0f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0.7071068f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0.7071068f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, 0f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, 0f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, -1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, -0.9999999f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, -1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, -1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, -0.9999999f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, -1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, 0f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, 0f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, -0.7071068f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, -0.7071068f, -0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0.7071068f, 0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0.7071068f, 0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, 0f, 0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0.7071068f, -0f, 0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, 0f, 1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, 0.9999999f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, 0f, 1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, 1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0f, 0f, 0.9999999f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, 0f, 1f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, 0f, 0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(-0.7071068f, 0f, 0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, -0.7071068f, 0.7071068f), 3));
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3(0f, -0.7071068f, 0.7071068f), 3));
                    // Indices are simply 0..275, since every triangle has its own three vertices.
                    int y = 0;
                    while (y < this.VertexCount) {
                        this.TriangleIndices.Add(y);
                        this.TriangleIndexCount += 1;
                        y += 1;
                    }
                } else {
                    // Profile sizes scale with size. With size = 1 the outline runs (0,0) → (0.4,0) →
                    // (0.4,5) → (0.8,5) → (0,8), using the two numbers passed to each ncCoord2d.
                    float p = size * 0.4f;
                    float q = size * 5f;
                    float r = size * 0.8f;
                    float s = size * 3f;
                    BeldeNia.ncProfile[] t = new BeldeNia.ncProfile[5];
                    t[0] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.MoveTo, new BeldeNia.ncCoord2d(0.0, 0.0), new BeldeNia.ncCoord2d(0.0, 0.0));
                    t[1] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) p, 0.0), new BeldeNia.ncCoord2d(0.0, 0.0));
                    t[2] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) p, (double) q), new BeldeNia.ncCoord2d(0.0, 0.0));
                    t[3] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) r, (double) q), new BeldeNia.ncCoord2d(0.0, 0.0));
                    t[4] = new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d(0.0, (double) (q + s)), new BeldeNia.ncCoord2d(0.0, 0.0));
                    // axis is passed through as the axis argument, and the same step literal is used
                    // for both step arguments.
                    global::Lookup.MeshTools.RevolveProfileSurface(new System.Collections.Generic.List<BeldeNia.ncProfile>(t), ref j, axis, i, i);
                    // Each revolved triangle adds three vertices and its face normal three times,
                    // so normals stay matched to vertices.
                    foreach (global::Lookup.MeshTools.Triangle v in j.Triangles) {
                        this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3((float) v.Normal[0], (float) v.Normal[1], (float) v.Normal[2]), 3));
                        this.TriangleVertices.Add(new OpenTK.Vector3((float) v.V0[0], (float) v.V0[1], (float) v.V0[2]));
                        this.TriangleVertices.Add(new OpenTK.Vector3((float) v.V1[0], (float) v.V1[1], (float) v.V1[2]));
                        this.TriangleVertices.Add(new OpenTK.Vector3((float) v.V2[0], (float) v.V2[1], (float) v.V2[2]));
                        this.VertexCount += 3;
                    }
                    int w = 0;
                    while (w < this.VertexCount) {
                        this.TriangleIndices.Add(w);
                        this.TriangleIndexCount += 1;
                        w += 1;
                    }
                }
            }
            /// <summary>
            /// Returns only this marker's world transform, so whatever parent matrix the caller
            /// passes has no effect on where it is drawn.
            /// </summary>
            internal override OpenTK.Matrix4 MultiplyTransform(OpenTK.Matrix4 parent) {
                return this.WorldTransform;
            }
            /// <summary>
            /// Keeps rotation's rotation part but overwrites the translation row with values from the
            /// floats: X = scale·(0.3 − width/height), Y = −0.7·scale and Z = 0. Example: scale = 10, width = 4, height = 2 gives
            /// X = −17 and Y = −7. With the default arguments height is 0, so width/height is not finite; callers
            /// pass a non-zero height.
            /// </summary>
            internal override void SetMatrix(OpenTK.Matrix4 rotation, float scale = 0f, float width = 0f, float height = 0f) {
                this.LocalTransform = rotation;
                this.LocalTransform[3, 0] = -1f * (width / height) * scale + 0.3f * scale;
                this.LocalTransform[3, 1] = -1f * scale + 0.3f * scale;
                this.LocalTransform[3, 2] = 0f;
            }
            /// <summary>
            /// Sets the w scale to 30/scale and leaves the rest of WorldTransform alone; scale = 60 gives
            /// 0.5, scale = 15 gives 2, and scale = 0 gives float infinity.
            /// </summary>
            internal override void UpdateScale(OpenTK.Matrix4 rotation, float scale = 0f, float width = 0f, float height = 0f) {
                this.WorldTransform[3, 3] = 30f / scale;
            }
        }
        /// <summary>
        /// Solid model loaded from a file. It keeps the path and a from-file flag, copies every
        /// triangle and segment from the loaded mesh into flat lists, and numbers both lists in
        /// order.
        /// </summary>
        internal class StlModel : ToolpathBuilder.RenderableModel {
            internal string FilePath;
            internal StlModel(string fileName, OpenTK.Vector3 color, bool isFromFile, BeldeNia.ncPartPos position) {
                this.FilePath = fileName;
                this.IsFromFile = isFromFile;
                // The part position is handed to LoadModel together with the path, so any
                // placement it holds is applied by the loader; this class applies no transform of
                // its own.
                global::Lookup.MeshTools.Mesh j = global::Lookup.MeshTools.LoadModel(fileName, position);
                // The color is copied component by component and Tint is set to zero, so only
                // Color shades this model.
                this.Color = new OpenTK.Vector3(color.X, color.Y, color.Z);
                this.Tint = default(OpenTK.Vector3);
                // Each triangle gives three separate vertices and its face normal three times,
                // keeping Normals aligned one-to-one with TriangleVertices.
                foreach (global::Lookup.MeshTools.Triangle k in j.Triangles) {
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3((float) k.Normal[0], (float) k.Normal[1], (float) k.Normal[2]), 3));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) k.V0[0], (float) k.V0[1], (float) k.V0[2]));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) k.V1[0], (float) k.V1[1], (float) k.V1[2]));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) k.V2[0], (float) k.V2[1], (float) k.V2[2]));
                    this.VertexCount += 3;
                }
                // Triangle indices are simply 0..VertexCount-1 because no vertices are shared.
                int l = 0;
                while (l < this.VertexCount) {
                    this.TriangleIndices.Add(l);
                    this.TriangleIndexCount += 1;
                    l += 1;
                }
                // Segment endpoints go to the separate edge lists, and l is reused below to number
                // them 0..LineVertexCount-1.
                foreach (global::Lookup.MeshTools.Segment m in j.Segments) {
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) m.Start[0], (float) m.Start[1], (float) m.Start[2]));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) m.End[0], (float) m.End[1], (float) m.End[2]));
                    this.LineVertexCount += 2;
                }
                l = 0;
                while (l < this.LineVertexCount) {
                    this.EdgeIndices.Add(l);
                    this.EdgeIndexCount += 1;
                    l += 1;
                }
            }
        }
        /// <summary>
        /// Draws one axis letter (X, Y or Z) as line segments of size h, and places it on screen in
        /// UpdateScale. The placement is a fixed corner anchor plus a short step along the chosen
        /// axis's direction, which is read from the view matrix.
        /// </summary>
        internal class AxisLetterModel : ToolpathBuilder.RenderableModel {
            internal AxisLetterModel.AxisKind Orientation;
            internal OpenTK.Vector3 Offset;
            /// <summary>
            /// Offset starts at zero and the letter is drawn from the origin. Its color goes into
            /// Tint, through the Add method for that letter.
            /// </summary>
            internal AxisLetterModel(AxisLetterModel.AxisKind axis, OpenTK.Vector3 color, float size = 1f) {
                this.Offset = new OpenTK.Vector3(0f, 0f, 0f);
                if (axis == AxisLetterModel.AxisKind.X) {
                    this.Orientation = AxisLetterModel.AxisKind.X;
                    this.AddLetterX(color, default(OpenTK.Vector3), size);
                } else if (axis == AxisLetterModel.AxisKind.Y) {
                    this.Orientation = AxisLetterModel.AxisKind.Y;
                    this.AddLetterY(color, default(OpenTK.Vector3), size);
                } else if (axis == AxisLetterModel.AxisKind.Z) {
                    this.Orientation = AxisLetterModel.AxisKind.Z;
                    this.AddLetterZ(color, default(OpenTK.Vector3), size);
                } else {
                    // Reached only for a value outside the three named members; it draws the Y
                    // letter but leaves Orientation at its default, X, so UpdateScale places it as
                    // the X letter.
                    this.AddLetterY(color, default(OpenTK.Vector3), size);
                }
            }
            /// <summary>
            /// Like TripodModel, returns its own world transform only, so parent matrices do not
            /// move the letter.
            /// </summary>
            internal override OpenTK.Matrix4 MultiplyTransform(OpenTK.Matrix4 parent) {
                return this.WorldTransform;
            }
            /// <summary>
            /// Resets the local matrix to identity and ignores every argument; any offset from an
            /// earlier UpdateScale is lost, so UpdateScale has to run after this call.
            /// </summary>
            internal override void SetMatrix(OpenTK.Matrix4 rotation, float scale = 0f, float width = 0f, float height = 0f) {
                this.LocalTransform = OpenTK.Matrix4.Identity;
            }
            /// <summary>
            /// Computes the same corner anchor as TripodModel.SetMatrix: X = scale·(0.3 − width/height) and Y =
            /// −0.7·scale. It then steps 0.24·scale along the chosen axis's row of rotation, using only that row's
            /// first two entries. Example: scale = 10, width = 4, height = 2, rotation = identity and the X letter give
            /// an anchor of (−17, −7), then a step of (2.4, 0), ending at (−14.6, −7). height must be
            /// non-zero for the same reason as in TripodModel.
            /// </summary>
            internal override void UpdateScale(OpenTK.Matrix4 rotation, float scale = 0f, float width = 0f, float height = 0f) {
                this.Offset.X = -1f * (width / height) * scale + 0.3f * scale;
                this.Offset.Y = -1f * scale + 0.3f * scale;
                if (this.Orientation == AxisLetterModel.AxisKind.X) {
                    this.Offset.X += (0.24f * rotation[0, 0]) * scale;
                    this.Offset.Y += (0.24f * rotation[0, 1]) * scale;
                } else if (this.Orientation == AxisLetterModel.AxisKind.Y) {
                    this.Offset.X += (0.24f * rotation[1, 0]) * scale;
                    this.Offset.Y += (0.24f * rotation[1, 1]) * scale;
                } else if (this.Orientation == AxisLetterModel.AxisKind.Z) {
                    this.Offset.X += (0.24f * rotation[2, 0]) * scale;
                    this.Offset.Y += (0.24f * rotation[2, 1]) * scale;
                }
                // Only the X and Y translation and the w entry of the local matrix are written;
                // their Z translation and rotation stay as SetMatrix left them.
                this.LocalTransform[3, 0] = this.Offset.X;
                this.LocalTransform[3, 1] = this.Offset.Y;
                // The local w entry copies rotation's [3,3], while the world w entry is set independently
                // to 30/scale, so both play a part in the final scale.
                this.LocalTransform[3, 3] = rotation[3, 3];
                this.WorldTransform[3, 3] = 30f / scale;
            }
            /// <summary>
            /// Two crossing diagonals through the unit square scaled by size: pairs (0,1) and (2,3)
            /// run from (0,0) to (size,size) and from (size,0) to (0,size), offset by origin.
            /// </summary>
            private void AddLetterX(OpenTK.Vector3 color, OpenTK.Vector3 origin, float size) {
                this.Tint = color;
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X, origin.Y, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + size, origin.Y + size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + size, origin.Y, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X, origin.Y + size, origin.Z));
                this.LineVertexCount += 4;
                this.EdgeIndices.Add(0);
                this.EdgeIndices.Add(1);
                this.EdgeIndices.Add(2);
                this.EdgeIndices.Add(3);
                this.EdgeIndexCount += 4;
            }
            /// <summary>
            /// Two three-segment strokes. The first runs (0,size) → (0,0.25·size) → (0.25·size,0) → (size,0); the
            /// second runs (size,size) → (size,−0.35·size) → (0.75·size,−0.6·size) → (0.25·size,−0.6·size). Vertices 3 and 4 are
            /// not joined, which keeps the strokes apart. All points are offset by origin.
            /// </summary>
            private void AddLetterY(OpenTK.Vector3 color, OpenTK.Vector3 origin, float size) {
                this.Tint = color;
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X, origin.Y + size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X, origin.Y + 0.25f * size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + 0.25f * size, origin.Y, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + size, origin.Y, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + size, origin.Y + size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + size, origin.Y - 0.35000002f * size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + 0.75f * size, origin.Y - 0.6f * size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + 0.25f * size, origin.Y - 0.6f * size, origin.Z));
                this.LineVertexCount += 8;
                this.EdgeIndices.Add(0);
                this.EdgeIndices.Add(1);
                this.EdgeIndices.Add(1);
                this.EdgeIndices.Add(2);
                this.EdgeIndices.Add(2);
                this.EdgeIndices.Add(3);
                this.EdgeIndices.Add(4);
                this.EdgeIndices.Add(5);
                this.EdgeIndices.Add(5);
                this.EdgeIndices.Add(6);
                this.EdgeIndices.Add(6);
                this.EdgeIndices.Add(7);
                this.EdgeIndexCount += 12;
            }
            /// <summary>
            /// Three connected segments over four corners: top edge (0,size) → (size,size), diagonal back to
            /// (0,0), then bottom edge to (size,0), so six indices describe three lines.
            /// </summary>
            private void AddLetterZ(OpenTK.Vector3 color, OpenTK.Vector3 origin, float size) {
                this.Tint = color;
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X, origin.Y + size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + size, origin.Y + size, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X, origin.Y, origin.Z));
                this.EdgeVertices.Add(new OpenTK.Vector3(origin.X + size, origin.Y, origin.Z));
                this.LineVertexCount += 4;
                this.EdgeIndices.Add(0);
                this.EdgeIndices.Add(1);
                this.EdgeIndices.Add(1);
                this.EdgeIndices.Add(2);
                this.EdgeIndices.Add(2);
                this.EdgeIndices.Add(3);
                this.EdgeIndexCount += 6;
            }
            /// <summary>
            /// The member order sets the default: a new AxisLetterModel whose Orientation is never
            /// assigned reads as X.
            /// </summary>
            internal enum AxisKind {
                X,
                Y,
                Z
            }
        }
        /// <summary>
        /// The model type that BuildToolModels returns for every tool part. It adds a tool number
        /// and two fill methods to the base lists. Both fill methods number indices from 0, so each
        /// is used on a fresh model, and only one of them per model.
        /// </summary>
        internal class AxesModel : ToolpathBuilder.RenderableModel {
            /// <summary>
            /// Copied from the tool's Nb by BuildToolModels, so every part of one tool carries the
            /// same number.
            /// </summary>
            internal int ToolNumber;
            internal AxesModel() {
            }
            /// <summary>
            /// Adds three line pieces per axis as pairs: −farExtent to −nearExtent, nearExtent to farExtent, and −nearExtent to nearExtent. With the
            /// defaults that is −1E+06..−1, 1..1E+06 and −1..1 on each of X, Y and Z, for 18
            /// vertices in total. The indices are the fixed values 0..17, so this assumes the edge
            /// lists are still empty.
            /// </summary>
            internal void AddAxisLines(float farExtent = 1E+06f, float nearExtent = 1f) {
                this.EdgeVertices.Add(new OpenTK.Vector3(-farExtent, 0f, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(-nearExtent, 0f, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(nearExtent, 0f, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(farExtent, 0f, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(-nearExtent, 0f, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(nearExtent, 0f, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, -farExtent, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, -nearExtent, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, nearExtent, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, farExtent, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, -nearExtent, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, nearExtent, 0f));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, 0f, -farExtent));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, 0f, -nearExtent));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, 0f, nearExtent));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, 0f, farExtent));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, 0f, -nearExtent));
                this.EdgeVertices.Add(new OpenTK.Vector3(0f, 0f, nearExtent));
                // Indices equal positions here because every segment has its own two vertices.
                int k = 0;
                while (k < 18) {
                    this.EdgeIndices.Add(k);
                    k += 1;
                }
                this.LineVertexCount += 18;
                this.EdgeIndexCount += 18;
            }
            /// <summary>
            /// Flattens a mesh into this model. Each triangle becomes three vertices with its
            /// normal repeated three times, and each segment becomes two edge vertices. Both index
            /// loops count from 0 up to the running totals, so a second call would add indices for
            /// the first mesh again; BuildToolModels calls it once per new model.
            /// </summary>
            internal void AddGeometry(global::Lookup.MeshTools.Mesh mesh) {
                foreach (global::Lookup.MeshTools.Triangle t in mesh.Triangles) {
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3((float) t.Normal[0], (float) t.Normal[1], (float) t.Normal[2]), 3));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) t.V0[0], (float) t.V0[1], (float) t.V0[2]));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) t.V1[0], (float) t.V1[1], (float) t.V1[2]));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) t.V2[0], (float) t.V2[1], (float) t.V2[2]));
                    this.VertexCount += 3;
                }
                // Triangle indices 0..VertexCount-1, one per vertex, matching the unshared layout
                // built just above.
                int k = 0;
                while (k < this.VertexCount) {
                    this.TriangleIndices.Add(k);
                    this.TriangleIndexCount += 1;
                    k += 1;
                }
                foreach (global::Lookup.MeshTools.Segment s in mesh.Segments) {
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) s.Start[0], (float) s.Start[1], (float) s.Start[2]));
                    this.EdgeVertices.Add(new OpenTK.Vector3((float) s.End[0], (float) s.End[1], (float) s.End[2]));
                    this.LineVertexCount += 2;
                }
                k = 0;
                while (k < this.LineVertexCount) {
                    this.EdgeIndices.Add(k);
                    this.EdgeIndexCount += 1;
                    k += 1;
                }
            }
        }
        /// <summary>
        /// A solid pointer that is revolved from a three-point profile sized by f and drawn in red.
        /// UpdateScale gives it its rotation, its w scale and a translation that survives that
        /// scale.
        /// </summary>
        internal class ArrowModel : ToolpathBuilder.RenderableModel {
            /// <summary>
            /// Translation is the wanted position; RotationAxis and RotationAngle build the
            /// rotation in UpdateScale. All three start at zero, so RotationAxis has to be set
            /// before UpdateScale builds a matrix from it. Anchor is stored but not read by this
            /// class.
            /// </summary>
            internal OpenTK.Vector3 Translation;
            internal OpenTK.Vector3 Anchor;
            internal OpenTK.Vector3 RotationAxis;
            internal float RotationAngle;
            internal ArrowModel(float size = 1f) {
                this.Translation = default(OpenTK.Vector3);
                this.Anchor = default(OpenTK.Vector3);
                this.RotationAxis = default(OpenTK.Vector3);
                this.RotationAngle = 0f;
                this.Color = new OpenTK.Vector3(1f, 0f, 0f);
                this.Tint = new OpenTK.Vector3(1f, 0f, 0f);
                global::Lookup.MeshTools.Mesh g = new global::Lookup.MeshTools.Mesh();
                // With size = 1 the profile runs (0, −1.5) → (0.8, −1.5) → (0, 1.5): it is 3 units
                // long and centered on zero along its second coordinate.
                float h = size * 0.8f;
                float i = size * 3f;
                float j = 0.09817477f;
                System.Collections.Generic.List<BeldeNia.ncProfile> k = new System.Collections.Generic.List<BeldeNia.ncProfile>();
                k.Add(new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.MoveTo, new BeldeNia.ncCoord2d(0.0, ((double) (-i / 2f))), new BeldeNia.ncCoord2d(0.0, 0.0)));
                k.Add(new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d((double) h, ((double) (-i / 2f))), new BeldeNia.ncCoord2d(0.0, 0.0)));
                k.Add(new BeldeNia.ncProfile(BeldeNia.ncProfile.ProfileType.LineTo, new BeldeNia.ncCoord2d(0.0, (double) (i / 2f)), new BeldeNia.ncCoord2d(0.0, 0.0)));
                // Axis argument 0 and the shared step literal are passed; only surface triangles
                // are built, so the arrow has no edge lines.
                global::Lookup.MeshTools.RevolveProfileSurface(k, ref g, 0, j, j);
                foreach (global::Lookup.MeshTools.Triangle l in g.Triangles) {
                    this.Normals.AddRange(System.Linq.Enumerable.Repeat<OpenTK.Vector3>(new OpenTK.Vector3((float) l.Normal[0], (float) l.Normal[1], (float) l.Normal[2]), 3));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) l.V0[0], (float) l.V0[1], (float) l.V0[2]));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) l.V1[0], (float) l.V1[1], (float) l.V1[2]));
                    this.TriangleVertices.Add(new OpenTK.Vector3((float) l.V2[0], (float) l.V2[1], (float) l.V2[2]));
                    this.VertexCount += 3;
                }
                int m = 0;
                while (m < this.VertexCount) {
                    this.TriangleIndices.Add(m);
                    this.TriangleIndexCount += 1;
                    m += 1;
                }
            }
            /// <summary>
            /// Rebuilds WorldTransform from the stored axis and angle, discarding earlier contents,
            /// then sets w to 40/scale. The translation row is multiplied by that same w, so dividing
            /// by w later gives back Translation unchanged while the shape itself scales by scale/40.
            /// </summary>
            internal override void UpdateScale(OpenTK.Matrix4 rotation, float scale = 0f, float width = 0f, float height = 0f) {
                this.WorldTransform = OpenTK.Matrix4.CreateFromAxisAngle(this.RotationAxis, this.RotationAngle);
                this.WorldTransform[3, 3] = 40f / scale;
                // Example: scale = 80 gives w = 0.5; a Translation of (10, 0, 0) is stored as (5, 0,
                // 0), and dividing by w gives back 10.
                this.WorldTransform[3, 0] = (this.Translation.X * this.WorldTransform[3, 3]);
                this.WorldTransform[3, 1] = (this.Translation.Y * this.WorldTransform[3, 3]);
                this.WorldTransform[3, 2] = (this.Translation.Z * this.WorldTransform[3, 3]);
            }
        }
        /// <summary>
        /// Holds a frame's index with two matrices; Step always starts at 0 and is only changed by
        /// whoever holds the object.
        /// </summary>
        internal class FrameState {
            internal int Step { get; set; }
            internal int Index { get; set; }
            internal OpenTK.Matrix4 Transform { get; set; }
            internal OpenTK.Matrix4 Pivot { get; set; }
            /// <summary>
            /// Stores the arguments as given. The
            /// matrices are value types, so later changes to the caller's copies do not reach this
            /// object.
            /// </summary>
            internal FrameState(int index, OpenTK.Matrix4 transform, OpenTK.Matrix4 pivot) {
                this.Step = 0;
                this.Index = index;
                this.Transform = transform;
                this.Pivot = pivot;
            }
        }
    }
}
