using System;
using System.Windows;
using System.Windows.Controls;

using Fdi;
using Fdi.DeviceAccess;
using Fdi.Dtm.Ui;
using Fdi.Frame;
using uFdiUIP.Core;
using uFdiUIP.Core.Device;
using uFdiUIP.Core.Log;
using uFdiUIP.Core.Util;
using System.Globalization;
using System.Reflection;
using System.IO;
using uFdiUIP.Service;
using uFdiUIP.DataTypes;

namespace MagIF_DP_PrintUIP
{
    [UIPActivationClass]
    public partial class FDIUIControl : UserControl, IDtmUiFunction, IDisposable
    {
        #region Public Properties

        /// <summary>
        /// View model used for binding
        /// </summary>
        public FDIUIControlViewModel ViewModel
        {
            // This returns null when DataContext holds any other type.
            get { return DataContext as FDIUIControlViewModel; }
            set { DataContext = value; }
        }

        public FDIUIControl()
        {
            InitializeComponent();
        }
       
        /// <summary>
        /// Application specific actions exposed by the user interface plug-in
        /// </summary>
        public IApplicationSpecificActions CustomActions { get { return _ApplicationSpecificActions; } }

        /// <summary>
        /// User interface plug-in instance will expose standard actions interface,
        /// in which it will implement relevant methods on use of invokeCustomAction API
        /// </summary>
        public IStandardActions StandardActions { get { return _StandardActions; } }

        /// <summary>
        /// Current device name to be displayed on GUI Label.
        /// </summary>
        public string SystemGuiLabel { get; set; }

        /// <summary>
        /// Trace level used for UI framework logger.
        /// </summary>
        public TraceEventTypes TraceLevel { get; set; }

        #endregion

        #region Private Variables

        // Device Communication Logger
        private ILogger _Log;

        // Context
        private Context _Context;

        // IStandardActions
        private IStandardActions _StandardActions;

        // closeMeRequestCallback
        private CloseMeRequestHandler _CloseMeRequestCallback;

        // DeviceModel
        private IDeviceModel _DeviceModel;

        // IApplicationSpecificActions
        private IApplicationSpecificActions _ApplicationSpecificActions;

        #endregion

        #region IDtmUiFunction

        /// <summary>
        /// We receive the notification that our UI is about to disappear.
        /// Do whatever we need to in order to wind things up neatly.
        /// Don't dawdle - there is a timeout here!
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="callback"></param>
        /// <param name="asyncState"></param>
        /// <returns></returns>
        public IAsyncResult BeginClose(ProgressCallback progress, AsyncCallback callback, object asyncState)
        {
            var theResult = new DpiAsyncOperation(callback, asyncState);
            // Use Anonymous Methods
            var continuation = new Action(() =>
            {
                // If Init never assigned a device model, or it was already disposed, there is no
                // communication to stop, and the operation completes straight away.
                if (_DeviceModel == null)
                {
                    theResult.Complete();
                    return;
                }

                this._DeviceModel.DisableCommunication();
                theResult.Complete();
            });

            // The continuation runs on a thread-pool thread, so BeginClose returns immediately.
            // Callers wait through EndClose or the async result.
            continuation.BeginInvoke(null, null);
            // Return result
            return theResult;
        }

        /// <summary>
        /// Waits for operation to complete; returning quickly if already completed, or blocking waiting for completion if not..
        /// </summary>
        /// <param name="asyncResult"></param>
        public void EndClose(IAsyncResult asyncResult)
        {
            // Check operation instance type, ignore null values
            var dpiAsyncOperation = asyncResult as DpiAsyncOperation;
            // Results not created by BeginClose are ignored. In that case there is no wait and no
            // Dispose.
            if (dpiAsyncOperation == null)
            {
                return;
            }

            // Blocks until signal
            dpiAsyncOperation.AsyncWaitHandle.WaitOne();

            // Release Resources
            Dispose();
        }


