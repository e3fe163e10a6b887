/*
 * A logging sink with one enabled flag and one write method for each severity from Debug to Fatal;
 * each write takes a source label and the message text.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public interface ILogging
    {
        /// <summary>
        /// Each flag's getter is marshalled as a one-byte U1 bool; callers can test the flag before
        /// building a costly message.
        /// </summary>
        System.Boolean IsDebugEnabled { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get; }

        System.Boolean IsInfoEnabled { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get; }

        System.Boolean IsWarnEnabled { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get; }

        System.Boolean IsErrorEnabled { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get; }

        System.Boolean IsFatalEnabled { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] get; }

        void LogDebug(System.String logSource, System.String message);
        void LogInfo(System.String logSource, System.String message);
        void LogWarn(System.String logSource, System.String message);
        void LogError(System.String logSource, System.String message);
        void LogFatal(System.String logSource, System.String message);
    }
}
