using System;

namespace Fenvaza.DeviceModelServices.Managed.Errors
{
    /// <summary>
    /// Defines an error due to the client not being connected to the server
    /// <br/> e.g. Register subscription request was called in the closed state of the transaction communication
    /// </summary>
    public class NotConnectedError : Error
    {
        /// <summary>
        /// Sets the status code to bad not connected
        /// </summary>
        /// <param name="message">End-User error message</param>
        public NotConnectedError(String message)
            : base(message, StatusCode.Bad_NotConnected)
        {
        }
    }

    /// <summary>
    /// Defines an error due to the there being nothing to do
    /// <br/> e.g. requested the parameter to disable a subscriptionChannel and the parameter, which should be disable, has not been registered in subscription
    /// </summary>
    public class NothingToDoError : Error
    {
        /// <summary>
        /// Sets the ststus code to bad nothing to do
        /// </summary>
        /// <param name="message">End-User error message</param>
        public NothingToDoError(String message)
            : base(message, StatusCode.Bad_NothingToDo)
        {
        }
    }

    /// <summary>
    /// Defines an callback error which take place in Registercallback for Attribute changes
    /// </summary>
    public class ConfigurationFailedError : Error
    {
        /// <summary>
        /// Sets the supplied status code
        /// </summary>
        /// <param name="message">End-User error message</param>
        /// <param name="status">Status code of the error</param>
        public ConfigurationFailedError(String message, StatusCode status)
            : base(message, status)
        {
        }
    }
    /// <summary>
    /// Defines an error due Unexpected Exception
    /// </summary>
    public class UnexpectedExceptionError : Error
    {
        /// <summary>
        /// Either constructor may leave this field null, so callers must check the result of
        /// GetInnerException before using it.
        /// </summary>
        private Exception _exceptionStored;

        /// <summary>
        ///  Sets the supplied status code with Innerexception
        /// </summary>
        /// <param name="message">End-User error message</param>
        /// <param name="stausCode">Status code of the error</param>
        /// <param name="innerException">The exception that caused the error</param>
        public UnexpectedExceptionError(String message, StatusCode stausCode, Exception innerException)
            : base(message, stausCode)
        {
            _exceptionStored = innerException;
        }

        /// <summary>
        /// Sets the supplied status code without Innerexception
        /// </summary>
        /// <param name="message">End-User error message</param>
        /// <param name="statusCode">Status code of the error</param>
        public UnexpectedExceptionError(String message, StatusCode statusCode)
            : base(message, statusCode)
        {
            // Set explicitly so that the constructor without an exception always reports null,
            // never an earlier value.
            _exceptionStored = null;
        }

        /// <summary>
        /// Get Inner exception
        /// </summary>
        /// <returns>The stored inner exception, or null</returns>
        public Exception GetInnerException()
        {
            return _exceptionStored;
        }
    }

    /// <summary>
    /// Defines an error due to the Invalid System State Error
    /// </summary>
    public class InvalidSystemStateError : Error
    {
        /// <summary>
        /// Stored as the base Enum type so that any state enum can be reported. Callers must cast
        /// it back to the concrete type themselves.
        /// </summary>
        private Enum _systemState;
        /// <summary>
        /// Sets the ststus code to bad invalid state
        /// </summary>
        /// <param name="systemState">The current system state</param>
        public InvalidSystemStateError(Enum systemState)
            : base("Operation not allowed in current System state", StatusCode.Bad_InvalidState)
        {
            _systemState = systemState;
        }

        /// <summary>
        /// Returns system state which is invalid
        /// </summary>
        public Enum SystemState
        {
            get { return _systemState; }
        }
    }
}
