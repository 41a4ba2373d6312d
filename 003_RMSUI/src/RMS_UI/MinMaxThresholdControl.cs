using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace RMS_UI
{
    public partial class MinMaxThresholdControl : UserControl
    {
        /// <summary>
        /// Signature of both events; the control raises them with a fresh object as sender, not
        /// itself, so handlers should not rely on sender.
        /// </summary>
        public delegate void ValueChange(object sender, EventArgs e);

        /// <summary>
        /// Declared but never raised here; only OnValueChangeCompleted is fired.
        /// </summary>
        public event ValueChange OnValueChangeEvent;
        /// <summary>
        /// Raised on mouse up, on Enter in either text box and from UpdateStatistics. It is invoked
        /// without a null check, so a handler must be attached before any of those happen.
        /// </summary>
        public event ValueChange OnValueChangeCompleted;

        /// <summary>
        /// Slider positions as fractions of the control width; the defaults put the left bar at 30%
        /// and the right bar at 70%.
        /// </summary>
        private double MinPercentage = 0.30;
        private double MaxPercentage = 0.70;

        /// <summary>
        /// Setting this does not move the bar; setAdjustLeft recomputes it from the bar position.
        /// </summary>
        public double MinimumPercentage
        {
            get
            {
                return this.MinPercentage;
            }
            set
            {
                this.MinPercentage = value;
               
            }
        }

        /// <summary>
        /// Setting this does not move the bar; setAdjustRight recomputes it and snaps anything
        /// above 0.98 to 1.
        /// </summary>
        public double MaximumPercentage
        {
            get
            {
                return this.MaxPercentage;
            }
            set
            {
                this.MaxPercentage = value;

            }
        }

        /// <summary>
        /// Both adjust bars are narrowed to this width at run time, whatever width the designer
        /// gave them.
        /// </summary>
        private int PanelAdjustWidth = 5;

        

        /// <summary>
        /// Reassigned on each gradient fill; it always refers to the last panel drawn.
        /// </summary>
        private Graphics g;
        private LinearGradientBrush GradientBrush;

        private Font PanelFont = new Font(FontFamily.GenericSansSerif, 7f);

        private SolidBrush SldBrush = new SolidBrush(Color.White);
        private SolidBrush SldBrushAlt = new SolidBrush(Color.Gray);

        private PointF TextPosition;

        private Rectangle panelRect;

        /// <summary>
        /// Both range ends start at 1, so values typed before SetRangeMin and SetRangeMax are
        /// called are clamped to 1.
        /// </summary>
        private double RangeOfMeasurmentMin = 1d;
        private double RangeOfMeasurmentMax = 1d;

        /// <summary>
        /// Both properties only store the value; the bars and labels stay where they are until the
        /// next resize or set call.
        /// </summary>
        public double SetRangeMin {
            get {  return this.RangeOfMeasurmentMin; }
            set {
                this.RangeOfMeasurmentMin = value;
            }
        }

        public double SetRangeMax
        {
            get { return this.RangeOfMeasurmentMax; }
            set
            {
                this.RangeOfMeasurmentMax = value;
            }
        }
        
        //constructor
        /// <summary>
        /// Creates an instance of the MinMaxThreshold class;
        /// </summary>
        public MinMaxThresholdControl()
        {
            InitializeComponent();

            // DesignMode is still false inside a constructor, so in practice this branch runs in
            // the designer as well.
            if (!this.DesignMode)
            {
                this.panelAdjustLeft.Width = PanelAdjustWidth;
                this.panelAdjustRight.Width = PanelAdjustWidth;
            }

        }



        /// <summary>
        /// Resize the internal panels and elements of the control
        /// </summary>
        public void ResizeControl()
        {
            // The text strip is pinned to the bottom, and every bar and panel is stretched to fill
            // the height above it.
            this.panelText.Width = this.Width;
            this.panelText.Top = this.Height - this.panelText.Height;

            this.panelLeft.Top = 0;
            this.panelMiddle.Top = 0;
            this.panelRight.Top = 0;
            this.panelAdjustLeft.Top = 0;
            this.panelAdjustRight.Top = 0;

            this.panelLeft.Height = this.panelText.Top;
            this.panelMiddle.Height = this.panelText.Top;
            this.panelRight.Height = this.panelText.Top;
            this.panelAdjustLeft.Height = this.panelText.Top;
            this.panelAdjustRight.Height = this.panelText.Top;

            this.labelMinimum.Left = this.panelAdjustLeft.Left;
            this.labelMaximum.Left = this.panelAdjustRight.Left;

            this.textBoxMinimum.Left = this.panelAdjustLeft.Left;
            this.textBoxMaximum.Left = this.panelAdjustRight.Left;

         



            // When the box has text, the bar is placed from the typed value. When it is empty, the
            // bar is placed from the stored percentage; the minimum text is kept, while the
            // maximum text is recomputed from the bar.
            if (this.textBoxMinimum.Text != "")
            {
                double minTB;
                if (!double.TryParse(RemoveAlphaCharacters(this.textBoxMinimum.Text), out minTB))
                    minTB = this.MinimumPercentage * RangeOfMeasurmentMax;

                // The typed value is divided by the range maximum.
                // Example: 30 typed, range 100 gives 30/100 = 0.30 of the width.
                this.setAdjustLeft((int)((minTB / RangeOfMeasurmentMax) * this.Width), true);
               
            }
            else
            {
                this.setAdjustLeft((int)(this.Width * this.MinimumPercentage), false);
            }

            if (this.textBoxMaximum.Text != "")
            {
                double maxTB;
                if (!double.TryParse(RemoveAlphaCharacters(this.textBoxMaximum.Text), out maxTB))
                    maxTB = this.MaximumPercentage * RangeOfMeasurmentMax;
                // Like the minimum, the typed value is divided by the range maximum.
                this.setAdjustRight((int)((maxTB / RangeOfMeasurmentMax)*this.Width)+1, true);
            
            }
            else
            { 
                // A true flag recomputes the maximum text from the bar position.
                this.setAdjustRight((int)(this.Width * MaximumPercentage), true);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Layout runs before the base resize, so handlers attached to Resize already see the
            // new panel positions.
            this.ResizeControl();

            base.OnResize(e);
        }

        /// <summary>
        /// Converts the shown values to the current display unit. It has to be called once, right
        /// after Common.MeasurmentDisplayType changes, because the numbers are read as being in the
        /// other unit.
        /// </summary>
        public void ChangeMeasurmentMetric()
        {
            this.textBoxMinimum.Text = RemoveAlphaCharacters(this.textBoxMinimum.Text);
            // Convert.ToDecimal follows the current culture, so "2.5" fails in a culture that uses
            // a comma as the decimal separator.
            decimal CurrentLabelMinimum = Math.Round(Convert.ToDecimal(this.textBoxMinimum.Text), 2);

            this.textBoxMaximum.Text = RemoveAlphaCharacters(this.textBoxMaximum.Text);
            decimal CurrentLabelMaximum = Math.Round(Convert.ToDecimal(this.textBoxMaximum.Text), 2);

            switch (Common.MeasurmentDisplayType)
            {
                case Common.Measurment.Millimeters:
                    this.textBoxMinimum.Text = Utilities.InchesTomm(CurrentLabelMinimum) + " " + Common.MeasurmentCurrentString;
                    this.labelMinimum.Text = this.textBoxMinimum.Text;

                    this.textBoxMaximum.Text = Utilities.InchesTomm(CurrentLabelMaximum) + " " + Common.MeasurmentCurrentString;
                    this.labelMaximum.Text = this.textBoxMaximum.Text;

                    // The area statistics limits are stored in the new display unit.
                    Common.AreaStatistics.MinimumLimit = (float)Utilities.InchesTomm(CurrentLabelMinimum);
                    Common.AreaStatistics.MaximumLimit = (float)Utilities.InchesTomm(CurrentLabelMaximum);



                    break;
                case Common.Measurment.Inches:
                    this.textBoxMinimum.Text = Utilities.mmToInches(CurrentLabelMinimum) + " " + Common.MeasurmentCurrentString;
                    this.labelMinimum.Text = this.textBoxMinimum.Text;

                    this.textBoxMaximum.Text = Utilities.mmToInches(CurrentLabelMaximum) + " " + Common.MeasurmentCurrentString;
                    this.labelMaximum.Text = this.textBoxMaximum.Text;

                    Common.AreaStatistics.MinimumLimit = (float)Utilities.mmToInches(CurrentLabelMinimum);
                    Common.AreaStatistics.MaximumLimit = (float)Utilities.mmToInches(CurrentLabelMaximum);
                    break;
                default: break;
            }

           
        }


        /* Adjust pointer bar for the left panel (controls the minimum threshold value)
        */
        /// <summary>
        /// Update the position of the moving bar for the left slider
        /// </summary>
        /// <param name="XPos">the postion on the x axis of the mouse</param>
        public void setAdjustLeft(int XPos, bool CorrectToActualValue)
        {
            // do not allow panel to push into the right panel
            if (XPos + this.panelAdjustLeft.Width >= this.panelAdjustRight.Left)
            {
                this.panelAdjustLeft.Left = this.panelAdjustRight.Left - this.panelAdjustLeft.Width;
            }
            //do not allow panel beyond left side of the control
            else if (XPos <= 0)
            {
                this.panelAdjustLeft.Left = 0;
            }
            // do not allow the panel slider past the right most side of the control
            else if (XPos + this.panelAdjustLeft.Width >= this.Width)
            {
                this.panelAdjustLeft.Left = this.Width - this.panelAdjustLeft.Width;
            }
            else //move the panel slider normally
            {
                this.panelAdjustLeft.Left = XPos;
            }

            //update the panels position and size
            this.panelLeft.Left = 0;
            this.panelLeft.Width = this.panelAdjustLeft.Left;

            //set sliders for middle pannel as well
            this.panelMiddle.Left = this.panelAdjustLeft.Right;
            this.panelMiddle.Width = this.panelAdjustRight.Left - this.panelMiddle.Left;


            // The percentage is taken from the clamped bar position, not from XPos, so it never
            // goes past the right bar.
            this.MinimumPercentage = (double)this.panelAdjustLeft.Left / (double)this.Width;

            //Conditions that must be met
            if (Common.GateList != null)
            {
                if (CorrectToActualValue)
                {
                    try
                    {

                        // Index +1: the gate for a C-scan layer sits one slot after the layer
                        // number. An index out of range lands in the catch, which falls back to
                        // millimetres.
                        if (Common.GateList[Common.CurrentCScanLayer_2D + 1].GateType != GateType.Amplitude)
                        {
                            // In millimetre mode, 0.30 of a 50 range gives a label of 15.0 mm.
                            decimal MinimumLabelVal = Math.Round((decimal)(MinimumPercentage * RangeOfMeasurmentMax), 1);

                            switch (Common.MeasurmentDisplayType)
                            {
                                case Common.Measurment.Millimeters:
                                    this.labelMinimum.Text = MinimumLabelVal.ToString() + " " + Common.MeasurmentCurrentString;
                                    Common.AreaStatistics.MinimumLimit = (float)MinimumLabelVal;

                                    break;
                                case Common.Measurment.Inches:
                                    // In inch mode the label and the statistics limit are both
                                    // converted, like the maximum, which stores inches.
                                    this.labelMinimum.Text = Utilities.mmToInches(MinimumLabelVal) + " " + Common.MeasurmentCurrentString;
                                    Common.AreaStatistics.MinimumLimit = (float)Utilities.mmToInches(MinimumLabelVal);

                                    break;
                                default: break;
                            }

                            this.textBoxMinimum.Text = this.labelMinimum.Text;

                        }
                        else
                        {
                            // Amplitude spans 0 to 200% across the full width, so a bar at 0.30
                            // reads 60.0 %.
                            this.labelMinimum.Text = Math.Round((decimal)(MinimumPercentage * 200), 1).ToString() + " %";
                            this.textBoxMinimum.Text = this.labelMinimum.Text;
                            Common.AreaStatistics.MinimumLimit = (float)Math.Round((decimal)(MinimumPercentage * 200), 1);
                        }
                    }
                    catch (Exception)
                    {
                        this.labelMinimum.Text = Math.Round((decimal)(MinimumPercentage * RangeOfMeasurmentMax), 1).ToString() + " mm";
                        this.textBoxMinimum.Text = this.labelMinimum.Text;
                        Common.AreaStatistics.MinimumLimit = (float)Math.Round((decimal)(MinimumPercentage * RangeOfMeasurmentMax), 1);
                    }
                }
                else
                {
                    // The input branch keeps the user's number instead of recomputing it from the
                    // pixel position. The unit text is stripped first so it parses.
                    this.textBoxMinimum.Text =RemoveAlphaCharacters(this.textBoxMinimum.Text);

                    this.labelMinimum.Text = this.textBoxMinimum.Text;

                    // Only a negative entry is replaced by the range minimum.
                    // RemoveAlphaCharacters drops '-', so in practice this never triggers.
                    if (Convert.ToDecimal(this.textBoxMinimum.Text) < 0)
                    {
                        this.labelMinimum.Text = RangeOfMeasurmentMin.ToString();
                        this.textBoxMinimum.Text = this.labelMinimum.Text;
                        Common.AreaStatistics.MinimumLimit = (float)RangeOfMeasurmentMin;
                    }

                    // This branch has no try block: a missing gate index throws out of
                    // setAdjustLeft here.
                    if (Common.GateList[Common.CurrentCScanLayer_2D + 1].GateType != GateType.Amplitude)
                    {
                        decimal MinimumLabelVal = Math.Round(Convert.ToDecimal(this.labelMinimum.Text), 2);
                        this.labelMinimum.Text = MinimumLabelVal + " " + Common.MeasurmentCurrentString;
                        this.textBoxMinimum.Text = this.labelMinimum.Text;
                        Common.AreaStatistics.MinimumLimit = (float)MinimumLabelVal;
                    }
                    else 
                    {
                        this.labelMinimum.Text = Math.Round(Convert.ToDecimal(this.labelMinimum.Text), 1) + " %";
                        this.textBoxMinimum.Text = this.labelMinimum.Text;
                        Common.AreaStatistics.MinimumLimit = (float)Math.Round(Convert.ToDecimal(RemoveAlphaCharacters(this.labelMinimum.Text)), 1);
                    }
                }

                //ensure that there is no over; write over each others text fields
                CheckLabelText_Min_position();
                CheckLabelText_Max_position();
            }

            
        }

        /// <summary>
        /// make sure that the minimum value does not overlap with the maximum value; 
        /// </summary>
        public void CheckLabelText_Min_position()
        {
            // check that the minimum value for the control does not go over the maximum value;
            if (this.panelAdjustLeft.Left + this.labelMinimum.Width > this.labelMaximum.Left)
            {
                // On overlap, the label ends where the max label begins and the box ends where the
                // max box begins.
                this.labelMinimum.Left = this.labelMaximum.Left - this.labelMinimum.Width;
                this.textBoxMinimum.Left = this.textBoxMaximum.Left - this.textBoxMinimum.Width;   
            }
            else 
            {
                this.labelMinimum.Left = this.panelAdjustLeft.Left;
                this.textBoxMinimum.Left = this.labelMinimum.Left;
            }
        }

        /// <summary>
        /// Update the position of the moving bar for the right slider
        /// </summary>
        /// <param name="XPos">the postion on the x axis of the mouse</param>
        public void setAdjustRight(int XPos, bool CorrectToActualValue)
        {
            //do not allow right panel to go beyond the right side of the control
            if (XPos + this.panelAdjustRight.Width >= this.Width)
            {
                // This uses the left bar's width; both bars share PanelAdjustWidth, so the result
                // is the same.
                this.panelAdjustRight.Left = this.Width - this.panelAdjustLeft.Width;
            }
            //do not allow the right panel to cross into the left panel
            else if (XPos <= this.panelAdjustLeft.Right)
            {
                this.panelAdjustRight.Left = this.panelAdjustLeft.Right;
            }
            // dont allow the right panel to exit the bounds from the left
            else if (XPos <= 0)
            {
                this.panelAdjustRight.Left = 0;
            }
            else //standard one
            {
                this.panelAdjustRight.Left = XPos;
            }

            //set sliders for middle pannel as well
            this.panelMiddle.Left = this.panelAdjustLeft.Right;
            this.panelMiddle.Width = this.panelAdjustRight.Left - this.panelMiddle.Left;

            //update the panels position and size
            this.panelRight.Left = this.panelAdjustRight.Right;
            this.panelRight.Width = this.Width - this.panelAdjustRight.Right;


            // Values above 0.98 snap to 1 so that the maximum can reach the full range, because
            // the bar's own width keeps its left edge short of the control edge.
            MaximumPercentage = (double)this.panelAdjustRight.Left / (double)this.Width;
            if (MaximumPercentage > 0.98)
                MaximumPercentage = 1f;

            // set minimum and maximum values for the textboxes

            if (Common.GateList != null)
            {
                if (CorrectToActualValue)
                {
                    try
                    {
                        if (Common.GateList[Common.CurrentCScanLayer_2D + 1].GateType != GateType.Amplitude)
                        {
                            decimal MaximumLabelVal = Math.Round((decimal)(MaximumPercentage * RangeOfMeasurmentMax), 1);

                            switch (Common.MeasurmentDisplayType)
                            {
                                case Common.Measurment.Millimeters:
                                    this.labelMaximum.Text = MaximumLabelVal.ToString() + " " + Common.MeasurmentCurrentString;
                                    Common.AreaStatistics.MaximumLimit = (float)MaximumLabelVal;
                                    break;
                                case Common.Measurment.Inches:
                                    this.labelMaximum.Text = Utilities.mmToInches(MaximumLabelVal) + " " + Common.MeasurmentCurrentString;
                                    // Here the statistics get the inch value, as does the minimum.
                                    Common.AreaStatistics.MaximumLimit = (float)Utilities.mmToInches(MaximumLabelVal);
                                    break;
                                default: break;
                            }

                            this.textBoxMaximum.Text = this.labelMaximum.Text;
                        }
                        else //amplitude mode active
                        {
                            this.labelMaximum.Text = Math.Round((decimal)(MaximumPercentage * 200), 1).ToString() + " %";
                            this.textBoxMaximum.Text = Math.Round((decimal)(MaximumPercentage * 200), 1).ToString() + " %";
                            Common.AreaStatistics.MaximumLimit = (float)Math.Round((decimal)(MaximumPercentage * 200), 1);
                        }
                    }
                    catch (Exception)
                    {
                        this.labelMaximum.Text = Math.Round((decimal)(MaximumPercentage * RangeOfMeasurmentMax), 1).ToString() + " mm";
                        this.textBoxMaximum.Text = Math.Round((decimal)(MaximumPercentage * RangeOfMeasurmentMax), 1).ToString() + " mm";
                        Common.AreaStatistics.MaximumLimit = (float)Math.Round((decimal)(MaximumPercentage * RangeOfMeasurmentMax), 1);
                    }
                }
                else //do not correct to the actual value; Allow the users input to remain valid
                {
                    this.textBoxMaximum.Text = RemoveAlphaCharacters(this.textBoxMaximum.Text);

                    this.labelMaximum.Text = this.textBoxMaximum.Text;

                    // A typed maximum above the current bar value is replaced by the full range
                    // maximum, not by the bar value.
                    if (Convert.ToDecimal(this.textBoxMaximum.Text) > ((decimal)(MaximumPercentage * RangeOfMeasurmentMax)))
                    {
                        this.labelMaximum.Text = RangeOfMeasurmentMax.ToString();
                        this.textBoxMaximum.Text = RangeOfMeasurmentMax.ToString();
                        Common.AreaStatistics.MaximumLimit = (float)RangeOfMeasurmentMax;
                    }
                   
                    if (Common.GateList[Common.CurrentCScanLayer_2D + 1].GateType != GateType.Amplitude)
                    {
                        decimal MaximumLabelVal = Math.Round(Convert.ToDecimal(this.labelMaximum.Text), 2);
                        this.labelMaximum.Text = MaximumLabelVal + " " + Common.MeasurmentCurrentString;
                        this.textBoxMaximum.Text = this.labelMaximum.Text;
                        Common.AreaStatistics.MaximumLimit = (float)MaximumLabelVal;
                    }
                    else
                    {
                        this.labelMaximum.Text = Math.Round(Convert.ToDecimal(this.labelMaximum.Text), 1) + " %";
                        this.textBoxMaximum.Text = Math.Round(Convert.ToDecimal(this.textBoxMaximum.Text), 1) + " %";
                        Common.AreaStatistics.MaximumLimit = (float)Math.Round(Convert.ToDecimal(RemoveAlphaCharacters(this.textBoxMaximum.Text)), 1);
                    }
                    
                }

                //ensure that there is no over; write over each others text fields
                CheckLabelText_Min_position();
                CheckLabelText_Max_position();

                //repeat the check to ensure that the labels do not overlap each other
                CheckLabelText_Min_position();
                CheckLabelText_Max_position();

                
            }          
        }
        

        
        /// <summary>
        /// Ensures that the maximum label does not write over the minimum label;
        /// </summary>
        public void CheckLabelText_Max_position()
        {
            //ensure that the label for the maximum doesn't run off of the screen;
            if (this.panelAdjustRight.Left + this.labelMaximum.Width >= this.Width)
            {
                labelMaximum.Left = this.Width - this.labelMaximum.Width;

            }
            //make sure that the minimum label doesn't overlap the maximum label
            else if (this.panelAdjustRight.Left <= this.labelMinimum.Right)
            {
                // confirm the label didn't overlap the panel;
                if (this.labelMinimum.Right > this.panelAdjustLeft.Right)
                {
                    // The min label is pulled left to end at the right bar, and the max label then
                    // starts after it.
                    this.labelMinimum.Left = this.panelAdjustRight.Left - this.labelMinimum.Width;
                }
                this.labelMaximum.Left = labelMinimum.Right;
            }

            else
            {
                //ensure the label maximum doesn't run off of the control
                if (this.panelAdjustRight.Left + this.labelMaximum.Width >= this.Width)
                {
                    labelMaximum.Left = this.Width - this.labelMaximum.Width;

                }
                else
                {
                    this.labelMaximum.Left =this.panelAdjustRight.Left;
                }

               
                // When there is room, both labels sit at their own bars.
                this.labelMinimum.Left = this.panelAdjustLeft.Left;
            }

            // do the same for the textbox versions
            if (this.panelAdjustRight.Left + this.textBoxMaximum.Width >= this.Width)//this.Width is the end of the control/
            {
                this.textBoxMaximum.Left = this.Width - this.textBoxMaximum.Width;

            }
            //make sure that the minimum label doesn't overlap the maximum label
            else if (this.panelAdjustRight.Left <= this.textBoxMinimum.Right)
            {
                // confirm the label didn't overlap the panel;
                if (this.textBoxMinimum.Right > this.panelAdjustLeft.Right)
                {
                    this.textBoxMinimum.Left = this.panelAdjustRight.Left - this.textBoxMinimum.Width;
                }
                //ensure that the maximum does not run off the control
                if (this.labelMaximum.Right > this.Width)
                {
                    this.labelMaximum.Left = this.Width - this.labelMaximum.Width;
                }
                this.textBoxMaximum.Left = this.textBoxMinimum.Right;
            }
            else
            {
                //ensure the label maximum doesn't run off of the control
                if (this.panelAdjustRight.Left + this.textBoxMaximum.Width >= this.Width)
                {
                    this.textBoxMaximum.Left = this.Width - this.textBoxMaximum.Width;
                }
                else
                {
                    this.textBoxMaximum.Left = this.panelAdjustRight.Left;
                }
            }
        }


        /* Mouse has been moved on the left panel
        * if the mouse button is pressed then is
        * signals that we want to adjust the left
        * side graph threshold
        */
        private void panelAdjustLeft_MouseMove(object sender, MouseEventArgs e)
        {
            //do not allow alteration of the texboxes while the adjustments are taking place
            if (e.Button == MouseButtons.Left)
            {
                // The boxes are hidden while dragging, so the half-typed text they hold is not
                // shown over the changing values; they come back on mouse up.
                this.textBoxMinimum.Visible = false;
                this.textBoxMaximum.Visible = false;

                // The cursor is read in control coordinates because e.X is relative to the small
                // bar panel.
                this.setAdjustLeft(this.PointToClient(Cursor.Position).X,true);


            }
        }

        
        /* Mouse has been moved on the right panel
        * if the mouse button is pressed then is
        * signals that we want to adjust the right
        * side graph threshold
        */
        private void panelAdjustRight_MouseMove(object sender, MouseEventArgs e)
        {
            //do not allow alteration of the texboxes while the adjustments are taking place
            if (e.Button == MouseButtons.Left)
            {
                this.textBoxMinimum.Visible = false;
                this.textBoxMaximum.Visible = false;

                this.setAdjustRight(this.PointToClient(Cursor.Position).X,true);
               
            }
        }



        /********************************************************
         *
         * Gradient fill function for panels
         *
         *******************************************************/

        /// <summary>
        /// Applies a gradient fill to a rectangle area and assigns the text
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="FillRect"></param>
        /// <param name="ColourStart"></param>
        /// <param name="ColourEnd"></param>
        /// <param name="str"></param>
        private void GradientFillRectangle(Control ctrl, Rectangle FillRect, Color ColourStart, Color ColourEnd, string str)
        {
            //acquire reference to the target control
            if (g != null)
                g.Dispose();
            g = Graphics.FromHwndInternal(ctrl.Handle);

            // Drawing on a panel's handle can fail, for example while the control is being
            // disposed. The failure is swallowed, so a panel is then left unpainted.
            try
            {
                //calculate the start point of the text from the control
                TextPosition.X = ((ctrl.Width / 2)) - (g.MeasureString(str, this.PanelFont).Width / 2);
                // The text is centred, and a one-pixel grey shadow is drawn before the white text.
                TextPosition.Y = (ctrl.Height / 2) - (PanelFont.Height / 2) - 1;

                //fill for the display area
                if (this.GradientBrush != null)
                    this.GradientBrush.Dispose();
                this.GradientBrush = new LinearGradientBrush(FillRect, ColourStart, ColourEnd, 270f);

                // 270 degrees runs the gradient from the bottom, ColourStart, to the top,
                // ColourEnd.
                g.FillRectangle(GradientBrush, 0, 0, FillRect.Width, FillRect.Height);
                //add in the text required
                g.DrawString(str, this.PanelFont, this.SldBrushAlt, TextPosition.X + 1, TextPosition.Y + 1, StringFormat.GenericDefault);
                g.DrawString(str, this.PanelFont, this.SldBrush, TextPosition.X, TextPosition.Y, StringFormat.GenericDefault);
            }
            catch (Exception)
            {

            }
        }

        
        /// <summary>
        /// Repaint the internal panels
        /// </summary>
        private void PaintPanels()
        {

            //panel left
            this.panelRect.Width = this.panelLeft.Width;
            this.panelRect.Height = this.panelLeft.Height;

            // Width and height are held at least 1 because a zero-size rectangle makes
            // LinearGradientBrush throw.
            if (this.panelRect.Width <= 0)
                this.panelRect.Width = 1;

            if (this.panelRect.Height <= 0)
                this.panelRect.Height = 1;

            // Every panel paint repaints all three panels, so a drag that resizes one panel keeps
            // the others in step.
            this.GradientFillRectangle(this.panelLeft, 
                                       this.panelRect, Color.DarkRed, Color.Red, "Excluded");

            //panel middle
            this.panelRect.Width = this.panelMiddle.Width;
            this.panelRect.Height = this.panelMiddle.Height;

            if (this.panelRect.Width <= 0)
                this.panelRect.Width = 1;

            if (this.panelRect.Height <= 0)
                this.panelRect.Height = 1;

            this.GradientFillRectangle(this.panelMiddle, 
                                       this.panelRect, Color.Green, Color.LawnGreen, "Included range");

            //panel right 
            this.panelRect.Width = this.panelRight.Width;
            this.panelRect.Height = this.panelRight.Height;

            if (this.panelRect.Width <= 0)
                this.panelRect.Width = 1;

            if (this.panelRect.Height <= 0)
                this.panelRect.Height = 1;

            this.GradientFillRectangle(this.panelRight, 
                                       this.panelRect, Color.DarkRed, Color.Red, "Excluded");
        }


        #region PANEL_OVERRIDE_FUNCTIONS

        /* Left panel has been triggered
        * to repaint itself
        */
        private void panelLeft_Paint(object sender, PaintEventArgs e)
        {
            // Each of the three handlers draws all panels; e.Graphics is not used.
            this.PaintPanels();
        }


        /* Middle panel has been triggered
        * to repaint itself
        */
        private void panelMiddle_Paint(object sender, PaintEventArgs e)
        {
            this.PaintPanels();
        }


        /* Right panel has been triggered
        * to repaint itself
        */
        private void panelRight_Paint(object sender, PaintEventArgs e)
        {
            this.PaintPanels();
        }


        /* Mouse button up has been triggered
        * on the right side panel signals that
        * the adjust has finished
        */
        private void panelAdjustRight_MouseUp(object sender, MouseEventArgs e)
        {
            //should call update on the main window
            OnValueChangeCompleted(new object(), new EventArgs());

            this.CheckLabelText_Max_position();
            this.CheckLabelText_Min_position();

            this.textBoxMaximum.Visible = true;
            this.textBoxMinimum.Visible = true;
        }


        /* Mouse button up has been triggered
        * on the left side panel signals that
        * the adjust has finished
        */
        private void panelAdjustLeft_MouseUp(object sender, MouseEventArgs e)
        {
            //should call update on the main window
            OnValueChangeCompleted(new object(), new EventArgs());

            this.CheckLabelText_Max_position();
            this.CheckLabelText_Min_position();

            this.textBoxMaximum.Visible = true;
            this.textBoxMinimum.Visible = true;

        }

        /// <summary>
        /// Required declared for unneeded text_changed function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion



        private void labelMinimum_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the default maximum text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxMaximum_Click(object sender, EventArgs e)
        {
            // A click empties the box, so the user types a fresh value. The minimum box does the
            // same on MouseClick.
            this.textBoxMaximum.Text = "";
        }

        /*
        Removes alphabetical characters from a given string
        Used to maintain a valid Maximum and minimum input.
         */
        /// <summary>
        /// Removes text from a given string a returns only the numeric values
        /// </summary>
        /// <param name="str">The string to parse</param>
        /// <returns>A <c>String</c> of the number found in the provided string</returns>
        public string RemoveAlphaCharacters(string str)
        {
            // This first removes runs of three non-digits, for example " mm" or " in", then strips
            // every character that is not a digit, a point or a comma. A minus sign is therefore lost, and
            // "1.2.3" survives and fails to parse later.
            Regex rgx = new Regex(@"\D{3}");
            string parsedStr = rgx.Replace(str, string.Empty);


            parsedStr = Regex.Replace(parsedStr, "[^0-9.,]", "");


            if (parsedStr == "")
            {
                // Empty input becomes "0", so an empty box parses as zero instead of throwing.
                parsedStr = "0";
            }


            return parsedStr;
        }

        /// <summary>
        /// Ensures that the provided value lies within the limits of the devices measurment capabilities
        /// </summary>
        /// <param name="Measurment"></param>
        /// <returns></returns>
        private string CheckLimitsOfEnteredMeasurment(string Measurment)
        {
            // The value is clamped to the range: max is checked first and min last, so min wins if
            // the range is inverted.
            float TempValue = Convert.ToSingle(Measurment);

            if (TempValue > RangeOfMeasurmentMax)
            {
                TempValue = (float)RangeOfMeasurmentMax;
            }
            if (TempValue < RangeOfMeasurmentMin)
            {
                TempValue = (float)RangeOfMeasurmentMin;
            }

            return TempValue.ToString();
        }

        private string CheckLimitsOfEnteredMeasurment(float Measurment)
        {
            float TempValue = Measurment;

            if (TempValue > RangeOfMeasurmentMax)
            {
                TempValue = (float)RangeOfMeasurmentMax;
            }
            if (TempValue < RangeOfMeasurmentMin)
            {
                TempValue = (float)RangeOfMeasurmentMin;
            }

            return TempValue.ToString();
        }


        /// <summary>
        /// Processes the key pressed on the maximum text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxMaximum_KeyUp(object sender, KeyEventArgs e)
        {
            //if enter key is pressed, we should save the current value to 
            //the colour extremes structure
            if (e.KeyCode == Keys.Enter)
            {
                try
                {                   
                    // The value is sent to SetNewMaximum. Unparsable text throws here and the
                    // Enter is ignored.
                    SetNewMaximum(Convert.ToSingle(RemoveAlphaCharacters(this.textBoxMaximum.Text)));

                    OnValueChangeCompleted(new object(), new EventArgs());
                    
                }
                catch (Exception)
                {
                    //shouldn't need to handle this error
                    //exception thrown only when
                    //no numeric value is present
                }
            }
        }

        /// <summary>
        /// Affirms that the provided value doesn't go outside the limits of the device;
        /// It updates the control to move to the representative pixel in the x axis
        /// </summary>
        /// <param name="Value">The maximum value</param>
        public void SetNewMaximum( float Value)
        {
            try
            {
                // The box shows the clamped number, but the bar is placed from the unclamped
                // Value; setAdjustRight then rewrites the box anyway.
                this.textBoxMaximum.Text = CheckLimitsOfEnteredMeasurment(Value);


                // This pixel is value / range × width + 1. For example, 35 of 100 on 300 px gives
                // 106.
                setAdjustRight((int)(((Convert.ToDouble(Value) / RangeOfMeasurmentMax) * this.Width)) + 1, true);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Processes the key pressed on the minimum text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxMinimum_KeyUp(object sender, KeyEventArgs e)
        {
            //if enter key is pressed, we should save the current value to 
            //the colour extremes structure
            if (e.KeyCode == Keys.Enter)
            {

                
                try
                {
                    SetNewMinimum(Convert.ToSingle(RemoveAlphaCharacters(this.textBoxMinimum.Text)));

                    OnValueChangeCompleted(new object(), new EventArgs());
                    
                }
                catch (Exception)
                {
                    //shouldn't need to handle this error
                    //exception thrown only when
                    //no numeric value is present
                }
            }
        }

        public void UpdateStatistics()
        {
            try
            {
                // Forces a statistics refresh. An exception from a handler, or a missing handler,
                // is swallowed.
                OnValueChangeCompleted(new object(), new EventArgs());
            }
            catch (Exception)
            {
               
            }     
        }

        /// <summary>
        /// Affirms that the provided value doesn't go outside the limits of the device;
        /// It updates the control to move to the representative pixel in the x axis
        /// </summary>
        /// <param name="Value">The minimum value</param>
        public void SetNewMinimum(float Value)
        {
            try
            {
                this.textBoxMinimum.Text = CheckLimitsOfEnteredMeasurment(Value);


                // This places the left bar the same way as the maximum, so after rounding both
                // bars map values to pixels alike.
                this.setAdjustLeft((int)(((Convert.ToDouble(Value) / RangeOfMeasurmentMax) * this.Width)) + 1, true);

            }
            catch (Exception)
            {
                
            }
        }

        private void textBoxMinimum_MouseClick(object sender, MouseEventArgs e)
        {
            this.textBoxMinimum.Text = "";
        }

        private void panelAdjustRight_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelAdjustLeft_Paint(object sender, PaintEventArgs e)
        {

        }
    }

}
