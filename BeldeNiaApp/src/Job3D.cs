/*
 * Dockable 3D view panel that connects a GLControl to an ncView. Control events drive viewport
 * setup, resizing and painting, and mouse input becomes pan, rotate, zoom, select, highlight and
 * recenter calls using the buttons set in interfaceOptions. View events request repaints and move
 * a progress bar while a job loads.
 */
using WeifenLuo.WinFormsUI.Docking;
using System.ComponentModel;
using OpenTK.Graphics;
using BeldeNia.View;
using System.Windows.Forms;
using System.Drawing;
using BeldeNia;
using System.Reflection;
using OpenTK;

namespace BeldeNiaApp
{
	/// <summary>
	/// Sirve de contenedor para el GLControl de OpenTK que permite visualizar el control numérico
	/// </summary>
	public class Job3D : DockContent
	{	
		public ncView view;
		OpenTK.GLControl glControl;

		private System.Windows.Forms.ProgressBar progressBar;
	
		/// <summary>
		/// Set once a pan or rotate drag moves, so the click that ends a drag does not also select.
		/// </summary>
		bool isMove = false;
			
		/// <summary>
		/// Anchor of the current drag; the view receives it by reference during pan and rotate.
		/// </summary>
		int DownMouseX=0, DownMouseY=0;
		
		System.ComponentModel.IContainer components = null;

		public Job3D(ncViewOptions viewopts, interfaceOptions guiopts, string key)
		{
			InitializeComponent();
			CloseButton = false;
			CloseButtonVisible = false;
			
			view = new ncView(viewopts, key);
			IniEventsView(guiopts);
		}
		
		/// <summary>
		/// Makes this control's GL context current, swaps buffers and pushes its current size to
		/// the view.
		/// </summary>
		public void MakeCurrent () {
			
			glControl.MakeCurrent();
			glControl.SwapBuffers();
			view.ViewChangeSize(glControl.Width, glControl.Height);
		}
		
		private void IniEventsView (interfaceOptions guiopts) {
			
			glControl.Resize += (s, ea) => {
				view.ViewChangeSize(glControl.Width, glControl.Height);
			};
						
			glControl.Load += (s, ea) => {
				view.ViewPortLoad(glControl.Width, glControl.Height);
			};
			
			glControl.Paint += (s, ea) => {
				
				view.ViewPortPaint();
				glControl.SwapBuffers();
			}; 
			
			// Each press resets the drag anchor and the movement flag.
			glControl.MouseDown += (s, ea) => {
				DownMouseX = ea.X;
				DownMouseY = ea.Y;
				isMove = false;
			};
			
			glControl.MouseClick += (s, ea) => {
				
				// Selection needs the configured select button and no drag since the press.
				if (ea.Button == guiopts.selButton && !isMove)
				{
					view.MouseSelect(ea.X, ea.Y);
				}
			};
			
			glControl.MouseWheel += (s, ea) => {
				// With the inverted option, a notch of +120 is passed as -120, so zoom runs the
				// other way.
				if (guiopts.invertedWheel) {
					view.WheelZoom(ea.X, ea.Y, -ea.Delta);
				} else {
					view.WheelZoom(ea.X, ea.Y, ea.Delta);
				}
			};
			
			glControl.MouseMove += (s, ea) => {
				
				if (ea.Button == guiopts.panButton)
				{
					// Deltas are measured from the anchor, and passing it by reference lets the
					// view move it.
					view.MousePan(ref DownMouseX, ref DownMouseY, ea.X - DownMouseX, ea.Y - DownMouseY);
					isMove = true;
				} else if (ea.Button == guiopts.rotButton)
				{
					view.MouseRotate(ref DownMouseX, ref DownMouseY, ea.X - DownMouseX, ea.Y - DownMouseY);
					isMove = true;
				} else if (ea.Button == MouseButtons.None)
				{
					view.MouseHighlight(ea.X, ea.Y);
				}
			};	
			
			glControl.MouseDoubleClick += (s, ea) => view.Recenter();
			
			// The view only asks for a repaint; the Paint handler draws and swaps buffers.
			view.Refresh += (s, ea) => {
				
				glControl.Invalidate();
			};	
			
			view.StartLoading += (s, ea) => {
				BeginInvoke((MethodInvoker)delegate() {
				});
				
			};
			
			// BeginInvoke posts the update to the UI thread, so these events may be raised from
			// another thread; progress is used as the bar value on its default 0 to 100 scale.
			view.ReportProgressLoading += (s, ea) => {
				
				BeginInvoke((MethodInvoker)delegate() {
					
					progressBar.Value = ea.progress;
				});
				
			};

			view.EndLoading += (s, ea) => {
				BeginInvoke((MethodInvoker)(() => {
					progressBar.Value = 100;
				}));
			};						
		}

		/// <summary>
		/// Limpieza de los recursos que se estén utilizando.
		/// </summary>

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.glControl = new OpenTK.GLControl();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// glControl
			// 
			this.glControl.BackColor = System.Drawing.Color.Black;
			this.glControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.glControl.Location = new System.Drawing.Point(0, 0);
			this.glControl.Name = "glControl";
			this.glControl.Size = new System.Drawing.Size(800, 450);
			this.glControl.TabIndex = 20;
			this.glControl.VSync = false;
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 437);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(800, 13);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 21;
			// 
			// Job3D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.glControl);
			this.Name = "Job3D";
			this.Text = "Job3D";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
