using System;
using System.Collections.Generic;
using System.Windows;
using DTMFEW530FEx630PA.Ui.ViewModel;
using uDTM.Common;
using uDTMBase.Common;
using uFdiDtm.Common;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceUI;
using uFdiDtm.DeviceUI.View;

namespace DTMFEW530FEx630PA.Ui.View
{
    /// <summary>
    /// Hosts the device UI: the root menus, the status bar, and apply, revert and cancel.
    /// </summary>
    public partial class DeviceUiHost : DeviceUiHostBase
    {
        /// <summary>
        /// Creates the host over the root menus with its view model.
        /// </summary>
        public DeviceUiHost(IUiDmsHandler uiDmsHandler, PackageInfo packageInfo, DtmInfo dtmInfo, List<EntryPoint> rootMenuList, ILogger log)
        {
            _ViewModel = new DeviceUiHostViewModel(uiDmsHandler, packageInfo, dtmInfo, Dispatcher, rootMenuList, log);
            DataContext = _ViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// Shows or hides the communication progress in the status bar.
        /// </summary>
        public void NotifyCommunicationProgrss(bool inProgress)
        {
            Dispatcher.BeginInvoke(new Action(() => ((DeviceUiHostViewModel)_ViewModel).FdtStatusBarViewModel.CommunicationInProgress = inProgress ? Visibility.Visible : Visibility.Collapsed));
        }
    }
}
