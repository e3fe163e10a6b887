/*
 * Drives the XNX transmitter DTM end to end. One shared fixture starts it against a device built
 * from a filtered copy of its record file, runs the online print, reads the report definition that
 * print wrote, and runs the offline print. Most tests only inspect those stored XML documents; a
 * few call GetDocumentation again or run the DTM's print job directly through a JobManager with
 * their own package info and progress list. All tests share one DTM instance, so a test that
 * changes the install folder must restore it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using FdtFrame;
using uDTM.Common;
using uDTM.Common.JobManager;
using uDTM.DataTypes;
using uDTMBase.Common;
using uDTMBase.DeviceDtm;
using uFdiDtm.Common;
using uFdiDtm.Common.Utility;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using Xunit;

namespace Tests.XnxDtm
{
    /// <summary>
    /// The XNX transmitter DTM as the FDT frame drives it: created from the folder it is installed
    /// in, against the stand-in FDI server and the stand-in device of examples/FdtFrame, whose
    /// sensor temperature record is missing (a read the device fails). Both prints run once.
    /// </summary>
    public class XnxDtmFixture : IDisposable
    {
        /// <summary>The folder the DTM is installed in, with its AppData.</summary>
        public static readonly string InstallFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XNXUniversalTransmitter");

        /// <summary>
        /// The DTM's assembly, loaded from its own folder even when another copy is loaded already,
        /// so that its Report folder is its own.
        /// </summary>
        public static readonly Assembly DtmAssembly = Assembly.LoadFile(Path.Combine(InstallFolder, "XNXUniversalTransmitterDTM.Bo.DTMBO.dll"));

        /// <summary>
        /// Temporary copy of the device records, deleted in Dispose.
        /// </summary>
        private string _Records = Path.GetTempFileName();

        /// <summary>Starts the DTM and prints its online and offline parameters.</summary>
        public XnxDtmFixture()
        {
            // Copies every record line except those starting with "1 20 ", leaving the installed
            // device file unchanged.
            File.WriteAllLines(_Records, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices", "XNXUniversalTransmitter.txt")).Where(line => !line.StartsWith("1 20 ")));
            // Created from the assembly loaded by path, so the type comes from that copy.
            Dtm = (UDeviceDtm)DtmAssembly.CreateInstance("XNXUniversalTransmitterDTM.Bo.DTMBO.XNXUniversalTransmitterDtm");
            // Started is stored, not checked here, so the prints below run even when Initialize
            // answers false; the start test asserts it.
            Started = Dtm.Initialize(new FrameContainer(), new FrameOnlineCommunication(ProfibusDevice.ProfibusDevice.FromFile(_Records)));
            Online = XElement.Parse(Dtm.GetDocumentation(1231, OperationMode.Online));
            // Read straight after the online print and before the offline one, since the online
            // print is what writes this file.
            Report = XElement.Load(Path.Combine(InstallFolder, "AppData", "Report", "Report.xml"));
            Offline = XElement.Parse(Dtm.GetDocumentation(1232, OperationMode.Offline));
        }

        /// <summary>The DTM.</summary>
        public UDeviceDtm Dtm { get; }

        /// <summary>What Initialize answered.</summary>
        public bool Started { get; }

        /// <summary>The online print (function 1231).</summary>
        public XElement Online { get; }

        /// <summary>The report definition written by the online print.</summary>
        public XElement Report { get; }

        /// <summary>The offline print (function 1232).</summary>
        public XElement Offline { get; }

        /// <summary>Stops the DTM (and with it the server).</summary>
        public void Dispose()
        {
            Dtm.Dispose();
            File.Delete(_Records);
        }
    }

    /// <summary>
    /// The XNX DTM's start and print job, its menu walk and error paths.
    /// </summary>
    [Collection("FdiServer")]
    public class XnxDtmTests : IClassFixture<XnxDtmFixture>
    {
        private XnxDtmFixture _Fixture;

        public XnxDtmTests(XnxDtmFixture fixture)
        {
            _Fixture = fixture;
        }

        private static XElement Variable(XElement document, string group, string name)
        {
            // Single throws when a group or variable is missing or appears twice, so the lookup
            // itself fails the test in those cases.
            return document.Elements("DocumentVariables").Single(element => (string)element.Attribute("name") == group).Elements("DocumentVariable").Single(element => (string)element.Attribute("name") == name);
        }

        private PackageInfo PackageInfo()
        {
            // Asked fresh from the DTM and deserialized on each call, so a test may alter its copy
            // without affecting others.
            return DataContractSerializer<PackageInfo>.Deserialize(((IUDtmUIConnector2)_Fixture.Dtm).GetPackageInstanceInfo());
        }

        private object RunJob(int functionCallId, PackageInfo packageInfo, List<short> progress)
        {
            using (JobManager jobManager = new JobManager())
            {
                // The job class is fetched by name from the DTM's assembly and built positionally,
                // so the arguments must match its constructor order. Progress percentages go into
                // the caller's list, the abort and error callbacks do nothing, and the mode is
                // always Online. A package without InstanceInfo passes a null instance id.
                Job job = (Job)Activator.CreateInstance(XnxDtmFixture.DtmAssembly.GetType("XNXUniversalTransmitterDTM.Bo.DTMBO.Jobs.JobPrintParameters"), jobManager, packageInfo.InstanceInfo?.InstanceId, functionCallId, ((IUDtmUIConnector2)_Fixture.Dtm).FdiService, OperationMode.Online,
                    new Logger("XnxDtmTests.log", Path.GetTempPath(), Path.Combine(XnxDtmFixture.InstallFolder, "AppData", "log4net.config")), (ProgressCallback)(info => progress.Add(info.Percentage)), (AbortCallback)(() => { }), (ErrorCallback)(message => { }), packageInfo);
                // EndJob blocks until the job started here completes and hands back its result.
                return jobManager.EndJob(jobManager.BeginJob(job, null, null));
            }
        }

        [Fact]
        public void Start_ConnectsAndLoadsThePackageInstanceWithItsRootMenus()
        {
            Assert.True(_Fixture.Started);
            // All five entry points in this order, including the generic /root_menu that the
            // online print leaves out.
            Assert.Equal(new[] { "/device_root_menu", "/process_variables_root_menu", "/diagnostic_root_menu", "/root_menu", "/offline_root_menu" }, PackageInfo().InstanceInfo.EntryPoints.Select(entryPoint => entryPoint.RootMenuPath));
        }

        [Fact]
        public void PrintOnline_WalksTheOnlineRootMenusWithoutTheGenericOne_SubmenusAheadOfTheirMenu()
        {
            Assert.Equal("Online Parameters", (string)_Fixture.Online.Attribute("name"));
            // Alarms comes before Device because a submenu is printed ahead of the menu holding
            // it; the report below has Alarms inside Device.
            Assert.Equal(new[] { "Alarms", "Device", "Process variables", "Diagnostics" }, _Fixture.Online.Elements("DocumentVariables").Select(group => (string)group.Attribute("name")));
            XElement range = Variable(_Fixture.Online, "Device", "Measuring range");
            // The range's two number entries; the Theory row for this variable shows only the
            // upper one, 100, as its display.
            Assert.Equal(new[] { "10", "100" }, range.Descendants("NumberData").Select(number => (string)number.Attribute("number")));
            Assert.Equal("%LEL", (string)range.Descendants("EnumeratorEntry").Single().Attribute("name"));
        }

        /// <summary>
        /// The Sensor temperature row expects an empty display, since its record is absent from the
        /// device.
        /// </summary>
        [Theory]
        [InlineData("Device", "Tag", "XNX-GAS-01")]
        [InlineData("Device", "Gas type", "Carbon monoxide")]
        [InlineData("Device", "Measuring range", "100")]
        [InlineData("Alarms", "Alarm 1 level", "20.0")]
        [InlineData("Process variables", "Gas concentration", "23.75")]
        [InlineData("Diagnostics", "Status", "5")]
        [InlineData("Diagnostics", "Fault", "1")]
        [InlineData("Diagnostics", "Warning", "0")]
        [InlineData("Diagnostics", "Alarm 1", "4")]
        [InlineData("Process variables", "Sensor temperature", "")]
        public void PrintOnline_ShowsEachItemAsTheDeviceHasIt(string group, string name, string display)
        {
            Assert.Equal(display, (string)Variable(_Fixture.Online, group, name).Attribute("display"));
        }

        [Fact]
        public void PrintOnline_OfAReadTheDeviceFails_KeepsTheItemsOtherAttributes()
        {
            XElement temperature = Variable(_Fixture.Online, "Process variables", "Sensor temperature");

            Assert.Equal("Temperature at the sensor", (string)temperature.Attribute("descriptor"));
            Assert.Equal("°C", (string)temperature.Descendants("EnumeratorEntry").Single().Attribute("name"));
        }

        [Fact]
        public void PrintOffline_WalksTheOfflineRootMenuOverTheDataSet()
        {
            Assert.Equal(new[] { "Offline parameters" }, _Fixture.Offline.Elements("DocumentVariables").Select(group => (string)group.Attribute("name")));
            // Offline values come from the stored data set, not the device: the tag here differs
            // from the online XNX-GAS-01.
            Assert.Equal(new[] { "XNX-STORED", "Propane", "50", "15.0", "30.0" }, _Fixture.Offline.Descendants("DocumentVariable").Select(variable => (string)variable.Attribute("display")));
        }

        [Fact]
        public void PrintOffline_WhileOnline_StillPrintsTheDataSet()
        {
            // The offline function asked in Online mode still reads the data set, not the device.
            XElement document = XElement.Parse(_Fixture.Dtm.GetDocumentation(1232, OperationMode.Online));

            Assert.Equal(new[] { "XNX-STORED", "Propane", "50", "15.0", "30.0" }, document.Descendants("DocumentVariable").Select(variable => (string)variable.Attribute("display")));
        }

        [Fact]
        public void PrintOnline_WritesTheReportDefinitionFromTheMenus()
        {
            XElement print = _Fixture.Report.Elements("Print").Single();
            XElement diagnostics = print.Elements("PrintGroup").Single(group => (string)group.Attribute("label") == "Diagnostics");

            Assert.Equal("1231", (string)print.Attribute("id"));
            Assert.Equal(new[] { "Alarms" }, print.Elements("PrintGroup").Single(group => (string)group.Attribute("label") == "Device").Elements("PrintGroup").Select(group => (string)group.Attribute("label")));
            // The status item is identified by its node path and each bit item by its label. The
            // values below pair with them one to one: 0 for the status, and single-bit values 1 to
            // 16 for the rest.
            Assert.Equal(new[] { "/diagnosis/status", "Fault", "Warning", "Alarm 1", "Alarm 2", "Inhibit" }, diagnostics.Elements("PrintItem").Select(item => (string)item.Attribute("nodePath")));
            Assert.Equal(new[] { "0", "1", "2", "4", "8", "16" }, diagnostics.Elements("PrintItem").Select(item => (string)item.Attribute("bitEnumValue")));
        }

        [Fact]
        public void Print_WithoutReportFolder_StillAnswersWithTheDocument()
        {
            string report = Path.Combine(XnxDtmFixture.InstallFolder, "AppData", "Report");
            // Moves the folder away for this test only; the finally block puts it back so that
            // later tests and the fixture's report path still find it.
            Directory.Move(report, report + ".away");
            try
            {
                XElement document = XElement.Parse(_Fixture.Dtm.GetDocumentation(1232, OperationMode.Offline));

                // All five offline values still arrive without the folder.
                Assert.Equal(5, document.Descendants("DocumentVariable").Count());
                // The print must not recreate the missing folder.
                Assert.False(Directory.Exists(report));
            }
            finally
            {
                Directory.Move(report + ".away", report);
            }
        }

        [Fact]
        public void Print_OfAPackageWithoutEntryPoints_GivesNoDocument()
        {
            // Carries the real instance id but no entry points, so the job has no menu to walk and
            // returns null.
            Assert.Null(RunJob(1231, new PackageInfo() { InstanceInfo = new PackageInstanceInfo() { InstanceId = PackageInfo().InstanceInfo.InstanceId } }, new List<short>()));
        }

        [Fact]
        public void Print_ReportsItsProgressInPercent()
        {
            List<short> progress = new List<short>();

            Assert.NotNull(RunJob(1231, PackageInfo(), progress));
            // Only the first three reports are fixed; later ones, if any, just have to stay within
            // 0 to 100 and end at 100.
            Assert.Equal(new short[] { 33, 66, 100 }, progress.Take(3));
            Assert.All(progress, percentage => Assert.InRange(percentage, (short)0, (short)100));
            Assert.Equal(100, progress.Last());
        }
    }
}
