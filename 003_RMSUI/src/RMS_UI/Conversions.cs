namespace RMS_UI
{
    /// <summary>
    /// Holds no state or members.
    /// </summary>
    class Conversions
    {
        public Conversions()
        {

        }
    }
}
