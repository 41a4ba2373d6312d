/*
 * Stores one object in the Data dependency property of a Freezable, so it can be set by binding
 * and read back elsewhere; CreateInstanceCore supplies the fresh instance WPF needs when cloning
 * it.
 */
using System.Windows;

namespace Selrodex.Core
{
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        #region Overrides of Freezable

        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #endregion
    }
}
