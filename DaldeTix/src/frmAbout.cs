using System.Reflection;
using System.Windows.Forms;

namespace DaldeTix
{
  /// <summary>
  /// The About box: the program's name and version, read from the assembly.
  /// </summary>
  public partial class frmAbout : Form
  {
    public frmAbout()
    {
      this.InitializeComponent();
      AssemblyName name = Assembly.GetExecutingAssembly().GetName();
      this.Text = "About " + name.Name;
      this.lblName.Text = name.Name + " " + name.Version.ToString();
    }
  }
}
