/*
 * Adapts a device model, reached through an IFdiServiceProvider, to the IFdiService interface.
 * Every Begin, End, Cancel and synchronous call is passed straight to the provider's DeviceModel,
 * which is read again on each call; only BeginLoadPackageInstance changes its input first. The
 * constructor subscribes to four device model events and re-raises them to this class's own
 * subscribers: data changes go to each subscriber asynchronously, while warning, action and
 * upload/download requests are raised on the calling thread. Dispose removes those subscriptions
 * and clears every subscriber list, and once it has cleared the provider the forwarding methods
 * can no longer be used.
 */
using System;
using System.Collections.Generic;
using uFDI.Infrastructure.DeviceAccess;
using uFDI.Infrastructure.Datatypes;
using uFdiDtm.DeviceBO.Services;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.UpDownload;
using uFdiDtm.DataContracts.Catalog;
using uFdiDtm.DataContracts.PackageInstanceManagement;

namespace uFdiDtm.DeviceBO.Interfaces
{
    internal class FdiService :IFdiService, IDisposable
    {
        /// <summary>
        /// Event to handle action requests
        /// </summary>
        private HandleActionRequest _OnHandleActionRequest;
        /// <summary>
        /// The handle data change
        /// </summary>
        private DataChangeCallback _OnDataChanged;
        /// <summary>
        /// Event raised when upload/download requested
        /// </summary>
        private HandleUpDownloadDialogRequest _OnHandleUpDownloadDialogRequest;
        /// <summary>
        /// Event to handle the request to display warning message
        /// </summary>
        private WarningMessageDialog _OnWarningMessageDialog;

        /// <summary>
        /// The service client provider
        /// </summary>
        private IFdiServiceProvider _ServiceClientProvider;

        /// <summary>
        /// The service client provider
        /// </summary>
        private IFdiServiceProvider ServiceClientProvider
        {
            // Every forwarding method goes through this property and reads DeviceModel at call
            // time instead of caching the model. Once Dispose has set the field to null, each
            // forwarding call fails with a NullReferenceException.
            get { return _ServiceClientProvider; }
        }

        private object _ServiceProviderLock = new object();
        /// <summary>
        /// Fixed at construction and written into every load request by BeginLoadPackageInstance.
        /// </summary>
        private FdtVersion _FdtVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="FdiService"/> class.
        /// </summary>
        /// <param name="serviceClientProvider">The service client provider.</param>
        /// <param name="fdtVersion">The FDT version.</param>
        public FdiService(IFdiServiceProvider serviceClientProvider, FdtVersion fdtVersion)
        {
            _ServiceClientProvider = serviceClientProvider;
            _FdtVersion = fdtVersion;

            // The device model now holds delegates that point at this instance, so it keeps this
            // object alive and keeps calling it until Dispose removes the same four handlers. A
            // null provider or a null DeviceModel makes construction throw here.
            _ServiceClientProvider.DeviceModel.DataChanged += OnDeviceModelDataChanged;
            _ServiceClientProvider.DeviceModel.OnHandleActionRequest += OnHandleActionRequested;
            _ServiceClientProvider.DeviceModel.OnWarningMessageDialog += OnWarningMessageDialogRequested;
            _ServiceClientProvider.DeviceModel.OnHandleUpDownloadDialogRequest += OnUploadDownloadDialogRequest;
        }

        /// <summary>
        /// Event raised when active data changes
        /// </summary>
        public event DataChangeCallback DataChanged
        {
            // The handlers are kept in a private field instead of a field-like event so that
            // OnDeviceModelDataChanged can walk the invocation list. On a delegate, += compiles to
            // Delegate.Combine, which matches what the other three events do explicitly.
            add
            {
                _OnDataChanged += value;
            }
            remove
            {
                _OnDataChanged -= value;
            }
        }

        /// <summary>
        /// Event to request csa a call to execed the Action
        /// </summary>
        public event HandleActionRequest OnHandleActionRequest
        {
            add
            {
                // Combining with a null value leaves the list unchanged. Adding the same handler
                // twice makes it run twice for each request.
                _OnHandleActionRequest = (HandleActionRequest)Delegate.Combine(_OnHandleActionRequest, value);
            }
            remove
            {
                // Remove drops the last matching occurrence and ignores a handler that was never
                // added. Removing the only handler leaves the field null, which the raising method
                // checks before calling.
                _OnHandleActionRequest = (HandleActionRequest)Delegate.Remove(_OnHandleActionRequest, value);
            }
        }

