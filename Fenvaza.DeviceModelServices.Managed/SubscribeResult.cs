namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Result of subscribing a single monitored item.
    /// </summary>
    public class SubscribeResult
    {
        /// <summary>
        /// All fields are set once in the constructor and exposed only through getters, so a result
        /// never changes after it is created.
        /// </summary>
        private StatusCode _ResultCode;
        private MonitoredItemId _MonitoredItemId;
        /// <summary>
        /// The server may grant a sampling interval that differs from the one requested, so callers
        /// should read this value rather than assume their request was applied.
        /// </summary>
        private uint _RevisedSamplingInterval;
        /// <summary>
        /// The client handle is returned as supplied so that each result can be matched to the
        /// request item that produced it.
        /// </summary>
        private uint _ClientHandle;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscribeResult"/> class.
        /// </summary>
        /// <param name="resultCode">Status code of the subscription</param>
        /// <param name="monitoredItemId">Id of the monitored item</param>
        /// <param name="revisedSamplingInterval">Sampling interval granted by the server</param>
        /// <param name="clientHandle">Handle supplied by the client</param>
        public SubscribeResult(StatusCode resultCode, MonitoredItemId monitoredItemId, uint revisedSamplingInterval, uint clientHandle)
        {
            _ResultCode = resultCode;
            _MonitoredItemId = monitoredItemId;
            _RevisedSamplingInterval = revisedSamplingInterval;
            _ClientHandle = clientHandle;
        }

        /// <summary>
        /// Retrieves the status code of the subscription
        /// </summary>
        public StatusCode ResultCode
        {
            get { return _ResultCode; }
        }

        /// <summary>
        /// Retrieves the id of the monitored item
        /// </summary>
        public MonitoredItemId MonitoredItemId
        {
            get { return _MonitoredItemId; }
        }

        /// <summary>
        /// Retrieves the sampling interval granted by the server
        /// </summary>
        public uint RevisedSamplingInterval
        {
            get { return _RevisedSamplingInterval; }
        }

        /// <summary>
        /// Retrieves the handle supplied by the client
        /// </summary>
        public uint ClientHandle
        {
            get { return _ClientHandle; }
        }
    }
}
