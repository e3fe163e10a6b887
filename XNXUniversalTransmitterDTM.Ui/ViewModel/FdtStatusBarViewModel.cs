/*
 * Backs a WPF status bar for a DTM with bindable text and icon properties for the user role,
 * communication state, data source, dataset state, device health and pending edits. The
 * constructor stores its dependencies and calls UpdateStatusBarInfo, which derives the first
 * values from DtmInfo and subscribes to the edit-context manager. UpdateCommunicationStatus,
 * UpdateDtmDatasetState, UpdateDataSourceState and UpdateDeviceStatus each take a raw status value
 * and turn it into a pack-URI icon and a localized resource string. Each of those four re-posts
 * itself with Dispatcher.BeginInvoke when called off the dispatcher thread, so property writes
 * happen there. Dispose detaches the event handlers and clears the image properties. Two classes
 * at the end hold the raw communication and health status strings.
 */
using System;
using System.Resources;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using uDTM.DataTypes;
using uDTMBase.Common;
using uFdiDtm.DeviceUI.Model;
using uFdiDtm.DeviceUI.ViewModel;

namespace XNXUniversalTransmitterDTM.Ui.ViewModel
{
    /// <summary>
    /// Every setter stores its field and raises PropertyChanged with the property name, except two:
    /// User transforms the value first and CommunicationInProgress may ignore it.
    /// </summary>
    public class FdtStatusBarViewModel : ViewModelBase, IDisposable
    {
        #region Fields
        /// <summary>
        /// Supplies the user level, state machine and data state, and UpdateDataSourceState reads
        /// it again to choose between connected and offline texts.
        /// </summary>
        private DtmInfo _DtmInfo;
        private Dispatcher _Dispatcher;
        /// <summary>
        /// May be null, and then nothing subscribes to context switches, so ChangesInDevice is
        /// never driven by edits.
        /// </summary>
        private EditContextManager _EditContextManager;
        /// <summary>
        /// The context whose Changed event is currently hooked. Only ActiveEditContextChanged
        /// assigns it, and OnEditContextChanged reads HasChanges from it.
        /// </summary>
        private EditContext _ActiveEditContext;
        /// <summary>
        /// GetString is called without a culture, so lookups follow the current UI culture.
        /// </summary>
        private ResourceManager _Resources;

        /// <summary>
        /// Once UpdateCommunicationStatus has run, this holds localized text rather than a
        /// CommunicationStatusConst value, and the CommunicationInProgress setter compares against
        /// that text.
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
        /// <summary>
        /// Starts collapsed and can only change after the stored status has become the localized
        /// Connected text.
        /// </summary>
        private Visibility _CommunicationInProgress = Visibility.Collapsed;

        private ImageSource _ChangesInDevice;
        /// <summary>
        /// In this class only its own setter and Dispose write this field.
        /// </summary>
        private ImageSource _DirectMode;
        #endregion Fields

        #region Constructor

        public FdtStatusBarViewModel(
            DtmInfo dtmInfo,
            ResourceManager resource,
            Dispatcher dispatcher,
            EditContextManager editContextManager)
        {
            this._DtmInfo = dtmInfo;
            this._Dispatcher = dispatcher;
            this._EditContextManager = editContextManager;
            this._Resources = resource;
            UpdateStatusBarInfo();
        }
        #endregion Constructor

        #region Properties

        public string CommunicationStatus
        {
            set
            {
                this._CommunicationStatus = value;
                OnPropertyChanged("CommunicationStatus");
            }
            get { return this._CommunicationStatus; }
        }

        public ImageSource CommStatusIcon
        {
            set
            {
                this._CommStatusIcon = value;
                OnPropertyChanged("CommStatusIcon");
            }
            get { return this._CommStatusIcon; }
        }

        public ImageSource InstanceDataSetState
        {
            set
            {
                this._InstanceDataSetState = value;
                OnPropertyChanged("InstanceDataSetState");
            }
            get { return this._InstanceDataSetState; }
        }

