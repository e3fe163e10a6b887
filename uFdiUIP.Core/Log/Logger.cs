using log4net;

namespace uFdiUIP.Core.Log
{
    using System;
    using System.Globalization;
    using System.IO;
    using log4net.Config;

    /// <summary>
    /// A simple log class which wraps the basic functionalities of log4net.
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// The log4net application log object instance<see cref="ILog" />.
        /// </summary>
        private readonly ILog _AppLog = null;

        /// <summary>
        /// The log4net TrafficLog object instance <see cref="ILog" />.
        /// </summary>
        private readonly ILog _TrafficLog = null;


        /// <summary>
        /// Constructor of Logger.
        /// The logger is retrieved from the given repository
        /// </summary>
        public Logger(string repositoryName)
        {
            // Only the application log is created here, so calls made with LogType.Traffic are
            // dropped silently.
            _AppLog = LogManager.GetLogger(repositoryName, "uFdiUIP");
        }


        /// <summary> 
        /// Constructor of Logger.
        /// </summary>
        /// <param name="logFileName">the log file name.</param>
        /// <param name="logFilePath">the log file path.</param>
        public Logger(string logFileName, string logFilePath)
        {
            // Neither this constructor nor the one above configures log4net, so output depends on
            // configuration done elsewhere; the path argument is not used.
            _AppLog = LogManager.GetLogger(logFileName);
        }


        /// <summary>
        /// Constructor of the Logger
        /// </summary>
        /// <param name="logFileName">the log file name.</param>
        /// <param name="logFilePath">the log file path.</param>
        /// <param name="logConfigPath">the log configuration file path.</param>
        public Logger(string logFileName, string logFilePath, string logConfigPath)
        {
            _AppLog = LogManager.GetLogger(logFileName);
            // LogFile is a global property and must be set before XmlConfigurator.Configure, since
            // appenders can read it while they are configured; it affects every logger in the
            // process.
            log4net.GlobalContext.Properties["LogFile"] = Path.Combine(logFilePath, logFileName);
            // The cached culture data is refreshed so that formatting during configuration follows
            // the current system settings.
            CultureInfo.CurrentCulture.ClearCachedData();
            log4net.ThreadContext.Properties["Date"] = DateTime.Now;
            XmlConfigurator.Configure(new FileInfo(logConfigPath));
        }

  
        /// <summary>
        /// Constructor of the Logger
        /// </summary>
        /// <param name="logFileName">the log file name.</param>
        /// <param name="logConfigPath">the log configuration file path.</param>
        /// <param name="appType">the log type of the application.</param>
        public Logger(string logFileName, string logConfigPath, LogType appType)
        {
            _AppLog = LogManager.GetLogger(appType.ToString());

            log4net.GlobalContext.Properties["LogFile"] = logFileName;
            CultureInfo.CurrentCulture.ClearCachedData();
            log4net.ThreadContext.Properties["Date"] = DateTime.Now;

            XmlConfigurator.Configure(new FileInfo(logConfigPath));
        }

        /// <summary>
        /// Constructor of the Logger
        /// </summary>
        /// <param name="logFileName">the log file name.</param>
        /// <param name="logConfigPath">the log configuration file path.</param>
        /// <param name="appType">the log type of the application.</param>
        /// <param name="trafficType">the log type of the traffic.</param>
        public Logger(string logFileName, string logConfigPath, LogType appType, LogType trafficType) : this(logFileName, logConfigPath, appType)
        {
            _TrafficLog = LogManager.GetLogger(trafficType.ToString());
        }

        /// <summary>
        /// Log a debug message.
        /// </summary>
        /// <param name="message">log message line to be logged.</param>
        /// <param name="type">Log type - application/traffic</param>
        public void Debug(string message, LogType type)
        {
            // Each call locks on this instance so that calls from different threads write their
            // messages one at a time.
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsDebugEnabled)
                    {
                        _TrafficLog.Debug(message);
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsDebugEnabled)
                    {
                        _AppLog.Debug(message);
                    }
                }
            }
        }

        /// <summary>
        /// Log a information message.
        /// </summary>
        /// <param name="message">log message line to be logged.</param>
        /// <param name="type">Log type - application/traffic</param>
        public void Info(string message, LogType type)
        {
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsInfoEnabled)
                    {
                        _TrafficLog.Info(message);
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsInfoEnabled)
                    {
                        _AppLog.Info(message);
                    }
                }
            }
        }

        /// <summary>
        /// Log a warning message.
        /// </summary>
        /// <param name="message">log message line to be logged.</param>
        /// <param name="type">Log type - application/traffic</param>
        public void Warning(string message, LogType type)
        {
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsWarnEnabled)
                    {
                        _TrafficLog.Warn(message);
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsWarnEnabled)
                    {
                        _AppLog.Warn(message);
                    }
                }
            }
        }

        /// <summary>
        /// Log a error message.
        /// </summary>
        /// <param name="message">log message line to be logged.</param>
        /// <param name="type">Log type - application/traffic</param>
        public void Error(string message, LogType type)
        {
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsErrorEnabled)
                    {
                        _TrafficLog.Error(message);
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsErrorEnabled)
                    {
                        _AppLog.Error(message);
                    }
                }
            }
        }

        /// <summary>
        /// Log a fatal message.
        /// </summary>
        /// <param name="message">log message line to be logged.</param>
        /// <param name="type">Log type - application/traffic</param>
        public void Fatal(string message, LogType type)
        {
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsFatalEnabled)
                    {
                        _TrafficLog.Fatal(message);
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsFatalEnabled)
                    {
                        _AppLog.Fatal(message);
                    }
                }
            }
        }

        /// <summary>
        /// Log a exception message.
        /// </summary>
        /// <param name="message">log message line to be logged.</param>
        /// <param name="ex">the exception to be logged.</param>
        /// <param name="type">Log type - application/traffic</param>
        public void Exception(string message, Exception ex, LogType type)
        {
            // Exceptions are written at fatal level; the traffic branch writes the message alone
            // and does not include the exception.
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsFatalEnabled)
                    {
                        _TrafficLog.Fatal(message);
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsFatalEnabled)
                    {
                        _AppLog.Fatal(message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Log the block's entry-wise logs which happens inside a block/method.
        /// </summary>
        /// <param name="message">Log message</param>
        /// <param name="type">Log type - application/traffic</param>
        public void EnterBlockMessage(string message, LogType type)
        {
            // Entry and leave messages share the info level, so they appear whenever info logging
            // is enabled.
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsInfoEnabled)
                    {
                        _TrafficLog.Info(message );
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsInfoEnabled)
                    {
                        _AppLog.Info(message);
                    }
                }
            }
        }

        /// <summary>
        /// Log the block's leaving logs happens inside a block/method.
        /// </summary>
        /// <param name="message">Log message</param>
        /// <param name="type">Log type - application/traffic</param>
        public void LeaveBlockMessage(string message, LogType type)
        {
            lock (this)
            {
                if (type == LogType.Traffic)
                {
                    if (_TrafficLog != null && _TrafficLog.IsInfoEnabled)
                    {
                         _TrafficLog.Info(message );
                    }
                }
                else
                {
                    if (_AppLog != null && _AppLog.IsInfoEnabled)
                    {
                        _AppLog.Info(message);
                    }
                }
            }
        }
    }
}
