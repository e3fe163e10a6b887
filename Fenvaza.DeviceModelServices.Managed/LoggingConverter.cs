using System;
using System.Runtime.InteropServices;

namespace Fenvaza.DeviceModelServices.Managed
{
  /// <summary>Specifies the conversion from a managed ILogging with the abstracting it, in a native instance of Fdi.DeviceModelServices.ILogging.
  /// </summary>
  internal unsafe class LoggingConverter
  {
    /// <summary>Specifies the delegate of a property get.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return:MarshalAs(UnmanagedType.U1)]
    private delegate Boolean LoggerPropertyGetDelegate();

    /// <summary>Specifies the delegate of a log.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void LogDelegate(ContainerState* context, ContainerState* message);

    /// <summary>
    /// Every delegate is kept in a field for the lifetime of this object. The function pointers
    /// handed out below stay valid only while these delegates are alive and not garbage collected.
    /// </summary>
    private ILogging _logging;
    private LoggerPropertyGetDelegate _IsDebugEnabledDelegate;
    private LoggerPropertyGetDelegate _IsInfoEnabledDelegate;
    private LoggerPropertyGetDelegate _IsWarnEnabledDelegate;
    private LoggerPropertyGetDelegate _IsErrorEnabledDelegate;
    private LoggerPropertyGetDelegate _IsFatalEnabledDelegate;
    private LogDelegate _LogDebugDelegate;
    private LogDelegate _LogInfoDelegate;
    private LogDelegate _LogWarnDelegate;
    private LogDelegate _LogErrorDelegate;
    private LogDelegate _LogFatalDelegate;

    /// <summary>Gets the pointer to IsDebugEnabled.
    /// </summary>
    public void* PointerToIsDebugEnabled
    {
      get
      {
        // Marshal.GetFunctionPointerForDelegate does not keep the delegate alive. The returned
        // pointer is usable only while this LoggingConverter stays reachable.
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_IsDebugEnabledDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to IsInfoEnabled.
    /// </summary>
    public void* PointerToIsInfoEnabled
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_IsInfoEnabledDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to IsWarnEnabled.
    /// </summary>
    public void* PointerToIsWarnEnabled
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_IsWarnEnabledDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to IsErrorEnabled.
    /// </summary>
    public void* PointerToIsErrorEnabled
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_IsErrorEnabledDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to IsFatalEnabled.
    /// </summary>
    public void* PointerToIsFatalEnabled
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_IsFatalEnabledDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to LogDebug.
    /// </summary>
    public void* PointerToLogDebug
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_LogDebugDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to LogInfo.
    /// </summary>
    public void* PointerToLogInfo
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_LogInfoDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to LogWarn.
    /// </summary>
    public void* PointerToLogWarn
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_LogWarnDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to LogError.
    /// </summary>
    public void* PointerToLogError
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_LogErrorDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>Gets the pointer to LogFatal.
    /// </summary>
    public void* PointerToLogFatal
    {
      get
      {
        IntPtr tmp = Marshal.GetFunctionPointerForDelegate(_LogFatalDelegate);
        return tmp.ToPointer();
      }
    }

    /// <summary>
    /// All delegates are built once here, so each pointer property returns a pointer tied to the
    /// same delegate instance on every call.
    /// </summary>
    public LoggingConverter(ILogging logging)
    {
      // The logger is not checked for null. Every callback below dereferences it when native code
      // invokes it.
      _logging = logging;
      _IsDebugEnabledDelegate = new LoggerPropertyGetDelegate(IsDebugEnabled);
      _IsInfoEnabledDelegate = new LoggerPropertyGetDelegate(IsInfoEnabled);
      _IsWarnEnabledDelegate = new LoggerPropertyGetDelegate(IsWarnEnabled);
      _IsErrorEnabledDelegate = new LoggerPropertyGetDelegate(IsErrorEnabled);
      _IsFatalEnabledDelegate = new LoggerPropertyGetDelegate(IsFatalEnabled);
      _LogDebugDelegate = new LogDelegate(LogDebug);
      _LogInfoDelegate = new LogDelegate(LogInfo);
      _LogWarnDelegate = new LogDelegate(LogWarn);
      _LogErrorDelegate = new LogDelegate(LogError);
      _LogFatalDelegate = new LogDelegate(LogFatal);
    }

    /// <summary>Get the value of IsDebugEnabled.
    /// </summary>
    /// <returns>Returns the IsDebugEnabled Boolean value.</returns>
    [return:MarshalAs(UnmanagedType.U1)]
    private Boolean IsDebugEnabled()
    {
      // The result goes back to native code as a one-byte boolean, as both the delegate type and
      // this method declare.
      return _logging.IsDebugEnabled;
    }

    /// <summary>Get the value of IsInfoEnabled.
    /// </summary>
    /// <returns>Returns the IsInfoEnabled Boolean value.</returns>
    [return:MarshalAs(UnmanagedType.U1)]
    private Boolean IsInfoEnabled()
    {
      return _logging.IsInfoEnabled;
    }

    /// <summary>Get the value of IsWarnEnabled.
    /// </summary>
    /// <returns>Returns the IsWarnEnabled Boolean value.</returns>
    [return:MarshalAs(UnmanagedType.U1)]
    private Boolean IsWarnEnabled()
    {
      return _logging.IsWarnEnabled;
    }

    /// <summary>Get the value of IsErrorEnabled.
    /// </summary>
    /// <returns>Returns the IsErrorEnabled Boolean value.</returns>
    [return:MarshalAs(UnmanagedType.U1)]
    private Boolean IsErrorEnabled()
    {
      return _logging.IsErrorEnabled;
    }

    /// <summary>Get the value of IsFatalEnabled.
    /// </summary>
    /// <returns>Returns the IsFatalEnabled Boolean value.</returns>
    [return:MarshalAs(UnmanagedType.U1)]
    private Boolean IsFatalEnabled()
    {
      return _logging.IsFatalEnabled;
    }

    /// <summary>Logging a debug message
    /// </summary>
    private void LogDebug(ContainerState* context, ContainerState* message)
    {
      // Both native arguments are converted through StringConversion.ToManagedString before the managed logger
      // is called, so the logger receives managed values rather than ContainerState pointers.
      _logging.LogDebug(StringConversion.ToManagedString(context), StringConversion.ToManagedString(message));
    }

    /// <summary>Logging a Info message
    /// </summary>
    private void LogInfo(ContainerState* context, ContainerState* message)
    {
      // Same conversion of context and message as LogDebug, at Info level.
      _logging.LogInfo(StringConversion.ToManagedString(context), StringConversion.ToManagedString(message));
    }

    /// <summary>Logging a warning message
    /// </summary>
    private void LogWarn(ContainerState* context, ContainerState* message)
    {
      // Same conversion of context and message as LogDebug, at Warn level.
      _logging.LogWarn(StringConversion.ToManagedString(context), StringConversion.ToManagedString(message));
    }

    /// <summary>Logging an error message
    /// </summary>
    private void LogError(ContainerState* context, ContainerState* message)
    {
      // Same conversion of context and message as LogDebug, at Error level.
      _logging.LogError(StringConversion.ToManagedString(context), StringConversion.ToManagedString(message));
    }

    /// <summary>Logging a fatal message
    /// </summary>
    private void LogFatal(ContainerState* context, ContainerState* message)
    {
      // Same conversion of context and message as LogDebug, at Fatal level.
      _logging.LogFatal(StringConversion.ToManagedString(context), StringConversion.ToManagedString(message));
    }
  }
}
