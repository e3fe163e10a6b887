/*
 * Declares the asynchronous contract through which device-side code works with package instances,
 * each operation named by an instanceId string. Most operations are split into a Begin call that
 * starts the work and returns an IAsyncResult, and an End call that must get that same
 * IAsyncResult to return the result or finish a void operation. Edit contexts flow between calls:
 * BeginCreateEditContext yields an EditContextReference that browse, read, write, upload, download
 * and commit then accept. One-way members send without awaiting a reply, and the events are plain
 * CLR events, not service operations.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.UpDownload;
using uFdiDtm.DataContracts.Catalog;
using uFDI.Infrastructure.Datatypes;
using System.ServiceModel.Channels;
using uFdiDtm.DataContracts.PackageInstanceManagement;

namespace uFdiDtm.DeviceBO.Services
{
    /// <summary>
    /// Only members marked OperationContract are operations; the four events carry no such
    /// attribute.
    /// </summary>
    internal interface IDeviceModelClient
    {
        event DataChangeCallback DataChanged;

        event HandleActionRequest OnHandleActionRequest;

        event HandleUpDownloadDialogRequest OnHandleUpDownloadDialogRequest;

        event WarningMessageDialog OnWarningMessageDialog;

        #region IAsyncResult Requests

 
        /// <summary>
        /// With AsyncPattern = true, WCF treats a Begin method and its End method as one operation.
        /// The callback fires when the work completes, and asyncState comes back unchanged in
        /// IAsyncResult.AsyncState so the callback can find its own context.
        /// </summary>
        [OperationContract(AsyncPattern = true)]

        IAsyncResult BeginBrowse(string instanceId, EditContextReference editContext, NodeSpecifier nodeToBrowse, AsyncCallback callback, object asyncState);

        /// <summary>
        /// The update rate is a uint, so a negative rate cannot be requested; the new subscription
        /// comes back as SubscriptionData from EndCreateSubscription.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginCreateSubscription(string instanceId, EditContextReference editContext, uint requestedUpdateRate, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginDeleteSubscription(string instanceId, SubscriptionId subscriptionId, AsyncCallback callback, object asyncState);

        /// <summary>
        /// The caller supplies invokeId as a Guid alongside the node; the outcome is a single
        /// DataValue from EndInvokeAction.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginInvokeAction(string instanceId, EditContextReference editContext, Guid invokeId, NodeSpecifier node, AsyncCallback callback, object asyncState);
        

        /// <summary>
        /// This ServiceKnownType form makes WCF call the static ReturnKnownTypes method on
        /// KnownTypeProvider for extra types the serializer must accept, so derived value types in
        /// the specifiers and results can cross the wire. maxAge is a uint, and
        /// returnInnerErrorInfo asks for nested error details in the results.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        IAsyncResult BeginRead(string instanceId, EditContextReference editContext, uDTMList<ReadSpecifier> attributesToRead, bool returnInnerErrorInfo, uint maxAge, AsyncCallback callback, object asyncState);


        /// <summary>
        /// Subscribe and Unsubscribe take a SubscriptionId rather than an edit context, and both
        /// work on whole uDTMList batches, returning per-item results from their End calls.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSubscribe(string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemSpecifier> monitoredItemsToAdd, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState);

       
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginUnsubscribe(string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemId> monitoredItemIds, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        IAsyncResult BeginWrite(string instanceId, EditContextReference editContext, uDTMList<WriteSpecifier> variablesToWrite, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState);

        /// <summary>
        /// An existing EditContextReference is passed as parent, and EndCreateEditContext returns a
        /// new reference for later calls that take an editContext parameter.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginCreateEditContext(string instanceId, EditContextReference parentEditContext, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginCloseEditContext(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginUpload(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState);
        
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginDownload(string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginInvalidateDeviceParameters(string instanceId, AsyncCallback callback, object asyncState);

        /// <summary>
        /// applyChanges is passed through to the commit, and EndCommitEditContext reports a
        /// CommitResult. Closing the context is a separate BeginCloseEditContext call.
        /// </summary>
        [OperationContract(AsyncPattern = true)]

        IAsyncResult BeginCommitEditContext(string instanceId, EditContextReference editContext, bool applyChanges, AsyncCallback callback, object asyncState);
        
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetListOfTemplates(string instanceId, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginApplyValuesOfTemplate(string instanceId, string templateName, AsyncCallback callback, object asyncState);

        #endregion

        #region Cancel Requests

        /// <summary>
        /// IsOneWay = true means the client sends the message and returns at once, so no reply or
        /// service-side error comes back. The Action string fixes the message action name, and
        /// asyncResult names the pending Begin call to cancel.
        /// </summary>
        [OperationContract(IsOneWay = true, Action = "DeviceModelClient/CancelBrowse")]
        void CancelBrowse(string instanceId, IAsyncResult asyncResult);

        [OperationContract(IsOneWay = true, Action = "DeviceModelClient/CancelInvokeAction")]
        void CancelInvokeAction(string instanceId, IAsyncResult asyncResult);

        [OperationContract(IsOneWay = true, Action = "DeviceModelClient/CancelRead")]
        void CancelRead(string instanceId, IAsyncResult asyncResult);

        [OperationContract(IsOneWay = true, Action = "DeviceModelClient/CancelWrite")]
        void CancelWrite(string instanceId, IAsyncResult asyncResult);

        #endregion

        #region EndRequests

        /// <summary>
        /// Each End call blocks until its operation completes if it has not yet done so, then
        /// returns the result or rethrows the operation's failure.
        /// </summary>
        [OperationContract]

        uDTMList<BrowseResult> EndBrowse(IAsyncResult asyncResult);

        [OperationContract]
        SubscriptionData EndCreateSubscription(IAsyncResult asyncResult);

        [OperationContract]
        void EndDeleteSubscription(IAsyncResult asyncResult);
        
        [OperationContract]
        DataValue EndInvokeAction(IAsyncResult asyncResult);

        /// <summary>
        /// The Read and Write End methods repeat the known-type provider so their results
        /// deserialize with the same extra types as their requests.
        /// </summary>
        [OperationContract]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        uDTMList<ReadResult> EndRead(IAsyncResult asyncResult);

        [OperationContract]
        uDTMList<SubscribeResult> EndSubscribe(IAsyncResult asyncResult);

        [OperationContract]
        uDTMList<UnsubscribeResult> EndUnsubscribe(IAsyncResult asyncResult);

        [OperationContract]
        [ServiceKnownType("ReturnKnownTypes", typeof(KnownTypeProvider))]
        uDTMList<WriteResult> EndWrite(IAsyncResult asyncResult);

        [OperationContract]
        EditContextReference EndCreateEditContext(IAsyncResult asyncResult);

        [OperationContract]
        CommitResult EndCommitEditContext(IAsyncResult asyncResult);

        [OperationContract]
        void EndCloseEditContext(IAsyncResult asyncResult);

        [OperationContract]
        UploadResult EndUpload(IAsyncResult asyncResult);

        [OperationContract]
        DownloadResult EndDownload(IAsyncResult asyncResult);

        [OperationContract]
        IEnumerable<Template> EndGetListOfTemplates(IAsyncResult asyncResult);

        [OperationContract]
        void EndApplyValuesOfTemplate(IAsyncResult asyncResult);

        [OperationContract]
        void EndInvalidateDeviceParameters(IAsyncResult asyncResult);
        
        #endregion

        #region GetParameter/SetParameter Models

        /// <summary>
        /// The ParameterFilter narrows which parameters come back, and an edit context is given as
        /// for reads.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetParameters(string instanceId, EditContextReference editContext, ParameterFilter paramFilter, AsyncCallback callback, object asyncState);

        [OperationContract]
        IEnumerable<FdiParameter> EndGetParameter(IAsyncResult asyncResult);

        /// <summary>
        /// Unlike BeginWrite, this takes no edit context and returns one SetParameterResult per
        /// submitted parameter from EndSetParameter.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginSetParameter(string instanceId, IEnumerable<FdiParameter> parameters, AsyncCallback callback, object asyncState);

        [OperationContract]
        IEnumerable<SetParameterResult> EndSetParameter(IAsyncResult asyncResult);

        #endregion 


        #region Oneway Models

        /// <summary>
        /// Cancel is a generic one-way cancel keyed by the pending IAsyncResult, next to the
        /// operation-specific Cancel members above.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Cancel(string instanceId, IAsyncResult asyncResult);

        /// <summary>
        /// The transactionId Guid ties each one-way response to a pending transaction; nothing is
        /// returned to confirm delivery.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendActionResponse(string instanceId, Guid transactionId, ActionResponseInfo response);

        [OperationContract(IsOneWay = true)]
        void SendUpDownloadDialogResponse(string instanceId, Guid transactionId, DialogResponse response);

        #endregion

        /// <summary>
        /// GetCatalogs and GetCatalog are synchronous. Declaring CatalogItem[] as a known type lets
        /// the IEnumerable result be serialized as an array.
        /// </summary>
        [OperationContract]

        [ServiceKnownType(typeof(CatalogItem[]))]
        IEnumerable<CatalogItem> GetCatalogs(string pkgRepositoryPath);

        [OperationContract]

        [ServiceKnownType(typeof(CatalogItem))]
        CatalogItem GetCatalog(string packageId, string pkgRepositoryPath);

        /// <summary>
        /// The UIP package is identified by uuid and packageId within pkgRepositoryPath;
        /// EndGetUipPackageStream delivers a UipDownloadResult.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetUipPackageStream(Guid uuid, string packageId, string pkgRepositoryPath, AsyncCallback callback, object asyncState);

        [OperationContract]
        [ServiceKnownType(typeof(UipDownloadResult))]
        UipDownloadResult EndGetUipPackageStream(IAsyncResult asyncResult);

        /// <summary>
        /// Synchronous. It returns a Guid and also passes back text through the out errorMessage
        /// parameter.
        /// </summary>
        [OperationContract]
        Guid IntroduceCustomUipPackage(string uipPackageFile, out string errorMessage);

        #region EditMode
        /// <summary>
        /// Edit-mode and lock calls each target a NodeSpecifier; only BeginEnterEditMode and
        /// BeginInitLock also take a context string, and every End here returns void.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAbortEditMode(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginEnterEditMode(string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginExitEditMode(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginExitLock(string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginInitLock(string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState);

        [OperationContract]
        void EndAbortEditMode(IAsyncResult asyncResult);

        [OperationContract]
        void EndEnterEditMode(IAsyncResult asyncResult);

        [OperationContract]
        void EndExitEditMode(IAsyncResult asyncResult);

        [OperationContract]
        void EndExitLock(IAsyncResult asyncResult);

        [OperationContract]
        void EndInitLock(IAsyncResult asyncResult);
       
        #endregion

        #region DirectAccess

        /// <summary>
        /// invalidateCache is passed on exit from direct access, and BeginInitDirectAccess takes a
        /// context string.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginExitDirectAccess(string instanceId, bool invalidateCache, AsyncCallback callback, object asyncState);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginInitDirectAccess(string instanceId, string context, AsyncCallback callback, object asyncState);

        /// <summary>
        /// BeginTransfer sends raw string data, and EndTransfer returns the reply as a string.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginTransfer(string instanceId, string sendData, AsyncCallback callback, object asyncState);

        [OperationContract]
        void EndExitDirectAccess(IAsyncResult asyncResult);

        [OperationContract]
        void EndInitDirectAccess(IAsyncResult asyncResult);
       
        [OperationContract]
        string EndTransfer(IAsyncResult asyncResult);

        #endregion

        #region Package Instance Management

        /// <summary>
        /// Loading takes a LoadPackageInfo and reports a PackageInstanceInfo; unloading takes the
        /// instanceId.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginLoadPackageInstance(LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState);

        [OperationContract]
        PackageInstanceInfo EndLoadPackageInstance(IAsyncResult asyncResult);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginUnloadPackageInstance(string instanceId, AsyncCallback callback, object asyncState);

        [OperationContract]
        void EndUnloadPackageInstance(IAsyncResult asyncResult);

        /// <summary>
        /// BeginGetDeviceVariants takes a session Guid with the load info and returns the variants
        /// as a ComponentFolder.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetDeviceVariants(Guid sessionId, LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState);

        [OperationContract]
        ComponentFolder EndGetDeviceVariants(IAsyncResult asyncResult);

        #endregion

        #region Online Stuff

        /// <summary>
        /// Enabling and disabling communication each report a bool from their End call; disabling
        /// also takes a DisableReason.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginEnableCommunication(string instanceId, AsyncCallback callback, object asyncState);

        [OperationContract]
        bool EndEnbleCommunication(IAsyncResult asyncResult);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginDisableCommunication(string instanceId, DisableReason disableReason, AsyncCallback callback, object asyncState);

        [OperationContract]
        bool EndDisableCommunication(IAsyncResult asyncResult);

        /// <summary>
        /// The device type check returns its outcome as a string from EndValidateDeviceType.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginValidateDeviceType(string instanceId, AsyncCallback callback, object asyncState);

        [OperationContract]
        string EndValidateDeviceType(IAsyncResult asyncResult);

        #endregion


    }
}
