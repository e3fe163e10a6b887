/*
 * Drives a device tool's status bar: FdtStatusBarViewModel exposes bindable text and icon
 * properties for communication state, data source, dataset state, device health, user role and
 * pending edits, and each setter raises OnPropertyChanged. The constructor stores the DTM info,
 * resource manager, dispatcher and edit-context manager, then UpdateStatusBarInfo sets the first
 * values from the DTM state machine and dataset state and subscribes to active-edit-context
 * changes. The public Update methods take raw keys, turn them into pack-URI icons and localized
 * resource strings, and when called off the dispatcher thread they post themselves back with
 * BeginInvoke. The edit-context handlers keep a Changed subscription on the active context only,
 * and Dispose removes the subscriptions and clears the images.
 */
using System;
using System.Resources;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using uDTM.Common;
using uDTM.DataTypes;
using uDTMBase.Common;
using uFdiDtm.DeviceUI.Model;
using uFdiDtm.DeviceUI.ViewModel;
namespace DTMFEW530FEx630PA.Ui.ViewModel
{
    /// <summary>DtmStatus constants</summary>
    public class CommunicationStatusConst
    {
        /// <summary>
        /// Raw status keys that UpdateCommunicationStatus and GetCommStatusIcon accept. They are
        /// compared with exact, case-sensitive string equality, so a caller passing "connected"
        /// gets the Standby icon and the raw text "connected" left on screen.
        /// </summary>
        public const string Connected = "Connected";
        public const string Disconnected = "Disconnected";
        public const string NotConnected = "NotConnected";
        public const string Disturbed = "Disturbed";
        public const string Standby = "Standby";
        public const string Aborted = "Aborted";
        public const string InvalidDevice = "InvalidDevice";
        public const string Connecting = "Connecting";
        public const string Checking = "Checking";
        public const string Disconnecting = "Disconnecting";

    }

    /// <summary>Constants for Device health</summary>
    public class DeviceHealthConst
    {
        /// <summary>
        /// Label texts for device health; the health icon and tooltip set below come from the
        /// integer codes handled by UpdateDeviceStatus, not from these strings.
        /// </summary>
        public const string Failure = "Failure";
        public const string Checkfunction = "Check function";
        public const string Outofspecification = "Out of specification";
        public const string Maintenancerequired = "Maintenance required";
        public const string Diagnosisactive = "Diagnosis active";
        public const string Good = "Good";
    }

    /// <summary>
    /// FDT Status Bar ViewModel
    /// </summary>
    public class FdtStatusBarViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// UpdateDataSourceState reads StateMachine from this object each time it runs, so the
        /// locked and unlocked texts follow the state at call time, not at construction.
        /// </summary>
        private DtmInfo _DtmInfo;
        private Dispatcher _Dispatcher;
        private EditContextManager _EditContextManager;
        /// <summary>
        /// The one context whose Changed event this view model is subscribed to; it stays null
        /// until the manager reports an active context, and Dispose sets it back to null.
        /// </summary>
        private EditContext _ActiveEditContext;
        private ResourceManager _Resources;
        /// <summary>
        /// After UpdateCommunicationStatus finishes, this holds the localized resource text, not
        /// the raw CommunicationStatusConst key, which is why the CommunicationInProgress setter
        /// compares against Res_Connected.
        /// </summary>
        private string _CommunicationStatus;
        private ImageSource _CommStatusIcon;
        private ImageSource _InstanceDataSetState;
        private ImageSource _DatasourceState;
        private string _DataSourceStatus;
        private string _DtmDatasetTooltip;
        private string _User;
        private ImageSource _DeviceHealth;
        private string _DeviceHealthTooltip;
        private ImageSource _ChangesInDevice;
        private ImageSource _DirectMode;

        /// <summary>
        /// Communication status
        /// </summary>
        public string CommunicationStatus
        {
            get
            {
                return _CommunicationStatus;
            }
            set
            {
                _CommunicationStatus = value;
                OnPropertyChanged("CommunicationStatus");
            }
        }

        public ImageSource CommStatusIcon
        {
            get
            {
                return _CommStatusIcon;
            }
            set
            {
                _CommStatusIcon = value;
                OnPropertyChanged("CommStatusIcon");
            }

        }
        public ImageSource InstanceDataSetState
        {
            get
            {
                return _InstanceDataSetState;
            }
            set
            {
                _InstanceDataSetState = value;
                OnPropertyChanged("InstanceDataSetState");
            }
        }

