/*
 * Runs the print UIP's data path against an in-memory PROFIBUS device whose records the tests
 * write and read directly. Each test first calls Start, which adds the flow record, probes the tag
 * node, and builds the device model and the view model in that order. Most tests then work through
 * the view model's commands, while a few build a ProfibusDataSource of their own on the package
 * XML or on an edited copy of it. The tests share one static logger and log folder, but each test
 * instance gets a fresh device and frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MagIF_DP_PrintUIP;
using uFdiUIP.Core;
using uFdiUIP.Core.Delegates;
using uFdiUIP.Core.Device;
using uFdiUIP.Core.Log;
using uFdiUIP.DataTypes;
using uFdiUIP.DataTypes.DataValues;
using uFdiUIP.Service;
using Xunit;

namespace Tests.PrintUip
{
    /// <summary>
    /// The print UIP under its view, as FDIUIControl.Init joins it: the host's device access in front of
    /// the stand-in PROFIBUS device, FdiDeviceModel, the device model and the view model with 007's data source.
    /// </summary>
    public class PrintUipTests : IDisposable
    {
        private const string TagNode = "/ParameterSet/phys_TAG_DESC/UID";

        /// <summary>
        /// The folder the tests run from; logConfig.xml and MagIF_DP_PrintUIP.xml are read from
        /// here.
        /// </summary>
        private static readonly string _PackageFolder = AppDomain.CurrentDomain.BaseDirectory;

        private static readonly string _LogFolder = Path.Combine(Path.GetTempPath(), "PrintUipTests");

        /// <summary>
        /// Lazy, so the logger is created on first use inside Start, after the constructor has
        /// created the log folder; all tests in the process then share it.
        /// </summary>
        private static readonly Lazy<ILogger> _Log = new Lazy<ILogger>(() => new Logger("MagIF_DP_PrintUIP", _LogFolder, Path.Combine(_PackageFolder, "logConfig.xml")));

        private readonly ProfibusDevice.ProfibusDevice _Device = new ProfibusDevice.ProfibusDevice();

        private readonly FrameStandIn _Frame = new FrameStandIn();

        private readonly AssemblyPackageInformation _PackageInformation = new AssemblyPackageInformation("MagIF_DP_PrintUIP", "1.0.1.0", "3820f0cb06d2d3d1", _PackageFolder);

        /// <summary>
        /// Set only by Start, so these three are null until a test calls it.
        /// </summary>
        private FdiDeviceModel _DeviceModel;

        private IDeviceModel _Device2;

        private FDIUIControlViewModel _ViewModel;

        public PrintUipTests()
        {
            Directory.CreateDirectory(_LogFolder);
            // Slot 1 index 16 is where the package configuration looks for the change counter;
            // later writes to slot 1 should move it.
            _Device.AddChangeCounter(1, 16);
            // The initial software revision is 0x02, which the tests read back as 0x0102 = 258.
            _Device.AddRecord(1, 17, Identification("FT-101", 0x02));
        }

        /// <summary>
        /// The identification record: tag (16 characters) and software revision 0x01nn.
        /// </summary>
        private static byte[] Identification(string tag, byte revision)
        {
            // PadRight only lengthens the tag, so a tag longer than 16 characters would shift the
            // revision bytes out of place.
            return Encoding.ASCII.GetBytes(tag.PadRight(16)).Concat(new byte[] { 0x01, revision }).ToArray();
        }

        public void Dispose()
        {
            // Null-conditional because these fields stay null if Start was never reached.
            _ViewModel?.Dispose();
            _Device2?.Dispose();
        }

        /// <summary>
        /// Does what FDIUIControl.Init does below the view: probe, device model, view model.
        /// </summary>
        private object Start(bool withTag = true, byte flowIndex = 20)
        {
            // Adds the flow record at the given index. The package reads slot 2 index 20, so any
            // other index leaves that read without a record.
            _Device.AddRecord(2, flowIndex, new byte[] { 0x40, 0x20, 0x00, 0x00, 0x05, 0x45 });
            var nodes = new Dictionary<string, object>();
            if (withTag)
            {
                // Without this node the probe finds no tag and returns null, which is the
                // failed-probe case.
                nodes[TagNode] = "FT-101";
            }

            _DeviceModel = new FdiDeviceModel(new DeviceAccessStandIn(_Device, nodes), _Log.Value, _Frame);
            // The probe result is the tag value read through the device access, or null when the
            // node is missing.
            object probe = _DeviceModel.CheckDeviceAccess(new DpiList<ReadSpecifier> { new ReadSpecifier(TagNode) });
            // The device model must be built and initialized before the view model, which receives
            // both models.
            _Device2 = DeviceFactory.CreateDeviceModel(1033, "MagIF_DP_PrintUIP", _PackageInformation, null, new FdiFrameUiServices(_Frame, _Log.Value), _DeviceModel);
            _Device2.Initialize();
            var typeLoader = new TypeLoader(new DPIPackage(_PackageInformation, _Log.Value), _Log.Value);
            _ViewModel = new FDIUIControlViewModel(null, _Frame, _PackageInformation, _Log.Value, typeLoader, null, _DeviceModel, _Device2);
            return probe;
        }

        private object Value(string name)
        {
            // Single throws if the name is missing or appears twice; a row without a DataValue
            // gives null.
            return _ViewModel.DeviceConfiguration.Single(R => R.Name == name).Value?.Value;
        }

        [Fact]
        public void StartProbesTheDeviceAndBuildsTheViewModel()
        {
            Assert.Equal("FT-101", Start());
            Assert.Equal("Print device configuration", _Device2.ResourceProvider.GetString("res_printDeviceconfig"));
            // The order is the order of the rows in the view model's device parameters.
            Assert.Equal(new[] { "REPORT_TITLE", "ST_REV", "TAG_DESC", "SOFTWARE_REVISION", "FLOW_RATE", "FLOW_UNIT" }, _ViewModel.DeviceParameters);

            // BeginClose stops the communication: nothing reaches the device afterwards.
            _Device2.DisableCommunication();
            // With communication disabled, the device reads fail, so TAG_DESC gets a Bad status
            // instead of a value.
            _ViewModel.LoadDeviceConfiguration();
            Assert.True(_ViewModel.DeviceConfiguration.Single(R => R.Name == "TAG_DESC").StatusCode.IsBad);
        }

        [Fact]
        public void FailedProbeGivesNothingAndTheBlockedMessageResolves()
        {
            Assert.Null(Start(withTag: false));
            // Read from a fresh ResourceProvider, because a failed probe leaves nothing else to
            // ask.
            Assert.Equal("The device cannot be accessed; the print UIP closes.", new ResourceProvider(1033, _PackageInformation).GetString("res_UIPblocked"));
        }

        [Fact]
        public void PrintReadsEveryConfiguredVariableWithProgressAndAsksTheViewToPrint()
        {
            Start();
            int printRequests = 0;
            _ViewModel.PrintRequested += (S, E) => printRequests++;

            _ViewModel.PrintDeviceConfigurationCommand.Execute(null);

            Assert.Equal(1, printRequests);
            Assert.All(_ViewModel.DeviceConfiguration, R => Assert.Equal(StatusCode.Good, R.StatusCode));
            Assert.Equal("MagIF DP device configuration", Value("REPORT_TITLE"));
            Assert.Equal("FT-101", Value("TAG_DESC"));
            // Revision bytes 0x01 0x02 read big-endian as 0x0102 = 258.
            Assert.Equal((ushort)258, Value("SOFTWARE_REVISION"));
            Assert.Equal(9.0f, (float)Value("FLOW_RATE"), 3);
            // The flow record's last two bytes 0x05 0x45 read as 0x0545 = 1349.
            Assert.Equal((ushort)1349, Value("FLOW_UNIT"));
            // A print reads everything first, so progress finishes at 100 before the print
            // request.
            Assert.Equal(100, _ViewModel.Progress);
        }

        [Fact]
        public void LoadShowsTheDevicesCurrentValuesWithoutPrinting()
        {
            Start();
            int printRequests = 0;
            _ViewModel.PrintRequested += (S, E) => printRequests++;
            _ViewModel.LoadDeviceConfigurationCommand.Execute(null);

            // The device now holds a new tag and revision 0x03, so the second load must show the
            // device's current values and not earlier results.
            _Device.Write(1, 17, Identification("FT-202", 0x03));
            _ViewModel.LoadDeviceConfigurationCommand.Execute(null);

            Assert.Equal(0, printRequests);
            Assert.Equal("FT-202", Value("TAG_DESC"));
            // 0x0103 = 259.
            Assert.Equal((ushort)259, Value("SOFTWARE_REVISION"));
        }

        [Fact]
        public void MovedChangeCounterClearsTheCachedValuesOfItsSlot()
        {
            Start();
            var dataSource = CreateDataSource(new List<int>());
            var revision = new DpiList<ReadSpecifier> { new ReadSpecifier("SOFTWARE_REVISION") };
            // The first read fills the cache, and the counter request records the current counter
            // value.
            dataSource.Read(revision);
            dataSource.SendChangeCounterRequest();

            _Device.Write(1, 17, Identification("FT-101", 0x03));
            // The revision on the device is now 0x03, but the cached 258 is still served because
            // the counter has not been checked again.
            Assert.Equal((ushort)258, dataSource.Read(revision)[0].Value.Value);
            dataSource.SendChangeCounterRequest();

            // The request saw that the counter moved, cleared slot 1's cached values, and this
            // read reaches the device.
            Assert.Equal((ushort)259, dataSource.Read(revision)[0].Value.Value);
            dataSource.Dispose();
        }

        [Fact]
        public void TwoSlotReadCachesEachValueUnderItsOwnSlot()
        {
            Start();
            // The device gets a counter in slot 2 so that the edited configuration's counter
            // address exists.
            _Device.AddChangeCounter(2, 16);
            string configuration = Path.Combine(_LogFolder, "TwoSlots.xml");
            // The edits make FLOW_UNIT cacheable and move the change counter from slot 1 to slot
            // 2. If a search string does not match the XML exactly, Replace leaves the file
            // unchanged.
            File.WriteAllText(configuration, File.ReadAllText(Path.Combine(_PackageFolder, "MagIF_DP_PrintUIP.xml"))
                .Replace("name=\"FLOW_UNIT\" dataType=\"UInt16\" length=\"2\" source=\"device\"", "name=\"FLOW_UNIT\" dataType=\"UInt16\" length=\"2\" source=\"device\" isCacheable=\"true\"")
                .Replace("slot=\"1\" index=\"16\"", "slot=\"2\" index=\"16\""));
            var dataSource = CreateDataSource(new List<int>(), configuration);
            var items = new DpiList<ReadSpecifier> { new ReadSpecifier("SOFTWARE_REVISION"), new ReadSpecifier("FLOW_UNIT") };
            dataSource.Read(items);
            dataSource.SendChangeCounterRequest();

            // Changes only the unit bytes, from 0x0545 to 0x0546 = 1350, in slot 2.
            _Device.Write(2, 20, new byte[] { 0x40, 0x20, 0x00, 0x00, 0x05, 0x46 });
            dataSource.SendChangeCounterRequest();

            // Reading 1350 shows that the slot-2 counter change cleared FLOW_UNIT even though the
            // revision was cached under slot 1.
            Assert.Equal((ushort)1350, dataSource.Read(items)[1].Value.Value);
            dataSource.Dispose();
        }

        [Fact]
        public void ScaledWriteSendsTheInverseAndKeepsTheCallersValue()
        {
            Start();
            string configuration = Path.Combine(_LogFolder, "WriteFlow.xml");
            // Adds a write command for slot 2 index 20 that maps FLOW_RATE to byte 0 and FLOW_UNIT
            // to byte 4 of the request.
            File.WriteAllText(configuration, File.ReadAllText(Path.Combine(_PackageFolder, "MagIF_DP_PrintUIP.xml")).Replace("</commands>",
                "<command name=\"WriteFlow\" type=\"ProfibusCommand\" operation=\"Write\" slot=\"2\" index=\"20\"><transaction name=\"WriteFlow\"><request><param name=\"FLOW_RATE\" position=\"0\" /><param name=\"FLOW_UNIT\" position=\"4\" /></request><reply /></transaction></command></commands>"));
            var dataSource = CreateDataSource(new List<int>(), configuration);
            var items = new DpiList<WriteSpecifier> { new WriteSpecifier("FLOW_RATE", new DataValue(36.0f)) };

            Assert.Equal(StatusCode.Good, dataSource.Write(items)[0].StatusCode);

            _Device.Read(2, 20, out byte[] record);
            // Only the rate bytes change, from 0x40 to 0x41 in the first byte; the unit bytes 0x05
            // 0x45 are sent back unchanged.
            Assert.Equal(new byte[] { 0x41, 0x20, 0x00, 0x00, 0x05, 0x45 }, record);
            // The inverse scaling is applied to the bytes sent, not to the specifier the caller
            // passed in.
            Assert.Equal(36.0f, items[0].Value.Value);
            dataSource.Dispose();
        }

        [Fact]
        public void SaveLogsCopiesTheLogFileAndClearLogsEmptiesIt()
        {
            Start();
            // The load writes the values read into the log, so the saved copy below has something
            // to check.
            _ViewModel.LoadDeviceConfiguration();
            string logFile = Path.Combine(_LogFolder, "MagIF_DP_PrintUIP.log");
            string saveFolder = Path.Combine(_LogFolder, "saved");
            Directory.CreateDirectory(saveFolder);

            _ViewModel.SaveLogsCommand.Execute(saveFolder);
            _ViewModel.ClearLogsCommand.Execute(null);

            Assert.Contains("TAG_DESC = FT-101", File.ReadAllText(Path.Combine(saveFolder, "MagIF_DP_PrintUIP.log")));
            // ClearLogs empties the log file in place and does not delete it.
            Assert.Equal(0, new FileInfo(logFile).Length);
        }

        [Fact]
        public void DataSourceServesLocalVariablesAndReportsProgressPerTransaction()
        {
            Start();
            var reports = new List<int>();
            var dataSource = CreateDataSource(reports);

            var results = dataSource.Read(new DpiList<ReadSpecifier> { new ReadSpecifier("REPORT_TITLE"), new ReadSpecifier("TAG_DESC"), new ReadSpecifier("FLOW_UNIT") });

            // REPORT_TITLE is a local value and needs no device transaction.
            Assert.Equal(new[] { "MagIF DP device configuration", "FT-101", (object)(ushort)1349 }, results.Select(R => R.Value.Value));
            // The two device transactions (identification and flow) each add half, giving 50 and
            // then 100.
            Assert.Equal(new[] { 50, 100 }, reports);
            dataSource.Dispose();
        }

        [Fact]
        public void DeviceErrorCodeMarksOnlyTheFailedCommandsVariables()
        {
            // The flow record sits at index 21, so the configured read at index 20 fails with the
            // device's invalid-index error.
            Start(flowIndex: 21);

            _ViewModel.LoadDeviceConfiguration();

            var flowRate = _ViewModel.DeviceConfiguration.Single(R => R.Name == "FLOW_RATE");
            Assert.Equal(StatusCode.Bad, flowRate.StatusCode);
            Assert.Equal("B0", flowRate.DiagnosticInfo.ErrorCode);
            Assert.Equal("Profibus Access Invalid Index", flowRate.DiagnosticInfo.Text.Text);
            // The identification command succeeded, so its variables keep Good; only the flow
            // command's variables are marked Bad.
            Assert.Equal(StatusCode.Good, _ViewModel.DeviceConfiguration.Single(R => R.Name == "TAG_DESC").StatusCode);
        }

        /// <summary>
        /// A data source of its own on the package's configuration (or the given one), reporting progress into the list.
        /// </summary>
        private ProfibusDataSource CreateDataSource(List<int> reports, string configuration = null)
        {
            // The channel and the progress sink are set before Initialize, and the progress sink
            // collects every report into the given list.
            var dataSource = new ProfibusDataSource(_Device2, _Log.Value, _DeviceModel) { _CommunicationChannel = _DeviceModel, progressModel = new ProgressCollector(reports) };
            configuration = configuration ?? Path.Combine(_PackageFolder, "MagIF_DP_PrintUIP.xml");
            // The same file is loaded a second time to get the variable definitions from its
            // variableSection.
            var deviceConfiguration = new uFdiUIP.Core.DataAccess.FDADeviceConfiguration(new uFdiUIP.Core.TypeLoaders.TypeLoader(), _Log.Value);
            deviceConfiguration.Load(configuration);
            // Commands come from the command configuration and variables from the device
            // configuration, both read from the same file.
            dataSource.Initialize(configuration, uFdiUIP.Core.XmlConfig.CommandConfiguration.Load(configuration).Commands, _PackageInformation,
                deviceConfiguration.GetSection("variableSection").Children.OfType<uFdiUIP.Core.DataAccess.VariableDefinition>().ToList());
            return dataSource;
        }

        /// <summary>
        /// Keeps the progress reported.
        /// </summary>
        private class ProgressCollector : IProgress<ProgressReportModel>
        {
            private readonly List<int> _Reports;

            public ProgressCollector(List<int> reports)
            {
                // The caller's list is stored, not copied, so the test sees every report as it is
                // added.
                _Reports = reports;
            }

            public void Report(ProgressReportModel value)
            {
                _Reports.Add(value.PercentageComplete);
            }
        }
    }
}
