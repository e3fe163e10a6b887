namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Result of unsubscribing a single monitored item.
    /// </summary>
    public class UnsubscribeResult
    {
        private StatusCode _ResultCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnsubscribeResult"/> class.
        /// </summary>
        /// <param name="resultCode">Status code of the unsubscription</param>
        public UnsubscribeResult(StatusCode resultCode)
        {
            _ResultCode = resultCode;
        }
    }
}
