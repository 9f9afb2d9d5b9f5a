/*
 * Dialog that edits a private copy of a machine definition, one section at a time, in a single
 * PropertyGrid. Each toolbar button builds a fresh CustomPropertyGrid editor from the current
 * copy, adjusts its attributes and selects it. When a grid value changes, the matching editor
 * writes its values back into the copy through ncMachineDefConvert, and every later section is
 * built from that updated copy. The owner reads the result through GetDef. Apply and Cancel are
 * public and get no handlers in this class.
 */
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BeldeNia;

namespace BeldeNiaApp
{
	/// <summary>
	/// Formulario para editar la definición de la máquina.
	/// </summary>
	public class DefGUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Working copy that every editor reads from and writes back to; it is replaced by each
		/// ncMachineDefConvert result.
		/// </summary>
		private ncMachineDef def;
		
		private CustomPropertyGrid.OffsetsEdit offsetsEdit;
		private CustomPropertyGrid.ConversionsEdit conversionsEdit;
		private CustomPropertyGrid.StockEdit stockEdit;
		private CustomPropertyGrid.HomeEdit homeEdit;
		private CustomPropertyGrid.MainEdit mainEdit;
		private CustomPropertyGrid.PartEdit partEdit;

		private System.Windows.Forms.ToolStrip topStrip;
		private System.Windows.Forms.ToolStrip bottomStrip;

		public System.Windows.Forms.ToolStripButton 	cancelButton;
		public System.Windows.Forms.ToolStripButton		applyButton;

		public System.Windows.Forms.PropertyGrid		propertyGrid;

		private System.Windows.Forms.ToolStripButton offsetsButton;
		private System.Windows.Forms.ToolStripButton conversionsButton;
		private System.Windows.Forms.ToolStripButton stockButton;
		private System.Windows.Forms.ToolStripButton mainButton;
		private System.Windows.Forms.ToolStripButton homeButton;
		private System.Windows.Forms.ToolStripButton partButton;

		private System.ComponentModel.IContainer components = null;
				
		public DefGUI(ncMachineDef def, Language language)
		{
			// The definition is cloned so edits stay on the copy until the caller collects it with
			// GetDef.
			this.def=def.Clone();
			InitializeComponent();

			//Actualizamos idioma
			this.Text = language.Items["MACHINE"];
			applyButton.Image       = Icons.GetBitmap("checkmark",		22, Color.Green);
			applyButton.Text		= language.Items["APPLY"];
			cancelButton.Image      = Icons.GetBitmap("cross",			22, Color.Red);
			cancelButton.Text 		= language.Items["CANCEL"];
			mainButton.Text			= language.Items["MAIN"];
			homeButton.Text			= language.Items["HOME"];
			stockButton.Text 		= language.Items["STOCK"];
			offsetsButton.Text 		= language.Items["OFFSETS"];
			conversionsButton.Text 	= language.Items["CONVERSION"];
			partButton.Text 		= language.Items["PARTS"];

			IniEventsForm();

			// The first page shown is built from the constructor argument rather than the clone,
			// so it starts from the same values.
			mainEdit = new CustomPropertyGrid.MainEdit(def);
			CustomPropertyGrid.UpdateAttributes(mainEdit);
				
			propertyGrid.SelectedObject = mainEdit;
		}
		
		/// <summary>
		/// Returns the edited copy, including any changes made before the dialog was cancelled; the
		/// caller decides whether to use it.
		/// </summary>
		public ncMachineDef GetDef () {
			return def;
		}

