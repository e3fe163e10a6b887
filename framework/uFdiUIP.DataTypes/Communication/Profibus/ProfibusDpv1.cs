namespace uFdiUIP.DataTypes.Communication.Profibus
{
    /// <summary>
    /// DPV1 service of a request.
    /// </summary>
    public enum Operation
    {
        /// <summary>DPV1 read of a record.</summary>
        Read,

        /// <summary>DPV1 write of a record.</summary>
        Write
    }

    /// <summary>
    /// A PROFIBUS DPV1 request addressing one record by slot and index.
    /// </summary>
    public abstract class ProfibusDpv1TransactionRequest : TransactionRequest
    {
        /// <summary>
        /// Gets or sets the slot.
        /// </summary>
        public byte Slot { get; set; }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public byte Index { get; set; }

        /// <summary>
        /// Gets or sets the DPV1 service.
        /// </summary>
        public Operation Operation { get; set; }

        /// <summary>
        /// Gets or sets the data sent with the request.
        /// </summary>
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>
    /// A DPV1 read request.
    /// </summary>
    public class ProfibusDpv1ReadRequest : ProfibusDpv1TransactionRequest
    {
    }

    /// <summary>
    /// A DPV1 write request.
    /// </summary>
    public class ProfibusDpv1WriteRequest : ProfibusDpv1TransactionRequest
    {
    }

    /// <summary>
    /// The response to a DPV1 request.
    /// </summary>
    public class ProfibusDpv1TransactionResponse : TransactionResponse
    {
        /// <summary>
        /// Gets or sets the data returned by the device.
        /// </summary>
        public byte[] CommunicationData { get; set; }

        /// <summary>
        /// Gets or sets the device error as six hex digits (error decode, error code 1, error code 2); empty on success.
        /// </summary>
        public string ErrorCode { get; set; }
    }

    /// <summary>
    /// The response to a DPV1 read request.
    /// </summary>
    public class ProfibusDpv1ReadResponse : ProfibusDpv1TransactionResponse
    {
    }
}
