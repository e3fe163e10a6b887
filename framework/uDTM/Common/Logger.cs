namespace uDTM.Common
{
    /// <summary>
    /// Logger of a DTM; it is the log4net logger of uFdiUIP.Core under the name the DTMs use.
    /// </summary>
    public interface ILogger : uFdiUIP.Core.Log.ILogger
    {
    }

    /// <summary>
    /// Log4net logger of a DTM; hands every call on to <see cref="uFdiUIP.Core.Log.Logger"/>.
    /// </summary>
    public class Logger : uFdiUIP.Core.Log.Logger, ILogger
    {
        /// <summary>
        /// Creates the logger and configures log4net from the configuration file.
        /// </summary>
        /// <param name="logFileName">The log file name.</param>
        /// <param name="logFilePath">The log file path.</param>
        /// <param name="logConfigPath">The log configuration file path.</param>
        public Logger(string logFileName, string logFilePath, string logConfigPath)
            : base(logFileName, logFilePath, logConfigPath)
        {
        }
    }
}
