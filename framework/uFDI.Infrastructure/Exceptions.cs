using System;
using System.Runtime.Serialization;

namespace uFDI.Infrastructure
{
    /// <summary>An error of the FDI server; the base of its specific errors.</summary>
    [Serializable]
    public class FdiException : Exception
    {
        /// <summary>Creates the error.</summary>
        public FdiException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>An unexpected error in the FDI server.</summary>
    [Serializable]
    public class FdiUnexpectedErrorException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiUnexpectedErrorException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiUnexpectedErrorException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiUnexpectedErrorException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The node is not known.</summary>
    [Serializable]
    public class FdiInvalidNodeException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiInvalidNodeException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiInvalidNodeException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiInvalidNodeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The maximum age or update rate is not valid.</summary>
    [Serializable]
    public class FdiMaxAgeInvalidException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiMaxAgeInvalidException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiMaxAgeInvalidException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiMaxAgeInvalidException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The subscription is not known.</summary>
    [Serializable]
    public class FdiInvalidSubscriptionIdException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiInvalidSubscriptionIdException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiInvalidSubscriptionIdException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiInvalidSubscriptionIdException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The node is locked by another session.</summary>
    [Serializable]
    public class FdiAlreadyLockedException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiAlreadyLockedException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiAlreadyLockedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiAlreadyLockedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The request asks for nothing.</summary>
    [Serializable]
    public class FdiNothingToDoException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiNothingToDoException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiNothingToDoException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiNothingToDoException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The request is not supported.</summary>
    [Serializable]
    public class FdiNotSupportedException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiNotSupportedException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiNotSupportedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>Too many operations are pending.</summary>
    [Serializable]
    public class FdiTooManyOperationsException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiTooManyOperationsException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiTooManyOperationsException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiTooManyOperationsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>Too many subscriptions exist.</summary>
    [Serializable]
    public class FdiTooManySubscriptionsException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiTooManySubscriptionsException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiTooManySubscriptionsException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiTooManySubscriptionsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The request needs a lock that is not held.</summary>
    [Serializable]
    public class FdiLockRequiredException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiLockRequiredException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiLockRequiredException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiLockRequiredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The request does not fit the current state (edit mode, lock, direct access).</summary>
    [Serializable]
    public class FdiInvalidStateException : FdiException
    {
        /// <summary>Creates the error.</summary>
        public FdiInvalidStateException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public FdiInvalidStateException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected FdiInvalidStateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
