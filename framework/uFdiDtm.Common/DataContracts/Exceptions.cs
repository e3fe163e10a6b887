using System;
using System.Runtime.Serialization;

namespace uFdiDtm.DataContracts.Exceptions
{
    /// <summary>The session is not registered.</summary>
    [Serializable]
    public class InvalidSessionException : Exception
    {
        /// <summary>Creates the error.</summary>
        public InvalidSessionException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public InvalidSessionException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected InvalidSessionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The package instance is not loaded.</summary>
    [Serializable]
    public class InvalidInstanceIdException : Exception
    {
        /// <summary>Creates the error.</summary>
        public InvalidInstanceIdException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public InvalidInstanceIdException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected InvalidInstanceIdException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>Communication with the device is not enabled.</summary>
    [Serializable]
    public class EnableCommunicationException : Exception
    {
        /// <summary>Creates the error.</summary>
        public EnableCommunicationException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public EnableCommunicationException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected EnableCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The package could not be loaded.</summary>
    [Serializable]
    public class LoadPackageFailedException : Exception
    {
        /// <summary>Creates the error.</summary>
        public LoadPackageFailedException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public LoadPackageFailedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected LoadPackageFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The package instance has no valid licence.</summary>
    [Serializable]
    public class InvalidLicenseException : Exception
    {
        /// <summary>Creates the error.</summary>
        public InvalidLicenseException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public InvalidLicenseException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected InvalidLicenseException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The package instance could not be unloaded.</summary>
    [Serializable]
    public class UnloadPackageFailedException : Exception
    {
        /// <summary>Creates the error.</summary>
        public UnloadPackageFailedException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public UnloadPackageFailedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected UnloadPackageFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>An error of the FDI server host.</summary>
    [Serializable]
    public class uFdiDtmHostException : Exception
    {
        /// <summary>Creates the error.</summary>
        public uFdiDtmHostException(string message) : base(message) { }

        /// <summary>Creates the error with its cause.</summary>
        public uFdiDtmHostException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Reads the error from the wire.</summary>
        protected uFdiDtmHostException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
