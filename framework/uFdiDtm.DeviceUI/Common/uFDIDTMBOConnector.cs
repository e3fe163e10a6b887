using uDTM.Common;
using uDTMBase.DeviceDtm.DeviceModel;

namespace uDTMBase.Common
{
    /// <summary>
    /// The connector a device UI model gives the business object: each callback of the business
    /// object is handed on to the UI model.
    /// </summary>
    public class uFDIDTMBOConnector : IUDtmBOConnector2
    {
        private IUDeviceDtmUIModel _UIModel;
        private ILogger _Log;

        /// <summary>
        /// Creates the connector for the UI model.
        /// </summary>
        public uFDIDTMBOConnector(IUDeviceDtmUIModel uiModel, ILogger log)
        {
            _UIModel = uiModel;
            _Log = log;
        }

        /// <summary>Hands changed values on to the UI model.</summary>
        public void InvokeDataChangeCallback(object data)
        {
            _UIModel.InvokeDataChangeCallback(data);
        }

        /// <summary>Hands an action request on to the UI model.</summary>
        public void InvokeHandleActionRequest(object data)
        {
            _UIModel.InvokeHandleActionRequest(data);
        }

        /// <summary>Hands a warning on to the UI model.</summary>
        public void InvokeWarningDialogMessage(object data)
        {
            _UIModel.InvokeWarningDialogMessage(data);
        }

        /// <summary>Hands an answer of the business object on to the UI model.</summary>
        public void InvokeFdiResponse(string response)
        {
            _UIModel.InvokeFdiResponse(response);
        }

        /// <summary>Hands the start or end of an action on to the UI model.</summary>
        public void InvokeActionNotification(object response)
        {
            _UIModel.InvokeActionNotification(response);
        }

        /// <summary>Hands the PA IO module configuration on to the UI model.</summary>
        public void InvokePAIOConfig(string configuration)
        {
            _Log.Info("uFDIDTMBOConnector::InvokePAIOConfig");
            _UIModel.PAIOConfig = configuration;
        }
    }
}
