/*
 * Tracks outstanding asynchronous service calls for a WCF client and passes notifications on to
 * event handlers. Subclasses register each call with AddTransaction, which pairs a transaction id
 * with its IAsyncResult in two dictionaries so that either one can be found from the other.
 * RemoveTransaction drops both entries once the call is finished. Each dictionary is guarded by
 * locking on itself. FireNotification runs handlers asynchronously, on the SynchronizationContext
 * captured when the client was constructed or on the thread pool when there was none.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using uFDI.Infrastructure;

namespace uFdiDtm.DeviceBO.Common
{
    /// <summary>
    /// UseSynchronizationContext is false, so WCF delivers callbacks on its own threads;
    /// FireNotification does the marshalling to the captured context itself.
    /// </summary>
    [System.ServiceModel.CallbackBehavior(ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    internal abstract class BaseServiceClient : WcfClientBase
    {
        #region Data Members
        /// <summary>
        /// Stays Guid.Empty when the parameterless constructor is used, so IsEqualSession then
        /// matches only Guid.Empty.
        /// </summary>
        protected Guid _SessionId;
        /// <summary>
        /// Captured from the constructing thread. It is null when that thread has no context, which
        /// sends FireNotification down the thread-pool path.
        /// </summary>
        protected SynchronizationContext _SyncContext;

        private Dictionary<Guid, IAsyncResult> _TransactionIdMap;
        private Dictionary<IAsyncResult, Guid> _AsyncResultMap;
        #endregion

        #region Constructor(s)
        public BaseServiceClient()
        {
            _TransactionIdMap = new Dictionary<Guid, IAsyncResult>();
            _AsyncResultMap = new Dictionary<IAsyncResult, Guid>();
            _SyncContext = SynchronizationContext.Current;
        }

        public BaseServiceClient(Guid sessionId)
        {
            _SessionId = sessionId;
            _TransactionIdMap = new Dictionary<Guid, IAsyncResult>();
            _AsyncResultMap = new Dictionary<IAsyncResult, Guid>();
            _SyncContext = SynchronizationContext.Current;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Duplicates are ignored, so the first registration for an id or a result wins. A
        /// Guid.Empty id is left out of the id map, but a non-null result is still mapped back to
        /// Guid.Empty.
        /// </summary>
        protected void AddTransaction(Guid transactionId, IAsyncResult asyncResult)
        {
            if (transactionId != Guid.Empty)
            {
                lock (_TransactionIdMap)
                {
                    if (_TransactionIdMap.ContainsKey(transactionId) == false)
                    {
                        _TransactionIdMap.Add(transactionId, asyncResult);
                    }
                }
            }
            if (asyncResult != null)
            {
                lock (_AsyncResultMap)
                {
                    if (_AsyncResultMap.ContainsKey(asyncResult) == false)
                    {
                        _AsyncResultMap.Add(asyncResult, transactionId);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the result through GetAsyncResult, which takes the _TransactionIdMap lock while
        /// the _AsyncResultMap lock is held; any code that nests these two locks should keep that
        /// order. Unknown ids are ignored.
        /// </summary>
        protected void RemoveTransaction(Guid transactionId)
        {
            lock (_AsyncResultMap)
            {
                var asyncResult = GetAsyncResult(transactionId);
                if (asyncResult != null && _AsyncResultMap.ContainsKey(asyncResult))
                {
                    _AsyncResultMap.Remove(asyncResult);
                }
            }
            lock (_TransactionIdMap)
            {
                if (_TransactionIdMap.ContainsKey(transactionId))
                {
                    _TransactionIdMap.Remove(transactionId);
                }
            }
        }

        /// <summary>
        /// A null result gives Guid.Empty, and a non-null result that was never registered throws
        /// FdiUnexpectedErrorException.
        /// </summary>
        protected Guid GetTransactionId(IAsyncResult asyncResult)
        {
            Guid transactionId = Guid.Empty;
            if (asyncResult != null)
            {
                var found = false;
                lock (_AsyncResultMap)
                {
                    found = _AsyncResultMap.TryGetValue(asyncResult, out transactionId);
                }
                if (found == false)
                    throw new FdiUnexpectedErrorException("asyncResult is unknown.");
            }
            return transactionId;
        }

        /// <summary>
        /// Returns null for an unknown id, because TryGetValue leaves the out value at its default.
        /// </summary>
        protected IAsyncResult GetAsyncResult(Guid transactionId)
        {
            IAsyncResult asyncResult;
            lock (_TransactionIdMap)
            {
                _TransactionIdMap.TryGetValue(transactionId, out asyncResult);
            }
            return asyncResult;
        }

        protected bool IsEqualSession(Guid sessionId)
        {
            return this._SessionId == sessionId;
        }

        /// <summary>
        /// Returns without waiting for the handler, which runs later on a pool thread or through
        /// Post with the parameters array as state. Exceptions from the handler are caught and
        /// discarded, so a failing subscriber never reaches the worker thread or the context.
        /// </summary>
        protected void FireNotification(Delegate handler, params object[] parameters)
        {
            if (handler == null) { return; }
            if (_SyncContext == null)
            {
                try
                {
                    ThreadPool.QueueUserWorkItem(
                        (callback) =>
                        {
                            try
                            {
                                handler.DynamicInvoke(parameters);
                            }
                            catch (Exception)
                            {
                            }
                        });
                }
                catch (Exception)
                {
                }
                return;
            }

            SendOrPostCallback postCallback = (state) =>
            {
                if (handler != null)
                {
                    try
                    {
                        handler.DynamicInvoke(state as object[]);
                    }
                    catch (Exception)
                    {
                    }
                }
            };
            _SyncContext.Post(postCallback, parameters);
        }
        #endregion

    }
}
