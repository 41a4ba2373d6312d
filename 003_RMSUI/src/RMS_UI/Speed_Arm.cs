/*
 * Holds the arm's chosen speed preset and raises UpdatedSpeedEvent, with null event data, each
 * time one is set. The getters and SetTravelSpeed return the preset's numeric value, so Medium
 * reads as 406.
 */
using System;

namespace RMS_UI
{
    class Speed_Arm
    {
        #region TravelSpeedEvents
        public event EventHandler UpdatedSpeedEvent;
        protected virtual void OnUpdatedSpeedEvent(EventArgs e)
        {
            UpdatedSpeedEvent?.Invoke(this, e);
        }
        #endregion
        /// <summary>
        /// The integer behind each member is the number handed out by GetravelSpeedMMPerSec and
        /// SetTravelSpeed.
        /// </summary>
        public enum ArmSpeed
        {
            Fast = 171,
            Medium = 406,
            Slow = 828,

            Fast_ARC = 900,
            Medium_ARC = 1100,
            Slow_ARC = 1400

        };
        public int GetravelSpeedMMPerSec()
        {
            return (int)this.Speed;
        }
        public ArmSpeed GetravelSpeedOption()
        {
            return (this.Speed);
        }
        public int SetTravelSpeed(ArmSpeed SpeedToSet)
        {

            this.Speed = SpeedToSet;
            // Raised after the new speed is stored, so handlers that read it get the new value.
            OnUpdatedSpeedEvent(null);
            return (int)this.Speed;

        }

        float Speed_mmPerSec { get; set; } = 50;
        ArmSpeed Speed { get; set; } = ArmSpeed.Medium;

    }
}