        public ImageSource DatasourceState
        {
            get
            {
                return _DatasourceState;
            }
            set
            {
                _DatasourceState = value;
                OnPropertyChanged("DatasourceState");
            }

        }
        public string DataSourceStatus
        {
            get
            {
                return _DataSourceStatus;
            }
            set
            {
                _DataSourceStatus = value;
                OnPropertyChanged("DataSourceStatus");
            }

        }
        public string DtmDataSetTooltip
        {
            get
            {
                return _DtmDatasetTooltip;
            }
            set
            {
                _DtmDatasetTooltip = value;
                OnPropertyChanged("DtmDataSetTooltip");
            }

        }
        public string User
        {
            get
            {
                return _User;
            }
            set
            {
                // The stored value is not the raw level. For example, "operator" is stored as the
                // Res_UserRole text + " : {" + the Res_Operator text + "}", so reading User never
                // gives back what was assigned.
                string user = GetUserLevel(value);
                _User = _Resources.GetString("Res_UserRole") + " : {" + user + "}";
                OnPropertyChanged("User");
            }

        }
        public ImageSource DeviceHealth
        {
            get
            {
                return _DeviceHealth;
            }
            set
            {
                _DeviceHealth = value;
                OnPropertyChanged("DeviceHealth");
            }

        }
        public string DeviceHealthTooltip
        {
            get
            {
                return _DeviceHealthTooltip;
            }
            set
            {
                _DeviceHealthTooltip = value;
                OnPropertyChanged("DeviceHealthTooltip");
            }

        }
        private Visibility _CommunicationInProgress = Visibility.Collapsed;
        public Visibility CommunicationInProgress
        {
            get
            {
                return _CommunicationInProgress;
            }
            set
            {
                // The setter ignores the new value unless the stored (localized) status is the
                // Connected text, so the value stored before a status update decides whether this
                // takes effect.
                if (_CommunicationStatus == _Resources.GetString("Res_Connected"))
                {
                    _CommunicationInProgress = value;
                    OnPropertyChanged("CommunicationInProgress");
                }

            }

        }
        public ImageSource ChangesInDevice
        {
            get
            {
                return _ChangesInDevice;
            }
            set
            {
                _ChangesInDevice = value;
                OnPropertyChanged("ChangesInDevice");
            }

        }
        public ImageSource DirectMode
        {
            get
            {
                return _DirectMode;
            }
            set
            {
                _DirectMode = value;
                OnPropertyChanged("DirectMode");
            }

        }




        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="dispatcher"></param>
        /// <param name="dtmInfo"></param>
        public FdtStatusBarViewModel(DtmInfo dtmInfo, ResourceManager resource, Dispatcher dispatcher, EditContextManager editContextManager)
        {
            // _Resources and _Dispatcher must be set before UpdateStatusBarInfo runs, because the
            // User setter and every Update method use them straight away.
            _DtmInfo = dtmInfo;
            _Dispatcher = dispatcher;
            _EditContextManager = editContextManager;
            _Resources = resource;
            UpdateStatusBarInfo();
        }

        /// <summary>
        /// Updates the status bar information
        /// And hook up the events for Changes and ActiveEditContext
        /// </summary>
        public void UpdateStatusBarInfo()
        {
            // User is only set when the full UserInfo chain exists; otherwise it stays null and
            // the bound text is empty.
            if (_DtmInfo != null && _DtmInfo.UserInfo != null && _DtmInfo.UserInfo.FDTUserInformation != null)
                User = _DtmInfo.UserInfo.FDTUserInformation.UserLevel.ToString();
            // STM0 to STM6 and any unlisted state show Standby with the dataset source. STM7 and
            // STM8 change only the communication status and leave the data source unchanged. STM9
            // shows Connected with the device source.
            switch (_DtmInfo.StateMachine)
            {
                case DTMState.STM0:
                case DTMState.STM1:
                case DTMState.STM2:
                case DTMState.STM3:
                case DTMState.STM4:
                case DTMState.STM5:
                case DTMState.STM6:
                    UpdateCommunicationStatus(CommunicationStatusConst.Standby);
                    UpdateDataSourceState("Dataset");
                    break;
                case DTMState.STM7:
                    UpdateCommunicationStatus(CommunicationStatusConst.Connecting);
                    break;
                case DTMState.STM9:
                    UpdateCommunicationStatus(CommunicationStatusConst.Connected);
                    UpdateDataSourceState("Device");
                    break;
                case DTMState.STM8:
                    UpdateCommunicationStatus(CommunicationStatusConst.Disconnecting);
                    break;
                default:
                    UpdateCommunicationStatus(CommunicationStatusConst.Standby);
                    UpdateDataSourceState("Dataset");
                    break;
            }
            UpdateDtmDatasetState(_DtmInfo.DtmDataState);
            // -1 matches no case in UpdateDeviceStatus, so the first view shows the passive
            // diagnosis icon with the Res_NotSupported tooltip until a real code arrives.
            UpdateDeviceStatus(-1);

            // The handler only hears later switches: a context that is already active when this
            // runs is not hooked until the manager raises ActiveEditContextChanged again.
            if (_EditContextManager != null)
                _EditContextManager.ActiveEditContextChanged += ActiveEditContextChanged;
        }

