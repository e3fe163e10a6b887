using System.Collections.Generic;
using System.IO;
using System.Reflection;
using FDT100;
using uDTM.Common;
using uDTM.Common.DtmCommunication;
using uDTM.Common.JobManager;
using uDTM.DataTypes;
using uDTM.DataTypes.Extensions;
using uDTMBase.Common;
using uDTMBase.DeviceDtm;
using uDTMBase.DeviceDtm.DeviceModel;
using uFdiDtm.Common;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceBO;
using uFdiDtm.DeviceBO.Interfaces;
using XNXUniversalTransmitterDTM.Bo.DTMBO.Jobs;

namespace XNXUniversalTransmitterDTM.Bo.DTMBO
{
    /// <summary>
    /// The XNX Universal Transmitter device DTM, the class the FDT frame creates. It connects to the
    /// FDI server with the frame's online communication, loads the device's package instance there
    /// and answers the frame's print request with the print job's DocumentVariables.
    /// </summary>
    public class XNXUniversalTransmitterDtm : UDeviceDtm, IUDtmUIConnector2
    {
        /// <summary>The device's package on the FDI server.</summary>
        public const string PackageId = "XNXUniversalTransmitter";

        private ILogger _Log;
        private uFdiDtmService _FdiDtmService;
        private IFdiService _FdiService;
        private PackageInfo _PackageInfo;
        private JobManager _JobManager = new JobManager();
        private IFdtContainer _FdtContainer;

        /// <summary>
        /// Creates the DTM (it ships no DTM package files) with its log file beside its assembly.
        /// </summary>
        public XNXUniversalTransmitterDtm()
            : base(null, null)
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _Log = new Logger("XNXUniversalTransmitterDTM.log", folder, Path.Combine(folder, "AppData", "log4net.config"));
        }

        /// <summary>
        /// Connects to the FDI server, loads the package instance and enables the communication
        /// with the device.
        /// </summary>
        public override bool Initialize(IFdtContainer fdtContainer, IOnlineCommunication onlineCommunication)
        {
            _FdtContainer = fdtContainer;
            _FdiDtmService = new uFdiDtmService(_Log);
            _FdiService = _FdiDtmService.Initialize(onlineCommunication);
            if (_FdiService == null)
            {
                _Log.Error("XNXUniversalTransmitterDtm::Initialize: The FDI server could not be started");
                return false;
            }
            _PackageInfo = new PackageInfo() { InstanceInfo = _FdiService.EndLoadPackageInstance(_FdiService.BeginLoadPackageInstance(new LoadPackageInfo() { PackageId = PackageId }, null, null)) };
            return _FdiService.EndEnbleCommunication(_FdiService.BeginEnableCommunication(_PackageInfo.InstanceInfo.InstanceId, null, null));
        }

        /// <summary>
        /// The DTM stores no state of its own: nothing to restore.
        /// </summary>
        public override bool Load(List<PersistantStorage> persistantStorage)
        {
            return true;
        }

        /// <summary>
        /// The device has no channels: no parameter document.
        /// </summary>
        public override string GetParameters(string parameterPath)
        {
            return string.Empty;
        }

        /// <summary>
        /// The device has no channels: no channel data.
        /// </summary>
        public override string GetChannelData(string parameterPath, string protocolId, string channelName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Runs the print job for the function (1231 online, 1232 offline parameters) and returns its
        /// DocumentVariables as XML; empty when the job gives no document.
        /// </summary>
        public override string GetDocumentation(int functionCallId, OperationMode operationMode)
        {
            JobPrintParameters job = new JobPrintParameters(_JobManager, _PackageInfo.InstanceInfo.InstanceId, functionCallId, _FdiService, operationMode, _Log,
                progress => _Log.Info($"XNXUniversalTransmitterDtm::GetDocumentation: {progress.Percentage}%"), () => _Log.Info("XNXUniversalTransmitterDtm::GetDocumentation: aborted"), message => _Log.Error(message), _PackageInfo);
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
        /// object's callbacks handed to it.
        /// </summary>
        public IUDeviceDtmUIModel CreateUIModel()
        {
            return DeviceUiStarter.CreateUIModel("XNXUniversalTransmitterDTM.Ui.UIDeviceModel, XNXUniversalTransmitterDTM.Ui", this);
        }

        /// <summary>
        /// The loaded package instance with its catalog entry, as data-contract XML.
        /// </summary>
        public string GetPackageInstanceInfo()
        {
            return DeviceUiStarter.GetPackageInstanceInfo(_FdiService, PackageId, _PackageInfo?.InstanceInfo);
        }

        /// <summary>
        /// Shows a user dialog of the UI through the frame.
        /// </summary>
        public string ShowUserDialog(string userMessage)
        {
            return DeviceUiStarter.ShowUserDialog(_FdtContainer, userMessage);
        }

        /// <summary>
        /// Unloads the package instance and leaves the FDI server.
        /// </summary>
        public override void Dispose()
        {
            if (_PackageInfo != null)
            {
                _FdiService.EndUnloadPackageInstance(_FdiService.BeginUnloadPackageInstance(_PackageInfo.InstanceInfo.InstanceId, null, null));
            }
            _FdiDtmService?.Uninitialize();
            _FdiDtmService?.Dispose();
            _JobManager.Dispose();
        }
    }
}
