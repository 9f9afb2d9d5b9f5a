using System;
using System.Windows.Forms;

namespace BeldeNiaApp
{
  static class Program
  {
    /// <summary>
    /// Starts the main window; the files given on the command line are opened.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new BeldeNiaGUI(args));
    }
  }
}
