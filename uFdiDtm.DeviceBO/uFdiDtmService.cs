/*
 * Starts or reuses a local host process and connects to it, handing callers a service proxy.
 * Initialize picks an FDT version from the calling assembly's references, makes sure the host
 * process is running, then builds a provider and proxy with up to three attempts. The provider and
 * proxy fields carry that connection until Uninitialize releases them, proxy first. Dispose
 * separately releases only the Process object this class started.
 */
using System;
using System.Linq;
using System.Diagnostics;
using uFdiDtm.DeviceBO.Interfaces;
using uFDI.Infrastructure;
using uFdiDtm.DeviceBO.Services;
using uFdiDtm.DataContracts;
using uDTM.Common;
using uDTM.Common.DtmCommunication;
using System.IO;
using System.Threading;
using System.Reflection;

namespace uFdiDtm.DeviceBO
{
    /// <summary>
    /// Initialize / UnInitialize uF-DTM Service (uFdiDtm.Service.exe)
    /// </summary>
    public class uFdiDtmService : IDisposable
    {
        private Process _FdiServerProcess;
        private IFdiServiceProvider _ServiceProvider;
        private IFdiService _ServiceClientProxy;
        private ILogger _Log;

        /// <summary>
        /// Client instance guid used to register with the service.
        /// </summary>
        private string _ClientId = "EF9CFA7B - 6B04-460F-AF46-B8D7E484BB96";

        /// <summary>
        /// Initializes a new instance of the <see cref="uFdiDtmService"/> class.
        /// </summary>
        public uFdiDtmService(ILogger log)
        {
            _Log = log;
        }

        /// <summary>
        /// Initialize uF-DTM Service (uFdiDtm.Service.exe)
        /// </summary>
        /// <param name="onlineCommunication">Online communication interface of dtm.</param>
        /// <returns>IFdiService.</returns>
        public IFdiService Initialize(IOnlineCommunication onlineCommunication)
        {
            // Defaults to FDT 1.0 and switches to 1.2 only when the assembly calling Initialize
            // references an assembly named uDTMBase.
            FdtVersion fdtVersion = FdtVersion.Fdt_1_0;
            if (Assembly.GetCallingAssembly().GetReferencedAssemblies().Where(a => a.Name == "uDTMBase").FirstOrDefault() != null)
                fdtVersion = FdtVersion.Fdt_1_2;
            // If the host cannot be found or started, the proxy field is returned unchanged, which
            // is null unless an earlier Initialize set it.
            if (!StartFdiServer())
                return _ServiceClientProxy;

            // The bool result is not used here; failure surfaces as the exception thrown after the
            // last attempt.
            InitializeService(onlineCommunication, fdtVersion);
            return _ServiceClientProxy;
        }

        /// <summary>
        /// Uninitialize uF-DTM Service (uFdiDtm.Service.exe)
        /// </summary>
        /// <returns>Uninitialize complete or not.</returns>
        public bool Uninitialize()
        {
            // The proxy is disposed before the provider is uninitialized. Fields are nulled, so a
            // second call does nothing, and the result is always true.
            if (_ServiceClientProxy != null)
            {
                _ServiceClientProxy.Dispose();
                _ServiceClientProxy = null;
            }

            if (_ServiceProvider != null)
            {
                _ServiceProvider.Uninitialize();
                _ServiceProvider = null;
            }

            return true;
        }

        /// <summary>
        /// Starts the FDI server.
        /// </summary>
        /// <returns>Server start status.</returns>
        private bool StartFdiServer()
        {
            // The machine-level environment variable picks the install folder; when it is unset or
            // not an existing directory, the folder of this assembly is used instead.
            string fdiDtmPath = Environment.GetEnvironmentVariable("uFdiDtm", EnvironmentVariableTarget.Machine);
            if (!Directory.Exists(fdiDtmPath))
            {
                fdiDtmPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            string hostExePath = Path.Combine(fdiDtmPath, "uFdiDtm.Host.exe");
            // Any running process named uFdiDtm.Host counts as success, whatever its path, so
            // nothing is started and _FdiServerProcess stays null.
            Process[] processes = Process.GetProcesses();
            if (processes != null)
            {
                foreach (Process p in processes)
                {
                    if (p != null && p.ProcessName.Equals("uFdiDtm.Host"))
                    {
                        return true;
                    }
                }
            }
            if (File.Exists(hostExePath))
            {
                // The host runs hidden, with the install folder as its working directory; a failed
                // start is reported as false rather than thrown.
                _FdiServerProcess = new Process();
                try
                {
                    _FdiServerProcess.StartInfo = new ProcessStartInfo() { FileName = hostExePath };
                    _FdiServerProcess.StartInfo.CreateNoWindow = true;
                    _FdiServerProcess.StartInfo.WorkingDirectory = fdiDtmPath;
                    _FdiServerProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    _FdiServerProcess.Start();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Initialize Service.
        /// </summary>
        /// <returns>Service initialize complete or not.</returns>
        private bool InitializeService(IOnlineCommunication onlineCommunication, FdtVersion fdtVersion)
        {
            // Passed by ref into the provider, which may overwrite it; the value is not read again
            // here.
            int activeSignalInterval = 5;
            int maxAttempts = 3;
            // Each attempt builds a fresh provider and proxy. After a failure the provider is
            // dropped and the loop waits 300 ms, so three failures spend about 900 ms sleeping
            // before the exception.
            for (int count = 0; count < maxAttempts; count++)
            {
                _ServiceProvider = new FdiServiceProvider("localhost", "6664", _Log);
                ClientAppInfo clientAppInfo = new ClientAppInfo("localhost", "admin", _ClientId, false);
                try
                {
                    _ServiceProvider.Initialize(clientAppInfo, onlineCommunication, ref activeSignalInterval);
                    _ServiceClientProxy = new FdiService(_ServiceProvider, fdtVersion);
                    return true;
                }
                catch (Exception)
                {
                    _ServiceProvider = null;
                    clientAppInfo = null;
                }

                Thread.Sleep(300);
            }
            throw new InvalidOperationException("Failed to initialize DTM Service.");
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposing the Process object releases its handle but does not stop the host, and the
        /// proxy and provider are left for Uninitialize.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_FdiServerProcess != null)
                {
                    _FdiServerProcess.Dispose();
                    _FdiServerProcess = null;
                }
            }
        }

        #endregion
    }
}