		/// <summary>
		/// Wires the section buttons and the single PropertyValueChanged handler; the handler finds
		/// the active section by the exact type of the selected object.
		/// </summary>
		private void IniEventsForm () {

			mainButton.Click += (s, ea) => {

				mainEdit = new CustomPropertyGrid.MainEdit(def);
				CustomPropertyGrid.UpdateAttributes(mainEdit);
				propertyGrid.SelectedObject = mainEdit;
			};
			
			homeButton.Click += (s, ea) => {

				homeEdit = new CustomPropertyGrid.HomeEdit(def);
				// Rotation-related attributes depend on machining mode and coordinate definition,
				// so they are set before the general attribute pass.
				CustomPropertyGrid.UpdateRotAttributes(homeEdit, def.Mode, def.CoordDef);
				CustomPropertyGrid.UpdateAttributes(homeEdit);
				propertyGrid.SelectedObject = homeEdit;
			};		

			stockButton.Click += (s, ea) => {
				
				// The same build, attribute and select sequence is repeated after every stock edit
				// in PropertyValueChanged.
				stockEdit = new CustomPropertyGrid.StockEdit(def);
				CustomPropertyGrid.StockEditUpdateAttributes(stockEdit);
				CustomPropertyGrid.UpdateAttributes(stockEdit);
				
				propertyGrid.SelectedObject = stockEdit;
			};
						
			// Offsets are built in IniOffsetEdit because the same rebuild is needed when the
			// active offset changes.
			offsetsButton.Click += (s, ea) => IniOffsetEdit();
		
			conversionsButton.Click += (s, ea) => {
				
				conversionsEdit = new CustomPropertyGrid.ConversionsEdit(def);
				CustomPropertyGrid.UpdateRotAttributes(conversionsEdit, def.Mode, def.CoordDef);
				CustomPropertyGrid.UpdateAttributes(conversionsEdit);
				propertyGrid.SelectedObject = conversionsEdit;
			};

			partButton.Click += (s, ea) => {
				
				partEdit = new CustomPropertyGrid.PartEdit(def);
				CustomPropertyGrid.UpdateAttributes(partEdit);
				propertyGrid.SelectedObject = partEdit;
			};
			
			// The checks are separate ifs, not else-ifs; after a section's branch runs, the
			// selected object keeps its type, so no later branch matches.
			propertyGrid.PropertyValueChanged += (s, ea) => {
				
				if (propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.MainEdit))
				{	
					def = mainEdit.ncMachineDefConvert(def);
				}
				
				if (propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.HomeEdit))
				{
					def = homeEdit.ncMachineDefConvert(def);
				}

