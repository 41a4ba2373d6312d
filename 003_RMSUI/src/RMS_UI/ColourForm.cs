namespace RMS_UI
{
    /// <summary>Child window of the main window: the colour scale window: the colours of the C-scan values.</summary>
    public partial class ColourForm : BaseChildForm
    {
        public ColourForm()
        {
            InitializeComponent();
        }
    }
}