        public ImageSource DatasourceState
        {
            set
            {
                this._DatasourceState = value;
                OnPropertyChanged("DatasourceState");
            }
            get { return this._DatasourceState; }
        }

        public string DataSourceStatus
        {
            set
            {
                this._DataSourceStatus = value;
                OnPropertyChanged("DataSourceStatus");
            }
            get { return this._DataSourceStatus; }
        }

        public string DtmDataSetTooltip
        {
            set
            {
                this._DtmDatasetTooltip = value;
                OnPropertyChanged("DtmDataSetTooltip");
            }
            get { return this._DtmDatasetTooltip; }
        }

        public string User
        {
            set
            {
                // For example, writing "operator" stores the Res_UserRole text, then " : {", the
                // Res_Operator text and "}". Any value GetUserLevel does not list, null included,
                // shows the administrator text.
                string userLevel = GetUserLevel(value);
                this._User = _Resources.GetString("Res_UserRole") + " : {" + userLevel + "}";
                OnPropertyChanged("User");
            }
            get { return this._User; }
        }

        public ImageSource DeviceHealth
        {
            set
            {
                this._DeviceHealth = value;
                OnPropertyChanged("DeviceHealth");
            }
            get { return this._DeviceHealth; }
        }

        public string DeviceHealthTooltip
        {
            set
            {
                this._DeviceHealthTooltip = value;
                OnPropertyChanged("DeviceHealthTooltip");
            }
            get { return this._DeviceHealthTooltip; }
        }

        public Visibility CommunicationInProgress
        {
            set
            {
                // A write is ignored unless the stored (localized) status text is the Connected
                // text. The previous visibility then stays as it was.
                if (this._CommunicationStatus == this._Resources.GetString("Res_Connected"))
                {
                    this._CommunicationInProgress = value;
                    OnPropertyChanged("CommunicationInProgress");
                }
            }
            get { return this._CommunicationInProgress; }
        }
        public ImageSource ChangesInDevice
        {
            set
            {
                this._ChangesInDevice = value;
                OnPropertyChanged("ChangesInDevice");
            }
            get { return this._ChangesInDevice; }
        }

        public ImageSource DirectMode
        {
            set
            {
                this._DirectMode = value;
                OnPropertyChanged("DirectMode");
            }
            get { return this._DirectMode; }
        }
        #endregion Properties


        #region Public Methods

        /// <summary>
        /// Runs from the constructor and may also be called later. Each call adds another
        /// ActiveEditContextChanged subscription at its end, so after repeated calls the handler
        /// runs once per subscription.
        /// </summary>
        public void UpdateStatusBarInfo()
        {
            // User is only set when the whole chain DtmInfo, UserInfo, FDTUserInformation is
            // present. Otherwise it keeps its previous value, which is null on the first call.
            if (null != this._DtmInfo &&
                null != this._DtmInfo.UserInfo &&
                null != this._DtmInfo.UserInfo.FDTUserInformation)
            {
                User = this._DtmInfo.UserInfo.FDTUserInformation.UserLevel.ToString();
            }

            // Unlike the user lookup above, this switch dereferences _DtmInfo directly, so
            // construction requires a non-null DtmInfo.
            switch (this._DtmInfo.StateMachine)
            {
                // The idle and offline states, like any state not listed, show Standby with the
                // dataset as the data source.
                case DTMState.Default:
                case DTMState.Instantiated:
                case DTMState.Initialized:
                case DTMState.Configured:
                case DTMState.Commissioned:
                case DTMState.Parameterized:
                case DTMState.Sleep:
                    UpdateCommunicationStatus(CommunicationStatusConst.Standby);
                    UpdateDataSourceState("Dataset");
                    break;
                // Connecting and Disconnecting change only the communication status, and the
                // data-source text and icon keep their previous values.
                case DTMState.Connecting:
                    UpdateCommunicationStatus(CommunicationStatusConst.Connecting);
                    break;
                case DTMState.Connected:
                    UpdateCommunicationStatus(CommunicationStatusConst.Connected);
                    UpdateDataSourceState("Device");
                    break;
                case DTMState.Disconnecting:
                    UpdateCommunicationStatus(CommunicationStatusConst.Disconnecting);
                    break;
                default:
                    UpdateCommunicationStatus(CommunicationStatusConst.Standby);
                    UpdateDataSourceState("Dataset");
                    break;
            }

            UpdateDtmDatasetState(this._DtmInfo.DtmDataState);
            // The value -1 reaches the default case of UpdateDeviceStatus, so the initial health
            // shows the passive icon with the not-supported tooltip.
            UpdateDeviceStatus(-1);
            if (null != this._EditContextManager)
            {
                this._EditContextManager.ActiveEditContextChanged += ActiveEditContextChanged;
            }
        }

