/*
 * Stand-in for OpenTK.GLControl: a small working replacement written from the project's calls
 * (Job3D). It creates an OpenGL context on its own X11 window under Mono and makes that context
 * current before it raises Load, Resize and Paint, so several views in one process each draw into
 * their own window.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        GraphicsContext context;
        IWindowInfo windowInfo;
        bool vSync;

        public GLControl()
        {
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = false;
        }

        /// <summary>Whether SwapBuffers waits for the vertical retrace.</summary>
        public bool VSync
        {
            get { return vSync; }
            set { vSync = value; if (context != null) context.SwapInterval = value ? 1 : 0; }
        }

        public void MakeCurrent() { context?.MakeCurrent(windowInfo); }
        public void SwapBuffers() { context?.SwapBuffers(); }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Toolkit.Init();
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            var flags = BindingFlags.Static | BindingFlags.NonPublic;
            var display = (IntPtr)x11.GetField("DisplayHandle", flags).GetValue(null);
            var screen = (int)x11.GetField("ScreenNo", flags).GetValue(null);
            var root = (IntPtr)x11.GetField("RootWindow", flags).GetValue(null);
            windowInfo = Utilities.CreateX11WindowInfo(display, screen, Handle, root, IntPtr.Zero);
            context = new GraphicsContext(GraphicsMode.Default, windowInfo);
            context.MakeCurrent(windowInfo);
            ((IGraphicsContextInternal)context).LoadAll();
            VSync = vSync;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            context?.Dispose();
            context = null;
            base.OnHandleDestroyed(e);
        }

        protected override void OnLoad(EventArgs e) { MakeCurrent(); base.OnLoad(e); }

        protected override void OnResize(EventArgs e)
        {
            context?.Update(windowInfo);
            MakeCurrent();
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e) { MakeCurrent(); base.OnPaint(e); }

        /// <summary>GL draws the whole window, so the background is not erased.</summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }
    }
}
