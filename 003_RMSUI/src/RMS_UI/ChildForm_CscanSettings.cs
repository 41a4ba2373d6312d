namespace RMS_UI
{
    /// <summary>Child window of the main window: the C-scan settings window: scan size, steps and the scan head.</summary>
    public partial class ChildForm_CscanSettings : BaseChildForm
    {
        public ChildForm_CscanSettings()
        {
            InitializeComponent();
        }
    }
}
