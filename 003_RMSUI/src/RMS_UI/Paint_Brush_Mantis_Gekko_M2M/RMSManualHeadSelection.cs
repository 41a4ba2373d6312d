using System;
using System.Windows.Forms;
using RMS_UI.UI;

namespace RMS_UI.Paint_Brush_Mantis_Gekko_M2M
{
    /// <summary>
    /// Overlay for identifying the scanner: automatic identification, or a head model picked by
    /// hand. The choice goes to Select_Attached_Head.Instance.ConnectedHead before
    /// OnDeviceSelected is raised.
    /// </summary>
    public partial class RMSManualHeadSelection : UserControl
    {
        public delegate bool DeviceSelectionDelegate(object sender);
        /// <summary>Raised once the head is chosen (None when cancelled).</summary>
        public event DeviceSelectionDelegate OnDeviceSelected;

        ThemeControls _theme = new ThemeControls();

        public RMSManualHeadSelection()
        {
            InitializeComponent();
            BackColor = _theme.colour_Background_Light;
            label_Title.BackColor = _theme.colour_Hatch1;
            label_Title.ForeColor = _theme.colour_Text_Light;
            button_Auto.Tag = Select_Attached_Head.CrawlerHead.Auto;
            button_RMS_300.Tag = Select_Attached_Head.CrawlerHead.RMS_300;
            button_RMS_450.Tag = Select_Attached_Head.CrawlerHead.RMS_450;
            button_RMS_600.Tag = Select_Attached_Head.CrawlerHead.RMS_600;
            button_ARC_24_36.Tag = Select_Attached_Head.CrawlerHead.RMS_ARC_24_36;
            button_ARC_36_48.Tag = Select_Attached_Head.CrawlerHead.RMS_ARC_36_48;
            button_MSKIP.Tag = Select_Attached_Head.CrawlerHead.RMS_MSKIP;
            button_Cancel.Tag = Select_Attached_Head.CrawlerHead.None;
        }

        /// <summary>Offers the models that fit the attached device type; all of them when it is not known.</summary>
        public void UpdateRMSOptions()
        {
            RMS_Attached_Device.RMSHead device = RMS_Attached_Device.Instance.ConnectedModelType;
            bool any = device != RMS_Attached_Device.RMSHead.RMS && device != RMS_Attached_Device.RMSHead.RMS_ARC && device != RMS_Attached_Device.RMSHead.RMS_MSkip;
            button_RMS_300.Visible = button_RMS_450.Visible = button_RMS_600.Visible = any || device == RMS_Attached_Device.RMSHead.RMS;
            button_ARC_24_36.Visible = button_ARC_36_48.Visible = any || device == RMS_Attached_Device.RMSHead.RMS_ARC;
            button_MSKIP.Visible = any || device == RMS_Attached_Device.RMSHead.RMS_MSkip;
        }

        private void button_Head_Click(object sender, EventArgs e)
        {
            Select_Attached_Head.Instance.ConnectedHead = (Select_Attached_Head.CrawlerHead)((Control)sender).Tag;
            Hide();
            OnDeviceSelected?.Invoke(this);
        }
    }
}
