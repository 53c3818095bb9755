using System;
using System.Windows.Forms;

namespace TelvoRix
{
  /// <summary>
  /// Starts the Windows Forms application with Form1 as the main form.
  /// </summary>
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      // Must run before any window is created, or it throws.
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new Form1());
    }
  }
}
