using System;

namespace RMS_UI
{
    /// <summary>
    /// Conversions of saved data (the layers of a scan file).
    /// </summary>
    class Conversions
    {
        public Conversions()
        {

        }

        /// <summary>
        /// Fills the whole float array from the bytes, four bytes a value in the order that
        /// BitConverter writes; bytes past the array's length are left out.
        /// </summary>
        public static void ConvertByteArrayToFloatArray(ref byte[] Source, ref float[] Destination)
        {
            Buffer.BlockCopy(Source, 0, Destination, 0, Destination.Length * 4);
        }
    }
}
