/*
 * A user control that shows a scan map under a title bar, with an Ok button and an X close button.
 * The constructor applies theme colours and subscribes to the map's region-press and width-change
 * events, raising its own matching events for the owner. UpdateValues copies one configuration
 * into the map's properties and redraws it. Close raises the close event and then hides the
 * control, while the two buttons only raise that event. Owners are expected to attach handlers to
 * all three events, since the handlers here invoke them without null checks.
 */
using System;
using System.Windows.Forms;
using RMS_UI.Map;
using RMS_UI.UI;

namespace RMS_UI
{
    public partial class ScanViewMessageBox : UserControl
    {
        ThemeControls _theme;

        /// <summary>
        /// Text the TitleLabel getter returns until the setter is first called.
        /// </summary>
        String _titleLabel = "Context:";

        /// <summary>
        /// Raised by both buttons and by Close so the owner can react to the box being dismissed.
        /// </summary>
        public delegate void closeNumpadEvent();
        public event closeNumpadEvent OnCloseNumpadEvent;
        public delegate void SettingRegionPressed(ScanMapControl.SettingSelected settingSelected);
        public event SettingRegionPressed OnSetupRegionMouseDown;

        public delegate void SettingChanged(ScanMapControl.SettingSelected settingSelected, double NewValue);
        /// <summary>
        /// Raised only for scan-width edits made on the map; other settings are filtered out before
        /// this is raised.
        /// </summary>
        public event SettingChanged OnScanWidthChangeRequired;

        //***********************************************************        
        //***********************************************************
        // Setup UserControl controls:
        //***********************************************************
        public ScanViewMessageBox()
        {
            InitializeComponent();
            _theme = new ThemeControls();

            // Theme colours are applied after InitializeComponent, so they replace the designer's
            // DimGray title background rather than being overwritten by it.
            label_Title.BackColor = _theme.colour_Background;
            this.BackColor = _theme.colour_Grey_Dark;
            this.BringToFront();


            // These subscriptions let the map's events flow out through this control's own events.
            scanMapControl1.OnSetupRegionMouseDown += ScanMapControl1_OnSetupRegionMouseDown;
            scanMapControl1.OnScanWidthChangeRequired += ScanMapControl1_OnScanWidthChangeRequired;

        }

        private void ScanMapControl1_OnScanWidthChangeRequired(ScanMapControl.SettingSelected settingSelected, double NewValue)
        {
            
            // Only ScanWidth falls through to raise the event. ScanOffset, ProbeWidth, ProbeStep
            // and any other value return without raising anything.
            switch (settingSelected)
            {
                case ScanMapControl.SettingSelected.ScanWidth:
                    break;
                case ScanMapControl.SettingSelected.ScanOffset:
                    return;
                case ScanMapControl.SettingSelected.ProbeWidth:
                    return;
                case ScanMapControl.SettingSelected.ProbeStep:
                    return;
                default:
                    return;
            }

            // Reached only when settingSelected is ScanWidth, so passing the constant is the same
            // as passing the incoming value.
            OnScanWidthChangeRequired(ScanMapControl.SettingSelected.ScanWidth, NewValue);

        }

        //***********************************************************

        private void scanMapControl1_Load(object sender, EventArgs e)
        {

        }

        //***********************************************************
        // Close the numpad
        //***********************************************************
        public void Close()
        {
            // The try lets Close still hide the control when no close handler is attached, which
            // makes invoking the event throw, or when the handler itself throws.
            try
            {
                OnCloseNumpadEvent();
            }
            catch (Exception)
            {
            }
            this.Visible = false;
            return;
        }

        /// <summary>
        /// Copies every map setting from the configuration, then redraws once at the end so the map
        /// is not repainted half-updated.
        /// </summary>
        public void UpdateValues(CommonEnums.MultiChannelConfig MultiChannelConfig_Current_Settings)
        {
            scanMapControl1.RMS_Head_Width = (double)MultiChannelConfig_Current_Settings.ScanHead;
            // The probe centre is always reset to zero, whatever the configuration holds.
            scanMapControl1.RMS_ProbeCentre = 0;
            scanMapControl1.RMS_ProbeOffset = (double)MultiChannelConfig_Current_Settings.RMS_Probe_Offset_in_mm;
            scanMapControl1.RMS_ProbeStep = (double)MultiChannelConfig_Current_Settings.RMS_Probe_Step_in_mm;
            scanMapControl1.RMS_ProbeWidth = (double)MultiChannelConfig_Current_Settings.RMS_Probe_Width_in_mm;
            scanMapControl1.RMS_ScanStyle = MultiChannelConfig_Current_Settings.RMS_ScanStyle;
            scanMapControl1.RMS_CombScanning = MultiChannelConfig_Current_Settings.RMS_CombScanning;

            // The two paintbrush styles take the _PA width and length; every other style takes the
            // _SC ones. For example, Raster_PaintBrush_Reverse gives the map
            // RMS_Horizontal_Width_in_mm_PA.
            if ((MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward) || (MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse))
            {
                scanMapControl1.RMS_ScanWidth = (double)MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_PA;
            }
            else
            {
                scanMapControl1.RMS_ScanWidth = (double)MultiChannelConfig_Current_Settings.RMS_Horizontal_Width_in_mm_SC;
            }

            if ((MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Raster_PaintBrush_Forward) || (MultiChannelConfig_Current_Settings.RMS_ScanStyle == Common.ScanStyle.Raster_PaintBrush_Reverse))
            {
                scanMapControl1.RMS_Travel_Length = (double)MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_PA;
            }
            else
            {
                scanMapControl1.RMS_Travel_Length = (double)MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_SC;
            }

            scanMapControl1.RMS_Vertical_Inc = (double)MultiChannelConfig_Current_Settings.RMS_Vertical_Increment_in_mm;
            scanMapControl1.RMS_Head_Width = (double)MultiChannelConfig_Current_Settings.ScanHead;
            scanMapControl1.RMS_ProbeOffset = (double)MultiChannelConfig_Current_Settings.RMS_Probe_Offset_in_mm;
            
            
            scanMapControl1.Refresh();
        }

        private void ScanMapControl1_OnSetupRegionMouseDown(ScanMapControl.SettingSelected settingSelected)
        {
            // Forwards the selected region unchanged to the owner.
            OnSetupRegionMouseDown(settingSelected);
        }

        //***********************************************************
        //***********************************************************
        public String TitleLabel
        {
            set
            {
                // A null title throws on Trim. The getter returns _titleLabel, which this setter
                // updates, so reading the title back gives the text shown.
                String Value_ = value;
                Value_ = Value_.Trim();
                _titleLabel = Value_;
                label_Title.Text = Value_;
                return;
            }
            get
            {
                return _titleLabel;
            }
        }

        //***********************************************************

        private void button3D_1_Click(object sender, EventArgs e)
        {
            // Like the X button, this only raises the close event and leaves the control visible;
            // hiding is up to the handler or a call to Close.
            OnCloseNumpadEvent();
        }

        //***********************************************************
        // Button to close the numpad.
        //***********************************************************
        private void button3D2_Click(object sender, EventArgs e)
        {
            OnCloseNumpadEvent();
        }

        //***********************************************************
        public void Repaint()
        {
            // Redraws the map with its current values without reading any configuration.
            this.scanMapControl1.Refresh();
        }
    }       
}
