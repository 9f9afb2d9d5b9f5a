/*
 * Names and texts that MeshTools.LoadModel looks up: the built-in sample models (the part files
 * that ncMachine's sample kinematics and the tool editor name) and the words of the ASCII STL
 * format. The sample models' art is missing, so each sample is the same blank placeholder box.
 */
namespace StringStore
{
    /// <summary>
    /// Text0 to Text9 are the part files of ncMachine's sample kinematics, Text10 and Text11 the
    /// probe and holder files of the tool editor; Text12 to Text15 split and mark ASCII STL lines.
    /// </summary>
    internal static class StringPool
    {
        internal static string Text0() => App.Resources.StringTable.GetString219();
        internal static string Text1() => App.Resources.StringTable.GetString220();
        internal static string Text2() => App.Resources.StringTable.GetString221();
        internal static string Text3() => App.Resources.StringTable.GetString222();
        internal static string Text4() => App.Resources.StringTable.GetString223();
        internal static string Text5() => App.Resources.StringTable.GetString224();
        internal static string Text6() => App.Resources.StringTable.GetString225();
        internal static string Text7() => App.Resources.StringTable.GetString226();
        internal static string Text8() => App.Resources.StringTable.GetString227();
        internal static string Text9() => App.Resources.StringTable.GetString228();
        internal static string Text10() => "Probe.stl";
        internal static string Text11() => "Holder.stl";
        internal static string Text12() => " ";
        internal static string Text13() => "facet";
        internal static string Text14() => "normal";
        internal static string Text15() => "vertex";
    }

    /// <summary>
    /// ASCII STL text of the sample models, in the order of StringPool.Text0 to Text11.
    /// </summary>
    internal static class ResourceKeys
    {
        internal static readonly string Key0 = Box(-150, -150, -20, 150, 150, 0);
        internal static readonly string Key1 = Key0, Key2 = Key0, Key3 = Key0, Key4 = Key0, Key5 = Key0,
            Key6 = Key0, Key7 = Key0, Key8 = Key0, Key9 = Key0, Key10 = Key0, Key11 = Key0;

        /// <summary>
        /// Placeholder: the twelve triangles of the box from (x0,y0,z0) to (x1,y1,z1), wound outwards.
        /// </summary>
        static string Box(float x0, float y0, float z0, float x1, float y1, float z1)
        {
            float[] x = { x0, x1 }, y = { y0, y1 }, z = { z0, z1 };
            // corners by bits (x, y, z); each face as four corners counter-clockwise from outside
            int[][] faces = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 },
                              new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
            var s = new System.Text.StringBuilder("solid box\n");
            foreach (int[] f in faces)
                foreach (int[] t in new[] { new[] { f[0], f[1], f[2] }, new[] { f[0], f[2], f[3] } })
                {
                    s.Append("facet normal 0 0 0\nouter loop\n");
                    foreach (int c in t)
                        s.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "vertex {0} {1} {2}\n", x[c & 1], y[(c >> 1) & 1], z[c >> 2]));
                    s.Append("endloop\nendfacet\n");
                }
            return s.Append("endsolid box\n").ToString();
        }
    }
}
