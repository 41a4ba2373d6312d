/*
 * On-screen keypad: the constructor builds twelve keys in a 3×4 grid, key clicks edit a read-only
 * text box, and Enter parses that text with the current culture, checks it against the limits and
 * raises OnNewStringAvailableEvent with the number.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RMS_UI.NumPad
{
    /// <summary>
    /// On-screen numeric keypad that the touch forms place over themselves to enter one number.
    /// Enter hands the number on when it lies between MinEntryLimit and MaxEntryLimit; X closes it.
    /// </summary>
    public partial class NumPad : UserControl
    {
        public enum NumPadUnit { Distance, Speed }

        public delegate void newStringAvailableEvent(float Number);
        public delegate void closeNumpadEvent();

        public event newStringAvailableEvent OnNewStringAvailableEvent;
        public event closeNumpadEvent OnCloseNumpadEvent;

        /// <summary>
        /// With these defaults any parsed value passes until the host narrows the limits.
        /// </summary>
        public float MaxEntryLimit { get; set; } = float.MaxValue;
        public float MinEntryLimit { get; set; } = float.MinValue;

        public string TitleLabel
        {
            get { return label_Title.Text; }
            set { label_Title.Text = value; }
        }

        public string ContextLabel
        {
            get { return label_Context.Text; }
            set { label_Context.Text = value; }
        }

        public NumPad()
        {
            InitializeComponent();
            // Key i goes to column i % 3 and row i / 3, so the bottom row holds ".", "0" and "<";
            // for example, "." at index 9 lands in column 0, row 3.
            string keys = "789456123.0<";
            for (int i = 0; i < keys.Length; i++)
            {
                Button key = new Button { Text = keys[i].ToString(), Dock = DockStyle.Fill, Font = textBox_Number.Font };
                key.Click += key_Click;
                tableLayoutPanel_Keys.Controls.Add(key, i % 3, i / 3);
            }
        }

        /// <summary>
        /// Also drops the red marking left by a rejected Enter.
        /// </summary>
        public void ClearNumber()
        {
            textBox_Number.Text = "";
            textBox_Number.BackColor = SystemColors.Window;
        }

        private void key_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "<")
            {
                // Backspace on an empty entry does nothing.
                if (textBox_Number.Text.Length > 0)
                    textBox_Number.Text = textBox_Number.Text.Substring(0, textBox_Number.Text.Length - 1);
            }
            else if (key != "." || !textBox_Number.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                // The culture's decimal separator is written instead of ".", so the TryParse on
                // Enter reads it; the Contains check above allows only one separator.
                textBox_Number.Text += key == "." ? CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator : key;
            }
            // Any key press clears the red error colour.
            textBox_Number.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// An entry that is no number, or lies outside the limits, turns red and is not handed on.
        /// </summary>
        private void button_Enter_Click(object sender, EventArgs e)
        {
            float number;
            // Empty text fails TryParse, so pressing Enter with nothing typed also turns the box
            // red.
            if (!float.TryParse(textBox_Number.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)
                || number < MinEntryLimit || number > MaxEntryLimit)
            {
                textBox_Number.BackColor = Color.LightCoral;
                return;
            }
            OnNewStringAvailableEvent?.Invoke(number);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            OnCloseNumpadEvent?.Invoke();
        }
    }
}
