using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>Base of the program's main window (MDIParent1), as RMS_Procedures tests Program.ParentForm against it.</summary>
    public class RMSParentForm : Form
    {
    }
}