        /// <summary>
        /// Moves the Changed handler from the old context to the new one so that only the active
        /// context drives the ChangesInDevice icon. The icon itself is refreshed only when that
        /// context next raises Changed.
        /// </summary>
        private void ActiveEditContextChanged(EditContext oldContext, EditContext newContext)
        {
            if (oldContext != null)
                oldContext.Changed -= OnEditContextChanged;
            if (newContext != null)
                newContext.Changed += OnEditContextChanged;
            _ActiveEditContext = newContext;
        }

        private void OnEditContextChanged()
        {
            if (_ActiveEditContext == null)
                return;
            // When posted from another thread, the retry reads _ActiveEditContext again when it
            // runs, so it shows the pending-changes state of whatever context is active at that
            // moment.
            if (_Dispatcher.CheckAccess())
                this.ChangesInDevice = _ActiveEditContext.HasChanges ? new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/value is changed by user.ico", UriKind.Absolute)) : null;
            else
                _Dispatcher.BeginInvoke((System.Action)(() => OnEditContextChanged()));
        }
        /// <summary>
        /// Set the communication status
        /// </summary>
        /// <param name="status"></param>
        public void UpdateCommunicationStatus(string status)
        {
            // Null or empty input returns before the dispatcher check, so such calls are dropped
            // on every thread.
            if (string.IsNullOrEmpty(status)) return;
            if (_Dispatcher.CheckAccess())
            {
                // This must run while the stored status is still the previous value: the
                // CommunicationInProgress setter only accepts a value while the stored status is
                // the Connected text.
                if (status != CommunicationStatusConst.Connected)
                    this.CommunicationInProgress = System.Windows.Visibility.Collapsed;

                // NotConnected is stored as Disconnected. For example, "NotConnected" first sets
                // CommunicationStatus to "Disconnected", takes its icon from the raw
                // "NotConnected", and the Disconnected check below then swaps in the
                // Res_Disconnected text.
                CommunicationStatus = status == CommunicationStatusConst.NotConnected ? CommunicationStatusConst.Disconnected : status;
                // The icon is picked from the raw argument, before localization, because
                // GetCommStatusIcon matches only the untranslated constants.
                CommStatusIcon = GetCommStatusIcon(status);

                // These checks compare the raw key just stored and replace it with its localized
                // text, so a recognised status raises PropertyChanged twice: once with the key and
                // once with the translation.
                if (CommunicationStatus.Equals(CommunicationStatusConst.Connected))
                    status = CommunicationStatus = _Resources.GetString("Res_Connected");
                if (CommunicationStatus.Equals(CommunicationStatusConst.Disconnected))
                    status = CommunicationStatus = _Resources.GetString("Res_Disconnected");
                if (CommunicationStatus.Equals(CommunicationStatusConst.Aborted))
                    status = CommunicationStatus = _Resources.GetString("Res_Aborted");
                if (CommunicationStatus.Equals(CommunicationStatusConst.Disturbed))
                    status = CommunicationStatus = _Resources.GetString("Res_Disturbed");
                if (CommunicationStatus.Equals(CommunicationStatusConst.InvalidDevice))
                    status = CommunicationStatus = _Resources.GetString("Res_InvalidDevice");
                if (CommunicationStatus.Equals(CommunicationStatusConst.NotConnected))
                    status = CommunicationStatus = _Resources.GetString("Res_NotConnected");
                if (CommunicationStatus.Equals(CommunicationStatusConst.Standby))
                    status = CommunicationStatus = _Resources.GetString("Res_Standby");
                if (CommunicationStatus.Equals(CommunicationStatusConst.Connecting))
                    status = CommunicationStatus = _Resources.GetString("Res_Connecting");
                if (CommunicationStatus.Equals(CommunicationStatusConst.Disconnecting))
                    status = CommunicationStatus = _Resources.GetString("Res_Disconnecting");
                if (CommunicationStatus.Equals(CommunicationStatusConst.Checking))
                    status = CommunicationStatus = _Resources.GetString("Res_Checking");

            }
            else
            {
                // Posting with BeginInvoke returns to a background caller at once, so the
                // properties change later, in posting order, on the UI thread.
                _Dispatcher.BeginInvoke((System.Action)(() => UpdateCommunicationStatus(status)));
            }
        }

