/*
 * Declares an asynchronous device model service contract in which every method returns void. Every
 * method except Delete and StartCancel takes a CallIdentifier and an ICallback<T>, and hands its
 * outcome to that callback; VoidResult serves where no data comes back. The operations cover
 * configuration and release, browsing, reading and writing, subscriptions, enabling and disabling
 * communication, upload and download, edit contexts, parameters, templates, files and EDD data
 * export. Types pass from one call to the next: StartCreateEditContext delivers the EditContext
 * type that many calls accept, and StartGetLegacyDownloadSequence delivers the sequence that
 * StartLegacyDownload takes.
 */
using System;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
    public interface IDeviceModelServices
    {
        /// <summary>
        /// Hands the service its ILogging sink, its built-in dialog support and its
        /// DeviceModelServicesConfiguration in one call; completion arrives as a VoidResult, and
        /// StartRelease takes nothing but the call identifier and callback.
        /// </summary>
        void StartConfiguration(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.ILogging logger, Fenvaza.DeviceModelServices.Managed.IBuiltinDialogSupport builtinDialogSupport, Fenvaza.DeviceModelServices.Managed.DeviceModelServicesConfiguration configuration, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);
        void StartRelease(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);

        /// <summary>
        /// nodeToBrowse is a plain string path, and the outcome is a sequence of BrowseResult
        /// rather than a single result.
        /// </summary>
        void StartBrowse(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, System.String nodeToBrowse, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.BrowseResult>> callback);
        /// <summary>
        /// Reads a batch of ReadSpecifier entries in one call and delivers a ReadResult sequence;
        /// maxAge is an unsigned integer passed alongside the batch.
        /// </summary>
        void StartRead(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, IEnumerable<Fenvaza.DeviceModelServices.Managed.ReadSpecifier> attributesToRead, uint maxAge, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.ReadResult>> callback);
        /// <summary>
        /// Takes a batch of WriteSpecifier entries within an EditContext and delivers a WriteResult
        /// sequence.
        /// </summary>
        void StartWrite(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, IEnumerable<Fenvaza.DeviceModelServices.Managed.WriteSpecifier> variablesToWrite, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.WriteResult>> callback);
        /// <summary>
        /// Two callbacks take part: dataChangeCallback is an IDataChangeCallback kept apart from
        /// the completion callback, which receives the one CreateSubscriptionResult;
        /// requestedUpdateRate is an unsigned 32-bit value.
        /// </summary>
        void StartCreateSubscription(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, System.UInt32 requestedUpdateRate, Fenvaza.DeviceModelServices.Managed.IDataChangeCallback dataChangeCallback, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.CreateSubscriptionResult> callback);
        /// <summary>
        /// The delete, subscribe and unsubscribe calls name the subscription by SubscriptionId and
        /// take no EditContext; subscribing describes items with MonitoredItemSpecifier, while
        /// unsubscribing names them by MonitoredItemId.
        /// </summary>
        void StartDeleteSubscription(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.SubscriptionId subscriptionId, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);
        void StartSubscribe(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.SubscriptionId subscriptionId, IEnumerable<Fenvaza.DeviceModelServices.Managed.MonitoredItemSpecifier> itemsToAdd, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.SubscribeResult>> callback);
        void StartUnsubscribe(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.SubscriptionId subscriptionId, IEnumerable<Fenvaza.DeviceModelServices.Managed.MonitoredItemId> itemsToRemove, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.UnsubscribeResult>> callback);

        /// <summary>
        /// Supplies the IDeviceCommunication object to the service; StartDisableCommunication takes
        /// a DisableReason instead of a communication object.
        /// </summary>
        void StartEnableCommunication(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.IDeviceCommunication deviceCommunication, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);
        /// <summary>
        /// Takes an Isa100BlockConfiguration, the only protocol-specific type in this contract.
        /// </summary>
        void StartUpdateBlockConfiguration(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.Isa100BlockConfiguration updatedIsa100BlockConfig, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);
        void StartDisableCommunication(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.DisableReason disableReason, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);
        /// <summary>
        /// Has no callback, so this call gives the caller no completion signal; the CallIdentifier
        /// is its only argument.
        /// </summary>
        void StartCancel(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier);
        /// <summary>
        /// The two StartInvokeAction overloads differ only in the callback's type argument, so the
        /// compiler picks one by the callback passed: ICallback&lt;Value&gt; to receive a Value, or
        /// ICallback&lt;VoidResult&gt; to receive none.
        /// </summary>
        void StartInvokeAction(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, System.String nodeToInvoke, IEnumerable<Fenvaza.DeviceModelServices.Managed.ActionArgument> arguments, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.Value> callback);
        void StartInvokeAction(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, System.String nodeToInvoke, IEnumerable<Fenvaza.DeviceModelServices.Managed.ActionArgument> arguments, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);
        /// <summary>
        /// Unlike every other member, this takes neither a CallIdentifier nor a callback.
        /// </summary>
        void Delete();
        /// <summary>
        /// Upload and download both take an IUpDownloadDialog; download also takes a DownloadType.
        /// </summary>
        void StartUpload(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.IUpDownloadDialog upDownloadDialog, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.UploadResult> callback);
        void StartDownload(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.DownloadType downloadType, Fenvaza.DeviceModelServices.Managed.IUpDownloadDialog upDownloadDialog, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.DownloadResult> callback);

        /// <summary>
        /// The legacy upload and download variants add an EditContext to the plain versions'
        /// arguments.
        /// </summary>
        void StartLegacyUpload(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, Fenvaza.DeviceModelServices.Managed.IUpDownloadDialog upDownloadDialog, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.UploadResult> callback);
        /// <summary>
        /// Its result type is the LegacyDownloadSequence that StartLegacyDownload takes as
        /// downloadSequence.
        /// </summary>
        void StartGetLegacyDownloadSequence(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.LegacyDownloadSequence> callback);
        void StartLegacyDownload(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, Fenvaza.DeviceModelServices.Managed.IUpDownloadDialog upDownloadDialog, Fenvaza.DeviceModelServices.Managed.LegacyDownloadSequence downloadSequence, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.DownloadResult> callback);

        /// <summary>
        /// Takes a parent EditContext and delivers a new EditContext through the callback.
        /// </summary>
        void StartCreateEditContext(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext parentEditContext, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.EditContext> callback);
        /// <summary>
        /// applyChanges is marshalled as a one-byte U1 value instead of the default four-byte Win32
        /// BOOL, so unmanaged code on the other side sees 0 or 1 in a single byte.
        /// </summary>
        void StartCommitEditContext(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean applyChanges, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.CommitResult> callback);
        void StartCloseEditContext(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);

        /// <summary>
        /// The ParameterFilter picks which parameters come back; the delivered Parameter sequence
        /// is the same type StartSetParameters accepts.
        /// </summary>
        void StartGetParameters(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, Fenvaza.DeviceModelServices.Managed.ParameterFilter filter, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.Parameter>> callback);
        void StartSetParameters(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, IEnumerable<Fenvaza.DeviceModelServices.Managed.Parameter> parameters, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.SetParameterResult>> callback);
        void StartInvalidateDeviceParameters(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.ICallback<Fenvaza.DeviceModelServices.Managed.VoidResult> callback);
        /// <summary>
        /// Template names delivered here are plain strings, and StartGetValuesOfTemplate takes one
        /// such name.
        /// </summary>
        void StartGetListOfTemplates(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.Template>> callback);
        void StartGetValuesOfTemplate(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, System.String templateName, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.Parameter>> callback);

        /// <summary>
        /// StartGetValuesOfFile takes a file name string and, like the template lookup, delivers a
        /// Parameter sequence.
        /// </summary>
        void StartGetListOfFiles(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.EddFile>> callback);
        void StartGetValuesOfFile(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, System.String fileName, Fenvaza.DeviceModelServices.Managed.ICallback<IEnumerable<Fenvaza.DeviceModelServices.Managed.Parameter>> callback);

        /// <summary>
        /// Both this call and StartGetEDDItemsXML deliver a single string for the given
        /// EditContext.
        /// </summary>
        void StartGetSimulationData(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, Fenvaza.DeviceModelServices.Managed.ICallback<System.String> callback);
        void StartGetEDDItemsXML(Fenvaza.DeviceModelServices.Managed.CallIdentifier callIdentifier, Fenvaza.DeviceModelServices.Managed.EditContext editContext, Fenvaza.DeviceModelServices.Managed.ICallback<System.String> callback);
    }
}
