/*
 * Provides a TreeView subclass that swallows left double-clicks landing on a node's state image
 * and builds its native control without horizontal scrolling. Static helpers act on a tree's
 * native handle: one applies the explorer visual theme, the other clears one node's state image
 * with a TVM_SETITEM message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BeldeNiaApp
{
    public class CustomTreeView : TreeView
    {
        protected override void WndProc(ref Message m)
        {
            // The hit test uses the current cursor position, converted to client coordinates, not
            // the coordinates carried in the message.
            if (m.Msg == 0x0203/* WM_LBUTTONDBLCLK */)
            {
                var hit = this.HitTest(this.PointToClient(Cursor.Position));
                // A double-click on the state image is marked handled and never reaches the base
                // procedure, so the native control does not act on it. Double-clicks elsewhere,
                // and all other messages, pass through unchanged.
                if (hit.Location == TreeViewHitTestLocations.StateImage)
                    m.Result = IntPtr.Zero;
                else base.WndProc(ref m);
            }
            else base.WndProc(ref m);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // Style bits are ORed onto the base parameters, so the styles TreeView already
                // sets are kept.
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x00008000; // Enable TVS_NOHSCROLL
                return cp;
            }
        }
    }

    public static class CustomTreeViewExtensions
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg,
            IntPtr wParam, ref TVITEM lParam);
        [DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hwnd,
            string pszSubAppName, string pszSubIdList);


        /// <summary>
        /// Field order and packing follow the native TVITEM layout, because SendMessage hands this
        /// struct to the control by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TV_FIRST = 0x1100;
        private const int TVM_SETITEM = TV_FIRST + 63;

        public static void SetTreeViewTheme(IntPtr treeHandle)
        {
            SetWindowTheme(treeHandle, "explorer", null);
        }

        public static void HideCheckBox(TreeView tvw, TreeNode node)
        {
            // Only the state image bits change. TVIF_STATE makes the control read state and
            // stateMask, the mask limits the change to bits 12 to 15, and zero there means no
            // state image, which removes the node's checkbox. node.Handle must name an item in
            // this tree.
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }
    }
}
