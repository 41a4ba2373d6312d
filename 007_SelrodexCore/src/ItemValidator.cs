/*
 * Exposes the IDataErrorInfo error of the object set as Content through two read-only dependency
 * properties, Error and HasError. When the content changes, the property-changed subscription
 * moves from the old content to the new one and the error is worked out again. After that, every
 * property change on the content recomputes it. Content that does not implement IDataErrorInfo
 * counts as having no error.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Selrodex.Core
{
    /// <summary>
    ///  Provide the error message reported by the content through IDataErrorInfo.
    /// </summary>
    public class ItemValidator : ContentControl
    {
        #region Member Data
        /// <summary>
        /// Registered read-only, so bindings can read Error while only this class, which holds the
        /// key, can set it.
        /// </summary>
        static readonly DependencyPropertyKey ErrorPropertyKey = DependencyProperty.RegisterReadOnly(
            "Error",
            typeof(string),
            typeof(ItemValidator),
            new PropertyMetadata(string.Empty)
        );

        public static readonly DependencyProperty ErrorProperty = ErrorPropertyKey.DependencyProperty;

        static readonly DependencyPropertyKey HasErrorPropertyKey = DependencyProperty.RegisterReadOnly(
            "HasError",
            typeof(bool),
            typeof(ItemValidator),
            new PropertyMetadata(false)
        );

        public static readonly DependencyProperty HasErrorProperty = HasErrorPropertyKey.DependencyProperty;
        #endregion

        #region Public Methods and Operators
        public string Error
        {
            get { return (string)GetValue(ErrorProperty); }
            private set
            {
                SetValue(ErrorPropertyKey, value);
            }
        }

        public bool HasError
        {
            get { return (bool)GetValue(HasErrorProperty); }
            private set
            {
                SetValue(HasErrorPropertyKey, value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// PropertyChangedEventManager holds the subscription weakly. The empty property name
        /// listens to every property, so any change on the content reaches UpdateError.
        /// </summary>
        protected override void OnContentChanged(object _oldContent, object _newContent)
        {
            var oldNotifyPropertyChanged = _oldContent as INotifyPropertyChanged;
            if (oldNotifyPropertyChanged != null)
            {
                PropertyChangedEventManager.RemoveHandler(oldNotifyPropertyChanged, Content_PropertyChanged, string.Empty);
            }

            var newNotifyPropertyChanged = _newContent as INotifyPropertyChanged;
            if (newNotifyPropertyChanged != null)
            {
                PropertyChangedEventManager.AddHandler(newNotifyPropertyChanged, Content_PropertyChanged, string.Empty);
            }

            this.UpdateError();
            base.OnContentChanged(_oldContent, _newContent);
        }

        private void ClearError()
        {
            this.HasError = false;
            this.Error = string.Empty;
        }

        private void Content_PropertyChanged(object _sender, PropertyChangedEventArgs _eventArgs)
        {
            this.UpdateError();
        }

        private void UpdateError()
        {
            var dataErrorInfo = this.Content as IDataErrorInfo;
            string error;
            if (dataErrorInfo != null)
            {
                error = dataErrorInfo.Error;
            }
            else
            {
                error = string.Empty;
            }

            // Whitespace-only text counts as no error, although Error then still holds that text.
            bool hasError = !string.IsNullOrWhiteSpace(error);
            // The order differs by case: a message is stored before HasError turns true, and
            // HasError turns false before the message is replaced. Anything reacting to HasError
            // therefore sees a matching Error.
            if (hasError)
            {
                this.Error = error;
                this.HasError = hasError;
            }
            else
            {
                this.HasError = hasError;
                this.Error = error;
            }
        }

        #endregion
    }
}
