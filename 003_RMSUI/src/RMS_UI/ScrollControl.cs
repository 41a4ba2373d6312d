/*
 * Combines a track bar, left and right arrow buttons, a numeric text box and a help button into
 * one control, and passes user actions on through its own events. An arrow click steps the bar by
 * SmallChange, clamped to Minimum and Maximum, and then raises OnLeftClickEvent or
 * OnRightClickEvent. Holding an arrow down starts a ButtonRepeat that repeats the same step.
 * Pressing Return in the text box scales the typed number by the multiplier, clamps it, moves the
 * bar and writes back the snapped value. Hovering over the help button shows the custom tooltip
 * text in a panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI {
	public partial class ScrollControl : UserControl {

        public delegate void ScollTrackBar(object sender, EventArgs e);
		public event ScollTrackBar OnScrollEvent;

        public delegate void ScrollMouseUp(object sender, EventArgs e);
        public event ScrollMouseUp OnScrollMouseUpEvent;

        public delegate void LeftButtonClick(object sender, EventArgs e);
        public event LeftButtonClick OnLeftClickEvent;

        public delegate void RightButtonClick(object sender, EventArgs e);
        public event RightButtonClick OnRightClickEvent;

        public delegate void TextBoxKeyUp(object sender, KeyEventArgs e);
        public event TextBoxKeyUp OnTextBoxKeyUp;
 

        /// <summary>
        /// The factor between bar positions and the text box value: bar position 5 with a factor of
        /// 10 shows as 50.
        /// </summary>
        public int Multipler = 1;
		public string ToopTipTextCustom = "No information";
		private bool IndexLimitFlag = true;
        private bool Enable_TextBox = true;

		/// <summary>
		/// Both branches lay out the row the same way; only the unit label's visibility differs.
		/// The getter reads Visible, which in Windows Forms is also false while any parent is
		/// hidden.
		/// </summary>
		public bool Show_TextBox{
			get{ 
				return this.textBoxApply1.Visible;

			}
			set{
				textBoxApply1.Visible = value;
				if (textBoxApply1.Visible == false)
				{
					panelbutton2_OriginalPosition = panelButton2.Left;
					scrollPanel_OriginalWidth = trackBar1.Width;
					difference = textBoxApply1.Left;
					// Places the right arrow 6 px left of the text box and stretches the bar from
					// the left arrow to 12 px short of it. With the designer sizes: 116 - 6 - 24 =
					// 86 for the arrow, and 86 - 31 - 12 = 43 for the bar width.
					panelButton2.Left = textBoxApply1.Left-6-panelButton2.Width;
					trackBar1.Width = panelButton2.Left - panelButton1.Right - 12;
					trackBar1.Left = panelButton1.Right;
					UnitLabel.Visible = false;

				}
				else
				{
					if(hide_count == 0)
					{
						panelbutton2_OriginalPosition = panelButton2.Left;
						scrollPanel_OriginalWidth = trackBar1.Width;
						hide_count = hide_count + 1;
					}

					
					panelbutton2_OriginalPosition = panelButton2.Left;
					scrollPanel_OriginalWidth = trackBar1.Width;
					difference = textBoxApply1.Left;
					panelButton2.Left = textBoxApply1.Left-6-panelButton2.Width;
					trackBar1.Width = panelButton2.Left -panelButton1.Right -12;
					trackBar1.Left = panelButton1.Right;
					UnitLabel.Visible = true;
				}
			}
		}

		public RightToLeft Scroll_RightToLeft{
			get{ 
                return trackBar1.RightToLeft;
			}
			set{
				trackBar1.RightToLeft = value;
			}
		}


		public string ToopTipText{
			get{ 
				return this.ToopTipTextCustom;
			}
			set{
				this.ToopTipTextCustom = value;

			}
		}

		public double Output{
			get{ 
				return output;
			}
			set{
				output = value;
			}
		}

		/// <summary>
		/// When false, Return skips parsing and clamping and only raises OnTextBoxKeyUp.
		/// </summary>
		public bool DoChecks
		{
			get{
				return this.IndexLimitFlag;
			}
			set
			{
				this.IndexLimitFlag = value;
			}
		}

		/// <summary>
		/// The flag is kept separately from the text box's own Enabled, so the getter returns the
		/// last value set here.
		/// </summary>
		public bool EnableTextBox{
			get {
				return Enable_TextBox;
			}
			set{
				textBoxApply1.Enabled = value;
				Enable_TextBox = value;
			}
		}

		public string Title{
			get{
				return this.TitleText.Text;
			}
            set{
				this.TitleText.Text = value;
			}
		}

		public string Units{
			get{
				return this.UnitLabel.Text;
			}
			set{
				this.UnitLabel.Text = value;
			}
		}

		public int Scroll_Maximum{
			get{
                return trackBar1.Maximum;
			}
			set{
				trackBar1.Maximum = value;
			}
		}

		/// <summary>
		/// The track bar rejects values outside Minimum to Maximum by throwing, so set the range
		/// first.
		/// </summary>
		public int Scroll_Value
		{
			get{
                return trackBar1.Value;
			}
			set{
				trackBar1.Value = value;
			}
		}

		public int Scroll_Minimum{
			get{
				return trackBar1.Minimum;
			}
			set{
				trackBar1.Minimum = value;
			}
		}

		public int Scroll_TickFrequency{
			get{
                return trackBar1.TickFrequency;
			}
			set{
				trackBar1.TickFrequency = value;
			}
		}

		public int Scroll_SmallChange{
			get{
				return this.trackBar1.SmallChange;
			}
			set{
				trackBar1.SmallChange = value;
			}
		}
			
		public int Scroll_LargeChange{
			get{
				return this.trackBar1.LargeChange;
			}
			set{
				this.trackBar1.LargeChange = value;
			}
		}

		public int Scroll_Multiplier{
			get{ 
				return this.Multipler;
			}
			set{
				this.Multipler = value;
			}
		}

		public string TextBoxText{
			get{ 
				return textBoxApply1.Text;
			}
			set{
				textBoxApply1.Text = value;
			}
		}




		public ScrollControl()
		{
			this.InitializeComponent();

            panelButton1.BackColor = base.BackColor;
			panelButton2.BackColor = base.BackColor;
			panelButton3.BackColor = base.BackColor;

			panelButton3.ImageLocation = "RMS_UI.Graphics_Embedded.QuestionMark.bmp";
            panelButton1.ImageLocation = "RMS_UI.Graphics_Embedded.LeftButton1.bmp";
            panelButton2.ImageLocation = "RMS_UI.Graphics_Embedded.RightButton1.bmp";

			// Gives OnScrollEvent a handler of its own, so trackBar1_Scroll can raise it without a
			// null check.
			OnScrollEvent += new ScrollControl.ScollTrackBar(trackBar_Scroll);

            textBoxApply1.Text = text;
            // Snapshot that a failed Return puts back into the text box.
            PreviousTextInTextBox = textBoxApply1.Text;
            
		}

        /// <summary>
        /// When the bar runs right to left (any RightToLeft other than No), the right arrow moves
        /// toward the lower values.
        /// </summary>
        private void OnRightButtonClick(object sender, EventArgs e)
        {
            if (trackBar1.RightToLeft == RightToLeft.No)
            {
                RightMovment();
            }
            else
            {
                LeftMovment();
            }
        }
        private void OnLeftButtonClick(object sender, EventArgs e)
        {
            if (trackBar1.RightToLeft == RightToLeft.No)
            {
                LeftMovment();
            }
            else
            {
                RightMovment();
            }
        }

        /// <summary>
        /// Clamps at Maximum: value 8, SmallChange 5 and Maximum 10 give 13, which becomes 10.
        /// </summary>
        private void RightMovment()
        {
            TrackbarTemp = trackBar1.Value + trackBar1.SmallChange;
            if (TrackbarTemp >= trackBar1.Maximum)
            {
                trackBar1.Value = trackBar1.Maximum;
            }
            else
            {
                trackBar1.Value = TrackbarTemp;
            }

        }
        /// <summary>
        /// Clamps at Minimum the same way: value 2, SmallChange 5 and Minimum 0 give -3, which
        /// becomes 0.
        /// </summary>
        private void LeftMovment()
        {
            TrackbarTemp = trackBar1.Value - trackBar1.SmallChange;
            if (TrackbarTemp <= trackBar1.Minimum)
            {
                trackBar1.Value = trackBar1.Minimum;
            }
            else
            {
                trackBar1.Value = TrackbarTemp;
            }

        }

		private int TrackbarTemp;

		private void trackBar_Scroll(object sender, EventArgs e)
		{


		}
        
        private int panelbutton2_OriginalPosition;
        private int scrollPanel_OriginalWidth;
		private int difference;
        private int hide_count;
        
        private void ScrollControl_Resize(object sender, EventArgs e)
		{
			// Keeps the right arrow against the bar's right edge when the control is resized.
			panelButton2.Left = trackBar1.Right;
		}

		double output;
		double value;
		public string text;

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            OnScrollEvent(sender, e);

        }

        
		private void panelButton2_Load_1(object sender, EventArgs e) {

		}

        


		private void panelButton2_Load(object sender, EventArgs e) {

		}

		private void panelButton1_MouseClick(object sender, MouseEventArgs e) {

		}
        public string PreviousTextInTextBox; 
        /// <summary>
        /// Timer to handle the continual pressing of a button
        /// </summary>
        private ButtonRepeat RepeatTimer;
		/// <summary>
		/// Any earlier repeat timer is disposed first. The new one calls LeftButtonEvent first
		/// after 100 ms, then each 5 ms sooner, down to every 10 ms.
		/// </summary>
		private void panelButton1_MouseDown(object sender, MouseEventArgs e)
		{
            if(RepeatTimer != null) 
                RepeatTimer.Dispose();

            Program.ParentForm.ButtonRepeat = new MDIParent1.ButtonRepeatDelegate(LeftButtonEvent);

            RepeatTimer = new ButtonRepeat(Program.ParentForm.ButtonRepeat, 100, 10);
            RepeatTimer.Start();
            
		}

		private void panelButton1_OnButtonClickEvent(object sender, EventArgs e)
		{
            LeftButtonEvent();
        }

        

        /// <summary>
        /// Ends the repeat started on mouse down.
        /// </summary>
        private void panelButton1_MouseUp(object sender, MouseEventArgs e)
		{
            if (RepeatTimer != null)
            {
                RepeatTimer.Stop();
                RepeatTimer.Dispose();
            }
		}

        /// <summary>
        /// The bar moves before the event is raised, so handlers see the new value.
        /// OnLeftClickEvent is invoked without a null check, so a handler must be attached before
        /// the button is used.
        /// </summary>
        public void LeftButtonEvent()
        {
            OnLeftButtonClick(this, null);
            OnLeftClickEvent(this, null);
        }


		/// <summary>
		/// Example with Multipler 10, range 0 to 10: "57" gives 5.7, truncated to 5, so the text
		/// becomes "50" and Output 50. "250" gives 25, clamped to 10, so the text becomes "100".
		/// Text that does not parse, or any exception from OnTextBoxKeyUp, puts back
		/// PreviousTextInTextBox.
		/// </summary>
		public virtual void textBoxApply1_KeyUp(object sender, KeyEventArgs e) {
            
			if (e.KeyCode== Keys.Return) {
				try {
					if (IndexLimitFlag){
						value = Convert.ToSingle(textBoxApply1.Text);

						value = value / Multipler;

						if (value > trackBar1.Maximum){
							value = trackBar1.Maximum;
						}

                        if (value < trackBar1.Minimum)
                        {
                            value = trackBar1.Minimum;
						}
						trackBar1.Value=(Int32)value;
                        // Rewrites the text from the snapped bar position, so the box always shows
                        // a multiple of the multiplier.
                        textBoxApply1.Text = ( trackBar1.Value* Multipler).ToString();
                        PreviousTextInTextBox = (trackBar1.Value * Multipler).ToString();
                        output = trackBar1.Value * Multipler;
					}
                    OnTextBoxKeyUp(sender, e);
                }
				catch (Exception) {
					textBoxApply1.Text = PreviousTextInTextBox;
				}
			}
		}

		/// <summary>
		/// Redraws the arrow buttons so they pick up the new background colour.
		/// </summary>
		private void TitleBox_BackColorChanged(object sender, EventArgs e) {
			this.panelButton1.Invalidate();
			this.panelButton2.Invalidate();
		}


		/// <summary>
		/// Raised only when a handler is attached. Exceptions thrown by handlers are swallowed
		/// here.
		/// </summary>
		private void trackBar1_MouseUp(object sender, MouseEventArgs e)
		{
			try{
                if (OnScrollMouseUpEvent != null)
                {
                    OnScrollMouseUpEvent(sender, e);

                }
			}
			catch(Exception)
			{
			}
		}

        

		private void TitleBox_EnabledChanged(object sender, EventArgs e) {

		}

		/// <summary>
		/// A disabled control hides both arrows and greys the title, so no stepping or repeat can
		/// start.
		/// </summary>
		private void ScrollControl_EnabledChanged(object sender, EventArgs e) {
			if (this.Enabled) {
				this.panelButton1.Visible = true;
				this.panelButton2.Visible = true;
				this.TitleText.ForeColor = SystemColors.ControlText;

			}
			else {
				this.panelButton1.Visible = false;
				this.panelButton2.Visible = false;
				this.TitleText.ForeColor = SystemColors.ControlLight;
			}
		


		}

		private void TitleBox_Enter(object sender, EventArgs e) {

		}

		/// <summary>
		/// Mirrors panelButton1_MouseDown for the right arrow, using the same 100 ms start and 10
		/// ms floor.
		/// </summary>
		private void panelButton2_MouseDown(object sender, MouseEventArgs e)
		{
            if (RepeatTimer != null)
                RepeatTimer.Dispose();

            Program.ParentForm.ButtonRepeat = new MDIParent1.ButtonRepeatDelegate(RightButtonEvent);

            RepeatTimer = new ButtonRepeat(Program.ParentForm.ButtonRepeat, 100, 10);
            RepeatTimer.Start();

		}

		private void panelButton2_OnButtonClickEvent(object sender, EventArgs e)
		{
            RightButtonEvent();
			
		}

		private void panelButton2_MouseUp(object sender, MouseEventArgs e)
		{
            if (RepeatTimer != null)
            {
                RepeatTimer.Stop();
                RepeatTimer.Dispose();
            }

		}


        /// <summary>
        /// Like LeftButtonEvent, OnRightClickEvent needs an attached handler, since it is invoked
        /// without a null check.
        /// </summary>
        public void RightButtonEvent()
        {
            OnRightButtonClick(this, null);
            OnRightClickEvent(this, null);

            
        }

		private void panelButton3_MouseEnter(object sender, EventArgs e) {

		}

		

		private void panelButton3_MouseLeave(object sender, EventArgs e) {

		}
		private void panelButton3_Load(object sender, EventArgs e) {

		}
		private void panelButton3_MouseDown(object sender, MouseEventArgs e) {

		}
		private void panelButton3_MouseEnter_1(object sender, EventArgs e) {

		}
		private void panelButton3_OnButtonEnter(object sender, EventArgs e) {

		}

		/// <summary>
		/// Hides the tooltip panel shown on hover.
		/// </summary>
		private void panelButton3_OnButtonLeave(object sender, EventArgs e){
			this.panel1.Hide();
		}

		/// <summary>
		/// The panel is shown only when there is custom text. ToopTipText only stores the text, and
		/// it is read here.
		/// </summary>
		private void panelButton3_OnButtonHover(object sender, EventArgs e){

			if(ToopTipTextCustom.Length > 0) {
				this.textBox1.Text=ToopTipTextCustom;
				this.panel1.Show();
			}

		}

		private void panelButton1_Load(object sender, EventArgs e) {

		}
	}
	
}
