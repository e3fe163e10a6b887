namespace uFdiUIP.Core.DataAccess
{
    using System;

    /// <summary>
    /// A source of device data that commands read from and write to.
    /// </summary>
    public interface IDataSource : IDisposable
    {
        /// <summary>
        /// Loads the configuration of the data source.
        /// </summary>
        /// <param name="configFilePath">configuration file path</param>
        /// <returns>false when the configuration cannot be loaded</returns>
        bool Initialize(string configFilePath);
    }

    /// <summary>
    /// The container the data sources are created in.
    /// </summary>
    public interface IDPIContainer
    {
    }
}
