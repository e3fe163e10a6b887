using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;
using uDTM.Common;
using uDTM.Common.DataContracts;
using uDTMBase.Common;
using uDTMBase.DeviceDtm.DeviceModel;
using uFdiDtm.Common;
using uFdiDtm.Common.Utility;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceUI.ViewModel;
using XNXUniversalTransmitterDTM.Ui.View;

namespace XNXUniversalTransmitterDTM.Ui
{
    /// <summary>
    /// The XNX transmitter DTM's UI model: loads the About view or the device UI host with the
    /// online or offline root menus, and hands the business object's callbacks to them.
    /// InitializeLogger must run first, on the UI thread.
    /// </summary>
    public class UIDeviceModel : IUDeviceDtmUIModel, IDisposable
    {
        private IUDtmUIConnector2 _DtmUIConnector;
        private DeviceUiHost _DeviceUiHost;
        private ILogger _Log;
        private ProgressBar _ProgressBar;
        private UiDmsHandler _UiDmsHandler;

        /// <summary>
        /// Creates the UI model over the business object's connector.
        /// </summary>
        public UIDeviceModel(IUDtmUIConnector2 dtmUIConnector)
        {
            _DtmUIConnector = dtmUIConnector;
        }

        /// <summary>The transmitter has no PA IO modules: the configuration is only kept.</summary>
        public string PAIOConfig { get; set; }

        /// <summary>
        /// Reads the logging configuration beside this assembly; the UI thread's dispatcher is kept
        /// for the views.
        /// </summary>
        public ILogger InitializeLogger()
        {
            string baseFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _ProgressBar = new ProgressBar();
            return _Log = new Logger("uDTM", baseFolder, Path.Combine(baseFolder, "Logging.Config"));
        }

        /// <summary>
        /// Loads the view of the menu on the UI thread: "About", or the device UI host with the
        /// offline root menus for the offline group and the online ones otherwise.
        /// </summary>
        public IAsyncResult BeginLoadDeviceUI(string invokeId, DtmInfo dtmInfo, string menu, LoadViewCallback loadViewCallback, AsyncCallback callBack, object asyncState)
        {
            Func<bool> func = new Func<bool>(() =>
            {
                bool result = false;
                _ProgressBar.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    if (menu == "About")
                    {
                        AboutView aboutView = new AboutView(_Log, dtmInfo, _DtmUIConnector);
                        result = aboutView.Initialize();
                        loadViewCallback(aboutView);
                        return;
                    }
                    if (_UiDmsHandler == null)
                    {
                        _UiDmsHandler = new UiDmsHandler(_DtmUIConnector, _Log);
                    }
                    PackageInfo pkgInfo = DataContractSerializer<PackageInfo>.Deserialize(_DtmUIConnector.GetPackageInstanceInfo());
                    if (pkgInfo?.InstanceInfo?.EntryPoints == null)
                    {
                        _Log.Error("UIDeviceModel::BeginLoadDeviceUI: no package instance or no entry points");
                        return;
                    }
                    bool offline = menu == MenuGroup.OfflineMenuGroup.ToString();
                    List<EntryPoint> rootMenus = pkgInfo.InstanceInfo.EntryPoints.Where(ep => (ep.RootMenuPath == "/offline_root_menu") == offline).ToList();
                    _DeviceUiHost = new DeviceUiHost(_UiDmsHandler, pkgInfo, dtmInfo, rootMenus, _Log);
                    // Observer and operator users open the host read-only.
                    UserLevel? userLevel = dtmInfo.UserInfo?.FDTUserInformation?.UserLevel;
                    ((DeviceUiHostViewModelBase)_DeviceUiHost.DataContext).IsNotObserverMode = userLevel != UserLevel.observer && userLevel != UserLevel.@operator;
                    result = _DeviceUiHost.Initialize();
                    loadViewCallback(_DeviceUiHost);
                }));
                return result;
            });