        /// <summary>
        /// Set DTM Dataset state
        /// </summary>
        /// <param name="state">DtmDataState</param>
        public void UpdateDtmDatasetState(string state)
        {
            if (_Dispatcher.CheckAccess())
            {
                // The warning icon shows for any state other than AllDataLoaded. A null image
                // hides it when all data is loaded.
                InstanceDataSetState = state != DtmDataState.AllDataLoaded ? new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/DataSetUnequalDevice.ico", UriKind.Absolute)) : null;
                DtmDataSetTooltip = GetDtmDatasetString(state);
            }
            else
            {
                _Dispatcher.BeginInvoke((System.Action)(() => UpdateDtmDatasetState(state)));
            }
        }

        /// <summary>
        /// Set Datasource Status
        /// </summary>
        /// <param name="datasourceState"></param>
        public void UpdateDataSourceState(string datasourceState)
        {
            // DataSourceStatus first gets the raw argument. Known keys then overwrite it with
            // localized text, while an unknown key keeps its raw text and leaves the previous icon
            // in place.
            if (string.IsNullOrEmpty(datasourceState)) return;
            if (_Dispatcher.CheckAccess())
            {
                DataSourceStatus = datasourceState;
                if (datasourceState.Equals("Dataset"))
                {
                    DatasourceState = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/database.ico", UriKind.Absolute));
                    DataSourceStatus = _Resources.GetString("Res_DataSet");
                }
                else if (datasourceState.Equals("Datasetlocked"))
                {
                    DatasourceState = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/Locked.ico", UriKind.Absolute));
                    // A locked dataset shows the Locked icon either way, but the text says the
                    // device set is locked when the state machine is in STM9, and the dataset is
                    // locked otherwise.
                    DataSourceStatus = _DtmInfo.StateMachine == DTMState.STM9 ? _Resources.GetString("Res_Devicesetlocked") : _Resources.GetString("Res_Datasetlocked");
                }
                else if (datasourceState.Equals("Device"))
                {
                    DatasourceState = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device.ico", UriKind.Absolute));
                    DataSourceStatus = _Resources.GetString("Res_Device");
                }
                else if (datasourceState.Equals("Datasetunlocked"))
                {
                    // The unlocked case reuses the device or database icon depending on STM9, and
                    // the plain words "Device" or "Dataset" rather than resource strings.
                    DatasourceState = _DtmInfo.StateMachine == DTMState.STM9 ? new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device.ico", UriKind.Absolute)) :
                        new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/database.ico", UriKind.Absolute));
                    DataSourceStatus = _DtmInfo.StateMachine == DTMState.STM9 ? "Device" : "Dataset";
                }
            }
            else
            {
                _Dispatcher.BeginInvoke((System.Action)(() => UpdateDataSourceState(datasourceState)));
            }
        }

        /// <summary>
        /// Set Device Health Status
        /// </summary>
        /// <param name="status"></param>
        public void UpdateDeviceStatus(int status)
        {
            if (_Dispatcher.CheckAccess())
            {
                switch (status)
                {
                    // Codes 0 to 5 each pick an icon and tooltip. Code 0 shares the passive icon
                    // with the default branch but has the Res_Intermediate tooltip instead of
                    // Res_NotSupported.
                    case 0:
                        DeviceHealth = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device diagnosis passiv.ico", UriKind.Absolute));
                        DeviceHealthTooltip = _Resources.GetString("Res_Intermediate");
                        break;
                    case 1:
                        DeviceHealth = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device failure.ico", UriKind.Absolute));
                        DeviceHealthTooltip = _Resources.GetString("Res_Failure");
                        break;
                    case 2:
                        DeviceHealth = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device under test.ico", UriKind.Absolute));
                        DeviceHealthTooltip = _Resources.GetString("Res_FunctionCheck");
                        break;
                    case 3:
                        DeviceHealth = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device off specification.ico", UriKind.Absolute));
                        DeviceHealthTooltip = _Resources.GetString("Res_OutofSpecification");
                        break;
                    case 4:
                        DeviceHealth = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device maintenance required.ico", UriKind.Absolute));
                        DeviceHealthTooltip = _Resources.GetString("Res_MaintenanceRequired");
                        break;
                    case 5:
                        DeviceHealth = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device ok.ico", UriKind.Absolute));
                        DeviceHealthTooltip = _Resources.GetString("Res_Good");
                        break;
                    // Any other code, including the -1 sent by UpdateStatusBarInfo, ends up here.
                    default:
                        DeviceHealth = new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/device diagnosis passiv.ico", UriKind.Absolute));
                        DeviceHealthTooltip = _Resources.GetString("Res_NotSupported");
                        break;
                }
            }
            else
            {
                _Dispatcher.BeginInvoke((System.Action)(() => UpdateDeviceStatus(status)));
            }
        }

