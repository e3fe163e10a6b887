namespace uFdiUIP.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using Fdi.DeviceAccess;
    using Fdi.Frame;
    using uFdiUIP.Core.Log;
    using uFdiUIP.DataTypes;

    /// <summary>
    /// The bridge from the FDI host's device access to the PROFIBUS channel of a user interface plug-in.
    /// </summary>
    public class FdiDeviceModel : FdiDeviceModelService
    {
        /// <summary>
        /// Creates the bridge.
        /// </summary>
        /// <param name="deviceAccess">the FDI host's device access</param>
        /// <param name="logger">logger</param>
        /// <param name="frame">the FDI host's frame</param>
        public FdiDeviceModel(IDeviceAccess deviceAccess, ILogger logger, IFrame frame)
            : base(deviceAccess, logger)
        {
        }

        /// <summary>
        /// Reads the given device nodes to learn whether the device can be reached.
        /// </summary>
        /// <param name="readFilter">nodes to read</param>
        /// <returns>the value of the first node, or null when it could not be read</returns>
        public object CheckDeviceAccess(DpiList<ReadSpecifier> readFilter)
        {
            IList<object> values = _DeviceAccess.EndRead(_DeviceAccess.BeginRead(readFilter.Select(R => R.Name).ToList(), null, null));

            return values?.FirstOrDefault();
        }
    }
}
