namespace RMS_UI
{
    /// <summary>Child window of the main window: the joystick control window: the external joystick's state.</summary>
    public partial class JoystickControlForm : BaseChildForm
    {
        public JoystickControlForm()
        {
            InitializeComponent();
        }
    }
}
