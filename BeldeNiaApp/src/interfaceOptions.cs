/*
 * Holds interface settings as public fields with defaults: the language code, the last machine and
 * dbtId identifiers, window state, size and location, wheel inversion, the mouse buttons for
 * selecting, panning and rotating, and a single-file flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace BeldeNiaApp
{
    public class interfaceOptions
    {
        // Language option
        public String language = "EN";
        
        // Last used machine
        public Int32 machId = 0;
        public Int32 dbtId = 0;

        // Window options
        public FormWindowState windowState = FormWindowState.Normal;
        public Size windowSize = new Size(1200, 800);
        public Point windowLocation = new Point(0, 0);

        // Application options
        public Boolean invertedWheel = false;

        // Move control options
        public MouseButtons selButton = MouseButtons.Left;
        public MouseButtons panButton = MouseButtons.Middle;
        public MouseButtons rotButton = MouseButtons.Right;

        // Graphics control options
        public bool singleFile = false;
    }
}
