/*
 * Forwards device-model requests to a service over a WCF duplex channel, adding the session id to
 * most calls and turning typed service faults into local exceptions. Each public call first goes
 * through GetServiceReference, which builds and initialises a proxy when none is open. The
 * IAsyncResult from a Begin call must be handed to its End or Cancel method. Browse, read, write,
 * action, upload and download record a transaction Guid against that result so Cancel and End can
 * find it. Service callbacks arrive on this object and are raised as events. BeginTransaction runs
 * request batches over the online channel, mapping wire ids back to caller ids, and Dispose clears
 * that map, the handlers and the channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using uDTM.Common;
using uDTM.Common.DtmCommunication;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.UpDownload;
using uFdiDtm.DataContracts.Catalog;
using uFDI.Infrastructure.DeviceAccess;
using uDTM.Common.DataContracts;
using uFdiDtm.DeviceBO.Common;
using uFdiDtm.DeviceBO.Uitility;
using uFdiDtm.DataContracts.Communication;
using uFdiDtm.Interfaces;
using uFdiDtm.DataContracts.ActionManagement;
using uFDI.Infrastructure;
using uFdiDtm.DataContracts.Exceptions;
using uFDI.Infrastructure.Datatypes;
using System.ServiceModel;

namespace uFdiDtm.DeviceBO.Services
{
    /// <summary>
    /// Device model service
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, MaxItemsInObjectGraph = Int32.MaxValue, IncludeExceptionDetailInFaults = true, UseSynchronizationContext = false)]
    internal class DeviceModelService : BaseServiceClient, IDeviceModelClient, IFdiDeviceModelServiceCallback
    {
        #region [Private Fields]

        /// <summary>
        /// The channel that each batched request is sent on. The constructor sets it and Dispose
        /// clears it, and the only code that reads it goes through the OnlineCommunication
        /// property.
        /// </summary>
        private IOnlineCommunication _OnlineCommunication;
        /// <summary>
        /// Taken only by the OnlineCommunication getter; no other member of this class locks on it.
        /// </summary>
        private object _CommunicationLock = new object();
        /// <summary>
        /// Null after Dispose, so every helper that touches it checks for null inside
        /// _TransactionIdMapLock before using it.
        /// </summary>
        private Dictionary<Guid, string> _TransactionIdMap;
        /// <summary>
        /// Readonly and separate from the map itself, so the lock object stays valid after Dispose
        /// sets the map to null.
        /// </summary>
        private readonly object _TransactionIdMapLock = new object();
        /// <summary>
        /// Most catch blocks call _Log.Error without a null check, so those error paths need a
        /// non-null logger. BeginTransaction and EndTransaction use the null-conditional form
        /// instead.
        /// </summary>
        private ILogger _Log;

        #endregion

        #region [Properties]

        /// <summary>
        /// Return communication channel
        /// </summary>
        private IOnlineCommunication OnlineCommunication
        {
            // Private, and read only by BeginTransaction's worker, once for each request it sends.
            // A Dispose between two requests of a batch therefore gives the later ones a null
            // channel.
            get
            {
                // The lock covers only reading the reference, not its later use.
                lock (_CommunicationLock)
                {
                    return _OnlineCommunication;
                }
            }
        }

        #endregion

        #region [Constructors]

        /// <summary>
        /// Custom constructor of device model class
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="onlineCommunication"></param>
        /// <param name="log"></param>
        public DeviceModelService(Guid sessionId, IOnlineCommunication onlineCommunication, ILogger log)
            : base(sessionId)
        {
            // Stored without a null check. A null channel shows up only when BeginTransaction
            // sends a request, where the resulting exception fails that batch.
            _OnlineCommunication = onlineCommunication;
            // The map goes from the wire Guid sent to the online channel back to the caller's
            // transaction id. It is touched from thread-pool and channel-callback threads under
            // _TransactionIdMapLock.
            _TransactionIdMap = new Dictionary<Guid, string>();
            // Stored as given and shared by the error logging of every method.
            _Log = log;
        }

        #endregion

        #region [Protected Methods]


        /// <summary>
        /// Gets service name
        /// </summary>
        /// <returns></returns>
        protected override string GetServiceName()
        {
            // A fixed string handed back to the base class each time it asks; no logic here
            // depends on its value.
            return "DeviceModelServices";
        }

        /// <summary>
        /// Create tcp factory
        /// </summary>
        /// <param name="endPointAddress"></param>
        /// <param name="netTcpBinding"></param>
        /// <returns></returns>
        protected override object CreateTcpFactory(string endPointAddress, NetTcpBinding netTcpBinding)
        {
            // Returned as object so the untyped base class can hold it; CreateChannel casts it
            // back to the same DuplexChannelFactory type.
            try
            {
                // This object is the callback instance for the duplex channel. The class attribute
                // allows concurrent callbacks without a synchronisation context, so handlers may
                // run on any thread and in parallel.
                return new DuplexChannelFactory<IFdiDeviceModelService>(this, netTcpBinding, new EndpointAddress(endPointAddress));
            }
            catch (Exception ex)
            {
                // Logged with the full method path, then rethrown with a bare throw so the
                // original stack trace reaches the base class.
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CreateTcpFactory {ex}");
                throw;
            }
        }

        /// <summary>
        /// Creates tcp proxy
        /// </summary>
        /// <param name="tcpFactory"></param>
        /// <param name="instanceContext"></param>
        /// <returns></returns>
        protected override object CreateChannel(object tcpFactory, InstanceContext instanceContext)
        {
            // Receives the object that CreateTcpFactory returned, so the cast below succeeds for
            // any factory made there.
            try
            {
                // A factory of another type gives a null channel instead of an exception.
                return (tcpFactory as DuplexChannelFactory<IFdiDeviceModelService>)?.CreateChannel(instanceContext);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CreateChannel {ex}");
                throw;
            }
        }

        /// <summary>
        /// Initialize service proxy
        /// </summary>
        protected override void InitializeService()
        {
            // Runs before every service call because GetServiceReference calls it first, so the
            // state check below decides on each call whether a new proxy is needed.
            try
            {
                // A proxy is built only when none exists or when it is not Opened, so an Opened
                // proxy is reused on every call.
                if (_TcpProxy == null || ((ICommunicationObject)_TcpProxy).State != CommunicationState.Opened)
                {
                    // Only a Faulted proxy is refused. Any other state that is not Opened, for
                    // example Created or Closed, falls through and CreateTcpProxy builds a
                    // replacement.
                    if (_TcpProxy != null)
                    {
                        // A faulted channel is not rebuilt here. The throw is caught below, so
                        // callers see FdiUnexpectedErrorException until something replaces the
                        // proxy.
                        if (((ICommunicationObject)_TcpProxy).State.Equals(CommunicationState.Faulted))
                        {
                            throw new FaultException("uFdiDtm Service is faulted ");
                        }
                    }
                    // The instance context wraps this object, so the service's callbacks arrive on
                    // the IFdiDeviceModelServiceCallback methods of this class.
                    CreateTcpProxy(new InstanceContext(this));

                    (_TcpProxy as IFdiDeviceModelService)?.Initialize(_SessionId);
                }
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.InitializeService {ex}");
                // Every failure, including the faulted-channel case, reaches the caller as
                // FdiUnexpectedErrorException with the original as inner exception.
                throw new FdiUnexpectedErrorException("Unexpected error occured in FDI service", ex);
            }
        }

        /// <summary>
        /// Each public call fetches the proxy through here instead of holding its own reference, so
        /// a proxy that InitializeService replaces is used from the next call on.
        /// </summary>
        private IFdiDeviceModelService GetServiceReference()
        {
            try
            {
                // Every public call goes through here, so each one may create and initialise a new
                // proxy.
                InitializeService();
            }
            catch (Exception ex)
            {
                // The exception from InitializeService is logged a second time here and rethrown
                // unchanged, so one failure appears twice in the log.
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.GetServiceReference {ex}");
                throw;
            }
            // The cast throws InvalidCastException if the proxy is not an IFdiDeviceModelService.
            return (IFdiDeviceModelService)_TcpProxy;
        }

        #endregion

        #region IDeviceModelClient [Public Methods]
        /// <summary>
        /// Data changed event
        /// </summary>
        public event DataChangeCallback DataChanged;

        /// <summary>
        /// On Handle Action Request event
        /// </summary>
        public event HandleActionRequest OnHandleActionRequest;

        /// <summary>
        /// Handle UpDownload Dialog Request event
        /// </summary>
        public event HandleUpDownloadDialogRequest OnHandleUpDownloadDialogRequest;

        /// <summary>
        /// On Warning Message Dialog event
        /// </summary>
        public event WarningMessageDialog OnWarningMessageDialog;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginBrowse(string, EditContextReference, NodeSpecifier, AsyncCallback, object)'
        /// <summary>
        /// The Begin methods share one shape: get the proxy, pass _SessionId first, and convert
        /// three kinds of fault. The two typed clauses must stay ahead of the plain FaultException
        /// clause, because FaultException&lt;T&gt; derives from FaultException and C# rejects a
        /// catch that an earlier one already covers.
        /// </summary>
        public IAsyncResult BeginBrowse(string instanceId, EditContextReference editContext, NodeSpecifier nodeToBrowse, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginBrowse(string, EditContextReference, NodeSpecifier, AsyncCallback, object)'
        {
            // Every catch below throws, so the value returned is whatever the service's
            // BeginBrowse gave back.
            IAsyncResult asyncResult = null;
            try
            {
                // A fresh Guid is sent to the service and recorded against the async result.
                // CancelBrowse and EndBrowse recover it from that result.
                var transaction = Guid.NewGuid();
                // The wrapper callback records the transaction again, this time against the result
                // passed at completion, and then invokes the caller's callback. With a null
                // callback, ?.Invoke simply skips it.
                asyncResult = GetServiceReference().BeginBrowse(_SessionId, instanceId, editContext, nodeToBrowse, transaction, result => { AddTransaction(transaction, result); callback?.Invoke(result); }, asyncState);
                // Registered when the service call returns, and before the caller's callback in
                // case the call completes first. If BeginBrowse throws, nothing is recorded.
                AddTransaction(transaction, asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                // The fault and its stack are logged before conversion, because the new exception
                // carries less detail than the log line.
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginBrowse {ex}");
                // Typed faults become local exceptions. The session exception keeps the fault as
                // inner exception; the instance-id exception keeps only the message.
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginBrowse {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginBrowse {ex}");
                // Any other FaultException is rethrown as a plain Exception. Communication errors
                // that are not faults pass through unwrapped.
                throw new Exception(ex.Message, ex);
            }
            // Keep this result: EndBrowse and CancelBrowse both look the transaction Guid up from
            // it.
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCreateSubscription(string, EditContextReference, uint, AsyncCallback, object)'
        /// <summary>
        /// No transaction Guid is recorded for subscriptions. The caller's callback goes to the
        /// service untouched, and the result is meant for EndCreateSubscription.
        /// </summary>
        public IAsyncResult BeginCreateSubscription(string instanceId, EditContextReference editContext, uint requestedUpdateRate, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCreateSubscription(string, EditContextReference, uint, AsyncCallback, object)'
        {
            try
            {
                // The update rate goes through unchanged, with no range check here.
                return GetServiceReference().BeginCreateSubscription(_SessionId, instanceId, editContext, requestedUpdateRate, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCreateSubscription {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCreateSubscription {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCreateSubscription {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginDeleteSubscription(string, SubscriptionId, AsyncCallback, object)'
        /// <summary>
        /// A pass-through with the same three fault conversions as BeginBrowse. The subscription id
        /// goes to the service unchanged and is not checked here.
        /// </summary>
        public IAsyncResult BeginDeleteSubscription(string instanceId, SubscriptionId subscriptionId, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginDeleteSubscription(string, SubscriptionId, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginDeleteSubscription(_SessionId, instanceId, subscriptionId, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginDeleteSubscription {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginDeleteSubscription {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginDeleteSubscription {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInvokeAction(string, EditContextReference, Guid, NodeSpecifier, AsyncCallback, object)'
        /// <summary>
        /// Unlike Browse, Read and Write, no Guid is generated. The caller picks the id through
        /// invokeId, and that same value is what EndInvokeAction drops and CancelInvokeAction
        /// sends.
        /// </summary>
        public IAsyncResult BeginInvokeAction(string instanceId, EditContextReference editContext, Guid invokeId, NodeSpecifier node, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInvokeAction(string, EditContextReference, Guid, NodeSpecifier, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                // The caller's invokeId serves as the transaction id, so CancelInvokeAction sends
                // that same Guid. Reusing an invokeId while one is pending depends on how the base
                // stores transactions.
                asyncResult = GetServiceReference().BeginInvokeAction(_SessionId, instanceId, editContext, invokeId, node, result => { AddTransaction(invokeId, result); callback?.Invoke(result); }, asyncState);
                // Together with the wrapper above, this records the invokeId against both the
                // returned result and the one handed to the callback.
                AddTransaction(invokeId, asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInvokeAction {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInvokeAction {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInvokeAction {ex}");
                throw new Exception(ex.Message, ex);
            }
            // Pass this result to EndInvokeAction to get the DataValue, or to CancelInvokeAction
            // while the action is still pending.
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginRead(string, EditContextReference, uDTMList<ReadSpecifier>, bool, uint, AsyncCallback, object)'
        /// <summary>
        /// attributesToRead, returnInnerErrorInfo and maxAge reach the service unchanged. maxAge is
        /// not validated here; a service fault about it surfaces from EndRead, which converts
        /// FdiMaxAgeInvalidException faults.
        /// </summary>
        public IAsyncResult BeginRead(string instanceId, EditContextReference editContext, uDTMList<ReadSpecifier> attributesToRead, bool returnInnerErrorInfo, uint maxAge, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginRead(string, EditContextReference, uDTMList<ReadSpecifier>, bool, uint, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                // A new Guid for each read, so two reads with identical arguments still get
                // distinct transaction ids.
                var transaction = Guid.NewGuid();
                // As with Browse, the read is tagged with a fresh Guid, which CancelRead and
                // EndRead look up from the async result.
                asyncResult = GetServiceReference().BeginRead(_SessionId, instanceId, editContext, attributesToRead, returnInnerErrorInfo, maxAge, transaction, result => { AddTransaction(transaction, result); callback?.Invoke(result); }, asyncState);
                // Recorded against the returned result only after the service has accepted the
                // call.
                AddTransaction(transaction, asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginRead {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginRead {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginRead {ex}");
                throw new Exception(ex.Message, ex);
            }
            // The same result must go to EndRead, which drops the transaction before collecting
            // the values.
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginSubscribe(string, SubscriptionId, uDTMList<MonitoredItemSpecifier>, bool, AsyncCallback, object)'
        /// <summary>
        /// No transaction is recorded here; the result is meant for EndSubscribe. The monitored
        /// items list is forwarded as given.
        /// </summary>
        public IAsyncResult BeginSubscribe(string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemSpecifier> monitoredItemsToAdd, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginSubscribe(string, SubscriptionId, uDTMList<MonitoredItemSpecifier>, bool, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginSubscribe(_SessionId, instanceId, subscriptionId, monitoredItemsToAdd, returnInnerErrorInfo, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginSubscribe {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginSubscribe {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginSubscribe {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginUnsubscribe(string, SubscriptionId, uDTMList<MonitoredItemId>, AsyncCallback, object)'
        /// <summary>
        /// A pass-through for the unsubscribe request. The monitored item ids go to the service as
        /// given, and the outcome comes from EndUnsubscribe.
        /// </summary>
        public IAsyncResult BeginUnsubscribe(string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemId> monitoredItemIds, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginUnsubscribe(string, SubscriptionId, uDTMList<MonitoredItemId>, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginUnsubscribe(_SessionId, instanceId, subscriptionId, monitoredItemIds, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginUnsubscribe {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginUnsubscribe {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginUnsubscribe {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginWrite(string, EditContextReference, uDTMList<WriteSpecifier>, bool, AsyncCallback, object)'
        /// <summary>
        /// Writes are tracked like reads: a fresh Guid is sent with the request and recorded twice,
        /// once in the completion wrapper and once after the call returns.
        /// </summary>
        public IAsyncResult BeginWrite(string instanceId, EditContextReference editContext, uDTMList<WriteSpecifier> variablesToWrite, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginWrite(string, EditContextReference, uDTMList<WriteSpecifier>, bool, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                var transaction = Guid.NewGuid();
                // As with Browse, the write is tagged with a fresh Guid, which CancelWrite and
                // EndWrite look up from the async result.
                asyncResult = GetServiceReference().BeginWrite(_SessionId, instanceId, editContext, variablesToWrite, returnInnerErrorInfo, transaction, result => { AddTransaction(transaction, result); callback?.Invoke(result); }, asyncState);
                AddTransaction(transaction, asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginWrite {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginWrite {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginWrite {ex}");
                throw new Exception(ex.Message, ex);
            }
            // Pass this result to EndWrite for the WriteResult list, or to CancelWrite before
            // EndWrite runs.
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCreateEditContext(string, EditContextReference, AsyncCallback, object)'
        /// <summary>
        /// Opens an edit context below parentEditContext. EndCreateEditContext returns an
        /// EditContextReference, the type that Browse, Read, Write, Commit and Close take as their
        /// edit context.
        /// </summary>
        public IAsyncResult BeginCreateEditContext(string instanceId, EditContextReference parentEditContext, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCreateEditContext(string, EditContextReference, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginCreateEditContext(_SessionId, instanceId, parentEditContext, callback, asyncState);

            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCreateEditContext {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCreateEditContext {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCreateEditContext {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCloseEditContext(string, EditContextReference, AsyncCallback, object)'
        /// <summary>
        /// A pass-through. Closing is not tied to any recorded transaction, and its outcome or
        /// fault comes from EndCloseEditContext.
        /// </summary>
        public IAsyncResult BeginCloseEditContext(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCloseEditContext(string, EditContextReference, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginCloseEditContext(_SessionId, instanceId, editContext, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCloseEditContext {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCloseEditContext {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCloseEditContext {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginUpload(string, EditContextReference, AsyncCallback, object)'
        /// <summary>
        /// Unlike Browse, the caller's callback goes to the service directly. The transaction is
        /// therefore recorded only once, after the call returns, and not again on completion.
        /// </summary>
        public IAsyncResult BeginUpload(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginUpload(string, EditContextReference, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                asyncResult = GetServiceReference().BeginUpload(_SessionId, instanceId, editContext, callback, asyncState);
                // The instance id is used as the transaction key, so it must be a Guid string. The
                // Guid constructor throws FormatException otherwise, after the upload has already
                // been started, and none of the catches below handle it.
                AddTransaction(new Guid(instanceId), asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginUpload {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginUpload {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginUpload {ex}");
                throw new Exception(ex.Message, ex);
            }
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginDownload(string, EditContextReference, AsyncCallback, object)'
        /// <summary>
        /// Mirrors BeginUpload: the callback passes through untouched, and the transaction key is
        /// derived from instanceId.
        /// </summary>
        public IAsyncResult BeginDownload(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginDownload(string, EditContextReference, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                asyncResult = GetServiceReference().BeginDownload(_SessionId, instanceId, editContext, callback, asyncState);
                // As in BeginUpload, the instance id must parse as a Guid. Upload and download for
                // one instance share the same key.
                AddTransaction(new Guid(instanceId), asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginDownload {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginDownload {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginDownload {ex}");
                throw new Exception(ex.Message, ex);
            }
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInvalidateDeviceParameters(string, AsyncCallback, object)'
        /// <summary>
        /// A pass-through with no transaction; only the session and instanceId go to the service.
        /// </summary>
        public IAsyncResult BeginInvalidateDeviceParameters(string instanceId, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInvalidateDeviceParameters(string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginInvalidateDeviceParameters(_SessionId, instanceId, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInvalidateDeviceParameters {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInvalidateDeviceParameters {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInvalidateDeviceParameters {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCommitEditContext(string, EditContextReference, bool, AsyncCallback, object)'
        /// <summary>
        /// applyChanges is forwarded as is; the CommitResult from EndCommitEditContext reports the
        /// outcome.
        /// </summary>
        public IAsyncResult BeginCommitEditContext(string instanceId, EditContextReference editContext, bool applyChanges, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginCommitEditContext(string, EditContextReference, bool, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginCommitEditContext(_SessionId, instanceId, editContext, applyChanges, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCommitEditContext {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCommitEditContext {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginCommitEditContext {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetListOfTemplates(string, AsyncCallback, object)'
        /// <summary>
        /// Starts the template list request. The templates themselves come back from
        /// EndGetListOfTemplates as an IEnumerable.
        /// </summary>
        public IAsyncResult BeginGetListOfTemplates(string instanceId, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetListOfTemplates(string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginGetListOfTemplates(_SessionId, instanceId, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginGetListOfTemplates {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginGetListOfTemplates {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginGetListOfTemplates {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginApplyValuesOfTemplate(string, string, AsyncCallback, object)'
        /// <summary>
        /// templateName is sent unchanged and is not checked here against the list from
        /// BeginGetListOfTemplates.
        /// </summary>
        public IAsyncResult BeginApplyValuesOfTemplate(string instanceId, string templateName, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginApplyValuesOfTemplate(string, string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginApplyValuesOfTemplate(_SessionId, instanceId, templateName, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginApplyValuesOfTemplate {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginApplyValuesOfTemplate {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginApplyValuesOfTemplate {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelBrowse(string, IAsyncResult)'
        /// <summary>
        /// There is no InvalidSessionException clause here. Such a fault would fall into the
        /// general FaultException clause and come out as Exception.
        /// </summary>
        public void CancelBrowse(string instanceId, IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelBrowse(string, IAsyncResult)'
        {
            try
            {
                // The id comes from the async result returned by BeginBrowse. Results from other
                // Begin calls that were never registered depend on the base class's lookup
                // behaviour.
                Guid transactionId = GetTransactionId(asyncResult);
                // Cancel calls send only the instance id and transaction id, without the session
                // id.
                GetServiceReference().CancelBrowse(instanceId, transactionId);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelBrowse {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelBrowse {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelInvokeAction(string, IAsyncResult)'
        /// <summary>
        /// The Guid found for this result is the invokeId the caller gave to BeginInvokeAction,
        /// provided EndInvokeAction has not already dropped it.
        /// </summary>
        public void CancelInvokeAction(string instanceId, IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelInvokeAction(string, IAsyncResult)'
        {
            try
            {
                Guid transactionId = GetTransactionId(asyncResult);
                GetServiceReference().CancelInvokeAction(instanceId, transactionId);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelInvokeAction {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelInvokeAction {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelRead(string, IAsyncResult)'
        /// <summary>
        /// Looks up the Guid that BeginRead recorded for this result. Call it before EndRead, which
        /// removes that transaction.
        /// </summary>
        public void CancelRead(string instanceId, IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelRead(string, IAsyncResult)'
        {
            try
            {
                var transactionId = GetTransactionId(asyncResult);
                GetServiceReference().CancelRead(instanceId, transactionId);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelRead {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelRead {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelWrite(string, IAsyncResult)'
        /// <summary>
        /// The same as CancelRead but for BeginWrite results. Call it before EndWrite removes the
        /// transaction.
        /// </summary>
        public void CancelWrite(string instanceId, IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.CancelWrite(string, IAsyncResult)'
        {
            try
            {
                Guid transactionId = GetTransactionId(asyncResult);
                GetServiceReference().CancelWrite(instanceId, transactionId);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelWrite {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.CancelWrite {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndBrowse(IAsyncResult)'
        /// <summary>
        /// The End methods share one shape. Typed faults are unwrapped into local exceptions built
        /// from ex.Detail, and anything else is logged and rethrown unchanged through the final
        /// Exception clause.
        /// </summary>
        public uDTMList<BrowseResult> EndBrowse(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndBrowse(IAsyncResult)'
        {
            // Assigned only if the service call returns. Every catch throws, so a failed call
            // never leaves here with null.
            uDTMList<BrowseResult> result = null;
            try
            {
                // The transaction is dropped before EndBrowse runs, so it is gone even if
                // EndBrowse throws.
                Guid id = GetTransactionId(asyncResult);
                RemoveTransaction(id);
                result = GetServiceReference().EndBrowse(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndBrowse {ex}");
                // Detail carries the server exception. Its message and the detail itself are
                // wrapped in a local exception of the same type.
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiInvalidNodeException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndBrowse {ex}");
                throw new FdiInvalidNodeException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndBrowse {ex}");
                // FdiException is caught after its more specific faults; catches are tried in
                // order.
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndBrowse {ex}");
                // A bare throw keeps the original exception and stack, so channel errors reach the
                // caller in their own type.
                throw;
            }
            return result;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCreateSubscription(IAsyncResult)'
        /// <summary>
        /// No transaction is involved. The SubscriptionData comes straight from the service, and
        /// only max-age, unexpected-error and general FDI faults are converted.
        /// </summary>
        public SubscriptionData EndCreateSubscription(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCreateSubscription(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndCreateSubscription(asyncResult);
            }
            catch (FaultException<FdiMaxAgeInvalidException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateSubscription {ex}");
                throw new FdiMaxAgeInvalidException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateSubscription {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateSubscription {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateSubscription {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndDeleteSubscription(IAsyncResult)'
        /// <summary>
        /// The invalid subscription id fault keeps its own local type, so callers can tell it apart
        /// from other FDI errors.
        /// </summary>
        public void EndDeleteSubscription(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndDeleteSubscription(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndDeleteSubscription(asyncResult);
            }
            catch (FaultException<FdiInvalidSubscriptionIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDeleteSubscription {ex}");
                throw new FdiInvalidSubscriptionIdException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDeleteSubscription {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDeleteSubscription {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDeleteSubscription {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInvokeAction(IAsyncResult)'
        /// <summary>
        /// There is no final Exception clause here, so non-fault errors leave without being logged.
        /// </summary>
        public DataValue EndInvokeAction(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInvokeAction(IAsyncResult)'
        {
            DataValue result;
            try
            {
                // Dropped before the end call, as in EndBrowse. After this, CancelInvokeAction
                // cannot find the id.
                Guid id = GetTransactionId(asyncResult);
                RemoveTransaction(id);
                result = GetServiceReference().EndInvokeAction(asyncResult);
            }
            catch (FaultException<FdiAlreadyLockedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInvokeAction {ex}");
                throw new FdiAlreadyLockedException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInvokeAction {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInvokeAction {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<Exception> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInvokeAction {ex}");
                // Only ex.Message is kept; the fault is not attached as inner exception.
                throw new Exception(ex.Message);
            }
            return result;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndRead(IAsyncResult)'
        /// <summary>
        /// Six typed faults are converted, each from ex.Detail, before the final clause logs and
        /// rethrows the rest.
        /// </summary>
        public uDTMList<ReadResult> EndRead(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndRead(IAsyncResult)'
        {
            uDTMList<ReadResult> result;
            try
            {
                // The lookup and the removal both happen before the service's EndRead, so a read
                // that ends in a fault still releases its transaction.
                Guid id = GetTransactionId(asyncResult);
                RemoveTransaction(id);
                result = GetServiceReference().EndRead(asyncResult);
            }
            catch (FaultException<FdiNothingToDoException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndRead {ex}");
                throw new FdiNothingToDoException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiMaxAgeInvalidException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndRead {ex}");
                throw new FdiMaxAgeInvalidException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiNotSupportedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndRead {ex}");
                throw new FdiNotSupportedException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiTooManyOperationsException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndRead {ex}");
                throw new FdiTooManyOperationsException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndRead {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndRead {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndRead {ex}");
                throw;
            }
            return result;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndSubscribe(IAsyncResult)'
        /// <summary>
        /// Six fault types are converted, with FdiException last, and any other exception is logged
        /// and rethrown unchanged.
        /// </summary>
        public uDTMList<SubscribeResult> EndSubscribe(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndSubscribe(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndSubscribe(asyncResult);
            }
            catch (FaultException<FdiInvalidSubscriptionIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSubscribe {ex}");
                // Unlike most End methods, EndSubscribe wraps the fault itself rather than
                // ex.Detail, so the inner exception is the FaultException.
                throw new FdiInvalidSubscriptionIdException(ex.Message, ex);
            }
            catch (FaultException<FdiTooManySubscriptionsException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSubscribe {ex}");
                throw new FdiTooManySubscriptionsException(ex.Message, ex);
            }
            catch (FaultException<FdiInvalidNodeException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSubscribe {ex}");
                throw new FdiInvalidNodeException(ex.Message, ex);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSubscribe {ex}");
                throw new FdiUnexpectedErrorException(ex.Message, ex);
            }
            catch (FaultException<FdiNothingToDoException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSubscribe {ex}");
                throw new FdiNothingToDoException(ex.Message, ex);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSubscribe {ex}");
                throw new FdiException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSubscribe {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndUnsubscribe(IAsyncResult)'
        /// <summary>
        /// Mixes two styles. The invalid subscription id fault is rebuilt from its detail, while
        /// the others wrap the FaultException and take its message.
        /// </summary>
        public uDTMList<UnsubscribeResult> EndUnsubscribe(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndUnsubscribe(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndUnsubscribe(asyncResult);
            }
            catch (FaultException<FdiInvalidSubscriptionIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUnsubscribe {ex}");
                throw new FdiInvalidSubscriptionIdException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiInvalidNodeException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUnsubscribe {ex}");
                throw new FdiInvalidNodeException(ex.Message, ex);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUnsubscribe {ex}");
                throw new FdiUnexpectedErrorException(ex.Message, ex);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUnsubscribe {ex}");
                throw new FdiException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUnsubscribe {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndWrite(IAsyncResult)'
        /// <summary>
        /// EndWrite also converts both lock-related faults, FdiAlreadyLockedException and
        /// FdiLockRequiredException, so each keeps its own local type.
        /// </summary>
        public uDTMList<WriteResult> EndWrite(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndWrite(IAsyncResult)'
        {
            uDTMList<WriteResult> result;
            try
            {
                Guid id = GetTransactionId(asyncResult);
                RemoveTransaction(id);
                result = GetServiceReference().EndWrite(asyncResult);
            }
            catch (FaultException<FdiNothingToDoException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndWrite {ex}");
                throw new FdiNothingToDoException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiTooManyOperationsException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndWrite {ex}");
                throw new FdiTooManyOperationsException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiAlreadyLockedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndWrite {ex}");
                throw new FdiAlreadyLockedException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiLockRequiredException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndWrite {ex}");
                throw new FdiLockRequiredException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndWrite {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndWrite {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndWrite {ex}");
                throw;
            }
            return result;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCreateEditContext(IAsyncResult)'
        /// <summary>
        /// Returns the reference that later Browse, Read, Write, Commit and Close calls take as
        /// their edit context.
        /// </summary>
        public EditContextReference EndCreateEditContext(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCreateEditContext(IAsyncResult)'
        {
            try
            {
                // EnableCommunicationException is listed after FdiException, so it is reached only
                // if it does not derive from FdiException.
                return GetServiceReference().EndCreateEditContext(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateEditContext {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message,ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateEditContext {ex}");
                throw new FdiException(ex.Detail.Message,ex.Detail);
            }
            catch (FaultException<EnableCommunicationException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateEditContext {ex}");
                throw new EnableCommunicationException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCreateEditContext {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCommitEditContext(IAsyncResult)'
        /// <summary>
        /// The CommitResult is returned as the service gives it; only unexpected-error and general
        /// FDI faults are converted.
        /// </summary>
        public CommitResult EndCommitEditContext(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCommitEditContext(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndCommitEditContext(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCommitEditContext {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCommitEditContext {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCommitEditContext {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCloseEditContext(IAsyncResult)'
        /// <summary>
        /// There is no return value; success is simply the absence of an exception.
        /// </summary>
        public void EndCloseEditContext(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndCloseEditContext(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndCloseEditContext(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCloseEditContext {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCloseEditContext {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndCloseEditContext {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndUpload(IAsyncResult)'
        /// <summary>
        /// The UploadResult comes straight from the service. Unexpected-error and general FDI
        /// faults are rebuilt from their details.
        /// </summary>
        public UploadResult EndUpload(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndUpload(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndUpload(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUpload {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUpload {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUpload {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndDownload(IAsyncResult)'
        /// <summary>
        /// Mirrors EndUpload for downloads, with the same two fault conversions and the same
        /// catch-all rethrow.
        /// </summary>
        public DownloadResult EndDownload(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndDownload(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndDownload(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDownload {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDownload {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDownload {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetListOfTemplates(IAsyncResult)'
        /// <summary>
        /// The IEnumerable is returned as the proxy gives it, without a copy, so the caller does
        /// the enumerating.
        /// </summary>
        public IEnumerable<Template> EndGetListOfTemplates(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetListOfTemplates(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndGetListOfTemplates(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetListOfTemplates {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetListOfTemplates {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetListOfTemplates {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndApplyValuesOfTemplate(IAsyncResult)'
        /// <summary>
        /// Success means no exception. The service's own faults arrive as
        /// FdiUnexpectedErrorException or FdiException.
        /// </summary>
        public void EndApplyValuesOfTemplate(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndApplyValuesOfTemplate(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndApplyValuesOfTemplate(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndApplyValuesOfTemplate {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndApplyValuesOfTemplate {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndApplyValuesOfTemplate {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInvalidateDeviceParameters(IAsyncResult)'
        /// <summary>
        /// Completes BeginInvalidateDeviceParameters. Nothing is returned, and no local state
        /// changes.
        /// </summary>
        public void EndInvalidateDeviceParameters(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInvalidateDeviceParameters(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndInvalidateDeviceParameters(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInvalidateDeviceParameters {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInvalidateDeviceParameters {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInvalidateDeviceParameters {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.SendActionResponse(string, Guid, ActionResponseInfo)'
        /// <summary>
        /// The session id is added here; transactionId and response go to the service unchanged.
        /// </summary>
        public void SendActionResponse(string instanceId, Guid transactionId, ActionResponseInfo response)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.SendActionResponse(string, Guid, ActionResponseInfo)'
        {
            try
            {
                // Errors are logged and swallowed, so the caller gets no sign that the response
                // was not delivered.
                GetServiceReference().SendActionResponse(_SessionId, instanceId, transactionId, response);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.SendActionResponse {ex}");
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.SendUpDownloadDialogResponse(string, Guid, DialogResponse)'
        /// <summary>
        /// Any exception is absorbed after logging, including a failure to build the proxy.
        /// </summary>
        public void SendUpDownloadDialogResponse(string instanceId, System.Guid transactionId, DialogResponse response)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.SendUpDownloadDialogResponse(string, Guid, DialogResponse)'
        {
            try
            {
                // Errors are logged and swallowed; the dialog response may be lost without notice.
                GetServiceReference().SendUpDownloadDialogResponse(_SessionId, instanceId, transactionId, response);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.SendUpDownloadDialogResponse {ex}");
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetParameters(string, EditContextReference, ParameterFilter, AsyncCallback, object)'
        /// <summary>
        /// The filter goes to the service unchanged. The result is meant for EndGetParameter, the
        /// singular-named counterpart.
        /// </summary>
        public IAsyncResult BeginGetParameters(string instanceId, EditContextReference editContext, ParameterFilter paramFilter, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetParameters(string, EditContextReference, ParameterFilter, AsyncCallback, object)'
        {
            try
            {
                // The service method name differs from this one (BeginGetParameter). All
                // exceptions are logged and rethrown unchanged.
                return GetServiceReference().BeginGetParameter(_SessionId, instanceId, editContext, paramFilter, callback, asyncState);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginGetParameters {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetParameter(IAsyncResult)'
        /// <summary>
        /// The singular name matches the service method; this completes BeginGetParameters.
        /// </summary>
        public IEnumerable<FdiParameter> EndGetParameter(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetParameter(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndGetParameter(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetParameter {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetParameter {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetParameter {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginSetParameter(string, IEnumerable<FdiParameter>, AsyncCallback, object)'
        /// <summary>
        /// Parameters are sent as given. The returned result goes to EndSetParameter, and errors
        /// are rethrown without conversion.
        /// </summary>
        public IAsyncResult BeginSetParameter(string instanceId, IEnumerable<FdiParameter> parameters, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginSetParameter(string, IEnumerable<FdiParameter>, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginSetParameter(_SessionId, instanceId, parameters, callback, asyncState);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginSetParameter {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndSetParameter(IAsyncResult)'
        /// <summary>
        /// Returns the SetParameterResult sequence from the service; typed faults are rebuilt from
        /// their details.
        /// </summary>
        public IEnumerable<SetParameterResult> EndSetParameter(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndSetParameter(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndSetParameter(asyncResult);
            }
            catch (FaultException<FdiUnexpectedErrorException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSetParameter {ex}");
                throw new FdiUnexpectedErrorException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSetParameter {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndSetParameter {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.Cancel(string, IAsyncResult)'
        /// <summary>
        /// Takes a result from any Begin call that records a transaction: Browse, InvokeAction,
        /// Read, Write, Upload and Download.
        /// </summary>
        public void Cancel(string instanceId, IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.Cancel(string, IAsyncResult)'
        {
            try
            {
                // No session id or specific operation type is sent, only the instance and the
                // looked-up Guid.
                Guid transactionId = GetTransactionId(asyncResult);
                // Uses the id recorded by whichever Begin call produced the async result.
                GetServiceReference().Cancel(instanceId, transactionId);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.Cancel {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.Cancel {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginAbortEditMode(string, NodeSpecifier, AsyncCallback, object)'
        /// <summary>
        /// The edit-mode and lock Begin methods follow BeginBrowse's fault handling but record no
        /// transaction.
        /// </summary>
        public IAsyncResult BeginAbortEditMode(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginAbortEditMode(string, NodeSpecifier, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginAbortEditMode(_SessionId, instanceId, node, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginAbortEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginAbortEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginAbortEditMode {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginEnterEditMode(string, NodeSpecifier, string, AsyncCallback, object)'
        /// <summary>
        /// context is sent as given alongside the node. EndEnterEditMode reports the outcome by
        /// returning or throwing.
        /// </summary>
        public IAsyncResult BeginEnterEditMode(string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginEnterEditMode(string, NodeSpecifier, string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginEnterEditMode(_SessionId, instanceId, node, context, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginEnterEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginEnterEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginEnterEditMode {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginExitEditMode(string, NodeSpecifier, AsyncCallback, object)'
        /// <summary>
        /// A pass-through; pair the result with EndExitEditMode.
        /// </summary>
        public IAsyncResult BeginExitEditMode(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginExitEditMode(string, NodeSpecifier, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginExitEditMode(_SessionId, instanceId, node, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginExitEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginExitEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginExitEditMode {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginExitLock(string, NodeSpecifier, AsyncCallback, object)'
        /// <summary>
        /// A pass-through. EndExitLock reports the outcome and converts FdiInvalidStateException
        /// faults.
        /// </summary>
        public IAsyncResult BeginExitLock(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginExitLock(string, NodeSpecifier, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginExitLock(_SessionId, instanceId, node, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginExitLock {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginExitLock {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginExitLock {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInitLock(string, NodeSpecifier, string, AsyncCallback, object)'
        /// <summary>
        /// node and context are forwarded unchanged. EndInitLock turns an already-locked fault into
        /// FdiAlreadyLockedException.
        /// </summary>
        public IAsyncResult BeginInitLock(string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInitLock(string, NodeSpecifier, string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginInitLock(_SessionId, instanceId, node, context, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInitLock {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message, ex);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInitLock {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInitLock {ex}");
                throw new Exception(ex.Message, ex);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndAbortEditMode(IAsyncResult)'
        /// <summary>
        /// There is no FdiException clause here, so other typed faults go to the final clause and
        /// are rethrown unchanged.
        /// </summary>
        public void EndAbortEditMode(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndAbortEditMode(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndAbortEditMode(asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndAbortEditMode {ex}");
                // The wrapped exception carries the server detail as inner exception.
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndAbortEditMode {ex}");
                // A host fault becomes a plain Exception here, while EndExitEditMode and
                // EndInitLock keep the uFdiDtmHostException type.
                throw new Exception(ex.Message, ex);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndAbortEditMode {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndEnterEditMode(IAsyncResult)'
        /// <summary>
        /// Handled the same way as EndAbortEditMode: session faults keep their detail, and host
        /// faults become Exception.
        /// </summary>
        public void EndEnterEditMode(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndEnterEditMode(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndEnterEditMode(asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndEnterEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndEnterEditMode {ex}");
                throw new Exception(ex.Message, ex);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndEnterEditMode {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndExitEditMode(IAsyncResult)'
        /// <summary>
        /// Unlike EndAbortEditMode, a host fault stays a uFdiDtmHostException, with the
        /// FaultException as inner exception.
        /// </summary>
        public void EndExitEditMode(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndExitEditMode(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndExitEditMode(asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitEditMode {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitEditMode {ex}");
                throw new uFdiDtmHostException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitEditMode {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndExitLock(IAsyncResult)'
        /// <summary>
        /// The invalid-state clause comes first and the session and host clauses follow; the host
        /// fault becomes a plain Exception.
        /// </summary>
        public void EndExitLock(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndExitLock(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndExitLock(asyncResult);
            }
            catch (FaultException<FdiInvalidStateException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitLock {ex}");
                throw new FdiInvalidStateException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitLock {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitLock {ex}");
                throw new Exception(ex.Message, ex);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitLock {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInitLock(IAsyncResult)'
        /// <summary>
        /// Five typed fault kinds are converted before the catch-all, which logs and rethrows
        /// anything else.
        /// </summary>
        public void EndInitLock(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInitLock(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndInitLock(asyncResult);
            }
            catch (FaultException<FdiInvalidStateException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitLock {ex}");
                throw new FdiInvalidStateException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiAlreadyLockedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitLock {ex}");
                throw new FdiAlreadyLockedException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitLock {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiNotSupportedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitLock {ex}");
                // The inner exception is the FaultException, not its detail.
                throw new FdiNotSupportedException(ex.Detail.Message, ex);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitLock {ex}");
                throw new uFdiDtmHostException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitLock {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.GetCatalogs(string)'
        /// <summary>
        /// There is no final catch here, so exceptions that are not FaultExceptions leave without
        /// being logged.
        /// </summary>
        public IEnumerable<CatalogItem> GetCatalogs(string pkgRepositoryPath)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.GetCatalogs(string)'
        {
            IEnumerable<CatalogItem> result;
            try
            {
                // The async service call is made synchronous: the caller's thread blocks until it
                // finishes. No callback or state is passed.
                var asyncResult = GetServiceReference().BeginGetCatalogs(_SessionId, pkgRepositoryPath, null, null);
                // The wait has no timeout, so a call that never completes holds this thread
                // indefinitely.
                asyncResult.AsyncWaitHandle.WaitOne();
                // GetServiceReference is called again here. If the proxy was rebuilt between the
                // two calls, the End call goes to a different channel from the Begin.
                result = GetServiceReference().EndGetCatalogs(asyncResult);

            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.GetCatalogs {ex}");
                // Only the message is kept; the fault is not attached as inner exception.
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.GetCatalogs {ex}");
                throw new Exception(ex.Message);
            }
            // result is assigned on the only path that reaches here, because every catch throws.
            return result;
        }


#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.GetCatalog(string, string)'
        /// <summary>
        /// A direct synchronous service call. The session id is added, and the CatalogItem is
        /// returned as received.
        /// </summary>
        public CatalogItem GetCatalog(string packageId, string pkgRepositoryPath)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.GetCatalog(string, string)'
        {
            try
            {
                return GetServiceReference().GetCatalog(_SessionId, packageId, pkgRepositoryPath);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.GetCatalog {ex}");
                // Only the message is carried over, with no inner exception.
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.GetCatalog {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.GetCatalog {ex}");
                // Other faults are rethrown as a new FaultException that holds only the message.
                throw new FaultException(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetUipPackageStream(Guid, string, string, AsyncCallback, object)'
        /// <summary>
        /// The public name ends in PackageStream while the service method is BeginGetUipStream.
        /// uuid, packageId and the path go through unchanged.
        /// </summary>
        public IAsyncResult BeginGetUipPackageStream(Guid uuid, string packageId, string pkgRepositoryPath, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetUipPackageStream(Guid, string, string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginGetUipStream(_SessionId, uuid, packageId, pkgRepositoryPath, callback, asyncState);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginGetUipPackageStream {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Message);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginGetUipPackageStream {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginGetUipPackageStream {ex}");
                throw new FaultException(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetUipPackageStream(IAsyncResult)'
        /// <summary>
        /// Completes BeginGetUipPackageStream. Instance-id faults keep their type, and other faults
        /// keep only the message.
        /// </summary>
        public UipDownloadResult EndGetUipPackageStream(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetUipPackageStream(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndGetUipStream(asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetUipPackageStream {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Message);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndGetUipPackageStream {ex}");
                throw new FaultException(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.IntroduceCustomUipPackage(string, out string)'
        /// <summary>
        /// The out parameter is filled by the service call on success and by the catch on failure,
        /// so it is assigned on both paths as C# requires.
        /// </summary>
        public Guid IntroduceCustomUipPackage(string uipPackageFile, out string errorMessage)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.IntroduceCustomUipPackage(string, out string)'
        {
            // On any failure Guid.Empty is returned and errorMessage holds the exception text, so
            // callers must check for Guid.Empty rather than catch.
            var uuid = Guid.Empty;
            try
            {
                // The session id is not passed here, unlike most service calls.
                uuid = GetServiceReference().IntroduceCustomUipPackage(uipPackageFile, out errorMessage);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.IntroduceCustomUipPackage {ex}");
                // The exception text becomes the error message, so errorMessage is always assigned
                // on this path.
                errorMessage = ex.Message;
            }
            // Guid.Empty on failure; otherwise whatever Guid the service returned.
            return uuid;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginEnableCommunication(string, AsyncCallback, object)'
        /// <summary>
        /// Only FaultException is caught, and other exceptions leave unlogged.
        /// </summary>
        public IAsyncResult BeginEnableCommunication(string instanceId, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginEnableCommunication(string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginEnableCommunication(_SessionId, instanceId, callback, asyncState);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginEnableCommunication {ex}");
                // The fault is not kept as inner exception, so its detail and stack are not passed
                // to the caller.
                throw new Exception(ex.Message);
            }
        }



#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndEnbleCommunication(IAsyncResult)'
        /// <summary>
        /// The public name is spelled EndEnbleCommunication while the service call is
        /// EndEnableCommunication; callers must use this spelling.
        /// </summary>
        public bool EndEnbleCommunication(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndEnbleCommunication(IAsyncResult)'
        {
            // The bool from the service is returned as is; no local state changes.
            try
            {
                return GetServiceReference().EndEnableCommunication(asyncResult);
            }
            catch (FaultException<EnableCommunicationException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndEnbleCommunication {ex}");
                throw new EnableCommunicationException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<Exception> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndEnbleCommunication {ex}");
                // ex.Detail becomes the inner exception, so the server's exception object stays
                // reachable from the caller.
                throw new Exception(ex.Detail.Message, ex.Detail);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginDisableCommunication(string, DisableReason, AsyncCallback, object)'
        /// <summary>
        /// disableReason is forwarded unchanged. Faults lose their type and keep only the message.
        /// </summary>
        public IAsyncResult BeginDisableCommunication(string instanceId, DisableReason disableReason, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginDisableCommunication(string, DisableReason, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginDisableCommunication(_SessionId, instanceId, disableReason, callback, asyncState);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginDisableCommunication {ex}");
                throw new Exception(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndDisableCommunication(IAsyncResult)'
        /// <summary>
        /// Any FaultException becomes Exception with the message only; the bool result is returned
        /// as the service gives it.
        /// </summary>
        public bool EndDisableCommunication(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndDisableCommunication(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndDisableCommunication(asyncResult);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndDisableCommunication {ex}");
                throw new Exception(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginValidateDeviceType(string, AsyncCallback, object)'
        /// <summary>
        /// A pass-through with the same message-only fault conversion as BeginDisableCommunication.
        /// </summary>
        public IAsyncResult BeginValidateDeviceType(string instanceId, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginValidateDeviceType(string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginValidateDeviceType(_SessionId, instanceId, callback, asyncState);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginValidateDeviceType {ex}");
                throw new Exception(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndValidateDeviceType(IAsyncResult)'
        /// <summary>
        /// The string result is returned unchanged. Instance-id and FDI faults keep their detail as
        /// inner exception, while other faults keep only the message.
        /// </summary>
        public string EndValidateDeviceType(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndValidateDeviceType(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndValidateDeviceType(asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndValidateDeviceType {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndValidateDeviceType {ex}");
                throw new FdiException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndValidateDeviceType {ex}");
                throw new Exception(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginExitDirectAccess(string, bool, AsyncCallback, object)'
        public IAsyncResult BeginExitDirectAccess(string instanceId, bool invalidateCache, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginExitDirectAccess(string, bool, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                // Failures are logged and null is returned instead of throwing. Callers must check
                // for null before calling EndExitDirectAccess.
                asyncResult = GetServiceReference().BeginExitDirectAccess(_SessionId, instanceId, invalidateCache, callback, asyncState);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginExitDirectAccess {ex}");
            }
            // A null here means the request was never started, not that it finished.
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInitDirectAccess(string, string, AsyncCallback, object)'
        public IAsyncResult BeginInitDirectAccess(string instanceId, string context, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginInitDirectAccess(string, string, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                // Returns null on any failure, as in BeginExitDirectAccess.
                asyncResult = GetServiceReference().BeginInitDirectAccess(_SessionId, instanceId, context, callback, asyncState);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginInitDirectAccess {ex}");
            }
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginTransfer(string, string, AsyncCallback, object)'
        public IAsyncResult BeginTransfer(string instanceId, string sendData, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginTransfer(string, string, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                // Returns null on any failure. The data string goes to the service unchanged.
                asyncResult = GetServiceReference().BeginTransfer(_SessionId, instanceId, sendData, callback, asyncState);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginTransfer {ex}");
            }
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndExitDirectAccess(IAsyncResult)'
        /// <summary>
        /// The direct-access End methods convert six typed faults from their details and turn any
        /// other FaultException into Exception with only the message.
        /// </summary>
        public void EndExitDirectAccess(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndExitDirectAccess(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndExitDirectAccess(asyncResult);
            }
            catch (FaultException<FdiAlreadyLockedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitDirectAccess {ex}");
                throw new FdiAlreadyLockedException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiInvalidStateException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitDirectAccess {ex}");
                throw new FdiInvalidStateException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitDirectAccess {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitDirectAccess {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitDirectAccess {ex}");
                throw new uFdiDtmHostException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiLockRequiredException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitDirectAccess {ex}");
                throw new FdiLockRequiredException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndExitDirectAccess {ex}");
                // The fault's type and detail are not carried into the new Exception.
                throw new Exception(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInitDirectAccess(IAsyncResult)'
        /// <summary>
        /// The same six fault conversions as EndExitDirectAccess. A call with no fault returns
        /// nothing.
        /// </summary>
        public void EndInitDirectAccess(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndInitDirectAccess(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndInitDirectAccess(asyncResult);
            }
            catch (FaultException<FdiAlreadyLockedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitDirectAccess {ex}");
                throw new FdiAlreadyLockedException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitDirectAccess {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitDirectAccess {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitDirectAccess {ex}");
                throw new uFdiDtmHostException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiInvalidStateException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitDirectAccess {ex}");
                throw new FdiInvalidStateException(ex.Detail.Message,ex.Detail);
            }
            catch (FaultException<FdiLockRequiredException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitDirectAccess {ex}");
                throw new FdiLockRequiredException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndInitDirectAccess {ex}");
                throw new Exception(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndTransfer(IAsyncResult)'
        /// <summary>
        /// Returns the service's reply string unchanged. Six typed faults are rebuilt before the
        /// general FaultException clause.
        /// </summary>
        public string EndTransfer(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndTransfer(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndTransfer(asyncResult);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndTransfer {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidInstanceIdException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiLockRequiredException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndTransfer {ex}");
                throw new FdiLockRequiredException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<ArgumentNullException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndTransfer {ex}");
                // The server message becomes the ArgumentNullException paramName argument, with
                // the detail as inner exception.
                throw new ArgumentNullException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtm.DataContracts.Exceptions.InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndTransfer {ex}");
                throw new uFdiDtm.DataContracts.Exceptions.InvalidSessionException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<FdiInvalidStateException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndTransfer {ex}");
                throw new FdiInvalidStateException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<uFdiDtmHostException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndTransfer {ex}");
                throw new uFdiDtmHostException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndTransfer {ex}");
                throw new Exception(ex.Message);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginLoadPackageInstance(LoadPackageInfo, AsyncCallback, object)'
        public IAsyncResult BeginLoadPackageInstance(uFdiDtm.DataContracts.PackageInstanceManagement.LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginLoadPackageInstance(LoadPackageInfo, AsyncCallback, object)'
        {
            IAsyncResult asyncResult = null;
            try
            {
                // Only FaultException is caught and logged, giving a null result. Other
                // communication exceptions propagate.
                asyncResult = GetServiceReference().BeginLoadPackageInstance(_SessionId, loadPackageInfo, callback, asyncState);
            }
            catch (FaultException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginLoadPackageInstance {ex}");
            }
            return asyncResult;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndLoadPackageInstance(IAsyncResult)'
        /// <summary>
        /// Load and license faults are rebuilt from their details, and anything else is logged and
        /// rethrown as is.
        /// </summary>
        public uFdiDtm.DataContracts.PackageInstanceManagement.PackageInstanceInfo EndLoadPackageInstance(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndLoadPackageInstance(IAsyncResult)'
        {
            try
            {
                return GetServiceReference().EndLoadPackageInstance(asyncResult);
            }
            catch (FaultException<LoadPackageFailedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndLoadPackageInstance {ex}");
                // The local exception takes the server's message as its own and the detail as its
                // inner exception.
                throw new LoadPackageFailedException(ex.Detail.Message, ex.Detail);
            }
            catch (FaultException<InvalidLicenseException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndLoadPackageInstance {ex}");
                throw new InvalidLicenseException(ex.Detail.Message, ex.Detail);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndLoadPackageInstance {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndUnloadPackageInstance(IAsyncResult)'
        /// <summary>
        /// Only the unload fault and FaultException&lt;Exception&gt; are converted; other errors
        /// leave unlogged.
        /// </summary>
        public void EndUnloadPackageInstance(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndUnloadPackageInstance(IAsyncResult)'
        {
            try
            {
                GetServiceReference().EndUnloadPackageInstance(asyncResult);
            }
            catch (FaultException<UnloadPackageFailedException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUnloadPackageInstance {ex}");
                throw new UnloadPackageFailedException(ex.Detail.Message, ex.Detail);
            }

            catch (FaultException<Exception> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.EndUnloadPackageInstance {ex}");
                throw new Exception(ex.Detail.Message, ex.Detail);
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginUnloadPackageInstance(string, AsyncCallback, object)'
        /// <summary>
        /// No fault conversion: every exception is logged and rethrown unchanged.
        /// </summary>
        public IAsyncResult BeginUnloadPackageInstance(string instanceId, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginUnloadPackageInstance(string, AsyncCallback, object)'
        {
            try
            {
                return GetServiceReference().BeginUnloadPackageInstance(_SessionId, instanceId, callback, asyncState);
            }
            catch (Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.DeviceModelService.BeginUnloadPackageInstance {ex}");
                throw;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnUpdateBlockConfigurationCompleted(IEnumerable<EntryPoint>)'
        /// <summary>
        /// The notification is accepted and ignored.
        /// </summary>
        public void OnUpdateBlockConfigurationCompleted(IEnumerable<uFdiDtm.DataContracts.PackageInstanceManagement.EntryPoint> entryPoints)
        {
        }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnUpdateBlockConfigurationCompleted(IEnumerable<EntryPoint>)'

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetDeviceVariants(Guid, LoadPackageInfo, AsyncCallback, object)'
        public IAsyncResult BeginGetDeviceVariants(System.Guid sessionId, uFdiDtm.DataContracts.PackageInstanceManagement.LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.BeginGetDeviceVariants(Guid, LoadPackageInfo, AsyncCallback, object)'
        {
            // Not forwarded to the service; always returns null, and the sessionId argument is
            // unused.
            return null;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetDeviceVariants(IAsyncResult)'
        public uFdiDtm.DataContracts.PackageInstanceManagement.ComponentFolder EndGetDeviceVariants(IAsyncResult asyncResult)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.EndGetDeviceVariants(IAsyncResult)'
        {
            // Always returns null.
            return null;
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnDataChangeCallback(SubscriptionId, uDTMList<ChangeNotificationData>)'
        /// <summary>
        /// The service callback for subscription data. subscriptionId and values are passed on
        /// unchanged.
        /// </summary>
        public void OnDataChangeCallback(SubscriptionId subscriptionId, uDTMList<ChangeNotificationData> values)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnDataChangeCallback(SubscriptionId, uDTMList<ChangeNotificationData>)'
        {
            if (DataChanged != null)
            {
                // A null check at this point does not stop a handler from being removed
                // concurrently. FireNotification receives the delegate read at this moment, with
                // its arguments packed in order.
                FireNotification(DataChanged, new object[] { subscriptionId, values });
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnHandleActionRequestCallback(object, BuiltinArgs)'
        /// <summary>
        /// Receives action requests from the service and hands sender and builtinArgs to the
        /// OnHandleActionRequest handlers.
        /// </summary>
        public void OnHandleActionRequestCallback(object sender, BuiltinArgs builtinArgs)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnHandleActionRequestCallback(object, BuiltinArgs)'
        {
            if (OnHandleActionRequest != null)
            {
                // The arguments keep the callback's order: sender, then builtinArgs.
                FireNotification(OnHandleActionRequest, new object[] { sender, builtinArgs });
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnHandleUpDownloadDialogRequestCallback(Guid, DialogRequest)'
        /// <summary>
        /// With no handler attached, the dialog request is dropped and no reply is sent from here.
        /// </summary>
        public void OnHandleUpDownloadDialogRequestCallback(System.Guid transactionId, DialogRequest dialogRequest)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnHandleUpDownloadDialogRequestCallback(Guid, DialogRequest)'
        {
            if (OnHandleUpDownloadDialogRequest != null)
            {
                // The transaction id travels with the dialog request so the reply can be sent
                // through SendUpDownloadDialogResponse.
                FireNotification(OnHandleUpDownloadDialogRequest, new object[] { transactionId, dialogRequest });
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnWarningMessageDialogCallback(string, string)'
        public void OnWarningMessageDialogCallback(string messageText, string details)
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member 'DeviceModelService.OnWarningMessageDialogCallback(string, string)'
        {
            if (OnWarningMessageDialog != null)
            {
                // Forwarded only when a handler is attached; otherwise the warning is dropped.
                FireNotification(OnWarningMessageDialog, new object[] { messageText, details });
            }
        }
        #endregion

        #region [Transactions]

        /// <summary>
		/// Start new communication transaction.
		/// </summary>      
        /// <param name="callIdentifier"></param>
        /// <param name="transactionRequests"></param>
        /// <param name="callback"></param>
        /// <param name="asyncState"></param>
		/// <returns>AsyncResult.</returns>
        public IAsyncResult BeginTransaction(Guid callIdentifier, List<CSTransactionRequest> transactionRequests, AsyncCallback callback, Object asyncState)
        {
            // The returned operation completes only from the worker or the channel callbacks. Its
            // Result is the list of CSTransactionResponse.
            AsyncOperation<object> asyncResult = new AsyncOperation<object>(callback, asyncState);
            // The batch runs on a thread-pool thread so the caller gets the async result at once.
            // The state array carries the operation, the request list and the call identifier; the
            // worker reads only the first two.
            ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
           {
               // The result list for this batch. The channel callbacks below capture this variable
               // and add to it.
               List<CSTransactionResponse> responses;
               List<CSTransactionRequest> requests;
               AsyncOperation<object> operation;
               // A missing or short state array makes the worker return without completing the
               // operation, so a caller waiting in EndTransaction would keep waiting.
               if (state == null || !(state is object[]) || ((state as object[]).Count()) < 3)
                   return;
               var args = state as object[];
               // The first element must be the operation this method created; anything else ends
               // the worker without completing it.
               operation = args.GetValue(0) as AsyncOperation<object>;
               if (operation == null)
                   return;
               requests = args.GetValue(1) as List<CSTransactionRequest>;
               // A null request list completes the operation with no result, so EndTransaction
               // returns null rather than an empty list.
               if (requests == null)
               {
                   operation.Complete();
                   return;
               }
               // Responses are collected in arrival order, not request order. The batch is
               // complete once there are as many responses as requests.
               responses = new List<CSTransactionResponse>();
               // Null entries get no request sent, so they are dropped and not counted.
               requests = requests.Where(r => r != null).ToList();
               // Example: three null entries filter down to none, and the operation completes at
               // once with an empty list.
               if (requests.Count == 0)
               {
                   operation.Complete(responses.ToList());
                   return;
               }

               // Worked example: requests A with id x and B with id y. A goes out under wire Guid
               // g1, with g1 mapped to x, and the worker waits for that send. B follows as g2,
               // mapped to y. Each response is relabelled x or y, and the second one brings the
               // count to 2 of 2, which completes the batch with both.
               foreach (CSTransactionRequest request in requests)
               {
                   if (request != null)
                   {
                       // Whatever Id the converted request carries is what gets recorded as the
                       // caller's id just below, before it is overwritten.
                       var transactionRequest = request.ToTransactionRequest();
                       // Each request is sent under a fresh Guid. The caller's own id is kept in
                       // the map so the response can be relabelled with it. Two requests with the
                       // same caller id still get distinct wire ids.
                       Guid newTransactionId = Guid.NewGuid();
                       // The map is keyed by the new Guid, so it must be registered before the
                       // request is sent, because the callback may run at once.
                       RegisterTransactionId(transactionRequest.Id, newTransactionId);
                       // From here on the request carries the wire Guid as a string. For example,
                       // caller id x is registered under g, and the request goes out with
                       // g.ToString().
                       transactionRequest.Id = newTransactionId.ToString();
                       _Log?.Info("DeviceModelService::BeginTransaction: request Data" + transactionRequest);
                       // The channel is read through the locked OnlineCommunication property. A
                       // failure to send, including a null channel after Dispose, fails the batch.
                       IAsyncResult sendResult;
                       try
                       {
                       // The callback closes over request, operation, requests and responses, so
                       // it works on the same batch state as the worker.
                       sendResult = OnlineCommunication.BeginTransaction(transactionRequest, new AsyncCallback((result) =>
                     {
                         try
                         {
                             // A null result completes the whole batch at once with no responses,
                             // even if other requests are still outstanding.
                             if (result == null)
                             {
                                 operation.Complete();
                                 return;
                             }

                             // The as-cast yields null when the result is some other IAsyncResult
                             // type, and a null Result from the operation gives null as well.
                             var transactionResponse = (result as AsyncOperation<TransactionResponse>)?.Result;
                             _Log?.Info("DeviceModelService::BeginTransaction: request Data" + transactionResponse);
                             CSTransactionResponse response;
                             // The response id must be a Guid string, because the Guid constructor
                             // throws FormatException otherwise. That exception lands in the catch
                             // below and fails the whole batch.
                             if (transactionResponse != null && transactionResponse.Id != null)
                             {
                                 // Example: a response Id holding g1's string parses back to g1,
                                 // which looks up the caller's id x.
                                 var wireId = new Guid(transactionResponse.Id);
                                 // The wire id is mapped back to the caller's id and the entry is
                                 // dropped. An id not found in the map becomes the empty string.
                                 transactionResponse.Id = GetTransactionId(wireId);
                                 // Removed right after the lookup, so the map holds only requests
                                 // still waiting for a response.
                                 UnregisterTransactionId(wireId);
                             }
                             else if (transactionResponse != null)
                             {
                                 // With no id in the response, the caller's original id from the
                                 // captured request is used instead.
                                 transactionResponse.Id = request.Id;
                             }
                             // A null transactionResponse reaches here and is passed to the
                             // extension method as is. Any exception it raises fails the batch
                             // through HandleException.
                             response = transactionResponse.ToTransactionResponse();
                             // Each completed callback adds exactly one response, including one
                             // whose id could not be mapped back.
                             responses.Add(response);

                             // Completion passes a copy (ToList) because the list is cleared right
                             // after. Without the copy, the caller would get an empty list.
                             if (requests.Count == responses.Count)
                             {
                                 operation.Complete(responses.ToList());
                                 if (responses != null)
                                 {
                                     responses.Clear();
                                     responses = null;
                                 }
                             }
                         }
                         catch (Exception ex)
                         {
                             // The first failing callback ends the batch with its exception. Later
                             // callbacks still run against a responses reference set to null in
                             // this closure.
                             operation.HandleException(ex);
                             if (responses != null)
                             {
                                 responses.Clear();
                                 responses = null;
                             }
                         }
                     }), null);
                       }
                       catch (Exception sendEx)
                       {
                           // The wire id of the request that could not be sent is removed, so it
                           // does not stay in the map.
                           UnregisterTransactionId(newTransactionId);
                           // The batch fails with the send exception, and requests later in the
                           // list are never sent.
                           operation.HandleException(sendEx);
                           return;
                       }
                       // A null result from the channel ends the batch at once. Requests after
                       // this one in the list are not sent.
                       if (sendResult == null)
                       {
                           operation.Complete();
                           return;
                       }
                       // Requests are sent one at a time: the worker blocks until each one
                       // finishes before sending the next. The handle is disposed only while still
                       // open and valid.
                       sendResult.AsyncWaitHandle.WaitOne();
                       // Both flags are checked so that Dispose is called only on a handle that is
                       // still open and valid.
                       if (!sendResult.AsyncWaitHandle.SafeWaitHandle.IsClosed && !sendResult.AsyncWaitHandle.SafeWaitHandle.IsInvalid)
                           sendResult.AsyncWaitHandle.Dispose();
                   }
               }
           }), new object[] { asyncResult, transactionRequests, callIdentifier });

            // Returned without waiting for the worker, so the caller holds this result while
            // requests are still being sent.
            return asyncResult;
        }

        /// <summary>
		/// Ends asynchronous execute of transaction.
        /// Waits for asynchronous operation to finish and returns TransactionResponse.
		/// </summary>      
        /// <param name="asyncResult"></param>
        /// <returns></returns>
        public List<CSTransactionResponse> EndTransaction(IAsyncResult asyncResult)
        {
            // A null result is logged and returns null instead of throwing.
            if (asyncResult == null)
            {
                // nameof keeps the log prefix in step with the class and method names, and the
                // null-conditional logger means a null logger does not throw here.
                _Log?.Error($"{nameof(DeviceModelService)}.{nameof(EndTransaction)}:: asyncResult is null");
                return null;
            }
            // Blocks until BeginTransaction's worker completes the operation. No timeout applies,
            // so an operation that is never completed blocks here forever.
            asyncResult.AsyncWaitHandle.WaitOne();
            // Any result that is not an AsyncOperation<object> holding a
            // List<CSTransactionResponse> gives null, the same as a batch completed without
            // responses.
            var responses = (asyncResult as AsyncOperation<object>)?.Result as List<CSTransactionResponse>;
            // The handle is disposed after the wait, so a second EndTransaction on the same result
            // does not wait again on a usable handle.
            if (!asyncResult.AsyncWaitHandle.SafeWaitHandle.IsClosed && !asyncResult.AsyncWaitHandle.SafeWaitHandle.IsInvalid)
            {
                asyncResult.AsyncWaitHandle.Dispose();
            }

            // Example: a two-request batch returns a two-element list, ordered by arrival.
            return responses;

        }

        /// <summary>
        /// Cancels the transaction
        /// </summary>
        /// <param name="callIdentifier"></param>
        public void CancelTransaction(Guid callIdentifier) { }

        /// <summary>
        /// Register transaction id
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="transId"></param>
        private void RegisterTransactionId(string identifier, Guid transId)
        {
            // The first registration wins. A duplicate Guid keeps its earlier caller id. After
            // Dispose the map is null and calls do nothing.
            lock (_TransactionIdMapLock)
            {
                if (_TransactionIdMap != null && !_TransactionIdMap.ContainsKey(transId))
                {
                    // The caller's id is the value, so several wire Guids may map to the same
                    // caller id.
                    _TransactionIdMap.Add(transId, identifier);
                }
            }
        }
        /// <summary>
        /// Unregister transaction id
        /// </summary>
        /// <param name="transId"></param>
        private void UnregisterTransactionId(Guid transId)
        {
            // Removing an unknown id, or removing after Dispose, does nothing.
            lock (_TransactionIdMapLock)
            {
                // Called from channel callbacks and from the send-failure path, both under this
                // lock.
                if (_TransactionIdMap != null && _TransactionIdMap.ContainsKey(transId))
                {
                    _TransactionIdMap.Remove(transId);
                }
            }
        }

        /// <summary>
        /// Get Transaction id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetTransactionId(Guid id)
        {
            // An unknown id, or any id after Dispose, returns the empty string rather than
            // throwing.
            lock (_TransactionIdMapLock)
            {
                // Channel callbacks read here while other batches may be registering new ids,
                // which is why both share this lock.
                if (_TransactionIdMap != null && _TransactionIdMap.ContainsKey(id))
                {
                    return _TransactionIdMap[id];
                }
            }
            // Reached when the id is unknown or the map is gone; the response is then relabelled
            // with the empty string.
            return string.Empty;
        }

        #endregion

        #region [Dispose]

        /// <summary>
        /// Dispose method implemented
        /// </summary>
        /// <param name="isDisposed"></param>
        protected override void Dispose(bool isDisposed)
        {
            // The cleanup runs only when isDisposed is false; with true, control goes straight to
            // the base.
            if (!isDisposed)
            {
                // Clearing the map and setting it to null makes later Register, Unregister and Get
                // calls do nothing, and Get returns the empty string.
                lock (_TransactionIdMapLock)
                {
                    if (_TransactionIdMap != null)
                    {
                        _TransactionIdMap.Clear();
                        _TransactionIdMap = null;
                    }
                }
                // Dropping the handlers stops callbacks that arrive after disposal from reaching
                // subscribers. The On*Callback methods check each one for null.
                DataChanged = null;                
                OnWarningMessageDialog = null;
                OnHandleActionRequest = null;
                OnHandleUpDownloadDialogRequest = null;
                // BeginTransaction reads this through the locked property, so any transaction
                // started after this point fails its operation.
                _OnlineCommunication = null;
            }
            // The base is disposed after this class's own state, whatever the flag.
            base.Dispose(isDisposed);
        }

        #endregion
    }
}
