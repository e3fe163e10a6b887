// Stand-in for the FDI host's type library (namespace Fdi.Dtm.Ui): the interface the FDI host
// drives a user interface plug-in through, and the types of its members.
using System;
using System.Globalization;
using Fdi.DeviceAccess;
using Fdi.Frame;

namespace Fdi.Dtm.Ui
{
    /// <summary>
    /// A user interface plug-in as the FDI host starts and closes it.
    /// </summary>
    public interface IDtmUiFunction
    {
        /// <summary>
        /// Application specific actions of the plug-in.
        /// </summary>
        IApplicationSpecificActions CustomActions { get; }

        /// <summary>
        /// Standard actions of the plug-in.
        /// </summary>
        IStandardActions StandardActions { get; }

        /// <summary>
        /// Label the host shows for the plug-in.
        /// </summary>
        string SystemGuiLabel { get; set; }

        /// <summary>
        /// Trace level set by the host.
        /// </summary>
        TraceEventTypes TraceLevel { get; set; }

        /// <summary>
        /// Starts the plug-in on its device.
        /// </summary>
        void Init(IDeviceAccess deviceAccess, IFrame frame, CloseMeRequestHandler closeMeRequestCallback, Context context, RegionInfo currentCountry, CultureInfo currentCulture);

        /// <summary>
        /// Starts closing the plug-in.
        /// </summary>
        IAsyncResult BeginClose(ProgressCallback progress, AsyncCallback callback, object asyncState);

        /// <summary>
        /// Waits until the plug-in is closed.
        /// </summary>
        void EndClose(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Application specific actions a plug-in exposes.
    /// </summary>
    public interface IApplicationSpecificActions
    {
    }

    /// <summary>
    /// Standard actions a plug-in exposes.
    /// </summary>
    public interface IStandardActions
    {
    }

    /// <summary>
    /// Called by a plug-in to ask the host to close it.
    /// </summary>
    public delegate void CloseMeRequestHandler();

    /// <summary>
    /// Reports the progress of a long operation to the host.
    /// </summary>
    public delegate void ProgressCallback(ProgressInfo progressInfo);

    /// <summary>
    /// Progress of a long operation.
    /// </summary>
    public class ProgressInfo
    {
    }
}
