/*
 * Error records for a channel config generator: each error holds a message plus a bag of named
 * parameters, and the list type creates the errors and collects them. The error implements
 * IFormattable, so a format string names a parameter key and, after a plus sign, an optional inner
 * format. The error can also be enumerated as its key/value pairs.
 */
using System.Collections.Generic;

namespace Selrodex.Core
{
    public class ChannelConfigGeneratorError : System.IFormattable, IEnumerable<KeyValuePair<string, object>>
    {
        #region Initialization

        public ChannelConfigGeneratorError(string _errorMessage)
        {
            ErrorMessage = _errorMessage;
            parametersDictionary = new Dictionary<string, object>();
        }

        #endregion

        #region IEnumerable

        IEnumerator<KeyValuePair<string, object>> IEnumerable<KeyValuePair<string, object>>.GetEnumerator()
        {
            return parametersDictionary.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return parametersDictionary.GetEnumerator();
        }

        #endregion

        #region IFormattable

        /// <summary>
        /// Example: with parameter count = 7, format "count+0:D3" splits into "count" and "0:D3",
        /// which builds "{0:D3}" and gives "007"; the inner part must carry the index, and the
        /// provider argument is not used.
        /// </summary>
        public string ToString(string _format, System.IFormatProvider _provider)
        {
            string formattedString = "";
            object correspondingValue = null;
            char[] delimiters = new char[] { '+' };
            string[] formatParts = _format.Split(delimiters);

            if (formatParts.Length > 0)
            {
                // TryGetValue leaves correspondingValue null when the key is absent.
                parametersDictionary.TryGetValue(formatParts[0], out correspondingValue);
                if (correspondingValue != null && formatParts.Length > 1)
                {
                    formattedString = "{" + formatParts[1] + "}";
                    formattedString = string.Format(formattedString, correspondingValue);
                }
                else
                {
                    // With no part after '+', the result is the value's plain ToString; an absent
                    // key or a null value gives an empty string.
                    formattedString = correspondingValue?.ToString() ?? "";
                }
            }

            return formattedString;
        }

        #endregion

        #region Member variable

        private Dictionary<string, object> parametersDictionary;

        #endregion

        #region Properties

        public string ErrorMessage { get; internal set; }

        /// <summary>
        /// The getter throws KeyNotFoundException for an unknown key; the setter adds the key or
        /// overwrites it.
        /// </summary>
        public object this[string _key]
        {
            get { return parametersDictionary[_key]; }
            set { parametersDictionary[_key] = value;}
        }

        public int ParametersCount
        {
            get { return parametersDictionary.Count; }
        }

        #endregion
    }

    public class ChannelConfigGeneratorErrorList
    {
        #region Initialization

        public ChannelConfigGeneratorErrorList()
        {
            ChannelConfigGeneratorErrors = new List<ChannelConfigGeneratorError>();
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Returns the new error so the caller can fill its parameters through the indexer after it
        /// is already in the list.
        /// </summary>
        public ChannelConfigGeneratorError Add(string _errorMessage)
        {
            ChannelConfigGeneratorError error = new ChannelConfigGeneratorError(_errorMessage);
            ChannelConfigGeneratorErrors.Add(error);
            return error;
        }

        #endregion

        #region Properties

        public List<ChannelConfigGeneratorError> ChannelConfigGeneratorErrors { get; internal set; }

        #endregion
    }
}
