/*
 * Runs one transmitter DTM, created and initialized once by DtmFixture with DialogContainer as its
 * frame and PROFIBUS online communication, and shared by every test of the class. The constructor
 * reads the package instance id that each FDI service call needs. ReadTag and WriteTag wrap the
 * begin and end pairs of the FDI read and write on the device tag node. Because the tests change
 * state that later tests see, the UI model test and the edit context test each check only the
 * changes they make themselves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using FdtFrame;
using uDTM.Common;
using uDTM.DataTypes;
using uDTMBase.Common;
using uDTMBase.DeviceDtm.DeviceModel;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.Common;
using uFdiDtm.Common.Utility;
using uFdiDtm.DataContracts;
using uFdiDtm.DeviceUI.Model;
using XNXUniversalTransmitterDTM.Bo.DTMBO;
using Xunit;

namespace Tests.DeviceUi
{
    /// <summary>
    /// The parts of the device UIs' jobs that run without WPF (WPF does not load under Mono), as the
    /// XNX transmitter DTM serves its UI, against the stand-in FDI server: the package instance the
    /// About view and the host read, the frame's user dialog, apply and revert of an edit context,
    /// and the business object's callbacks reaching the UI model.
    /// </summary>
    [Collection("FdiServer")]
    public class DeviceUiTests : IClassFixture<DeviceUiTests.DtmFixture>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, but these fields all point at the one frame
        /// and DTM that the fixture owns.
        /// </summary>
        private DialogContainer _Frame;
        private XNXUniversalTransmitterDtm _Dtm;
        private string _InstanceId;

        public DeviceUiTests(DtmFixture fixture)
        {
            _Frame = fixture.Frame;
            _Dtm = fixture.Dtm;
            // The package instance information arrives as serialized data. Only its instance id is
            // kept, and it addresses every service call below.
            _InstanceId = DataContractSerializer<PackageInfo>.Deserialize(_Dtm.GetPackageInstanceInfo()).InstanceInfo.InstanceId;
        }

        /// <summary>
        /// One DTM, started by the frame, for all tests of the class (the server starts once).
        /// </summary>
        public class DtmFixture : IDisposable
        {
            public DtmFixture()
            {
                // Initialize is asserted here, so a DTM that fails to start fails the fixture, and
                // with it every test of the class.
                Assert.True(Dtm.Initialize(Frame, new FrameOnlineCommunication(new ProfibusDevice.ProfibusDevice())));
            }

            /// <summary>
            /// Property initializers run before the constructor body, so Frame and Dtm already
            /// exist when Initialize is called.
            /// </summary>
            public DialogContainer Frame { get; } = new DialogContainer();

            public XNXUniversalTransmitterDtm Dtm { get; } = new XNXUniversalTransmitterDtm();

            public void Dispose()
            {
                // Runs once, after the last test of the class.
                Dtm.Dispose();
            }
        }

        private string ReadTag()
        {
            uDTMList<ReadSpecifier> read = new uDTMList<ReadSpecifier>() { new ReadSpecifier(new NodeSpecifier("/device/tag", false), AttributeType.Value) };
            // Calling End right after Begin makes the read synchronous. It always reads the
            // OfflineParameters context, so a value written into another edit context shows here
            // only after that context is committed.
            return (string)_Dtm.FdiService.EndRead(_Dtm.FdiService.BeginRead(_InstanceId, EditContextReference.OfflineParameters, read, true, 0, null, null))[0].Value.Value;
        }

        private void WriteTag(EditContextReference editContext, string tag)
        {
            uDTMList<WriteSpecifier> write = new uDTMList<WriteSpecifier>() { new WriteSpecifier(new NodeSpecifier("/device/tag", false), new StringValue(tag)) };
            // The tag is written into whichever edit context the caller names, either a created
            // context or OfflineParameters itself.
            _Dtm.FdiService.EndWrite(_Dtm.FdiService.BeginWrite(_InstanceId, editContext, write, true, null, null));
        }

        [Fact]
        public void PackageInstance_IsATrialWithItsCatalogEntryAndRootMenus()
        {
            PackageInfo packageInfo = DataContractSerializer<PackageInfo>.Deserialize(_Dtm.GetPackageInstanceInfo());

            // Not a full licence: both About views show the trial notice.
            Assert.Equal(LicenseType.TrialNoLicense, packageInfo.InstanceInfo.LicenseType);
            // The catalog entry must carry the same package id as the DTM class publishes.
            Assert.Equal(XNXUniversalTransmitterDtm.PackageId, packageInfo.CatalogItem.PackageId);
            Assert.Contains(packageInfo.InstanceInfo.EntryPoints, entryPoint => entryPoint.RootMenuPath == "/offline_root_menu");
            Assert.Contains(packageInfo.InstanceInfo.EntryPoints, entryPoint => entryPoint.RootMenuPath == "/device_root_menu");
        }

        [Theory]
        [InlineData(true, "FDT_YES", "FDT_YES")]
        [InlineData(false, null, "FDT_NOK")]
        public void UserDialog_GoesToTheFrameAndBringsBackItsAnswer(bool frameHasDialog, string answer, string expected)
        {
            // The frame is shared across tests, so each row sets the answer and whether a dialog
            // exists before calling the DTM.
            _Frame.Answer = answer;
            _Frame.HasDialog = frameHasDialog;
            FDTUserMessage message = new FDTUserMessage() { Title = "Reset", TextLine = new List<TextLine>() { new TextLine() { String = "Reset the alarms?" } }, MessageButtons = MessageButtons.FDT_MB_YESNO, MessageType = MessageType.FDT_MT_QUESTION };

            // With a dialog, the frame's answer comes back unchanged ("FDT_YES"). Without one,
            // UserDialog returns null and the DTM must turn that into "FDT_NOK".
            Assert.Equal(expected, _Dtm.ShowUserDialog(Serializer<FDTUserMessage>.Serialize(message)));
            Assert.Equal(frameHasDialog ? "Reset the alarms?" : null, Serializer<FDTUserMessage>.Deserialize(_Frame.Shown)?.TextLine[0].String);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ApplyOrRevert_CommitsOrDropsTheChangesOfTheActiveEditContext(bool apply)
        {
            string before = ReadTag();
            // The manager works on the same FDI service and instance as the DTM, logging to a file
            // in the test's base directory.
            EditContextManager manager = new EditContextManager(_Dtm.FdiService, _InstanceId, new Logger("DeviceUiTests.log", AppDomain.CurrentDomain.BaseDirectory, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logging.Config")));
            List<EditContext> activated = new List<EditContext>();
            // Records each context that becomes active. The test expects exactly one activation,
            // the one set on the next line.
            manager.ActiveEditContextChanged += (oldContext, newContext) => activated.Add(newContext);
            manager.ActiveEditContext = manager.CreateEditContext(EditContextReference.OfflineParameters, null);
            EditContext editContext = manager.ActiveEditContext;
            int changes = 0;
            // Counts Changed raised over both the write and the commit or revert. The test
            // requires exactly one.
            editContext.Changed += () => changes++;
            // The tag goes into the created edit context, not into OfflineParameters.
            // bool.ToString makes the value "NEW-TAG-True" or "NEW-TAG-False".
            WriteTag(editContext.Reference, "NEW-TAG-" + apply);

            if (apply)
            {
                // Commit is expected to carry the new tag into the offline parameters, while
                // revert must leave the value read before untouched.
                editContext.EndCommit(editContext.BeginCommit(null, null));
            }
            else
            {
                editContext.EndRevert(editContext.BeginRevert(null, null));
            }

            Assert.Equal(new[] { editContext }, activated);
            Assert.Equal(1, changes);
            // Both commit and revert must leave the context with no pending changes.
            Assert.False(editContext.HasChanges);
            Assert.Equal(apply ? "NEW-TAG-" + apply : before, ReadTag());
        }

        [Fact]
        public void DataChange_ReachesTheOpenUiModelAsTheNotificationsItParses_NotAReleasedOne()
        {
            // A model is created and released first, to show that a released model gets no data
            // change callbacks.
            RecordingUIModel released = (RecordingUIModel)DeviceUiStarter.CreateUIModel(typeof(RecordingUIModel).AssemblyQualifiedName, _Dtm);
            DeviceUiStarter.ReleaseUIModel(released);
            RecordingUIModel open = (RecordingUIModel)DeviceUiStarter.CreateUIModel(typeof(RecordingUIModel).AssemblyQualifiedName, _Dtm);
            // The subscription is made on the OfflineParameters context, the same context that the
            // write below changes.
            SubscriptionData subscription = _Dtm.FdiService.EndCreateSubscription(_Dtm.FdiService.BeginCreateSubscription(_InstanceId, EditContextReference.OfflineParameters, 100, null, null));
            _Dtm.FdiService.EndSubscribe(_Dtm.FdiService.BeginSubscribe(_InstanceId, subscription.SubscriptionId, new uDTMList<MonitoredItemSpecifier>() { new MonitoredItemSpecifier(new NodeSpecifier("/device/tag", false)) }, true, null, null));

            // Writing straight into OfflineParameters changes the monitored tag, which should
            // reach the open model through its business object connector.
            WriteTag(EditContextReference.OfflineParameters, "CHANGED");

            // The callback may arrive on another thread, so the test waits on the event for up to
            // 5000 ms instead of checking at once.
            Assert.True(open.DataChanged.Wait(5000));
            // Checked only after the open model was notified, so the released model had the same
            // chance to receive the change.
            Assert.False(released.DataChanged.IsSet);
            // Data holds the callback argument's text, which must parse as data change
            // notifications for this subscription carrying the written value.
            DataChangeNotifications notifications = DataContractSerializer<DataChangeNotifications>.Deserialize(open.Data);
            Assert.Equal(subscription.SubscriptionId.Id, notifications.SubscriptionId.Id);
            Assert.Equal("CHANGED", notifications.Values[0].Value.Value);
        }

        /// <summary>
        /// The frame's container, with or without the FDT user dialog.
        /// </summary>
        public class DialogContainer : FDT100.IFdtContainer, FDT100.IFdtDialog
        {
            public bool HasDialog { get; set; }

            public string Answer { get; set; }

            public string Shown { get; private set; }

            public void OnParameterChanged(string dtmName)
            {
            }

            public string UserDialog(string invokeId, string userMessage)
            {
                // A frame without the dialog answers null and records nothing, so Shown keeps
                // whatever an earlier call set.
                if (!HasDialog)
                {
                    return null;
                }
                Shown = userMessage;
                return Answer;
            }
        }

        /// <summary>
        /// A UI model without views (WPF does not load here): it records the data change handed to
        /// it through the business object connector. A test releases it as the device UIs' models
        /// release themselves when disposed.
        /// </summary>
        public class RecordingUIModel : IUDeviceDtmUIModel
        {
            public RecordingUIModel(IUDtmUIConnector2 dtmUIConnector)
            {
            }

            /// <summary>
            /// Set by the data change callback; the test waits on it.
            /// </summary>
            public ManualResetEventSlim DataChanged { get; } = new ManualResetEventSlim();

            public string Data { get; private set; }

            public string PAIOConfig { get; set; }

            public ILogger InitializeLogger()
            {
                return null;
            }

            public IUDtmBOConnector GetDtmBOConnector()
            {
                return GetDtmBOConnector2();
            }

            public IUDtmBOConnector2 GetDtmBOConnector2()
            {
                // Each call returns a new connector bound to this model.
                return new uFDIDTMBOConnector(this, null);
            }

            public void InvokeDataChangeCallback(object data)
            {
                // The argument is stored as text. A null argument would throw here.
                Data = data.ToString();
                DataChanged.Set();
            }

            public void InvokeHandleActionRequest(object data)
            {
            }

            public void InvokeWarningDialogMessage(object data)
            {
            }

            public void InvokeFdiResponse(string response)
            {
            }

            public void InvokeActionNotification(object response)
            {
            }

            public IAsyncResult BeginLoadDeviceUI(string invokeId, DtmInfo dtmInfo, string menu, LoadViewCallback loadViewCallback, AsyncCallback callBack, object asyncState)
            {
                // View loading is outside what these tests cover, so every load and unload call
                // throws.
                throw new NotSupportedException();
            }

            public bool EndLoadDeviceUI(IAsyncResult asyncResult)
            {
                throw new NotSupportedException();
            }

            public IAsyncResult BeginUnloadDeviceUI(Guid invokeId, AsyncCallback callBack, object asyncState)
            {
                throw new NotSupportedException();
            }

            public bool EndUnloadDeviceUI(IAsyncResult asyncResult)
            {
                throw new NotSupportedException();
            }

            public bool DisableUserInterface(bool value)
            {
                return false;
            }
        }
    }
}