        /// <summary>
        /// Initialize an instance of the DTM UI
        /// </summary>
        /// <param name="deviceAccess"></param>
        /// <param name="closeMeRequestCallback"></param>
        /// <param name="frame"></param>
        /// <param name="currentCountry"></param>
        /// <param name="currentCulture"></param>
        /// <param name="context"></param>
        public void Init(IDeviceAccess deviceAccess, IFrame frame, CloseMeRequestHandler closeMeRequestCallback, Context context, RegionInfo currentCountry, CultureInfo currentCulture)
        {
            _CloseMeRequestCallback = closeMeRequestCallback;
            _Context = context;
            // 显示加载Logger对象
            InitializeLogger();
            // New a new Device FDI Service
            FdiDeviceModel deviceModel = new FdiDeviceModel(deviceAccess, _Log, frame);
            object result = null;
            // Any exception from the probe is swallowed, so a failed read falls through to the
            // result check below instead of aborting Init.
            try
            {
                // A single read of the tag UID serves as the access probe, before any
                // logger-dependent services or the device model are built.
                DpiList<ReadSpecifier> readFilter = new DpiList<ReadSpecifier>();
                ReadSpecifier tagName = new ReadSpecifier("/ParameterSet/phys_TAG_DESC/UID");
                readFilter.Add(tagName);
                result = deviceModel.CheckDeviceAccess(readFilter);

            }
            catch (Exception)
            {

            }

            // A null result means the probe threw or returned nothing. An empty string is treated
            // the same way, as an unreadable device.
            if (result == null || string.IsNullOrEmpty(result.ToString()))
            {
                frame.FrameUi.ShowMessageBox(new ResourceProvider((uint)currentCulture.LCID, GetPackageAssemblyInfo()).GetString("res_UIPblocked"));
                // At this point _DeviceModel is still unassigned, so the close completes at once.
                // EndClose then waits for it and disposes the control.
                IAsyncResult theResult = BeginClose(delegate (ProgressInfo progressInfo)
                {
                }, null, null);
                EndClose(theResult);
                // This ends the whole WPF application, not just this control, and Init returns
                // without building the view model.
                Application.Current.Shutdown();
                return;
            }
            // new FdiFrameUiServices
            FdiFrameUiServices fdiFrameUiServices = new FdiFrameUiServices(frame, _Log);
            // Package File Information(Package Target Path)
            AssemblyPackageInformation packageInformation = GetPackageAssemblyInfo();
            // Create Device Model
            _DeviceModel = DeviceFactory.CreateDeviceModel((uint)currentCulture.LCID, ProductId, packageInformation, null, fdiFrameUiServices, deviceModel);
            // Invoke blocks until Initialize has run on this control's dispatcher thread. The
            // model is therefore initialized before the view model is created from it.
            this.Dispatcher.Invoke((Action)(() =>
            {
                // Device Initialize
                _DeviceModel.Initialize();

            }));

            // Package File Information(Dpi Dir)
            var dpiPackage = new DPIPackage(packageInformation, _Log);
            // Type Loader
            var typeLoader = new TypeLoader(dpiPackage, _Log);
            // set SystemGuiLabel
            SystemGuiLabel = ProductId;
            // Create View Model
            ViewModel = new FDIUIControlViewModel(context, frame, packageInformation, _Log, typeLoader, deviceAccess, deviceModel, _DeviceModel);
            ViewModel.PrintRequested += OnPrintRequested;
            // If there is no model or resource provider, the buttons and group box keep their
            // empty content.
            if (_DeviceModel != null && _DeviceModel.ResourceProvider != null)
            {
                btnPrintDeviceConfig.Content = _DeviceModel.ResourceProvider.GetString("res_printDeviceconfig");
                btnLoadDeviceConfig.Content = _DeviceModel.ResourceProvider.GetString("res_loadDeviceconfig");
                grpboxLogs.Header = _DeviceModel.ResourceProvider.GetString("res_logs");
                btnSave.Content = _DeviceModel.ResourceProvider.GetString("res_save");
                btnClear.Content = _DeviceModel.ResourceProvider.GetString("res_clear");
            }
        }

        /// <summary>
        /// Prints the grid of the device configuration the view model has read.
        /// </summary>
        private void OnPrintRequested(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                printDialog.PrintVisual(xamDataGrid, SystemGuiLabel);
            }
        }

        /// <summary>
        /// Create log object
        /// </summary>
        private void InitializeLogger()
        {
            string localApplicationDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string assemblyFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            if (string.IsNullOrEmpty(assemblyFolderPath))
            {
                return;
            }
            if (assemblyFolderPath.Contains(@"file:\"))
            {
                assemblyFolderPath = assemblyFolderPath.Replace(@"file:\", "");
            }
            string logConfigXmlPath = Path.Combine(assemblyFolderPath, "logConfig.xml");
            _Log = new Logger(ProductId, localApplicationDataFolderPath, logConfigXmlPath);
        }

        /// <summary>
        /// Get package assembly info
        /// </summary>
        /// <returns></returns>
        private AssemblyPackageInformation GetPackageAssemblyInfo()
        {
            // Location is a plain file path, so this call needs no URI prefix handling, unlike the
            // CodeBase path used for the log configuration.
            return new AssemblyPackageInformation(ProductId, ApInfoAssemblyVersion, ApInfoPackageChecksum, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        #endregion

        #region Dispose

        /// <summary>
        /// The IDisposable interface requires that we implement the Dispose method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose resources
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Release Managed Resources
            if (!disposing)
            {
                // Only Dispose(true) is ever called here, so this branch releases nothing.
                return;
            }
            // Dispose Device
            if (_DeviceModel != null)
            {

                _DeviceModel.Dispose();
                // Nulling each member makes a repeated Dispose skip what was already released.
                _DeviceModel = null;
            }

            // Dispose ViewModel
            if (ViewModel != null)
            {
                ViewModel.Dispose();
                // Setting ViewModel to null clears DataContext, which drops the bindings.
                ViewModel = null;
            }

            // Release Resources
            _ApplicationSpecificActions = null;
            _StandardActions = null;

            // Release Log Resource
            _Log = null;
        }
        #endregion

        #region Assembly Attribute Accessors
        /// <summary>
        /// Product Id
        /// </summary>
        private const string ProductId = "MagIF_DP_PrintUIP";

        /// <summary>
        /// Version string of the package assembly
        /// </summary>
        private const string ApInfoAssemblyVersion = "1.0.1.0";

        /// <summary>
        /// Checksum of the package
        /// </summary>
        private const string ApInfoPackageChecksum = "3820f0cb06d2d3d1";

        #endregion
    }
}