#pragma warning disable CS0618 // Type or member is obsolete
            return func.BeginInvoke(callBack, func);
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>True when the view loaded.</summary>
        public bool EndLoadDeviceUI(IAsyncResult asyncResult)
        {
            return ((Func<bool>)asyncResult.AsyncState).EndInvoke(asyncResult);
        }

        /// <summary>Unloading has nothing to do.</summary>
        public IAsyncResult BeginUnloadDeviceUI(Guid invokeId, AsyncCallback callBack, object asyncState)
        {
            Func<bool> func = () => true;
#pragma warning disable CS0618 // Type or member is obsolete
            return func.BeginInvoke(callBack, func);
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>Always true.</summary>
        public bool EndUnloadDeviceUI(IAsyncResult asyncResult)
        {
            return ((Func<bool>)asyncResult.AsyncState).EndInvoke(asyncResult);
        }

        /// <summary>Enables or disables the device UI host.</summary>
        public bool DisableUserInterface(bool value)
        {
            _DeviceUiHost?.Dispatcher.BeginInvoke(new Action(() => _DeviceUiHost.IsEnabled = value));
            return true;
        }

        /// <summary>The connector the business object hands its callbacks to.</summary>
        public IUDtmBOConnector GetDtmBOConnector()
        {
            return new uFDIDTMBOConnector(this, _Log);
        }

        /// <summary>The connector the business object hands its callbacks to.</summary>
        public IUDtmBOConnector2 GetDtmBOConnector2()
        {
            return new uFDIDTMBOConnector(this, _Log);
        }

        /// <summary>Shows communication and hands the changed values to the views.</summary>
        public void InvokeDataChangeCallback(object data)
        {
            DataChangeNotifications notifications = DataContractSerializer<DataChangeNotifications>.Deserialize(data?.ToString());
            if (notifications == null)
            {
                _Log.Error("UIDeviceModel::InvokeDataChangeCallback: no notifications");
                return;
            }
            _DeviceUiHost?.NotifyCommunicationProgrss(true);
            _UiDmsHandler?.InvokeDataChangeCallback(notifications.SubscriptionId, notifications.Values);
        }

        /// <summary>Asks the user about the server's action request.</summary>
        public void InvokeHandleActionRequest(object data)
        {
            BuiltinArgs builtinArgs = DataContractSerializer<BuiltinArgs>.Deserialize(data?.ToString());
            if (builtinArgs != null)
            {
                _UiDmsHandler?.InvokeActionRequest(builtinArgs);
            }
        }

        /// <summary>Shows the server's warning.</summary>
        public void InvokeWarningDialogMessage(object data)
        {
            WarningMessageDialogData warning = DataContractSerializer<WarningMessageDialogData>.Deserialize(data?.ToString());
            if (warning != null)
            {
                _DeviceUiHost?.InvokeWarningDialogMessage(warning);
            }
        }

        /// <summary>
        /// The observer status makes the host read-only; any other answer goes to the handler.
        /// </summary>
        public void InvokeFdiResponse(string response)
        {
            if (response == DataSetStatus.FDTERR_Observer.ToString())
            {
                _DeviceUiHost?.Dispatcher.BeginInvoke(new Action(() => ((DeviceUiHostViewModelBase)_DeviceUiHost.DataContext).IsNotObserverMode = false));
                return;
            }
            FdiResponse fdiResponse = DataContractSerializer<FdiResponse>.Deserialize(response);
            if (fdiResponse != null)
            {
                _UiDmsHandler?.InvokeFdiResponse(fdiResponse);
            }
        }

        /// <summary>
        /// "True" makes the host read-only and "False" editable again, unless an action is running.
        /// </summary>
        public void InvokeActionNotification(object response)
        {
            bool result;
            if (_DeviceUiHost != null && bool.TryParse(response?.ToString(), out result))
            {
                _DeviceUiHost.Dispatcher.BeginInvoke(new Action(() =>
                {
                    DeviceUiHostViewModelBase viewModel = (DeviceUiHostViewModelBase)_DeviceUiHost.DataContext;
                    if (!viewModel.IsActionInProgress)
                    {
                        viewModel.IsNotObserverMode = !result;
                    }
                }));
            }
        }

        /// <summary>Stops the business object's callbacks and releases the handler.</summary>
        public void Dispose()
        {
            DeviceUiStarter.ReleaseUIModel(this);
            _UiDmsHandler?.Dispose();
            _UiDmsHandler = null;
        }
    }
}
