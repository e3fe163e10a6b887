using System.Collections.Generic;
using Fenvaza.DeviceModelServices.Managed.Communication;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// The managed device communication that carries out the engine's transactions.
    /// </summary>
    public interface IDeviceCommunication
    {
        /// <summary>
        /// Starts the transactions of one call; the responses go to the callback.
        /// </summary>
        void StartTransactions(CallIdentifier callIdentifier, IEnumerable<TransactionRequest> requests, ICallback<IEnumerable<TransactionResponse>> callback);

        /// <summary>
        /// Cancels the transactions the call with this identifier started.
        /// </summary>
        void CancelTransactions(CallIdentifier callIdentifier);
    }
}
