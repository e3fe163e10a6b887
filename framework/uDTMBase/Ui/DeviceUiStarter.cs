using System;
using System.Collections.Concurrent;
using FDT100;
using uDTMBase.DeviceDtm.DeviceModel;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.Common;
using uFdiDtm.Common.Utility;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceBO.Interfaces;

namespace uDTMBase.Common
{
    /// <summary>
    /// What a device DTM does for its user interface: creates the UI model when the frame asks for
    /// the UI and hands it the FDI service's callbacks, describes its package instance, and shows
    /// user dialogs through the frame.
    /// </summary>
    public static class DeviceUiStarter
    {
        /// <summary>
        /// Per UI model, what removes its handlers from the FDI service's events.
        /// </summary>
        private static readonly ConcurrentDictionary<IUDeviceDtmUIModel, Action> _Releases = new ConcurrentDictionary<IUDeviceDtmUIModel, Action>();

        /// <summary>
        /// Creates the UI model of the named type (the UI assembly refers to the DTM's, so the DTM
        /// names it rather than refers to it), sets up its log, and hands the FDI service's data
        /// changes, action requests and warnings to its business object connector.
        /// </summary>
        public static IUDeviceDtmUIModel CreateUIModel(string uiModelTypeName, IUDtmUIConnector2 dtmUIConnector)
        {
            IUDeviceDtmUIModel uiModel = (IUDeviceDtmUIModel)Activator.CreateInstance(Type.GetType(uiModelTypeName, true), dtmUIConnector);
            uiModel.InitializeLogger();
            IUDtmBOConnector2 connector = uiModel.GetDtmBOConnector2();
            IFdiService fdiService = dtmUIConnector.FdiService;
            DataChangeCallback dataChanged = (subscriptionId, values) => connector.InvokeDataChangeCallback(DataContractSerializer<DataChangeNotifications>.Serialize(new DataChangeNotifications() { SubscriptionId = subscriptionId, Values = values }));
            HandleActionRequest actionRequest = (sender, builtinArgs) => connector.InvokeHandleActionRequest(DataContractSerializer<BuiltinArgs>.Serialize(builtinArgs));
            WarningMessageDialog warning = (messageText, details) => connector.InvokeWarningDialogMessage(DataContractSerializer<WarningMessageDialogData>.Serialize(new WarningMessageDialogData() { MessageText = messageText, Details = details }));
            fdiService.DataChanged += dataChanged;
            fdiService.OnHandleActionRequest += actionRequest;
            fdiService.OnWarningMessageDialog += warning;
            _Releases[uiModel] = () =>
            {
                fdiService.DataChanged -= dataChanged;
                fdiService.OnHandleActionRequest -= actionRequest;
                fdiService.OnWarningMessageDialog -= warning;
            };
            return uiModel;
        }

        /// <summary>
        /// Removes the handlers of a UI model the frame has released, so the FDI service's callbacks
        /// no longer reach it.
        /// </summary>
        public static void ReleaseUIModel(IUDeviceDtmUIModel uiModel)
        {
            if (_Releases.TryRemove(uiModel, out Action release))
            {
                release();
            }
        }

        /// <summary>
        /// The package instance with the package's catalog entry, as data-contract XML.
        /// </summary>
        public static string GetPackageInstanceInfo(IFdiService fdiService, string packageId, PackageInstanceInfo instanceInfo)
        {
            return DataContractSerializer<PackageInfo>.Serialize(new PackageInfo() { CatalogItem = fdiService.GetCatalog(packageId, null), InstanceInfo = instanceInfo });
        }

        /// <summary>
        /// Shows the user message through the frame's user dialog; FDT_NOK when the frame has none.
        /// </summary>
        public static string ShowUserDialog(IFdtContainer fdtContainer, string userMessage)
        {
            return (fdtContainer as IFdtDialog)?.UserDialog(Guid.NewGuid().ToString(), userMessage) ?? ResultMessage.FDT_NOK.ToString();
        }
    }
}