        /// <summary>
        /// Event raised when upload/download requested
        /// </summary>
        public event HandleUpDownloadDialogRequest OnHandleUpDownloadDialogRequest
        {
            add
            {
                // Handlers added here are called once for each upload/download dialog request, in
                // the order they were added.
                _OnHandleUpDownloadDialogRequest = (HandleUpDownloadDialogRequest)Delegate.Combine(_OnHandleUpDownloadDialogRequest, value);
            }
            remove
            {
                // When the last handler is removed the field becomes null, and device model
                // requests are then silently dropped.
                _OnHandleUpDownloadDialogRequest = (HandleUpDownloadDialogRequest)Delegate.Remove(_OnHandleUpDownloadDialogRequest, value);
            }
        }

        /// <summary>
        /// Event to handle the request to display warning message
        /// </summary>
        public event WarningMessageDialog OnWarningMessageDialog
        {
            add
            {
                // Same combining rules as the other events: a duplicate subscription means the
                // warning is delivered twice.
                _OnWarningMessageDialog = (WarningMessageDialog)Delegate.Combine(_OnWarningMessageDialog, value);
            }
            remove
            {
                // With no handlers left, OnWarningMessageDialogRequested does nothing with
                // incoming warnings.
                _OnWarningMessageDialog = (WarningMessageDialog)Delegate.Remove(_OnWarningMessageDialog, value);
            }
        }

        /// <summary>
        /// Like every Begin method here, this returns the device model's IAsyncResult unchanged, so
        /// the caller must pass that same object to the matching End method, here EndAbortEditMode.
        /// </summary>
        public IAsyncResult BeginAbortEditMode(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginAbortEditMode(instanceId, node, callback, asyncState);
        }

        public IAsyncResult BeginApplyValuesOfTemplate(string instanceId, string templateName, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginApplyValuesOfTemplate(instanceId,templateName, callback, asyncState);
        }

        /// <summary>
        /// The returned IAsyncResult can also be given, with the same instanceId, to CancelBrowse.
        /// The results arrive from EndBrowse as a uDTMList of BrowseResult.
        /// </summary>
        public IAsyncResult BeginBrowse(string instanceId, EditContextReference editContext, NodeSpecifier nodeToBrowse, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginBrowse(instanceId, editContext, nodeToBrowse, callback, asyncState);
        }

        public IAsyncResult BeginCloseEditContext(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginCloseEditContext(instanceId, editContext, callback, asyncState);
        }

        /// <summary>
        /// applyChanges is passed through untouched. The outcome comes back from
        /// EndCommitEditContext as a CommitResult.
        /// </summary>
        public IAsyncResult BeginCommitEditContext(string instanceId, EditContextReference editContext, bool applyChanges, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginCommitEditContext(instanceId, editContext, applyChanges, callback, asyncState);
        }

        /// <summary>
        /// The EditContextReference returned by EndCreateEditContext is the value that Browse,
        /// GetParameters, Read, Write, Upload, Download, CreateSubscription, CommitEditContext and
        /// CloseEditContext take as their edit context.
        /// </summary>
        public IAsyncResult BeginCreateEditContext(string instanceId, EditContextReference parentEditContext, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginCreateEditContext(instanceId, parentEditContext, callback, asyncState);
        }

        /// <summary>
        /// requestedUpdateRate is passed through as given. EndCreateSubscription returns
        /// SubscriptionData for the new subscription.
        /// </summary>
        public IAsyncResult BeginCreateSubscription(string instanceId, EditContextReference editContext, uint requestedUpdateRate, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginCreateSubscription(instanceId, editContext, requestedUpdateRate, callback, asyncState);
        }

        /// <summary>
        /// Takes the SubscriptionId of a subscription created earlier through
        /// BeginCreateSubscription.
        /// </summary>
        public IAsyncResult BeginDeleteSubscription(string instanceId, SubscriptionId subscriptionId, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginDeleteSubscription(instanceId, subscriptionId, callback, asyncState);
        }

