namespace uFdiUIP.DataTypes.Communication
{
    /// <summary>
    /// Outcome of a transaction on the communication layer.
    /// </summary>
    public enum CommunicationErrors
    {
        /// <summary>The transaction reached the device and came back.</summary>
        Success,

        /// <summary>The transaction could not be carried out.</summary>
        Failure
    }

    /// <summary>
    /// A request sent to a device over an online communication channel.
    /// </summary>
    public abstract class TransactionRequest
    {
        /// <summary>
        /// Gets or sets the request id, echoed in the response.
        /// </summary>
        public string Id { get; set; }
    }

    /// <summary>
    /// Communication-layer error of a transaction.
    /// </summary>
    public class ErrorInformation
    {
        /// <summary>
        /// Gets or sets the outcome.
        /// </summary>
        public CommunicationErrors Error { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the readable error text.
        /// </summary>
        public string ErrorDescriptor { get; set; }
    }

    /// <summary>
    /// The response to a transaction request.
    /// </summary>
    public class TransactionResponse
    {
        /// <summary>
        /// Gets or sets the id of the request answered.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the communication-layer error; null when there was none.
        /// </summary>
        public ErrorInformation ErrorInformation { get; set; }
    }
}