				if (propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.StockEdit))
				{
					// After writing back, the stock editor is rebuilt from the new definition and
					// reselected, so the grid shows values and attributes that follow from the
					// change.
					def = stockEdit.ncMachineDefConvert(def);
					
					stockEdit = new CustomPropertyGrid.StockEdit(def);
					CustomPropertyGrid.StockEditUpdateAttributes(stockEdit);
					CustomPropertyGrid.UpdateAttributes(stockEdit);
					
					propertyGrid.SelectedObject = stockEdit;
				}
				
				// Offset values are written straight into the tables by property name. For
				// example, editing "T1_Y" sets XYZ.Y of the table named T1, and "T1_Rot1" sets its
				// ABC.X.
				if (propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.OffsetsEdit))
				{	
					for (int i = 0; i < def.OffsetTables.Count; i++)
					{
						if (ea.ChangedItem.PropertyDescriptor.Name == def.OffsetTables[i].Name + "_X")
						{
							def.OffsetTables[i].XYZ.X = (double)ea.ChangedItem.Value;
						} else if (ea.ChangedItem.PropertyDescriptor.Name == def.OffsetTables[i].Name + "_Y")
						{
							def.OffsetTables[i].XYZ.Y = (double)ea.ChangedItem.Value;
						} else if (ea.ChangedItem.PropertyDescriptor.Name == def.OffsetTables[i].Name + "_Z")
						{
							def.OffsetTables[i].XYZ.Z = (double)ea.ChangedItem.Value;
						} else if (ea.ChangedItem.PropertyDescriptor.Name == def.OffsetTables[i].Name + "_Rot1")
						{
							def.OffsetTables[i].ABC.X = (double)ea.ChangedItem.Value;
						} else if (ea.ChangedItem.PropertyDescriptor.Name == def.OffsetTables[i].Name + "_Rot2")
						{
							def.OffsetTables[i].ABC.Y = (double)ea.ChangedItem.Value;
						}
						else if (ea.ChangedItem.PropertyDescriptor.Name == "ActiveOffset")
						{
							def = offsetsEdit.ncMachineDefConvert(def);
							IniOffsetEdit();
							return;
						}
					}
					
					// Runs after a direct coordinate edit so other fields held by the offsets
					// editor are also written back.
					def = offsetsEdit.ncMachineDefConvert(def);
				}

				if (propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.ConversionsEdit))
				{	
					def = conversionsEdit.ncMachineDefConvert(def);
				}

				if (propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.PartEdit))
				{	
					def = partEdit.ncMachineDefConvert(def);
				}
			};
		}
		
		/// <summary>
		/// Rebuilds the offsets page from the current copy and adds X, Y and Z properties, grouped
		/// by table name, for active tables only.
		/// </summary>
		private void IniOffsetEdit () {
			offsetsEdit = new CustomPropertyGrid.OffsetsEdit(def);
			for (int i = 0; i < def.OffsetTables.Count; i++)
			{
				if (def.OffsetTables[i].Active)
				{
					offsetsEdit.Add(new CustomProperty(def.OffsetTables[i].Name, def.OffsetTables[i].Name + "_X", "X", def.OffsetTables[i].XYZ.X));
					offsetsEdit.Add(new CustomProperty(def.OffsetTables[i].Name, def.OffsetTables[i].Name + "_Y", "Y", def.OffsetTables[i].XYZ.Y));
					offsetsEdit.Add(new CustomProperty(def.OffsetTables[i].Name, def.OffsetTables[i].Name + "_Z", "Z", def.OffsetTables[i].XYZ.Z));
					// Rotary fields appear only on machines that are not 3-axis and when
					// coordinates are not ABSOLUTE. ROT1 maps to ABC.X; ROT2 (ABC.Y) is added only
					// when the mode is also not 4-axis, which leaves at most five values per
					// table.
					if (def.Mode != ncMove.MachiningMode.Standard && 
						def.Mode != ncMove.MachiningMode.ThreeAxis && 
						def.CoordDef != ncMove.CoordDefinition.ABSOLUTE
						)
					{
						offsetsEdit.Add(new CustomProperty(def.OffsetTables[i].Name, def.OffsetTables[i].Name + "_Rot1", "ROT1", def.OffsetTables[i].ABC.X));
						if (def.Mode != ncMove.MachiningMode.FourAxisTable && 
							def.Mode != ncMove.MachiningMode.FourAxisHead
							)
						{
							offsetsEdit.Add(new CustomProperty(def.OffsetTables[i].Name, def.OffsetTables[i].Name + "_Rot2", "ROT2", def.OffsetTables[i].ABC.Y));
						}
					}
				}
			}
			
			// Receives every table name, including inactive ones, along with mode and coordinate
			// definition.
			CustomPropertyGrid.OffsetsEditUpdateAttributes(offsetsEdit, def.Mode, def.CoordDef, def.OffsetTables.Select(x => x.Name).ToList());

			CustomPropertyGrid.UpdateRotAttributes(offsetsEdit, def.Mode, def.CoordDef);
			CustomPropertyGrid.UpdateAttributes(offsetsEdit);
			propertyGrid.SelectedObject = offsetsEdit;
		}

		/// <summary>
		///  Limpieza de los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefGUI));
			this.topStrip = new System.Windows.Forms.ToolStrip();
			this.mainButton = new System.Windows.Forms.ToolStripButton();
			this.offsetsButton = new System.Windows.Forms.ToolStripButton();
			this.stockButton = new System.Windows.Forms.ToolStripButton();
			this.homeButton = new System.Windows.Forms.ToolStripButton();
			this.conversionsButton = new System.Windows.Forms.ToolStripButton();
			this.partButton = new System.Windows.Forms.ToolStripButton();
			this.bottomStrip = new System.Windows.Forms.ToolStrip();
			this.applyButton = new System.Windows.Forms.ToolStripButton();
			this.cancelButton = new System.Windows.Forms.ToolStripButton();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.topStrip.SuspendLayout();
			this.bottomStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// topStrip
			// 
			this.topStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainButton,
            this.offsetsButton,
            this.stockButton,
            this.homeButton,
            this.conversionsButton,
            this.partButton});
			this.topStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.topStrip.Location = new System.Drawing.Point(0, 0);
			this.topStrip.Name = "topStrip";
			this.topStrip.Size = new System.Drawing.Size(390, 22);
			this.topStrip.TabIndex = 2;
			this.topStrip.Text = "toolStrip2";
			// 
			// mainButton
			// 
			this.mainButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mainButton.Image = ((System.Drawing.Image)(resources.GetObject("mainButton.Image")));
			this.mainButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mainButton.Name = "mainButton";
			this.mainButton.Size = new System.Drawing.Size(38, 19);
			this.mainButton.Text = "Main";
			// 
			// offsetsButton
			// 
			this.offsetsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.offsetsButton.Image = ((System.Drawing.Image)(resources.GetObject("offsetsButton.Image")));
			this.offsetsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.offsetsButton.Name = "offsetsButton";
			this.offsetsButton.Size = new System.Drawing.Size(48, 19);
			this.offsetsButton.Text = "Offsets";
			// 
			// stockButton
			// 
			this.stockButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.stockButton.Image = ((System.Drawing.Image)(resources.GetObject("stockButton.Image")));
			this.stockButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.stockButton.Name = "stockButton";
			this.stockButton.Size = new System.Drawing.Size(40, 19);
			this.stockButton.Text = "Stock";
			// 
			// homeButton
			// 
			this.homeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.homeButton.Image = ((System.Drawing.Image)(resources.GetObject("homeButton.Image")));
			this.homeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.homeButton.Name = "homeButton";
			this.homeButton.Size = new System.Drawing.Size(44, 19);
			this.homeButton.Text = "Home";
			// 
			// conversionsButton
			// 
			this.conversionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.conversionsButton.Image = ((System.Drawing.Image)(resources.GetObject("conversionsButton.Image")));
			this.conversionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.conversionsButton.Name = "conversionsButton";
			this.conversionsButton.Size = new System.Drawing.Size(76, 19);
			this.conversionsButton.Text = "Conversions";
			// 
			// partButton
			// 
			this.partButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.partButton.Image = ((System.Drawing.Image)(resources.GetObject("partButton.Image")));
			this.partButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.partButton.Name = "partButton";
			this.partButton.Size = new System.Drawing.Size(32, 19);
			this.partButton.Text = "Part";
			// 
			// bottomStrip
			// 
			this.bottomStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyButton,
            this.cancelButton});
			this.bottomStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.bottomStrip.Location = new System.Drawing.Point(0, 427);
			this.bottomStrip.Name = "bottomStrip";
			this.bottomStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.bottomStrip.Size = new System.Drawing.Size(390, 23);
			this.bottomStrip.TabIndex = 3;
			this.bottomStrip.Text = "toolStrip1";
			// 
			// applyButton
			// 
			this.applyButton.Image = ((System.Drawing.Image)(resources.GetObject("applyButton.Image")));
			this.applyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(58, 20);
			this.applyButton.Text = "Apply";
			// 
			// cancelButton
			// 
			this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
			this.cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(63, 20);
			this.cancelButton.Text = "Cancel";
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.HelpVisible = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.Control;
			this.propertyGrid.Location = new System.Drawing.Point(0, 22);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(390, 405);
			this.propertyGrid.TabIndex = 20;
			this.propertyGrid.ToolbarVisible = false;
			// 
			// DefGUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(390, 450);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.bottomStrip);
			this.Controls.Add(this.topStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "DefGUI";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DefGUI";
			this.topStrip.ResumeLayout(false);
			this.topStrip.PerformLayout();
			this.bottomStrip.ResumeLayout(false);
			this.bottomStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
