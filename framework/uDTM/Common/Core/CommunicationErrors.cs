namespace uDTM.Common.Core
{
    /// <summary>
    /// Errors of a communication transaction.
    /// </summary>
    public enum CommunicationErrors
    {
        /// <summary>The transaction succeeded.</summary>
        NoError = 0,

        /// <summary>The transaction was aborted.</summary>
        Abort,

        /// <summary>The device did not answer in time.</summary>
        Timeout,

        /// <summary>The connection to the device failed.</summary>
        ConnectionError,

        /// <summary>The device answered with a service error.</summary>
        ServiceError
    }
}
