/*
 * Dialog that edits a working copy of a machine's kinematics. The upper grid shows the rotary
 * axes (directions Rot, origins Ori) and which linear axes move the table; the list shows the
 * elements with their type, colour and part file, and the lower grid the selected element. Both
 * grids edit the copy in place. Reset starts again from the kinematics the dialog was opened
 * with. Apply and Cancel are public and get no handlers in this class; the owner reads the result
 * through GetKin.
 */
using BeldeNia;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BeldeNiaApp
{
    public class KinGUI : Form
    {
        /// <summary>
        /// The kinematics the dialog was opened with; Reset copies it again.
        /// </summary>
        private Kinematics original;
        private Kinematics kin;
        /// <summary>
        /// Index into kin.Elements of the element in the lower grid; -1 means none.
        /// </summary>
        private int selID = -1;

        public ToolStripButton applyButton = new ToolStripButton();
        public ToolStripButton cancelButton = new ToolStripButton();
        private ToolStripButton addElementButton = new ToolStripButton();
        private ToolStripButton removeElementButton = new ToolStripButton();
        private ToolStripButton resetButton = new ToolStripButton();
        private ListView elementList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private PropertyGrid kinGrid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false };
        private PropertyGrid elementGrid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false };

        public KinGUI(Kinematics kin, Language language)
        {
            original = kin;
            Text = language.Items["KIN"];
            ClientSize = new Size(640, 480);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            applyButton.Image = Icons.GetBitmap("checkmark", 22, Color.Green);
            applyButton.Text = language.Items["APPLY"];
            cancelButton.Image = Icons.GetBitmap("cross", 22, Color.Red);
            cancelButton.Text = language.Items["CANCEL"];
            addElementButton.Text = language.Items["ADD_ELEMENT"];
            removeElementButton.Text = language.Items["REMOVE_ELEMENT"];
            resetButton.Text = language.Items["RESET"];
            elementList.Columns.Add(language.Items["TYPE"], 100);
            elementList.Columns.Add(language.Items["COLOR"], 50);
            elementList.Columns.Add(language.Items["FILE"], 150);

            // Elements on the left, the kinematics' and the element's grids on the right
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            SplitContainer grids = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(new GroupBox { Dock = DockStyle.Fill, Text = language.Items["ELEMENTS"], Controls = { elementList } });
            split.Panel2.Controls.Add(grids);
            grids.Panel1.Controls.Add(new GroupBox { Dock = DockStyle.Fill, Text = language.Items["KIN_PROPERTIES"], Controls = { kinGrid } });
            grids.Panel2.Controls.Add(new GroupBox { Dock = DockStyle.Fill, Text = language.Items["ELEMENT_PROPERTIES"], Controls = { elementGrid } });
            Controls.Add(split);
            Controls.Add(new ToolStrip { Items = { addElementButton, removeElementButton, new ToolStripSeparator(), resetButton } });
            Controls.Add(new ToolStrip { Dock = DockStyle.Bottom, Items = { applyButton, cancelButton } });

            elementList.SelectedIndexChanged += (s, ea) =>
            {
                // Clearing the selection keeps the element, so the remove button still acts on it.
                if (elementList.SelectedIndices.Count > 0)
                {
                    selID = elementList.SelectedIndices[0];
                    elementGrid.SelectedObject = new CustomPropertyGrid.ElementEdit(this.kin.Elements[selID]);
                }
            };
            elementGrid.PropertyValueChanged += (s, ea) => UpdateElement(selID);
            addElementButton.Click += (s, ea) =>
            {
                this.kin.Elements.Add(new ncKinElement(string.Empty, Color.LightGray, ncKinElement.ElementType.Origin));
                LoadElements();
                elementList.Items[elementList.Items.Count - 1].Selected = true;
            };
            removeElementButton.Click += (s, ea) =>
            {
                if (selID >= 0)
                {
                    this.kin.Elements.RemoveAt(selID);
                    LoadElements();
                }
            };
            resetButton.Click += (s, ea) => Reset();
            Reset();
        }

        /// <summary>
        /// Returns the edited copy; the caller decides on Apply whether to use it.
        /// </summary>
        public Kinematics GetKin()
        {
            return kin;
        }

        private void Reset()
        {
            kin = original.Clone();
            kinGrid.SelectedObject = new CustomPropertyGrid.KinEdit(kin);
            LoadElements();
        }

        /// <summary>
        /// Rebuilds the list from the copy's elements; nothing is selected afterwards.
        /// </summary>
        private void LoadElements()
        {
            selID = -1;
            elementGrid.SelectedObject = null;
            elementList.Items.Clear();
            for (int i = 0; i < kin.Elements.Count; i++)
            {
                elementList.Items.Add(new ListViewItem(new string[] { "", "", "" }) { UseItemStyleForSubItems = false });
                UpdateElement(i);
            }
        }

        /// <summary>
        /// Shows an element's type, colour and part file in its row.
        /// </summary>
        private void UpdateElement(int id)
        {
            ListViewItem item = elementList.Items[id];
            item.SubItems[0].Text = kin.Elements[id].Type.ToString();
            item.SubItems[1].BackColor = kin.Elements[id].Part.Color;
            item.SubItems[2].Text = Path.GetFileName(kin.Elements[id].Part.StlFileName);
        }
    }
}
