using System;

namespace RMS_UI
{
    /// <summary>
    /// Reads one cell of a saved settings table (the scan file, the UT settings file): the cell's
    /// value, or the default given when the cell is DBNull or does not convert. The cells are
    /// strings written in the current culture, so they are read in it too.
    /// </summary>
    public static class ReadSettings
    {
        public static string Get_String(string DefaultValue, object Cell)
        {
            return Cell is string ? (string)Cell : DefaultValue;
        }

        public static int Get_Int32(int DefaultValue, object Cell)
        {
            return Get(DefaultValue, Cell, Convert.ToInt32);
        }

        public static float Get_Float(float DefaultValue, object Cell)
        {
            return Get(DefaultValue, Cell, Convert.ToSingle);
        }

        public static double Get_Double(double DefaultValue, object Cell)
        {
            return Get(DefaultValue, Cell, Convert.ToDouble);
        }

        public static bool Get_Boolean(bool DefaultValue, object Cell)
        {
            return Get(DefaultValue, Cell, Convert.ToBoolean);
        }

        private static T Get<T>(T DefaultValue, object Cell, Func<object, T> Conversion)
        {
            try
            {
                return Conversion(Cell);
            }
            catch (Exception)
            {
                return DefaultValue;
            }
        }
    }
}
