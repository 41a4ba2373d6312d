using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// Progress window shown while a scan is saved, loaded or exported and while the RMS moves:
    /// a title, a line of text and a progress bar, which the caller sets as it goes.
    /// </summary>
    public partial class ScanDetailsForm : BaseChildForm
    {
        public ScanDetailsForm()
        {
            InitializeComponent();
        }

        /// <summary>Repaints the window at once, as its callers keep the UI thread busy while it shows.</summary>
        public void RefreshForm()
        {
            Refresh();
            Application.DoEvents();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