        /// <summary>
        /// The edit context chooses which data is downloaded. EndDownload returns the
        /// DownloadResult.
        /// </summary>
        public IAsyncResult BeginDownload(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginDownload(instanceId, editContext, callback, asyncState);
        }

        /// <summary>
        /// Enter, exit and abort edit mode each address a NodeSpecifier; only entering takes a
        /// context string.
        /// </summary>
        public IAsyncResult BeginEnterEditMode(string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginEnterEditMode(instanceId, node, context, callback, asyncState);
        }

        /// <summary>
        /// Ends the access that BeginInitDirectAccess started for the same instance.
        /// invalidateCache is passed through as given.
        /// </summary>
        public IAsyncResult BeginExitDirectAccess(string instanceId, bool invalidateCache, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginExitDirectAccess(instanceId, invalidateCache, callback, asyncState);
        }

        public IAsyncResult BeginExitEditMode(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginExitEditMode(instanceId, node, callback, asyncState);
        }

        /// <summary>
        /// Ends a lock that BeginInitLock started on the same node.
        /// </summary>
        public IAsyncResult BeginExitLock(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginExitLock(instanceId, node, callback, asyncState);
        }

        public IAsyncResult BeginGetListOfTemplates(string instanceId, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginGetListOfTemplates(instanceId, callback, asyncState);
        }

        public IAsyncResult BeginGetParameters(string instanceId, EditContextReference editContext, ParameterFilter paramFilter, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginGetParameters(instanceId, editContext, paramFilter, callback, asyncState);
        }

        /// <summary>
        /// Addressed by uuid, packageId and repository path instead of an instanceId.
        /// </summary>
        public IAsyncResult BeginGetUipPackageStream(Guid uuid, string packageId, string pkgRepositoryPath, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginGetUipPackageStream(uuid, packageId, pkgRepositoryPath, callback, asyncState);
        }

        public IAsyncResult BeginInitDirectAccess(string instanceId, string context, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginInitDirectAccess(instanceId, context, callback, asyncState);
        }

        public IAsyncResult BeginInitLock(string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginInitLock(instanceId, node, context, callback, asyncState);
        }

        public IAsyncResult BeginInvalidateDeviceParameters(string instanceId, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginInvalidateDeviceParameters(instanceId, callback, asyncState);
        }

        /// <summary>
        /// invokeId is a caller-chosen Guid that is passed through. The returned IAsyncResult works
        /// with CancelInvokeAction, and EndInvokeAction yields a DataValue.
        /// </summary>
        public IAsyncResult BeginInvokeAction(string instanceId, EditContextReference editContext, Guid invokeId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginInvokeAction(instanceId, editContext,invokeId, node, callback, asyncState);
        }

        public IAsyncResult BeginLoadPackageInstance(LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState)
        {
             // Overwrites any FdtVersion the caller set with the version given at construction.
             // The caller's object itself is changed, and a null loadPackageInfo throws here
             // before the device model is reached.
             loadPackageInfo.FdtVersion = _FdtVersion;
            return ServiceClientProvider.DeviceModel.BeginLoadPackageInstance(loadPackageInfo, callback, asyncState);
        }

        /// <summary>
        /// maxAge and returnInnerErrorInfo go to the device model untouched. EndRead returns one
        /// ReadResult list for the attributes requested.
        /// </summary>
        public IAsyncResult BeginRead(string instanceId, EditContextReference editContext, uDTMList<ReadSpecifier> attributesToRead, bool returnInnerErrorInfo, uint maxAge, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginRead(instanceId, editContext, attributesToRead, returnInnerErrorInfo, maxAge, callback, asyncState);
        }

        /// <summary>
        /// Forwards to the device model's BeginSetParameter, whose name is singular;
        /// EndSetParameters calls EndSetParameter in the same way.
        /// </summary>
        public IAsyncResult BeginSetParameters(string instanceId, IEnumerable<FdiParameter> parameters, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginSetParameter(instanceId, parameters, callback, asyncState);
        }

