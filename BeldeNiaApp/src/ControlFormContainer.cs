/*
 * Dockable panel that hosts another window inside the main form; apart from designer setup it only
 * removes the close button, so the docked content cannot be closed from its tab.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BeldeNiaApp
{
	/// <summary>
	/// Sirve de contenedor para una ventana que se va a acoplar al formulario principal
	/// </summary>
	public class ControlFormContainer : DockContent
	{
		System.ComponentModel.IContainer components = null;

		public ControlFormContainer()
		{
			InitializeComponent();
			// Both the close flag and the button visibility are cleared, so the panel offers no
			// way to close itself.
			CloseButton = false;
			CloseButtonVisible = false;
		}

		/// <summary>
		/// Limpieza de los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary> 
		/// Método necesario para la compatibilidad con el Diseñador.
		/// No se puede modificar el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ControlFormContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
			this.ClientSize = new System.Drawing.Size(433, 450);
			this.Name = "StatusFormContainer";
			this.Text = "jobProperties";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
