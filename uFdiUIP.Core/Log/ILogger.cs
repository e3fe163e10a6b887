namespace uFdiUIP.Core.Log
{
    using System;

    /// <summary>
    /// Target log of a message.
    /// </summary>
    public enum LogType
    {
        /// <summary>The application log.</summary>
        Application,

        /// <summary>The communication traffic log.</summary>
        Traffic,

        /// <summary>The log file of the application.</summary>
        FileLog,

        /// <summary>The log file of the application (same as FileLog).</summary>
        FILE = FileLog,

        /// <summary>The error log of the application.</summary>
        ErrorLog
    }

    /// <summary>
    /// Logging of the UIP framework; messages without a type go to the application log.
    /// </summary>
    public interface ILogger
    {
        /// <summary>Logs a debug message.</summary>
        void Debug(string message, LogType type = LogType.Application);

        /// <summary>Logs an information message.</summary>
        void Info(string message, LogType type = LogType.Application);

        /// <summary>Logs a warning message.</summary>
        void Warning(string message, LogType type = LogType.Application);

        /// <summary>Logs an error message.</summary>
        void Error(string message, LogType type = LogType.Application);

        /// <summary>Logs a fatal message.</summary>
        void Fatal(string message, LogType type = LogType.Application);

        /// <summary>Logs a message with an exception.</summary>
        void Exception(string message, Exception ex, LogType type = LogType.Application);

        /// <summary>Logs the entry into a block.</summary>
        void EnterBlockMessage(string message, LogType type = LogType.Application);

        /// <summary>Logs the leaving of a block.</summary>
        void LeaveBlockMessage(string message, LogType type = LogType.Application);
    }
}
