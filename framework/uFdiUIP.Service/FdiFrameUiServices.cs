namespace uFdiUIP.Service
{
    using Fdi.Frame;
    using uFdiUIP.Core.Log;

    /// <summary>
    /// The user interface services of the FDI host's frame, as the device model holds them.
    /// </summary>
    public class FdiFrameUiServices
    {
        /// <summary>
        /// Creates the services of the frame.
        /// </summary>
        /// <param name="frame">the FDI host's frame</param>
        /// <param name="logger">logger</param>
        public FdiFrameUiServices(IFrame frame, ILogger logger)
        {
            Frame = frame;
        }

        /// <summary>Gets the FDI host's frame.</summary>
        public IFrame Frame { get; }
    }
}
