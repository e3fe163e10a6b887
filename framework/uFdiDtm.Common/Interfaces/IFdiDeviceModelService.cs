using System;
using System.Collections.Generic;
using System.ServiceModel;
using uFDI.Infrastructure;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.Catalog;
using uFdiDtm.DataContracts.Communication;
using uFdiDtm.DataContracts.Exceptions;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DataContracts.UpDownload;

namespace uFdiDtm.Interfaces
{
    /// <summary>
    /// The device model of the FDI server: package instances, nodes, edit contexts,
    /// subscriptions and device access. Each Begin/End pair is one operation. An operation
    /// lists FdiException before the faults derived from it: Mono's client also matches a detail
    /// to the fault of a type derived from the detail's type, taking the first that matches.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IFdiDeviceModelServiceCallback))]
    public interface IFdiDeviceModelService
    {
        /// <summary>Binds this channel (and its callbacks) to a registered session.</summary>
        [OperationContract]
        [FaultContract(typeof(InvalidSessionException))]
        void Initialize(Guid sessionId);

        /// <summary>Gets the catalog entry of a package.</summary>
        [OperationContract]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        CatalogItem GetCatalog(Guid sessionId, string packageId, string pkgRepositoryPath);

        /// <summary>Adds a UIP package file; problems are told through errorMessage.</summary>
        [OperationContract]
        Guid IntroduceCustomUipPackage(string uipPackageFile, out string errorMessage);

        /// <summary>Cancels a browse.</summary>
        [OperationContract(IsOneWay = true)]
        void CancelBrowse(string instanceId, Guid transactionId);

        /// <summary>Cancels an action.</summary>
        [OperationContract(IsOneWay = true)]
        void CancelInvokeAction(string instanceId, Guid transactionId);

        /// <summary>Cancels a read.</summary>
        [OperationContract(IsOneWay = true)]
        void CancelRead(string instanceId, Guid transactionId);

        /// <summary>Cancels a write.</summary>
        [OperationContract(IsOneWay = true)]
        void CancelWrite(string instanceId, Guid transactionId);

        /// <summary>Cancels any operation.</summary>
        [OperationContract(IsOneWay = true)]
        void Cancel(string instanceId, Guid transactionId);

        /// <summary>Answers an action request.</summary>
        [OperationContract(IsOneWay = true)]
        void SendActionResponse(Guid sessionId, string instanceId, Guid transactionId, ActionResponseInfo response);

        /// <summary>Answers an upload or download dialog request.</summary>
        [OperationContract(IsOneWay = true)]
        void SendUpDownloadDialogResponse(Guid sessionId, string instanceId, Guid transactionId, DialogResponse response);

