/*
 * Exercises the IFdiService client end to end through a class fixture. The fixture builds one
 * uFdiDtmService over a FrameChannel that routes online traffic to a ProfibusDevice seeded with
 * records, loads the DemoPA package instance and enables communication, and xUnit shares that
 * service, instance and device with every test in FdiServiceTests. Most calls pair BeginX with
 * EndX and pass null callbacks, so EndX hands back the finished result and each test reads in
 * sequence. A few tests pass a callback or event handler and wait on an event for up to ten
 * seconds. The Read, Write and Specifiers helpers build single-path requests and choose online
 * node specifiers only for the OnlineParameters context. Because everything is shared, tests that
 * disable communication or attach handlers undo that before they return, but values they write
 * stay for whichever test runs next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using uDTM.Common;
using uDTM.Common.Core;
using uDTM.Common.DataContracts;
using uFDI.Infrastructure;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.Common;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.Communication;
using uFdiDtm.DataContracts.Exceptions;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DataContracts.UpDownload;
using uFdiDtm.DeviceBO;
using uFdiDtm.DeviceBO.Interfaces;
using uFdiDtm.DeviceBO.Services;
using uFdiDtm.DeviceBO.Uitility;
using Xunit;

namespace Tests.FdiService
{
    /// <summary>
    /// Connects once (008 starts the stand-in server) and loads the DemoPA package; disconnecting
    /// ends the last session, which stops the server.
    /// </summary>
    public class FdiServiceFixture : IDisposable
    {
        /// <summary>Connects and loads the package instance.</summary>
        public FdiServiceFixture()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The log configuration file is looked up next to the test binaries, so it must be
            // copied to the output folder.
            Log = new Logger("FdiServiceTests", folder, Path.Combine(folder, "FdiService.log4net.config"));
            Device = new ProfibusDevice.ProfibusDevice();
            // Later tests depend on these records. BrowseReadAndWriteOnlineAndOffline expects
            // online reads of pv and mode to give 12.5f and (byte)8 and reads record 1, 12 back as
            // the tag. The action test overwrites record 1, 13 before resetting the totalizer.
            // Changing these bytes changes what those tests must expect.
            Device.AddRecord(0, 1, new byte[] { 0xA1, 0x12 });
            Device.AddRecord(1, 10, new byte[] { 0x41, 0x48, 0x00, 0x00, 0x80 });
            Device.AddRecord(1, 11, new byte[] { 0x08 });
            // The tag is padded with spaces to 16 ASCII bytes. The online write test depends on
            // this padding when it trims the record it reads back.
            Device.AddRecord(1, 12, Encoding.ASCII.GetBytes("FT-101".PadRight(16)));
            Device.AddRecord(1, 13, new byte[4]);
            DtmService = new uFdiDtmService(Log);
            // Initialize returns the IFdiService that every test uses. Online requests from it
            // reach Device through FrameOnlineCommunication.
            Service = DtmService.Initialize(new FrameChannel(new global::FdtFrame.FrameOnlineCommunication(Device)));
            // This is the one package instance shared by all tests.
            // PackageInstanceIsLoadedAsTrialValidatedAndUnloaded loads and unloads its own second
            // instance instead.
            InstanceId = Service.EndLoadPackageInstance(Service.BeginLoadPackageInstance(new LoadPackageInfo() { PackageId = "DemoPA" }, null, null)).InstanceId;
            // Communication must be enabled before any online read.
            // DisabledCommunicationFailsOnlineReads shows that online reads fail with
            // BadCommunicationError while it is off, and EndValidateDeviceType throws until it is
            // on.
            Service.EndEnbleCommunication(Service.BeginEnableCommunication(InstanceId, null, null));
        }

        /// <summary>The logger.</summary>
        public ILogger Log { get; }

        /// <summary>The stand-in device.</summary>
        public ProfibusDevice.ProfibusDevice Device { get; }

        /// <summary>The client's start.</summary>
        public uFdiDtmService DtmService { get; }

        /// <summary>The client.</summary>
        public IFdiService Service { get; }

        /// <summary>The loaded package instance.</summary>
        public string InstanceId { get; }

        /// <summary>Unloads and disconnects.</summary>
        public void Dispose()
        {
            // The instance is unloaded while the service is still initialized, and only then is
            // the service uninitialized and disposed.
            Service.EndUnloadPackageInstance(Service.BeginUnloadPackageInstance(InstanceId, null, null));
            DtmService.Uninitialize();
            DtmService.Dispose();
        }
    }

    /// <summary>
    /// The jobs of the FDI service client (008) against the stand-in FDI server and PROFIBUS device.
    /// </summary>
    public class FdiServiceTests : IClassFixture<FdiServiceFixture>
    {
        /// <summary>
        /// Several tests write this node online or offline, so its current value depends on which
        /// tests ran before.
        /// </summary>
        private const string _Tag = "/device_root_menu/tag";
        private readonly FdiServiceFixture _Fixture;
        private readonly IFdiService _Service;
        private readonly string _Instance;

        /// <summary>Takes the connection of the fixture.</summary>
        public FdiServiceTests(FdiServiceFixture fixture)
        {
            _Fixture = fixture;
            _Service = fixture.Service;
            _Instance = fixture.InstanceId;
        }

        [Fact]
        public void SessionIsRegisteredKeptAliveAndUnregistered()
        {
            // Port 6664 is the one the session service registers on.
            // ServerNotReachableFailsTheConnection uses 6665 and relies on nothing answering
            // there.
            var session = new SessionService(_Fixture.Log);
            session.Initialize("127.0.0.1", "6664");
            int interval = 5;
            // The value 5 passed by reference is replaced by the server's keep-alive interval,
            // which the assertion below expects to be 10000.
            Guid sessionId = session.Register(new ClientAppInfo("localhost", "admin", "test", false), ref interval);

            session.SignalActiveSession(sessionId);
            session.Unregister(sessionId);

            Assert.Equal(10000, interval);
            // Once the session is unregistered, its id is no longer accepted, so signalling it
            // again must throw InvalidSessionException.
            Assert.Throws<InvalidSessionException>(() => session.SignalActiveSession(sessionId));
            session.Dispose();
        }

        [Fact]
        public void ServerNotReachableFailsTheConnection()
        {
            var provider = new FdiServiceProvider("localhost", "6665", _Fixture.Log);
            int interval = 5;

            // xUnit's Assert.Throws<T> matches the exact type. The provider must throw a plain
            // Exception with this message, not a subclass of Exception.
            var error = Assert.Throws<Exception>(() => provider.Initialize(new ClientAppInfo("localhost", "admin", "test", false), null, ref interval));

            Assert.Equal("Unable to make a connection with FDI Server", error.Message);
        }

        [Fact]
        public void CatalogsAndUipPackages()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packages", "DemoPA.xml");

            Assert.Contains(_Service.GetCatalogs(null), item => item.PackageId == "DemoPA");
            Assert.Equal("Demo Instruments", _Service.GetCatalog("DemoPA", null).ManufacturerName);
            // On success the returned Guid identifies the package and error stays null. The stream
            // fetched with that Guid must equal the file's bytes.
            Guid uip = _Service.IntroduceCustomUipPackage(file, out string error);
            Assert.Null(error);
            Assert.Equal(File.ReadAllBytes(file), _Service.EndGetUipPackageStream(_Service.BeginGetUipPackageStream(uip, "DemoPA", null, null, null)).Content);
            // A missing file does not throw. It gives Guid.Empty and a non-null error text.
            Assert.Equal(Guid.Empty, _Service.IntroduceCustomUipPackage("missing.uip", out error));
            Assert.NotNull(error);
        }

        [Fact]
        public void PackageInstanceIsLoadedAsTrialValidatedAndUnloaded()
        {
            PackageInstanceInfo instance = _Service.EndLoadPackageInstance(_Service.BeginLoadPackageInstance(new LoadPackageInfo() { PackageId = "DemoPA" }, null, null));

            Assert.Equal(LicenseType.Temporary, instance.LicenseType);
            Assert.Equal(new[] { "/device_root_menu", "/offline_root_menu" }, instance.EntryPoints.Select(entry => entry.RootMenuPath));
            // Device-type validation throws FdiException while communication is not enabled for
            // this new instance. After BeginEnableCommunication it returns the device description.
            Assert.Throws<FdiException>(() => _Service.EndValidateDeviceType(_Service.BeginValidateDeviceType(instance.InstanceId, null, null)));
            _Service.EndEnbleCommunication(_Service.BeginEnableCommunication(instance.InstanceId, null, null));
            Assert.Equal("Demo PA flow transmitter", _Service.EndValidateDeviceType(_Service.BeginValidateDeviceType(instance.InstanceId, null, null)));
            _Service.EndUnloadPackageInstance(_Service.BeginUnloadPackageInstance(instance.InstanceId, null, null));
            // After the unload, the instance id is unknown, so any call on it maps to
            // InvalidInstanceIdException.
            Assert.Throws<InvalidInstanceIdException>(() => _Service.EndValidateDeviceType(_Service.BeginValidateDeviceType(instance.InstanceId, null, null)));
        }

        [Fact]
        public void DisabledCommunicationFailsOnlineReads()
        {
            // The failing status is captured first and communication is re-enabled before any
            // assertion. That way a failed assertion cannot leave the shared instance disconnected
            // for other tests.
            _Service.EndDisableCommunication(_Service.BeginDisableCommunication(_Instance, DisableReason.UserRequest, null, null));
            StatusCode disabled = Read(EditContextReference.OnlineParameters, _Tag)[0].StatusCode;
            _Service.EndEnbleCommunication(_Service.BeginEnableCommunication(_Instance, null, null));

            Assert.Equal(StatusCode.BadCommunicationError, disabled);
            Assert.Equal(StatusCode.Good, Read(EditContextReference.OnlineParameters, _Tag)[0].StatusCode);
        }

        [Fact]
        public void BrowseReadAndWriteOnlineAndOffline()
        {
            var children = _Service.EndBrowse(_Service.BeginBrowse(_Instance, EditContextReference.OnlineParameters, new NodeSpecifier("/device_root_menu", true), null, null));
            uDTMList<ReadResult> online = null;
            var done = new ManualResetEvent(false);
            // This read uses a callback instead of a blocking EndRead. EndRead is called inside
            // the callback and the event wakes the test, which allows ten seconds. The path
            // /nowhere checks that one unknown node does not fail the whole batch.
            _Service.BeginRead(_Instance, EditContextReference.OnlineParameters, Specifiers(true, "/device_root_menu/pv", "/device_root_menu/mode", "/nowhere"), true, 0, result =>
            {
                online = _Service.EndRead(result);
                done.Set();
            }, null);
            Assert.True(done.WaitOne(10000));

            Assert.Contains(children, child => child.Node.NodePath == _Tag);
            // The ?. is needed because the unknown node's result has no DataValue at all. Its
            // entry compares as null, while its status is BadNodeIdUnknown.
            Assert.Equal(new object[] { 12.5f, (byte)8, null }, online.Select(result => result.Value?.Value));
            Assert.Equal(StatusCode.BadNodeIdUnknown, online[2].StatusCode);
            Assert.Equal(StatusCode.Good, Write(EditContextReference.OnlineParameters, _Tag, "FT-102")[0].StatusCode);
            _Fixture.Device.Read(1, 12, out byte[] record);
            // Trim removes only whitespace. This check holds only if the written record is padded
            // with spaces, as the fixture padded FT-101; null padding would stay and fail the
            // comparison.
            Assert.Equal("FT-102", Encoding.ASCII.GetString(record).Trim());
            // The offline context checks values before storing them. 5000 is rejected as out of
            // range and the string "fast" as a type mismatch, while the int 42 is accepted and
            // reads back as the float 42f.
            Assert.Equal(new[] { StatusCode.BadOutOfRange, StatusCode.BadTypeMismatch }, new[] { Write(EditContextReference.OfflineParameters, "/device_root_menu/pv", 5000)[0].StatusCode, Write(EditContextReference.OfflineParameters, "/device_root_menu/pv", "fast")[0].StatusCode });
            Assert.Equal(StatusCode.Good, Write(EditContextReference.OfflineParameters, "/device_root_menu/pv", 42)[0].StatusCode);
            Assert.Equal(42f, Read(EditContextReference.OfflineParameters, "/device_root_menu/pv")[0].Value.Value);
        }

        [Fact]
        public void EditContextIsCommittedAndClosedParametersAndTemplates()
        {
            EditContextReference context = _Service.EndCreateEditContext(_Service.BeginCreateEditContext(_Instance, EditContextReference.OfflineParameters, null, null));
            // The write goes to the edit context only. Reads through that context report Modified,
            // and the Modified filter lists just this node until the commit.
            Write(context, "/device_root_menu/mode", 16);

            Assert.Equal(StatusCode.Modified, Read(context, "/device_root_menu/mode")[0].StatusCode);
            Assert.Equal(new[] { "/device_root_menu/mode" }, _Service.EndGetParameters(_Service.BeginGetParameters(_Instance, context, ParameterFilter.Modified, null, null)).Select(parameter => parameter.NodePath));
            // The commit moves the value 16 into OfflineParameters, which the read on the next
            // lines confirms. The context is then closed, so closing it a second time throws
            // FdiException.
            CommitResult commit = _Service.EndCommitEditContext(_Service.BeginCommitEditContext(_Instance, context, true, null, null));
            _Service.EndCloseEditContext(_Service.BeginCloseEditContext(_Instance, context, null, null));
            Assert.Equal(StatusCode.Good, commit.StatusCode);
            Assert.Equal((byte)16, Read(EditContextReference.OfflineParameters, "/device_root_menu/mode")[0].Value.Value);
            Assert.Throws<FdiException>(() => _Service.EndCloseEditContext(_Service.BeginCloseEditContext(_Instance, context, null, null)));

            Assert.Equal("Factory", _Service.EndGetListOfTemplates(_Service.BeginGetListOfTemplates(_Instance, null, null)).Single().Name);
            // Applying the only template, Factory, resets offline values. Afterwards mode reads as
            // 8 instead of the 16 committed above, and the tag as FT-000, whatever other tests
            // wrote before.
            _Service.EndApplyValuesOfTemplate(_Service.BeginApplyValuesOfTemplate(_Instance, "Factory", null, null));
            // The totalizer is set to the int 7 and the parameter list reports it as 7f. This
            // matches the float conversion seen for pv.
            var results = _Service.EndSetParameters(_Service.BeginSetParameters(_Instance, new[] { new FdiParameter() { NodePath = "/device_root_menu/totalizer", Value = new DataValue(7) } }, null, null));
            Assert.Equal(StatusCode.Good, results.Single().StatusCode);
            var parameters = _Service.EndGetParameters(_Service.BeginGetParameters(_Instance, EditContextReference.OfflineParameters, ParameterFilter.All, null, null)).ToDictionary(parameter => parameter.NodePath, parameter => parameter.Value.Value);
            Assert.Equal(new object[] { (byte)8, "FT-000", 7f }, new[] { parameters["/device_root_menu/mode"], parameters[_Tag], parameters["/device_root_menu/totalizer"] });
        }

        [Fact]
        public void ActionWritesItsTargetWhenTheRequestIsAccepted()
        {
            // Giving the totalizer record a nonzero value first means the later reads of 0 prove
            // that the reset action wrote it.
            _Fixture.Device.Write(1, 13, new byte[] { 0x44, 0x9A, 0x50, 0x00 });
            var answered = new ManualResetEvent(false);
            // The handler is attached before BeginInvokeAction so the action's request finds it.
            // The handler accepts the request and signals the test. It is removed afterwards
            // because the service is shared.
            HandleActionRequest accept = (sender, request) =>
            {
                _Service.SendActionResponse(request.InstanceId, request.TransactionId, new ActionResponseInfo() { Accepted = true });
                answered.Set();
            };
            _Service.OnHandleActionRequest += accept;

            DataValue result = _Service.EndInvokeAction(_Service.BeginInvokeAction(_Instance, EditContextReference.OnlineParameters, Guid.NewGuid(), new NodeSpecifier("/methods/reset_totalizer", true), null, null));
            Assert.True(answered.WaitOne(10000));
            _Service.OnHandleActionRequest -= accept;

            // Both the action's returned value and a fresh online read of the totalizer must be
            // 0f.
            Assert.Equal(0f, result.Value);
            Assert.Equal(0f, Read(EditContextReference.OnlineParameters, "/device_root_menu/totalizer")[0].Value.Value);
        }

        [Fact]
        public void SubscriptionCallsEveryDataChangeHandler()
        {
            var first = new ManualResetEvent(false);
            var second = new ManualResetEvent(false);
            // Two handlers are attached to check that DataChanged calls every subscriber, not just
            // the first or the last one.
            DataChangeCallback one = (id, values) => first.Set();
            DataChangeCallback two = (id, values) => second.Set();
            _Service.DataChanged += one;
            _Service.DataChanged += two;
            SubscriptionData subscription = _Service.EndCreateSubscription(_Service.BeginCreateSubscription(_Instance, EditContextReference.OfflineParameters, 100, null, null));
            // Subscribing reports a status for each item. The unknown node gets BadNodeIdUnknown
            // without stopping the tag from being monitored.
            var subscribed = _Service.EndSubscribe(_Service.BeginSubscribe(_Instance, subscription.SubscriptionId, new uDTMList<MonitoredItemSpecifier>() { new MonitoredItemSpecifier(new NodeSpecifier(_Tag, false)), new MonitoredItemSpecifier(new NodeSpecifier("/nowhere", false)) }, true, null, null));

            // This offline write to the monitored tag is what raises DataChanged. The subscription
            // was created with 100 as its cycle.
            Write(EditContextReference.OfflineParameters, _Tag, "FT-103");

            Assert.True(first.WaitOne(10000) && second.WaitOne(10000));
            Assert.Equal(new[] { StatusCode.Good, StatusCode.BadNodeIdUnknown }, subscribed.Select(result => result.StatusCode).ToArray());
            _Service.EndDeleteSubscription(_Service.BeginDeleteSubscription(_Instance, subscription.SubscriptionId, null, null));
            // A subscription can be deleted once. The second delete maps to
            // FdiInvalidSubscriptionIdException.
            Assert.Throws<FdiInvalidSubscriptionIdException>(() => _Service.EndDeleteSubscription(_Service.BeginDeleteSubscription(_Instance, subscription.SubscriptionId, null, null)));
            _Service.DataChanged -= one;
            _Service.DataChanged -= two;
        }

        [Fact]
        public void UploadAndDownloadFollowTheDialogAnswer()
        {
            // The handler captures accept by reference, so setting it to true later changes the
            // answer to the dialogs that follow. The AutoResetEvent clears itself after each
            // WaitOne, so every transfer must raise its own dialog.
            bool accept = false;
            var answered = new AutoResetEvent(false);
            HandleUpDownloadDialogRequest answer = (transactionId, request) =>
            {
                // The response is sent for the fixture's _Instance, not for an instance taken from
                // the request. This handler therefore serves only that instance.
                _Service.SendUpDownloadDialogResponse(_Instance, transactionId, new DialogResponse() { Accepted = accept });
                answered.Set();
            };
            _Service.OnHandleUpDownloadDialogRequest += answer;
            Write(EditContextReference.OfflineParameters, _Tag, "FT-OFF");

            _Service.EndUpload(_Service.BeginUpload(_Instance, EditContextReference.OfflineParameters, null, null));
            Assert.True(answered.WaitOne(10000));
            // The first upload is declined, so the offline tag must still be FT-OFF.
            string declined = (string)Read(EditContextReference.OfflineParameters, _Tag)[0].Value.Value;
            accept = true;
            UploadResult upload = _Service.EndUpload(_Service.BeginUpload(_Instance, EditContextReference.OfflineParameters, null, null));
            Assert.True(answered.WaitOne(10000));
            // The accepted upload replaces the offline tag with the device's value, so it must
            // differ from FT-OFF. The download after it sends FT-DOWN to the device, where the
            // online read finds it.
            string uploaded = (string)Read(EditContextReference.OfflineParameters, _Tag)[0].Value.Value;
            Write(EditContextReference.OfflineParameters, _Tag, "FT-DOWN");
            DownloadResult download = _Service.EndDownload(_Service.BeginDownload(_Instance, EditContextReference.OfflineParameters, null, null));
            Assert.True(answered.WaitOne(10000));
            string downloaded = (string)Read(EditContextReference.OnlineParameters, _Tag)[0].Value.Value;
            _Service.OnHandleUpDownloadDialogRequest -= answer;

            Assert.Equal("FT-OFF", declined);
            // Both transfers must report 6 parameters.
            Assert.Equal(6, upload.ParameterCount);
            Assert.NotEqual("FT-OFF", uploaded);
            Assert.Equal(6, download.ParameterCount);
            Assert.Equal("FT-DOWN", downloaded);
        }

        [Fact]
        public void LocksEditModeDirectAccessAndTransfer()
        {
            var tag = new NodeSpecifier(_Tag, true);
            _Service.EndInitLock(_Service.BeginInitLock(_Instance, tag, "test", null, null));
            // A node can be locked only once. A second InitLock, or an ExitLock when no lock is
            // held, maps to FdiInvalidStateException.
            Assert.Throws<FdiInvalidStateException>(() => _Service.EndInitLock(_Service.BeginInitLock(_Instance, tag, "test", null, null)));
            _Service.EndExitLock(_Service.BeginExitLock(_Instance, tag, null, null));
            Assert.Throws<FdiInvalidStateException>(() => _Service.EndExitLock(_Service.BeginExitLock(_Instance, tag, null, null)));
            _Service.EndEnterEditMode(_Service.BeginEnterEditMode(_Instance, tag, "test", null, null));
            _Service.EndExitEditMode(_Service.BeginExitEditMode(_Instance, tag, null, null));
            // Aborting after the edit mode was already exited must throw exactly Exception, since
            // Assert.Throws does not accept subclasses.
            Assert.Throws<Exception>(() => _Service.EndAbortEditMode(_Service.BeginAbortEditMode(_Instance, tag, null, null)));

            // Transfer needs direct access, so it throws FdiLockRequiredException until
            // InitDirectAccess succeeds.
            Assert.Throws<FdiLockRequiredException>(() => _Service.EndTransfer(_Service.BeginTransfer(_Instance, "DPV1R 1 11", null, null)));
            _Service.EndInitDirectAccess(_Service.BeginInitDirectAccess(_Instance, "test", null, null));
            // Record 1, 11 holds a single byte, so the answer is two upper-case hex digits. The
            // unknown record 9, 9 gives a string starting with ERROR instead of an exception.
            string record = _Service.EndTransfer(_Service.BeginTransfer(_Instance, "DPV1R 1 11", null, null));
            string missing = _Service.EndTransfer(_Service.BeginTransfer(_Instance, "DPV1R 9 9", null, null));
            _Service.EndExitDirectAccess(_Service.BeginExitDirectAccess(_Instance, true, null, null));

            Assert.Matches("^[0-9A-F]{2}$", record);
            Assert.StartsWith("ERROR", missing);
            // Direct access was already ended, so ending it again maps to
            // FdiInvalidStateException.
            Assert.Throws<FdiInvalidStateException>(() => _Service.EndExitDirectAccess(_Service.BeginExitDirectAccess(_Instance, true, null, null)));
        }

        [Theory]
        [InlineData("HART 3 0A0B", "0A0B")]
        [InlineData("FFR 7 2", "0702")]
        [InlineData("FFW 7 2 01", "")]
        [InlineData("GETOD 5", "05")]
        public void ServerTransactionsAreRelayedToTheFrame(string request, string answer)
        {
            // Each row opens and closes direct access on the shared instance, so rows do not
            // depend on each other. A write row such as FFW expects an empty answer.
            _Service.EndInitDirectAccess(_Service.BeginInitDirectAccess(_Instance, "test", null, null));
            string result = _Service.EndTransfer(_Service.BeginTransfer(_Instance, request, null, null));
            _Service.EndExitDirectAccess(_Service.BeginExitDirectAccess(_Instance, false, null, null));

            Assert.Equal(answer, result);
        }

        [Fact]
        public void TransactionBatchSkipsEmptyEntriesAndEndsWhenItCannotBeSent()
        {
            var request = new CSHartTransactionRequest() { Id = "7", CommandNumber = 3, CommunicationData = new byte[] { 1 } };
            // Both services are built without the fixture. One gets a FrameChannel over null, the
            // other no channel at all.
            var service = new DeviceModelService(Guid.NewGuid(), new FrameChannel(null), null);
            var disposed = new DeviceModelService(Guid.NewGuid(), null, null);

            // The null entry is skipped, so the batch answers only request 7.
            var batch = service.BeginTransaction(Guid.NewGuid(), new List<CSTransactionRequest>() { null, request }, null, null);
            // Without a channel the request cannot be sent. The handle still completes and
            // EndTransaction returns null instead of throwing.
            var unsent = disposed.BeginTransaction(Guid.NewGuid(), new List<CSTransactionRequest>() { request }, null, null);

            Assert.True(batch.AsyncWaitHandle.WaitOne(5000));
            Assert.Equal("7", Assert.Single(service.EndTransaction(batch)).Id);
            Assert.True(unsent.AsyncWaitHandle.WaitOne(5000));
            Assert.Null(disposed.EndTransaction(unsent));
        }

        [Fact]
        public void FaultsOfUnknownNodesAndInstancesAreMapped()
        {
            // Each fault is mapped to its own exception: an unknown node with a null context, an
            // unknown instance id, and a read with an empty specifier list.
            Assert.Throws<FdiInvalidNodeException>(() => _Service.EndBrowse(_Service.BeginBrowse(_Instance, null, new NodeSpecifier("/nowhere", false), null, null)));
            Assert.Throws<InvalidInstanceIdException>(() => _Service.EndInitDirectAccess(_Service.BeginInitDirectAccess(Guid.NewGuid().ToString(), "test", null, null)));
            Assert.Throws<FdiNothingToDoException>(() => _Service.EndRead(_Service.BeginRead(_Instance, null, new uDTMList<ReadSpecifier>(), true, 0, null, null)));
        }

        [Fact]
        public void DeviceResponsesKeepTheirTypeAndInnerError()
        {
            // The direct cast throws InvalidCastException if the conversion returns another
            // response type. The as below gives null instead, which would fail at the first
            // assertion on read.
            var write = (CSFFH1FmsStandardResponse)new FFH1WriteResponse() { Id = "1" }.ToTransactionResponse();
            var read = new ProfibusDpv1ReadResponse()
            {
                ErrorCode = "80B000",
                ErrorInformation = new CommunicationError() { Error = CommunicationErrors.ServiceError, InnerError = new CommunicationError() { Error = CommunicationErrors.Timeout } }
            }.ToTransactionResponse() as CSDpv1ReadResponse;

            Assert.Equal(CSFFH1ResponseType.WriteVariable, write.ResponseType);
            // The hex text 80B000 becomes three bytes. The nested CommunicationError keeps both
            // its outer and its inner error code.
            Assert.Equal(new byte[] { 0x80, 0xB0, 0x00 }, read.ErrorCode);
            Assert.Equal(CSCommunicationErrors.ServiceError, read.ErrorInformation.Error);
            Assert.Equal(CSCommunicationErrors.Timeout, read.ErrorInformation.InnerError.Error);
        }

        private static uDTMList<ReadSpecifier> Specifiers(bool online, params string[] paths)
        {
            // Every path is read for its Value attribute, with the online flag passed to each
            // NodeSpecifier.
            return new uDTMList<ReadSpecifier>(paths.Select(path => new ReadSpecifier(new NodeSpecifier(path, online), AttributeType.Value)));
        }

        private uDTMList<ReadResult> Read(EditContextReference context, string path)
        {
            // Only OnlineParameters gets online specifiers. Offline and created edit contexts use
            // offline ones. The call blocks until the results come back.
            return _Service.EndRead(_Service.BeginRead(_Instance, context, Specifiers(context == EditContextReference.OnlineParameters, path), true, 0, null, null));
        }

        private uDTMList<WriteResult> Write(EditContextReference context, string path, object value)
        {
            // The value is wrapped in a DataValue as given, so its type decides checks such as the
            // type mismatch for "fast". The call returns one result for the single specifier.
            var specifier = new WriteSpecifier(new NodeSpecifier(path, context == EditContextReference.OnlineParameters), new DataValue(value));
            return _Service.EndWrite(_Service.BeginWrite(_Instance, context, new uDTMList<WriteSpecifier>() { specifier }, true, null, null));
        }
    }
}
