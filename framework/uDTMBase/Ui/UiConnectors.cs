using System;
using uFdiDtm.DeviceBO.Interfaces;

namespace uDTMBase.Common
{
    /// <summary>
    /// What the DTM's business object offers its user interface: user dialogs through the frame.
    /// </summary>
    public interface IUDtmUIConnector
    {
        /// <summary>
        /// Shows a user dialog (an <see cref="FDTUserMessage"/> as XML) through the frame and returns
        /// the name of the <see cref="ResultMessage"/> the user chose.
        /// </summary>
        string ShowUserDialog(string userMessage);
    }

    /// <summary>
    /// What the DTM's business object offers its user interface, second version: also the loaded
    /// package instance and the FDI service it was loaded on.
    /// </summary>
    public interface IUDtmUIConnector2 : IUDtmUIConnector
    {
        /// <summary>
        /// The package instance as a data-contract XML <c>uFdiDtm.Common.PackageInfo</c>; empty when none is loaded.
        /// </summary>
        string GetPackageInstanceInfo();

        /// <summary>
        /// The FDI service the package instance is loaded on.
        /// </summary>
        IFdiService FdiService { get; }
    }

    /// <summary>
    /// What the user interface offers the DTM's business object: the callbacks the business object
    /// hands on, each as data-contract XML text.
    /// </summary>
    public interface IUDtmBOConnector
    {
        /// <summary>Values of a subscription changed (<see cref="DataChangeNotifications"/>).</summary>
        void InvokeDataChangeCallback(object data);

        /// <summary>The server asks the user about an action (BuiltinArgs).</summary>
        void InvokeHandleActionRequest(object data);

        /// <summary>The server warns the user (<see cref="WarningMessageDialogData"/>).</summary>
        void InvokeWarningDialogMessage(object data);

        /// <summary>An answer of the business object (FdiResponse), or the observer status.</summary>
        void InvokeFdiResponse(string response);

        /// <summary>An action started ("True") or ended ("False").</summary>
        void InvokeActionNotification(object response);
    }

    /// <summary>
    /// The business object's callbacks, second version: also the PA IO module configuration.
    /// </summary>
    public interface IUDtmBOConnector2 : IUDtmBOConnector
    {
        /// <summary>The PA IO module configuration changed.</summary>
        void InvokePAIOConfig(string configuration);
    }

    /// <summary>
    /// Hands a loaded view to the frame.
    /// </summary>
    public delegate void LoadViewCallback(object view);

    /// <summary>
    /// The groups of root menus a device UI is loaded for.
    /// </summary>
    public enum MenuGroup
    {
        /// <summary>The online root menus (the device).</summary>
        OnlineMenuGroup,
        /// <summary>The offline root menus (the data set).</summary>
        OfflineMenuGroup
    }

    /// <summary>
    /// Status the business object reports to its user interface instead of a response.
    /// </summary>
    public enum DataSetStatus
    {
        /// <summary>The user may only observe: the UI becomes read-only.</summary>
        FDTERR_Observer
    }
}
