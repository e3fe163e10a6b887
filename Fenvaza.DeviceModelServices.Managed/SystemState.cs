namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Each state is a single bit, so states can be combined into masks; All = 31 = 1|2|4|8|16
    /// covers every state. A new state needs the next power of two, and All has to be updated with
    /// it.
    /// </summary>
    public enum SystemState
    {
        Initial = 1, //FDI_SS_INITIAL,
        Configured = 2, //FDI_SS_CONFIGURED,
        Online = 4, //FDI_SS_ONLINE,
        Releasing = 8, //FDI_SS_RELEASING,
        /// This state is only used to asynchronously indicate that a Configuration
        // System has been released. In this case, the operation was initiated as
        // a "result" of a call to this API (Release) or when communication was
        // in the Releasing state. Irrespective of what API returned to indicate
        // that the system has been released, this state will be entered when that
        // the system has been released.
        Released = 16, //FDI_SS_RELEASED,
        //! Constant used to indicate all system states
        All = 31, //FDI_SS_ALL
    };
}
