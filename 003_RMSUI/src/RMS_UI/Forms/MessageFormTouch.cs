using System;
using System.Windows.Forms;
using RMS_UI.UI;

namespace RMS_UI.Forms
{
    /// <summary>
    /// Message box for the touch screen: a title, the message and one or two large buttons; as
    /// MessageBox.Show, ShowDialog returns the button pressed.
    /// </summary>
    public partial class MessageFormTouch : Form
    {
        MessageBoxButtons DialogButtons = MessageBoxButtons.OK;
        ThemeControls _theme = new ThemeControls();

        public MessageFormTouch()
        {
            InitializeComponent();

            //Set Colours
            label_Title.BackColor = _theme.colour_Hatch1;
            this.BackColor = _theme.colour_Grey_Dark;
        }

        /// <summary>Shows text under caption with the given buttons and returns the one pressed.</summary>
        public DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons)
        {
            label_Title.Text = caption;
            label_Message.Text = text;
            DialogButtons = buttons;

            switch (DialogButtons)
            {
                case MessageBoxButtons.OKCancel:
                    SetButtons("OK", "Cancel");
                    break;
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel:
                    SetButtons("Yes", "No");
                    break;
                case MessageBoxButtons.RetryCancel:
                    SetButtons("Retry", "Cancel");
                    break;
                default:
                    SetButtons("OK", null);
                    break;
            }
            return base.ShowDialog();
        }

        /// <summary>The message shown; it can be changed while the box is open.</summary>
        public string Message
        {
            get { return label_Message.Text; }
            set
            {
                label_Message.Text = value;
                label_Message.Refresh();
            }
        }

        /// <summary>
        /// Shows text under caption without waiting, as a progress note; without buttons unless
        /// ShowButtons is set. Hide takes it away.
        /// </summary>
        public void Show(string text, string caption, bool ShowButtons)
        {
            label_Title.Text = caption;
            label_Message.Text = text;
            DialogButtons = MessageBoxButtons.OK;
            SetButtons("OK", null);
            button_1.Visible = ShowButtons;
            base.Show();
            Refresh();
        }

        /// <summary>
        /// Under Mono a box once shown without waiting comes back disabled when it is next shown
        /// as a dialog, so a dialog is enabled as it shows.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible && Modal)
                Enabled = true;
            base.OnVisibleChanged(e);
        }

        private void SetButtons(string first, string second)
        {
            button_1.Text = first;
            button_1.Visible = true;
            button_2.Text = second ?? "";
            button_2.Visible = second != null;
        }

        private void button_1_Click(object sender, EventArgs e)
        {
            switch (DialogButtons)
            {
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel:
                    DialogResult = DialogResult.Yes;
                    break;
                case MessageBoxButtons.RetryCancel:
                    DialogResult = DialogResult.Retry;
                    break;
                default:
                    DialogResult = DialogResult.OK;
                    break;
            }
            Close();
        }

        private void button_2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogButtons == MessageBoxButtons.YesNo || DialogButtons == MessageBoxButtons.YesNoCancel ? DialogResult.No : DialogResult.Cancel;
            Close();
        }
    }
}
