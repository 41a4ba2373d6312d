namespace Selrodex.Core
{
    /// <summary>
    /// Value object that holds a registered item and it’s associated token.
    /// </summary>
    public class RegisteredItem<T>
        where T: class
    {
        public RegisteredItem(Token _token, T _item)
        {
            Token = _token;
            Item = _item;
        }

        /// <summary>
        /// Key that RegistrationManager uses to find and unregister the item.
        /// </summary>
        public Token Token { get; }

        public T Item { get; }
    }
}
