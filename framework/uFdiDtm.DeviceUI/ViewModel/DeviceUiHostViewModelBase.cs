using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using uDTM.Common;
using uFdiDtm.Common;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceUI.Model;

namespace uFdiDtm.DeviceUI.ViewModel
{
    /// <summary>
    /// Base of a device UI host's view model: the root menus to navigate, the edit context the UI
    /// works in, and the modes the host shows (observer, action running, progress).
    /// </summary>
    public abstract class DeviceUiHostViewModelBase : ViewModelBase, IDisposable
    {
        /// <summary>The device UI's access to the business object.</summary>
        protected IUiDmsHandler _UiDmsHandler;

        /// <summary>The loaded package.</summary>
        protected PackageInfo _PackageInfo;

        /// <summary>The folder of the device packages.</summary>
        protected string _PackagePath;

        /// <summary>The dispatcher of the host's UI thread.</summary>
        protected Dispatcher _Dispatcher;

        /// <summary>The manager of the active edit context.</summary>
        protected EditContextManager _EditContextManager;

        /// <summary>The log.</summary>
        protected ILogger _Log;

        private bool _IsNotObserverMode = true;
        private bool _IsActionInProgress;
        private bool _IsShowProgressView;

        /// <summary>
        /// Creates the view model over the root menus the host shows.
        /// </summary>
        protected DeviceUiHostViewModelBase(IUiDmsHandler uiDmsHandler, PackageInfo packageInfo, Dispatcher dispatcher, List<EntryPoint> rootMenuList, ILogger log)
        {
            _UiDmsHandler = uiDmsHandler;
            _PackageInfo = packageInfo;
            _Dispatcher = dispatcher;
            _Log = log;
            RootMenus = new ObservableCollection<EntryPoint>(rootMenuList ?? new List<EntryPoint>());
        }

        /// <summary>The root menus the host shows.</summary>
        public ObservableCollection<EntryPoint> RootMenus { get; private set; }

        /// <summary>The manager of the active edit context.</summary>
        public EditContextManager EditContextManager
        {
            get
            {
                return _EditContextManager;
            }
        }

        /// <summary>The edit context the host works in; the host makes it active.</summary>
        public EditContext EditContext { get; private set; }

        /// <summary>False when the user may only observe: the host is read-only.</summary>
        public bool IsNotObserverMode
        {
            get
            {
                return _IsNotObserverMode;
            }
            set
            {
                _IsNotObserverMode = value;
                OnPropertyChanged("IsNotObserverMode");
            }
        }

        /// <summary>Whether a device action is running.</summary>
        public bool IsActionInProgress
        {
            get
            {
                return _IsActionInProgress;
            }
            set
            {
                _IsActionInProgress = value;
                OnPropertyChanged("IsActionInProgress");
            }
        }

        /// <summary>Whether the progress view is shown (while applying or reverting).</summary>
        public bool IsShowProgressView
        {
            get
            {
                return _IsShowProgressView;
            }
            set
            {
                _IsShowProgressView = value;
                OnPropertyChanged("IsShowProgressView");
            }
        }

        /// <summary>
        /// Creates the edit context the host works in, on top of the data set when the host shows
        /// only offline root menus, else on top of the device; false when none could be created.
        /// The host makes it active once its status bar and commands listen to the manager.
        /// </summary>
        public bool Initialize(int languageId)
        {
            _Log.Info($"DeviceUiHostViewModelBase::Initialize: language {languageId}, {RootMenus.Count} root menus");
            if (_PackageInfo?.InstanceInfo == null || _UiDmsHandler?.DtmUIConnector?.FdiService == null)
            {
                _Log.Error("DeviceUiHostViewModelBase::Initialize: no package instance or FDI service");
                return false;
            }
            _EditContextManager = new EditContextManager(_UiDmsHandler.DtmUIConnector.FdiService, _PackageInfo.InstanceInfo.InstanceId, _Log);
            bool offline = RootMenus.Count > 0 && RootMenus.All(menu => menu.RootMenuPath == "/offline_root_menu" || menu.RootMenuPath == "/Legacy_offline_root_menu");
            EditContext = _EditContextManager.CreateEditContext(offline ? EditContextReference.OfflineParameters : EditContextReference.OnlineParameters, this);
            return EditContext != null;
        }

        /// <summary>
        /// Shows a message box to the user.
        /// </summary>
        public abstract MessageBoxResult ShowMessageBox(string title, string messageBoxText, MessageBoxImage icon, MessageBoxButton buttons);

        /// <summary>
        /// Releases the view model.
        /// </summary>
        public void Dispose()
        {
            OnDispose(true);
        }

        /// <summary>
        /// Releases the active edit context.
        /// </summary>
        protected virtual void OnDispose(bool isDisposable)
        {
            if (isDisposable && _EditContextManager != null)
            {
                _EditContextManager.ActiveEditContext = null;
                _EditContextManager = null;
            }
        }
    }
}