        /// <summary>Lists the child nodes of a node.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [FaultContract(typeof(FdiInvalidNodeException))]
        IAsyncResult BeginBrowse(Guid sessionId, string instanceId, EditContextReference editContext, NodeSpecifier nodeToBrowse, Guid transactionId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginBrowse.</summary>
        uDTMList<BrowseResult> EndBrowse(IAsyncResult asyncResult);

        /// <summary>Creates a subscription of the session.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiMaxAgeInvalidException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginCreateSubscription(Guid sessionId, string instanceId, EditContextReference editContext, uint requestedUpdateRate, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginCreateSubscription.</summary>
        SubscriptionData EndCreateSubscription(IAsyncResult asyncResult);

        /// <summary>Deletes a subscription.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidSubscriptionIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginDeleteSubscription(Guid sessionId, string instanceId, SubscriptionId subscriptionId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginDeleteSubscription.</summary>
        void EndDeleteSubscription(IAsyncResult asyncResult);

        /// <summary>Runs an action (method) of the device model; its requests to the user come as OnHandleActionRequestCallback.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiAlreadyLockedException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        IAsyncResult BeginInvokeAction(Guid sessionId, string instanceId, EditContextReference editContext, Guid invokeId, NodeSpecifier node, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginInvokeAction.</summary>
        DataValue EndInvokeAction(IAsyncResult asyncResult);

        /// <summary>Reads attributes of nodes; online nodes are read from the device through the client's Transaction callback.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiNothingToDoException))]
        [FaultContract(typeof(FdiMaxAgeInvalidException))]
        [FaultContract(typeof(FdiNotSupportedException))]
        [FaultContract(typeof(FdiTooManyOperationsException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        IAsyncResult BeginRead(Guid sessionId, string instanceId, EditContextReference editContext, uDTMList<ReadSpecifier> attributesToRead, bool returnInnerErrorInfo, uint maxAge, Guid transactionId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginRead.</summary>
        uDTMList<ReadResult> EndRead(IAsyncResult asyncResult);

        /// <summary>Adds monitored items to a subscription; their changes come as OnDataChangeCallback.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidSubscriptionIdException))]
        [FaultContract(typeof(FdiTooManySubscriptionsException))]
        [FaultContract(typeof(FdiInvalidNodeException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [FaultContract(typeof(FdiNothingToDoException))]
        IAsyncResult BeginSubscribe(Guid sessionId, string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemSpecifier> monitoredItemsToAdd, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginSubscribe.</summary>
        uDTMList<SubscribeResult> EndSubscribe(IAsyncResult asyncResult);

        /// <summary>Removes monitored items from a subscription.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidSubscriptionIdException))]
        [FaultContract(typeof(FdiInvalidNodeException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginUnsubscribe(Guid sessionId, string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemId> monitoredItemIds, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginUnsubscribe.</summary>
        uDTMList<UnsubscribeResult> EndUnsubscribe(IAsyncResult asyncResult);

        /// <summary>Writes values of nodes in an edit context.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiNothingToDoException))]
        [FaultContract(typeof(FdiTooManyOperationsException))]
        [FaultContract(typeof(FdiAlreadyLockedException))]
        [FaultContract(typeof(FdiLockRequiredException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        IAsyncResult BeginWrite(Guid sessionId, string instanceId, EditContextReference editContext, uDTMList<WriteSpecifier> variablesToWrite, bool returnInnerErrorInfo, Guid transactionId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginWrite.</summary>
        uDTMList<WriteResult> EndWrite(IAsyncResult asyncResult);

        /// <summary>Creates an edit context on top of another.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [FaultContract(typeof(EnableCommunicationException))]
        IAsyncResult BeginCreateEditContext(Guid sessionId, string instanceId, EditContextReference parentEditContext, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginCreateEditContext.</summary>
        EditContextReference EndCreateEditContext(IAsyncResult asyncResult);

        /// <summary>Closes an edit context and drops its changes.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginCloseEditContext(Guid sessionId, string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginCloseEditContext.</summary>
        void EndCloseEditContext(IAsyncResult asyncResult);

        /// <summary>Reads the device parameters into the data set, after the user confirms.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginUpload(Guid sessionId, string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginUpload.</summary>
        UploadResult EndUpload(IAsyncResult asyncResult);

        /// <summary>Writes the data set to the device, after the user confirms.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginDownload(Guid sessionId, string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginDownload.</summary>
        DownloadResult EndDownload(IAsyncResult asyncResult);

        /// <summary>Drops the cached values read from the device.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginInvalidateDeviceParameters(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginInvalidateDeviceParameters.</summary>
        void EndInvalidateDeviceParameters(IAsyncResult asyncResult);

        /// <summary>Applies (or drops) the changes of an edit context.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginCommitEditContext(Guid sessionId, string instanceId, EditContextReference editContext, bool applyChanges, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginCommitEditContext.</summary>
        CommitResult EndCommitEditContext(IAsyncResult asyncResult);

        /// <summary>Lists the templates of the package.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginGetListOfTemplates(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginGetListOfTemplates.</summary>
        IEnumerable<Template> EndGetListOfTemplates(IAsyncResult asyncResult);

        /// <summary>Sets the values of a template in the data set.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        IAsyncResult BeginApplyValuesOfTemplate(Guid sessionId, string instanceId, string templateName, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginApplyValuesOfTemplate.</summary>
        void EndApplyValuesOfTemplate(IAsyncResult asyncResult);

        /// <summary>Gets the device parameters of an edit context.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        IAsyncResult BeginGetParameter(Guid sessionId, string instanceId, EditContextReference editContext, ParameterFilter paramFilter, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginGetParameter.</summary>
        IEnumerable<FdiParameter> EndGetParameter(IAsyncResult asyncResult);

        /// <summary>Sets device parameters in the data set.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiUnexpectedErrorException))]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        IAsyncResult BeginSetParameter(Guid sessionId, string instanceId, IEnumerable<FdiParameter> parameters, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginSetParameter.</summary>
        IEnumerable<SetParameterResult> EndSetParameter(IAsyncResult asyncResult);

        /// <summary>Leaves the edit mode of a node, dropping it.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginAbortEditMode(Guid sessionId, string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginAbortEditMode.</summary>
        void EndAbortEditMode(IAsyncResult asyncResult);

        /// <summary>Enters the edit mode of a node.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginEnterEditMode(Guid sessionId, string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginEnterEditMode.</summary>
        void EndEnterEditMode(IAsyncResult asyncResult);

        /// <summary>Leaves the edit mode of a node.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginExitEditMode(Guid sessionId, string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginExitEditMode.</summary>
        void EndExitEditMode(IAsyncResult asyncResult);

        /// <summary>Releases the lock of a node.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginExitLock(Guid sessionId, string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginExitLock.</summary>
        void EndExitLock(IAsyncResult asyncResult);

        /// <summary>Locks a node for the session.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(FdiAlreadyLockedException))]
        [FaultContract(typeof(FdiNotSupportedException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginInitLock(Guid sessionId, string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginInitLock.</summary>
        void EndInitLock(IAsyncResult asyncResult);

        /// <summary>Lists the device packages of the repository.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        IAsyncResult BeginGetCatalogs(Guid sessionId, string pkgRepositoryPath, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginGetCatalogs.</summary>
        IEnumerable<CatalogItem> EndGetCatalogs(IAsyncResult asyncResult);

        /// <summary>Gets a UIP package of a device package.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        IAsyncResult BeginGetUipStream(Guid sessionId, Guid uuid, string packageId, string pkgRepositoryPath, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginGetUipStream.</summary>
        UipDownloadResult EndGetUipStream(IAsyncResult asyncResult);

        /// <summary>Enables communication with the device.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(EnableCommunicationException))]
        IAsyncResult BeginEnableCommunication(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginEnableCommunication.</summary>
        bool EndEnableCommunication(IAsyncResult asyncResult);

        /// <summary>Disables communication with the device.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        IAsyncResult BeginDisableCommunication(Guid sessionId, string instanceId, DisableReason disableReason, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginDisableCommunication.</summary>
        bool EndDisableCommunication(IAsyncResult asyncResult);

        /// <summary>Checks that the connected device is of the package's type.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(FdiException))]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        IAsyncResult BeginValidateDeviceType(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginValidateDeviceType.</summary>
        string EndValidateDeviceType(IAsyncResult asyncResult);

        /// <summary>Ends direct access to the device.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiAlreadyLockedException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(FdiLockRequiredException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginExitDirectAccess(Guid sessionId, string instanceId, bool invalidateCache, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginExitDirectAccess.</summary>
        void EndExitDirectAccess(IAsyncResult asyncResult);

        /// <summary>Starts direct access to the device for the session.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiAlreadyLockedException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(FdiLockRequiredException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginInitDirectAccess(Guid sessionId, string instanceId, string context, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginInitDirectAccess.</summary>
        void EndInitDirectAccess(IAsyncResult asyncResult);

        /// <summary>Sends a request to the device under direct access and returns its answer.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(FdiLockRequiredException))]
        [FaultContract(typeof(ArgumentNullException))]
        [FaultContract(typeof(FdiInvalidStateException))]
        [FaultContract(typeof(uFdiDtmHostException))]
        IAsyncResult BeginTransfer(Guid sessionId, string instanceId, string sendData, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginTransfer.</summary>
        string EndTransfer(IAsyncResult asyncResult);

        /// <summary>Loads an instance of a device package.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(LoadPackageFailedException))]
        [FaultContract(typeof(InvalidLicenseException))]
        IAsyncResult BeginLoadPackageInstance(Guid sessionId, LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginLoadPackageInstance.</summary>
        PackageInstanceInfo EndLoadPackageInstance(IAsyncResult asyncResult);

        /// <summary>Unloads a package instance.</summary>
        [OperationContract(AsyncPattern = true)]
        [FaultContract(typeof(InvalidSessionException))]
        [FaultContract(typeof(InvalidInstanceIdException))]
        [FaultContract(typeof(UnloadPackageFailedException))]
        IAsyncResult BeginUnloadPackageInstance(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginUnloadPackageInstance.</summary>
        void EndUnloadPackageInstance(IAsyncResult asyncResult);

        /// <summary>Lists the device variants of a package.</summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetDeviceVariants(Guid sessionId, LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginGetDeviceVariants.</summary>
        ComponentFolder EndGetDeviceVariants(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Calls from the FDI server to the client of a session.
    /// </summary>
    public interface IFdiDeviceModelServiceCallback
    {
        /// <summary>Changed values of monitored items.</summary>
        [OperationContract(IsOneWay = true)]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        void OnDataChangeCallback(SubscriptionId subscriptionId, uDTMList<ChangeNotificationData> values);

        /// <summary>A request of a running action to the user.</summary>
        [OperationContract(IsOneWay = true)]
        void OnHandleActionRequestCallback(object sender, BuiltinArgs builtinArgs);

        /// <summary>The confirmation question of an upload or download.</summary>
        [OperationContract(IsOneWay = true)]
        void OnHandleUpDownloadDialogRequestCallback(Guid transactionId, DialogRequest dialogRequest);

        /// <summary>A warning to show to the user.</summary>
        [OperationContract(IsOneWay = true)]
        void OnWarningMessageDialogCallback(string messageText, string details);

        /// <summary>The block configuration of the device changed.</summary>
        [OperationContract(IsOneWay = true)]
        void OnUpdateBlockConfigurationCompleted(IEnumerable<EntryPoint> entryPoints);

        /// <summary>Sends device transactions through the frame's online communication.</summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginTransaction(Guid callIdentifier, List<CSTransactionRequest> transactionRequests, AsyncCallback callback, object asyncState);

        /// <summary>Ends BeginTransaction with the device's answers.</summary>
        List<CSTransactionResponse> EndTransaction(IAsyncResult asyncResult);

        /// <summary>Cancels device transactions.</summary>
        [OperationContract(IsOneWay = true)]
        void CancelTransaction(Guid callIdentifier);
    }
}
