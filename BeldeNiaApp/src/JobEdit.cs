/*
 * Document-only docking panel holding a Scintilla editor for one file. The constructor sets a
 * blank tab icon, a line-number margin, a thin colored margin, an underline marker, a highlighted
 * caret line and the default text style, and turns off the built-in context menu.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;

using System.Windows.Forms;
using ScintillaNET;
using System.Drawing;

namespace BeldeNiaApp
{
	/// <summary>
	/// Sirve de contenedor para una ventana que se va a acoplar al formulario principal
	/// </summary>
	public class JobEdit : DockContent
	{
		public Scintilla scintilla;
		
		public bool		firstVisit=true;
		public bool		isModified=false;
		public bool		customExtension=false;
		
		private System.ComponentModel.IContainer components = null;

		public JobEdit(string filename)
		{
			// Blank 16 by 16 bitmap used as the tab icon; the icon is made from a copy of it, so
			// the bitmap is released at once.
			using (Bitmap blank = new Bitmap(16, 16)) Icon = System.Drawing.Icon.FromHandle(blank.GetHicon());
			
			InitializeComponent();
			
			// Name holds the full path, while the tab text shows only the file name.
			Name=filename;
			Text=System.IO.Path.GetFileName(filename);
			
			DockAreas = DockAreas.Document;

			#region Numbers, Bookmarks

			// The line-number margin is sized to three zeros in the line-number style (33), so it
			// fits up to three digits.
			scintilla.Margins[0].Width = scintilla.TextWidth(33, new string('0', 3));
			scintilla.Margins[1].Width = 1;
			
			// Margin 1 is one pixel wide and uses the foreground color type.
			scintilla.Margins[1].Type = MarginType.ForeColor;

			// Marker 5 draws an underline in dark blue.
			scintilla.Markers[5].Symbol = MarkerSymbol.Underline;
			scintilla.Markers[5].SetBackColor(Color.DarkBlue);
			scintilla.Markers[5].SetForeColor(Color.DarkBlue);
			#endregion			

			//Init current line
			scintilla.CaretLineVisible = true;
			scintilla.CaretLineBackColor = Color.FromArgb(205, 232, 255);

			// Style 32 is Scintilla's default style and sets the font for all text.
			scintilla.Styles[32].Font = System.Drawing.SystemFonts.StatusFont.Name;
			scintilla.Styles[32].Bold = true;
			scintilla.Styles[32].Size = 11;
			scintilla.Styles[32].BackColor = Color.White;
			scintilla.Styles[32].ForeColor = Color.Black;
			
			// Turns off Scintilla's built-in right-click menu.
			scintilla.UsePopup(false);

			// Closing asks through FormClosing, which is raised only for a window with a handle:
			// the handle is made as soon as the editor is docked, even on a hidden tab.
			DockStateChanged += (s, ea) => { if (!IsHandleCreated && DockState != DockState.Unknown) CreateHandle(); };
		}

		/// <summary>
		/// Limpieza de los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.scintilla = new ScintillaNET.Scintilla();
			this.SuspendLayout();
			// 
			// scintilla
			// 
			this.scintilla.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.scintilla.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scintilla.Location = new System.Drawing.Point(0, 0);
			this.scintilla.Margin = new System.Windows.Forms.Padding(0);
			this.scintilla.Name = "scintilla";
			this.scintilla.ScrollWidth = 1;
			this.scintilla.Size = new System.Drawing.Size(800, 450);
			this.scintilla.TabIndex = 3;
			// 
			// JobEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.scintilla);
			this.Name = "JobEdit";
			this.Text = "JobEdit";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
