using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DTMFEW530FEx630PA.Ui.ViewModel.Commands;
using uDTM.Common;
using uDTMBase.Common;
using uFdiDtm.Common;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceUI;
using uFdiDtm.DeviceUI.ViewModel;

namespace DTMFEW530FEx630PA.Ui.ViewModel
{
    /// <summary>
    /// View model of the device UI host: captions, identification header, status bar, and the
    /// apply and revert commands on the active edit context.
    /// </summary>
    public class DeviceUiHostViewModel : DeviceUiHostViewModelBase
    {
        private ICommand _ApplyCommand;
        private ICommand _RevertCommand;
        private ResourceManager _Resources;

        /// <summary>
        /// Creates the view model, its edit context and its status bar.
        /// </summary>
        public DeviceUiHostViewModel(IUiDmsHandler uiDmsHandler, PackageInfo packageInfo, DtmInfo dtmInfo, Dispatcher dispatcher, List<EntryPoint> rootMenuList, ILogger log)
            : base(uiDmsHandler, packageInfo, dispatcher, rootMenuList, log)
        {
            // Only English texts exist; the About view picks the same table for every language.
            _Resources = new ResourceManager("DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-EN", typeof(DeviceUiHostViewModel).Assembly);
            ApplyText = _Resources.GetString("Res_Apply");
            RevertText = _Resources.GetString("Res_Revert");
            CancelText = _Resources.GetString("Res_Cancel");
            MenuName = _Resources.GetString("Res_Navigation_Menu");
            IdentificationHeader = new DeviceIdentificationHeaderViewModel
            {
                DeviceName = "FEW530_FEx630 PA",
                Description = dtmInfo.Descriptor,
                Vendor = packageInfo?.CatalogItem?.ManufacturerName ?? string.Empty,
                Version = packageInfo?.CatalogItem?.Version ?? string.Empty,
                LicenseType = packageInfo?.InstanceInfo?.LicenseType ?? LicenseType.Unlicensed
            };
            Initialize(dtmInfo.LanguageID);
            FdtStatusBarViewModel = new FdtStatusBarViewModel(dtmInfo, _Resources, _Dispatcher, EditContextManager);
        }

        /// <summary>The identification header.</summary>
        public DeviceIdentificationHeaderViewModel IdentificationHeader { get; private set; }

        /// <summary>The status bar.</summary>
        public FdtStatusBarViewModel FdtStatusBarViewModel { get; private set; }

        /// <summary>Caption of the navigation.</summary>
        public string MenuName { get; private set; }

        /// <summary>Caption of Apply.</summary>
        public string ApplyText { get; private set; }

        /// <summary>Caption of Revert.</summary>
        public string RevertText { get; private set; }

        /// <summary>Caption of Cancel.</summary>
        public string CancelText { get; private set; }

        /// <summary>Applies the active edit context; created on first use.</summary>
        public ICommand ApplyCommnad
        {
            get
            {
                if (_ApplyCommand == null)
                {
                    _ApplyCommand = new ApplyCommand(_Dispatcher, _EditContextManager, _Log);
                }
                return _ApplyCommand;
            }
        }

        /// <summary>Reverts the active edit context; created on first use.</summary>
        public ICommand RevertCommnad
        {
            get
            {
                if (_RevertCommand == null)
                {
                    _RevertCommand = new RevertCommand(_Dispatcher, _EditContextManager, _Log);
                }
                return _RevertCommand;
            }
        }

        /// <summary>
        /// Shows the message box through the frame's user dialog.
        /// </summary>
        public override MessageBoxResult ShowMessageBox(string title, string messageBoxText, MessageBoxImage icon, MessageBoxButton buttons)
        {
            return _UiDmsHandler.ShowUserDialog(title, messageBoxText, icon, buttons);
        }

        /// <summary>
        /// Releases the commands and the status bar, then the edit context.
        /// </summary>
        protected override void OnDispose(bool isDisposable)
        {
            if (isDisposable)
            {
                (_ApplyCommand as ApplyCommand)?.Dispose();
                (_RevertCommand as RevertCommand)?.Dispose();
                FdtStatusBarViewModel?.Dispose();
                _ApplyCommand = null;
                _RevertCommand = null;
            }
            base.OnDispose(isDisposable);
        }
    }
}
