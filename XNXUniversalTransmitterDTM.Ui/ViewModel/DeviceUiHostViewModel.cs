namespace XNXUniversalTransmitterDTM.Ui.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using uDTM.Common;
    using uDTMBase.Common;
    using uFdiDtm.Common;
    using uFdiDtm.DataContracts;
    using uFdiDtm.DataContracts.PackageInstanceManagement;
    using uFdiDtm.DeviceUI;
    using uFdiDtm.DeviceUI.ViewModel;
    using XNXUniversalTransmitterDTM.Ui.ViewModel.Commands;

    /// <summary>
    /// ViewModel for the devcie UI
    /// </summary>
    public class DeviceUiHostViewModel : DeviceUiHostViewModelBase
    {
        /// <summary>
        /// Field of device apply command
        /// </summary>
        private ICommand _ApplyCommand;

        /// <summary>
        /// Field of <see cref="ICommand"/>
        /// </summary>
        private ICommand _RevertCommand;

        /// <summary>
        /// Field of the dtm info
        /// </summary>
        private DtmInfo _DtmInfo;

        /// <summary>
        /// Mark if navigation is collapse
        /// </summary>
        private bool _IsNavigationUnpinned;

        /// <summary>
        /// Field of revert language text
        /// </summary>
        private readonly string _RevertText;

        /// <summary>
        /// Field of the Apply language text
        /// </summary>
        private readonly string _ApplyText;

        /// <summary>
        /// Field of the cancle language text
        /// </summary>
        private readonly string _CancelText;

        /// <summary>
        /// Field of the Close language text
        /// </summary>
        private readonly string _CloseText;

        /// <summary>
        /// Resouces of the message from resx file
        /// </summary>
        private System.Resources.ResourceManager _Resources;

        /// <summary>
        /// resources of the module device name
        /// </summary>
        private string _IdentificationDeviceName;

        /// <summary>
        /// Resouces of the message from resx file
        /// </summary>
        private string _IdentificationDescription;

        /// <summary>
        /// Field of device name
        /// </summary>
        private DeviceIdentificationHeaderViewModel _IdentificationHeader;

        /// <summary>
        /// Field of <see cref="FdtStatusBarViewModel"/>
        /// </summary>
        private FdtStatusBarViewModel _FdtStatusBarViewModel;

        /// <summary>
        /// Gets or sets identification header view
        /// </summary>
        public DeviceIdentificationHeaderViewModel IdentificationHeader
        {
            // PropertyChanged is raised on every set, even when the value is the same.
            set
            {
                _IdentificationHeader = value;
                OnPropertyChanged("IdentificationHeader");
            }
            get
            {
                return _IdentificationHeader;
            }
        }

        /// <summary>
        /// Gets or sets status bar view model
        /// </summary>
        public FdtStatusBarViewModel FdtStatusBarViewModel
        {
            set
            {
                _FdtStatusBarViewModel = value;
                OnPropertyChanged("FdtStatusBarViewModel");
            }
            get
            {
                return _FdtStatusBarViewModel;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether navigation is pined
        /// </summary>
        public bool IsNavigationPinned
        {
            // Pinned and unpinned are separate flags. Nothing in this class keeps them opposite.
            // The constructor sets pinned to true and leaves unpinned false.
            set
            {
                _IsNavigationPinned = value;
                OnPropertyChanged("IsNavigationPinned");
            }

            get
            {
                return _IsNavigationPinned;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether navigation is unpinned
        /// </summary>
        public bool IsNavigationUnpinned
        {    
            set
            {
                _IsNavigationUnpinned = value;
                OnPropertyChanged("IsNavigationUnpinned");
            }

            get
            {
                return _IsNavigationUnpinned;
            }
        }

        /// <summary>
        /// Gets or sets menu name
        /// </summary>
        public string MenuName
        {
            set
            {
                _MenuName = value;
                OnPropertyChanged("MenuName");
            }

            get
            {
                return _MenuName; 
            }
        }

        /// <summary>
        /// Gets RevertText text
        /// </summary>
        public string RevertText
        {
            get { return _RevertText; }
        }

        /// <summary>
        /// Gets apply text
        /// </summary>
        public string ApplyText
        {
            get { return _ApplyText; }
        }

        /// <summary>
        /// Gets cancle text
        /// </summary>
        public string CancelText
        {
            get { return _CancelText; }
        }

        /// <summary>
        /// Gets close text
        /// </summary>
        public string CloseText
        {
            get { return _CloseText; }
        }

        /// <summary>
        /// Gets or sets device Name
        /// </summary>
        public string IdentificationDeviceName
        {
            set
            {
                _IdentificationDeviceName = value;
                OnPropertyChanged("IdentificationDeviceName");
            }
            get
            {
                return _IdentificationDeviceName;
            }
        }

         /// <summary>
        /// Gets or sets device desciption
        /// </summary>
        public string IdentificationDescription
        {
            set
            {
                _IdentificationDescription = value;
                OnPropertyChanged("IdentificationDescription");
            }
            get
            {
                return _IdentificationDescription;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceUiHostViewModel"/> class.
        /// </summary>
        /// <param name="uiDmsHandler">
        /// The ui DMS Handler.
        /// </param>
        /// <param name="packageInfo">
        /// The package Info.
        /// </param>
        /// <param name="dtmInfo">
        /// The dtm Info.
        /// </param>
        /// <param name="dispatcher">
        /// The dispatcher.
        /// </param>
        /// <param name="rootMenuList">
        /// The root Menu List.
        /// </param>
        /// <param name="log">
        /// The log.
        /// </param>
        public DeviceUiHostViewModel(
            IUiDmsHandler uiDmsHandler,
            PackageInfo packageInfo,
            DtmInfo dtmInfo,
            Dispatcher dispatcher,
            List<EntryPoint> rootMenuList,
            ILogger log) 
        : base(uiDmsHandler, packageInfo, dispatcher, rootMenuList, log)
        {
            // Initialize variable
            _IsNavigationPinned = true;
            // The field starts empty and is then replaced by the localized menu name through the
            // property, which raises PropertyChanged.
            _MenuName = string.Empty;

            _DtmInfo = dtmInfo;
            // LanguageID is used as a Windows culture identifier. CultureInfo.GetCultureInfo
            // throws CultureNotFoundException for an identifier the system does not know, so the
            // constructor fails before any caption is loaded.
            _Resources = GetResourceManager(CultureInfo.GetCultureInfo(dtmInfo.LanguageID));

            // ResourceManager.GetString returns null for a key missing from the chosen resource
            // set, so a missing caption shows up as a null text rather than an error. These
            // read-only captions are set only here.
            _ApplyText = _Resources.GetString("Res_Apply");
            _CloseText = _Resources.GetString("Res_Close");
            _RevertText = _Resources.GetString("Res_Revert");
            _CancelText = _Resources.GetString("Res_Cancel");
            _IdentificationDescription = _Resources.GetString("Res_Description");
            _IdentificationDeviceName = _Resources.GetString("Res_Device_Name");
            MenuName = _Resources.GetString("Res_Navigation_Menu");

            // A missing package info or catalog item gives an empty vendor and version. A missing
            // package info or instance info gives an Unlicensed header.
            IdentificationHeader = new DeviceIdentificationHeaderViewModel
            {
                DeviceName = "XNX Universal Transmitter",
                Description = _DtmInfo.Descriptor,
                Vendor = (null == _PackageInfo) ? string.Empty : (null == _PackageInfo.CatalogItem) ? string.Empty : _PackageInfo.CatalogItem.ManufacturerName,
                Version = (null == _PackageInfo) ? string.Empty : (null == _PackageInfo.CatalogItem) ? string.Empty : _PackageInfo.CatalogItem.Version,
                LicenseType = (null == _PackageInfo) ? LicenseType.Unlicensed : (null == _PackageInfo.InstanceInfo) ? LicenseType.Unlicensed : _PackageInfo.InstanceInfo.LicenseType,
            };

            // Path.Combine with "Package\\" leaves a trailing separator, which the plain string
            // formats below rely on. For example, AppDataPath "X" gives "X\Package\", and package
            // id "P" gives "X\Package\P\Resources\Device.ico".
            _PackagePath = Path.Combine(this._DtmInfo.AppDataPath, "Package\\"); 

            // The device icon is set only when there is a catalog item and the file exists.
            // Otherwise the header keeps whatever the view model defaults to.
            if (null != packageInfo?.CatalogItem && System.IO.File.Exists(String.Format("{0}{1}\\Resources\\Device.ico", this._PackagePath, packageInfo.CatalogItem.PackageId)))
            {
                IdentificationHeader.DeviceIcon = String.Format("{0}{1}\\Resources\\Device.ico", this._PackagePath, packageInfo.CatalogItem.PackageId);
            }

            // A PNG manufacturer image wins over a JPG. If neither file exists, no manufacturer
            // icon is set.
            if (null != packageInfo?.CatalogItem && System.IO.File.Exists(String.Format("{0}{1}\\Resources\\Manufacturer.png", this._PackagePath, packageInfo.CatalogItem.PackageId)))
            {
                IdentificationHeader.ManufactureIcon = String.Format("{0}{1}\\Resources\\Manufacturer.png", this._PackagePath, packageInfo.CatalogItem.PackageId);
            }
            else if (null != packageInfo?.CatalogItem && System.IO.File.Exists(String.Format("{0}{1}\\Resources\\Manufacturer.jpg", this._PackagePath, packageInfo.CatalogItem.PackageId)))
            {
                IdentificationHeader.ManufactureIcon = String.Format("{0}{1}\\Resources\\Manufacturer.jpg", this._PackagePath, packageInfo.CatalogItem.PackageId);
            }

            // The header is filled in before this call. The status bar is created afterwards and
            // receives EditContextManager as it stands after this call.
            Initialize(this._DtmInfo.LanguageID);
            this.FdtStatusBarViewModel = new FdtStatusBarViewModel(_DtmInfo, _Resources, _Dispatcher, EditContextManager);
        }

        /// <summary>
        /// Mark if navigation is pinned
        /// </summary>
        private bool _IsNavigationPinned;

        /// <summary>
        /// Field of the navigation menu name
        /// </summary>
        private string _MenuName;

        /// <summary>
        /// Get resouce manger
        /// </summary>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// Target resource manger
        /// </returns>
        private ResourceManager GetResourceManager(CultureInfo culture)
        {
            // Only an exact culture name selects a language. A related culture such as "de-AT" or
            // "en-GB", and any culture not listed, falls through to the English strings. Each base
            // name must match an embedded resource name in this assembly.
            if ("en-US" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-EN",
                    typeof(DeviceUiHostViewModel).Assembly);
            else if ("ru-RU" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-RU",
                    typeof(DeviceUiHostViewModel).Assembly);
            else if ("zh-CN" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-ZH",
                    typeof(DeviceUiHostViewModel).Assembly);
            else if ("fr-FR" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-FR",
                    typeof(DeviceUiHostViewModel).Assembly);
            else if ("de-DE" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-DE",
                    typeof(DeviceUiHostViewModel).Assembly);
            else if ("ja-JP" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-JA",
                    typeof(DeviceUiHostViewModel).Assembly);
            else if ("es-ES" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-ES",
                    typeof(DeviceUiHostViewModel).Assembly);
            else if ("it-IT" == culture.Name)
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-IT",
                    typeof(DeviceUiHostViewModel).Assembly);
            else
                return new ResourceManager(
                    "XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-EN",
                    typeof(DeviceUiHostViewModel).Assembly);
        }

        /// <summary>
        /// Gets device revert command
        /// </summary>
        public ICommand RevertCommnad
        {
            get
            {
                // The revert command is created on first access and the same instance is returned
                // after that. It captures the dispatcher, edit context manager and log as they are
                // at that moment.
                if (null == _RevertCommand)
                {
                    _RevertCommand = new RevertCommand(_Dispatcher, _EditContextManager, _Log);
                }

                return this._RevertCommand;
            }
        }

        /// <summary>
        /// Gets device apply command
        /// </summary>
        public ICommand ApplyCommnad
        {
            get
            {
                // The apply command is created lazily, the same way as the revert command.
                if (null == _ApplyCommand)
                {
                    _ApplyCommand = new ApplyCommand(_Dispatcher, _EditContextManager, _Log);
                }

                return this._ApplyCommand;
            }
        }

        /// <summary>
        /// Show message by ui
        /// <param name="title">message box title text</param>
        /// <param name="messageBoxText">
        /// A <see cref="string"/> that specifies the text to display.
        /// </param>
        /// <param name="icon">
        /// The icon.
        /// </param>
        /// <param name="buttons">
        /// The buttons.
        /// </param>
        /// <returns>
        /// Return the messagebox result
        /// </returns>
        /// </summary>
        public override MessageBoxResult ShowMessageBox(string title, string messageBoxText, MessageBoxImage icon, MessageBoxButton buttons)
        {
            // Dialogs are routed through the UI DMS handler, and its result is returned unchanged.
            return this._UiDmsHandler.ShowUserDialog(title, messageBoxText, icon, buttons);
        }

        /// <summary>
        /// Dispose source object
        /// </summary> 
        /// <param name="isDisposable">
        /// indicate if data is disposed
        /// </param>
        protected override void OnDispose(bool isDisposable)
        {
            // Commands and the status bar are released only on an explicit dispose.
            if (isDisposable)
            {
                if (null != _ApplyCommand)
                {
                    (_ApplyCommand as ApplyCommand).Dispose();
                    // The field is cleared so a second dispose does not dispose the command again.
                    // A later read of ApplyCommnad would build a new command.
                    _ApplyCommand = null;
                }

                if (null != _RevertCommand)
                {
                    (_RevertCommand as RevertCommand).Dispose();
                    // The field is cleared for the same reason as the apply command.
                    _RevertCommand = null;
                }

                if (null != FdtStatusBarViewModel)
                {
                    this.FdtStatusBarViewModel.Dispose();
                    // Setting the property to null raises PropertyChanged, so bindings let go of
                    // the disposed status bar.
                    this.FdtStatusBarViewModel = null;
                }
            }

            // The base class is disposed last, after this class's own members are released.
            base.OnDispose(isDisposable);
        }
    }
}
