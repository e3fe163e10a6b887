using System;
using System.Windows;
using uDTMBase.Common;
using uFDI.Infrastructure.DeviceAccess;

namespace uFdiDtm.DeviceUI
{
    /// <summary>
    /// Called when a view asks to be closed.
    /// </summary>
    public delegate void CloseEventDelegate();

    /// <summary>
    /// A view of a device UI as the UI model loads it.
    /// </summary>
    public interface IDeviceUIView
    {
        /// <summary>Raised when the view asks to be closed.</summary>
        event CloseEventDelegate Close;

        /// <summary>Sets the view going; false when it cannot be shown.</summary>
        bool Initialize();

        /// <summary>Shows the current values again.</summary>
        void Refresh();

        /// <summary>Asks the view whether it may be released.</summary>
        bool PrepareToRelease();

        /// <summary>Tells the view that the device went online or offline.</summary>
        void OnOnlineStateChanged(bool state);
    }

    /// <summary>
    /// The device UI's access to the business object: user dialogs through the frame, the FDI
    /// service, and the business object's callbacks.
    /// </summary>
    public interface IUiDmsHandler : IDisposable
    {
        /// <summary>The business object's connector.</summary>
        IUDtmUIConnector2 DtmUIConnector { get; }

        /// <summary>Raised when values of a subscription changed.</summary>
        event DataChangeCallback DataChanged;

        /// <summary>Shows a message box through the frame's user dialog.</summary>
        MessageBoxResult ShowUserDialog(string title, string messageBoxText, MessageBoxImage icon, MessageBoxButton buttons);
    }
}
