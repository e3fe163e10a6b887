using System;
using uDTM.Common;
using uDTMBase.Common;

namespace uDTMBase.DeviceDtm.DeviceModel
{
    /// <summary>
    /// The user interface model of a device DTM, as the DTM creates it when the frame asks for
    /// the UI: it loads the views per menu and takes the business object's callbacks.
    /// </summary>
    public interface IUDeviceDtmUIModel : IUDtmBOConnector
    {
        /// <summary>
        /// Sets up logging; must run on the UI thread before any other member.
        /// </summary>
        ILogger InitializeLogger();

        /// <summary>
        /// Starts loading the view of a menu; the view is handed to <paramref name="loadViewCallback"/>.
        /// </summary>
        IAsyncResult BeginLoadDeviceUI(string invokeId, DtmInfo dtmInfo, string menu, LoadViewCallback loadViewCallback, AsyncCallback callBack, object asyncState);

        /// <summary>
        /// Ends loading a view; true when it loaded.
        /// </summary>
        bool EndLoadDeviceUI(IAsyncResult asyncResult);

        /// <summary>
        /// Starts unloading the view.
        /// </summary>
        IAsyncResult BeginUnloadDeviceUI(Guid invokeId, AsyncCallback callBack, object asyncState);

        /// <summary>
        /// Ends unloading the view.
        /// </summary>
        bool EndUnloadDeviceUI(IAsyncResult asyncResult);

        /// <summary>
        /// Enables or disables the loaded view.
        /// </summary>
        bool DisableUserInterface(bool value);

        /// <summary>
        /// The connector the business object hands its callbacks to.
        /// </summary>
        IUDtmBOConnector GetDtmBOConnector();

        /// <summary>
        /// The connector the business object hands its callbacks to, with the PA IO configuration.
        /// </summary>
        IUDtmBOConnector2 GetDtmBOConnector2();

        /// <summary>
        /// The PA IO module configuration shown by the PA IO module view.
        /// </summary>
        string PAIOConfig { get; set; }
    }
}
