extern alias Jigfdt100;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Jigfdt100.FDT100;
using DTMFEW530FEx630PA.Bo.DTMBO.DeviceModel;
using DTMFEW530FEx630PA.Bo.DTMBO.Jobs;
using uDTM.Common;
using uDTM.Common.DtmCommunication;
using uDTM.Common.JobManager;
using uDTM.Core;
using uDTM.Core2;
using uDTM.DataTypes;
using uDTM.DataTypes.Extensions;
using uDTMBase.Common;
using uDTMBase.DeviceDtm;
using uDTMBase.DeviceDtm.DeviceModel;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceBO;
using uFdiDtm.DeviceBO.Interfaces;

namespace DTMFEW530FEx630PA.Bo.DTMBO
{
    /// <summary>
    /// The FEW530/FEx630 PA device DTM, the class the FDT frame creates. It connects to the FDI
    /// server with the frame's online communication, loads the device's package instance there and
    /// hands the frame's requests to its device model; the print runs as a job.
    /// </summary>
    public class FEW530FEx630PADtm : UDeviceDtm, IUDeviceDtmBOModel, IUDtmUIConnector2
    {
        /// <summary>The package file with the channel configuration.</summary>
        public const string ChannelConfigurationFile = "ChannelConfiguration.xml";

        /// <summary>The device's package on the FDI server.</summary>
        public const string PackageId = "FEW530FEx630PA";

        private ILogger _Log;
        private DtmInfo _DtmInfo;
        private uFdiDtmService _FdiDtmService;
        private IFdiService _FdiService;
        private string _InstanceId;
        private JobManager _JobManager = new JobManager();
        private IFdtContainer _FdtContainer;
        private PackageInstanceInfo _InstanceInfo;
        private IOModuleModel _IOModules;

        /// <summary>
        /// Creates the DTM with the package folder beside its assembly.
        /// </summary>
        public FEW530FEx630PADtm()
            : base(new FdtDtmPackage(Path.Combine(AssemblyFolder, "Package")), "FEW530FEx630PA.gsd")
        {
            _Log = new Logger("FEW530FEx630PA.log", AssemblyFolder, Path.Combine(AssemblyFolder, "AppData", "log4net.config"));
            _DtmInfo = new DtmInfo() { Name = "FEW530/FEx630 PA", DeviceTypeID = 0x3C5A };
        }

        private static string AssemblyFolder
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }

        /// <summary>
        /// The device model: channels, IO modules and BMCP. The PA IO module view works on it.
        /// </summary>
        public UProfibusDPV1DeviceDtmImplnCustom DeviceModel { get; private set; }

        /// <summary>
        /// Connects to the FDI server, loads the package instance, creates the device model and
        /// enables the communication with the device.
        /// </summary>
        public override bool Initialize(IFdtContainer fdtContainer, IOnlineCommunication onlineCommunication)
        {
            _FdtContainer = fdtContainer;
            _FdiDtmService = new uFdiDtmService(_Log);
            _FdiService = _FdiDtmService.Initialize(onlineCommunication);
            if (_FdiService == null)
            {
                _Log.Error("FEW530FEx630PADtm::Initialize: The FDI server could not be started");
                return false;
            }
            _InstanceInfo = _FdiService.EndLoadPackageInstance(_FdiService.BeginLoadPackageInstance(new LoadPackageInfo() { PackageId = PackageId }, null, null));
            _InstanceId = _InstanceInfo.InstanceId;
            DeviceModel = new UProfibusDPV1DeviceDtmImplnCustom(_DtmInfo, new FrameInformation(), new ParentInformation(), this, fdtContainer, _Package, _Log, this);
            return _FdiService.EndEnbleCommunication(_FdiService.BeginEnableCommunication(_InstanceId, null, null));
        }

        /// <summary>
        /// Restores BMCP and channel data, then the IO module selection ("IOModules") when stored.
        /// </summary>
        public override bool Load(List<PersistantStorage> persistantStorage)
        {
            bool loaded = DeviceModel.Load(persistantStorage);
            IOModuleModel modules = _IOModules = Serializer<IOModuleModel>.Deserialize(persistantStorage?.Find(storage => storage.Key == "IOModules")?.Value);
            if (loaded && modules != null)
            {
                DeviceModel.SetModuleData(modules);
                DeviceModel.OnModuleSelected(modules.Slots.Select(slot => slot.SelectedModule).ToList(), ChannelConfigurationFile);
            }
            return loaded;
        }

        /// <summary>
        /// Returns the parameter document of the device model.
        /// </summary>
        public override string GetParameters(string parameterPath)
        {
            return DeviceModel.GetParameters(parameterPath);
        }

        /// <summary>
        /// Returns the data of one channel from the device model.
        /// </summary>
        public override string GetChannelData(string parameterPath, string protocolId, string channelName)
        {
            return DeviceModel.GetChannelData(parameterPath, protocolId, channelName);
        }

        /// <summary>
        /// Runs the print job for the function and returns its DocumentVariables as XML; empty when
        /// the job gives no document.
        /// </summary>
        public override string GetDocumentation(int functionCallId, OperationMode operationMode)
        {
            JobPrintParameters job = new JobPrintParameters(_JobManager, _InstanceId, functionCallId, _FdiService, operationMode, _Log,
                progress => _Log.Info($"FEW530FEx630PADtm::GetDocumentation: {progress.Percentage}%"), () => _Log.Info("FEW530FEx630PADtm::GetDocumentation: aborted"), message => _Log.Error(message));
            DocumentVariables documentVariables = _JobManager.EndJob(_JobManager.BeginJob(job, null, null)) as DocumentVariables;
            return documentVariables == null ? string.Empty : documentVariables.ToXml();
        }

        /// <summary>
        /// The FDI service the package instance is loaded on.
        /// </summary>
        public IFdiService FdiService
        {
            get
            {
                return _FdiService;
            }
        }

        /// <summary>
        /// Creates the user interface model when the frame asks for the UI, with the business
        /// object's callbacks and the IO module configuration handed to it.
        /// </summary>
        public IUDeviceDtmUIModel CreateUIModel()
        {
            IUDeviceDtmUIModel uiModel = DeviceUiStarter.CreateUIModel("DTMFEW530FEx630PA.Ui.UIDeviceModel, DTMFEW530FEx630PA.Ui", this);
            uiModel.GetDtmBOConnector2().InvokePAIOConfig(_IOModules == null ? null : Serializer<IOModuleModel>.Serialize(_IOModules));
            return uiModel;
        }

        /// <summary>
        /// The loaded package instance with its catalog entry, as data-contract XML.
        /// </summary>
        public string GetPackageInstanceInfo()
        {
            return DeviceUiStarter.GetPackageInstanceInfo(_FdiService, PackageId, _InstanceInfo);
        }

        /// <summary>
        /// Shows a user dialog of the UI through the frame.
        /// </summary>
        public string ShowUserDialog(string userMessage)
        {
            return DeviceUiStarter.ShowUserDialog(_FdtContainer, userMessage);
        }

        /// <summary>
        /// Releases the device model, unloads the package instance and leaves the FDI server.
        /// </summary>
        public override void Dispose()
        {
            DeviceModel?.Dispose();
            if (_InstanceId != null)
            {
                _FdiService.EndUnloadPackageInstance(_FdiService.BeginUnloadPackageInstance(_InstanceId, null, null));
            }
            _FdiDtmService?.Uninitialize();
            _FdiDtmService?.Dispose();
            _JobManager.Dispose();
        }
    }
}
