using System;
using System.Runtime.InteropServices;

namespace Fenvaza.DeviceModelServices.Managed
{
  /// <summary>Specifies the conversion from a managed IBuiltinDialogSupport with the abstracting it, in a native instance of Fdi.DeviceModelServices.IBuiltinDialogSupport.
  /// </summary>
  internal unsafe partial class BuiltinDialogConverter
  {
    /// <summary>Specifies the delegate of a method for method debug information. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartOnMethodDebugInfoDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* methodDebugXmlOutput, NativeDebugInfoCallback* callback);

    /// <summary>Specifies the delegate of a method to show the aborted dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartShowAbortedDialogDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* abortedRequest, NativeVoidCallback* callback);

    /// <summary>Specifies the delegate of a method to show the acknowledgement dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartShowAcknowledgeDialogDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* acknowledgementRequest, NativeVoidCallback* callback);

    /// <summary>Specifies the delegate of a method to show the delay dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartShowDelayMessageDialogDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* delayMessageRequest, NativeVoidCallback* callback);

    /// <summary>Specifies the delegate of a method to show the input dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartShowInputDialogDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* inputRequest, NativeInputCallback* callback);

    /// <summary>Specifies the delegate of a method to show the menu dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartShowMenuDialogDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* showMenuRequest, NativeChoiceCallback* callback);

    /// <summary>Specifies the delegate of a method to show the parameter input dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartShowParameterInputDialogDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* acknowledgementRequest, NativeVoidCallback* callback);

    /// <summary>Specifies the delegate of a method to show the selection dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartShowSelectionDialogDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* selectionRequest, NativeChoiceCallback* callback);

    /// <summary>Specifies the delegate of a method to update the dialog information. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartUpdateDialogInformationDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* infoRequest, NativeVoidCallback* callback);

    /// <summary>Specifies the delegate of a method to show the aborting notification dialog. The implementation of this method does not receive this "this" pointer of the managed object so we need to captured it at another level.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void StartAbortingNotificationDelegate(Fenvaza.DeviceModelServices.Datatypes.External.EditContext* editContext, Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier, ContainerState* abortingNotification, NativeVoidCallback* callback);

    /// <summary>
    /// These fields keep each delegate alive for the lifetime of this object. Native code holding a
    /// pointer from the properties below relies on the delegate not being collected.
    /// </summary>
    private StartShowAbortedDialogDelegate _StartShowAbortedDialogDelegate;
    private StartShowAcknowledgeDialogDelegate _StartShowAcknowledgeDialogDelegate;
    private StartShowDelayMessageDialogDelegate _StartShowDelayDialogDelegate;
    private StartUpdateDialogInformationDelegate _StartUpdateDialogInformationDelegate;
    private StartAbortingNotificationDelegate _StartAbortingNotificationDelegate;
    private StartShowParameterInputDialogDelegate _StartShowParameterInputDialogDelegate;
    private StartShowInputDialogDelegate _StartShowInputDialogDelegate;
    private StartShowSelectionDialogDelegate _StartShowSelectionDialogDelegate;
    private StartShowMenuDialogDelegate _StartShowMenuDialogDelegate;
    private StartOnMethodDebugInfoDelegate _StartOnMethodDebugInfoDelegate;
    /// <summary>
    /// The implementation the delegate targets forward to. The delegates are bound to instance
    /// methods, which is how the "this" reference reaches the native callbacks.
    /// </summary>
    private IBuiltinDialogSupport _builtinDialogSupport;

    /// <summary>
    /// The dialog support argument is not checked for null. All ten delegates are created here,
    /// once, so each pointer property always refers to the same delegate.
    /// </summary>
    public BuiltinDialogConverter(IBuiltinDialogSupport BuiltinDialog)
    {
      _builtinDialogSupport = BuiltinDialog;
      _StartShowAbortedDialogDelegate = new StartShowAbortedDialogDelegate(StartShowAbortedDialog);
      _StartShowAcknowledgeDialogDelegate = new StartShowAcknowledgeDialogDelegate(StartShowAcknowledgeDialog);
      _StartShowDelayDialogDelegate = new StartShowDelayMessageDialogDelegate(StartShowDelayMessageDialog);
      _StartUpdateDialogInformationDelegate = new StartUpdateDialogInformationDelegate(StartUpdateDialogInformation);
      // The field and delegate for the aborting notification are created with the same pattern as
      // the others. Native code can call it only after it obtains the pointer from
      // PointerToStartAbortingNotification.
      _StartAbortingNotificationDelegate  = new StartAbortingNotificationDelegate(StartAbortingNotification);
      _StartShowParameterInputDialogDelegate = new StartShowParameterInputDialogDelegate(StartShowParameterInputDialog);
      _StartShowInputDialogDelegate = new StartShowInputDialogDelegate(StartShowInputDialog);
      _StartShowSelectionDialogDelegate = new StartShowSelectionDialogDelegate(StartShowSelectionDialog);
      _StartShowMenuDialogDelegate = new StartShowMenuDialogDelegate(StartShowMenuDialog);
      _StartOnMethodDebugInfoDelegate = new StartOnMethodDebugInfoDelegate(StartOnMethodDebugInfo);
    }

    /// <summary>Gets the pointer to StartShowMenuDialog.
    /// </summary>
    public void* PointerToStartShowMenuDialog
    {
      get
      {
        // The pointer stays valid only while this BuiltinDialogConverter is reachable, since
        // GetFunctionPointerForDelegate does not root the delegate.
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartShowMenuDialogDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartShowAbortedDialog.
    /// </summary>
    public void* PointerToStartShowAbortedDialog
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartShowAbortedDialogDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartShowAcknowledgeDialog.
    /// </summary>
    public void* PointerToStartShowAcknowledgeDialog
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartShowAcknowledgeDialogDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartShowDelayDialog.
    /// </summary>
    public void* PointerToStartShowDelayDialog
    {
      get
      {
        // The property name uses "DelayDialog", but it returns the
        // StartShowDelayMessageDialogDelegate instance created in the constructor.
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartShowDelayDialogDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartUpdateDialogInformation.
    /// </summary>
    public void* PointerToStartUpdateDialogInformation
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartUpdateDialogInformationDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartAbortingNotification.
    /// </summary>
    public void* PointerToStartAbortingNotification
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartAbortingNotificationDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartShowParameterInputDialog.
    /// </summary>
    public void* PointerToStartShowParameterInputDialog
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartShowParameterInputDialogDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartShowInputDialog.
    /// </summary>
    public void* PointerToStartShowInputDialog
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartShowInputDialogDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartShowSelectionDialog.
    /// </summary>
    public void* PointerToStartShowSelectionDialog
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartShowSelectionDialogDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to StartOnMethodDebugInfo.
    /// </summary>
    public void* PointerToStartOnMethodDebugInfo
    {
      get
      {
        // Like the other pointers, this one is tied to the lifetime of this converter instance.
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_StartOnMethodDebugInfoDelegate);
        return tmp.ToPointer();
      }
    }
  }
}
