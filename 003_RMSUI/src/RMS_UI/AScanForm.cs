namespace RMS_UI
{
    /// <summary>Child window of the main window: the A-scan window: the ultrasonic signal at the present position, with its gates.</summary>
    public partial class AScanForm : BaseChildForm
    {
        public AScanForm()
        {
            InitializeComponent();
        }
    }
}