        /// <summary>
        /// Moves the Changed handler from the old context to the new one, so only the active
        /// context drives ChangesInDevice. It does not recompute the icon, so the previous
        /// context's icon stays until the new context raises Changed.
        /// </summary>
        private void ActiveEditContextChanged(EditContext oldContext, EditContext newContext)
        {
            if (null != oldContext)
            {
                oldContext.Changed -= OnEditContextChanged;
            }
            if (null != newContext)
            {
                newContext.Changed += OnEditContextChanged;
            }

            this._ActiveEditContext = newContext;        
        }

        /// <summary>
        /// Shows the user-changes icon while the active context has unsaved changes and sets it to
        /// null otherwise. Off the UI thread it re-posts itself, and the posted call reads
        /// _ActiveEditContext again when it runs, so it reflects whichever context is active at
        /// that moment.
        /// </summary>
        private void OnEditContextChanged()
        {
            // With no active context, for example after Dispose, the icon is left as it is.
            if (null == _ActiveEditContext)
            {
                return;
            }

            if (this._Dispatcher.CheckAccess())
            {
                ChangesInDevice = _ActiveEditContext.HasChanges ? new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/value is changed by user.ico")) : null;
            }
            else
            {
                this._Dispatcher.BeginInvoke(new InvokeDelegate(() => { OnEditContextChanged(); }));
            }
        }

