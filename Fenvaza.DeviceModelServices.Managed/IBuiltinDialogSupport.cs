using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// The dialogs the engine's built-ins (EDD methods and actions) show through the host. Each
    /// request arrives as the engine's text, and each dialog completes through its callback.
    /// </summary>
    public interface IBuiltinDialogSupport
    {
        /// <summary>
        /// Shows that a method was aborted.
        /// </summary>
        void StartShowAbortedDialog(CallIdentifier callIdentifier, EditContext editContext, String abortedRequest, ICallback<VoidResult> callback);

        /// <summary>
        /// Shows a message the user acknowledges.
        /// </summary>
        void StartShowAcknowledgeDialog(CallIdentifier callIdentifier, EditContext editContext, String acknowledgementRequest, ICallback<VoidResult> callback);

        /// <summary>
        /// Shows a message for a delay.
        /// </summary>
        void StartShowDelayMessageDialog(CallIdentifier callIdentifier, EditContext editContext, String delayMessageRequest, ICallback<VoidResult> callback);

        /// <summary>
        /// Updates the information of the open dialog.
        /// </summary>
        void StartUpdateDialogInformation(CallIdentifier callIdentifier, EditContext editContext, String infoRequest, ICallback<VoidResult> callback);

        /// <summary>
        /// Notifies that a method is being aborted.
        /// </summary>
        void StartAbortingNotification(CallIdentifier callIdentifier, EditContext editContext, String abortingNotification, ICallback<VoidResult> callback);

        /// <summary>
        /// Lets the user edit a parameter.
        /// </summary>
        void StartShowParameterInputDialog(CallIdentifier callIdentifier, EditContext editContext, String parameterInputRequest, ICallback<VoidResult> callback);

        /// <summary>
        /// Asks the user for a value; the callback takes the text entered.
        /// </summary>
        void StartShowInputDialog(CallIdentifier callIdentifier, EditContext editContext, String inputRequest, ICallback<String> callback);

        /// <summary>
        /// Lets the user pick one of several entries; the callback takes the index chosen.
        /// </summary>
        void StartShowSelectionDialog(CallIdentifier callIdentifier, EditContext editContext, String selectionRequest, ICallback<UInt32> callback);

        /// <summary>
        /// Shows a menu; the callback takes the index of the entry chosen.
        /// </summary>
        void StartShowMenuDialog(CallIdentifier callIdentifier, EditContext editContext, String showMenuRequest, ICallback<UInt32> callback);

        /// <summary>
        /// Passes a method's debug information (XML); the callback takes the debugger's answer.
        /// </summary>
        void StartOnMethodDebugInfo(CallIdentifier callIdentifier, EditContext editContext, String methodDebugXmlOutput, ICallback<String> callback);
    }
}
