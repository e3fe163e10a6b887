namespace uFdiUIP.Core.Device
{
    using System;
    using uFdiUIP.Core.DataAccess;

    /// <summary>
    /// The device a user interface plug-in works on: its strings and its communication; the data sources are created in it.
    /// </summary>
    public interface IDeviceModel : IDPIContainer, IDisposable
    {
        /// <summary>Gets the strings of the user interface plug-in.</summary>
        ResourceProvider ResourceProvider { get; }

        /// <summary>Enables the communication with the device.</summary>
        void Initialize();

        /// <summary>Stops the communication with the device.</summary>
        void DisableCommunication();
    }
}