        /// <summary>
        /// Takes a raw CommunicationStatusConst value and leaves localized text in
        /// CommunicationStatus plus an icon chosen from the raw value. For example, "NotConnected"
        /// first collapses the progress indicator and stores "Disconnected". It then picks
        /// Disconnected.ico from the raw value, and the Disconnected branch replaces the text with
        /// Res_Disconnected.
        /// </summary>
        public void UpdateCommunicationStatus(string status)
        {
            if (null == status || status == string.Empty)
            {
                return;
            }
            // Off the UI thread the call is queued asynchronously with the same argument and
            // returns before anything is shown.
            if (this._Dispatcher.CheckAccess())
            {
                // This runs before CommunicationStatus changes, so the setter compares against the
                // previous stored text. Leaving a connected state therefore collapses the
                // indicator, while from any other state the write is ignored.
                if (status != CommunicationStatusConst.Connected)
                {
                    this.CommunicationInProgress = Visibility.Collapsed;
                }

                // NotConnected is stored as Disconnected, which the chain below then localizes.
                this.CommunicationStatus = (CommunicationStatusConst.NotConnected == status) ? CommunicationStatusConst.Disconnected : status;
                // The icon is chosen from the raw argument, not from the mapped text, so
                // NotConnected gets Disconnected.ico.
                CommStatusIcon = GetCommStatusIcon(status);

                // Resource Manager
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Connected))
                {
                    // Each following if re-reads CommunicationStatus after any earlier
                    // replacement. Each matching write raises PropertyChanged, so a known status
                    // is announced twice, first raw and then localized. A status that matches no
                    // branch stays as the raw string.
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Connected");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Disconnected))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Disconnected");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Aborted))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Aborted");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Disturbed))
                {
                    // Disturbed gets localized text here, but GetCommStatusIcon has no case for
                    // it, so its icon is the default Standby one.
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Disturbed");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.InvalidDevice))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_InvalidDevice");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.NotConnected))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_NotConnected");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Standby))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Standby");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Connecting))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Connecting");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Disconnecting))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Disconnecting");
                }
                if (this.CommunicationStatus.Equals(CommunicationStatusConst.Checking))
                {
                    status = this.CommunicationStatus = this._Resources.GetString("Res_Checking");
                }
            }
            else
            {
                this._Dispatcher.BeginInvoke(new InvokeDelegate(() => { UpdateCommunicationStatus(status); }));
            }
        }

        /// <summary>
        /// Any state other than DtmDataState.AllDataLoaded, null included, shows the
        /// dataset-differs icon, while AllDataLoaded hides it by setting null.
        /// </summary>
        public void UpdateDtmDatasetState(string state)
        {
            if (this._Dispatcher.CheckAccess())
            {
                this.InstanceDataSetState =
                    (state != DtmDataState.AllDataLoaded)
                    ? new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/DataSetUnequalDevice.ico"))
                    : null;

                // GetDtmDatasetString matches its own string literals, and null or unrecognised
                // states give the initial-data text.
                this.DtmDataSetTooltip = GetDtmDatasetString(state);
            }
            else
            {
                this._Dispatcher.BeginInvoke(new InvokeDelegate(() => { UpdateDtmDatasetState(state); }));
            }
        }

        /// <summary>
        /// Accepts the keywords Dataset, Datasetlocked, Device and Datasetunlocked, compared
        /// case-sensitively. Null or empty input returns before the thread check, so nothing is
        /// posted.
        /// </summary>
        public void UpdateDataSourceState(string datasourceState)
        {
            if (string.IsNullOrEmpty(datasourceState))
            {
                return;
            }

            if (this._Dispatcher.CheckAccess())
            {
                // The raw keyword is written first and each known branch overwrites it. An unknown
                // keyword therefore stays visible as-is next to the previous icon.
                this.DataSourceStatus = datasourceState;
                if (datasourceState.Equals("Dataset"))
                {
                    this.DatasourceState = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/database.ico"));
                    this.DataSourceStatus = this._Resources.GetString("Res_DataSet");
                    return;
                }

                // The locked text depends on whether the DTM is Connected at the moment this runs
                // on the UI thread.
                if (datasourceState.Equals("Datasetlocked"))
                {
                    this.DatasourceState = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/Locked.ico"));
                    this.DataSourceStatus = (this._DtmInfo.StateMachine == DTMState.Connected)
                        ? this._Resources.GetString("Res_Devicesetlocked")
                        : this._Resources.GetString("Res_Datasetlocked");
                    return;
                }

                if (datasourceState.Equals("Device"))
                {
                    this.DatasourceState = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device.ico"));
                    this.DataSourceStatus = this._Resources.GetString("Res_Device");
                    return;
                }

                // The unlocked state follows the connection: when connected it shows the device
                // icon and "Device", otherwise the database icon and "Dataset". Unlike the other
                // branches, these texts are the raw keywords, not resource strings.
                if (datasourceState.Equals("Datasetunlocked"))
                {
                    this.DatasourceState = (this._DtmInfo.StateMachine == DTMState.Connected)
                        ? new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device.ico"))
                        : new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/database.ico"));
                    this.DataSourceStatus = (this._DtmInfo.StateMachine == DTMState.Connected)
                        ? "Device"
                        : "Dataset";
                    return;
                }
            }
            else
            {
                this._Dispatcher.BeginInvoke(new InvokeDelegate(() => { UpdateDataSourceState(datasourceState); }));
            }
        }

        /// <summary>
        /// Maps a numeric health code to an icon and tooltip, using resource keys Res_Intermediate
        /// for 0, Res_Failure for 1, Res_FunctionCheck for 2, Res_OutofSpecification for 3,
        /// Res_MaintenanceRequired for 4 and Res_Good for 5. Any other value, such as the -1 sent
        /// at startup, gets the same passive icon as 0 but the Res_NotSupported tooltip.
        /// </summary>
        public void UpdateDeviceStatus(int status)
        {
            if (this._Dispatcher.CheckAccess())
            {
                switch (status)
                {
                    case 0:
                        this.DeviceHealth = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device diagnosis passiv.ico"));
                        this.DeviceHealthTooltip = this._Resources.GetString("Res_Intermediate");
                        return;
                    case 1:
                        this.DeviceHealth = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device failure.ico"));
                        this.DeviceHealthTooltip = this._Resources.GetString("Res_Failure");
                        return;
                    case 2:
                        this.DeviceHealth = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device under test.ico"));
                        this.DeviceHealthTooltip = this._Resources.GetString("Res_FunctionCheck");
                        return;
                    case 3:
                        this.DeviceHealth = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device off specification.ico"));
                        this.DeviceHealthTooltip = this._Resources.GetString("Res_OutofSpecification");
                        return;
                    case 4:
                        this.DeviceHealth = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device maintenance required.ico"));
                        this.DeviceHealthTooltip = this._Resources.GetString("Res_MaintenanceRequired");
                        return;
                    case 5:
                        this.DeviceHealth = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device ok.ico"));
                        this.DeviceHealthTooltip = this._Resources.GetString("Res_Good");
                        return;
                    default:
                        this.DeviceHealth = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/device diagnosis passiv.ico"));
                        this.DeviceHealthTooltip = this._Resources.GetString("Res_NotSupported");
                        return;
                }
            }
            else
            {
                this._Dispatcher.BeginInvoke(new InvokeDelegate(() => { UpdateDeviceStatus(status); }));
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds a new BitmapImage on every call. Checking and Connecting share an icon, as do
        /// InvalidDevice and Aborted. Disconnected, Disturbed and any other value fall to the
        /// default Standby icon.
        /// </summary>
        private ImageSource GetCommStatusIcon(string status)
        {
            switch (status)
            {
                case CommunicationStatusConst.Connected:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/Connected.ico"));
                case CommunicationStatusConst.NotConnected:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/Disconnected.ico"));
                case CommunicationStatusConst.InvalidDevice:
                case CommunicationStatusConst.Aborted:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/DisconnectedDisturbed.ico"));
                case CommunicationStatusConst.Checking:
                case CommunicationStatusConst.Connecting:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/Connecting.ico"));
                case CommunicationStatusConst.Disconnecting:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/Disconnecting.ico"));
                case CommunicationStatusConst.Standby:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/Standby.ico"));
                default:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;component/Resources/Standby.ico"));
            }
        }

        /// <summary>
        /// The match is case-sensitive, and anything unlisted, null included, gives the same text
        /// as "default".
        /// </summary>
        private string GetDtmDatasetString(string state)
        {
            switch (state)
            {
                case "default":
                    return this._Resources.GetString("Res_InitialData");
                case "validModified":
                    return this._Resources.GetString("Res_ValidModified");
                case "invalidModified":
                    return this._Resources.GetString("Res_InvalidModified");
                case "allDataLoaded":
                    return this._Resources.GetString("Res_AllDataLoaded");
                case "zombie":
                    return this._Resources.GetString("Res_Zombie");
                default:
                    return this._Resources.GetString("Res_InitialData");
            }
        }

        /// <summary>
        /// The match is case-sensitive. The administrator case is capitalized while the others
        /// start lower-case, and unknown values also map to the administrator text.
        /// </summary>
        private string GetUserLevel(string value)
        {
            switch (value)
            {
                case "planningEngineer":
                    return this._Resources.GetString("Res_PlanningEngineer");
                case "operator":
                    return this._Resources.GetString("Res_Operator");
                case "observer":
                    return this._Resources.GetString("Res_Observer");
                case "maintenance":
                    return this._Resources.GetString("Res_Maintenance");
                case "Administrator":
                    return this._Resources.GetString("Res_Administrator");
                default:
                    return this._Resources.GetString("Res_Administrator");
            }
        }

        #endregion Private Methods

        #region Dispose Pattern

        /// <summary>
        /// On a second call the manager block is skipped because the field is already null, but the
        /// image setters run again.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose method to manage the resources held by the class
        /// </summary>
        /// <param name="isDisposable"></param>
        private void Dispose(bool isDisposable)
        {
            if (isDisposable)
            {
                if (null != this._EditContextManager)
                {
                    this._EditContextManager.ActiveEditContextChanged -= ActiveEditContextChanged;
                    // The active context's Changed handler goes too.
                    ActiveEditContextChanged(this._ActiveEditContext, null);
                    this._EditContextManager = null;
                }

                // The images are cleared through their setters, so bindings receive
                // PropertyChanged with null.
                this.CommStatusIcon = null;
                this.ChangesInDevice = null;
                this.DirectMode = null;
                this.DeviceHealth = null;
                this.InstanceDataSetState = null;
                this.DatasourceState = null;
                // Every Update method dereferences _Dispatcher, so none of them may run after this
                // point.
                this._DtmInfo = null;
                this._Dispatcher = null;
            }
        }
        #endregion Dispose Pattern
    }

    /// <summary>
    /// Defines status of the communication with device
    /// </summary>
    public class CommunicationStatusConst
    {
        /// <summary>
        /// Communicator is connected to the DTM
        /// </summary>
        public const string Connected = "Connected";

        /// <summary>
        /// Communicator is disconnected from the DTM
        /// </summary>
        public const string Disconnected = "Disconnected";

        /// <summary>
        /// Communicator is not connected to the DTM
        /// </summary>
        public const string NotConnected = "NotConnected";

        /// <summary>
        /// Communication is lost to the device
        /// </summary>
        public const string Disturbed = "Disturbed";

        /// <summary>
        /// None of the status mentioned above, means DTM is in standby mode
        /// </summary>
        public const string Standby = "Standby";

        /// <summary>
        /// Communication is stopped by the device
        /// </summary>
        public const string Aborted = "Aborted";

        /// <summary>
        /// Communicator failed to recognize the device
        /// </summary>
        public const string InvalidDevice = "InvalidDevice";

        /// <summary>
        /// Communicator is establishing a connection to device
        /// </summary>
        public const string Connecting = "Connecting";

        /// <summary>
        /// Communicator is validating the device and the configured data
        /// </summary>
        public const string Checking = "Checking";

        /// <summary>
        /// Communicator is disconnecting the communication
        /// </summary>
        public const string Disconnecting = "Disconnecting";
        /// <summary>
        /// All members are compile-time constants read through the type name, so an instance
        /// carries no state.
        /// </summary>
        public CommunicationStatusConst() { }
    }

    /// <summary>
    /// Defines the status of the DTM
    /// </summary>
    public class DeviceHealthConst
    {

        /// <summary>
        /// Device is not working properly
        /// </summary>
        public const string Failure = "Failure";

        /// <summary>
        /// Device is in simulation mode
        /// </summary>
        public const string Checkfunction = "Check function";

        /// <summary>
        /// Device needs calibration
        /// </summary>
        public const string Outofspecification = "Out of specification";

        /// <summary>
        /// Device needs maintainence
        /// </summary>
        public const string Maintenancerequired = "Maintenance required";

        /// <summary>
        /// Device diagnosis is active in taking data
        /// </summary>
        public const string Diagnosisactive = "Diagnosis active";

        /// <summary>
        /// Device is properly
        /// </summary>
        public const string Good = "Good";
        /// <summary>
        /// Holds health labels as display strings; UpdateDeviceStatus in this file uses numeric
        /// codes and resource keys instead of these constants.
        /// </summary>
        public DeviceHealthConst() { }
    }
}
