using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ICommand = System.Windows.Input.ICommand;
using Fdi;
using Fdi.DeviceAccess;
using Fdi.Frame;
using log4net;
using log4net.Appender;
using uFdiUIP.Core;
using uFdiUIP.Core.DataAccess;
using uFdiUIP.Core.Delegates;
using uFdiUIP.Core.Device;
using uFdiUIP.Core.Log;
using uFdiUIP.Core.XmlConfig;
using uFdiUIP.DataTypes;
using uFdiUIP.Service;

namespace MagIF_DP_PrintUIP
{
    /// <summary>
    /// View model of the print UIP: reads the configured variables of the device into the grid, for
    /// the view to show and print, and saves or clears the log files.
    /// </summary>
    public class FDIUIControlViewModel : Base, IProgress<ProgressReportModel>
    {
        /// <summary>
        /// The configuration file of the package: the variables (variableSection) and the commands.
        /// </summary>
        private const string ConfigurationFileName = "MagIF_DP_PrintUIP.xml";

        /// <summary>
        /// The section of the configuration file holding the variables.
        /// </summary>
        private const string VariableSectionName = "variableSection";

        private ILogger _Log;

        private FDADeviceConfiguration _DeviceConfiguration;

        private ProfibusDataSource _DataSource;

        private int _Progress;

        /// <summary>
        /// Loads the package's configuration and joins 007's data source to the device model's
        /// communication channel, with this view model as its progress reporter.
        /// </summary>
        public FDIUIControlViewModel(Context context, IFrame frame, AssemblyPackageInformation packageInformation, ILogger logger,
            TypeLoader typeLoader, IDeviceAccess deviceAccess, FdiDeviceModel deviceModel, IDeviceModel device)
        {
            _Log = logger;
            string configFilePath = new DPIPackage(packageInformation, logger).GetFilePath(ConfigurationFileName);

            _DeviceConfiguration = new FDADeviceConfiguration(typeLoader, logger);
            _DeviceConfiguration.Load(configFilePath);
            List<VariableDefinition> variables = _DeviceConfiguration.GetSection(VariableSectionName).Children.OfType<VariableDefinition>().ToList();

            _DataSource = new ProfibusDataSource(device, logger, deviceModel)
            {
                _CommunicationChannel = deviceModel,
                progressModel = this
            };
            _DataSource.Initialize(configFilePath, CommandConfiguration.Load(configFilePath).Commands, packageInformation, variables);

            DeviceParameters = new ObservableCollection<string>(variables.Select(V => V.Name));
            DeviceConfiguration = new ObservableCollection<ReadResult>();
            PrintDeviceConfigurationCommand = new RelayCommand(P => PrintDeviceConfiguration());
            LoadDeviceConfigurationCommand = new RelayCommand(P => LoadDeviceConfiguration());
            SaveLogsCommand = new RelayCommand(P => SaveLogs(P as string));
            ClearLogsCommand = new RelayCommand(P => ClearLogs());
        }

        /// <summary>
        /// Raised when the read device configuration is to be printed by the view.
        /// </summary>
        public event EventHandler PrintRequested;

        /// <summary>Gets the names of the configured variables (the list).</summary>
        public ObservableCollection<string> DeviceParameters { get; }

        /// <summary>Gets the variables read from the device (the grid).</summary>
        public ObservableCollection<ReadResult> DeviceConfiguration { get; }

        /// <summary>Gets the share of the device transactions done, 0 to 100 (the progress bar).</summary>
        public int Progress
        {
            get { return _Progress; }
            private set
            {
                _Progress = value;
                OnPropertyChanged(nameof(Progress));
            }
        }

        /// <summary>Gets the command of the print button.</summary>
        public ICommand PrintDeviceConfigurationCommand { get; }

        /// <summary>Gets the command of the load button.</summary>
        public ICommand LoadDeviceConfigurationCommand { get; }

        /// <summary>Gets the command of the save logs button; its parameter is the folder, the documents folder when none.</summary>
        public ICommand SaveLogsCommand { get; }

        /// <summary>Gets the command of the clear logs button.</summary>
        public ICommand ClearLogsCommand { get; }

        /// <summary>
        /// Reads every configured variable through the data source into the grid.
        /// </summary>
        public void LoadDeviceConfiguration()
        {
            Progress = 0;
            DpiList<ReadResult> readResults = _DataSource.Read(new DpiList<ReadSpecifier>(DeviceParameters.Select(N => new ReadSpecifier(N))));

            DeviceConfiguration.Clear();
            foreach (ReadResult readResult in readResults ?? new DpiList<ReadResult>())
            {
                DeviceConfiguration.Add(readResult);
                _Log.Info($"FDIUIControlViewModel::LoadDeviceConfiguration:{readResult.Name} = {readResult.Value} ({readResult.StatusCode} {readResult.DiagnosticInfo})");
            }
        }

        /// <summary>
        /// Reads the device configuration and has the view print it.
        /// </summary>
        public void PrintDeviceConfiguration()
        {
            LoadDeviceConfiguration();
            PrintRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the log files into the given folder.
        /// </summary>
        /// <param name="folder">target folder; the documents folder when null</param>
        public void SaveLogs(string folder)
        {
            folder = folder ?? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            foreach (FileAppender appender in GetLogFileAppenders())
            {
                File.Copy(appender.File, Path.Combine(folder, Path.GetFileName(appender.File)), true);
            }
        }

        /// <summary>
        /// Empties the log files.
        /// </summary>
        public void ClearLogs()
        {
            foreach (FileAppender appender in GetLogFileAppenders())
            {
                File.WriteAllText(appender.File, string.Empty);
            }
        }

        /// <summary>
        /// Shows the progress reported by the data source.
        /// </summary>
        public void Report(ProgressReportModel value)
        {
            Progress = value.PercentageComplete;
        }

        /// <summary>
        /// Releases the data source and the configuration.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _DataSource?.Dispose();
            _DataSource = null;
            _DeviceConfiguration?.Dispose();
            _DeviceConfiguration = null;
        }

        /// <summary>
        /// The file appenders of the log configuration whose files exist.
        /// </summary>
        private IEnumerable<FileAppender> GetLogFileAppenders()
        {
            return LogManager.GetAllRepositories().SelectMany(R => R.GetAppenders()).OfType<FileAppender>().Where(A => File.Exists(A.File));
        }

        /// <summary>
        /// A button command that runs an action.
        /// </summary>
        private class RelayCommand : ICommand
        {
            private readonly Action<object> _Execute;

            public RelayCommand(Action<object> execute)
            {
                _Execute = execute;
            }

            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                _Execute(parameter);
            }
        }
    }
}
