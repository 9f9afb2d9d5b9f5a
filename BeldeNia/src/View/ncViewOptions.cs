/*
 * What the 3D view shows and in which colours. The main window's Show/Hide buttons toggle the
 * flags and its view options dialog edits them in a property grid; ncView reads them each time it
 * draws, so a change shows at the next repaint (ncView.Redraw). The main window saves them with the
 * settings; the colours are saved as ARGB.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace BeldeNia.View
{
    public class ncViewOptions
    {
        /// <summary>The machine's kinematic elements.</summary>
        public bool ShowKin { get; set; } = true;
        /// <summary>The tool at the selected position, with the arrow of the selected move.</summary>
        public bool ShowTool { get; set; } = true;
        public bool ShowRapids { get; set; } = true;
        /// <summary>The job's STL parts.</summary>
        public bool ShowParts { get; set; } = true;
        /// <summary>The axes at the program zero.</summary>
        public bool ShowReference { get; set; } = true;
        /// <summary>The axis tripod with its letters in the lower left corner.</summary>
        public bool ShowAxis { get; set; } = true;
        public bool ShowStock { get; set; } = true;
        /// <summary>The camera follows the tool, so the tool keeps its place on the screen.</summary>
        public bool ToolLock { get; set; }

        [XmlIgnore]
        public Color BackColor { get; set; } = Color.FromArgb(40, 44, 52);
        [Browsable(false)]
        public int BackColorArgb { get { return BackColor.ToArgb(); } set { BackColor = Color.FromArgb(value); } }
        [XmlIgnore]
        public Color RapidColor { get; set; } = Color.Red;
        [Browsable(false)]
        public int RapidColorArgb { get { return RapidColor.ToArgb(); } set { RapidColor = Color.FromArgb(value); } }
        /// <summary>Feed moves whose tool has no colour of its own.</summary>
        [XmlIgnore]
        public Color FeedColor { get; set; } = Color.DeepSkyBlue;
        [Browsable(false)]
        public int FeedColorArgb { get { return FeedColor.ToArgb(); } set { FeedColor = Color.FromArgb(value); } }
        [XmlIgnore]
        public Color StockColor { get; set; } = Color.Yellow;
        [Browsable(false)]
        public int StockColorArgb { get { return StockColor.ToArgb(); } set { StockColor = Color.FromArgb(value); } }
    }
}
