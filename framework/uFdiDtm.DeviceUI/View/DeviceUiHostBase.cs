using System;
using System.Windows;
using System.Windows.Controls;
using uDTMBase.Common;
using uFdiDtm.DeviceUI.ViewModel;

namespace uFdiDtm.DeviceUI.View
{
    /// <summary>
    /// Base of the device UI hosts: the view over a device UI host view model, with cancel and
    /// the server's warnings shown through the frame's user dialog.
    /// </summary>
    public class DeviceUiHostBase : UserControl, IDeviceUIView, IDisposable
    {
        private CloseEventDelegate _OnClose;

        /// <summary>The host's view model.</summary>
        protected DeviceUiHostViewModelBase _ViewModel;

        /// <summary>Raised when the user cancels.</summary>
        public event CloseEventDelegate Close
        {
            add
            {
                _OnClose += value;
            }
            remove
            {
                _OnClose -= value;
            }
        }

        /// <summary>
        /// Makes the view model's edit context active, now that the status bar and the commands
        /// listen to the manager; true when there is one to work in.
        /// </summary>
        public bool Initialize()
        {
            if (_ViewModel.EditContextManager == null)
            {
                return false;
            }
            _ViewModel.EditContextManager.ActiveEditContext = _ViewModel.EditContext;
            return _ViewModel.EditContext != null;
        }

        /// <summary>Nothing to show again: the bindings follow the view model.</summary>
        public void Refresh()
        {
        }

        /// <summary>The host may always be released.</summary>
        public bool PrepareToRelease()
        {
            return true;
        }

        /// <summary>Nothing to do: the status bar follows the DTM's state.</summary>
        public void OnOnlineStateChanged(bool state)
        {
        }

        /// <summary>
        /// Shows the server's warning to the user through the frame's user dialog.
        /// </summary>
        public void InvokeWarningDialogMessage(WarningMessageDialogData warningDialogData)
        {
            Dispatcher.BeginInvoke(new Action(() => _ViewModel.ShowMessageBox(warningDialogData.MessageText, warningDialogData.Details, MessageBoxImage.Warning, MessageBoxButton.OK)));
        }

        /// <summary>
        /// Releases the view model.
        /// </summary>
        public void Dispose()
        {
            _ViewModel?.Dispose();
            _ViewModel = null;
            _OnClose = null;
        }

        /// <summary>
        /// Cancel: asks to be closed.
        /// </summary>
        protected void OnCancel(object sender, RoutedEventArgs e)
        {
            _OnClose?.Invoke();
        }
    }
}
