/*
 * Keeps a crawler's speed option together with its speed in mm/s, and raises UpdatedSpeedEvent
 * with null data after every set. SetTravelSpeed_SC2 maps the presets to fixed speeds.
 * SetTravelSpeed_RMS2 picks speeds by scan style and by the two firmware versions in Common.
 * SetTravelSpeed_Custom accepts a given value. CheckSpeedLimit caps a speed at 60 mm/s whenever
 * either firmware version is below 12.
 */
using System;

namespace RMS_UI
{
    class Speed_Crawler
    {
        public enum Speed
        {
            Fast = 0,
            Medium = 1,
            Slow = 2,
            Custom = 3
        }

        #region TravelSpeedEvents
        public event EventHandler UpdatedSpeedEvent;
        protected virtual void OnUpdatedSpeedEvent(EventArgs e)
        {
            UpdatedSpeedEvent?.Invoke(this, e);
        }
        #endregion

        public float GetravelSpeedMMPerSec()
        {
            return (this.Speed_mmPerSec);
        }
        public Speed GetravelSpeedOption()
        {
            return (this.Speed_Option);
        }
        public void SetTravelSpeed_SC2(Speed SpeedToSet)
        {
            this.Speed_Option = SpeedToSet;
            switch (Speed_Option)
            {
                case Speed.Fast:
                    this.Speed_mmPerSec = 200;
                    break;
                case Speed.Medium:
                    this.Speed_mmPerSec = 85;
                    break;
                case Speed.Slow:
                    this.Speed_mmPerSec = 40;
                    break;
                // Custom only changes the option here; the speed stays at whatever was last set.
                case Speed.Custom:

                    break;
            }
            OnUpdatedSpeedEvent(null);
        }

        public void SetTravelSpeed_RMS2(Speed SpeedToSet, Common.ScanStyle RMS_ScanStyle)
        {
            this.Speed_Option = SpeedToSet;
            switch (Speed_Option)
            {
                // Normal scan styles get 50. Other styles get 80 only when both firmware versions
                // are 12 or higher, so the 60 cap never applies to the 80 and old firmware falls
                // back to 50.
                case Speed.Fast:
                    if (RMS_ScanStyle == Common.ScanStyle.Normal ||
                        RMS_ScanStyle == Common.ScanStyle.Normal_Reverse)
                    {
                        this.Speed_mmPerSec = CheckSpeedLimit(50);
                    }
                    else
                    {
                        if (Common.FirmwareVersion < 12 || Common.FirmwareVersion_ControlBox < 12)
                        {
                            this.Speed_mmPerSec = CheckSpeedLimit(50);
                        }
                        else
                        {
                            this.Speed_mmPerSec = CheckSpeedLimit(80);
                        }
                    }
                    break;
                case Speed.Medium:
                    // The firmware check comes before the scan style here: old firmware gives 40
                    // for any style. Otherwise normal styles get 35 and other styles get 50.
                    if (Common.FirmwareVersion < 12 || Common.FirmwareVersion_ControlBox < 12)
                    {
                        this.Speed_mmPerSec = 40;
                    }
                    else if(RMS_ScanStyle == Common.ScanStyle.Normal ||
                        RMS_ScanStyle == Common.ScanStyle.Normal_Reverse)
                    {
                        this.Speed_mmPerSec = CheckSpeedLimit(35);
                    }else
                    {
                        this.Speed_mmPerSec = CheckSpeedLimit(50);
                    }
                    break;
                case Speed.Slow:
                    this.Speed_mmPerSec = 25;
                    break;
                // Custom reaches this branch too, so under this method it sets 50 mm/s rather than
                // keeping the old speed.
                default:
                    this.Speed_mmPerSec = 50;
                    break;
            }
            OnUpdatedSpeedEvent(null);
        }

        /// <summary>
        /// Only the upper cap applies. 75 becomes 60 when either firmware version is below 12 and
        /// stays 75 otherwise; values of 60 or less pass unchanged.
        /// </summary>
        public void SetTravelSpeed_Custom(float CustomSpeed_mmPerSec)
        {

            this.Speed_Option = Speed.Custom;
            this.Speed_mmPerSec = CheckSpeedLimit(CustomSpeed_mmPerSec);
            OnUpdatedSpeedEvent(null);
        }

        private float CheckSpeedLimit(float SpeedToSet_mmPerSec)
        {
            // Both the main and the control-box firmware must be 12 or higher to lift the cap.
            if (Common.FirmwareVersion < 12 || Common.FirmwareVersion_ControlBox < 12)
            {
                if (SpeedToSet_mmPerSec > 60)
                {
                    SpeedToSet_mmPerSec = 60;
                }
            }
            return SpeedToSet_mmPerSec;
        }

        float Speed_mmPerSec { get; set; } = 50;
        Speed Speed_Option { get; set; } = Speed.Medium;


    }
}
