/*
 * Declares the client-side surface for working with FDI package instances: catalog lookup, loading
 * and unloading packages, browsing, reading and writing device data, subscriptions, edit contexts,
 * upload and download, locks, direct access and templates. Almost every operation follows the
 * Begin/End asynchronous pattern. The Begin method takes the standard AsyncCallback and state and
 * returns an IAsyncResult, and the caller hands that IAsyncResult to the End method of the same
 * operation to get the result. Requests from the service side appear as events, and the caller
 * answers action and up/download requests with the transaction id they carried. Implementations
 * are disposable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.UpDownload;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DataContracts.Catalog;

using uFDI.Infrastructure;
using uFDI.Infrastructure.DeviceAccess;
using uFDI.Infrastructure.Datatypes;

namespace uFdiDtm.DeviceBO.Interfaces
{
    /// <summary>
    /// The interface describing uFdi services
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public interface IFdiService : IDisposable
    {
        #region Catalog management
        /// <summary>
        /// Catalog queries are synchronous and take the package repository path to search;
        /// GetCatalog narrows the lookup to a single package id.
        /// </summary>
        IEnumerable<CatalogItem> GetCatalogs(string pkgRepositoryPath);

        CatalogItem GetCatalog(string packageId, string pkgRepositoryPath);

        /// <summary>
        /// Takes a uuid, a package id and the repository path instead of an instance id;
        /// EndGetUipPackageStream yields a UipDownloadResult.
        /// </summary>
        IAsyncResult BeginGetUipPackageStream(Guid uuid, string packageId, string pkgRepositoryPath,
            AsyncCallback callback, object asyncState);

        UipDownloadResult EndGetUipPackageStream(IAsyncResult asyncResult);

        /// <summary>
        /// Synchronous; returns a Guid and also sets errorMessage through an out parameter.
        /// </summary>
        Guid IntroduceCustomUipPackage(string uipPackageFile, out string errorMessage);
        #endregion


        #region Notifications and Callbacks
        /// <summary>
        /// Device Data Changed notifications.
        /// </summary>
        event DataChangeCallback DataChanged;
        /// <summary>
        /// A callback from FDI DTM for an action request 
        /// </summary>
        event HandleActionRequest OnHandleActionRequest;
        /// <summary>
        /// A callback to send the upload or download dialogs
        /// </summary>
        event HandleUpDownloadDialogRequest OnHandleUpDownloadDialogRequest;
        /// <summary>
        /// A callback to send warning message dialogs
        /// </summary>
        event WarningMessageDialog OnWarningMessageDialog;
        #endregion

        #region Methods
        /// <summary>
        /// Like most operations here, it addresses its target by instanceId and, where the
        /// parameter is present, by an EditContextReference.
        /// </summary>
        IAsyncResult BeginBrowse(string instanceId,
            EditContextReference editContext, NodeSpecifier nodeToBrowse,
            AsyncCallback callback, object asyncState);

        /// <summary>
        /// Creating a subscription takes an edit context and a requested update rate, and
        /// EndCreateSubscription yields SubscriptionData. BeginSubscribe, BeginUnsubscribe and
        /// BeginDeleteSubscription take a SubscriptionId.
        /// </summary>
        IAsyncResult BeginCreateSubscription(string instanceId,
            EditContextReference editContext, UInt32 requestedUpdateRate,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginDeleteSubscription(string instanceId,
            SubscriptionId subscriptionId,
            AsyncCallback callback, object asyncState);

        /// <summary>
        /// The caller supplies invokeId as a Guid together with the node to invoke; EndInvokeAction
        /// returns a DataValue.
        /// </summary>
        IAsyncResult BeginInvokeAction(string instanceId,
            EditContextReference editContext, Guid invokeId, NodeSpecifier node,
            AsyncCallback callback, object asyncState);

        /// <summary>
        /// Takes a list of read specifiers and yields a list of ReadResult. BeginWrite and
        /// BeginSubscribe likewise take lists and a returnInnerErrorInfo flag.
        /// </summary>
        IAsyncResult BeginRead(string instanceId,
            EditContextReference editContext, uDTMList<ReadSpecifier> attributesToRead, bool returnInnerErrorInfo, UInt32 maxAge,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginSubscribe(string instanceId,
            SubscriptionId subscriptionId, uDTMList<MonitoredItemSpecifier> monitoredItemsToAdd, bool returnInnerErrorInfo,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginUnsubscribe(string instanceId,
            SubscriptionId subscriptionId, uDTMList<MonitoredItemId> monitoredItemIds,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginWrite(string instanceId,
            EditContextReference editContext, uDTMList<WriteSpecifier> variablesToWrite, bool returnInnerErrorInfo,
            AsyncCallback callback, object asyncState);

        /// <summary>
        /// Takes a parent edit context, and EndCreateEditContext yields a new EditContextReference.
        /// BeginCommitEditContext takes an applyChanges flag and yields a CommitResult.
        /// </summary>
        IAsyncResult BeginCreateEditContext(string instanceId,
            EditContextReference parentEditContext,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginCloseEditContext(string instanceId,
            EditContextReference editContext,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginUpload(string instanceId,
            EditContextReference editContext,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginDownload(string instanceId,
            EditContextReference editContext,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginInvalidateDeviceParameters(string instanceId,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginCommitEditContext(string instanceId,
            EditContextReference editContext, bool applyChanges,
           AsyncCallback callback, object asyncState);

        IAsyncResult BeginGetListOfTemplates(string instanceId,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginApplyValuesOfTemplate(string instanceId, string templateName,
            AsyncCallback callback, object asyncState);

        /// <summary>
        /// Each specific cancel method takes the IAsyncResult returned by the Begin call to be
        /// cancelled, together with its instanceId.
        /// </summary>
        void CancelBrowse(string instanceId, IAsyncResult asyncResult);

        void CancelInvokeAction(string instanceId, IAsyncResult asyncResult);

        void CancelRead(string instanceId, IAsyncResult asyncResult);

        void CancelWrite(string instanceId, IAsyncResult asyncResult);

        uDTMList<BrowseResult> EndBrowse(IAsyncResult asyncResult);

        SubscriptionData EndCreateSubscription(IAsyncResult asyncResult);

        void EndDeleteSubscription(IAsyncResult asyncResult);

        DataValue EndInvokeAction(IAsyncResult asyncResult);

        uDTMList<ReadResult> EndRead(IAsyncResult asyncResult);

        uDTMList<SubscribeResult> EndSubscribe(IAsyncResult asyncResult);

        uDTMList<UnsubscribeResult> EndUnsubscribe(IAsyncResult asyncResult);

        uDTMList<WriteResult> EndWrite(IAsyncResult asyncResult);

        EditContextReference EndCreateEditContext(IAsyncResult asyncResult);

        CommitResult EndCommitEditContext(IAsyncResult asyncResult);

        void EndCloseEditContext(IAsyncResult asyncResult);

        UploadResult EndUpload(IAsyncResult asyncResult);

        DownloadResult EndDownload(IAsyncResult asyncResult);

        IEnumerable<Template> EndGetListOfTemplates(IAsyncResult asyncResult);

        void EndApplyValuesOfTemplate(IAsyncResult asyncResult);

        void EndInvalidateDeviceParameters(IAsyncResult asyncResult);

        /// <summary>
        /// Provide the Response for action
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="transactionId">Id as registered in the first place when the action request was sent to the client</param>
        /// <param name="response">action response</param>
        void SendActionResponse(string instanceId, Guid transactionId, ActionResponseInfo response);

        /// <summary>
        /// Provide response for Upload or download query
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="transactionId">Id as registered in the first place when the query was sent to the client</param>
        /// <param name="response">dialog response</param>
        void SendUpDownloadDialogResponse(string instanceId, Guid transactionId, DialogResponse response);

        /// <summary>
        /// EndGetParameters yields FdiParameter items, the same type that BeginSetParameters takes,
        /// and EndSetParameters yields SetParameterResult items.
        /// </summary>
        IAsyncResult BeginGetParameters(string instanceId,
            EditContextReference editContext,
            ParameterFilter paramFilter,
                AsyncCallback callback, object asyncState);

        IEnumerable<FdiParameter> EndGetParameters(IAsyncResult asyncResult);

        IAsyncResult BeginSetParameters(string instanceId,
            IEnumerable<FdiParameter> parameters,
            AsyncCallback callback, object asyncState);

        IEnumerable<SetParameterResult> EndSetParameters(IAsyncResult asyncResult);

        /// <summary>
        /// Unlike CancelBrowse and the other specific cancel methods, this one names no operation
        /// and takes any IAsyncResult along with its instanceId.
        /// </summary>
        void Cancel(string instanceId, IAsyncResult asyncResult);

        IAsyncResult BeginAbortEditMode(string instanceId,
            NodeSpecifier node,
            AsyncCallback callback, object asyncState);

        /// <summary>
        /// BeginEnterEditMode and BeginInitLock take a context string in addition to the node; the
        /// matching abort, exit and unlock calls take only the node.
        /// </summary>
        IAsyncResult BeginEnterEditMode(string instanceId,
            NodeSpecifier node, string context,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginExitEditMode(string instanceId,
            NodeSpecifier node,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginExitLock(string instanceId,
            NodeSpecifier node,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginInitLock(string instanceId,
            NodeSpecifier node, string context,
            AsyncCallback callback, object asyncState);

        void EndAbortEditMode(IAsyncResult asyncResult);

        void EndEnterEditMode(IAsyncResult asyncResult);

        void EndExitEditMode(IAsyncResult asyncResult);

        void EndExitLock(IAsyncResult asyncResult);

        void EndInitLock(IAsyncResult asyncResult);

        /// <summary>
        /// BeginInitDirectAccess takes a context string, BeginTransfer sends a string and
        /// EndTransfer returns a string, and BeginExitDirectAccess takes an invalidateCache flag.
        /// </summary>
        IAsyncResult BeginExitDirectAccess(string instanceId,
            bool invalidateCache,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginInitDirectAccess(string instanceId,
            string context,
            AsyncCallback callback, object asyncState);

        IAsyncResult BeginTransfer(string instanceId,
            string sendData,
            AsyncCallback callback, object asyncState);

        void EndExitDirectAccess(IAsyncResult asyncResult);

        void EndInitDirectAccess(IAsyncResult asyncResult);

        string EndTransfer(IAsyncResult asyncResult);

        /// <summary>
        /// Takes no instanceId, only a LoadPackageInfo; EndLoadPackageInstance yields a
        /// PackageInstanceInfo.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        IAsyncResult BeginLoadPackageInstance(
            LoadPackageInfo loadPackageInfo,
            AsyncCallback callback, object asyncState);

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        PackageInstanceInfo EndLoadPackageInstance(IAsyncResult asyncResult);

        IAsyncResult BeginUnloadPackageInstance(string instanceId, AsyncCallback callback, object asyncState);

        void EndUnloadPackageInstance(IAsyncResult asyncResult);

        /// <summary>
        /// EndEnbleCommunication and EndDisableCommunication both return a Boolean; disabling also
        /// takes a DisableReason.
        /// </summary>
        IAsyncResult BeginEnableCommunication(string instanceId, AsyncCallback callback, object asyncState);

        Boolean EndEnbleCommunication(IAsyncResult asyncResult);

        IAsyncResult BeginDisableCommunication(string instanceId, DisableReason disableReason, AsyncCallback callback, object asyncState);

        Boolean EndDisableCommunication(IAsyncResult asyncResult);

        /// <summary>
        /// EndValidateDeviceType returns its outcome as a String.
        /// </summary>
        IAsyncResult BeginValidateDeviceType(string instanceId, AsyncCallback callback, object asyncState);

        String EndValidateDeviceType(IAsyncResult asyncResult);
        #endregion
    }
}