        /// <summary>
        /// Adds monitored items to a subscription made by BeginCreateSubscription. Change
        /// notifications carrying a SubscriptionId then reach subscribers through the DataChanged
        /// event.
        /// </summary>
        public IAsyncResult BeginSubscribe(string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemSpecifier> monitoredItemsToAdd, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginSubscribe(instanceId, subscriptionId, monitoredItemsToAdd, returnInnerErrorInfo, callback, asyncState);
        }

        /// <summary>
        /// sendData is passed through as a string, and EndTransfer returns the reply as a string.
        /// </summary>
        public IAsyncResult BeginTransfer(string instanceId, string sendData, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginTransfer(instanceId, sendData, callback, asyncState);
        }

        public IAsyncResult BeginUnloadPackageInstance(string instanceId, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginUnloadPackageInstance(instanceId, callback, asyncState);
        }

        /// <summary>
        /// Removes monitored items by id from a subscription made by BeginCreateSubscription.
        /// </summary>
        public IAsyncResult BeginUnsubscribe(string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemId> monitoredItemIds, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginUnsubscribe(instanceId, subscriptionId, monitoredItemIds, callback, asyncState);
        }

        public IAsyncResult BeginUpload(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginUpload(instanceId, editContext, callback, asyncState);
        }

        public IAsyncResult BeginWrite(string instanceId, EditContextReference editContext, uDTMList<WriteSpecifier> variablesToWrite, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginWrite(instanceId, editContext, variablesToWrite, returnInnerErrorInfo, callback, asyncState);
        }

        /// <summary>
        /// The four specific Cancel methods and the general Cancel take the IAsyncResult returned
        /// by the matching Begin call, together with the same instanceId.
        /// </summary>
        public void CancelBrowse(string instanceId, IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.CancelBrowse(instanceId, asyncResult);
        }

        public void CancelInvokeAction(string instanceId, IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.CancelInvokeAction(instanceId, asyncResult);
        }

        public void CancelRead(string instanceId, IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.CancelRead(instanceId, asyncResult);
        }

        public void CancelWrite(string instanceId, IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.CancelWrite(instanceId, asyncResult);
        }

        /// <summary>
        /// Nothing in the End methods catches exceptions, so errors raised by the device model's
        /// End calls reach the caller unchanged.
        /// </summary>
        public void EndAbortEditMode(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndAbortEditMode(asyncResult);
        }

        public void EndApplyValuesOfTemplate(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndApplyValuesOfTemplate(asyncResult);
        }

        public uDTMList<BrowseResult> EndBrowse(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndBrowse(asyncResult);
        }

        public void EndCloseEditContext(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndCloseEditContext(asyncResult);
        }

        public CommitResult EndCommitEditContext(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndCommitEditContext(asyncResult);
        }

        public EditContextReference EndCreateEditContext(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndCreateEditContext(asyncResult);
        }

        public SubscriptionData EndCreateSubscription(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndCreateSubscription(asyncResult);
        }

        public void EndDeleteSubscription(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndDeleteSubscription(asyncResult);
        }

        public DownloadResult EndDownload(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndDownload(asyncResult);
        }

        public void EndEnterEditMode(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndEnterEditMode(asyncResult);
        }

        public void EndExitDirectAccess(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndExitDirectAccess(asyncResult);
        }

        public void EndExitEditMode(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndExitEditMode(asyncResult);
        }

        public void EndExitLock(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndExitLock(asyncResult);
        }

        public IEnumerable<Template> EndGetListOfTemplates(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndGetListOfTemplates(asyncResult);
        }

        /// <summary>
        /// Forwards to EndGetParameter, the singular-named counterpart of BeginGetParameter on the
        /// device model.
        /// </summary>
        public IEnumerable<FdiParameter> EndGetParameters(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndGetParameter(asyncResult);
        }

        public UipDownloadResult EndGetUipPackageStream(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndGetUipPackageStream(asyncResult);
        }

        public void EndInitDirectAccess(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndInitDirectAccess(asyncResult);
        }

        public void EndInitLock(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndInitLock(asyncResult);
        }

        public void EndInvalidateDeviceParameters(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndInvalidateDeviceParameters(asyncResult);
        }

        public DataValue EndInvokeAction(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndInvokeAction(asyncResult);
        }

