namespace Selrodex.Core
{
    //---------------------------------------------------------------------------
    /// <summary>
    /// Class storing event datas when the valueChanged delegate is invoked
    /// it stores the old value that was changed and the new value that
    /// we change to.
    /// </summary>
    public class ValueChangedEventArgs<TValue> : System.EventArgs
    {

        //***************************************************************************
        public ValueChangedEventArgs(TValue _oldValue, TValue _newValue)
        {
            // Both values are stored as given; no check is made that they differ, so handlers may
            // see equal old and new values.
            OldValue = _oldValue;
            NewValue = _newValue;
        }

        //***************************************************************************
        /// <summary>
        /// Stock the value that we are change from
        /// </summary>
        public TValue OldValue { get; }

        //***************************************************************************
        /// <summary>
        /// Stock the value that we are changin'to
        /// </summary>
        public TValue NewValue { get; }
    }
}
