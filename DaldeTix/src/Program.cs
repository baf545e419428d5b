using System;
using System.Windows.Forms;

namespace DaldeTix
{
  static class Program
  {
    /// <summary>
    /// The program's start: runs the relay button window until it closes.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new frmMain());
    }
  }
}