        /// <summary>
        /// The PackageInstanceInfo returned here describes the instance loaded with the FdtVersion
        /// that BeginLoadPackageInstance stamped onto the request.
        /// </summary>
        public PackageInstanceInfo EndLoadPackageInstance(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndLoadPackageInstance(asyncResult);
        }

        public uDTMList<ReadResult> EndRead(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndRead(asyncResult);
        }

        public IEnumerable<SetParameterResult> EndSetParameters(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndSetParameter(asyncResult);
        }

        public uDTMList<SubscribeResult> EndSubscribe(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndSubscribe(asyncResult);
        }

        public string EndTransfer(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndTransfer(asyncResult);
        }

        public void EndUnloadPackageInstance(IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.EndUnloadPackageInstance(asyncResult);
        }

        public uDTMList<UnsubscribeResult> EndUnsubscribe(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndUnsubscribe(asyncResult);
        }

        public UploadResult EndUpload(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndUpload(asyncResult);
        }

        public uDTMList<WriteResult> EndWrite(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndWrite(asyncResult);
        }

        /// <summary>
        /// Synchronous: returns the catalog items for the repository path directly, without a
        /// Begin/End pair.
        /// </summary>
        public IEnumerable<CatalogItem> GetCatalogs(string pkgRepositoryPath)
        {
            return ServiceClientProvider.DeviceModel.GetCatalogs(pkgRepositoryPath);
        }

        public CatalogItem GetCatalog(string packageId, string pkgRepositoryPath)
        {
            return ServiceClientProvider.DeviceModel.GetCatalog(packageId, pkgRepositoryPath);
        }

        /// <summary>
        /// The error text comes back through the out parameter exactly as the device model sets it,
        /// beside the returned Guid.
        /// </summary>
        public Guid IntroduceCustomUipPackage(string uipPackageFile, out string errorMessage)
        {
            return ServiceClientProvider.DeviceModel.IntroduceCustomUipPackage(uipPackageFile, out errorMessage);
        }

        public void SendActionResponse(string instanceId, Guid transactionId, ActionResponseInfo response)
        {
            ServiceClientProvider.DeviceModel.SendActionResponse(instanceId, transactionId, response);
        }

        /// <summary>
        /// Sends the dialog answer for a request raised through OnHandleUpDownloadDialogRequest,
        /// matched by the same transactionId Guid.
        /// </summary>
        public void SendUpDownloadDialogResponse(string instanceId, Guid transactionId, DialogResponse response)
        {
            ServiceClientProvider.DeviceModel.SendUpDownloadDialogResponse(instanceId, transactionId, response);
        }

        public IAsyncResult BeginEnableCommunication(string instanceId, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginEnableCommunication(instanceId, callback, asyncState);
        }

        /// <summary>
        /// Forwards to the device model method of the same name, EndEnbleCommunication.
        /// </summary>
        public bool EndEnbleCommunication(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndEnbleCommunication(asyncResult);
        }

        /// <summary>
        /// disableReason is passed through as given. The End call reports the result as a bool.
        /// </summary>
        public IAsyncResult BeginDisableCommunication(string instanceId, DisableReason disableReason, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginDisableCommunication(instanceId, disableReason, callback, asyncState);
        }

        public bool EndDisableCommunication(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndDisableCommunication(asyncResult);
        }

        /// <summary>
        /// A general cancel that takes the IAsyncResult of any pending Begin call for the instance.
        /// </summary>
        public void Cancel(string instanceId, IAsyncResult asyncResult)
        {
            ServiceClientProvider.DeviceModel.Cancel(instanceId, asyncResult);
        }
        
        public IAsyncResult BeginValidateDeviceType(string instanceId, AsyncCallback callback, object asyncState)
        {
            return ServiceClientProvider.DeviceModel.BeginValidateDeviceType(instanceId, callback, asyncState);
        }

        /// <summary>
        /// The validation result comes back as a string.
        /// </summary>
        public string EndValidateDeviceType(IAsyncResult asyncResult)
        {
            return ServiceClientProvider.DeviceModel.EndValidateDeviceType(asyncResult);
        }

