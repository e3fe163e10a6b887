/*
 * Drives the PA transmitter DTM as an FDT frame would. FewDtmFixture creates and initializes one
 * DTM over PROFIBUS communication with a device built from a record file in the Devices folder.
 * RecordingContainer lists the DTM names reported through OnParameterChanged. Because the DTM is
 * shared and the tests run in any order, each test that depends on the configuration first loads
 * the stored entries it needs, picked by key from the state XML through State. Device and Channels
 * parse the XML returned by GetParameters. One print test builds its own DTM over a reduced copy
 * of the records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using DTMFEW530FEx630PA.Bo;
using DTMFEW530FEx630PA.Bo.DTMBO;
using FdtFrame;
using uDTM.DataTypes;
using uDTMBase.Common;
using Xunit;

namespace Tests.FewDtm
{
    /// <summary>
    /// The DTM the tests share, started once against the stand-in FDI server and the stand-in
    /// device of examples/FdtFrame; each test loads the stored state it needs first.
    /// </summary>
    public class FewDtmFixture : IDisposable
    {
        public FewDtmFixture()
        {
            // The start result is stored rather than asserted, so a failed start fails only the
            // test that checks Started. ParameterChanges is already initialized here, because
            // property initializers run before the constructor body.
            Started = Dtm.Initialize(new FewDtmTests.RecordingContainer(ParameterChanges), new FrameOnlineCommunication(ProfibusDevice.ProfibusDevice.FromFile(Path.Combine(FewDtmTests.Folder, "FEW530FEx630PA.txt"))));
        }

        public FEW530FEx630PADtm Dtm { get; } = new FEW530FEx630PADtm();

        public List<string> ParameterChanges { get; } = new List<string>();

        public bool Started { get; }

        public void Dispose()
        {
            Dtm.Dispose();
        }
    }

    /// <summary>
    /// The FEW530/FEx630 PA DTM as the FDT frame drives it.
    /// </summary>
    [Collection("FdiServer")]
    public class FewDtmTests : IClassFixture<FewDtmFixture>
    {
        /// <summary>
        /// Test data folder under the test's base directory, shared by the fixture and the tests.
        /// </summary>
        public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices");
        private FewDtmFixture _Fixture;
        private FEW530FEx630PADtm _Dtm;

        public FewDtmTests(FewDtmFixture fixture)
        {
            _Fixture = fixture;
            _Dtm = fixture.Dtm;
        }

        private static List<PersistantStorage> State(params string[] keys)
        {
            // The state file is read again on each call. Only entries whose key is listed are
            // kept; with no keys the list is empty, and State("BMCP", "ChannelData") leaves out
            // IOModules.
            using (StreamReader reader = new StreamReader(Path.Combine(Folder, "FEW530FEx630PA.state.xml")))
            {
                return ((List<PersistantStorage>)new XmlSerializer(typeof(List<PersistantStorage>)).Deserialize(reader)).Where(entry => keys.Contains(entry.Key)).ToList();
            }
        }

        private static DtmDevice Device(string parameters)
        {
            return Serializer<DTMParameters>.Deserialize(parameters).DtmDevice;
        }

        private static string[] Channels(string parameters)
        {
            // Returns null when the device has no channel references at all, which the no-modules
            // test relies on. Otherwise it returns the Idref values in document order.
            return Device(parameters).ChannelReferences?.ChannelReference.Select(reference => reference.Idref).ToArray();
        }

        [Fact]
        public void Start_ConnectsAndLoadsThePackageInstance()
        {
            Assert.True(_Fixture.Started);
            Assert.NotNull(_Dtm.DeviceModel);
        }

        [Fact]
        public void Load_RestoresBmcpAndSelectsTheStoredModules()
        {
            // The count is taken before loading, so the test can require exactly one new parameter
            // change report for the load.
            int changes = _Fixture.ParameterChanges.Count;

            Assert.True(_Dtm.Load(State("BMCP", "ChannelData", "IOModules")));

            Assert.Equal(changes + 1, _Fixture.ParameterChanges.Count);
            // The first GetParameters right after Load must report the stored BMCP string
            // unchanged.
            Assert.Equal("94418485A4", Device(_Dtm.GetParameters(string.Empty)).BusMasterConfigurationData);
        }

        [Fact]
        public void GetParameters_ListsTheChannelsOfTheSelectedModulesAndRebuildsTheBmcp()
        {
            _Dtm.Load(State("BMCP", "ChannelData", "IOModules"));

            Assert.Equal(new[] { "Flow", "FlowStatus", "Totalizer", "SetTotalizer", "DisplayValue" }, Channels(_Dtm.GetParameters(string.Empty)));
            // This is the second GetParameters call after Load. Unlike the first call in the Load
            // test, it must report the string rebuilt from the selected modules.
            Assert.Equal("42840805C1808485A4", Device(_Dtm.GetParameters(string.Empty)).BusMasterConfigurationData);
        }

        [Theory]
        [InlineData("Flow", 0)]
        [InlineData("FlowStatus", 40)]
        [InlineData("Totalizer", 48)]
        [InlineData("DisplayValue", 8)]
        public void GetChannelData_GivesTheChannelWithItsBitPosition(string channel, int bitPosition)
        {
            _Dtm.Load(State("BMCP", "ChannelData", "IOModules"));
            // GetChannelData is called only after GetParameters has listed the channels of the
            // selected modules.
            _Dtm.GetParameters(string.Empty);

            XElement channelType = XElement.Parse(_Dtm.GetChannelData(string.Empty, "Profibus DP/V1", channel));

            Assert.Equal(channel, (string)channelType.Element("FDTChannel").Attribute("id"));
            // Each row pairs a channel with its expected bit position, such as FlowStatus at 40
            // and Totalizer at 48.
            Assert.Equal(bitPosition, (int)channelType.Element("FDTChannel").Element("DpAddress").Attribute("bitPosition"));
            Assert.Null(channelType.Element("FDTChannelType").Attribute("gatewayBusCategory"));
        }

        [Fact]
        public void IOModuleConfiguration_KeepsTheConfigurationStringOnceSet()
        {
            _Dtm.Load(State("BMCP", "ChannelData", "IOModules"));

            // After a non-empty BMCP string has been set, the second GetParameters must still
            // report it. Setting an empty string afterwards must make GetConfigurationData return
            // the module-built string again.
            _Dtm.DeviceModel.OnBMCPDataChange("9441848500");
            _Dtm.GetParameters(string.Empty);
            string kept = Device(_Dtm.GetParameters(string.Empty)).BusMasterConfigurationData;
            _Dtm.DeviceModel.OnBMCPDataChange(string.Empty);

            Assert.Equal("9441848500", kept);
            Assert.Equal("42840805C1808485A4", _Dtm.DeviceModel.GetConfigurationData());
        }

        [Fact]
        public void GetParameters_WithTheSameModuleSelectedTwice_ListsEachChannelOnce()
        {
            _Dtm.Load(State("BMCP", "ChannelData"));
            // The same module object is passed twice below.
            ModuleDefinition flow = new ModuleDefinition() { ID = "2", Data = "94", SlotId = "Slot1", SelectedIndex = "1" };

            _Dtm.DeviceModel.OnModuleSelected(new List<ModuleDefinition>() { flow, flow }, FEW530FEx630PADtm.ChannelConfigurationFile);

            // A module selected twice must still give one channel reference, not two.
            Assert.Equal(new[] { "Flow" }, Channels(_Dtm.GetParameters(string.Empty)));
        }

        [Fact]
        public void GetParameters_WithNoModulesSelected_ReportsNoChannelReferences()
        {
            _Dtm.Load(State("BMCP", "ChannelData"));

            // With an empty module list, the device must carry no channel references element, so
            // Channels returns null.
            _Dtm.DeviceModel.OnModuleSelected(new List<ModuleDefinition>(), FEW530FEx630PADtm.ChannelConfigurationFile);

            Assert.Null(Channels(_Dtm.GetParameters(string.Empty)));
        }

        [Fact]
        public void Print_ReadsEachItemOnlineFromTheDevice()
        {
            XElement document = XElement.Parse(_Dtm.GetDocumentation(1, OperationMode.Online));
            // ToDictionary throws on a repeated name, so this also requires every printed variable
            // name to be unique.
            Dictionary<string, XElement> variables = document.Descendants("DocumentVariable").ToDictionary(variable => (string)variable.Attribute("name"));

            Assert.Equal(new[] { "Identification", "Flow", "Totalizer" }, document.Elements("DocumentVariables").Select(group => (string)group.Attribute("name")));
            Assert.Equal("FT-101 Feed line", (string)variables["Tag"].Attribute("display"));
            Assert.Equal("12.75", (string)variables["Flow"].Attribute("display"));
            Assert.Equal("m3/h", (string)variables["Flow"].Descendants("EnumeratorEntry").Single().Attribute("name"));
            Assert.Equal("Auto", (string)variables["Target mode"].Attribute("display"));
            Assert.Equal("Positive only", (string)variables["Totalizer mode"].Attribute("display"));
            Assert.All(variables.Values, variable => Assert.Equal("OK", (string)variable.Attribute("statusFlag")));
        }

        [Fact]
        public void Print_OfAnUnknownFunction_GivesNoDocument()
        {
            // Function 7 must give an empty string, not an empty document.
            Assert.Equal(string.Empty, _Dtm.GetDocumentation(7, OperationMode.Online));
        }

        [Fact]
        public void Print_WhenTheDeviceFailsARead_MarksThatItemBad()
        {
            string records = Path.GetTempFileName();
            // A temporary copy of the records without some lines, so that exactly one printed item
            // gets a failed device read, as the Single below requires.
            File.WriteAllLines(records, File.ReadAllLines(Path.Combine(Folder, "FEW530FEx630PA.txt")).Where(line => !line.StartsWith("1 40 ")));
            XElement document;
            // A separate DTM with no container, disposed by the using block before the temporary
            // file is deleted.
            using (FEW530FEx630PADtm dtm = new FEW530FEx630PADtm())
            {
                dtm.Initialize(null, new FrameOnlineCommunication(ProfibusDevice.ProfibusDevice.FromFile(records)));
                document = XElement.Parse(dtm.GetDocumentation(1, OperationMode.Online));
            }
            File.Delete(records);

            XElement bad = document.Descendants("DocumentVariable").Single(variable => (string)variable.Attribute("statusFlag") == "Bad");
            // The failed item must still be printed by name, with an empty display value.
            Assert.Equal("Low flow cut off", (string)bad.Attribute("name"));
            Assert.Equal(string.Empty, (string)bad.Attribute("display"));
        }

        /// <summary>
        /// The frame's container, noting which DTMs report changed parameters.
        /// </summary>
        internal class RecordingContainer : FDT100.IFdtContainer
        {
            /// <summary>
            /// The same list object the fixture exposes, so the tests see every name added here.
            /// </summary>
            private List<string> _Changes;

            public RecordingContainer(List<string> changes)
            {
                _Changes = changes;
            }

            public void OnParameterChanged(string dtmName)
            {
                _Changes.Add(dtmName);
            }
        }
    }
}