        /// <summary>
        /// Disturbed has no case of its own, so it gets the Standby icon like any unknown key.
        /// InvalidDevice and Aborted share the disturbed icon, and Connecting and Checking share
        /// the connecting icon.
        /// </summary>
        private ImageSource GetCommStatusIcon(string status)
        {
            switch (status)
            {
                case CommunicationStatusConst.Connected:
                    return new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/Connected.ico", UriKind.Absolute));
                case CommunicationStatusConst.NotConnected:
                    return new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/Disconnected.ico", UriKind.Absolute));
                case CommunicationStatusConst.InvalidDevice:
                case CommunicationStatusConst.Aborted:
                    return new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/DisconnectedDisturbed.ico", UriKind.Absolute));
                case CommunicationStatusConst.Connecting:
                case CommunicationStatusConst.Checking:
                    return new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/Connecting.ico", UriKind.Absolute));
                case CommunicationStatusConst.Disconnecting:
                    return new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/Disconnecting.ico", UriKind.Absolute));
                case CommunicationStatusConst.Standby:
                    return new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/Standby.ico", UriKind.Absolute));
                default:
                    return new BitmapImage(new Uri(@"pack://application:,,,/DTMFEW530FEx630PA.Ui;component/Resources/Standby.ico", UriKind.Absolute));
            }
        }

        /// <summary>
        /// The keys here are case-sensitive literals. Any state not listed, including null, gets
        /// the same Res_InitialData text as "default".
        /// </summary>
        private string GetDtmDatasetString(string state)
        {
            switch (state)
            {
                case "default":
                    return _Resources.GetString("Res_InitialData");
                case "validModified":
                    return _Resources.GetString("Res_ValidModified");
                case "invalidModified":
                    return _Resources.GetString("Res_InvalidModified");
                case "allDataLoaded":
                    return _Resources.GetString("Res_AllDataLoaded");
                case "zombie":
                    return _Resources.GetString("Res_Zombie");
                default:
                    return _Resources.GetString("Res_InitialData");
            }
        }
        /// <summary>
        /// Each level key is matched exactly as written, with "Administrator" capitalised and the
        /// others in lower case. An unknown or null level is shown as administrator.
        /// </summary>
        private string GetUserLevel(string value)
        {
            switch (value)
            {
                case "planningEngineer":
                    return _Resources.GetString("Res_PlanningEngineer");
                case "operator":
                    return _Resources.GetString("Res_Operator");
                case "observer":
                    return _Resources.GetString("Res_Observer");
                case "maintenance":
                    return _Resources.GetString("Res_Maintenance");
                case "Administrator":
                    return _Resources.GetString("Res_Administrator");
                default:
                    return _Resources.GetString("Res_Administrator");
            }
        }

        /// <summary>
        /// Releases the event subscriptions and clears the bound state; there is no finalizer, so
        /// this runs only when a caller disposes the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="isDisposable"></param>
        private void Dispose(bool isDisposable)
        {
            if (isDisposable)
            {
                if (_EditContextManager != null)
                {
                    _EditContextManager.ActiveEditContextChanged -= ActiveEditContextChanged;
                    // The active context's Changed handler goes too.
                    ActiveEditContextChanged(_ActiveEditContext, null);
                    _EditContextManager = null;
                }
                // Assigning through the properties raises PropertyChanged, so bound images are
                // cleared on screen and not just in the fields.
                CommStatusIcon = null;
                ChangesInDevice = null;
                DirectMode = null;
                DeviceHealth = null;
                InstanceDataSetState = null;
                DatasourceState = null;
                _DtmInfo = null;
                _Dispatcher = null;
            }
        }
    }
}