        /// <summary>Called when [device model data changed].</summary>
        /// <param name="subscriptionId">The subscription identifier.</param>
        /// <param name="values">The values.</param>
        private void OnDeviceModelDataChanged(SubscriptionId subscriptionId, uDTMList<ChangeNotificationData> values)
        {
            // Subscribers are called on a thread-pool thread and the device model callback does
            // not wait for them; BeginInvoke only works on a single-target delegate, so each
            // handler is started on its own.
            if (_OnDataChanged != null)
            {
                // Delegates are immutable, so the invocation list is a fixed snapshot: handlers
                // added or removed while this loop runs do not affect this notification.
                foreach (DataChangeCallback handler in _OnDataChanged.GetInvocationList())
                {
                    // Every handler receives the same values instance and may run at the same time
                    // as the others on different threads. Each foreach pass has its own handler
                    // variable, so each callback ends the call it started.
                    handler.BeginInvoke(subscriptionId, values, delegate(IAsyncResult result)
                    {
                        // EndInvoke ends each call; an exception from a subscriber is caught here,
                        // since on the pool thread it would end the process.
                        try
                        {
                            handler.EndInvoke(result);
                        }
                        catch (Exception)
                        {
                        }
                    }, null);
                }
            }
        }
        
        /// <summary>
        /// Called when [warning message dialog requested].
        /// </summary>
        /// <param name="messageText">The message text.</param>
        /// <param name="details">The details.</param>
        private void OnWarningMessageDialogRequested(string messageText, string details)
        {
            // Raised on the thread that raised the device model event. An exception from a
            // subscriber goes back to that caller and skips any handlers added after it.
            if (_OnWarningMessageDialog != null)
            {
                _OnWarningMessageDialog(messageText, details);
            }

        }
        /// <summary>
        /// Called when [handle action requested]. This is an event handler that is subscribed to the device mode Handle action requested event.
        /// This handler will subscribe it self to the FdiService class handle action requested event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        private void OnHandleActionRequested(object sender, BuiltinArgs args)
        {
            // The device model's sender is passed on as received; subscribers do not see this
            // FdiService as the sender.
            if (_OnHandleActionRequest != null)
            {
                _OnHandleActionRequest(sender, args);
            }
        }

        /// <summary>
        /// Handle when upload/download dialog request gets triggered from device model.
        /// </summary>
        /// <param name="transactionId">The transaction identifier.</param>
        /// <param name="dialogRequest">The dialog request.</param>
        private void OnUploadDownloadDialogRequest(Guid transactionId, DialogRequest dialogRequest)
        {
            // Like the warning relay, this runs synchronously. The reply is expected later through
            // SendUpDownloadDialogResponse with the same transactionId.
            if (_OnHandleUpDownloadDialogRequest != null)
            {
                _OnHandleUpDownloadDialogRequest(transactionId, dialogRequest);
            }
        }
        #region "IDisposable"
        
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The class has no finalizer, so the false path of Dispose(bool) is never taken. A
            // second call finds the provider already null, skips unsubscribing and only clears the
            // fields again.
            Dispose(true);

        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // DeviceModel is read once more here. If it is null, the provider reference is
                // kept and only the subscriber lists below are cleared.
                if (_ServiceClientProvider != null && _ServiceClientProvider.DeviceModel != null)
                {
                    // Removal matches on target and method, so these lines must name exactly the
                    // four methods the constructor added. Otherwise the device model keeps calling
                    // into this disposed object.
                    _ServiceClientProvider.DeviceModel.DataChanged -= OnDeviceModelDataChanged;
                    _ServiceClientProvider.DeviceModel.OnHandleActionRequest -= OnHandleActionRequested;
                    _ServiceClientProvider.DeviceModel.OnWarningMessageDialog -= OnWarningMessageDialogRequested;
                    _ServiceClientProvider.DeviceModel.OnHandleUpDownloadDialogRequest -= OnUploadDownloadDialogRequest;
                    // From here on, every forwarding method dereferences a null provider and
                    // throws.
                    _ServiceClientProvider = null;
                }
                _ServiceProviderLock = null;
                // Clearing the lists drops this object's references to its subscribers. A device
                // model event already in flight then finds null and does nothing.
                _OnHandleUpDownloadDialogRequest = null;
                _OnWarningMessageDialog = null;
                _OnDataChanged = null;
                _OnHandleActionRequest = null;
            }
        }
        #endregion "IDisposable"
    }
}
