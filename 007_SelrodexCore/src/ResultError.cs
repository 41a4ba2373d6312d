namespace Selrodex.Core
{
    /// <summary>
    /// An error identified by a string Id with a descriptive message; equality and hashing use only
    /// the Id.
    /// </summary>
    public readonly struct ResultError : System.IEquatable<ResultError>
    {
        public ResultError(string _id, string _message)
        {
            Id = _id;
            Message = _message;
        }

        public static ResultError<T> Create<T>(T _id, string _message)
        {
            return new ResultError<T>(_id, _message);
        }

        public string Id { get; }

        public string Message { get; }

        public override bool Equals(object _obj)
        {
            return _obj is ResultError r && Equals(r);
        }

        public override int GetHashCode()
        {
            // A null Id, as in a default ResultError, throws NullReferenceException here.
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return $"{{ \"{nameof(Id)}\": \"{Id}\", \"{nameof(Message)}\": \"{Message}\" }}";
        }

        /// <summary>
        ///     Checks result error equality based on the identifier
        /// </summary>
        /// <param name="_other">An other result error to compare to</param>
        public bool Equals(ResultError _other)
        {
            // String == compares by value; two null Ids are equal.
            return _other.Id == Id;
        }

        /// <summary>
        ///     Checks equality between two results errors.
        /// </summary>
        /// <param name="_lhs">The left element to compare</param>
        /// <param name="_rhs">The right element of the operator</param>
        public static bool operator ==(ResultError _lhs, ResultError _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between two results errors.
        /// </summary>
        /// <param name="_lhs">The left element to compare</param>
        /// <param name="_rhs">The right element of the operator</param>
        public static bool operator !=(ResultError _lhs, ResultError _rhs)
        {
            return !_lhs.Equals(_rhs);
        }
    }

    /// <summary>
    ///     A generic struct to hold some error data
    /// </summary>
    /// <typeparam name="T">the type used to identify errors</typeparam>
    public readonly struct ResultError<T> : System.IEquatable<ResultError<T>>
    {
        public ResultError(T _id, string _message)
        {
            Id = _id;
            Message = _message;
        }

        /// <summary>
        ///     A unique identifier to recognize the kind of error
        /// </summary>
        public T Id { get; }

        /// <summary>
        ///     An error message
        /// </summary>
        public string Message { get; }

        public override bool Equals(object _obj)
        {
            return _obj is ResultError<T> r && Equals(r);
        }

        public override int GetHashCode()
        {
            // A null Id of a reference type throws NullReferenceException here.
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return $"{{ \"{nameof(Id)}\": \"{Id}\", \"{nameof(Message)}\": \"{Message}\" }}";
        }

        /// <summary>
        ///     Checks result error equality based on the identifier
        /// </summary>
        /// <param name="_other">An other result error to compare to</param>
        public bool Equals(ResultError<T> _other)
        {
            // A null Id on the other side throws NullReferenceException instead of returning
            // false.
            return _other.Id.Equals(Id);
        }

        /// <summary>
        ///     Checks equality between two results errors.
        /// </summary>
        /// <param name="_lhs">The left element to compare</param>
        /// <param name="_rhs">The right element of the operator</param>
        public static bool operator ==(ResultError<T> _lhs, ResultError<T> _rhs)
        {
            return _lhs.Equals(_rhs);
        }

        /// <summary>
        ///     Checks inequality between two results errors.
        /// </summary>
        /// <param name="_lhs">The left element to compare</param>
        /// <param name="_rhs">The right element of the operator</param>
        public static bool operator !=(ResultError<T> _lhs, ResultError<T> _rhs)
        {
            return !_lhs.Equals(_rhs);
        }
    }
}
