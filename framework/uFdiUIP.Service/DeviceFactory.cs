namespace uFdiUIP.Service
{
    using uFdiUIP.Core;
    using uFdiUIP.Core.Device;

    /// <summary>
    /// Creates the device model of a user interface plug-in.
    /// </summary>
    public static class DeviceFactory
    {
        /// <summary>
        /// Creates the device model.
        /// </summary>
        /// <param name="languageId">language (LCID) of the host</param>
        /// <param name="productId">product id of the plug-in</param>
        /// <param name="packageInformation">package information</param>
        /// <param name="resourceProvider">strings of the plug-in; null to read them from the package assembly</param>
        /// <param name="frameUiServices">user interface services of the frame</param>
        /// <param name="deviceModelService">communication with the device</param>
        /// <returns>the device model</returns>
        public static IDeviceModel CreateDeviceModel(uint languageId, string productId, AssemblyPackageInformation packageInformation,
            ResourceProvider resourceProvider, FdiFrameUiServices frameUiServices, FdiDeviceModelService deviceModelService)
        {
            return new DeviceModel(resourceProvider ?? new ResourceProvider(languageId, packageInformation), frameUiServices, deviceModelService);
        }
    }

    /// <summary>
    /// The device a user interface plug-in works on, communicating through the FDI host.
    /// </summary>
    public class DeviceModel : IDeviceModel
    {
        /// <summary>Communication with the device.</summary>
        private readonly FdiDeviceModelService _DeviceModelService;

        /// <summary>
        /// Creates the device model.
        /// </summary>
        /// <param name="resourceProvider">strings of the plug-in</param>
        /// <param name="frameUiServices">user interface services of the frame</param>
        /// <param name="deviceModelService">communication with the device</param>
        public DeviceModel(ResourceProvider resourceProvider, FdiFrameUiServices frameUiServices, FdiDeviceModelService deviceModelService)
        {
            ResourceProvider = resourceProvider;
            FrameUiServices = frameUiServices;
            _DeviceModelService = deviceModelService;
        }

        /// <summary>Gets the strings of the plug-in.</summary>
        public ResourceProvider ResourceProvider { get; }

        /// <summary>Gets the user interface services of the frame.</summary>
        public FdiFrameUiServices FrameUiServices { get; }

        /// <summary>Enables the communication with the device.</summary>
        public void Initialize()
        {
            _DeviceModelService.EnableCommunication();
        }

        /// <summary>Stops the communication with the device.</summary>
        public void DisableCommunication()
        {
            _DeviceModelService.DisableCommunication();
        }

        /// <summary>Stops the communication.</summary>
        public void Dispose()
        {
            DisableCommunication();
        }
    }
}
