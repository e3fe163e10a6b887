namespace uFdiUIP.Core.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using uFdiUIP.Core.Common;
    using uFdiUIP.Core.Log;
    using uFdiUIP.Core.TypeLoaders;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.DataValues;

    /// <summary>
    /// Base of the protocol data sources: the device configuration, the value cache and the default results of a batch.
    /// </summary>
    public abstract class DataSource : IDataSource
    {
        /// <summary>Logger.</summary>
        protected ILogger _Logger;

        /// <summary>The container the data source was created in.</summary>
        protected IDPIContainer _Container;

        /// <summary>Resolves the type names of the configuration.</summary>
        protected ITypeLoader _TypeLoader;

        /// <summary>The device's variables.</summary>
        protected FDADeviceConfiguration _FDAConfiguration;

        /// <summary>Cached values; callers lock the list while they change it.</summary>
        protected List<CacheParameter> _CachedParametersMap = new List<CacheParameter>();

        /// <summary>
        /// Creates a data source.
        /// </summary>
        /// <param name="container">container the data source is created in</param>
        /// <param name="logger">logger</param>
        protected DataSource(IDPIContainer container, ILogger logger)
        {
            _Container = container;
            _Logger = logger;
        }

        /// <summary>
        /// Loads the device's variables from the configuration file.
        /// </summary>
        /// <param name="configFilePath">configuration file path</param>
        /// <returns>false when the file cannot be loaded</returns>
        public virtual bool Initialize(string configFilePath)
        {
            _TypeLoader = new TypeLoader();
            _FDAConfiguration = new FDADeviceConfiguration(_TypeLoader, _Logger);

            return _FDAConfiguration.Load(configFilePath);
        }

        /// <summary>
        /// Groups the variables by the command that serves them; this base knows no commands.
        /// </summary>
        /// <param name="lstReadItems">variables</param>
        /// <param name="operation">read or write</param>
        /// <returns>command name mapped to its variable names</returns>
        public virtual Dictionary<string, List<string>> GroupVariablesByCommand(List<ReadSpecifier> lstReadItems, Operations operation)
        {
            return new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Gets the cached value of the named variable.
        /// </summary>
        /// <param name="name">variable name</param>
        /// <returns>the cache entry, or null when the variable is not cached</returns>
        public CacheParameter GetCacheParameter(string name)
        {
            lock (_CachedParametersMap)
            {
                return _CachedParametersMap.Find(C => C.Name == name);
            }
        }

        /// <summary>
        /// Processes a batch read and completes its async operation.
        /// </summary>
        protected abstract void Read(DPIReadRequest readRequest);

        /// <summary>
        /// Processes a batch write and completes its async operation.
        /// </summary>
        protected abstract void Write(DPIWriteRequest writeRequest);

        /// <summary>
        /// Sets the cached value of the named variable.
        /// </summary>
        /// <param name="name">variable name</param>
        /// <param name="value">value</param>
        /// <returns>false when the name is empty</returns>
        protected bool SetCacheParameter(string name, DataValue value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            lock (_CachedParametersMap)
            {
                var cacheParameter = _CachedParametersMap.Find(C => C.Name == name);

                if (cacheParameter == null)
                {
                    _CachedParametersMap.Add(new CacheParameter(name, value));
                }
                else
                {
                    cacheParameter.SetValue(value);
                }
            }

            return true;
        }

        /// <summary>
        /// Removes the named variables from the cache.
        /// </summary>
        /// <param name="names">variable names</param>
        protected void ClearCache(List<string> names)
        {
            lock (_CachedParametersMap)
            {
                _CachedParametersMap.RemoveAll(C => names.Contains(C.Name));
            }
        }

        /// <summary>
        /// Makes a bad result, stamped now, for every variable to read.
        /// </summary>
        /// <param name="readSpecifiers">variables to read</param>
        /// <returns>one result per variable</returns>
        protected DpiList<ReadResult> GetDefaultReadResults(ref DpiList<ReadSpecifier> readSpecifiers)
        {
            if (readSpecifiers == null)
            {
                return null;
            }

            return new DpiList<ReadResult>(readSpecifiers.Where(R => R != null).Select(R => new ReadResult
            {
                Name = R.Name,
                SourceTimestamp = DateTime.Now,
                ServerTimestamp = DateTime.Now,
                StatusCode = StatusCodes.Bad
            }));
        }

        /// <summary>
        /// Makes a bad result for every variable to write.
        /// </summary>
        /// <param name="writeSpecifiers">variables to write</param>
        /// <returns>one result per variable</returns>
        protected DpiList<WriteResult> GetDefaultWriteResults(ref DpiList<WriteSpecifier> writeSpecifiers)
        {
            if (writeSpecifiers == null)
            {
                return null;
            }

            return new DpiList<WriteResult>(writeSpecifiers.Where(W => W != null).Select(W => new WriteResult(W.Name, StatusCodes.Bad, null)));
        }

        /// <summary>
        /// Serves the cached variables into their results (good) and gives the variables left to read from the device.
        /// </summary>
        /// <param name="readSpecifiers">variables to read</param>
        /// <param name="readResults">results of the batch</param>
        /// <returns>the variables that are not cached</returns>
        protected DpiList<ReadSpecifier> ValidateCache(DpiList<ReadSpecifier> readSpecifiers, ref DpiList<ReadResult> readResults)
        {
            var toRead = new DpiList<ReadSpecifier>();

            foreach (var item in readSpecifiers)
            {
                if (item == null)
                {
                    continue;
                }

                var cacheItem = GetCacheParameter(item.Name);

                if (cacheItem == null || cacheItem.IsExpired)
                {
                    toRead.Add(item);
                    continue;
                }

                var readResult = readResults.Find(R => R.Name == item.Name);

                if (readResult != null)
                {
                    readResult.Value = cacheItem.Value;
                    readResult.StatusCode = StatusCodes.Good;
                }
            }

            return toRead;
        }

        /// <summary>
        /// Releases the data source.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the device configuration and the cache.
        /// </summary>
        /// <param name="disposing">true when called from Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _FDAConfiguration?.Dispose();
                _FDAConfiguration = null;

                lock (_CachedParametersMap)
                {
                    _CachedParametersMap.Clear();
                }
            }
        }
    }
}
