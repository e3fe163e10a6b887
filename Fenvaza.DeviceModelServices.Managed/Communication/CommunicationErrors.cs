namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    /// <summary>
    /// Abort is fixed at 0 and the later members count up implicitly, so inserting a member shifts
    /// every code after it and breaks the mapping to the native constants.
    /// </summary>
    public enum CommunicationErrors {
	    Abort = 0, //FDI_CE_ABORT,
	    Busy, //FDI_CE_BUSY,
	    InvalidCommunicationReference,//FDI_CE_INVALID_COMMUNICATION_REFERENCE,
	    NoConnection,//FDI_CE_NO_CONNECTION,
	    NoParallelServices,//FDI_CE_NO_PARALLEL_SERVICES,
	    NoPendingRequest,//FDI_CE_NO_PENDING_REQUEST,
	    UnknownError,//FDI_CE_UNKNOWN_ERROR,
	    Timeout,//FDI_CE_TIMEOUT,
	    DeviceSpecific,//FDI_CE_DEVICE_SPECIFIC,
	    Canceled,//FDI_CE_CANCELED,
        NotSupportedFeature//FDI_CE_NOT_SUPPORTED_FEATURE,
    };
}
