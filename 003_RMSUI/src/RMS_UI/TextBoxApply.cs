using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// A text box whose typed value takes effect on Enter: while ShowRedBeforeEnter is set, the
    /// text shows red from the first key typed until Enter or Return is pressed.
    /// </summary>
    public class TextBoxApply : TextBox
    {
        private string initialString = "UNASSIGNED";
        private Color appliedColour;

        public TextBoxApply()
        {
            appliedColour = ForeColor;
        }

        /// <summary>Text the box holds before a value is given to it.</summary>
        [DefaultValue("UNASSIGNED")]
        public string InitialString
        {
            get { return initialString; }
            set { initialString = value; }
        }

        /// <summary>Shows typed text red until it is applied with Enter.</summary>
        [DefaultValue(false)]
        public bool ShowRedBeforeEnter { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (ShowRedBeforeEnter && e.KeyChar != (char)Keys.Return)
            {
                base.ForeColor = Color.Red;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                base.ForeColor = appliedColour;
            }
            base.OnKeyUp(e);
        }
    }
}
