using System;
using uDTM.Common.DataContracts;

namespace uDTM.Common.DtmCommunication
{
    /// <summary>
    /// The frame's online communication channel of a DTM: it sends a transaction to the device.
    /// </summary>
    public interface IOnlineCommunication
    {
        /// <summary>
        /// Sends a transaction; the returned operation is an <see cref="AsyncOperation{T}"/> of
        /// <see cref="TransactionResponse"/> that completes with the device's answer.
        /// </summary>
        IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object asyncState);
    }
}
