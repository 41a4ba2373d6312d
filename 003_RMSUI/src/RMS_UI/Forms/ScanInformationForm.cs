/*
 * Dialog showing read-only multiline text; OK closes it with DialogResult.OK, and the Cancel
 * button, hidden unless a caller shows it, closes it with Cancel.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace RMS_UI.Forms
{
    public partial class ScanInformationForm : BaseChildForm
    {
        #region Form Initialisation.

        public ScanInformationForm()
        {
            InitializeComponent();
        }

        #endregion Form Initialisation.

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
