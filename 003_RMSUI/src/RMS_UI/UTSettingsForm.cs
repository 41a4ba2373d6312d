namespace RMS_UI
{
    /// <summary>Child window of the main window: the UT settings window: the settings of the ultrasonic board.</summary>
    public partial class UTSettingsForm : BaseChildForm
    {
        public UTSettingsForm()
        {
            InitializeComponent();
        }
    }
}
