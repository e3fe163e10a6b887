namespace uFdiUIP.Core.Communication
{
    using System;
    using uFdiUIP.DataTypes.Communication;

    /// <summary>
    /// Channel that carries transactions to the online device.
    /// </summary>
    public interface IOnlineCommunicationChannel : IDisposable
    {
        /// <summary>
        /// Starts a transaction.
        /// </summary>
        /// <param name="request">the request</param>
        /// <param name="callback">called when the transaction is complete</param>
        /// <param name="state">caller state</param>
        /// <returns>the pending transaction</returns>
        IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object state);

        /// <summary>
        /// Waits for a transaction and gets its response.
        /// </summary>
        /// <param name="asyncResult">the pending transaction</param>
        /// <returns>the response</returns>
        TransactionResponse EndTransaction(IAsyncResult asyncResult);
    }
}
