using System;

namespace RMS_UI
{
    public class MeasurementText
    {
        /// <summary>
        /// generates the display text of a measurement value, in the imperial or metric system 
        /// </summary>
        /// <param name="Value">the measurement value to convert</param>
        /// <returns>the converted measurement as text, or "0" if the value could not be converted</returns>
        public string ChangeMeasurmentTextBox(Object Value)
        {

            // Any failure, whether from converting to decimal or from formatting, is turned into
            // "0", so a bad value and a real zero look the same.
            try
            {
                //convert the measusrment to the expected value
                return Utilities.DisplayMesurment(Convert.ToDecimal(Value), true, false).ToString();
            }
            catch (Exception)
            {

                return "0";
            }



        }

    }
}
