using System;
using NativeCallIdentifier = Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier;
using NativeEditContext = Fenvaza.DeviceModelServices.Datatypes.External.EditContext;

namespace Fenvaza.DeviceModelServices.Managed
{
  /// <summary>
  /// The handlers the native delegates call: each converts the call identifier, edit context and
  /// request text and hands the dialog on to the managed dialog support, with a callback that
  /// carries the native one.
  /// </summary>
  internal unsafe partial class BuiltinDialogConverter
  {
    /// <summary>
    /// Hands the native StartShowAbortedDialog on to the dialog support.
    /// </summary>
    private void StartShowAbortedDialog(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* abortedRequest, NativeVoidCallback* callback)
    {
      _builtinDialogSupport.StartShowAbortedDialog(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(abortedRequest), new BuiltinDialogCallback<VoidResult>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartShowAcknowledgeDialog on to the dialog support.
    /// </summary>
    private void StartShowAcknowledgeDialog(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* acknowledgementRequest, NativeVoidCallback* callback)
    {
      _builtinDialogSupport.StartShowAcknowledgeDialog(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(acknowledgementRequest), new BuiltinDialogCallback<VoidResult>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartShowDelayMessageDialog on to the dialog support.
    /// </summary>
    private void StartShowDelayMessageDialog(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* delayMessageRequest, NativeVoidCallback* callback)
    {
      _builtinDialogSupport.StartShowDelayMessageDialog(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(delayMessageRequest), new BuiltinDialogCallback<VoidResult>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartUpdateDialogInformation on to the dialog support.
    /// </summary>
    private void StartUpdateDialogInformation(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* infoRequest, NativeVoidCallback* callback)
    {
      _builtinDialogSupport.StartUpdateDialogInformation(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(infoRequest), new BuiltinDialogCallback<VoidResult>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartAbortingNotification on to the dialog support.
    /// </summary>
    private void StartAbortingNotification(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* abortingNotification, NativeVoidCallback* callback)
    {
      _builtinDialogSupport.StartAbortingNotification(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(abortingNotification), new BuiltinDialogCallback<VoidResult>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartShowParameterInputDialog on to the dialog support.
    /// </summary>
    private void StartShowParameterInputDialog(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* parameterInputRequest, NativeVoidCallback* callback)
    {
      _builtinDialogSupport.StartShowParameterInputDialog(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(parameterInputRequest), new BuiltinDialogCallback<VoidResult>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartShowInputDialog on to the dialog support.
    /// </summary>
    private void StartShowInputDialog(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* inputRequest, NativeInputCallback* callback)
    {
      _builtinDialogSupport.StartShowInputDialog(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(inputRequest), new BuiltinDialogCallback<String>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartShowSelectionDialog on to the dialog support.
    /// </summary>
    private void StartShowSelectionDialog(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* selectionRequest, NativeChoiceCallback* callback)
    {
      _builtinDialogSupport.StartShowSelectionDialog(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(selectionRequest), new BuiltinDialogCallback<UInt32>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartShowMenuDialog on to the dialog support.
    /// </summary>
    private void StartShowMenuDialog(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* showMenuRequest, NativeChoiceCallback* callback)
    {
      _builtinDialogSupport.StartShowMenuDialog(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(showMenuRequest), new BuiltinDialogCallback<UInt32>(callIdentifier, callback));
    }

    /// <summary>
    /// Hands the native StartOnMethodDebugInfo on to the dialog support.
    /// </summary>
    private void StartOnMethodDebugInfo(NativeEditContext* editContext, NativeCallIdentifier* callIdentifier, ContainerState* methodDebugXmlOutput, NativeDebugInfoCallback* callback)
    {
      _builtinDialogSupport.StartOnMethodDebugInfo(NativeConversions.ConvertCallIdentifier(callIdentifier), NativeInterop.ToManagedEditContext(editContext), StringConversion.ToManagedString(methodDebugXmlOutput), new BuiltinDialogCallback<String>(callIdentifier, callback));
    }
  }
}
